/*
 * Gooey is a poison pet. Attack hits MainTarget directly on a timer. Skill1 drops a poison pool at
 * the pet's position. Skill2 throws four poison balls. When GooeyPassive1Unlocked is set, attack
 * damage grows with the count of live poison pools kept by CombatManager. When
 * GooeyPassive3Unlocked is set, a kill spawns another pool where the target stood.
 */
using UnityEngine;

public class Gooey : Pets
{
    public override void Start()
    {
        base.Start();
        if (GlobalData.Instance.GooeySkill2Unlocked)
        {
            HasSkill2 = true;
        }
    }

    /// <summary>
    /// Credits damage to the Gooey bucket of the shared StatManager.
    /// </summary>
    public override void UpdateDamageStat(int damage)
    {
        GameObject statManager = GameManager.Instance.StatManager;
        statManager.GetComponent<StatManager>().AddDamage(damage, (int)StatManager.DamageType.Gooey);
    }

    public override void Skill1()
    {
        base.Skill1();
        if (CanUseSkill1 == true)
        {
            PoisonPool pool = GameManager.Instance.Pool.GetObject("PoisonPool").GetComponent<PoisonPool>();
            // Pool damage comes from the player's poison damage calculation with argument 2, plus
            // one; pools start from the player's stats, not from this pet's Damage.
            pool.damage = GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Poison, 2) + 1;
            pool.transform.position = transform.position; //no randomness
            pool.SetScale();
            pool.InitializePoisonPool();

            // Unlike Frosty's nova, the pool is always placed, so the cooldown is always spent.
            CanUseSkill1 = false;
        }
    }

    public override void Skill2()
    {
        base.Skill2();
        if (CanUseSkill2 == true)
        {
            // Four balls share the pet's raw Damage field, not DealDamage, and all start at the
            // pet; only the direction index passed to Initialize differs (0, 1, 3 and 4).
            PoisonBall upBall = GameManager.Instance.Pool.GetObject("PoisonBallGooey").GetComponent<PoisonBall>();
            upBall.damage = Damage;
            upBall.transform.position = transform.position;
            upBall.Initialize(transform.position, 0);

            PoisonBall rightBall = GameManager.Instance.Pool.GetObject("PoisonBallGooey").GetComponent<PoisonBall>();
            rightBall.damage = Damage;
            rightBall.transform.position = transform.position;
            rightBall.Initialize(transform.position, 1);

            PoisonBall downBall = GameManager.Instance.Pool.GetObject("PoisonBallGooey").GetComponent<PoisonBall>();
            downBall.damage = Damage;
            downBall.transform.position = transform.position;
            downBall.Initialize(transform.position, 3);

            PoisonBall leftBall = GameManager.Instance.Pool.GetObject("PoisonBallGooey").GetComponent<PoisonBall>();
            leftBall.damage = Damage;
            leftBall.transform.position = transform.position;
            leftBall.Initialize(transform.position, 4);

            CanUseSkill2 = false;
        }
    }

    public override void Attack()
    {
        if(GameManager.Instance.GetComponent<CombatManager>().roundWon == true)
        {
            return;
        }

        if (CanAttack == false)
        {
            AttackTimer += Time.deltaTime;
            if (AttackTimer >= AttackCooldown)
            {
                CanAttack = true;
                AttackTimer = 0f;
            }
            else
            {
                return;
            }
        }

        // No Alive check is made before the hit; a target that dies from this hit is cleared
        // below.
        if (MainTarget != null && Vector2.Distance(transform.position, MainTarget.transform.position) < attackRange)
        {
            if (Right == true)
            {
                animator.SetBool("AttackLeft", true);
                animator.SetBool("AttackRight", false);
            }
            else
            {
                animator.SetBool("AttackRight", true);
                animator.SetBool("AttackLeft", false);
            }
            
            int dealDmg;

            if (GlobalData.Instance.GooeyPassive1Unlocked)
            {
                // The multiplier is 1 + 0.1 per poison pool; with 3 pools and 40 base damage the
                // result is (int)(40 * 1.3) = 52.
                dealDmg = (int)(DealDamage((int)GameManager.DamageType.Poison) * (0.1f * GameManager.Instance.GetComponent<CombatManager>().NumberOfPoisonPool + 1f));
            }
            else
            {
                dealDmg = DealDamage((int)GameManager.DamageType.Poison);
            }
            MainTarget.TakeDamageMinion(dealDmg, GameManager.CommonEffectsIndex.GooeyDamage);

            CanAttack = false;

            // HandleEnemyDeath must run before MainTarget is nulled, because it reads the target's
            // position to place the pool.
            if (MainTarget.Alive == false)
            {
                if(GlobalData.Instance.GooeyPassive3Unlocked == true)
                {
                    HandleEnemyDeath();
                }
                MainTarget = null;
            }
        }
    }

    /// <summary>
    /// Spawns a poison pool on the dead target with the same damage formula as Skill1, so
    /// MainTarget must still be set when this is called.
    /// </summary>
    public void HandleEnemyDeath()
    {
        //just puddle
        Debug.Log("blabla activated ");
        PoisonPool pool = GameManager.Instance.Pool.GetObject("PoisonPool").GetComponent<PoisonPool>();
        pool.damage = GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Poison, 2) + 1;
        pool.transform.position = MainTarget.transform.position; //no randomness
        pool.SetScale();
        pool.InitializePoisonPool();
    }
}
