/*
 * Dragon pet built around a dash: Skill1 sends it at triple speed toward an enemy inside a
 * distance window, hitting each enemy it passes once. On arrival, passives can drop a heat zone
 * and chain one more dash. While a dash runs, Update skips Move, Attack and both skills, so their
 * timers pause. Outside dashes it melees with fire damage, and with passive 4 the attack after two
 * basic hits becomes a big fireball. Under passive 3 the number of burning enemies is refreshed
 * each frame; it raises damage and shortens the attack cooldown.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class Draco : Pets
{
    /// <summary>
    /// Enemies closer than MinimumRange or farther than ChargeRange are never picked as a dash
    /// target.
    /// </summary>
    [SerializeField]
    private float MinimumRange;
    [SerializeField]
    private float ChargeRange;
    [SerializeField]
    private float FireballRange;
    [SerializeField]
    private float FireBreathRange;
    [SerializeField]
    public float AttackSpeedTimer;
    [SerializeField]
    public float AttackSpeedCooldown;

    /// <summary>
    /// True while a dash is in progress; Update uses it to replace normal movement and attacks.
    /// </summary>
    private bool charge = false;
    /// <summary>
    /// Marks the single chained dash from passive 1, so a dash that ends with it set does not chain
    /// again.
    /// </summary>
    private bool charge2 = false;
    /// <summary>
    /// Enemies already damaged during the current dash, so each is hit at most once per dash;
    /// cleared when the dash ends.
    /// </summary>
    private List<Enemies> ChargeList = new List<Enemies>();

    /// <summary>
    /// Dash destination, fixed to the enemy's position when the dash starts; it does not follow the
    /// enemy afterwards.
    /// </summary>
    private Vector3 ChargeLocation;
    /// <summary>
    /// Count of enemies carrying the Burn debuff. It is only refreshed while passive 3 is unlocked
    /// and otherwise stays at zero.
    /// </summary>
    private int BurnCount = 0;
    /// <summary>
    /// Basic hits since the last big fireball; reaching 2 switches both the range check and the
    /// next attack to fireball mode.
    /// </summary>
    private int FireballCount = 0;



    public override void Start()
    {
        base.Start();
        if (GlobalData.Instance.DragonSkill2Unlocked)
        {
            this.HasSkill2 = true;
        }
        charge = false;
        charge2 = false;
        BurnCount = 0;
        FireballCount = 0;

    }
    //Charges at the nearest target of minimumrange and chargerange
    public override void Skill1()
    {
        base.Skill1();
        bool chargeStarted = false;
        if (CanUseSkill1)
        {
            // Refreshing EnemyList here also updates the list used by Skill2, Update and
            // GetBurnCount.
            EnemyList = Singleton<GameManager>.Instance.EnemiesList;
            // Picks the first enemy in EnemiesList order that lies inside the MinimumRange to
            // ChargeRange window, not necessarily the closest.
            foreach (Enemies enemy in EnemyList)
            {
                float distance = Vector2.Distance(transform.position, enemy.transform.position);

                if (distance >= MinimumRange && distance <= ChargeRange)
                {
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
                    chargeStarted = true;
                    charge = true;
                    Vector3 dir = enemy.transform.position - transform.position;
                    Vector3 newLocation = enemy.transform.position + dir * 1.25f;
                    ChargeLocation = enemy.transform.position;
                    break;
                }




            }
            // If no enemy is in the window the ready flag stays set, so the search repeats every
            // frame until one appears.
            if (chargeStarted)
            {
                CanUseSkill1 = false;
            }


        }
    }




    public override void Skill2()
    {
        base.Skill2();
        bool breathed = false;
        if (CanUseSkill2)
        {

            // Uses the cached EnemyList and breathes at the first enemy within FireBreathRange, at
            // most one breath per use.
            foreach (Enemies enemy in EnemyList)
            {


                if (Vector2.Distance(transform.position, enemy.transform.position) <= FireBreathRange)
                {
                    breathed = true;
                    GameObject obj = Singleton<GameManager>.Instance.Pool.GetObject("FireBreath");
                    FireBreath firebreath = obj.GetComponent<FireBreath>();

                    firebreath.damage = DealDamage((int)GameManager.DamageType.Fire);



                    obj.transform.position = transform.position;
                    Vector3 direction = enemy.transform.position - obj.transform.position;
                    // Aim angle in degrees toward the enemy, then offset by 80: an enemy straight
                    // above gives an atan2 of 90 degrees and a rotation of 10.
                    float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                    angle -= 80;
                    obj.transform.rotation = Quaternion.Euler(0f, 0f, angle);
                    firebreath.SetScale();
                    break;
                }

            }
            if (breathed)
            {
                CanUseSkill2 = false;
            }

        }
    }

    //overloaded function that checks the fireball from passive 4
    public override bool CheckIfTargetInAttackRange()
    {
        // When a fireball is ready the reach becomes FireballRange instead of attackRange, so Move
        // stops approaching at that distance.
        if (MainTarget != null)
        {
            if (GlobalData.Instance.DragonPassive4Unlocked && this.FireballCount >= 2)
            {
                if (Vector2.Distance(transform.position, MainTarget.transform.position) <= FireballRange)
                {
                    return true;
                }
            }
            else if (Vector2.Distance(transform.position, MainTarget.transform.position) <= attackRange)
            {
                return true;
            }







        }
        return false;
    }






    //Dragon passive 3


    public virtual int DealDamage(int damagetype)
    {
        int damage = (int)GlobalData.Instance.MinionDamage + GlobalData.Instance.FireAttackPower / 2 + this.Damage;
        if (GlobalData.Instance.DragonPassive3Unlocked)
        {
            // Passive 3 adds 5% per burning enemy: a base of 20 with 4 burning gives 20 × 1.2 =
            // 24, truncated to int.
            damage = (int)(damage * (1 + this.BurnCount * 0.05));
        }

        return damage;
    }

    //dragon passive 2 and 1

    public override void Update()
    {
        CheckIfTargetInAggroRange();

        // Refreshed before any attack this frame, so both DealDamage and the attack cooldown see
        // the current count.
        if (GlobalData.Instance.DragonPassive3Unlocked)
        {
            BurnCount = GetBurnCount();
        }

        if (charge)
        {


            foreach (var enemy in EnemyList)
            {


                float distance = Vector2.Distance(transform.position, enemy.transform.position);
                // The hit radius is aggroRange scaled by the global projectile size. ChargeList
                // keeps an enemy from being hit again while it stays inside that radius.
                if (distance <= aggroRange * GlobalData.Instance.ProjectileSize && !ChargeList.Contains(enemy))
                {
                    ChargeList.Add(enemy);
                    int damage = DealDamage((int)GameManager.DamageType.Fire);
                    enemy.TakeDamageMinion(damage, GameManager.CommonEffectsIndex.DragonDamage);
                    if (GlobalData.Instance.VaporizeRune > 0 && enemy.CheckForDebuff("Vaporize"))
                    {
                        // Vaporize adds 20% of the hit as extra debuff damage; a 24 hit adds 4
                        // (4.8 truncated).
                        enemy.CheckForDebuffDamage("Vaporize", (int)(damage * 0.2f));
                    }
                }
            }
        }


        if (charge)
        {

            // Three times the current speed. MoveTowards never overshoots, so the dash lands on
            // ChargeLocation and the equality check below can succeed.
            float chargeSpeed = CurrentSpeed * 3f;
            transform.position = Vector2.MoveTowards(transform.position, ChargeLocation, chargeSpeed * Time.deltaTime);

            if (transform.position == ChargeLocation)
            {
                charge = false;

                ChargeList.Clear();

                if (GlobalData.Instance.DragonPassive2Unlocked)
                {
                    GameObject go = Singleton<GameManager>.Instance.Pool.GetObject("HeatCore");
                    HeatCore halo = go.GetComponent<HeatCore>();
                    // The heat core deals half the dragon's current damage and is placed where the
                    // dash ended.
                    halo.damage = DealDamage((int)GameManager.DamageType.Fire) / 2;
                    halo.InitializeHalogiLocation(transform.position, Singleton<GameManager>.Instance.Player, (int)Projectile.DamageType.Fire);

                    halo.SetScale();
                }

                // Only the first dash can chain. If an enemy is in the window, a second dash
                // starts and the method returns before the reset below.
                if (GlobalData.Instance.DragonPassive1Unlocked && !charge2)
                {

                    EnemyList = Singleton<GameManager>.Instance.EnemiesList;
                    foreach (Enemies enemy in EnemyList)
                    {
                        float distance = Vector2.Distance(transform.position, enemy.transform.position);

                        if (distance >= MinimumRange && distance <= ChargeRange)
                        {
                            charge = true;
                            charge2 = true;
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
                            Vector3 dir = enemy.transform.position - transform.position;
                            Vector3 newLocation = enemy.transform.position + dir * 1.25f;
                            ChargeLocation = enemy.transform.position;
                            return;
                        }




                    }




                }

                // Reached only when a chained dash has finished; it ends the chain so the next
                // Skill1 dash can chain again.
                if (charge2)
                {
                    charge2 = false;
                    charge = false;
                }


            }




        }
        else
        {
            // Normal behaviour runs only outside a dash, so skill and attack cooldowns do not
            // advance while dashing.
            Move();

            Attack();

            if (HasSkill1)
            {
                Skill1();
            }

            if (HasSkill2)
            {
                Skill2();
            }
        }

    }



    /// <summary>
    /// Same movement and facing logic as Pets.Move. The range check it calls is this class's
    /// override, which widens to FireballRange when a fireball is ready.
    /// </summary>
    public override void Move()
    {


        if (!IsActive)
        {
            return;

        }

        if (MainTarget != null && MainTarget.IsActive)
        {
            if (!CheckIfTargetInAttackRange())
            {
                transform.position = Vector2.MoveTowards(transform.position, MainTarget.transform.position, CurrentSpeed * Time.deltaTime);
            }
            else
            {
                //attacking

            }
        }
        else
        {
            transform.position = Vector2.MoveTowards(transform.position, Player.transform.position + new Vector3(initialSpawn.x, initialSpawn.y, 0), CurrentSpeed * Time.deltaTime);
        }







        float x;
        float y;



        if (MainTarget != null)
        {
            x = transform.position.x - MainTarget.transform.position.x;
            y = transform.position.y - MainTarget.transform.position.y;
        }
        else
        {
            x = transform.position.x - (Player.transform.position.x + initialSpawn.x);
            y = transform.position.y - (Player.transform.position.y + initialSpawn.y);
        }
        if (Math.Abs(x) < 0.01 && Math.Abs(y) < 0.01)
        {
            Idle = true;
            Right = false;
            Left = false;
            animator.SetBool("Idle", true);
            animator.SetBool("Left", false);
            animator.SetBool("Right", false);

        }
        else if (x > 0 && !Right)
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


    public override void Attack()
    {

        if (Singleton<GameManager>.Instance.GetComponent<CombatManager>().roundWon)
        {
            return;
        }


        if (!CanAttack)
        {
            AttackTimer += Time.deltaTime;
            // Each burning enemy cuts the cooldown by 5%: a 2-second cooldown with 4 burning needs
            // 1.6. At 20 or more the threshold reaches zero and the attack is ready every frame.
            if (AttackTimer >= AttackCooldown * (1 - 0.05 * BurnCount))
            {
                CanAttack = true;
                AttackTimer = 0;
            }
            else { return; }
        }




        if (MainTarget != null)
        {

            // With a fireball ready no melee hit happens; the dragon waits until the target is
            // within FireballRange.
            if (GlobalData.Instance.DragonPassive4Unlocked && this.FireballCount >= 2)
            {
                if (Vector2.Distance(transform.position, MainTarget.transform.position) < FireballRange)
                {
                    GameObject obj = Singleton<GameManager>.Instance.Pool.GetObject("BigFireBall");
                    BigFireBall fireball = obj.GetComponent<BigFireBall>();
                    fireball.Initialize(MainTarget);
                    obj.transform.position = transform.position;
                    fireball.damage = DealDamage((int)GameManager.DamageType.Fire);
                    // Resetting the count means two more basic hits are needed before the next
                    // fireball.
                    FireballCount = 0;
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

                }

            }
            else
            {
                if (Vector2.Distance(transform.position, MainTarget.transform.position) < attackRange)
                {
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


                    int damage = DealDamage((int)GameManager.DamageType.Fire);

                    MainTarget.TakeDamageMinion(damage, GameManager.CommonEffectsIndex.DragonDamage);
                    if (GlobalData.Instance.VaporizeRune > 0 && MainTarget.CheckForDebuff("Vaporize"))
                    {
                        MainTarget.CheckForDebuffDamage("Vaporize", (int)(damage * 0.2f));
                    }


                    CanAttack = false;

                    // Counts only while passive 4 is unlocked, so the fireball branch above is
                    // never taken without it.
                    if (GlobalData.Instance.DragonPassive4Unlocked)
                    {
                        this.FireballCount++;
                    }


                }
            }


            // Runs after either branch, so a target that is no longer alive is dropped.
            if (!MainTarget.Alive)
            {
                MainTarget = null;
            }



        }
    }

    public override void UpdateDamageStat(int damage)
    {
        Singleton<GameManager>.Instance.StatManager.GetComponent<StatManager>().AddDamage(damage, (int)StatManager.DamageType.Dragon);
    }
    /// <summary>
    /// Scans EnemyList on every call, so the cost grows with the enemy count and is paid each frame
    /// under passive 3.
    /// </summary>
    private int GetBurnCount()
    {
        int count = 0;

        foreach (Enemies enemy in EnemyList)
        {
            if (enemy.CheckForDebuff("Burn"))
            {
                count += 1;
            }
        }
        return count;
    }



}
