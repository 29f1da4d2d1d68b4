/*
 * Runs the player's combat state as a Unity component. Start reads upgrade and loadout values from
 * GlobalData.Instance to set max health and mana, per-element attack powers, crit chance and the
 * four spell slots. Each frame, Update advances the attack cooldown, mana regen and the debuff and
 * buff lists, then ticks rune timers and spawns pooled effects while their public flags are set.
 * Other objects call TakeDamage, Heal, the GetDamage* helpers and the CastSpellSlot methods. Buffs
 * and debuffs are added and removed through pending lists that are merged only inside
 * HandleDebuffs and HandleBuffs, so such changes take effect on the next Update.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;

public class Player : MonoBehaviour
{
    /// <summary>
    /// The int values 0 to 4 of these members are what the GetDamageCalculation and
    /// GetDamageDebuffCalculation overloads compare against, and callers pass them cast to int.
    /// Reordering the members changes what every such int means.
    /// </summary>
    public enum DamageType
    {
        Dark,
        Poison,
        Fire,
        Ice,
        Lightning
    }

    protected DamageType damageType;

    #region Stats

    /// <summary>
    /// Pool key handed to Pool.GetObject in Shoot to fetch the basic projectile.
    /// </summary>
    [SerializeField]
    public string projectileType;
    /// <summary>
    /// Start overwrites this from GlobalData (AttackPower + 1 + upgrade levels), so any inspector
    /// value is replaced at run start.
    /// </summary>
    [SerializeField]
    public int Damage;
    /// <summary>
    /// Heal and vampirism clamp this to MaxHealth, but TakeDamage can push it below zero.
    /// </summary>
    public int Health;
    /// <summary>
    /// The inspector value is the base; Start adds GlobalData bonuses on top of it before filling
    /// Health.
    /// </summary>
    [SerializeField]
    public int MaxHealth;
    /// <summary>
    /// Absorbs whole hits in TakeDamage and is reset to 0 in Start.
    /// </summary>
    [SerializeField]
    public int shield;
    public int Mana;
    /// <summary>
    /// The inspector value is the base; Start adds GlobalData bonuses on top of it before filling
    /// Mana.
    /// </summary>
    [SerializeField]
    public int MaxMana;
    

    //debuffs
    public List<Debuff> debuffs = new List<Debuff>();
    /// <summary>
    /// Debuffs queued by AddDebuff; they join debuffs at the start of the next HandleDebuffs.
    /// </summary>
    List<Debuff> newdebuffs = new List<Debuff>();
    /// <summary>
    /// Debuffs queued by RemoveDebuff; HandleDebuffs removes them before updating the rest.
    /// </summary>
    List<Debuff> debuffsToRemove = new List<Debuff>();

    //buffs
    public List<Buff> buffs = new List<Buff>();
    /// <summary>
    /// Buffs queued by AddBuff; they join buffs at the start of the next HandleBuffs.
    /// </summary>
    List<Buff> newbuffs = new List<Buff>();
    /// <summary>
    /// Buffs queued by RemoveBuff; HandleBuffs removes them by name before updating the rest.
    /// </summary>
    List<Buff> buffsToRemove = new List<Buff>();

    [SerializeField]
    public GameObject DamageTakenText;

    #endregion

    #region Player Attacks

    /// <summary>
    /// Base seconds between shots. UpdateCanAttack multiplies it by GlobalData AttackSpeed, so with
    /// 0.5 and AttackSpeed 0.8 a shot unlocks after 0.4 s; a larger AttackSpeed means a longer
    /// wait.
    /// </summary>
    [SerializeField]
    public float AttackCooldown;

    #endregion

    #region Player Spells

    /// <summary>
    /// Each handler owns its slot's cooldown (CanUseSpell, SetSpellCooldown) and builds the Spells
    /// object through SelectSpell; it pairs with the SpellSlot field of the same number.
    /// </summary>
    [SerializeField]
    public SpellHandler SpellHandlerSlot1;

    [SerializeField]
    public SpellHandler SpellHandlerSlot2;

    [SerializeField]
    public SpellHandler SpellHandlerSlot3;

    [SerializeField]
    public SpellHandler SpellHandlerSlot4;

    /// <summary>
    /// Assigned in Start only when the selected index is not -1, otherwise left as it was;
    /// UpdateSelectedSpell reassigns all four slots without that check.
    /// </summary>
    public Spells SpellSlot1;

    public Spells SpellSlot2;

    public Spells SpellSlot3;

    public Spells SpellSlot4;

    #endregion

    #region Player Timers & Withs

    /// <summary>
    /// Grows only while CanAttack is false and is reset to 0 when the cooldown ends.
    /// </summary>
    public float AttackTimer;
    /// <summary>
    /// Drives the decay of IceyHotHeatStacks. It advances only while stacks remain and is reset
    /// only when a stack drops, so leftover time carries over to later stacks.
    /// </summary>
    public float HeatStacksTimer;
    public float PoisonTimer;
    public float FireWheelTimer;
    public float FrozenCoreTimer;

    /// <summary>
    /// Each timer runs while its MasterofX flag is true; at 5 × Duration the flag and the timer are
    /// both cleared.
    /// </summary>
    public float MasterofDarkTimer;
    public float MasterofPoisonTimer;
    public float MasterofIceTimer;
    public float MasterofFireTimer;
    public float MasterofLightningTimer;

    /// <summary>
    /// Builds up to one second between mana ticks while Mana is below MaxMana.
    /// </summary>
    public float ManaTimer;

    #endregion

    #region Player States

    /// <summary>
    /// Set false by SetAttackCoolDown after a shot and back to true by UpdateCanAttack once the
    /// cooldown passes.
    /// </summary>
    bool CanAttack;

    /// <summary>
    /// These flags are public and switched by other objects. Of them, this class reads frostArmor,
    /// frozencore, invulernable, poisonpool, firewheel, shockNovaDamage, immune, vampirism and
    /// groove.
    /// </summary>
    public bool slowed;
    public bool frostArmor;
    public bool frozencore;
    /// <summary>
    /// Together with immune, makes both TakeDamage overloads ignore the hit entirely, including the
    /// 1-damage minimum.
    /// </summary>
    public bool invulernable;

    public bool overLoad;

    public bool poisonpool;

    public bool firewheel;

    public bool dash;
    public bool miniDash;
    public Vector2 dashLocation;
    public Vector2 miniDashLocation;

    public bool teleport;

    public bool shockNova;
    /// <summary>
    /// One-shot trigger: Update applies one nova of damage and sets this back to false in the same
    /// frame.
    /// </summary>
    public bool shockNovaDamage;

    public bool immune;
    public bool cooldownSpeedUp;
    public bool vampirism;
    public bool electrotempo;
    public bool charge;
    /// <summary>
    /// Consumed by TakeDamage(int) to cancel one whole hit; TakeDamage(int, Enemies) does not check
    /// it.
    /// </summary>
    public bool groove;
    public bool soulpower;

    /// <summary>
    /// Counts fire wheels spawned; Update stops at 3 and nothing in this class lowers it again.
    /// </summary>
    public int firewheelcount = 0;
    public int lightningrodcount = 0;

    /// <summary>
    /// Heat stacks lose one every 3 × Duration seconds while the IceyHot rune is owned.
    /// </summary>
    public int IceyHotHeatStacks = 0;
    public int IceyHotColdStacks = 0;

    /// <summary>
    /// Set by other code; Update clears each one 5 × Duration seconds after its timer starts
    /// running.
    /// </summary>
    public bool MasterofDark = false;
    public bool MasterofPoison = false;
    public bool MasterofIce = false;
    public bool MasterofFire = false;
    public bool MasterofLightning = false;

    /// <summary>
    /// One-shot trigger handled and cleared within a single Update.
    /// </summary>
    public bool OverpowerRuneTriggered = false;


    #endregion

    #region targeting

    /// <summary>
    /// Screen or aim value taken from the Shoot input and passed to the projectile's Initialize.
    /// </summary>
    public Vector2 mousetarget;

    #endregion

    #region AttackStats & Runes

    /// <summary>
    /// Base element power plus its upgrade levels. These feed the Conflux rune bonus and both
    /// GetDamageDebuffCalculation overloads; GetDamageCalculation(type, divisor) reads the raw
    /// GlobalData powers instead, without upgrade levels.
    /// </summary>
    int darkAttackPower;
    int poisonAttackPower;
    int fireAttackPower;
    int iceAttackPower;
    int lightningAttackPower;

    /// <summary>
    /// Sum of minion damage and its upgrade levels; GetDamageMinionCalculation truncates it to int
    /// before dividing.
    /// </summary>
    float minionPower;  //get bonus time of when calling it
    float debuffPower;
    
    /// <summary>
    /// Percent compared against an int from Random.Range(0, 100), which is 0 to 99. With 7 the test
    /// `&lt;= 7` passes for 0..7, so 8 of 100 rolls crit.
    /// </summary>
    public float critChance;

    float attackSpeed;  //get bonus time of when firing

    #endregion

    /// <summary>
    /// Must run before the first Update and before any damage or spell call, since it sets the
    /// stats, the powers and the spell slots that those paths read.
    /// </summary>
    public void Start()
    {

        #region Stats Initialization

        // Adds ManaIncrease plus 5 per upgrade level minus 5. With ManaIncrease 10 and 3 levels
        // this adds 10 + 15 − 5 = 20; at level 1 the level term is 0, and at level 0 it is −5.
        MaxMana += GlobalData.Instance.ManaIncrease + (GlobalData.Instance.UpgradedManaLevels * (5) - 5);
        // Mana starts full.
        Mana = MaxMana;
        // Same formula as mana: HealthIncrease plus 5 × levels − 5.
        MaxHealth += GlobalData.Instance.HealthIncrease + (GlobalData.Instance.UpgradedHealthLevels * 5 - 5);
        // Summon id 1 in either slot with its third passive unlocked raises max health by 15%,
        // truncated: 100 becomes 115 and 99 becomes 113.
        if (1 == GlobalData.Instance.Selectedsummon1 || 1 == GlobalData.Instance.Selectedsummon2)
        {
            if (GlobalData.Instance.NibblesPassive3Unlocked)
            {
                MaxHealth = (int)(MaxHealth * 1.15f);
            }
        }

        // Filled after the percentage bonus so the run starts at full health.
        Health = MaxHealth;
        shield = 0;

        #endregion 

        #region AttackSpeed & Init Runes

        // The first shot is available immediately.
        CanAttack = true;

        OverpowerRuneTriggered = false;

        #endregion

        #region Grabbing Powers

        //Updates DamagePower, DarkPower, FirePower, IcePower, LightningPower, MinionPower, DeBuffPower, AttackSpeed, Critchance

        Damage = GlobalData.Instance.AttackPower + 1 + GlobalData.Instance.UpgradedAttackPowerLevels;
        // Each element power is the base value plus its upgrade levels; the player's general
        // Damage is set on the line above.
        darkAttackPower = GlobalData.Instance.DarkAttackPower + GlobalData.Instance.UpgradedDarkAttackPowerLevels;
        poisonAttackPower = GlobalData.Instance.PoisonAttackPower + GlobalData.Instance.UpgradedPoisonAttackPowerLevels;
        fireAttackPower = GlobalData.Instance.FireAttackPower + GlobalData.Instance.UpgradedFireAttackPowerLevels;
        iceAttackPower = GlobalData.Instance.IceAttackPower + GlobalData.Instance.UpgradedIceAttackPowerLevels;
        lightningAttackPower = GlobalData.Instance.LightningAttackPower + GlobalData.Instance.UpgradedLightningAttackPowerLevels;
        minionPower = GlobalData.Instance.MinionDamage + GlobalData.Instance.UpgradedMinionDamageLevels;
        debuffPower = GlobalData.Instance.DebuffDamage;
        // Base crit is 5 plus CritChance plus Luck.
        critChance = GlobalData.Instance.CritChance + 5.0f + GlobalData.Instance.Luck;
        // Summon id 9 in either slot with its third passive adds 5 more crit.
        if (9 == GlobalData.Instance.Selectedsummon1 || 9 == GlobalData.Instance.Selectedsummon2)
        {
            if (GlobalData.Instance.BeatPassive3Unlocked)
            {
                critChance += 5.0f;
            }
        }

        attackSpeed = GlobalData.Instance.AttackSpeed;

        #endregion

        #region Spells

        // -1 marks an empty slot; that SpellSlot is left unassigned and SelectSpell is not called
        // for it.
        if (GlobalData.Instance.SelectedSpellindex1 != -1)
        {
            SpellSlot1 = SpellHandlerSlot1.SelectSpell(GlobalData.Instance.SelectedSpellindex1, GlobalData.Instance.SelectedSpellRune1);
        }

        if (GlobalData.Instance.SelectedSpellindex2 != -1)
        {
            SpellSlot2 = SpellHandlerSlot2.SelectSpell(GlobalData.Instance.SelectedSpellindex2, GlobalData.Instance.SelectedSpellRune2);
        }

        if (GlobalData.Instance.SelectedSpellindex3 != -1)
        {
            SpellSlot3 = SpellHandlerSlot3.SelectSpell(GlobalData.Instance.SelectedSpellindex3, GlobalData.Instance.SelectedSpellRune3);
        }

        if (GlobalData.Instance.SelectedSpellindex4 != -1)
        {
            SpellSlot4 = SpellHandlerSlot4.SelectSpell(GlobalData.Instance.SelectedSpellindex4, GlobalData.Instance.SelectedSpellRune4);
        }

        #endregion

    }

    /// <summary>
    /// Runs the timers first (cooldown, mana), then merges and ticks buffs and debuffs, then
    /// handles runes and automatic effects. Anything these later steps add or remove through
    /// AddDebuff or RemoveBuff lands on the next frame.
    /// </summary>
    private void Update()
    {

        //Basic Updates for cooldowns, mana, debuffs, and buffs
        UpdateCanAttack();
        UpdateMana();
        HandleDebuffs();
        HandleBuffs();

        //Rune checks

        if(GlobalData.Instance.IceyHotRune > 0)
        {
            // With Duration 1, one heat stack is removed every 3 seconds until none remain.
            if(IceyHotHeatStacks > 0)
            {
                HeatStacksTimer += Time.deltaTime;
                if(HeatStacksTimer >= 3*GlobalData.Instance.Duration)
                {
                    Debug.Log("reduce heat stacks: " + IceyHotHeatStacks.ToString());
                    IceyHotHeatStacks--;
                    HeatStacksTimer = 0;
                }
            }
        }

        // Timers tick only for flags currently true. Setting a flag true again while it is already
        // true does not restart its timer.
        if(GlobalData.Instance.MasterOfTheElementsRune > 0)
        {
            if(MasterofDark == true)
            {
                MasterofDarkTimer += Time.deltaTime;
            }
            if (MasterofPoison == true)
            {
                MasterofPoisonTimer += Time.deltaTime;
            }
            if (MasterofIce == true)
            {
                MasterofIceTimer += Time.deltaTime;
            }
            if (MasterofFire == true)
            {
                MasterofFireTimer += Time.deltaTime;
            }
            if (MasterofLightning == true)
            {
                MasterofLightningTimer += Time.deltaTime;
            }
            // With Duration 1.2 a flag expires after 6 seconds of being set.
            if(MasterofDarkTimer >= 5 * GlobalData.Instance.Duration)
            {
                MasterofDarkTimer = 0;
                MasterofDark = false;
            }
            if (MasterofPoisonTimer >= 5 * GlobalData.Instance.Duration)
            {
                MasterofPoisonTimer = 0;
                MasterofPoison = false;
            }
            if (MasterofIceTimer >= 5 * GlobalData.Instance.Duration)
            {
                MasterofIceTimer = 0;
                MasterofIce = false;
            }
            if (MasterofFireTimer >= 5 * GlobalData.Instance.Duration)
            {
                MasterofFireTimer = 0;
                MasterofFire = false;
            }
            if (MasterofLightningTimer >= 5 * GlobalData.Instance.Duration)
            {
                MasterofLightningTimer = 0;
                MasterofLightning = false;
            }

            
        }

        //Buff/Debuff/Passive skills that are automatic

        if (poisonpool)
        {
            // While poisonpool is on, spawns a pool at the player's position every 2 seconds.
            PoisonTimer += Time.deltaTime;
            if(PoisonTimer >= 2)
            {
                PoisonTimer = 0;
                PoisonPool pool = Singleton<GameManager>.Instance.Pool.GetObject("PoisonPool").GetComponent<PoisonPool>();
                // Poison damage with divisor 2 plus 1. With Damage 10 and PoisonAttackPower 4 this
                // is 14 / 2 = 7, or 14 on a crit, then +1, and finally scaled by the int
                // multiplier.
                pool.damage = GetDamageCalculation((int)DamageType.Poison, 2)+1;
                pool.damage *= Singleton<GameManager>.Instance.Player.GetDamageMultiplyer();
                pool.transform.position = transform.position;
                pool.SetScale();
                pool.InitializePoisonPool();
            }
        }

        // At most three wheels are spawned while firewheel is on, since firewheelcount is never
        // lowered here.
        if (firewheel == true && firewheelcount < 3)
        {
            FireWheelTimer += Time.deltaTime;
            // Spawn interval is 0.75 × AttackSpeed seconds, for example 0.6 s at AttackSpeed 0.8.
            if (FireWheelTimer >= .75 * GlobalData.Instance.AttackSpeed)
            {
                // The int overload of Random.Range excludes its upper bound, so this yields 0, 1
                // or 2; each maps to one of the three values passed to Initialize below.
                int startingposition = Random.Range(0, 3);
                FireWheelTimer = 0;
                firewheelcount++;
                FireWheel fire = Singleton<GameManager>.Instance.Pool.GetObject("FireWheel").GetComponent<FireWheel>();
                fire.damage = Singleton<GameManager>.Instance.Player.GetDamageCalculation((int)DamageType.Fire, 1)+4;
                fire.damage *= Singleton<GameManager>.Instance.Player.GetDamageMultiplyer(); 
                if (startingposition == 0)
                {
                    fire.Initialize(this, 120);
                }

                else if (startingposition == 1)
                {
                    fire.Initialize(this, 300);
                }

                else
                {
                    fire.Initialize(this, -60);
                }
            }
        }

        // While frozencore is on, spawns one frozen core per second.
        if(frozencore == true)
        {
            FrozenCoreTimer += Time.deltaTime;
            if(FrozenCoreTimer >= 1)
            {
                FrozenCoreTimer = 0;
                FrozenCoreparent frostyCore = Singleton<GameManager>.Instance.Pool.GetObject("FrozenCoreParent").GetComponent<FrozenCoreparent>();
                // The damage-bearing FrozenCore component is the parent's first child, so that
                // prefab's child order must be kept. Damage is the ice value with divisor 1, plus
                // 4, times the multiplier.
                frostyCore.transform.GetChild(0).GetComponent<FrozenCore>().damage = Singleton<GameManager>.Instance.Player.GetDamageCalculation((int)DamageType.Ice, 1)+4;
                frostyCore.transform.GetChild(0).GetComponent<FrozenCore>().damage *= Singleton<GameManager>.Instance.Player.GetDamageMultiplyer();
                frostyCore.transform.GetChild(0).GetComponent<FrozenCore>().SetScale();
                frostyCore.transform.GetChild(0).GetComponent<FrozenCore>().Initialize(Singleton<GameManager>.Instance.Player);               
            }

        }

        // Applies the nova in one frame: it spawns the visual, hits every enemy within 3 ×
        // ProjectileSize of the player, then clears the flag.
        if(shockNovaDamage == true)
        {
            float multiplier = 1.0f;
            ShockNova shock = Singleton<GameManager>.Instance.Pool.GetObject("ShockNova").GetComponent<ShockNova>();
            shock.SetScale();
            shock.Initialize(Singleton<GameManager>.Instance.Player);

            if (GlobalData.Instance.AmplificationRune > 0)
            {
                int stacksofAmp = Singleton<GameManager>.Instance.Player.getBuffStacks("Amplification");
                if(stacksofAmp > 0)
                {
                    // For example, 2 Amplification stacks with rune level 1 give 1 + 2*1*0.25 =
                    // 1.5.
                    multiplier = 1 + stacksofAmp * GlobalData.Instance.AmplificationRune * 0.25f;
                }
            }

            // Lightning damage with divisor 1 plus 2, times the int multiplier and the
            // Amplification factor; it is computed once, so all enemies hit by this nova share one
            // crit roll.
            float damage = (Singleton<GameManager>.Instance.Player.GetDamageCalculation((int)DamageType.Lightning, 1) + 2);
            damage *= Singleton<GameManager>.Instance.Player.GetDamageMultiplyer();
            damage *= multiplier;
            foreach(Enemies enemy in Singleton<GameManager>.Instance.EnemiesList)
            {
                // Uses strict less-than, so an enemy exactly at 3 × ProjectileSize is not hit.
                if(Vector2.Distance(this.transform.position, enemy.transform.position) < 3*GlobalData.Instance.ProjectileSize)
                {
                    enemy.TakeDamage(damage, GameManager.CommonEffectsIndex.overLoadDamage);
                }
            }
            shockNovaDamage = false;
        }

        // Hits only enemies carrying a debuff whose name contains "Shock". With lightning power
        // plus Damage at 20, the value is 20 / 5 = 4, plus 1 = 5; with multiplier 1 and rune level
        // 2 that gives 5 × 0.4 = 2.
        if(OverpowerRuneTriggered == true)
        {
            float damage = (Singleton<GameManager>.Instance.Player.GetDamageCalculation((int)DamageType.Lightning, 5) + 1);
            damage *= Singleton<GameManager>.Instance.Player.GetDamageMultiplyer();
            damage *= (0.2f * GlobalData.Instance.OverpowerRune);
            foreach(Enemies enemy in Singleton<GameManager>.Instance.EnemiesList)
            {
                if(enemy.CheckForDebuff("Shock"))
                {
                    enemy.TakeDamage(damage, GameManager.CommonEffectsIndex.shockDamage);
                    // The stat manager receives the damage truncated to int.
                    Singleton<GameManager>.Instance.StatManager.GetComponent<StatManager>().AddDamage((int)damage, (int)StatManager.DamageType.Shock);
                }
            }


            OverpowerRuneTriggered = false;
        }
    }


    #region Attacks:

    //Basic Projectile:
    private void OnShoot(InputValue value)
    {

        // mousetarget is stored before Shoot because Shoot passes it to the projectile; the
        // cooldown is started afterward so that UpdateCanAttack can release it.
        if (CanShoot())
        {
            mousetarget = value.Get<Vector2>();

            Shoot();

            SetAttackCoolDown();

        }
    }

    //Should only be called when a new boss arena has been entered, as the spellslots can change between then.
    public void UpdateSelectedSpell()
    {
        // Unlike Start, this does not test for -1, so an empty slot's index of -1 is passed
        // straight to SelectSpell.
        SpellSlot1 = SpellHandlerSlot1.SelectSpell(GlobalData.Instance.SelectedSpellindex1, GlobalData.Instance.SelectedSpellRune1);
        SpellSlot2 = SpellHandlerSlot2.SelectSpell(GlobalData.Instance.SelectedSpellindex2, GlobalData.Instance.SelectedSpellRune2);
        SpellSlot3 = SpellHandlerSlot3.SelectSpell(GlobalData.Instance.SelectedSpellindex3, GlobalData.Instance.SelectedSpellRune3);
        SpellSlot4 = SpellHandlerSlot4.SelectSpell(GlobalData.Instance.SelectedSpellindex4, GlobalData.Instance.SelectedSpellRune4);
    }


    /// <summary>
    /// True only when the attack cooldown has elapsed; mana is not involved.
    /// </summary>
    public bool CanShoot()
    {
        return CanAttack;
    }

    public void Shoot()
    {
        // Pulls the projectile from the shared pool using the singleton player's projectileType,
        // places it at the weapon's aim end point and aims it at mousetarget.
        Projectile projectileclone = Singleton<GameManager>.Instance.Pool.GetObject(Singleton<GameManager>.Instance.Player.projectileType).GetComponent<Projectile>();
        projectileclone.transform.position = Singleton<GameManager>.Instance.playerAim.aimWeaponEndPointTransform.position;
        projectileclone.Initialize(mousetarget, Singleton<GameManager>.Instance.Player);

    }

    public void SetAttackCoolDown()
    {
        CanAttack = false;
    }

    public void UpdateCanAttack()
    {
        if (!CanAttack)
        {
            // Recomputed every frame, so a change to GlobalData AttackSpeed affects a cooldown
            // that is already running.
            float cooldown = AttackCooldown*GlobalData.Instance.AttackSpeed;

            AttackTimer += Time.deltaTime;
            if(AttackTimer >= cooldown)
            {
                CanAttack = true;
                // Reset to 0, not reduced by the cooldown, so any overshoot within the frame is
                // discarded.
                AttackTimer = 0;
            }          
        }
    }

    #endregion

    #region ManaManagement

    /// <summary>
    /// Regen runs only below MaxMana. Every full second it adds 1 + ManaRegen, so ManaRegen 2 gives
    /// 3 per second, clamped to MaxMana.
    /// </summary>
    public void UpdateMana()
    {
        //Find the mana difference
        //Increase the mana by one second for the difference
        if(Mana < MaxMana)
        {
            ManaTimer += Time.deltaTime;
            if(ManaTimer >= 1.0f)
            {
                // Reset to 0 so each tick needs another full second.
                ManaTimer = 0;

                Mana += 1 + GlobalData.Instance.ManaRegen;

                // Cap the mana
                if (Mana > MaxMana)
                {
                    Mana = MaxMana;
                }


            }
        }

    }

    #endregion

    public int GetDamageMultiplyer()
    {
        // The float is truncated to int. With Damage 1, 10 levels give 1.3 and return 1, while 34
        // levels give 2.02 and return 2; levels only matter once the sum crosses a whole number.
        int damagemultiplyer = (int)(GlobalData.Instance.Damage + GlobalData.Instance.UpgradedDamageLevels * .03f);
        return damagemultiplyer;
    }

    /// <summary>
    /// Order: immunity check, groove, damage reduction, 1-damage minimum, then either the shield or
    /// health. Only health loss triggers the Frosty frozen-heart blast and can fail the round.
    /// </summary>
    public void TakeDamage(int damage)
    {
        float dR = 1.0f;
        float damageTaken = damage;
        if (immune == false && invulernable == false)
        {        
            // Groove cancels this hit entirely and is used up; no reduction, shield or health
            // change happens.
            if(groove == true)
            {
                groove = false;
                return;
            }
            // Frost armor gives −20% and the Frosty passive (summon id 4) gives −10%. With both,
            // dR is 0.7, so a hit of 10 becomes 7.
            if(frostArmor == true)
            {
                dR -= .2f;
            }

            if(4 == GlobalData.Instance.Selectedsummon1 || 4 == GlobalData.Instance.Selectedsummon2)
            {
                if (GlobalData.Instance.FrostyPassive1Unlocked)
                {
                    dR -= .1f;
                }
            }

            damageTaken *= dR;
            // Any hit that gets past immunity deals at least 1.
            if (damageTaken < 1)
                damageTaken = 1;

            // A shield above zero takes the whole hit and overflow is dropped. With shield 3 and a
            // hit of 10, the shield becomes 0 and health is untouched.
            if (shield > 0)
            {
                shield -= (int)damageTaken;
                if (shield < 0)
                {
                    shield = 0;
                }
            }
            else
            {
                Health -= (int)damageTaken;

                // Health may go negative; the round is only flagged as failed through GameManager.
                if (Health <= 0)
                {
                    Singleton<GameManager>.Instance.Roundfailed = true;
                }


                // Summon id 4 with its third passive fires IceBlast once and then marks
                // frozenHeartAvailable false, so later hits skip it until other code sets it back.
                if (GlobalData.Instance.FrostyPassive3Unlocked)
                {
                    if(4 == GlobalData.Instance.Selectedsummon1)
                    {
                        if (Singleton<GameManager>.Instance.GetComponent<CombatManager>().Summon1.GetComponent<Frosty>().frozenHeartAvailable)
                        {
                            Singleton<GameManager>.Instance.GetComponent<CombatManager>().Summon1.GetComponent<Frosty>().IceBlast();

                            Singleton<GameManager>.Instance.GetComponent<CombatManager>().Summon1.GetComponent<Frosty>().frozenHeartAvailable = false;
                        }
                    }
                    if(4 == GlobalData.Instance.Selectedsummon2)
                    {
                        if (Singleton<GameManager>.Instance.GetComponent<CombatManager>().Summon2.GetComponent<Frosty>().frozenHeartAvailable)
                        {
                            Singleton<GameManager>.Instance.GetComponent<CombatManager>().Summon2.GetComponent<Frosty>().IceBlast();

                            Singleton<GameManager>.Instance.GetComponent<CombatManager>().Summon2.GetComponent<Frosty>().frozenHeartAvailable = false;
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// Same damage path as TakeDamage(int) but without the groove check. It also fires enemy-aware
    /// summon reactions, which run only when the shield was empty and before health is reduced.
    /// </summary>
    public void TakeDamage(int damage, Enemies enemy)
    {
        float dR = 1.0f;
        float damageTaken = damage;
        if (immune == false && invulernable == false)
        {
            if (frostArmor == true)
            {
                dR -= .2f;
            }
            if (4 == GlobalData.Instance.Selectedsummon1 || 4 == GlobalData.Instance.Selectedsummon2)
            {
                if (GlobalData.Instance.FrostyPassive1Unlocked)
                {
                    dR -= .1f;
                }
            }

            damageTaken *= dR;
            if (damageTaken < 1)
                damageTaken = 1;

            if (shield > 0)
            {
                shield -= (int)damageTaken;
                if (shield < 0)
                {
                    shield = 0;
                }
            }
            else
            {
                // Summon id 3 in slot 1 or slot 2, with its first passive unlocked, calls
                // Retaliation on the attacking enemy.
                if (GlobalData.Instance.TheThingPassive1Unlocked && 3 == GlobalData.Instance.Selectedsummon1)
                {
                    Singleton<GameManager>.Instance.GetComponent<CombatManager>().Summon1.GetComponent<TheThing>().Retaliation(enemy);
                }
                if (GlobalData.Instance.TheThingPassive1Unlocked && 3 == GlobalData.Instance.Selectedsummon2)
                {
                    Singleton<GameManager>.Instance.GetComponent<CombatManager>().Summon2.GetComponent<TheThing>().Retaliation(enemy);
                }
                if (GlobalData.Instance.FrostyPassive3Unlocked)
                {
                    if (4 == GlobalData.Instance.Selectedsummon1)
                    {
                        if (Singleton<GameManager>.Instance.GetComponent<CombatManager>().Summon1.GetComponent<Frosty>().frozenHeartAvailable)
                        {
                            Singleton<GameManager>.Instance.GetComponent<CombatManager>().Summon1.GetComponent<Frosty>().IceBlast();

                            Singleton<GameManager>.Instance.GetComponent<CombatManager>().Summon1.GetComponent<Frosty>().frozenHeartAvailable = false;
                        }
                    }
                    if (4 == GlobalData.Instance.Selectedsummon2)
                    {
                        if (Singleton<GameManager>.Instance.GetComponent<CombatManager>().Summon2.GetComponent<Frosty>().frozenHeartAvailable)
                        {
                            Singleton<GameManager>.Instance.GetComponent<CombatManager>().Summon2.GetComponent<Frosty>().IceBlast();

                            Singleton<GameManager>.Instance.GetComponent<CombatManager>().Summon2.GetComponent<Frosty>().frozenHeartAvailable = false;
                        }
                    }

                }
                // Summon id 8 with its third passive shocks an unshocked attacker for 4 × (1 +
                // Duration) seconds, so Duration 0.5 gives 6 s. An attacker that is already
                // shocked instead triggers PlayerShockDamage from the Leopald in the matching
                // slot.
                if(8 == GlobalData.Instance.Selectedsummon1 || 8 == GlobalData.Instance.Selectedsummon2)
                {
                    if (GlobalData.Instance.LeopaldPassive3Unlocked)
                    {
                        if (!enemy.CheckForDebuff("Shock"))
                        {
                            Debuff shock = new ShockDebuff(enemy, 4f * (1+GlobalData.Instance.Duration) );
                            enemy.GetComponent<Enemies>().AddDebuff(shock);
                        }
                        else
                        {
                            if (GlobalData.Instance.LeopaldPassive3Unlocked && 8 == GlobalData.Instance.Selectedsummon1)
                            {
                                Singleton<GameManager>.Instance.GetComponent<CombatManager>().Summon1.GetComponent<Leopald>().PlayerShockDamage(enemy);
                            }
                            if (GlobalData.Instance.LeopaldPassive3Unlocked && 8 == GlobalData.Instance.Selectedsummon2)
                            {
                                Singleton<GameManager>.Instance.GetComponent<CombatManager>().Summon2.GetComponent<Leopald>().PlayerShockDamage(enemy);
                            }
                        }
                    }
                }


                Health -= (int)damageTaken;

                if (Health <= 0)
                {
                    Singleton<GameManager>.Instance.Roundfailed = true;
                }
            }
        }



    }

    /// <summary>
    /// Health is clamped at MaxHealth; no lower bound is applied here.
    /// </summary>
    public void Heal(int heal)
    {
        Health += heal;
        if (Health >= MaxHealth)
        {
            Health = MaxHealth;
        }
    }

    /// <summary>
    /// If called like this, damage calculation returns the full type and crit modifier
    /// </summary>
    /// <param name="damagetype"></param>
    /// <returns></returns>
    public int GetDamageCalculation(int damagetype)
    {
        // Base Damage plus a Conflux bonus of 0.25 × rune level of each element power, each term
        // truncated. At rune level 2, dark power 10 adds (int)(10 × 0.5) = 5.
        int damagecalc = Damage;
        if(GlobalData.Instance.ConfluxOfElementsRune > 0)
        {
            damagecalc += (int)(darkAttackPower * (0.25 * GlobalData.Instance.ConfluxOfElementsRune));
            damagecalc += (int)(poisonAttackPower * (0.25 * GlobalData.Instance.ConfluxOfElementsRune));
            damagecalc += (int)(iceAttackPower * (0.25 * GlobalData.Instance.ConfluxOfElementsRune));
            damagecalc += (int)(fireAttackPower * (0.25 * GlobalData.Instance.ConfluxOfElementsRune));
            damagecalc += (int)(lightningAttackPower * (0.25 * GlobalData.Instance.ConfluxOfElementsRune));

        }

        // A crit doubles the whole value, Conflux bonus included.
        if (Random.Range(0, 100) <= critChance)
        {
            damagecalc *= 2;
        }
        // Each call heals by the returned amount while vampirism is on, clamped to MaxHealth.
        if(vampirism)
        {
            Health += damagecalc;
            if (Health >= MaxHealth)
            {
                Health = MaxHealth;
            }
        }

        return damagecalc;
    }
    /// <summary>
    /// Calculates the full damage of the type and divides it by the divisor and adds crit calc
    /// Used when the damage type matches the spell used, such as targeted beam, which should use lightning * divisor
    /// </summary>
    /// <param name="damagetype"></param>
    /// <param name="divisor"></param>
    /// <returns></returns>
    public int GetDamageCalculation(int damagetype, int divisor)
    {
        // Integer division by divisor, so (4 + 10) / 3 = 4, and a divisor of 0 throws
        // DivideByZeroException. A type outside 0 to 4 returns Damage undivided.
        int damagecalc = 0;
        if (damagetype == (int)DamageType.Dark)
        {
            damagecalc = (GlobalData.Instance.DarkAttackPower + Damage) / divisor;
        }
        else if ((int)DamageType.Poison == damagetype)
        {
            damagecalc = (GlobalData.Instance.PoisonAttackPower + Damage) / divisor;
        }
        else if ((int)DamageType.Fire == damagetype)
        {
            damagecalc = (GlobalData.Instance.FireAttackPower + Damage) / divisor;
        }
        else if ((int)DamageType.Ice == damagetype)
        {
            damagecalc = (GlobalData.Instance.IceAttackPower + Damage) / divisor;
        }
        else if ((int)DamageType.Lightning == damagetype)
        {
            damagecalc = (GlobalData.Instance.LightningAttackPower + Damage) / divisor;
        }
        else
        {
            damagecalc = Damage;
        }

        // Crit doubles after the division, so with divisor 5 a base of 4 becomes 8.
        if (Random.Range(0, 100) <= critChance)
        {
            damagecalc *= 2;
        }

        return damagecalc;
    }

    // This is for allowing an enemy to call the player debuffs, may only be used temporarily
    public int GetDamageDebuffCalculation(int damagetype)
    {
        // Returns a quarter of the element power, truncated. A type outside 0 to 4 gives Damage /
        // 8 + 1, so Damage 10 gives 2.
        int damagecalc = 1;

        if (damagetype == (int)DamageType.Dark)
        {
            damagecalc = darkAttackPower / 4;
        }
        else if ((int)DamageType.Poison == damagetype)
        {
            damagecalc = poisonAttackPower / 4;
        }
        else if ((int)DamageType.Fire == damagetype)
        {
            damagecalc = fireAttackPower / 4;
        }
        else if ((int)DamageType.Ice == damagetype)
        {
            damagecalc = iceAttackPower / 4;
        }
        else if ((int)DamageType.Lightning == damagetype)
        {
            damagecalc = lightningAttackPower / 4;
        }
        else
        {
            damagecalc = Damage / 8 + 1;
        }

        // Writes this message to the Unity console on every call.
        Debug.Log("Shoudl not be here, something needs an update, click the message to find me");

        return damagecalc;
    }

    public int GetDamageDebuffCalculation(int damagetype, int divisor)
    {
        // Integer division truncates: power 7 with divisor 4 gives 1. There is no +1 fallback, and
        // there is no crit roll here.
        int damagecalc = 1;

        if (damagetype == (int)DamageType.Dark)
        {
            damagecalc = darkAttackPower / divisor;
        }
        else if ((int)DamageType.Poison == damagetype)
        {
            damagecalc = poisonAttackPower / divisor;
        }
        else if ((int)DamageType.Fire == damagetype)
        {
            damagecalc = fireAttackPower / divisor;
        }
        else if ((int)DamageType.Ice == damagetype)
        {
            damagecalc = iceAttackPower / divisor;
        }
        else if ((int)DamageType.Lightning == damagetype)
        {
            damagecalc = lightningAttackPower / divisor;
        }
        else
        {
            damagecalc = Damage / divisor;
        }
        return damagecalc;
    }

    public int GetDamageMinionCalculation(int divisor)
    {
        // minionPower is cast to int before dividing, so the division is integer: 7.9 becomes 7,
        // and 7 / 2 = 3. Mathf.Round receives that whole number.
        return (int)Mathf.Round(((int)minionPower / divisor));
    }

    




    private void OnTriggerEnter2D(Collider2D collision)
    {

    }



    #region Spell Casting
    /// <summary>
    /// Method for all spells besides Pompus, which requires two seperate calls, one of initialization and one for the lazertime
    /// </summary>
    /// <param name="target"></param>
    /// <param name="mousePosition"></param>
    public void CastSpellSlot1(GameObject target, Vector3 mousePosition)
    {
        // Time spells take the first branch, which casts with no cooldown, mana or target check
        // and charges nothing. Other spells need the handler ready, enough mana and a valid
        // target, and then start the cooldown.
        bool canuse = SpellHandlerSlot1.CanUseSpell();
        if(SpellSlot1.IsTimeSpell() == true)
        {
            SpellSlot1.CastSpell(target, mousePosition);
        }
        else if(canuse && Mana >= SpellSlot1.GetManaCost() && SpellSlot1.ValidTarget(target))
        {
            // Mana is reduced by the value CastSpell returns, not by GetManaCost, so the check and
            // the charge can differ.
            Mana -= SpellSlot1.CastSpell(target, mousePosition);
            SpellHandlerSlot1.SetSpellCooldown();

        }
    }
    /// <summary>
    /// Method for all spells besides Pompus, which requires two seperate calls, one of initialization and one for the lazertime
    /// </summary>
    /// <param name="target"></param>
    /// <param name="mousePosition"></param>
    public void CastSpellSlot2(GameObject target, Vector3 mousePosition)
    {
        // Same gating and charging as CastSpellSlot1, for slot 2.
        bool canuse = SpellHandlerSlot2.CanUseSpell();
        if (SpellSlot2.IsTimeSpell() == true)
        {
            SpellSlot2.CastSpell(target, mousePosition);

        }
        else if (canuse && Mana >= SpellSlot2.GetManaCost() && SpellSlot2.ValidTarget(target))
        {
            Mana -= SpellSlot2.CastSpell(target, mousePosition);
            SpellHandlerSlot2.SetSpellCooldown();

        }
    }
    /// <summary>
    /// Method for all spells besides Pompus, which requires two seperate calls, one of initialization and one for the lazertime
    /// </summary>
    /// <param name="target"></param>
    /// <param name="mousePosition"></param>
    public void CastSpellSlot3(GameObject target, Vector3 mousePosition)
    {
        // Same gating and charging as CastSpellSlot1, for slot 3.
        bool canuse = SpellHandlerSlot3.CanUseSpell();
        if (SpellSlot3.IsTimeSpell() == true)
        {
            SpellSlot3.CastSpell(target, mousePosition);
        }
        else if (canuse && Mana >= SpellSlot3.GetManaCost() && SpellSlot3.ValidTarget(target))
        {
            Mana -= SpellSlot3.CastSpell(target, mousePosition);
            SpellHandlerSlot3.SetSpellCooldown();

        }
    }
    /// <summary>
    /// Method for all spells besides Pompus, which requires two seperate calls, one of initialization and one for the lazertime
    /// </summary>
    /// <param name="target"></param>
    /// <param name="mousePosition"></param>
    public void CastSpellSlot4(GameObject target, Vector3 mousePosition)
    {
        // Same gating and charging as CastSpellSlot1, for slot 4.
        bool canuse = SpellHandlerSlot4.CanUseSpell();
        if (SpellSlot4.IsTimeSpell() == true)
        {
            SpellSlot4.CastSpell(target, mousePosition);
        }
        else if (canuse && Mana >= SpellSlot4.GetManaCost() && SpellSlot4.ValidTarget(target))
        {
            Mana -= SpellSlot4.CastSpell(target, mousePosition);
            SpellHandlerSlot4.SetSpellCooldown();

        }
    }

    /// <summary>
    /// Two-phase cast. init true calls CastSpell on a time spell with no checks and no charge. init
    /// false runs the full cast only when the cooldown is ready, mana suffices, the spell is a time
    /// spell and the target is valid; it then charges the returned mana and starts the cooldown.
    /// </summary>
    public void CastSpellSlot1(GameObject target, Vector3 mousePosition, bool init)
    {
        if(init == false)
        {
            if (SpellHandlerSlot1.CanUseSpell() && Mana >= SpellSlot1.GetManaCost() && SpellSlot1.IsTimeSpell() && SpellSlot1.ValidTarget(target))
            {
                Mana -= SpellSlot1.CastSpell(target, mousePosition, init);
                SpellHandlerSlot1.SetSpellCooldown();
            }
        }
        else if(init == true && SpellSlot1.IsTimeSpell() == true)
        {
            SpellSlot1.CastSpell(target, mousePosition, init);
        }
    }

    /// <summary>
    /// Same two-phase logic as the slot 1 overload, for slot 2.
    /// </summary>
    public void CastSpellSlot2(GameObject target, Vector3 mousePosition, bool init)
    {
        if (init == false)
        {
            if (SpellHandlerSlot2.CanUseSpell() && Mana >= SpellSlot2.GetManaCost() && SpellSlot2.IsTimeSpell() && SpellSlot2.ValidTarget(target))
            {
                Mana -= SpellSlot2.CastSpell(target, mousePosition, init);
                SpellHandlerSlot2.SetSpellCooldown();

            }
        }
        else if (init == true && SpellSlot2.IsTimeSpell() == true)
        {
            SpellSlot2.CastSpell(target, mousePosition, init);
        }
    }

    /// <summary>
    /// Same two-phase logic as the slot 1 overload, for slot 3.
    /// </summary>
    public void CastSpellSlot3(GameObject target, Vector3 mousePosition, bool init)
    {
        if (init == false)
        {
            if (SpellHandlerSlot3.CanUseSpell() && Mana >= SpellSlot3.GetManaCost() && SpellSlot3.IsTimeSpell() && SpellSlot3.ValidTarget(target))
            {
                Mana -= SpellSlot3.CastSpell(target, mousePosition, init);
                SpellHandlerSlot3.SetSpellCooldown();

            }
        }
        else if (init == true && SpellSlot3.IsTimeSpell() == true)
        {
            SpellSlot3.CastSpell(target, mousePosition, init);
        }
    }

    /// <summary>
    /// Same two-phase logic as the slot 1 overload, for slot 4.
    /// </summary>
    public void CastSpellSlot4(GameObject target, Vector3 mousePosition, bool init)
    {
        if (init == false)
        {
            if (SpellHandlerSlot4.CanUseSpell() && Mana >= SpellSlot4.GetManaCost() && SpellSlot4.IsTimeSpell() && SpellSlot4.ValidTarget(target))
            {
                Mana -= SpellSlot4.CastSpell(target, mousePosition, init);
                SpellHandlerSlot4.SetSpellCooldown();

            }
        }
        else if (init == true && SpellSlot4.IsTimeSpell() == true)
        {
            SpellSlot4.CastSpell(target, mousePosition, init);
        }
    }

    #endregion



    #region DeBuffManagement

    /// <summary>
    /// Rejects a debuff whose runtime type is already active. Only debuffs is checked, not
    /// newdebuffs, so two of the same type added before the next HandleDebuffs are both queued.
    /// </summary>
    public void AddDebuff(Debuff debuff) 
    {
        if (!debuffs.Exists(x => x.GetType() == debuff.GetType()))
        {
            newdebuffs.Add(debuff);
        }
    }

    /// <summary>
    /// Merges pending additions, then applies pending removals, then calls Update on each debuff. A
    /// debuff's Update can call RemoveDebuff or AddDebuff without changing debuffs during the
    /// foreach, which would throw InvalidOperationException; a debuff removed this way gets no
    /// further Update.
    /// </summary>
    void HandleDebuffs()
    {
        if(newdebuffs.Count > 0)
        {
            debuffs.AddRange(newdebuffs);
            newdebuffs.Clear();
        }
        if (debuffsToRemove.Count > 0)
        {
            foreach(var debuff in debuffsToRemove)
            {
                debuffs.Remove(debuff);
            }
            debuffsToRemove.Clear();
        }
        foreach(var debuff in debuffs)
        {
            debuff.Update();
        }
    }

    /// <summary>
    /// No duplicate check; List.Remove of an item already gone just returns false.
    /// </summary>
    public void RemoveDebuff(Debuff debuff)
    {
        debuffsToRemove.Add(debuff);
    }

    /// <summary>
    /// Substring match on the name: "Shock" matches any debuff name containing it. Debuffs still
    /// pending in newdebuffs are not seen.
    /// </summary>
    public bool CheckForDebuff(string name)
    {
        foreach(var debuff in debuffs)
        {
            if(debuff.debuffName.Contains(name))
            {
                return true;
            }
        }
        return false;
    }

    #endregion
    #region Buffmanagement

    /// <summary>
    /// Same type-based duplicate rule as AddDebuff: only active buffs are checked, not pending
    /// ones.
    /// </summary>
    public void AddBuff(Buff buff)
    {
        if(!buffs.Exists(x =>  x.GetType() == buff.GetType()))
        {
            newbuffs.Add(buff);
        }
    }

    /// <summary>
    /// Removal matches by buffName, not by reference, and removes only the first buff with that
    /// name per queued entry; then each remaining buff is updated.
    /// </summary>
    void HandleBuffs()
    {
        if(newbuffs.Count > 0)
        {
            buffs.AddRange(newbuffs);
            newbuffs.Clear();
        }
        if(buffsToRemove.Count > 0)
        {
            foreach(var buff in buffsToRemove)
            {
                int index = 0;
                bool found = false;
                foreach(var item in buffs)
                {
                    if(item.buffName == buff.buffName)
                    {
                        found = true;
                        break;
                    }
                    index++;
                }
                if (found == true)
                    buffs.RemoveAt(index);
            }
            buffsToRemove.Clear();
        }
        foreach(var buff in buffs)
        {
            buff.Update();
        }
    }

    /// <summary>
    /// The Contains check stops the same buff from being queued twice in one frame.
    /// </summary>
    public void RemoveBuff(Buff buff)
    {
        if(!buffsToRemove.Contains(buff))
            buffsToRemove.Add(buff);
    }

    /// <summary>
    /// Substring match on active buff names; pending buffs are not seen.
    /// </summary>
    public bool CheckForBuff(string name)
    {
        foreach(var buff in buffs)
        {
            if(buff.buffName.Contains(name))
            {
                return true;
            }
        }
        return false;
    }

    //If you want to add a stack to the buff use the normal one, however, if you want to add them silently
    // ie without the visual updates for stacks use this one and make the AddStacks value 0.
    public bool CheckForBuffStacks(string buffname, int stacks)
    {
        // Exact name match. It adds stacks only when stacks > 0 and returns whether the buff is
        // active, so passing 0 turns it into a pure existence check.
        foreach(var buff in buffs)
        {
            if(buff.buffName == buffname)
            {
                if (stacks > 0)
                    buff.AddStacks(stacks);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Exact name match; returns 0 when no such buff is active. The shock nova uses it to scale
    /// Amplification.
    /// </summary>
    public int getBuffStacks(string buffname)
    {
        foreach(var buff in buffs)
        {
            if(buff.buffName == buffname)
            {
                return buff.CheckStacks();
            }
        }
        return 0;
    }

    #endregion

}
