/*
 * Runs a dark bolt that stays at the weapon's end point until up is true, then hits or flies.
 * While it is held, trigger enters record the touching enemy in CurrentEnemy and exits clear it.
 * Once up, a recorded enemy is hit in the next Update. Otherwise the bolt moves toward location
 * and hits the first enemy it touches, or is released after 5 seconds. Each hit deals damage, may
 * add or refresh ShadowScar, adds ShadowResidue under rune 2 and spawns a ShadowExplosion and a
 * Chain under rune 1, then releases the bolt.
 */
using UnityEngine;

public class ShadowBolt : Projectile
{
    public Enemies CurrentEnemy;
    public int stackSize;
    public float chargePercent;
    public override void Initialize(Vector3 mouseTarget, Player player)
    {
        this.Player = player;
        float xDir = mouseTarget.x - player.transform.position.x;
        float yDir = mouseTarget.y - player.transform.position.y;

        // The target lies past the cursor: 1.5 times the player-to-cursor offset beyond it. With
        // the player at (0,0) and the cursor at (2,0), location is (5,0).
        location = mouseTarget + 1.5f * new Vector3(xDir, yDir, 0);
    }
    public override void Update()
    {
        // The held branch only follows the weapon; a hit needs up to be true.
        if (up)
        {
            if (CurrentEnemy != null)
            {
                CurrentEnemy.TakeDamage(GetDamageCalculation(), GameManager.CommonEffectsIndex.shadowBoltDamage);
                if (GlobalData.Instance.ShadowScarRune > 0)
                {
                    if (!CurrentEnemy.CheckForDebuff("ShadowScar"))
                    {
                        // Uses <, so rune × 10 of the 100 rolls pass, e.g. 20 for rune 2.
                        if (Random.Range(0, 100) < (GlobalData.Instance.ShadowScarRune * 10))
                        {
                            Debug.Log("there should be no shadow scar debuff on him");
                            Debuff debuff = new ShadowScarDebuff(CurrentEnemy, 5 * GlobalData.Instance.Duration);
                            CurrentEnemy.GetComponent<Enemies>().AddDebuff(debuff);
                        }


                    }
                    else
                    {
                        CurrentEnemy.RefreshDebuff("ShadowScar");
                    }
                }
                if (GlobalData.Instance.ShadowBoltRune2)
                {
                    if (!CurrentEnemy.CheckForDebuffStacks("ShadowResidue", stackSize))
                    {
                        Debug.Log("there should be no debuff on him");
                        // The residue from an enemy touched while held lasts 5 × Duration.
                        Debuff debuff = new ShadowResidueDebuff(CurrentEnemy, 5 * GlobalData.Instance.Duration, stackSize);
                        CurrentEnemy.GetComponent<Enemies>().AddDebuff(debuff);
                    }
                }
                if (GlobalData.Instance.ShadowBoltRune1)
                {
                    ShadowExplosion explosion = GameManager.Instance.Pool.GetObject("ShadowExplosion").GetComponent<ShadowExplosion>();
                    explosion.chargePercent = chargePercent;
                    explosion.transform.position = CurrentEnemy.transform.position;
                    explosion.Enemy = CurrentEnemy;
                    explosion.Init();

                    Chain chain = GameManager.Instance.Pool.GetObject("Chain").GetComponent<Chain>();
                    chain.Enemy = CurrentEnemy;
                    // The chain anchors at the enemy's position at impact, so the chain later
                    // pulls the enemy back toward where it was struck.
                    chain.hitArea = CurrentEnemy.transform.position;
                }
                // Released right after one hit; a bolt never damages twice.
                ReleaseProjectile();
            }

            else
            {
                elapsed += Time.deltaTime;

                // A bolt that hits nothing expires after 5 seconds of flight, counted only in this
                // branch.
                if (elapsed >= 5)
                {
                    elapsed = 0;
                    ReleaseProjectile();
                }

                moveToLocation();
            }

        }
        else
        {
            // While held, the bolt sits on the aim end point each frame, so it launches from the
            // muzzle.
            transform.position = GameManager.Instance.playerAim.aimWeaponEndPointTransform.position;
        }
    }
    public override int GetDamageCalculation()
    {
        return damage;
    }

    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        if (up)
        {
            Enemies enemy = GetEnemy(collision);

            if (enemy == null)
            {
                return;
            }

            // A bolt in flight damages whichever enemy it enters first.
            enemy.TakeDamage(GetDamageCalculation(), GameManager.CommonEffectsIndex.shadowBoltDamage);
            if (GlobalData.Instance.ShadowScarRune > 0)
            {
                if (!enemy.CheckForDebuff("ShadowScar"))
                {
                    // This roll uses <=, so rune × 10 + 1 values pass, e.g. 21 of 100 for rune 2.
                    if (Random.Range(0, 100) <= (GlobalData.Instance.ShadowScarRune * 10))
                    {
                        Debug.Log("there should be no shadow scar debuff on him");
                        Debuff debuff = new ShadowScarDebuff(enemy, 5 * GlobalData.Instance.Duration);
                        enemy.GetComponent<Enemies>().AddDebuff(debuff);
                    }

                }
                else
                {
                    enemy.RefreshDebuff("ShadowScar");
                }
            }
            if (GlobalData.Instance.ShadowBoltRune2)
            {
                if (!enemy.CheckForDebuffStacks("ShadowResidue", stackSize))
                {
                    Debug.Log("there should be no debuff on him");
                    // Residue from an in-flight hit lasts 1 × Duration.
                    Debuff debuff = new ShadowResidueDebuff(enemy, 1 * GlobalData.Instance.Duration, stackSize);
                    enemy.GetComponent<Enemies>().AddDebuff(debuff);
                }
            }
            if (GlobalData.Instance.ShadowBoltRune1)
            {
                ShadowExplosion explosion = GameManager.Instance.Pool.GetObject("ShadowExplosion").GetComponent<ShadowExplosion>();
                explosion.chargePercent = chargePercent;
                explosion.transform.position = enemy.transform.position;
                explosion.Enemy = enemy;
                explosion.Init();

                Chain chain = GameManager.Instance.Pool.GetObject("Chain").GetComponent<Chain>();
                chain.Enemy = enemy;
                chain.hitArea = enemy.transform.position;
            }

            ReleaseProjectile();

        }
        else
        {
            Enemies enemy = GetEnemy(collision);

            if (enemy == null)
            {
                return;
            }
            // A later enemy entering while held replaces the earlier one, so only the last one
            // touched is hit on launch.
            CurrentEnemy = enemy;
        }

    }
    protected void OnTriggerExit2D(Collider2D collision)
    {
        // Clears CurrentEnemy only when the collider leaving belongs to the recorded enemy, so
        // another enemy leaving does not drop the target.
        if (collision.tag == "MonsterHitBox" && CurrentEnemy == collision.GetComponent<HitBoxDetection>().monster)
        {
            CurrentEnemy = null;
        }

        if (collision.tag == "Monster" && CurrentEnemy == collision.GetComponent<Enemies>())
        {
            CurrentEnemy = null;
        }
    }
}
