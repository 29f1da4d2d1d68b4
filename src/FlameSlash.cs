/*
 * Fire slash aimed from the player toward a clicked point, with one of three modes chosen by rune
 * flags each frame. With FlameSlashRune2 it spins for 0.45 × Duration seconds. With
 * FlameSlashRune3 it follows the weapon end point and lasts only while the player is dashing.
 * Otherwise it sweeps for 0.2 × Duration seconds. Each hit deals damage, adds Fear under
 * FlameSlashRune1, and on a 20 percent roll applies the Burn, Vaporize and Boiling Blood logic.
 */
using UnityEngine;

public class FlameSlash : Projectile
{
    private float angle;
    private Vector3 positionOffset;

    public void Initialize(Player player, Vector3 initialPosition)
    {
        this.Player = player;
        Vector2 characterPosition = new Vector2(Singleton<GameManager>.Instance.Player.transform.position.x, Singleton<GameManager>.Instance.Player.transform.position.y);
        Vector2 clickPosition = new Vector2(initialPosition.x, initialPosition.y);


        // Angle in degrees from the player to the click, so a click straight above the player
        // gives 90.
        angle = Mathf.Atan2(clickPosition.y - characterPosition.y, clickPosition.x - characterPosition.x) * 180 / Mathf.PI;

        if (GlobalData.Instance.FlameSlashRune3)
        {
            // Under Rune3 the slash keeps the position it had before Initialize, lifted by half a
            // unit, rather than snapping to the player.
            transform.position = transform.position + new Vector3(0, 0.5f, 0);
            
        }
        else
        {
            transform.position = Singleton<GameManager>.Instance.Player.transform.position + new Vector3(0, 0.5f, 0);
        }
        // Subtracting 90 degrees points the slash's local up axis along the aim direction, so an
        // aim of 90 leaves it unrotated.
        transform.eulerAngles = new Vector3(0, 0, angle - 90);
        damageType = DamageType.Fire;
    }


    public override void Update()
    {
        elapsed += Time.deltaTime;
        // Rune2 is checked before Rune3, so with both owned the spinning mode wins and the
        // dash-follow mode never runs.
        if (GlobalData.Instance.FlameSlashRune2)
        {
            RotaionSlash();
            if (elapsed >= 0.45f*GlobalData.Instance.Duration)
            {
                elapsed = 0.0f;
                ReleaseProjectile();
            }
        }
        else if (GlobalData.Instance.FlameSlashRune3)
        {
            transform.position = Singleton<GameManager>.Instance.playerAim.aimWeaponEndPointTransform.position + new Vector3(0, 0.5f, 0);
            if (!Singleton<GameManager>.Instance.Player.dash)
            {
                ReleaseProjectile();
            }
        }
        else
        {
            ArcSlash(5);
            if (elapsed >= 0.2f*GlobalData.Instance.Duration)
            {
                elapsed = 0.0f;
                ReleaseProjectile();
            }
        }

    }
    public void ArcSlash(float ang)
    {
        // The turn per frame grows with elapsed, so the sweep speeds up. After 0.1 seconds it
        // turns 0.5 degrees per frame, in the negative direction about the z axis.
        transform.Rotate(Vector3.forward, -5 * elapsed);
    }

    public void RotaionSlash()
    {

        ArcSlash(5);
    }
    public override int GetDamageCalculation()
    {        
        return damage;
    }
    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        Enemies enemy = GetEnemy(collision);
        if (enemy == null)
        {
            return;
        }
        // Range(0, 100) gives 0 to 99, so value < 20 is a 20 percent chance.
        int value = Random.Range(0, 100);
        enemy.TakeDamage(damage,GameManager.CommonEffectsIndex.flameSlashDamage);
        if (GlobalData.Instance.FlameSlashRune1)
        {
            Debuff fear = new FearDebuff(enemy, 2*GlobalData.Instance.Duration);
            enemy.AddDebuff(fear);
        }
        if (value < 20)
        {
            if (!enemy.CheckForDebuffDamage("Burn", damage))
            {
                Debuff fire = new FireDebuff(enemy, 2* GlobalData.Instance.Duration, 1 / GlobalData.Instance.AttackSpeed, damage);
                enemy.GetComponent<Enemies>().AddDebuff(fire);
                if (GlobalData.Instance.VaporizeRune > 0)
                {
                    if (enemy.CheckForDebuff("Vaporize"))
                    {
                        enemy.CheckForDebuffDamage("Vaporize", (int)(damage * 0.2f));
                    }
                    else if (enemy.CheckForDebuff("Chill"))
                    {
                        Debuff vaporize = new VaporizeDebuff(enemy, 2 * GlobalData.Instance.Duration, (damage * 0.2f));
                        enemy.GetComponent<Enemies>().AddDebuff(vaporize);
                    }
                }
            }
            else if (GlobalData.Instance.VaporizeRune > 0)
            {
                if (enemy.CheckForDebuff("Vaporize"))
                {
                    enemy.CheckForDebuffDamage("Vaporize", (int)(damage * 0.2f));
                }
                else if (enemy.CheckForDebuff("Burn") && enemy.CheckForDebuff("Chill"))
                {
                    Debuff vaporize = new VaporizeDebuff(enemy, 2 * GlobalData.Instance.Duration, damage * 0.2f);
                    enemy.GetComponent<Enemies>().AddDebuff(vaporize);
                }
            }
            if (GlobalData.Instance.BoilingBloodRune > 0 && !enemy.CheckForDebuffDamage("BoilingBlood", damage))
            {
                Debuff bloodBoil = new BoilingBloodDebuff(enemy, 5 * (1 + GlobalData.Instance.Duration), 1, damage);
                enemy.GetComponent<Enemies>().AddDebuff(bloodBoil);
            }
        }
    }
}
