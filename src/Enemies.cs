/*
 * Runs the shared behaviour of every enemy: spawning around the player, moving and attacking each
 * frame, taking damage through rune-dependent formulas, and running death effects. Damage enters
 * through the TakeDamage, TakeDamageMinion and TakeDebuffDamage variants. Each one calls a
 * SetDamage variant, then isDead, then DeathChecks and buffAndDebuffDeath. isDead clears IsActive,
 * so later hits on a dead enemy are ignored until the next Spawn. Debuffs live in three lists:
 * additions and removals are staged, then applied at the start of HandleDebuffs each frame, before
 * every active debuff is updated. Status flags such as frozen, fear, push and confusion are plain
 * booleans that Move and Attack read each frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Subclasses customise behaviour through the virtual members, most directly AttackAction, which
/// Attack calls when the player is within AttackRange and the cooldown allows.
/// </summary>
public abstract class Enemies : MonoBehaviour
{
    public bool IsActive { get; set; }
    /// <summary>
    /// An enemy with exactly zero health already counts as dead.
    /// </summary>
    public bool Alive { get { return health.CurrentValue > 0; } }
    [SerializeField] public float speed;
    [SerializeField] public float AttackCooldown;
    [SerializeField] public int Damage;
    [SerializeField] public Stat health;
    [SerializeField] public DebuffDisplay DebuffIcons;
    [SerializeField] public int HealthPerWave;
    [SerializeField] public float AttackRange;
    [SerializeField] public float MaxXScale;
    [SerializeField] public float MaxYScale;

    public Player Player;
    public Enemies ConfusionTarget;
    public bool CanAttack;
    public float AttackTimer;
    public float DeathTimer;
    public bool AlternateMove;
    public bool Spawned;
    public Vector3 TravelLocation;
    public Vector3 PushLocation;
    [SerializeField] public GameObject DamageTakenText;
    [SerializeField] public Animator animator;
    public List<Debuff> debuffs = new List<Debuff>();
    /// <summary>
    /// Staging lists merged into debuffs by HandleDebuffs. Adding to or removing from debuffs
    /// directly while HandleDebuffs enumerates it would make the foreach throw, so all changes wait
    /// for the next merge.
    /// </summary>
    private List<Debuff> newdebuffs = new List<Debuff>();
    private List<Debuff> debuffsToRemove = new List<Debuff>();
    [SerializeField] public int Score;

    public bool iceprisonExplode;
    public bool frozen;
    public bool stun;
    public bool immobilized;
    public bool slowed;
    public bool fear;
    public bool push;
    public bool drainlife;
    public bool chainSpeed;
    public bool confusion;
    public bool shock;
    public bool frostChain;
    public bool frostfever;
    public int FrostChainDamage;
    public float pushSpeed;
    public List<Enemies> EnemyList = new List<Enemies>(); //stores the enemies that are near frost chain


    /// <summary>
    /// A stunned enemy neither moves nor attacks, but its debuffs still tick, so timed debuffs keep
    /// running out while it is stunned.
    /// </summary>
    public virtual void Update()
    {
        if (!stun)
        {
            Move();
            Attack();
        }
        HandleDebuffs();
    }

    /// <summary>
    /// Leaves Spawned false. Move uses that value to register this enemy in GameManager's
    /// EnemiesList on its own.
    /// </summary>
    public virtual void Start()
    {
        Player = GameManager.Instance.Player;
        ClearAllDebuffs();
        Spawned = false;
        IsActive = true;
        CanAttack = true;
        frozen = false;
        stun = false;
        fear = false;
        push = false;
        slowed = false;
        drainlife = false;
        iceprisonExplode = false;
        chainSpeed = false;
        AlternateMove = false;
        confusion = false;
        immobilized = false;
        shock = false;
        frostChain = false;
        FrostChainDamage = 0;
        frostfever = false;
        EnemyList.Clear();
        pushSpeed = 1.25f;
        ConfusionTarget = null;
    }
   
    //Spawns a monster based on its wave and health value
    public virtual void Spawn(int wave)
    {
        // Full reset for reuse from the pool: debuffs, status flags, frost chain data and the
        // confusion target are cleared before health is rescaled for the wave.
        Spawned = true;
        Player = GameManager.Instance.Player;
        ClearAllDebuffs();
        IsActive = true;
        CanAttack = true;
        frozen = false;
        stun = false;
        fear = false;
        push = false;
        slowed = false;
        drainlife = false;
        iceprisonExplode = false;
        chainSpeed = false;
        AlternateMove = false;
        confusion = false;
        immobilized = false;
        shock = false;
        frostChain = false;
        FrostChainDamage = 0;
        frostfever = false;
        EnemyList.Clear();
        pushSpeed = 1.25f;
        ConfusionTarget = null;
        // Health grows linearly with the wave. For example, BaseValue 10 and HealthPerWave 5 give
        // 10 at wave 1 and 20 at wave 3.
        health.MaxVal = health.BaseValue + (HealthPerWave * (wave - 1));
        health.CurrentValue = health.MaxVal;
        health.Initialize();
        int random = UnityEngine.Random.Range(0, 4); //randomly pick a side
        // This is the int overload of Random.Range, whose upper bound is exclusive, so randdist is
        // one of 6, 7, 8 or 9.
        float randdist = UnityEngine.Random.Range(6, 10); //spawn 6-10 distance away
        float randang = UnityEngine.Random.Range(0.0f, 2 * Mathf.PI); //angle based on unit circle
        // Places the enemy on a circle of radius randdist around the player. For example, randang
        // 0 gives a point directly above the player, at (px, py + randdist).
        transform.position = new Vector3(Player.transform.position.x + Mathf.Sin(randang) * randdist, Player.transform.position.y + Mathf.Cos(randang) * randdist, 0);

        // Starts small and grows to the configured scale over about one second (see Scale).
        StartCoroutine(Scale(new Vector3(.25f, .25f), new Vector3(MaxXScale, MaxYScale)));
    }

    
    

    /// <summary>
    /// Only activity, attack readiness, chainSpeed and AlternateMove are reset here. Debuffs,
    /// status flags and health.MaxVal keep their current values.
    /// </summary>
    public virtual void Spawn(float spawnHealth, Vector3 size)
    {
        Spawned = true;
        Player = GameManager.Instance.Player;
        IsActive = true;
        CanAttack = true;

        chainSpeed = false;
        AlternateMove = false;
        health.CurrentValue = health.MaxVal;
        health.Initialize();
        int random = UnityEngine.Random.Range(0, 4); //randomly pick a side
        float randdist = UnityEngine.Random.Range(6, 10); //spawn 6-10 distance away
        float randang = UnityEngine.Random.Range(0.0f, 2 * Mathf.PI); //angle based on unit circle
        transform.position = new Vector3(Player.transform.position.x + Mathf.Sin(randang) * randdist, Player.transform.position.y + Mathf.Cos(randang) * randdist, 0);

        StartCoroutine(Scale(new Vector3(.25f, .25f), new Vector3(MaxXScale, MaxYScale)));
    }
    /// <summary>
    /// While CanAttack is false, the frame time accumulates. When AttackTimer reaches
    /// AttackCooldown, the flag resets and the attack may fire in that same frame. Otherwise the
    /// method returns before any target check.
    /// </summary>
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
            else
            {
                return;
            }
        }
        // A confused enemy hits only its ConfusionTarget, and it returns even when it has no
        // target in range, so it never attacks the player while confused. The damage goes through
        // TakeDamage with the ConfusionDamage type and is also credited to the StatManager's
        // Confusion counter.
        if (confusion)
        {
            if (ConfusionTarget != null && InRange(ConfusionTarget.transform.position))
            {
                ConfusionTarget.TakeDamage(DealDamage(), GameManager.CommonEffectsIndex.ConfusionDamage);
                GameManager.Instance.StatManager.GetComponent<StatManager>().AddDamage(DealDamage(), (int)StatManager.Damage.Confusion);
                CanAttack = false;
            }
            return;
        }

        // Uses the same strict less-than test as InRange, measured in 2D.
        if (Vector2.Distance(transform.position, Player.transform.position) < AttackRange)
        {
            AttackAction();
            CanAttack = false;
        }
    }

    public virtual void AttackAction()
    {
    }

    /// <summary>
    /// Each of inactive, frozen or immobilized blocks movement on its own.
    /// </summary>
    public virtual bool CanMove()
    {
        if (IsActive == false)
        {
            return false;
        } 
        if (frozen == true)
        {
            return false;
        }
        if (immobilized == true)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Builds a per-frame speed and chooses one movement mode. Confusion moves toward
    /// ConfusionTarget, fear moves away from TravelLocation, push moves toward PushLocation, and
    /// otherwise the enemy approaches TravelLocation. The chill stacks read at the top drive both
    /// the freeze check and the slowdown.
    /// </summary>
    public virtual void Move()
    {
        int chillstacks = ReturnDebuffStacks("Chill"); //tracks chill stacks

        // With the FrozenTotheBone rune, three or more chill stacks turn into a FrozenDebuff
        // lasting twice the global Duration, and Chill is queued for removal. The removal takes
        // effect at the next HandleDebuffs, so chillstacks still slows this frame.
        if (GlobalData.Instance.FrozenTotheBoneRune > 0 && chillstacks >= 3 && !(CheckForDebuff("Frozen")))
        {
            Debuff freezedbuff = new FrozenDebuff(this, 2 * GlobalData.Instance.Duration);
            GetComponent<Enemies>().AddDebuff(freezedbuff);
            RemoveDebuff("Chill"); //remove chill
        }


        if (!CanMove())
        {
            return;
        }
        float TempSpeed;
        TempSpeed = speed;

        // chainSpeed doubles the base speed. It is the only modifier that also applies while
        // confused.
        if (chainSpeed)
        {
            TempSpeed = speed * 2;
        }
        // Confused movement skips slow and chill and returns early. A missing or dead target
        // triggers a new nearest-enemy search first.
        if (confusion)
        {
            if (ConfusionTarget == null || !ConfusionTarget.Alive)
            {
                CheckForTarget();
            }
            if (ConfusionTarget != null)
            {
                if (!InRange(ConfusionTarget.transform.position))
                {
                    transform.position = Vector2.MoveTowards(transform.position, ConfusionTarget.transform.position, TempSpeed * Time.deltaTime);
                }
            }
            return;
        }

        // Slow and chill stack multiplicatively. For example, speed 4, slowed, with 2 chill
        // stacks: 4 / 2 = 2, then 2 / 3 ≈ 0.67.
        if (slowed)
        {
            TempSpeed = TempSpeed / 2;
        }

        if (chillstacks == 1)
        {
            TempSpeed /= 2;
        }
        else if (chillstacks == 2)
        {
            TempSpeed /= 3;
        }
        else if (chillstacks >= 3)
        {
            TempSpeed /= 3.5f;
        }


        // Only enemies with Spawned false (those that ran Start but never Spawn) add themselves
        // here, and only once because of the Contains check.
        if (Spawned == false && GameManager.Instance.EnemiesList.Contains(this) == false)
        {
            GameManager.Instance.EnemiesList.Add(this);
        }
        // While AlternateMove is set by a monster collision, TravelLocation keeps the sidestep
        // point instead of following the player.
        if (AlternateMove == false)
        {
            TravelLocation = Player.transform.position;
        }
        // The flee point is always one unit away from TravelLocation's direction. MoveTowards caps
        // the step at TempSpeed * deltaTime, so the enemy keeps retreating frame after frame.
        if (fear == true)
        {
            Vector3 fleeToThis = transform.position + (transform.position - TravelLocation).normalized;
            transform.position = Vector2.MoveTowards(transform.position, fleeToThis, TempSpeed * Time.deltaTime);
        }
        else
        {
            // Push movement uses pushSpeed and ignores slow and chill. It stops once within 0.1 of
            // PushLocation.
            if (push == true)
            {
                if (Vector2.Distance(transform.position, PushLocation) < .1)
                {
                    return;
                }
                else
                {
                    transform.position = Vector2.MoveTowards(transform.position, PushLocation, pushSpeed * Time.deltaTime);
                }
            }
            else
            {
                // Stops approaching once within AttackRange, so the enemy halts at its attack
                // distance rather than on top of the target.
                if (!InRange(TravelLocation))
                {
                    transform.position = Vector2.MoveTowards(transform.position, TravelLocation, TempSpeed * Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// Distance is measured in 2D, so z is ignored. A target exactly at AttackRange counts as out
    /// of range.
    /// </summary>
    public bool InRange(Vector3 target)
    {
        if (Vector2.Distance(transform.position, target) < AttackRange)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Picks the nearest other enemy in GameManager's EnemiesList, skipping itself.
    /// </summary>
    public void CheckForTarget()
    {
        float distance;
        // Only enemies closer than 100 units qualify. If none do, ConfusionTarget keeps whatever
        // value it already had.
        float mindist = 100.0f;
        foreach (Enemies enemy in GameManager.Instance.EnemiesList)
        {
            if (enemy == this)
            {
                continue;
            }
            distance = Vector2.Distance(transform.position, enemy.transform.position);
            if (mindist > distance)
            {
                mindist = distance;
                ConfusionTarget = enemy;
            }
        }
    }

    /// <summary>
    /// progress grows by frame time, so the lerp takes about one second however fast frames run.
    /// The final assignment sets the exact target scale that the loop's last step can miss, and
    /// reactivates the enemy.
    /// </summary>
    public IEnumerator Scale(Vector3 from, Vector3 to)
    {
        float progress = 0;
        while (progress <= 1)
        {
            transform.localScale = Vector3.Lerp(from, to, progress);
            progress += Time.deltaTime;
            yield return null;
        }

        transform.localScale = to;
        IsActive = true;
    }

    /// <summary>
    /// Damage formula for the projectile path, with no crit and no runes. ShadowResidue scales the
    /// base damage by 10% per stack, and Shock and ShadowScar each add 20% of the original damage.
    /// For example, 10 damage with 3 residue stacks and Shock gives 13 + 2 = 15, and with charge 22
    /// (22.5 truncated). The result is then rounded up and subtracted from health.
    /// </summary>
    public virtual void SetDamage(float damage)
    {
        float temp = damage;
        if (CheckForDebuff("ShadowResidue"))
        { //temp:random calc
            temp = (float)(((getDebuff("ShadowResidue") * 0.1) + 1) * damage);
        }
        if (CheckForDebuff("Shock")){ //does bonus damage to shocked targets
            float stunbonus = 0.2f * damage;
            temp = temp + stunbonus;
        }
        if (CheckForDebuff("ShadowScar"))
        { //temp:random calc
            float shadowbonus = 0.2f * damage;
            temp = temp + shadowbonus;
        }
        // The charge bonus truncates to a whole number before the later Ceil, so 22.5 becomes 22,
        // not 23.
        if (GameManager.Instance.Player.charge == true)
        {
            Debug.Log("we charged");
            temp = ((int)(temp * 1.5f));
        }
        temp = Mathf.Ceil(temp);
        health.CurrentValue -= temp;


        // A copy of DamageTakenText is created as a child of this enemy to show the number. Its
        // first child must carry a TextMeshPro component.
        DamageTakenText.SetActive(true);
        GameObject spawnedText = Instantiate(DamageTakenText, transform);
        TextMeshPro mytext = spawnedText.transform.GetChild(0).GetComponent<TextMeshPro>();
        mytext.SetText(temp.ToString());

        // Called after CurrentValue changes, so the health display reflects the new value.
        health.UpdateHealth();
    }

    /// <summary>
    /// Typed damage formula. The bonuses apply in a fixed order, and each one after charge
    /// truncates to an int: ShadowResidue, Shock, charge, ShadowScar, SoulPower, FrozenTotheBone,
    /// BrittleBones, frost fever, then crit. Changing the order changes the results because of the
    /// truncation.
    /// </summary>
    public virtual void SetDamage(float damage, GameManager.CommonEffectsIndex type)
    {
        float temp = damage;
        float playercritchance = GameManager.Instance.Player.critChance;
        bool debuffCheck = IsDebuffDamage(type);

        // One roll from 0 to 99 is shared by frost fever and the normal crit. For example, roll 5
        // with playercritchance 10 doubles twice, giving ×4.
        int critchance = UnityEngine.Random.Range(0, 100);

        if (CheckForDebuff("ShadowResidue"))
        { //temp:random calc
            temp = (float)(((getDebuff("ShadowResidue") * 0.1) + 1) * damage);
        }
        if (CheckForDebuff("Shock"))
        { //does bonus damage to shocked targets
            float stunbonus = 0.2f * damage;
            temp = temp + stunbonus;
        }
        if (GameManager.Instance.Player.charge == true)
        {
            Debug.Log("we charged");
            temp = ((int)(temp * 1.5f));
        }


        // ShadowScar doubles only these four over-time types. Vaporize and BoilingBlood damage
        // count as debuff damage elsewhere but get no doubling here.
        if (CheckForDebuff("ShadowScar"))
        { //adds damage for each kind of damage
            switch (type)
            {
                case (GameManager.CommonEffectsIndex.DrainLifeDebuffDamage):
                    temp = temp * 2;
                    break;
                case (GameManager.CommonEffectsIndex.BurnDebuffDamage):
                    temp = temp * 2;
                    break;
                case (GameManager.CommonEffectsIndex.PoisonDebuffDamage):
                    temp = temp * 2;
                    break;
                case (GameManager.CommonEffectsIndex.shockDamage):
                    temp = temp * 2;
                    break;
            }
        }
        // SoulPower multiplies by 1 + stacks × 0.5 × rune. For example, 2 stacks with rune 1 gives
        // ×2.
        if (GlobalData.Instance.SoulPowerRune > 0)
        {
            //soul power 
            if (type == GameManager.CommonEffectsIndex.shadowBoltDamage || type == GameManager.CommonEffectsIndex.drainLifeDamage
                || type == GameManager.CommonEffectsIndex.ChainDamage)
            {
                //does 50% damage per soulpower stack if damge type is appropriate
                float temp2 = 1 + GameManager.Instance.Player.getBuffStacks("SoulPower") * (GlobalData.Instance.SoulPowerRune * .5f);
                temp = ((int)(temp * temp2));
            }
        }
        int chillstacks = ReturnDebuffStacks("Chill");
        // FrozenTotheBone adds 5% per rune level while Frozen is active. For example, rune 2 gives
        // ×1.1.
        if (GlobalData.Instance.FrozenTotheBoneRune > 0 && CheckForDebuff("Frozen"))
        {
            //frozentothebone rune: does 5% per rune more damage with frozen status
            float temp2 = (1 + (GlobalData.Instance.FrozenTotheBoneRune * .05f));
            temp = ((int)(temp * temp2));
        }

        // BrittleBones scales with both rune level and chill stacks. For example, rune 2 with 3
        // stacks gives 1 + 2 × 0.05 × 3 = ×1.3.
        if (GlobalData.Instance.BrittleBonesRune > 0 && chillstacks > 0)
        {
            //brittlebones rune: does 5% per rune more damage for each chill stack
            float temp2 = (1 + (GlobalData.Instance.BrittleBonesRune * .05f * chillstacks));
            temp = ((int)(temp * temp2));
        }

        // Frost fever gives a separate doubling chance: rolls 0–30 pass for debuff damage types
        // (see IsDebuffDamage) and rolls 0–10 for all others.
        if (frostfever)
        {
            int chance;
            if (debuffCheck)
            {
                chance = 30;
            }
            else
            {
                chance = 10;
            }


            if (critchance <= chance)
            {
                temp = temp * 2;
            }
        }

        //bonus to vulnerable monsters
        if (GlobalData.Instance.VulnerableRune > 0)
        {
            // For the three frost spell types, the Vulnerable rune re-rolls the crit, raises the
            // threshold by 2 per rune and raises the multiplier above 2. For example, rune 3 adds
            // 6 to the crit chance and multiplies by 2.3. Other types keep the first roll and the
            // plain ×2.
            if (type == GameManager.CommonEffectsIndex.frostArmorDamage || type == GameManager.CommonEffectsIndex.icePrisonDamage || type == GameManager.CommonEffectsIndex.rayOfFrostDamage)
            {
                critchance = UnityEngine.Random.Range(0, 100);
                if (critchance <= playercritchance + (GlobalData.Instance.VulnerableRune * 2)) //double damage
                {
                    temp = temp * (2 + (.1f * GlobalData.Instance.VulnerableRune)); //can stack for extra damage

                }
            }
            else if (critchance <= playercritchance) //other damage types keep the normal crit
            {
                temp = temp * 2;
            }
        } else {

            if (critchance <= playercritchance) //double damage
            {
                temp = temp * 2;
            }
        }


        // The rounded-up value is what gets recorded, subtracted and displayed, so all three
        // always agree.
        temp = Mathf.Ceil(temp);
        GameManager.Instance.StatManager.GetComponent<StatManager>().AddDamage((int)temp, (int)type);
        health.CurrentValue -= temp;

        DamageTakenText.SetActive(true);
        GameObject spawnedText = Instantiate(DamageTakenText, transform);
        TextMeshPro mytext = spawnedText.transform.GetChild(0).GetComponent<TextMeshPro>();
        mytext.SetText(temp.ToString());

        health.UpdateHealth();
    }

    /// <summary>
    /// Minion damage path, with no crit, frost or SoulPower bonuses. The Shock bonus rises from 20%
    /// to 40% of base damage with the SuperConductive rune. CorrosiveBite multiplies poisoned
    /// targets by 1 + 0.1 per rune. For example, rune 2 on 10 damage gives 12.
    /// </summary>
    public virtual void SetDamageMinion(float damage, GameManager.CommonEffectsIndex type)
    {
        float temp = damage;
        if (CheckForDebuff("ShadowResidue"))
        { //temp:random calc
            temp = (float)(((getDebuff("ShadowResidue") * 0.1) + 1) * damage);
        }
        if (CheckForDebuff("Shock"))
        { //temp:random calc
            float stunbonus;
            
            if(GlobalData.Instance.SuperConductiveRune > 0)
            {
                stunbonus = 0.4f * damage;
            }
            else
            {
                stunbonus = 0.2f * damage;
            }
            temp = temp + stunbonus;
        }
        // The charge bonus applies to minion damage only when a summon slot holds the value 9 and
        // BeatPassive4Unlocked is set, as well as the player charge flag.
        if (GlobalData.Instance.Selectedsummon1 == 9 || GlobalData.Instance.Selectedsummon2 == 9) //if we have the mage out
        {
            if (GlobalData.Instance.BeatPassive4Unlocked && (GameManager.Instance.Player.charge == true))
            {
                Debug.Log("we charged for minion");
                temp = ((int)(temp * 1.5f));
            }
        }

        if(GlobalData.Instance.CorrosiveBiteRune > 0 && CheckForDebuff("Poison"))
        {
            float temp2 = 1 + (.1f * GlobalData.Instance.CorrosiveBiteRune);
            UnityEngine.Debug.Log("corrosive bite damage " + temp2.ToString());
            temp = (int)(temp * temp2);
        }

        temp = Mathf.Ceil(temp);
        GameManager.Instance.StatManager.GetComponent<StatManager>().AddDamage((int)temp, (int)type);
        health.CurrentValue -= temp;

        DamageTakenText.SetActive(true);
        GameObject spawnedText = Instantiate(DamageTakenText, transform);
        TextMeshPro mytext = spawnedText.transform.GetChild(0).GetComponent<TextMeshPro>();
        mytext.SetText(temp.ToString());
        health.UpdateHealth();
    }

    /// <summary>
    /// Returns true, and runs all death side effects, on any call made while health is at or below
    /// zero. The TakeDamage variants call it only while IsActive is true, and this clears IsActive,
    /// so death is processed once per spawn. The Death animation trigger is set here; Release is
    /// not called from here.
    /// </summary>
    public virtual bool isDead()
    {
        if (!Alive)
        {
            DropItem();
            IsActive = false;
            animator.SetTrigger("Death");


            //chill of the grave
            if(GlobalData.Instance.ChillOfTheGraveRune > 0)
            {
                // Both rolls use the exclusive int overload. The minion chance passes on rolls 0
                // to 5 × rune, and the enemy must still carry Chill.
                int roll = UnityEngine.Random.Range(0, 100);
                if (CheckForDebuff("Chill") && roll <= (GlobalData.Instance.ChillOfTheGraveRune * 5))
                {
                    // The roll is 0 to 5: rolls 0–2 give a warrior (3 of 6), 3–4 an archer (2 of
                    // 6) and 5 a mage (1 of 6). Each summon also increments the matching
                    // CombatManager counter.
                    roll = UnityEngine.Random.Range(0, 6);
                    if (roll <= 2)//spawn knight
                    {
                        Pets minion = GameManager.Instance.Pool.GetObject("Warrior").GetComponent<Pets>();
                        minion.Spawn();
                        GameManager.Instance.SummonsList.AddLast(minion);
                        GameManager.Instance.GetComponent<CombatManager>().NumberOfMinions1++;
                    }
                    if (roll == 3 || roll == 4)//spawn archer
                    {
                        Pets minion = GameManager.Instance.Pool.GetObject("Archer").GetComponent<Pets>();
                        minion.Spawn();
                        GameManager.Instance.SummonsList.AddLast(minion);
                        GameManager.Instance.GetComponent<CombatManager>().NumberOfMinions2++;
                    }
                    if (roll == 5)//spawn mage
                    {
                        Pets minion = GameManager.Instance.Pool.GetObject("Mage").GetComponent<Pets>();
                        minion.Spawn();
                        GameManager.Instance.SummonsList.AddLast(minion);
                        GameManager.Instance.GetComponent<CombatManager>().NumberOfMinions3++;
                    }

                }
            }
         
            // WillowWisp needs Burn on the dying enemy and a roll of at most 10 per rune level.
            // The wisp's damage is Burn tick damage × 0.3 per rune × the player's damage
            // multiplier, truncated. For example, tick 10, rune 2 and multiplier 1 give 6.
            if(GlobalData.Instance.WillowWispRune > 0 && CheckForDebuff("Burn"))
            {
                int wispRoll = UnityEngine.Random.Range(0, 100);
                if (wispRoll <= GlobalData.Instance.WillowWispRune * 10) { 
                    Pets wisp = GameManager.Instance.Pool.GetObject("WillowWisp").GetComponent<Pets>();
                    wisp.Spawn();
                    GameManager.Instance.SummonsList.AddLast(wisp);
                    wisp.Damage = (int)(ReturnTickDamage("Burn") * ((float)0.3 * GlobalData.Instance.WillowWispRune) * GameManager.Instance.Player.GetDamageMultiplyer());
                }
            }

            if (frostChain)
            {
                // A copy of the global list, so clearing EnemyList on the next Spawn leaves
                // GameManager's EnemiesList alone.
                EnemyList = new List<Enemies>(GameManager.Instance.EnemiesList);
                // Each hit goes through TakeDamage, so a neighbour killed here runs its own death
                // handling, including its own frost chain if it has one.
                foreach (Enemies enemy in EnemyList)
                {
                    if (this == enemy) continue;

                    // The radius scales with the global projectile size: 4 units at size 1.
                    if (Vector2.Distance(transform.position, enemy.transform.position) <= (4*GlobalData.Instance.ProjectileSize))
                    {
                        UnityEngine.Debug.Log("Frozen Chain?? "+FrostChainDamage);
                        enemy.TakeDamage(FrostChainDamage, GameManager.CommonEffectsIndex.FrostyDamage);
                        GameManager.Instance.StatManager.GetComponent<StatManager>().AddDamage(FrostChainDamage, (int)StatManager.Damage.FrostChain);
                    }
                }
            }
            // Easy pays 80% of Score and normal pays the full amount; any other value pays 120%.
            if(GlobalData.Instance.DifficultyLevel == (int)GameManager.Difficulty.easy)
            {
                // The int cast truncates. For example, Score 15 on easy adds 12.
                GlobalData.Instance.CurrentScore += (int)(Score * 0.8);
            } else if(GlobalData.Instance.DifficultyLevel == (int)GameManager.Difficulty.normal)
            {
                GlobalData.Instance.CurrentScore += Score;
            } else
            {
                GlobalData.Instance.CurrentScore += (int)(Score * 1.2);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Effects spawned after death from the dying enemy's own state. The typed TakeDamage paths
    /// pass null for proj; only TakeDamage(float, Projectile) passes a projectile.
    /// </summary>
    public virtual void buffAndDebuffDeath(Projectile proj)
    {
        if (drainlife)
        {
            Pets ghost = GameManager.Instance.Pool.GetObject("Ghost").GetComponent<Pets>();
            ghost.Spawn();
            GameManager.Instance.SummonsList.AddLast(ghost);
        }
        // Ice prison bursts into eight shards placed around the enemy at offsets of one or half a
        // unit. Each gets its own index, 0–7, and ice damage from the player's calculation plus 1.
        if (iceprisonExplode)
        {
            IceShard shard;

            shard = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
            shard.damage = GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Ice, 2) + 1;
            shard.transform.position = transform.position + new Vector3(0, 1, 0);
            shard.GetComponent<IceShard>().IcePrisonDamage = true;
            shard.InitializePrison(GameManager.Instance.Player, 0);
            
            shard = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
            shard.damage = GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Ice, 2) + 1;
            shard.transform.position = transform.position + new Vector3(1, 0, 0);
            shard.GetComponent<IceShard>().IcePrisonDamage = true;
            shard.InitializePrison(GameManager.Instance.Player, 1);
            
            shard = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
            shard.damage = GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Ice, 2) + 1;
            shard.transform.position = transform.position + new Vector3(0.5f, 0.5f, 0);
            shard.GetComponent<IceShard>().IcePrisonDamage = true;
            shard.InitializePrison(GameManager.Instance.Player, 2);
            
            shard = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
            shard.damage = GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Ice, 2) + 1;
            shard.transform.position = transform.position + new Vector3(0, -1, 0);
            shard.GetComponent<IceShard>().IcePrisonDamage = true;
            shard.InitializePrison(GameManager.Instance.Player, 3);
            
            shard = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
            shard.damage = GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Ice, 2) + 1;
            shard.transform.position = transform.position + new Vector3(-1, 0, 0);
            shard.GetComponent<IceShard>().IcePrisonDamage = true;
            shard.InitializePrison(GameManager.Instance.Player, 4);
            
            shard = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
            shard.damage = GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Ice, 2) + 1;
            shard.transform.position = transform.position + new Vector3(-0.5f, -0.5f, 0);
            shard.GetComponent<IceShard>().IcePrisonDamage = true;
            shard.InitializePrison(GameManager.Instance.Player, 5);
            
            shard = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
            shard.damage = GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Ice, 2) + 1;
            shard.transform.position = transform.position + new Vector3(-0.5f, 0.5f, 0);
            shard.GetComponent<IceShard>().IcePrisonDamage = true;
            shard.InitializePrison(GameManager.Instance.Player, 6);
            
            shard = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
            shard.damage = GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Ice, 2) + 1;
            shard.transform.position = transform.position + new Vector3(0.5f, -0.5f, 0);
            shard.GetComponent<IceShard>().IcePrisonDamage = true;
            shard.InitializePrison(GameManager.Instance.Player, 7);
        }
        // The projectile is identified by its GameObject name, so a renamed HeatCore or PoisonPool
        // prefab would no longer remove this enemy.
        if (proj != null) // aka was the monster killed by a spell?
        { //if we died and were in an aoe effect
            // Only HeatCore or PoisonPool projectiles are removed from, each through its own
            // component.
            if (proj.name.Contains("HeatCore"))
            {
                proj.GetComponent<HeatCore>().RemoveEnemy(this);
            }
            else if (proj.name.Contains("PoisonPool"))
            {
                proj.GetComponent<PoisonPool>().RemoveEnemy(this);
            }
        }
        // Vaporize is triggered after IsActive is already false, so any damage the explosion sends
        // back to this enemy is ignored.
        if (GlobalData.Instance.VaporizeRune > 0)
        {
            UnityEngine.Debug.Log("vaporize on death " + CheckForDebuff("Vaporize").ToString());
            if (CheckForDebuff("Vaporize"))//explode vaporize and hit nearby enemies to do heat damage
            {
                TriggerDebuff("Vaporize");
            }
        }
        
    }

    /// <summary>
    /// Same flow as TakeDamage, but it uses the minion damage formula.
    /// </summary>
    public virtual void TakeDamageMinion(float damage, GameManager.CommonEffectsIndex damageType)
    {
        if (IsActive)
        {
            SetDamageMinion(damage, damageType);
            if (isDead())
            {
                DeathChecks(damageType);
                buffAndDebuffDeath(null);
            }
        }
    }
    /// <summary>
    /// Skipped entirely while inactive, which covers both enemies still waiting for Spawn to
    /// reactivate them and enemies already dead.
    /// </summary>
    public virtual void TakeDamage(float damage, GameManager.CommonEffectsIndex damageType)
    {
        if (IsActive)
        {
            SetDamage(damage, damageType);
            if (isDead())
            {
                DeathChecks(damageType);
                buffAndDebuffDeath(null);
            }
        }
    }

    /// <summary>
    /// Projectile hits never deal less than 1. They use the untyped SetDamage and the untyped
    /// DeathChecks, so no crit, rune multipliers or SoulPower gain apply.
    /// </summary>
    public void TakeDamage(float damage, Projectile proj)
    {
        if (IsActive)
        {
            if(damage < 1)
            {
                damage = 1;
            }
            SetDamage(damage);
            if (isDead())
            {
                DeathChecks();
                buffAndDebuffDeath(proj);
            }
        }
    }

    /// <summary>
    /// Debuff ticks go through the same typed formula, where IsDebuffDamage raises the frost fever
    /// chance for these types.
    /// </summary>
    public virtual void TakeDebuffDamage(float damage, GameManager.CommonEffectsIndex damageType)
    {
        if (IsActive)
        {
            SetDamage(damage, damageType);
            if (isDead())
            {
                DeathChecks(damageType);
                buffAndDebuffDeath(null);
            }
        }
    }

    /// <summary>
    /// Adds SoulPower to the player only for shadow bolt, drain life and chain kills. A new buff
    /// lasting 4 × Duration is created only when CheckForBuffStacks returns false. The untyped
    /// checks below run for every typed kill.
    /// </summary>
    public void DeathChecks(GameManager.CommonEffectsIndex damageType)
    {
        if (GlobalData.Instance.SoulPowerRune > 0)
        {
            //soul power 
            if (damageType == GameManager.CommonEffectsIndex.shadowBoltDamage || damageType == GameManager.CommonEffectsIndex.drainLifeDamage
               || damageType == GameManager.CommonEffectsIndex.ChainDamage)
            {
                if (GameManager.Instance.Player.CheckForBuffStacks("SoulPower", 1) == false)
                {
                    Buff SoulPowerBuff = new SoulPowerBuff(GameManager.Instance.Player, 4 * GlobalData.Instance.Duration);

                    GameManager.Instance.Player.AddBuff(SoulPowerBuff);
                }

            }
        }
        DeathChecks();
    }
    /// <summary>
    /// Rune effects triggered by any kill. Most of them require Poison on the dying enemy; the
    /// Recycle mana gain does not.
    /// </summary>
    public virtual void DeathChecks()
    {
        // Sets all four Reduce counters to the rune level; it does not add to them.
        if (GlobalData.Instance.ReduceRune > 0 && CheckForDebuff("Poison"))//reduce runeword
        {
            GlobalData.Instance.ReduceCount1 = GlobalData.Instance.ReduceRune;
            GlobalData.Instance.ReduceCount2 = GlobalData.Instance.ReduceRune;
            GlobalData.Instance.ReduceCount3 = GlobalData.Instance.ReduceRune;
            GlobalData.Instance.ReduceCount4 = GlobalData.Instance.ReduceRune;
        }
        if (GlobalData.Instance.RecycleRune > 0)//recycle runeword
        {
            if (CheckForDebuff("Poison"))
            {
                GameManager.Instance.Player.Heal((int)(GameManager.Instance.Player.MaxHealth * (GlobalData.Instance.RecycleRune * .05f)));
            }

            // Mana refund is 5% of MaxMana per rune level, truncated and capped at MaxMana. For
            // example, MaxMana 200 with rune 2 gives +20.
            GameManager.Instance.Player.Mana += (int)(GameManager.Instance.Player.MaxMana * (GlobalData.Instance.RecycleRune * .05f));
            if (GameManager.Instance.Player.Mana > GameManager.Instance.Player.MaxMana)//cap mana if needed
            {
                GameManager.Instance.Player.Mana = GameManager.Instance.Player.MaxMana;
            }
        }

        if (GlobalData.Instance.ReuseRune > 0)//reuse runeword
        {
            if (CheckForDebuff("Poison"))
            {
                // Passes on rolls 0 to 10 × rune, out of 0–99. The new pool sits at the death
                // position with the player's poison damage plus 1.
                if (UnityEngine.Random.Range(0, 100) <= GlobalData.Instance.ReuseRune * 10)
                {
                    PoisonPool poisonReuse;
                    poisonReuse = GameManager.Instance.Pool.GetObject("PoisonPool").GetComponent<PoisonPool>();
                    poisonReuse.damage = GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Poison, 2) + 1;
                    poisonReuse.transform.position = transform.position;
                    poisonReuse.SetScale();
                    poisonReuse.InitializePoisonPool();
                }
            }
        }

    }

    public int DealDamage()
    {
        return Damage;
    }

    /// <summary>
    /// On touching another monster, the enemy steers to a point half a unit away on each axis, on
    /// the side opposite the other monster. For example, self at (0,0) and other at (1,-1) give
    /// (-0.5, 0.5). Move keeps heading there until OnTriggerExit2D clears AlternateMove.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Monster")
        {
            float otherx = collision.transform.position.x;
            float othery = collision.transform.position.y;
            Vector3 sidestep = new Vector3(0, 0, 0);
            if (otherx > transform.position.x)
            {
                sidestep.x = transform.position.x - 0.5f;
            }
            else
            {
                sidestep.x = transform.position.x + 0.5f;
            }

            if (othery > transform.position.y)
            {
                sidestep.y = transform.position.y - 0.5f;
            }
            else
            {
                sidestep.y = transform.position.y + 0.5f;
            }

            TravelLocation = sidestep;
            AlternateMove = true;
        }
    }
    /// <summary>
    /// Touching two monsters and leaving one clears AlternateMove even though the other is still
    /// touching.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Monster")
        {
            AlternateMove = false;
        }
    }

    /// <summary>
    /// Deactivates the enemy, then hands it back to GameManager and the pool, and drops it from the
    /// shared enemy list that CheckForTarget and frost chain search.
    /// </summary>
    public virtual void Release()
    {
        IsActive = false;
        GameManager.Instance.RemoveMonster(this);
        GameManager.Instance.Pool.ReleaseObject(gameObject);
        GameManager.Instance.EnemiesList.Remove(this);
    }

    /// <summary>
    /// A loot box roll of 0–5 drops only the box and skips the rest. Otherwise the money, health
    /// and mana rolls are independent, so one kill can drop several pickups.
    /// </summary>
    public virtual void DropItem()
    {
        int moneyRoll = UnityEngine.Random.Range(0, 100);
        int healthRoll = UnityEngine.Random.Range(0, 100);
        int manaRoll = UnityEngine.Random.Range(0, 100);
        int lootBoxRoll = UnityEngine.Random.Range(0, 100);
        if (lootBoxRoll <= 5)
        {
            GameManager.Instance.Pool.GetObject("LootBox").GetComponent<Pickups>().Drop(transform.position);
            return;
        }

        if (moneyRoll <= 33) //33 percent chance
        {
            GameManager.Instance.Pool.GetObject("Monies").GetComponent<Pickups>().Drop(transform.position);

        }
        if (healthRoll <= 15) //15 percent chance
        {
            GameManager.Instance.Pool.GetObject("HealthPotion").GetComponent<Pickups>().Drop(transform.position);
        }
        if (manaRoll <= 25)//25 percent chance
        {
            GameManager.Instance.Pool.GetObject("ManaPotion").GetComponent<Pickups>().Drop(transform.position);
        }
    }

    //Debuff Code
    
    public void AddDebuffIcon(Debuff debuff)
    {
        // Only these eight debuff names get an icon. Others, such as Frozen or ShadowResidue, are
        // tracked without one.
        if (debuff.debuffName == "Poison")
        {
            DebuffIcons.AddDebuff(GameManager.Instance.SpellImages[(int)GameManager.SpellImageIndex.Poison], debuff.debuffName);
        }
        if (debuff.debuffName == "Burn")
        {
            DebuffIcons.AddDebuff(GameManager.Instance.SpellImages[(int)GameManager.SpellImageIndex.Fire], debuff.debuffName);
        }
        if (debuff.debuffName == "Confusion")
        {
            DebuffIcons.AddDebuff(GameManager.Instance.SpellImages[(int)GameManager.SpellImageIndex.Confusion], debuff.debuffName);
        }
        if (debuff.debuffName == "DrainLife")
        {
            DebuffIcons.AddDebuff(GameManager.Instance.SpellImages[(int)GameManager.SpellImageIndex.DrainLife], debuff.debuffName);
        }
        if (debuff.debuffName == "Fear")
        {
            DebuffIcons.AddDebuff(GameManager.Instance.SpellImages[(int)GameManager.SpellImageIndex.Fear], debuff.debuffName);
        }
        if (debuff.debuffName == "Slow")
        {
            DebuffIcons.AddDebuff(GameManager.Instance.SpellImages[(int)GameManager.SpellImageIndex.Slow], debuff.debuffName);
        }
        if (debuff.debuffName == "Chill")
        {
            DebuffIcons.AddDebuff(GameManager.Instance.SpellImages[(int)GameManager.SpellImageIndex.Chill], debuff.debuffName);
        }
        if (debuff.debuffName == "Shock")
        {   
            DebuffIcons.AddDebuff(GameManager.Instance.SpellImages[(int)GameManager.SpellImageIndex.Shock], debuff.debuffName);
        }
    }
    /// <summary>
    /// Removal is by name, so it clears the icon shown for that debuff name.
    /// </summary>
    public void RemoveDebuffIcon(Debuff debuff)
    {
        DebuffIcons.RemoveDebuff(debuff.debuffName);
    }
    public void AddDebuff(Debuff debuff)
    {
        // Only one debuff of each runtime type may exist, active or staged; a second add of the
        // same type is dropped, so stacking has to go through CheckForDebuffStacks or
        // SetDebuffStacks instead.
        if (debuffs.Exists(x => x.GetType() == debuff.GetType()) == false && newdebuffs.Exists(x => x.GetType() == debuff.GetType()) == false)
        {
            AddDebuffIcon(debuff);
            newdebuffs.Add(debuff);
        }
    }

    
    
    /// <summary>
    /// Runs every frame, even while stunned. Staged adds are merged first, then queued removals are
    /// applied, then every remaining debuff updates. A debuff queued for removal therefore gets no
    /// further update.
    /// </summary>
    private void HandleDebuffs()
    {
        if (newdebuffs.Count > 0)
        {
            debuffs.AddRange(newdebuffs);
            newdebuffs.Clear();
        }
     
        // Each queued entry removes only the first active debuff with the same name. A queued
        // entry with no match, or a second queued entry that already lost its match, is skipped.
        if (debuffsToRemove.Count > 0)
        {
            foreach (Debuff debuff in debuffsToRemove)
            {
                int index = 0;
                bool DidFind = false;
                foreach (Debuff item in debuffs)
                {
                    if (item.debuffName == debuff.debuffName)
                    {
                        DidFind = true;
                        break;
                    }
                    else
                    {
                        index++;
                    }
                }

                if (DidFind)
                {
                    debuffs.RemoveAt(index);
                }
            }
            debuffsToRemove.Clear();
        }
        // Debuff updates must not add to or remove from debuffs directly; they have to go through
        // AddDebuff or RemoveDebuff, which stage the change.
        foreach (var item in debuffs)
        {
            item.Update();
        }
    }

    /// <summary>
    /// Called by Start and Spawn(int) so a pooled enemy carries no debuffs or icons from its
    /// previous life.
    /// </summary>
    public void ClearAllDebuffs()
    {
        newdebuffs.Clear();
        debuffsToRemove.Clear();
        debuffs.Clear();
        DebuffIcons.RemoveAllDebuff();
    }

    /// <summary>
    /// The same instance is never queued twice, and its icon is removed at once, before
    /// HandleDebuffs drops it from the list.
    /// </summary>
    public void RemoveDebuff(Debuff debuff)
    {
        if (debuffsToRemove.Contains(debuff) == false)
        {           
            debuffsToRemove.Add(debuff);
            RemoveDebuffIcon(debuff);
        }
    }

    /// <summary>
    /// Matches by runtime type and searches only the active list, so a debuff staged this frame
    /// reads as absent until the next HandleDebuffs.
    /// </summary>
    public bool CheckForDebuff(Debuff debuff)
    {
        if (debuffs.Exists(x => x.GetType() == debuff.GetType()))
        {
            return true;
        }
        return false;
    }

    //Identical Functions but extra check with Names
    public void RemoveDebuff(string debuffname)
    {
        // Queues every active debuff with this name. Unlike the overload above, it has no
        // duplicate guard; HandleDebuffs skips any repeat that no longer finds a match.
        foreach (Debuff debuff in debuffs)
        {
            if (debuff.debuffName == debuffname)
            {                
                debuffsToRemove.Add(debuff);
                RemoveDebuffIcon(debuff);
            }
        }
    }
    /// <summary>
    /// Only the active list is searched, so a debuff staged this frame is not found until the next
    /// HandleDebuffs.
    /// </summary>
    public bool CheckForDebuff(string debuffname)
    {
        foreach (Debuff debuff in debuffs)
        {
            if (debuff.debuffName == debuffname)
            {
                return true;
            }
        }
        return false;

    }    
    /// <summary>
    /// Overwrites the stack count of the first match only when stacks is positive. It still returns
    /// true for a match with stacks ≤ 0, so true means "present", not "changed".
    /// </summary>
    public bool SetDebuffStacks(string debuffname, int stacks)
    {
        foreach (Debuff debuff in debuffs)
        {
            if (debuff.debuffName == debuffname)
            {
                if(stacks > 0)
                {
                    debuff.SetStacks(stacks);
                }    
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns 0 when the debuff is absent, which is why the chill thresholds in Move and SetDamage
    /// work without a separate existence check.
    /// </summary>
    public int ReturnDebuffStacks(string debuffname)
    {
        foreach (Debuff debuff in debuffs)
        {
            if (debuff.debuffName == debuffname)
            {
                return debuff.CheckStacks();
            }
        }
        return 0;
    }


    /// <summary>
    /// Returns 0 when the debuff is absent, which makes the willow wisp's damage 0 in that case.
    /// </summary>
    public float ReturnTickDamage(string debuffname)
    {
        foreach (Debuff debuff in debuffs)
        {
            if (debuff.debuffName == debuffname)
            {
                return debuff.GetTickDamage();
            }
        }
        return 0;
    }
    /// <summary>
    /// Adds to the first match's stacks when stacks is positive. A false result tells the caller
    /// the debuff is absent and it must add a new one through AddDebuff.
    /// </summary>
    public bool CheckForDebuffStacks(string debuffname, int stacks)
    {
        foreach (Debuff debuff in debuffs)
        {
            if (debuff.debuffName == debuffname)
            {
                if(stacks > 0)
                {
                    debuff.AddStacks(stacks);
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Only the first debuff with the name gets the new damage value.
    /// </summary>
    public bool CheckForDebuffDamage(string debuffname, int damage)
    {
        foreach (Debuff debuff in debuffs)
        {
            if (debuff.debuffName == debuffname)
            {
                debuff.UpdateDamage(damage);
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// Triggers every active debuff with this name, not just the first.
    /// </summary>
    public void TriggerDebuff(string debuffname)
    {
        foreach (Debuff debuff in debuffs)
        {
            if (debuff.debuffName == debuffname)
            {
                UnityEngine.Debug.Log("name " + debuff.debuffName);
                debuff.TriggerDebuff();
            }
        }
    }

    // refreshes debuff time
    public void RefreshDebuff(string debuffname)
    {
        // Refreshes the timer of every matching active debuff. Staged debuffs are not touched.
        foreach (Debuff debuff in debuffs)
        {
            if (debuff.debuffName == debuffname)
            {
                debuff.refreshDebuffTime();
            }
        }
    }
    //gets number of debuff stacks
    public float getDebuff(string debuffname)
    {
        // Same lookup as ReturnDebuffStacks, returned as a float for use in the ShadowResidue
        // formulas.
        foreach (Debuff debuff in debuffs)
        {
            if (debuff.debuffName == debuffname)
            {
                return debuff.CheckStacks();
            }
        }
        return 0;
    }
    /// <summary>
    /// These six over-time types count as debuff damage, which raises the frost fever doubling
    /// chance from 10 to 30 in SetDamage.
    /// </summary>
    public bool IsDebuffDamage(GameManager.CommonEffectsIndex type)
    {
        if (type == GameManager.CommonEffectsIndex.PoisonDebuffDamage)
        {
            return true;
        }
        else if (type == GameManager.CommonEffectsIndex.BurnDebuffDamage)
        {
            return true;
        }
        else if (type == GameManager.CommonEffectsIndex.DrainLifeDebuffDamage)
        {
            return true;
        }
        else if (type == GameManager.CommonEffectsIndex.shockDamage)
        {
            return true;
        }
        else if (type == GameManager.CommonEffectsIndex.vaporizeDamage)
        {
            return true;
        }
        else if (type == GameManager.CommonEffectsIndex.BoilingBloodDamage)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
