/*
 * Grim is a dark pet that grows stronger from kills. When GrimPassive1Unlocked is set, each kill
 * in Attack adds one CollectorStacks, which raises both move speed in Update and the damage in
 * DealDamage. With passive 4, a killing hit passes its overkill to a target found again by
 * CheckIfTargetInAggroRange. With passive 3, each kill restores player health and mana. Skill1
 * moves the pet straight onto its target.
 */
using UnityEngine;

public class Grim : Pets
{
    /// <summary>
    /// Starts at 1 in Start, so speed and damage already carry one stack's bonus before any kill.
    /// </summary>
    public int CollectorStacks;

    public override void Start()
    {
        base.Start();
        // Skill1 availability is tied to the GrimSkill2Unlocked flag and is forced off first,
        // whatever base.Start chose.
        HasSkill1 = false;
        if (GlobalData.Instance.GrimSkill2Unlocked)
        {
            HasSkill1 = true;
        }
        CollectorStacks = 1;
    }

    public override void Update()
    {
        // Set before base.Update so that call sees the current stack bonus; BaseSpeed 2 with 3
        // stacks gives 3.5.
        CurrentSpeed = BaseSpeed + (CollectorStacks * 0.5f);
        base.Update();

        if (GlobalData.Instance.GrimPassive2Unlocked)
        {
            if (MainTarget != null && Vector2.Distance(transform.position, MainTarget.transform.position) < attackRange)
            {
                // A new Slow is added only when CheckForDebuffDamage reports false for Slow; zero
                // damage is passed with it.
                if (!MainTarget.CheckForDebuffDamage("Slow", 0))
                {
                    Debuff slow = new SlowDebuff(MainTarget, duration);
                    MainTarget.GetComponent<Enemies>().AddDebuff(slow);
                }
            }
        }
    }

    public override void ChooseClosestTarget()
    {
        base.ChooseClosestTarget();
    }

    /// <summary>
    /// The base check runs for its effects on targeting, but Grim always reports false to callers.
    /// </summary>
    public override bool CheckIfTargetInAggroRange()
    {
        base.CheckIfTargetInAggroRange();
        return false;
    }

    public override void UpdateDamageStat(int damage)
    {
        Debug.Log("damage " + damage);
        GameObject statManager = GameManager.Instance.StatManager;
        statManager.GetComponent<StatManager>().AddDamage(damage, (int)StatManager.DamageType.Grim);
    }

    public override void Skill1()
    {
        base.Skill1();
        // If the target is already dead it is dropped without spending the skill; otherwise the
        // pet teleports onto it.
        if (MainTarget != null && CanUseSkill1 == true)
        {
            if (!MainTarget.Alive)
            {
                MainTarget = null;
                return;
            }

            this.transform.position = MainTarget.transform.position;
            CanUseSkill1 = false;

            if (!MainTarget.Alive)
            {
                MainTarget = null;
            }
        }
    }
    public override void Attack()
    {
        if (GameManager.Instance.GetComponent<CombatManager>().roundWon == true)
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

        if (MainTarget != null && Vector2.Distance(transform.position, MainTarget.transform.position) < attackRange)
        {
            int dealDmg;
            // Health is read before the hit so the overkill can be measured afterward.
            float targetPreviousHealth = MainTarget.GetComponent<Enemies>().health.CurrentValue;


            if (Right == true) //animation
            {
                animator.SetBool("AttackLeft", true);
                animator.SetBool("AttackRight", false);
            }
            else
            {
                animator.SetBool("AttackRight", true);
                animator.SetBool("AttackLeft", false);
            }

            dealDmg = DealDamage((int)GameManager.DamageType.Dark);
            MainTarget.TakeDamageMinion(dealDmg, GameManager.CommonEffectsIndex.GrimDamage);

            // Overkill is raw damage minus health before the hit; 30 damage against 20 health
            // leaves 10 to carry over, while a non-lethal hit gives a negative value that is
            // ignored.
            float extraDamage = dealDmg - targetPreviousHealth;
            Debug.Log("enemy health from grim attack " + extraDamage);

            CanAttack = false;

            if (MainTarget.Alive == false)
            {
                HandleEnemyDeath();
                MainTarget = null;
            }

            // After the kill has cleared MainTarget, CheckIfTargetInAggroRange is relied on to
            // pick a new one; if none is set, the overkill is lost.
            if (GlobalData.Instance.GrimPassive4Unlocked == true && extraDamage > 0)
            {
                CheckIfTargetInAggroRange();
                if (MainTarget != null)
                {
                    MainTarget.TakeDamageMinion(extraDamage, GameManager.CommonEffectsIndex.GrimDamage);
                    if (MainTarget.Alive == false)
                    {
                        HandleEnemyDeath();
                        MainTarget = null;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Damage is (MinionDamage + half of DarkAttackPower + Damage + stacks) scaled by 1 + 5% per
    /// stack; with 10, 8, 5 and 1 stack this gives (int)(20 * 1.05) = 21.
    /// </summary>
    public override int DealDamage(int damagetype)
    {
        int totalDamage = 0;
        totalDamage = (int)((GlobalData.Instance.MinionDamage + GlobalData.Instance.DarkAttackPower / 2 + Damage + CollectorStacks) * (1 + CollectorStacks * 0.05));

        if (GlobalData.Instance.ShadowScarRune > 0)
        {
            // MainTarget is dereferenced here, so DealDamage expects a target to be set.
            if (MainTarget.CheckForDebuff("ShadowScar") == false)
            {
                // Integer Random.Range(0, 100) yields 0 to 99, so rune level 1 succeeds on 0 to
                // 10, which is 11 of 100 rolls.
                if (Random.Range(0, 100) <= GlobalData.Instance.ShadowScarRune * 10)
                {
                    Debug.Log("there should be no shadow scar debuff on him");
                    Debuff ShadowScar = new ShadowScarDebuff(MainTarget, 5f * GlobalData.Instance.Duration);
                    MainTarget.GetComponent<Enemies>().AddDebuff(ShadowScar);
                    return totalDamage;
                }
            }
            else
            {
                // An enemy already scarred has its Shadow Scar refreshed, not stacked.
                MainTarget.RefreshDebuff("ShadowScar");
            }
        }

        return totalDamage;
    }

    /// <summary>
    /// Runs once per kill from Attack, so each kill adds at most one stack.
    /// </summary>
    public void HandleEnemyDeath()
    {
        if (GlobalData.Instance.GrimPassive1Unlocked == true)
        {
            Debug.Log("collector stacks " + CollectorStacks);
            CollectorStacks++;
        }

        if (GlobalData.Instance.GrimPassive3Unlocked == true)
        {
            Debug.Log("Resue activated ");
            Player player = GameManager.Instance.Player;
            // Heals 5% of max health, truncated, then clamps; MaxHealth 200 and Health 195 gives
            // 205, clamped to 200.
            player.Health = (int)(player.MaxHealth * 0.05f) + player.Health; //more health
            if (player.Health >= player.MaxHealth)
            {
                player.Health = player.MaxHealth;
            }

            // Mana gains ManaRegen / 5 + 2 and is clamped to MaxMana.
            player.Mana = (player.Mana + (GlobalData.Instance.ManaRegen / 5 + 2)); //more mana
            if (player.Mana > player.MaxMana)
            {
                player.Mana = player.MaxMana;
            }
        }


    }
}
