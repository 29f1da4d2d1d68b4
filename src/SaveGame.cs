/*
 * Saves the player's progress by taking a snapshot of GlobalData into a Save object and writing it
 * to one fixed file. Stats, upgrade levels, spell slots, pages, runes and unlock flags are all
 * stored. Each field is copied from GlobalData.Instance, so that instance must exist before
 * SaveGameData is called, or the first read throws. Serialization happens in the same call, so the
 * file holds GlobalData exactly as it stood at that moment.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Writes the progress held in GlobalData to the save file that LoadGame reads back, field for
/// field under the same names.
/// </summary>
public class SaveGame : MonoBehaviour
{
    /// <summary>
    /// Builds a Save, copies every progress field from GlobalData into it, serializes it with
    /// BinaryFormatter and overwrites the save file. It returns nothing and reports only through
    /// the log line at the end.
    /// </summary>
    public void SaveGameData()
    {
        // A new Save is made on each call, so any Save field not assigned below is written with
        // its default value.
        Save save = new Save();

        // currentScene is also the number printed by the log line after the write.
        save.currentScene = GlobalData.Instance.currentScene;
        save.DifficultyLevel = GlobalData.Instance.DifficultyLevel;
        save.currentWave = GlobalData.Instance.currentWave;

        save.MaxNumberOfNekoWaffers = GlobalData.Instance.MaxNumberOfNekoWaffers;

        // Best scores are kept per map and per difficulty: four maps times Easy, Normal and Hard
        // makes twelve fields, each copied on its own line.
        save.MaxEasyDungeonScore = GlobalData.Instance.MaxEasyDungeonScore;
        save.MaxNormalDungeonScore = GlobalData.Instance.MaxNormalDungeonScore;
        save.MaxHardDungeonScore = GlobalData.Instance.MaxHardDungeonScore;

        save.MaxEasyForestScore = GlobalData.Instance.MaxEasyForestScore;
        save.MaxNormalForestScore = GlobalData.Instance.MaxNormalForestScore;
        save.MaxHardForestScore = GlobalData.Instance.MaxHardForestScore;

        save.MaxEasyLabratoryScore = GlobalData.Instance.MaxEasyLabratoryScore;
        save.MaxNormalLabratoryScore = GlobalData.Instance.MaxNormalLabratoryScore;
        save.MaxHardLabratoryScore = GlobalData.Instance.MaxHardLabratoryScore;

        save.MaxEasyBurntCastleScore = GlobalData.Instance.MaxEasyBurntCastleScore;
        save.MaxNormalBurntCastleScore = GlobalData.Instance.MaxNormalBurntCastleScore;
        save.MaxHardBurntCastleScore = GlobalData.Instance.MaxHardBurntCastleScore;

        // The score of the run in progress is stored apart from the per-map bests above.
        save.CurrentScore = GlobalData.Instance.CurrentScore;

        // These stats feed the spells' constructors. DarkCommandSpell and DrainLifeSpell, for
        // example, read AttackSpeed for cooldowns, DarkAttackPower and AttackPower for mana cost,
        // and Duration for debuff lengths.
        save.ManaIncrease = GlobalData.Instance.ManaIncrease;
        save.HealthIncrease = GlobalData.Instance.HealthIncrease;
        save.ManaRegen = GlobalData.Instance.ManaRegen;
        save.AttackPower = GlobalData.Instance.AttackPower;
        save.DarkAttackPower = GlobalData.Instance.DarkAttackPower;
        save.PoisonAttackPower = GlobalData.Instance.PoisonAttackPower;
        save.FireAttackPower = GlobalData.Instance.FireAttackPower;
        save.IceAttackPower = GlobalData.Instance.IceAttackPower;
        save.LightningAttackPower = GlobalData.Instance.LightningAttackPower;
        save.CritChance = GlobalData.Instance.CritChance;
        save.AttackSpeed = GlobalData.Instance.AttackSpeed;
        save.CooldownReduction = GlobalData.Instance.CooldownReduction;
        save.MinionDamage = GlobalData.Instance.MinionDamage;
        save.DebuffDamage = GlobalData.Instance.DebuffDamage;
        save.ProjectileSize = GlobalData.Instance.ProjectileSize;
        save.Duration = GlobalData.Instance.Duration;
        save.Luck = GlobalData.Instance.Luck;

        // The count of upgrade levels bought for each stat is stored beside the stat values
        // themselves.
        save.UpgradedHealthLevels = GlobalData.Instance.UpgradedHealthLevels;
        save.UpgradedManaLevels = GlobalData.Instance.UpgradedManaLevels;
        save.UpgradedManaRegenLevels = GlobalData.Instance.UpgradedManaRegenLevels;
        save.UpgradedAttackPowerLevels = GlobalData.Instance.UpgradedAttackPowerLevels;
        save.UpgradedDamageLevels = GlobalData.Instance.UpgradedDamageLevels;
        save.UpgradedMinionDamageLevels = GlobalData.Instance.UpgradedMinionDamageLevels;
        save.UpgradedDarkAttackPowerLevels = GlobalData.Instance.UpgradedDarkAttackPowerLevels;
        save.UpgradedPoisonAttackPowerLevels = GlobalData.Instance.UpgradedPoisonAttackPowerLevels;
        save.UpgradedFireAttackPowerLevels = GlobalData.Instance.UpgradedFireAttackPowerLevels;
        save.UpgradedIceAttackPowerLevels = GlobalData.Instance.UpgradedIceAttackPowerLevels;
        save.UpgradedLightningAttackPowerLevels = GlobalData.Instance.UpgradedLightningAttackPowerLevels;

        // Minion counts are stored per class: warrior, archer and mage.
        save.WarriorMinionCount = GlobalData.Instance.WarriorMinionCount;
        save.ArcherMinionCount = GlobalData.Instance.ArcherMinionCount;
        save.MageMinionCount = GlobalData.Instance.MageMinionCount;

        // Each of the four spell slots stores an index, a name and a rune together. A slot added
        // to GlobalData needs all three copied here.
        save.SelectedSpellindex1 = GlobalData.Instance.SelectedSpellindex1;
        save.SelectedSpellName1 = GlobalData.Instance.SelectedSpellName1;
        save.SelectedSpellRune1 = GlobalData.Instance.SelectedSpellRune1;

        save.SelectedSpellindex2 = GlobalData.Instance.SelectedSpellindex2;
        save.SelectedSpellName2 = GlobalData.Instance.SelectedSpellName2;
        save.SelectedSpellRune2 = GlobalData.Instance.SelectedSpellRune2;

        save.SelectedSpellindex3 = GlobalData.Instance.SelectedSpellindex3;
        save.SelectedSpellName3 = GlobalData.Instance.SelectedSpellName3;
        save.SelectedSpellRune3 = GlobalData.Instance.SelectedSpellRune3;

        save.SelectedSpellindex4 = GlobalData.Instance.SelectedSpellindex4;
        save.SelectedSpellName4 = GlobalData.Instance.SelectedSpellName4;
        save.SelectedSpellRune4 = GlobalData.Instance.SelectedSpellRune4;

        save.Money = GlobalData.Instance.Money;

        // Pages come as a current and a possible count for each of the five elements, matching the
        // five page counters the shop builds.
        save.numberOfCurrentDarkPages = GlobalData.Instance.numberOfCurrentDarkPages;
        save.numberOfPossibleDarkPages = GlobalData.Instance.numberOfPossibleDarkPages;
        save.numberOfCurrentPoisonPages = GlobalData.Instance.numberOfCurrentPoisonPages;
        save.numberOfPossiblePoisonPages = GlobalData.Instance.numberOfPossiblePoisonPages;
        save.numberOfCurrentFirePages = GlobalData.Instance.numberOfCurrentFirePages;
        save.numberOfPossibleFirePages = GlobalData.Instance.numberOfPossibleFirePages;
        save.numberOfCurrentIcePages = GlobalData.Instance.numberOfCurrentIcePages;
        save.numberOfPossibleIcePages = GlobalData.Instance.numberOfPossibleIcePages;
        save.numberOfCurrentLightningPages = GlobalData.Instance.numberOfCurrentLightningPages;
        save.numberOfPossibleLightningPages = GlobalData.Instance.numberOfPossibleLightningPages;

        save.Selectedsummon1 = GlobalData.Instance.Selectedsummon1;
        save.Selectedsummon2 = GlobalData.Instance.Selectedsummon2;

        // Rune flags for fifteen spells, three for each spell, 45 in all. They are the flags that
        // CastSpell and the constructors test, such as DarkCommandRune1 for Shadow Scar and
        // DrainLifeRune1 for the aura.
        save.DrainLifeRune1 = GlobalData.Instance.DrainLifeRune1;
        save.DrainLifeRune2 = GlobalData.Instance.DrainLifeRune2;
        save.DrainLifeRune3 = GlobalData.Instance.DrainLifeRune3;
        save.DarkCommandRune1 = GlobalData.Instance.DarkCommandRune1;
        save.DarkCommandRune2 = GlobalData.Instance.DarkCommandRune2;
        save.DarkCommandRune3 = GlobalData.Instance.DarkCommandRune3;
        save.ShadowBoltRune1 = GlobalData.Instance.ShadowBoltRune1;
        save.ShadowBoltRune2 = GlobalData.Instance.ShadowBoltRune2;
        save.ShadowBoltRune3 = GlobalData.Instance.ShadowBoltRune3;
        save.PoisonNovaRune1 = GlobalData.Instance.PoisonNovaRune1;
        save.PoisonNovaRune2 = GlobalData.Instance.PoisonNovaRune2;
        save.PoisonNovaRune3 = GlobalData.Instance.PoisonNovaRune3;
        save.PoisonMistRune1 = GlobalData.Instance.PoisonMistRune1;
        save.PoisonMistRune2 = GlobalData.Instance.PoisonMistRune2;
        save.PoisonMistRune3 = GlobalData.Instance.PoisonMistRune3;
        save.PoisonOozeRune1 = GlobalData.Instance.PoisonOozeRune1;
        save.PoisonOozeRune2 = GlobalData.Instance.PoisonOozeRune2;
        save.PoisonOozeRune3 = GlobalData.Instance.PoisonOozeRune3;
        save.RayOfFrostRune1 = GlobalData.Instance.RayOfFrostRune1;
        save.RayOfFrostRune2 = GlobalData.Instance.RayOfFrostRune2;
        save.RayOfFrostRune3 = GlobalData.Instance.RayOfFrostRune3;
        save.IcePrisonRune1 = GlobalData.Instance.IcePrisonRune1;
        save.IcePrisonRune2 = GlobalData.Instance.IcePrisonRune2;
        save.IcePrisonRune3 = GlobalData.Instance.IcePrisonRune3;
        save.FrostArmorRune1 = GlobalData.Instance.FrostArmorRune1;
        save.FrostArmorRune2 = GlobalData.Instance.FrostArmorRune2;
        save.FrostArmorRune3 = GlobalData.Instance.FrostArmorRune3;
        save.FlameSlashRune1 = GlobalData.Instance.FlameSlashRune1;
        save.FlameSlashRune2 = GlobalData.Instance.FlameSlashRune2;
        save.FlameSlashRune3 = GlobalData.Instance.FlameSlashRune3;
        save.FireballRune1 = GlobalData.Instance.FireballRune1;
        save.FireballRune2 = GlobalData.Instance.FireballRune2;
        save.FireballRune3 = GlobalData.Instance.FireballRune3;
        save.FireWheelRune1 = GlobalData.Instance.FireWheelRune1;
        save.FireWheelRune2 = GlobalData.Instance.FireWheelRune2;
        save.FireWheelRune3 = GlobalData.Instance.FireWheelRune3;
        save.LightningBoltRune1 = GlobalData.Instance.LightningBoltRune1;
        save.LightningBoltRune2 = GlobalData.Instance.LightningBoltRune2;
        save.LightningBoltRune3 = GlobalData.Instance.LightningBoltRune3;
        save.OverChargeRune1 = GlobalData.Instance.OverChargeRune1;
        save.OverChargeRune2 = GlobalData.Instance.OverChargeRune2;
        save.OverChargeRune3 = GlobalData.Instance.OverChargeRune3;
        save.LightningRodRune1 = GlobalData.Instance.LightningRodRune1;
        save.LightningRodRune2 = GlobalData.Instance.LightningRodRune2;
        save.LightningRodRune3 = GlobalData.Instance.LightningRodRune3;

        // One unlock flag per spell, for the same fifteen spells as the rune flags above.
        save.DrainLifeUnlocked = GlobalData.Instance.DrainLifeUnlocked;
        save.DarkCommandUnlocked = GlobalData.Instance.DarkCommandUnlocked;
        save.ShadowBoltUnlocked = GlobalData.Instance.ShadowBoltUnlocked;
        save.FireballUnlocked = GlobalData.Instance.FireballUnlocked;
        save.FlameSlashUnlocked = GlobalData.Instance.FlameSlashUnlocked;
        save.FireWheelUnlocked = GlobalData.Instance.FireWheelUnlocked;
        save.PoisonNovaUnlocked = GlobalData.Instance.PoisonNovaUnlocked;
        save.PoisonMistUnlocked = GlobalData.Instance.PoisonMistUnlocked;
        save.PoisonOozeUnlocked = GlobalData.Instance.PoisonOozeUnlocked;
        save.RayOfFrostUnlocked = GlobalData.Instance.RayOfFrostUnlocked;
        save.IcePrisonUnlocked = GlobalData.Instance.IcePrisonUnlocked;
        save.FrostArmorUnlocked = GlobalData.Instance.FrostArmorUnlocked;
        save.LightningBoltUnlocked = GlobalData.Instance.LightningBoltUnlocked;
        save.OverChargeUnlocked = GlobalData.Instance.OverChargeUnlocked;
        save.LightningRodUnlocked = GlobalData.Instance.LightningRodUnlocked;

        // Per-rune unlock flags. The spell constructors copy these into Rune1Unlocked to
        // Rune3Unlocked.
        save.DarkCommandRune1Unlocked = GlobalData.Instance.DarkCommandRune1Unlocked;
        save.DarkCommandRune2Unlocked = GlobalData.Instance.DarkCommandRune2Unlocked;
        save.DarkCommandRune3Unlocked = GlobalData.Instance.DarkCommandRune3Unlocked;
        save.DrainLifeRune1Unlocked = GlobalData.Instance.DrainLifeRune1Unlocked;
        save.DrainLifeRune2Unlocked = GlobalData.Instance.DrainLifeRune2Unlocked;
        save.DrainLifeRune3Unlocked = GlobalData.Instance.DrainLifeRune3Unlocked;
        save.ShadowBoltRune1Unlocked = GlobalData.Instance.ShadowBoltRune1Unlocked;
        save.ShadowBoltRune2Unlocked = GlobalData.Instance.ShadowBoltRune2Unlocked;
        save.ShadowBoltRune3Unlocked = GlobalData.Instance.ShadowBoltRune3Unlocked;
        // The Save fields here are spelled PoisonNove while the GlobalData fields are spelled
        // PoisonNova, so these lines alone pair them.
        save.PoisonNoveRune1Unlocked = GlobalData.Instance.PoisonNovaRune1Unlocked;
        save.PoisonNoveRune2Unlocked = GlobalData.Instance.PoisonNovaRune2Unlocked;
        save.PoisonNoveRune3Unlocked = GlobalData.Instance.PoisonNovaRune3Unlocked;
        save.PoisonMistRune1Unlocked = GlobalData.Instance.PoisonMistRune1Unlocked;
        save.PoisonMistRune2Unlocked = GlobalData.Instance.PoisonMistRune2Unlocked;
        save.PoisonMistRune3Unlocked = GlobalData.Instance.PoisonMistRune3Unlocked;
        save.PoisonOozeRune1Unlocked = GlobalData.Instance.PoisonOozeRune1Unlocked;
        save.PoisonOozeRune2Unlocked = GlobalData.Instance.PoisonOozeRune2Unlocked;
        save.PoisonOozeRune3Unlocked = GlobalData.Instance.PoisonOozeRune3Unlocked;
        save.RayOfFrostRune1Unlocked = GlobalData.Instance.RayOfFrostRune1Unlocked;
        save.RayOfFrostRune2Unlocked = GlobalData.Instance.RayOfFrostRune2Unlocked;
        save.RayOfFrostRune3Unlocked = GlobalData.Instance.RayOfFrostRune3Unlocked;
        save.IcePrisonRune1Unlocked = GlobalData.Instance.IcePrisonRune1Unlocked;
        save.IcePrisonRune2Unlocked = GlobalData.Instance.IcePrisonRune2Unlocked;
        save.IcePrisonRune3Unlocked = GlobalData.Instance.IcePrisonRune3Unlocked;
        save.FrostArmorRune1Unlocked = GlobalData.Instance.FrostArmorRune1Unlocked;
        save.FrostArmorRune2Unlocked = GlobalData.Instance.FrostArmorRune2Unlocked;
        save.FrostArmorRune3Unlocked = GlobalData.Instance.FrostArmorRune3Unlocked;
        save.FlameSlashRune1Unlocked = GlobalData.Instance.FlameSlashRune1Unlocked;
        save.FlameSlashRune2Unlocked = GlobalData.Instance.FlameSlashRune2Unlocked;
        save.FlameSlashRune3Unlocked = GlobalData.Instance.FlameSlashRune3Unlocked;
        save.FireballRune1Unlocked = GlobalData.Instance.FireballRune1Unlocked;
        save.FireballRune2Unlocked = GlobalData.Instance.FireballRune2Unlocked;
        save.FireballRune3Unlocked = GlobalData.Instance.FireballRune3Unlocked;
        save.FireWheelRune1Unlocked = GlobalData.Instance.FireWheelRune1Unlocked;
        save.FireWheelRune2Unlocked = GlobalData.Instance.FireWheelRune2Unlocked;
        save.FireWheelRune3Unlocked = GlobalData.Instance.FireWheelRune3Unlocked;
        save.LightningBoltRune1Unlocked = GlobalData.Instance.LightningBoltRune1Unlocked;
        save.LightningBoltRune2Unlocked = GlobalData.Instance.LightningBoltRune2Unlocked;
        save.LightningBoltRune3Unlocked = GlobalData.Instance.LightningBoltRune3Unlocked;
        // The unlock flags use a lower-case c in Overcharge on both sides, unlike the
        // OverChargeRune fields above.
        save.OverchargeRune1Unlocked = GlobalData.Instance.OverchargeRune1Unlocked;
        save.OverchargeRune2Unlocked = GlobalData.Instance.OverchargeRune2Unlocked;
        save.OverchargeRune3Unlocked = GlobalData.Instance.OverchargeRune3Unlocked;
        save.LightningRodRune1Unlocked = GlobalData.Instance.LightningRodRune1Unlocked;
        save.LightningRodRune2Unlocked = GlobalData.Instance.LightningRodRune2Unlocked;
        save.LightningRodRune3Unlocked = GlobalData.Instance.LightningRodRune3Unlocked;

        // Passive runes not tied to one spell. Both shown spells test MasterOfTheElementsRune with
        // > 0 when cast, so its stored value is a number, not a flag.
        save.PartyTimeRune = GlobalData.Instance.PartyTimeRune;
        save.MasterOfTheElementsRune = GlobalData.Instance.MasterOfTheElementsRune;
        save.ConfluxOfElementsRune = GlobalData.Instance.ConfluxOfElementsRune;
        save.DarkGraspRune = GlobalData.Instance.DarkGraspRune;
        save.BloodPowerRune = GlobalData.Instance.BloodPowerRune;
        save.ShadowScarRune = GlobalData.Instance.ShadowScarRune;
        save.SoulPowerRune = GlobalData.Instance.SoulPowerRune;
        save.SoulInfusionRune = GlobalData.Instance.SoulInfusionRune;

        // A second group of passive runes, copied the same way.
        save.ReduceRune = GlobalData.Instance.ReduceRune;
        save.RecycleRune = GlobalData.Instance.RecycleRune;
        save.ReuseRune = GlobalData.Instance.ReuseRune;
        save.PoisonPoolRune = GlobalData.Instance.PoisonPoolRune;
        save.CorrosiveBiteRune = GlobalData.Instance.CorrosiveBiteRune;
        save.BrittleBonesRune = GlobalData.Instance.BrittleBonesRune;
        save.FrozenTotheBoneRune = GlobalData.Instance.FrozenTotheBoneRune;
        save.VulnerableRune = GlobalData.Instance.VulnerableRune;
        save.SlipperyRune = GlobalData.Instance.SlipperyRune;
        save.ChillOfTheGraveRune = GlobalData.Instance.ChillOfTheGraveRune;
        save.CombustionRune = GlobalData.Instance.CombustionRune;
        save.CauterizeRune = GlobalData.Instance.CauterizeRune;
        save.FirePowerRune = GlobalData.Instance.FirePowerRune;
        save.GasolineRune = GlobalData.Instance.GasolineRune;
        save.WillowWispRune = GlobalData.Instance.WillowWispRune;
        save.ConductivityRune = GlobalData.Instance.ConductivityRune;
        save.OverpowerRune = GlobalData.Instance.OverpowerRune;
        save.ChargeRune = GlobalData.Instance.ChargeRune;
        save.AmplificationRune = GlobalData.Instance.AmplificationRune;
        save.ReactionRune = GlobalData.Instance.ReactionRune;
        save.VaporizeRune = GlobalData.Instance.VaporizeRune;
        save.IceyHotRune = GlobalData.Instance.IceyHotRune;
        save.FrostFeverRune = GlobalData.Instance.FrostFeverRune;
        save.BoilingBloodRune = GlobalData.Instance.BoilingBloodRune;
        save.SuperConductiveRune = GlobalData.Instance.SuperConductiveRune;
        save.ShadowFlameRune = GlobalData.Instance.ShadowFlameRune;
        save.VampiricLightningRune = GlobalData.Instance.VampiricLightningRune;

        // BinaryFormatter writes the object graph by type and field name, so Save and every type
        // it holds must be marked serializable, or Serialize throws.
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create replaces any earlier file at this path in Unity's persistent data folder, so
        // every call overwrites the single save.
        FileStream file = File.Create(Application.persistentDataPath + "/gamesave.save");
        bf.Serialize(file, save);
        // Closing the stream flushes the written bytes and releases the file handle.
        file.Close();

        // The log shows which scene number was stored.
        Debug.Log("Game Saved " + save.currentScene);
    }
}
