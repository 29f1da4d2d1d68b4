/*
 * Timed mage summon that keeps its target near the player and fires shadow ball projectiles at it.
 * On expiry it feeds a soul infusion counter that makes later mages last longer and hit harder.
 */
using TMPro;
using UnityEngine;

public class Mage : Pets
{

    public override void Spawn()
    {
        base.Spawn();
        // Resetting on spawn gives each reuse a full lifetime and makes the first shot wait a full
        // cooldown.
        elapsed = 0;
        CanAttack = false;
        AttackTimer = 0;
    }

    public override void Update()
    {
        elapsed += Time.deltaTime;
        // Lifetime is duration × Duration × (1 + 0.1 × mage count × rune); for example 10 × 1 × (1
        // + 0.1 × 2 × 1) = 12 seconds.
        if (elapsed >= duration * GlobalData.Instance.Duration * (1 + .1 * GlobalData.Instance.SoulInfusionMageCount * GlobalData.Instance.SoulInfusionRune))
        {
            Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions3--;
            if (GlobalData.Instance.SoulInfusionRune > 0)
            {
                // Each expiry with the rune raises the shared count used by later mages' lifetime
                // and DealDamage.
                GlobalData.Instance.SoulInfusionMageCount++;
            }
            releaseObject();
            return;
        }

        // Lifetime still runs during a won round, but targeting, movement and attacks stop.
        if (Singleton<GameManager>.Instance.GetComponent<CombatManager>().roundWon)
        {
            return;
        }
        if (MainTarget != null && !MainTarget.Alive)
        {
            MainTarget = null;
        }


        CheckIfTargetInAggroRange();

        Move();

        Attack();
    }

    public override int DealDamage(int damagetype)
    {
        // Soul infusion adds 20% per unit of count × rune: a base of 10 with count 2 and rune 1
        // gives 14.
        return (int)(((int)GlobalData.Instance.MinionDamage + this.Damage) * (1 + 0.2 * GlobalData.Instance.SoulInfusionMageCount * GlobalData.Instance.SoulInfusionRune));
    }

    public override bool CheckIfTargetInAggroRange()
    {

        if (MainTarget != null)
        {
            // Distance is measured from the player, not the mage, so a target that strays beyond
            // aggroRange of the player is dropped.
            if (Vector2.Distance(Player.transform.position, MainTarget.transform.position) > aggroRange)
            {
                this.MainTarget = null;
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            MainTarget = null;
            // With no target, a random one is chosen rather than the closest.
            ChooseRandomTarget();
            return false;
        }
    }


    public virtual void Attack()
    {
        if (!CanAttack)
        {

            AttackTimer += Time.deltaTime;


            if (AttackTimer >= AttackCooldown)
            {
                CanAttack = true;
                AttackTimer = 0;
            }
            else { return; }


        }



        if (MainTarget != null)
        {
            if (Vector2.Distance(transform.position, MainTarget.transform.position) < attackRange)
            {
                Shoot();
                CanAttack = false;
                if (Right)
                {
                    animator.SetBool("AttackLeft", true);
                    animator.SetBool("AttackRight", false);
                }
                else
                {
                    animator.SetBool("AttackRight", true);
                    animator.SetBool("AttackLeft", false);
                }


                if (!MainTarget.Alive)
                {
                    MainTarget = null;
                }

            }




        }
    }

    public void Shoot()
    {




        GameObject ball = Singleton<GameManager>.Instance.Pool.GetObject("ShadowBall");
        Projectile shadowBall = ball.GetComponent<Projectile>();
        // Projectile damage is 3 plus the global minion damage; it does not use DealDamage or the
        // soul infusion bonus.
        shadowBall.damage = 3 + (int)GlobalData.Instance.MinionDamage;
        ball.transform.position = transform.position + new Vector3(0, .5f, 0);
        shadowBall.Enemy = MainTarget;



    }

    public override void UpdateDamageStat(int damage)
    {
        Singleton<GameManager>.Instance.StatManager.GetComponent<StatManager>().AddDamage(damage, (int)StatManager.DamageType.Mage);
    }


    public override GameManager.CommonEffectsIndex getDamageType()
    {
        return GameManager.CommonEffectsIndex.MageDamage;
    }
}
