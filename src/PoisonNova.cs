/*
 * Drives a short-lived poison projectile that flies toward one of eight points around a centre and
 * hits the first enemy it touches. Either Initialize overload sets the destination, one from the
 * player's position and one from a given point; the player overload also stores Player. Update
 * releases the nova after 0.4 × Duration seconds and moves it each frame. OnTriggerEnter2D deals
 * damage, applies poison and rune debuffs, and releases the nova.
 */
using UnityEngine;

public class PoisonNova : Projectile
{

    /// <summary>
    /// The offset table matches PoisonBall's. With the player at (0, 0), index 5 gives (-10.5,
    /// -10.5, 0), and an index outside 0 to 7 leaves location unchanged.
    /// </summary>
    public void Initialize(Player player, int index)
    {
        this.Player = player;
        #region Projectile Locations
        float x = player.transform.position.x;
        float y = player.transform.position.y;
        {
            switch (index)
            {
                #region 8 Projectile Locations
                case 0:
                    location = new Vector3(x + 1, y + 9, 0);
                    break;
                case 1:
                    location = new Vector3(x + 9, y - 1, 0);
                    break;
                case 2:
                    location = new Vector3(x + 10.5f, y + 9, 0);
                    break;
                case 3:
                    location = new Vector3(x - 1, y - 9, 0);
                    break;
                case 4:
                    location = new Vector3(x - 9, y + 1, 0);
                    break;
                case 5:
                    location = new Vector3(x - 10.5f, y - 10.5f, 0);
                    break;
                case 6:
                    location = new Vector3(x - 9, y + 10.5f, 0);
                    break;
                case 7:
                    location = new Vector3(x + 9, y - 10.5f, 0);
                    break;
                #endregion
                default:
                    break;
            }
        }
        #endregion
    }

    /// <summary>
    /// This overload uses the same eight offsets, taken from summonLocation; Player is not set
    /// here, so it keeps whatever value it had.
    /// </summary>
    public void Initialize(Vector3 summonLocation, int index)
    {
        #region Projectile Locations
        float x = summonLocation.x;
        float y = summonLocation.y;
        {
            switch (index)
            {
                #region 8 Projectile Locations
                case 0:
                    location = new Vector3(x + 1, y + 9, 0);
                    break;
                case 1:
                    location = new Vector3(x + 9, y - 1, 0);
                    break;
                case 2:
                    location = new Vector3(x + 10.5f, y + 9, 0);
                    break;
                case 3:
                    location = new Vector3(x - 1, y - 9, 0);
                    break;
                case 4:
                    location = new Vector3(x - 9, y + 1, 0);
                    break;
                case 5:
                    location = new Vector3(x - 10.5f, y - 10.5f, 0);
                    break;
                case 6:
                    location = new Vector3(x - 9, y + 10.5f, 0);
                    break;
                case 7:
                    location = new Vector3(x + 9, y - 10.5f, 0);
                    break;
                #endregion
                default:
                    break;
            }
        }
        #endregion
    }

    public override void Update()
    {
        elapsed += UnityEngine.Time.deltaTime;
        // With Duration 2 the nova is released after 0.8 seconds, whether or not it has reached
        // location.
        if (elapsed >= .4f * GlobalData.Instance.Duration)
        {
            elapsed = 0;
            ReleaseProjectile();

        }
        moveToLocation();
    }
    /// <summary>
    /// Returns the damage field as set by the spawner, such as PoisonMass copying its Damage.
    /// </summary>
    public override int GetDamageCalculation()
    {
        return this.damage;
    }
    protected override void OnTriggerEnter2D(UnityEngine.Collider2D collision)
    {
        int damage = GetDamageCalculation();
        Enemies enemy = GetEnemy(collision);
        // Returns when the resolved enemy is the same object as the stored Enemy, which includes
        // the case where both are null. While Enemy is null, colliders that give no enemy are
        // ignored.
        if (enemy == this.Enemy)
        {
            return;
        }

        enemy.TakeDamage(GetDamageCalculation(), GameManager.CommonEffectsIndex.poisonNovaDamage);

        // Poison lasts 8 × Duration seconds and ticks every 1 × AttackSpeed seconds; it is added
        // only when CheckForDebuffDamage returns false.
        if (!enemy.CheckForDebuffDamage("Poison", damage))
        {
            Debuff PoisonDebuff = new PoisonDebuff(enemy, time: 8 * GlobalData.Instance.Duration, DamageTimer: 1 * GlobalData.Instance.AttackSpeed, damage);
            enemy.GetComponent<Enemies>().AddDebuff(PoisonDebuff);
        }
        if (GlobalData.Instance.FrostFeverRune > 0)
        {
            if (!enemy.CheckForDebuff("FrostFever"))
            {
                Debuff FFDebuff = new FrostFeverDebuff(enemy, 4 * (1 + GlobalData.Instance.Duration));
                enemy.GetComponent<Enemies>().AddDebuff(FFDebuff);
            }
        }
        if (GlobalData.Instance.BoilingBloodRune > 0)
        {
            if (!enemy.CheckForDebuffDamage("BoilingBlood", damage))
            {
                Debuff BoilingDebuff = new BoilingBloodDebuff(enemy, 5 * (1 + GlobalData.Instance.Duration), 1, damage);
                enemy.GetComponent<Enemies>().AddDebuff(BoilingDebuff);
            }
        }
        // Releasing on the first hit limits each nova to one enemy.
        ReleaseProjectile();
    }

}
