/*
 * Drives a lightning-type pet each frame. Update refreshes aggro, expires any stuns this pet
 * placed, then either continues an active charge or runs Move, Attack and both skills in that
 * order. Skill1 picks an enemy inside a distance band and sets charge and ChargeLocation, which
 * make Update move the pet at double speed and skip everything else until it reaches that enemy.
 * On arrival, nearby enemies are stunned through StunTarget and shocked. Skill2 and the Passive1
 * branch of Attack deal lightning damage around the pet; the amounts depend on GlobalData unlock
 * flags and on whether the enemy already carries a Shock debuff.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using UnityEngine;
using UnityEngine.UI;

public class Leopald : Pets
{
    /// <summary>
    /// Holds the enemies stunned by a charge landing; StunTarget adds each enemy once, and Update
    /// clears the stun on all of them together when StunTimer reaches StunCooldown.
    /// </summary>
    private List<Enemies> StunList = new List<Enemies>();

    /// <summary>
    /// Skill1 only charges at an enemy whose distance is at least MinimumRange and at most
    /// ChargeRange, both ends inclusive, so enemies already close to the pet are never chosen.
    /// </summary>
    [SerializeField]
    private float MinimumRange;

    [SerializeField]
    private float ChargeRange;

    /// <summary>
    /// Elapsed time for the current stun batch, counted only while StunList is non-empty and reset
    /// to 0 on release. Because one timer serves the whole batch, an enemy stunned late is freed
    /// sooner than one stunned at its start; an Inspector value counts toward the first release.
    /// </summary>
    [SerializeField]
    public float StunTimer;

    [SerializeField]
    public float StunCooldown;

    /// <summary>
    /// Radius before scaling: Skill2 and the charge landing compare distance against SlamRange *
    /// GlobalData.Instance.ProjectileSize, so SlamRange 3 with ProjectileSize 1.5 gives 4.5.
    /// </summary>
    [SerializeField]
    private int SlamRange;

    /// <summary>
    /// While true, Update moves toward ChargeLocation and returns early, so Move, Attack and both
    /// skills are suspended until arrival.
    /// </summary>
    private bool charge;
    /// <summary>
    /// Its position is re-read every frame, so the charge follows the enemy if it moves.
    /// </summary>
    private Enemies ChargeLocation;

    public override void Start()
    {
        // base.Start runs first; HasSkill2 is only ever set true here, never cleared.
        base.Start();
        if (GlobalData.Instance.LeopaldSkill2Unlocked)
        {
            HasSkill2 = true;
        }
    }

    public override void Skill1()
    {
        base.Skill1();
        bool Charged = false;

        if (CanUseSkill1)
        {
            // Refreshes the EnemyList field, which Attack's Passive1 branch later reads without
            // refreshing.
            EnemyList = GameManager.Instance.EnemiesList;
            // Takes the first enemy in list order that falls inside the band, not the nearest one.
            foreach (Enemies Enemy in EnemyList)
            {
                float Dist = Vector2.Distance(this.transform.position, Enemy.transform.position);
                if (Dist >= MinimumRange && Dist <= ChargeRange)
                {
                    Charged = true;
                    charge = true;
                    Vector3 direction = Enemy.transform.position - this.transform.position;
                    Vector3 offset = Enemy.transform.position + direction * 1.25f;
                    ChargeLocation = Enemy;
                    break;
                }
            }

            // CanUseSkill1 is cleared only when a target was found; otherwise the skill stays
            // ready and Update retries it next frame.
            if (Charged)
            {
                // Right selects the AttackLeft animation, the same mirrored pairing Move uses for
                // its Left and Right animator bools.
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

                CanUseSkill1 = false;
            }
        }
    }

    public override void Skill2()
    {
        base.Skill2();
        bool SlammedSomething = false;

        if (CanUseSkill2)
        {
            EnemyList = GameManager.Instance.EnemiesList;
            foreach (Enemies Enemy in EnemyList)
            {
                // With Passive4, every listed enemy is hit regardless of distance, no Shock is
                // applied, and continue skips the radius check below.
                if (GlobalData.Instance.LeopaldPassive4Unlocked)
                {
                    SlammedSomething = true;
                    if (GlobalData.Instance.LeopaldPassive2Unlocked)
                    {
                        // Passive 2 gives full damage; without it the hit is halved, e.g. 30 from
                        // DealDamage(Lightning) becomes 15 by integer division.
                        int damage = DealDamage((int)GameManager.DamageType.Lightning);
                        Enemy.TakeDamageMinion(damage, GameManager.CommonEffectsIndex.LeopaldDamage);
                    }
                    else
                    {
                        int damage = DealDamage((int)GameManager.DamageType.Lightning) / 2;
                        Enemy.TakeDamageMinion(damage, GameManager.CommonEffectsIndex.LeopaldDamage);
                    }
                    continue;
                }
                if (Vector2.Distance(this.transform.position, Enemy.transform.position) <= (this.SlamRange * GlobalData.Instance.ProjectileSize))
                {
                    SlammedSomething = true;

                    // Inside the radius, an unshocked enemy takes half damage plus a Shock lasting
                    // 4 * (1 + Duration) seconds, e.g. Duration 0.5 gives 6. An enemy that is
                    // already shocked takes full damage with Passive2, otherwise half, and its
                    // Shock is not renewed.
                    if (Enemy.CheckForDebuff("Shock") == false)
                    {
                        int damage = DealDamage((int)GameManager.DamageType.Lightning) / 2;
                        SlammedSomething = true;
                        Enemy.TakeDamageMinion(damage, GameManager.CommonEffectsIndex.LeopaldDamage);
                        UnityEngine.Debug.Log("there should be no shock debuff on him");
                        Debuff shock = new ShockDebuff(Enemy, 4f * (1 + GlobalData.Instance.Duration));
                        Enemy.GetComponent<Enemies>().AddDebuff(shock);
                    }
                    else
                    {
                        if (GlobalData.Instance.LeopaldPassive2Unlocked)
                        {
                            int damage = DealDamage((int)GameManager.DamageType.Lightning);
                            Enemy.TakeDamageMinion(damage, GameManager.CommonEffectsIndex.LeopaldDamage);
                        }
                        else
                        {
                            int damage = DealDamage((int)GameManager.DamageType.Lightning) / 2;
                            Enemy.TakeDamageMinion(damage, GameManager.CommonEffectsIndex.LeopaldDamage);
                        }
                    }
                }
            }

            // The cooldown is consumed only if at least one enemy was hit; an empty slam keeps the
            // skill ready.
            if (SlammedSomething)
            {
                CanUseSkill2 = false;
            }
        }

    }

    public override void Update()
    {
        CheckIfTargetInAggroRange();

        // Stun expiry is ticked before the charge branch, so stuns still run out while the pet is
        // charging.
        if (StunList.Count > 0)
        {
            StunTimer += Time.deltaTime;
            if (StunTimer >= StunCooldown)
            {
                foreach (Enemies E in StunList)
                {
                    E.stun = false;
                }
                StunTimer = 0;
                StunList.Clear();
            }
        }

        if (charge)
        {
            // MoveTowards never overshoots, so the pet lands exactly on the target once a single
            // frame's step covers the remaining distance.
            float chargeSpeed = CurrentSpeed * 2f;
            this.transform.position = Vector2.MoveTowards(this.transform.position, ChargeLocation.transform.position, chargeSpeed * Time.deltaTime);

            // Unity's Vector3 equality allows a tiny tolerance, so arrival is detected even with
            // float rounding.
            if (this.transform.position == ChargeLocation.transform.position)
            {
                EnemyList = GameManager.Instance.EnemiesList;
                foreach (Enemies Enemy in EnemyList)
                {
                    // On arrival every enemy within the scaled slam radius is stunned. The damage
                    // actually dealt comes from StunTarget at full DealDamage(Lightning); the local damage
                    // values here are unused.
                    if (Vector2.Distance(this.transform.position, Enemy.transform.position) <= (this.SlamRange * GlobalData.Instance.ProjectileSize))
                    {
                        // Shock is added only to enemies that lacked it; either way StunTarget
                        // stuns and damages the enemy.
                        if (Enemy.CheckForDebuff("Shock") == false)
                        {
                            int damage = DealDamage((int)GameManager.DamageType.Lightning) / 2;
                            StunTarget(Enemy);

                            Debuff shock = new ShockDebuff(Enemy, 4f * (1 + GlobalData.Instance.Duration));
                            Enemy.GetComponent<Enemies>().AddDebuff(shock);
                        }
                        else
                        {
                            if (GlobalData.Instance.LeopaldPassive2Unlocked)
                            {
                                int damage = DealDamage((int)GameManager.DamageType.Lightning);
                                StunTarget(Enemy);
                            }
                            else
                            {
                                int damage = DealDamage((int)GameManager.DamageType.Lightning) / 2;
                                StunTarget(Enemy);
                            }
                        }
                    }
                }

                charge = false;
            }

            // The arrival frame also returns here, so normal behaviour resumes on the next frame.
            return;
        }

        Move();
        Attack();
        if (HasSkill1) { Skill1(); }

        if (HasSkill2) { Skill2(); }

    }

    public override void Move()
    {
        if (IsActive == false) { return; }

        // Chases a live MainTarget until it is in attack range; with no active target, the pet
        // returns to the player's position offset by initialSpawn.
        if (MainTarget != null && MainTarget.IsActive)
        {
            if (CheckIfTargetInAttackRange() == false)
            {
                this.transform.position = Vector2.MoveTowards(this.transform.position, MainTarget.transform.position, CurrentSpeed * Time.deltaTime);
            }
        }
        else
        {
            this.transform.position = Vector2.MoveTowards(this.transform.position, this.Player.transform.position + new Vector3(initialSpawn.x, initialSpawn.y, 0), CurrentSpeed * Time.deltaTime);
        }


        float x;
        float y;

        // x and y are the pet's offset from its destination, so a positive x means the pet's x
        // exceeds the destination's.
        if (MainTarget != null && MainTarget.IsActive)
        {
            x = this.transform.position.x - MainTarget.transform.position.x;
            y = this.transform.position.y - MainTarget.transform.position.y;
        }
        else
        {
            x = this.transform.position.x - (this.Player.transform.position.x + initialSpawn.x);
            y = this.transform.position.y - (this.Player.transform.position.y + initialSpawn.y);
        }


        // Within 0.01 on both axes, the pet counts as arrived and shows the idle animation.
        if (System.Math.Abs(x) < 0.01f && System.Math.Abs(y) < 0.01f)
        {
            Idle = true;
            Right = false;
            Left = false;
            animator.SetBool("Idle", true);
            animator.SetBool("Left", false);
            animator.SetBool("Right", false);
        }
        else
        {
            // The !Right and !Left guards change the flags and animator only when the direction
            // flips, not every frame.
            if (x > 0 && !Right)
            {
                Right = true;
                Left = false;
                animator.SetBool("Left", true);
                animator.SetBool("Right", false);
                animator.SetBool("Idle", false);
            }
            else if (x < 0 && !Left)
            {
                Left = true;
                Right = false;
                animator.SetBool("Right", true);
                animator.SetBool("Left", false);
                animator.SetBool("Idle", false);
            }
        }

    }

    public override void Attack()
    {
        if (GameManager.Instance.GetComponent<CombatManager>().roundWon == true)
            return;


        // On the frame AttackTimer reaches AttackCooldown, the attack becomes available and may
        // fire in the same call.
        if (!CanAttack)
        {
            AttackTimer += Time.deltaTime;
            if (AttackTimer >= AttackCooldown)
            {
                CanAttack = true;
                AttackTimer = 0.0f;
            }
            else return;
        }

        // CanAttack is cleared only when this branch runs, so a target that is out of range leaves
        // the attack ready.
        if (MainTarget != null && Vector2.Distance(this.transform.position, MainTarget.transform.position) < attackRange)
        {


            int damage;
            bool shockApplied = false;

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

            // With Passive1, the main target takes full damage and every other enemy within
            // attackRange * ProjectileSize that already has Shock takes half, e.g. 30 to the
            // target and 15 to each shocked neighbour. EnemyList is whatever Skill1, Skill2 or a
            // charge landing last stored.
            if (GlobalData.Instance.LeopaldPassive1Unlocked)
            {
                damage = DealDamage((int)GameManager.DamageType.Lightning);
                MainTarget.TakeDamageMinion(damage, GameManager.CommonEffectsIndex.LeopaldDamage);
                shockApplied = true;

                foreach (Enemies Enemy in EnemyList)
                {
                    if (Enemy == MainTarget) continue;
                    if (Vector2.Distance(this.transform.position, Enemy.transform.position) <= (this.attackRange * GlobalData.Instance.ProjectileSize))
                    {
                        if (Enemy.CheckForDebuff("Shock"))
                        {
                            Debug.Log("Leopold passive 1" + damage.ToString());
                            Enemy.TakeDamageMinion(damage / 2, GameManager.CommonEffectsIndex.LeopaldDamage);
                        }
                    }
                }
            }
            // Keeps the main target from being hit a second time after the Passive1 branch.
            if (!shockApplied)
            {
                damage = DealDamage((int)GameManager.DamageType.Lightning);
                MainTarget.TakeDamageMinion(damage, GameManager.CommonEffectsIndex.LeopaldDamage);
            }
            CanAttack = false;
            // A dead target is dropped; Move treats a null MainTarget as having no target.
            if (MainTarget.Alive == false)
            {
                MainTarget = null;
            }
        }
    }

    /// <summary>
    /// The Contains check keeps an enemy in StunList only once, but full lightning damage is dealt
    /// on every call.
    /// </summary>
    public void StunTarget(Enemies enemy)
    {
        if (StunList.Contains(enemy) == false)
        {
            enemy.stun = true;
            StunList.Add(enemy);
        }
        int damage = DealDamage((int)GameManager.DamageType.Lightning);
        enemy.TakeDamageMinion(damage, GameManager.CommonEffectsIndex.LeopaldDamage);
    }

    /// <summary>
    /// Half of DealDamage(Lightning) by integer division, e.g. 31 becomes 15; no debuff is added.
    /// </summary>
    public void PlayerShockDamage(Enemies enemy)
    {
        int damage = DealDamage((int)GameManager.DamageType.Lightning) / 2;
        enemy.TakeDamageMinion(damage, GameManager.CommonEffectsIndex.LeopaldDamage);
    }


    /// <summary>
    /// Credits the damage to the Leopald category in the StatManager.
    /// </summary>
    public override void UpdateDamageStat(int damage)
    {
        GameManager.Instance.StatManager.GetComponent<StatManager>().AddDamage(damage, (int)StatManager.DamageType.Leopald);

    }
}
