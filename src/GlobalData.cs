/*
 * Holds the game's cross-scene state as public fields on one persistent MonoBehaviour: scene,
 * difficulty and wave counters, best scores per area and difficulty, stat values and upgrade
 * levels, spell and summon selections, and unlock flags for characters, spells and runes. Awake
 * keeps the first instance alive across scene loads and publishes it through the static Instance,
 * and any later copy destroys its own GameObject, so every reader of Instance shares one set of
 * values. The class holds no logic beyond that: it does no range checks, and any code holding
 * Instance can read or change every field.
 */
using UnityEngine;

public class GlobalData : MonoBehaviour
{
    /// <summary>
    /// Set only in Awake, and only while no instance exists. Unity overloads == for destroyed
    /// objects, so if the kept object is ever destroyed this compares equal to null and the next
    /// GlobalData to wake takes over. Until the first Awake runs it is null, so reading it from
    /// another component's Awake depends on script execution order.
    /// </summary>
    public static GlobalData Instance;
    /// <summary>
    /// Plain integers with no bounds; like most fields here they start at the C# default (0, false
    /// or null) unless the Inspector serializes another value.
    /// </summary>
    public int currentScene;
    public int DifficultyLevel;
    public int currentWave;

    public int MaxNumberOfNekoWaffers;
    /// <summary>
    /// Twelve best-score fields, one per area and difficulty. Nothing in this class compares
    /// CurrentScore against them, so they only stay maxima if whoever writes them does the
    /// comparison.
    /// </summary>
    public int MaxEasyDungeonScore;
    public int MaxNormalDungeonScore;
    public int MaxHardDungeonScore;
    public int MaxEasyForestScore;
    public int MaxNormalForestScore;
    public int MaxHardForestScore;
    public int MaxEasyLabratoryScore;
    public int MaxNormalLabratoryScore;
    public int MaxHardLabratoryScore;
    public int MaxEasyBurntCastleScore;
    public int MaxNormalBurntCastleScore;
    public int MaxHardBurntCastleScore;
    public int CurrentScore;

    /// <summary>
    /// Integer stat bonuses. The class never derives these from the upgrade levels below, so each
    /// is stored independently.
    /// </summary>
    public int ManaIncrease;
    public int HealthIncrease;
    public int ManaRegen;
    public int AttackPower;
    public int DarkAttackPower;
    public int PoisonAttackPower;
    public int FireAttackPower;
    public int IceAttackPower;
    public int LightningAttackPower;
    public int MinionPower;

    /// <summary>
    /// Float multipliers and chances with no clamping here; a CritChance or CooldownReduction
    /// outside any sensible range is stored as given.
    /// </summary>
    public float Damage;
    public float CritChance;
    public float AttackSpeed;
    public float MinionDamage;
    public float DebuffDamage;
    public float ProjectileSize;
    public float CooldownReduction;
    public float Duration;
    public float Luck;
    public int WarriorMinionCount;
    public int ArcherMinionCount;
    public int MageMinionCount;

    /// <summary>
    /// Four counters with no behaviour in this class; they start at 0.
    /// </summary>
    public int ReduceCount1;
    public int ReduceCount2;
    public int ReduceCount3;
    public int ReduceCount4;

    /// <summary>
    /// Counts of purchased upgrades, kept apart from the stat values above. Changing a level here
    /// does not change the matching stat, and the reverse is also true.
    /// </summary>
    public int UpgradedHealthLevels;
    public int UpgradedManaLevels;
    public int UpgradedManaRegenLevels;
    public int UpgradedAttackPowerLevels;
    public int UpgradedDamageLevels;

    public int UpgradedMinionDamageLevels;
    public int UpgradedDarkAttackPowerLevels;
    public int UpgradedPoisonAttackPowerLevels;
    public int UpgradedFireAttackPowerLevels;
    public int UpgradedIceAttackPowerLevels;
    public int UpgradedLightningAttackPowerLevels;

    public int SoulInfusionWarriorCount;
    public int SoulInfusionArcherCount;
    public int SoulInfusionMageCount;

    /// <summary>
    /// Four spell slots, each a name, an index and a rune. An index of -1 marks an empty slot, and
    /// these four index fields are the only ones initialised in code. Name starts null and rune
    /// starts 0 in an unused slot, so code that clears a slot by setting the index back to -1
    /// leaves the old name and rune in place unless it also resets them.
    /// </summary>
    public string SelectedSpellName1;
    public int SelectedSpellindex1 = -1; // -1 means none selected
    public int SelectedSpellRune1;
    public string SelectedSpellName2;
    public int SelectedSpellindex2 = -1; // -1 means none selected
    public int SelectedSpellRune2;
    public string SelectedSpellName3;
    public int SelectedSpellindex3 = -1; // -1 means none selected
    public int SelectedSpellRune3;
    public string SelectedSpellName4;
    public int SelectedSpellindex4 = -1; // -1 means none selected
    public int SelectedSpellRune4;

    /// <summary>
    /// Raw integer weights per element; nothing here normalises them or requires them to sum to any
    /// total.
    /// </summary>
    public int DarkWeight;
    public int PoisonWeight;
    public int IceWeight;
    public int FireWeight;
    public int LightningWeight;

    /// <summary>
    /// Plain int with no lower bound in this class, so spending must be checked by the caller.
    /// </summary>
    public int Money;

    /// <summary>
    /// Current and possible counts come in pairs per element; nothing here enforces current &lt;=
    /// possible.
    /// </summary>
    public int numberOfCurrentDarkPages;
    public int numberOfPossibleDarkPages;
    public int numberOfCurrentPoisonPages;
    public int numberOfPossiblePoisonPages;
    public int numberOfCurrentFirePages;
    public int numberOfPossibleFirePages;
    public int numberOfCurrentIcePages;
    public int numberOfPossibleIcePages;
    public int numberOfCurrentLightningPages;
    public int numberOfPossibleLightningPages;

    /// <summary>
    /// Unlike the spell slot indexes these have no -1 default, so they start at 0.
    /// </summary>
    public int Selectedsummon1;
    public int Selectedsummon2;

    /// <summary>
    /// Ten characters follow the same six-flag pattern: unlocked, second skill, and four passives.
    /// All start false, so every character starts locked unless the Inspector says otherwise.
    /// </summary>
    public bool GrimUnlocked;
    public bool GrimSkill2Unlocked;
    public bool GrimPassive1Unlocked;
    public bool GrimPassive2Unlocked;
    public bool GrimPassive3Unlocked;
    public bool GrimPassive4Unlocked;

    public bool NibblesUnlocked;
    public bool NibblesSkill2Unlocked;
    public bool NibblesPassive1Unlocked;
    public bool NibblesPassive2Unlocked;
    public bool NibblesPassive3Unlocked;
    public bool NibblesPassive4Unlocked;

    public bool GooeyUnlocked;
    public bool GooeySkill2Unlocked;
    public bool GooeyPassive1Unlocked;
    public bool GooeyPassive2Unlocked;
    public bool GooeyPassive3Unlocked;
    public bool GooeyPassive4Unlocked;

    public bool TheThingUnlocked;
    public bool TheThingSkill2Unlocked;
    public bool TheThingPassive1Unlocked;
    public bool TheThingPassive2Unlocked;
    public bool TheThingPassive3Unlocked;
    public bool TheThingPassive4Unlocked;

    public bool FrostyUnlocked;
    public bool FrostySkill2Unlocked;
    public bool FrostyPassive1Unlocked;
    public bool FrostyPassive2Unlocked;
    public bool FrostyPassive3Unlocked;
    public bool FrostyPassive4Unlocked;

    public bool TinselUnlocked;
    public bool TinselSkill2Unlocked;
    public bool TinselPassive1Unlocked;
    public bool TinselPassive2Unlocked;
    public bool TinselPassive3Unlocked;
    public bool TinselPassive4Unlocked;

    public bool HalogiUnlocked;
    public bool HalogiSkill2Unlocked;
    public bool HalogiPassive1Unlocked;
    public bool HalogiPassive2Unlocked;
    public bool HalogiPassive3Unlocked;
    public bool HalogiPassive4Unlocked;

    public bool DragonUnlocked;
    public bool DragonSkill2Unlocked;
    public bool DragonPassive1Unlocked;
    public bool DragonPassive2Unlocked;
    public bool DragonPassive3Unlocked;
    public bool DragonPassive4Unlocked;

    public bool LeopaldUnlocked;
    public bool LeopaldSkill2Unlocked;
    public bool LeopaldPassive1Unlocked;
    public bool LeopaldPassive2Unlocked;
    public bool LeopaldPassive3Unlocked;
    public bool LeopaldPassive4Unlocked;

    public bool BeatUnlocked;
    public bool BeatSkill2Unlocked;
    public bool BeatPassive1Unlocked;
    public bool BeatPassive2Unlocked;
    public bool BeatPassive3Unlocked;
    public bool BeatPassive4Unlocked;

    /// <summary>
    /// Three rune flags for each of sixteen spells. These are a separate set from the RuneNUnlocked
    /// flags further down, so unlocking a rune does not set these.
    /// </summary>
    public bool DrainLifeRune1;
    public bool DrainLifeRune2;
    public bool DrainLifeRune3;
    public bool DarkCommandRune1;
    public bool DarkCommandRune2;
    public bool DarkCommandRune3;
    public bool ShadowBoltRune1;
    public bool ShadowBoltRune2;
    public bool ShadowBoltRune3;

    public bool PoisonNovaRune1;
    public bool PoisonNovaRune2;
    public bool PoisonNovaRune3;
    public bool PoisonMistRune1;
    public bool PoisonMistRune2;
    public bool PoisonMistRune3;
    public bool PoisonOozeRune1;
    public bool PoisonOozeRune2;
    public bool PoisonOozeRune3;

    public bool RayOfFrostRune1;
    public bool RayOfFrostRune2;
    public bool RayOfFrostRune3;
    public bool IceShardRune1;
    public bool IceShardRune2;
    public bool IceShardRune3;

    public bool IcePrisonRune1;
    public bool IcePrisonRune2;
    public bool IcePrisonRune3;
    public bool FrostArmorRune1;
    public bool FrostArmorRune2;
    public bool FrostArmorRune3;

    public bool FlameSlashRune1;
    public bool FlameSlashRune2;
    public bool FlameSlashRune3;
    public bool FireballRune1;
    public bool FireballRune2;
    public bool FireballRune3;

    public bool FireWheelRune1;
    public bool FireWheelRune2;
    public bool FireWheelRune3;

    public bool LightningBoltRune1;
    public bool LightningBoltRune2;
    public bool LightningBoltRune3;
    public bool OverChargeRune1;
    public bool OverChargeRune2;
    public bool OverChargeRune3;
    public bool LightningRodRune1;
    public bool LightningRodRune2;
    public bool LightningRodRune3;

    /// <summary>
    /// One unlock flag per spell, covering the same sixteen spells as the rune blocks.
    /// </summary>
    public bool DrainLifeUnlocked;
    public bool DarkCommandUnlocked;
    public bool ShadowBoltUnlocked;
    public bool FireballUnlocked;
    public bool FlameSlashUnlocked;
    public bool FireWheelUnlocked;
    public bool PoisonNovaUnlocked;
    public bool PoisonMistUnlocked;
    public bool PoisonOozeUnlocked;
    public bool RayOfFrostUnlocked;
    public bool IceShardUnlocked;
    public bool IcePrisonUnlocked;
    public bool FrostArmorUnlocked;
    public bool LightningBoltUnlocked;
    public bool OverChargeUnlocked;
    public bool LightningRodUnlocked;

    /// <summary>
    /// Rune unlock flags, three per spell. OverchargeRune1Unlocked through 3 use a lowercase c,
    /// unlike OverChargeRune1 through 3 above, so searches by name must match that casing.
    /// </summary>
    public bool DarkCommandRune1Unlocked;
    public bool DarkCommandRune2Unlocked;
    public bool DarkCommandRune3Unlocked;

    public bool DrainLifeRune1Unlocked;
    public bool DrainLifeRune2Unlocked;
    public bool DrainLifeRune3Unlocked;

    public bool ShadowBoltRune1Unlocked;
    public bool ShadowBoltRune2Unlocked;
    public bool ShadowBoltRune3Unlocked;

    public bool PoisonNovaRune1Unlocked;
    public bool PoisonNovaRune2Unlocked;
    public bool PoisonNovaRune3Unlocked;

    public bool PoisonMistRune1Unlocked;
    public bool PoisonMistRune2Unlocked;
    public bool PoisonMistRune3Unlocked;

    public bool PoisonOozeRune1Unlocked;
    public bool PoisonOozeRune2Unlocked;
    public bool PoisonOozeRune3Unlocked;

    public bool IceShardRune1Unlocked;
    public bool IceShardRune2Unlocked;
    public bool IceShardRune3Unlocked;

    public bool RayOfFrostRune1Unlocked;
    public bool RayOfFrostRune2Unlocked;
    public bool RayOfFrostRune3Unlocked;

    public bool IcePrisonRune1Unlocked;
    public bool IcePrisonRune2Unlocked;
    public bool IcePrisonRune3Unlocked;

    public bool FrostArmorRune1Unlocked;
    public bool FrostArmorRune2Unlocked;
    public bool FrostArmorRune3Unlocked;

    public bool FlameSlashRune1Unlocked;
    public bool FlameSlashRune2Unlocked;
    public bool FlameSlashRune3Unlocked;

    public bool FireballRune1Unlocked;
    public bool FireballRune2Unlocked;
    public bool FireballRune3Unlocked;

    public bool FireWheelRune1Unlocked;
    public bool FireWheelRune2Unlocked;
    public bool FireWheelRune3Unlocked;

    public bool LightningBoltRune1Unlocked;
    public bool LightningBoltRune2Unlocked;
    public bool LightningBoltRune3Unlocked;

    public bool OverchargeRune1Unlocked;
    public bool OverchargeRune2Unlocked;
    public bool OverchargeRune3Unlocked;

    public bool LightningRodRune1Unlocked;
    public bool LightningRodRune2Unlocked;
    public bool LightningRodRune3Unlocked;

    /// <summary>
    /// Passive runes are stored as ints rather than bools and start at 0.
    /// </summary>
    public int PartyTimeRune;
    public int MasterOfTheElementsRune;
    public int ConfluxOfElementsRune;
    public int DarkGraspRune;
    public int BloodPowerRune;
    public int ShadowScarRune;
    public int SoulPowerRune;
    public int SoulInfusionRune;
    public int ReduceRune;
    public int RecycleRune;
    public int ReuseRune;
    public int PoisonPoolRune;
    public int CorrosiveBiteRune;
    public int BrittleBonesRune;
    public int FrozenTotheBoneRune;
    public int VulnerableRune;
    public int SlipperyRune;
    public int ChillOfTheGraveRune;
    public int CombustionRune;
    public int CauterizeRune;
    public int FirePowerRune;
    public int GasolineRune;
    public int WillowWispRune;
    public int ConductivityRune;
    public int OverpowerRune;
    public int ChargeRune;
    public int AmplificationRune;
    public int ReactionRune;
    public int VaporizeRune;
    public int IceyHotRune;
    public int FrostFeverRune;
    public int BoilingBloodRune;
    public int SuperConductiveRune;
    public int ShadowFlameRune;
    public int VampiricLightningRune;
    public bool SpecialLoot;

    /// <summary>
    /// When the first GlobalData wakes, Instance is null, so this object is kept across scene loads
    /// and published. If a later scene contains another GlobalData, its Awake finds Instance
    /// already set to a different object and destroys the whole GameObject it sits on, along with
    /// any other components there. For example, with the menu scene's copy kept, loading a level
    /// that also places one leaves the menu's values in use and removes the level's copy. Destroy
    /// completes at the end of the frame, so the duplicate's other components may still run their
    /// own Awake or Start. DontDestroyOnLoad applies only to root GameObjects, so this object must
    /// sit at the root of its scene.
    /// </summary>
    private void Awake()
    {
        // Ensure that data isn't lost when going to different scenes
        if (Instance == null)
        {
            // If there's no instance, keep it with DontDestroyOnLoad
            DontDestroyOnLoad(gameObject);
            // Assigned only inside the null branch, so a duplicate never overwrites the reference
            // to the instance that is kept.
            Instance = this;
        }
        else if (Instance != this)
        {
            // If another instance exists, destroy the new one to maintain one instance
            Destroy(gameObject);
        }
    }
}
