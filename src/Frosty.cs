/*
 * Frosty is a pet whose ice damage can add 5% of the player's max health when
 * FrostyPassive4Unlocked is set, and GetDamage computes that total for Skill1, Attack and IceBlast
 * alike. Attack fires one pooled IceShard at MainTarget once its cooldown timer fills. Skill1 is a
 * frost nova that damages and freezes every nearby enemy. Skill2 fires IceBlast, eight shards
 * spread around the pet. Update refills the frozen-heart flag once its timer reaches
 * FrozenHeartCooldown, and only while FrostyPassive3Unlocked is set.
 */
using UnityEngine;

public class Frosty : Pets
{
    /// <summary>
    /// Base radius of the frost nova in Skill1, multiplied by GlobalData ProjectileSize before it
    /// is compared with enemy distance.
    /// </summary>
    [SerializeField] private int FrostNovaRange;
    /// <summary>
    /// Start sets this true, and Update sets it true again once FrozenHeartTimer reaches
    /// FrozenHeartCooldown.
    /// </summary>
    public bool frozenHeartAvailable;
    [SerializeField] public float FrozenHeartTimer;
    [SerializeField] public float FrozenHeartCooldown;

    public override void Start()
    {
        base.Start();
        // Skill2 is turned on only when the global unlock flag is set; otherwise HasSkill2 keeps
        // whatever base.Start left it as.
        if (GlobalData.Instance.FrostySkill2Unlocked)
        {
            HasSkill2 = true;
        }
        frozenHeartAvailable = true;
    }

    /// <summary>
    /// Records damage under the Frosty bucket of the shared StatManager, so the stats screen
    /// attributes it to this pet.
    /// </summary>
    public override void UpdateDamageStat(int damage)
    {
        GameObject statManager = GameManager.Instance.StatManager;
        statManager.GetComponent<StatManager>().AddDamage(damage, (int)StatManager.DamageType.Frosty);
    }

    /// <summary>
    /// Takes DealDamage for the Ice type and, with passive 4, adds MaxHealth * 5 / 100; for
    /// example, 20 ice damage with MaxHealth 300 gives 20 + 15 = 35.
    /// </summary>
    public float GetDamage()
    {
        float totalDamage;
        if (GlobalData.Instance.FrostyPassive4Unlocked) //increases 5 percent max health
        {
            totalDamage = DealDamage((int)GameManager.DamageType.Ice) + GameManager.Instance.Player.MaxHealth * 5 * 1f / 100;
        } else
        {
            totalDamage = DealDamage((int)GameManager.DamageType.Ice);
        }

        return (float)totalDamage;
    }

    /// <summary>
    /// The nova hits every enemy within range in one call, but the cooldown is spent only if at
    /// least one enemy was in range, so a cast into empty space is not wasted.
    /// </summary>
    public override void Skill1()
    {
        base.Skill1();
        bool hit = false;
        if (CanUseSkill1 == true)
        {
            EnemyList = GameManager.Instance.EnemiesList;
            foreach (Enemies enemy in EnemyList)
            {
                // The range scales with ProjectileSize; with FrostNovaRange 3 and ProjectileSize
                // 1.5, enemies up to 4.5 units away are caught.
                if (Vector2.Distance(transform.position, enemy.transform.position) <= FrostNovaRange * GlobalData.Instance.ProjectileSize)
                {
                    // Damage is recomputed for each enemy, so any change inside DealDamage(Ice) can
                    // vary from target to target.
                    float totalDamage = GetDamage();
                    // The freeze lasts 5 seconds scaled by GlobalData Duration, so Duration 1.2
                    // gives 6 seconds.
                    FrozenDebuff frozen = new FrozenDebuff(enemy, 5f * GlobalData.Instance.Duration);

                    if (GlobalData.Instance.FrostyPassive2Unlocked) //applies frost chain
                    {
                        enemy.frostChain = true;
                    }

                    // The debuff is added before the damage, so the enemy is already frozen when
                    // TakeDamageMinion runs.
                    enemy.GetComponent<Enemies>().AddDebuff(frozen);
                    enemy.TakeDamageMinion(totalDamage, GameManager.CommonEffectsIndex.FrostyDamage);
                    if (GlobalData.Instance.VaporizeRune > 0 && enemy.CheckForDebuff("Vaporize")) //VAPORIZE RUNE
                    {
                        // An enemy that already has Vaporize gets 20% of this hit fed into it,
                        // truncated to int; 47 damage gives 9.
                        enemy.CheckForDebuffDamage("Vaporize", (int)(totalDamage * 20 * 1f / 100));
                    }

                    // Frost chain damage is stored as a truncated int and is overwritten on every
                    // nova hit.
                    enemy.FrostChainDamage = (int)totalDamage;
                    hit = true;
                }
            }
            if (hit == true)
            {
                CanUseSkill1 = false;
            }
        }
    }

    public override void Skill2()
    {
        base.Skill2();
        if (CanUseSkill2 == true)
        {
            IceBlast();
            CanUseSkill2 = false;
        }
    }
    /// <summary>
    /// No attack happens once CombatManager reports the round won. After that check, the cooldown
    /// timer must fill before a shard is fired.
    /// </summary>
    public override void Attack()
    {
        if (GameManager.Instance.GetComponent<CombatManager>().roundWon == true)
        {
            return;
        }

        if (CanAttack == false)
        {
            AttackTimer += Time.deltaTime;
            // When the timer fills, the attack happens in the same frame and the timer restarts
            // from zero.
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

        // The target must exist, be alive and be strictly closer than attackRange; otherwise the
        // pet keeps CanAttack true and tries again next frame.
        if (MainTarget != null && MainTarget.Alive == true && Vector2.Distance(transform.position, MainTarget.transform.position) < attackRange)
        {
            float totalDamage = GetDamage();

            IceShard shard = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
            // The shard carries truncated int damage, so 35.7 becomes 35.
            shard.damage = (int)totalDamage;
            shard.Enemy = MainTarget;
            // The shard spawns half a unit above the pet and is aimed from the pet's position
            // toward the target.
            shard.transform.position = transform.position + new Vector3(0, 0.5f, 0);
            shard.Initialize(MainTarget.transform.position, transform.position);

            CanAttack = false;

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

            // The target is dropped here only when it is already flagged dead; the shard's damage
            // lands later.
            if (MainTarget.Alive == false)
            {
                MainTarget = null;
            }
        }
    }

    /// <summary>
    /// Fires eight pooled shards with one damage value computed once. Each shard starts one unit
    /// out, or half a unit on each axis for the diagonals, and gets a direction index from 0 to 7.
    /// </summary>
    public void IceBlast()
    {
        float totalDamage = GetDamage();

        IceShard upShard = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
        upShard.damage = (int)totalDamage;
        upShard.transform.position = transform.position + new Vector3(0, 1f, 0);
        upShard.Initialize(transform.position, 0);

        IceShard rightShard = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
        rightShard.damage = (int)totalDamage;
        rightShard.transform.position = transform.position + new Vector3(1f, 0, 0);
        rightShard.Initialize(transform.position, 1);

        IceShard upRightShard = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
        upRightShard.damage = (int)totalDamage;
        upRightShard.transform.position = transform.position + new Vector3(.5f, .5f, 0);
        upRightShard.Initialize(transform.position, 2);

        IceShard downShard = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
        downShard.damage = (int)totalDamage;
        downShard.transform.position = transform.position + new Vector3(0f, -1f, 0);
        downShard.Initialize(transform.position, 3);

        IceShard leftShard = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
        leftShard.damage = (int)totalDamage;
        leftShard.transform.position = transform.position + new Vector3(-1f, 0f, 0);
        leftShard.Initialize(transform.position, 4);

        IceShard downLeftShard = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
        downLeftShard.damage = (int)totalDamage;
        downLeftShard.transform.position = transform.position + new Vector3(-.5f, -.5f, 0);
        downLeftShard.Initialize(transform.position, 5);

        IceShard upLeftShard = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
        upLeftShard.damage = (int)totalDamage;
        upLeftShard.transform.position = transform.position + new Vector3(-.5f, .5f, 0);
        upLeftShard.Initialize(transform.position, 6);

        IceShard downRightShard = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
        downRightShard.damage = (int)totalDamage;
        downRightShard.transform.position = transform.position + new Vector3(.5f, -.5f, 0);
        downRightShard.Initialize(transform.position, 7);
    }

    public override void Update()
    {
        base.Update();
        // The timer runs only while the heart is unavailable and passive 3 is unlocked.
        if (GlobalData.Instance.FrostyPassive3Unlocked && frozenHeartAvailable == false)
        {
            FrozenHeartTimer += Time.deltaTime;
            if (FrozenHeartTimer >= FrozenHeartCooldown)
            {
                frozenHeartAvailable = true;
            }
        }
    }
}
