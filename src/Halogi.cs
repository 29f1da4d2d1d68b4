/*
 * Halogi is a fire pet with three sources of damage. Attack doubles against burning targets with
 * passive 3. Skill1 is a slam that damages and immobilizes every enemy in SlamRange. Skill2 is a
 * timed flame aura. While the aura is on, each Update first prunes EnemiesList of dead or
 * out-of-range enemies, then adds new ones within FlameRange, then runs at most one TickDamage per
 * frame on the enemies in the list. Aura state is shared between Attack, Update and TickDamage
 * through flameAuraStrength and FlameAura.
 */
using System.Collections.Generic;
using UnityEngine;

public class Halogi : Pets
{
    [SerializeField] private int SlamRange;

    [SerializeField] private int FlameRange;

    /// <summary>
    /// Base aura length in seconds, scaled by GlobalData Duration when Update checks for expiry.
    /// </summary>
    [SerializeField] private float FlameAuraDuration;
    private float FlameAuraTime;
    /// <summary>
    /// Count of aura ticks already applied; it is compared with the tick count implied by elapsed
    /// time.
    /// </summary>
    private int numberTicks;
    private int currentTicks;

    /// <summary>
    /// Enemies currently inside the aura; RemoveEnemiesList collects the ones to drop before the
    /// removal is applied.
    /// </summary>
    public List<Enemies> EnemiesList = new List<Enemies>();
    public List<Enemies> RemoveEnemiesList = new List<Enemies>();
    /// <summary>
    /// Raised by each attack hit during the aura when passive 2 is on, and reset to zero when
    /// Skill2 starts a new aura.
    /// </summary>
    private int flameAuraStrength;
    private bool FlameAura;

    public override void Start()
    {
        base.Start();
        if (GlobalData.Instance.HalogiSkill2Unlocked)
        {
            HasSkill2 = true;
        }

        // Aura state is reset here so a pet starts with no aura running and empty tracking lists.
        this.FlameAura = false;
        EnemiesList.Clear();
        RemoveEnemiesList.Clear();
        this.FlameAuraTime = 0;
        this.numberTicks = 0;
        this.currentTicks = 0;
        this.flameAuraStrength = 0;
    }

    public override void UpdateDamageStat(int damage)
    {
        GameObject statManager = GameManager.Instance.StatManager;
        statManager.GetComponent<StatManager>().AddDamage(damage, (int)StatManager.DamageType.Halogi);
    }

    public override void Skill1()
    {
        base.Skill1();
        bool hit = false;
        if (CanUseSkill1 == true)
        {
            EnemyList = GameManager.Instance.EnemiesList;
            foreach (Enemies enemy in EnemyList)
            {
                if (Vector2.Distance(transform.position, enemy.transform.position) <= SlamRange * GlobalData.Instance.ProjectileSize)
                {
                    // The slam deals half of the fire damage computed per enemy.
                    float totalDamage = DealDamage((int)GameManager.DamageType.Fire) / 2;
                    hit = true;
                    enemy.TakeDamageMinion(totalDamage, GameManager.CommonEffectsIndex.HalogiDamage);

                    if (GlobalData.Instance.VaporizeRune > 0 && enemy.CheckForDebuff("Vaporize")) //VAPORIZE RUNE
                    {
                        enemy.CheckForDebuffDamage("Vaporize", (int)(totalDamage * 20 * 1f / 100));
                    }
                    
                    // An enemy that is already immobilized keeps its current debuff instead of
                    // having it replaced.
                    if (enemy.CheckForDebuff("Immobilized") == false)
                    {
                        // The duration is 4 * (1 + Duration), unlike the other debuffs here that
                        // multiply by Duration alone; Duration 1 gives 8 seconds.
                        Debuff immobilized = new ImmoblilizedDebuff(enemy, 4 * (1 + GlobalData.Instance.Duration));
                        enemy.GetComponent<Enemies>().AddDebuff(immobilized);
                    }
                }
            }

            // A heat core is spawned and the cooldown spent only when the slam hit at least one
            // enemy.
            if (hit == true)
            {
                if (GlobalData.Instance.HalogiPassive4Unlocked == true)
                {
                    HeatCore core = GameManager.Instance.Pool.GetObject("HeatCore").GetComponent<HeatCore>();
                    core.damage = DealDamage((int)GameManager.DamageType.Fire) / 2; //same as ball

                    core.InitializeHalogiLocation(this.transform.position, GameManager.Instance.Player, (int)Projectile.DamageType.Fire);
                    core.SetScale();
                }
                CanUseSkill1 = false;
            }
        }
    }

    public override void Skill2()
    {
        base.Skill2();
        if (CanUseSkill2 == true)
        {
            // Starting the aura clears all tick counts, timers, strength and tracking lists, so a
            // recast restarts from zero.
            EnemiesList.Clear();
            RemoveEnemiesList.Clear();
            numberTicks = 0;
            currentTicks = 0;
            FlameAuraTime = 0;
            flameAuraStrength = 0;
            CanUseSkill2 = false;
            FlameAura = true;
        }
    }

    public override void Update()
    {
        base.Update();
        if (FlameAura == true)
        {
            // Removal is split into collect and apply steps because the list cannot be changed
            // while it is being enumerated.
            GetRemoveListEnemies();
            RemoveEnemies();

            CheckForNewEnemies();
            FlameAuraTime += Time.deltaTime;

            // The expected tick count is elapsed time times AttackSpeed; at AttackSpeed 2 and 1.3
            // seconds it is 2. Since numberTicks grows by one per frame, a long frame applies only
            // one tick and the rest follow on later frames.
            currentTicks = (int)(FlameAuraTime / (1 / GlobalData.Instance.AttackSpeed));
            if (currentTicks > numberTicks)
            {
                TickDamage();
                numberTicks++;
            }

            // The aura ends once elapsed time reaches FlameAuraDuration scaled by Duration; 5
            // seconds with Duration 1.2 gives 6 seconds.
            if (FlameAuraTime >= FlameAuraDuration * GlobalData.Instance.Duration)
            {
                FlameAura = false;
            }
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

        if (MainTarget != null && Vector2.Distance(transform.position, MainTarget.transform.position) < attackRange)
        {
            int totalDamage = DealDamage((int)GameManager.DamageType.Fire);

            if (GlobalData.Instance.HalogiPassive3Unlocked)
            {
                if (MainTarget.CheckForDebuff("Burn"))
                {
                    // With passive 3, a burning target takes double damage, and the Vaporize share
                    // below is taken from the doubled value.
                    totalDamage = totalDamage * 2;
                }
            }

            MainTarget.TakeDamageMinion(totalDamage, GameManager.CommonEffectsIndex.HalogiDamage);

            if (GlobalData.Instance.VaporizeRune > 0 && MainTarget.CheckForDebuff("Vaporize")) //VAPORIZE RUNE
            {
                MainTarget.CheckForDebuffDamage("Vaporize", (int)(totalDamage * 20 * 1f / 100));
            }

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

            if (GlobalData.Instance.HalogiPassive1Unlocked == true)
            {
                // With passive 1, each hit adds one to both skill timers.
                Skill1Timer++;
                Skill2Timer++;
            }

            if (GlobalData.Instance.HalogiPassive2Unlocked == true)
            {
                if (FlameAura == true)
                {
                    // Each hit during the aura adds one to flameAuraStrength, which TickDamage
                    // uses to scale its damage.
                    flameAuraStrength++;
                } 
            }

            if (MainTarget.Alive == false)
            {
                MainTarget = null;
            }
        }
    }

    /// <summary>
    /// Each enemy in the aura takes half fire damage, scaled by 1 + 0.5 per strength point with
    /// passive 2; after 4 hits a tick deals three times the half damage.
    /// </summary>
    public void TickDamage()
    {
        foreach (Enemies enemy in EnemiesList)
        {
            float totalDamage;
            if (GlobalData.Instance.HalogiPassive2Unlocked == true)
            {
                if (FlameAura == true)
                {
                    totalDamage = (DealDamage((int)GameManager.DamageType.Fire) / 2) * (1f + flameAuraStrength * 0.5f);
                }
                else
                {
                    totalDamage = (DealDamage((int)GameManager.DamageType.Fire) / 2);
                }
            }
            else
            {
                totalDamage = (DealDamage((int)GameManager.DamageType.Fire) / 2);
            }
            enemy.TakeDamageMinion(totalDamage, GameManager.CommonEffectsIndex.HalogiDamage);

            // Integer Random.Range(0, 100) above 50 passes on 51 to 99, which is 49 of 100 rolls.
            if (UnityEngine.Random.Range(0, 100) > 50) //Burn Chance goes here
            {
                // When CheckForDebuffDamage reports false for Burn, a new burn is added; it ticks
                // at the aura's own interval of 1 / AttackSpeed.
                if (!enemy.CheckForDebuffDamage("Burn", (int)totalDamage))
                {
                    Debuff burn = new FireDebuff(enemy, 2 * GlobalData.Instance.Duration, 1 / GlobalData.Instance.AttackSpeed, totalDamage);
                    enemy.GetComponent<Enemies>().AddDebuff(burn);

                    //VAPORIZE RUNE: an existing Vaporize is fed below, once a hit
                    if (GlobalData.Instance.VaporizeRune > 0)
                    {
                        if (!enemy.CheckForDebuff("Vaporize") && enemy.CheckForDebuff("Chill"))
                        {
                            //transform into vaporize from chill as it is a burn and its not already vaporize;
                            Debuff vaporize = new VaporizeDebuff(enemy, 2 * GlobalData.Instance.Duration, (totalDamage) * 20f / 100);
                            enemy.GetComponent<Enemies>().AddDebuff(vaporize);
                        }
                    }

                    if (GlobalData.Instance.BoilingBloodRune > 0) //BOILING BLOOD RUNE
                    {
                        if(!enemy.CheckForDebuffDamage("BoilingBlood", (int)totalDamage))
                        {
                            // Boiling Blood is added under the same rule as Burn: only when
                            // CheckForDebuffDamage reports false for it.
                            Debuff boilingBlood = new BoilingBloodDebuff(enemy, 5 * (1 + GlobalData.Instance.Duration), 1f, totalDamage);
                            enemy.GetComponent<Enemies>().AddDebuff(boilingBlood);
                        }
                    }
                }
            }

            //hot and cold interactions
            if (GlobalData.Instance.VaporizeRune > 0)
            {
                // An enemy that already has Vaporize gets 20% of the tick fed into it. Otherwise
                // an enemy with both Burn and Chill gets a new Vaporize.
                if (enemy.CheckForDebuff("Vaporize"))
                {
                    enemy.CheckForDebuffDamage("Vaporize", (int)(totalDamage * 20 * 1f / 100));
                }
                else if (enemy.CheckForDebuff("Burn") && enemy.CheckForDebuff("Chill"))
                {
                    //vaporize both debuffs and take it purely as vaporize
                    Debuff vaporize = new VaporizeDebuff(enemy, 2 * GlobalData.Instance.Duration, (totalDamage) * 20f / 100);
                    enemy.GetComponent<Enemies>().AddDebuff(vaporize);
                }
            }
        }
    }

    /// <summary>
    /// Adds each enemy from the game-wide list that is within FlameRange scaled by ProjectileSize
    /// and not already tracked, so no enemy is listed twice.
    /// </summary>
    public void CheckForNewEnemies()
    {
        EnemyList = GameManager.Instance.EnemiesList;
        foreach (Enemies enemy in EnemyList)
        {
            if (!EnemiesList.Contains(enemy) && Vector2.Distance(transform.position, enemy.transform.position) <= FlameRange * GlobalData.Instance.ProjectileSize)
            {
                EnemiesList.Add(enemy);
            }
        }
    }

    /// <summary>
    /// Marks dead enemies and enemies that moved beyond FlameRange for removal without changing
    /// EnemiesList during the loop.
    /// </summary>
    public void GetRemoveListEnemies()
    {
        foreach (Enemies enemy in EnemiesList)
        {
            if (!enemy.Alive)
            {
                RemoveEnemiesList.Add(enemy);
            }
            else if (Vector2.Distance(transform.position, enemy.transform.position) > FlameRange * GlobalData.Instance.ProjectileSize)
            {
                //if dist > range then remove cuz we just need to clear the list
                RemoveEnemiesList.Add(enemy);
            }
        }
    }

    /// <summary>
    /// The inner loop stops right after Remove, because continuing to enumerate a List after it
    /// changes would throw; RemoveEnemiesList is then emptied for the next frame.
    /// </summary>
    public void RemoveEnemies()
    {
        foreach (Enemies removeEnemy in RemoveEnemiesList)
        {
            foreach (Enemies enemy in EnemiesList)
            {
                if (removeEnemy == enemy)
                {
                    EnemiesList.Remove(enemy);
                    break;
                }
            }
        }

        RemoveEnemiesList.Clear();
    }
}
