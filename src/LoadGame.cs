/*
 * Restores a saved game. When the save file exists under Unity's persistent data path, it is read
 * with a BinaryFormatter whose nested binder admits only the Save type. Each field of that Save is
 * then copied onto the GlobalData.Instance singleton, and finally the scene held in the restored
 * currentScene is loaded. The copying finishes before the scene load starts, so the new scene
 * begins with GlobalData already restored. When no file exists the method only logs. When reading
 * fails, the exception leaves LoadGameData before GlobalData is touched.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class LoadGame : MonoBehaviour
{
    /// <summary>
    /// Takes nothing from the caller and returns nothing. All input comes from the save file, and
    /// all output goes to GlobalData.Instance and the scene manager. GlobalData.Instance must be
    /// non-null by the first copy line, since every line after the read dereferences it.
    /// </summary>
    public void LoadGameData()
    {
        // The path is built the same way here and in File.Open below, and both must change
        // together, or the existence check and the open would look at different files. A file
        // removed between the check and the open makes File.Open throw FileNotFoundException out
        // of this method.
        if (File.Exists(Application.persistentDataPath + "/gamesave.save"))
        {
            // A fresh formatter is made on each call, and its binder is set before Deserialize so
            // that it rules on every type name read from the stream.
            BinaryFormatter bf = new BinaryFormatter();
            // Only the Save class may come out of the file, so a replaced file builds no other type.
            bf.Binder = new SaveBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/gamesave.save", FileMode.Open);
            // Reads from the start of the newly opened file. If the binder refuses a type or the
            // bytes are not a valid stream, Deserialize throws SerializationException. Nothing
            // below then runs: GlobalData keeps its old values and no scene loads, while the using
            // declaration still releases the file. The cast to Save can only succeed on the root
            // object the binder let through.
            Save save = (Save)bf.Deserialize(file);
            // Closing here releases the file before the long copy and the scene load. The using
            // declaration's dispose at the end of the block then runs on an already closed stream,
            // which a FileStream tolerates.
            file.Close();

            // From here on, every field is copied one to one from save to GlobalData.Instance. A
            // field added to Save needs its own line here, or GlobalData keeps whatever value it
            // held before loading. currentScene is copied first but used only at the end, for the
            // log and the scene load.
            GlobalData.Instance.currentScene = save.currentScene;
            GlobalData.Instance.DifficultyLevel = save.DifficultyLevel;
            GlobalData.Instance.currentWave = save.currentWave;

            GlobalData.Instance.MaxNumberOfNekoWaffers = save.MaxNumberOfNekoWaffers;

            // Best scores come three per name, one each for easy, normal and hard, giving twelve
            // fields for the four names listed.
            GlobalData.Instance.MaxEasyDungeonScore = save.MaxEasyDungeonScore;
            GlobalData.Instance.MaxNormalDungeonScore = save.MaxNormalDungeonScore;
            GlobalData.Instance.MaxHardDungeonScore = save.MaxHardDungeonScore;

            GlobalData.Instance.MaxEasyForestScore = save.MaxEasyForestScore;
            GlobalData.Instance.MaxNormalForestScore = save.MaxNormalForestScore;
            GlobalData.Instance.MaxHardForestScore = save.MaxHardForestScore;

            GlobalData.Instance.MaxEasyLabratoryScore = save.MaxEasyLabratoryScore;
            GlobalData.Instance.MaxNormalLabratoryScore = save.MaxNormalLabratoryScore;
            GlobalData.Instance.MaxHardLabratoryScore = save.MaxHardLabratoryScore;

            GlobalData.Instance.MaxEasyBurntCastleScore = save.MaxEasyBurntCastleScore;
            GlobalData.Instance.MaxNormalBurntCastleScore = save.MaxNormalBurntCastleScore;
            GlobalData.Instance.MaxHardBurntCastleScore = save.MaxHardBurntCastleScore;

            // CurrentScore is restored apart from the best scores above, so a loaded game resumes
            // with the score it was saved with rather than any best.
            GlobalData.Instance.CurrentScore = save.CurrentScore;

            // Stat values and, further down, the upgrade level counters are restored as separate
            // fields. Nothing here recomputes a stat from its level, so both come back exactly as
            // saved even if they disagree.
            GlobalData.Instance.ManaIncrease = save.ManaIncrease;
            GlobalData.Instance.HealthIncrease = save.HealthIncrease;
            GlobalData.Instance.ManaRegen = save.ManaRegen;
            GlobalData.Instance.AttackPower = save.AttackPower;
            GlobalData.Instance.DarkAttackPower = save.DarkAttackPower;
            GlobalData.Instance.PoisonAttackPower = save.PoisonAttackPower;
            GlobalData.Instance.FireAttackPower = save.FireAttackPower;
            GlobalData.Instance.IceAttackPower = save.IceAttackPower;
            GlobalData.Instance.LightningAttackPower = save.LightningAttackPower;
            GlobalData.Instance.CritChance = save.CritChance;
            GlobalData.Instance.AttackSpeed = save.AttackSpeed;
            GlobalData.Instance.CooldownReduction = save.CooldownReduction;
            GlobalData.Instance.MinionDamage = save.MinionDamage;
            GlobalData.Instance.DebuffDamage = save.DebuffDamage;
            GlobalData.Instance.ProjectileSize = save.ProjectileSize;
            GlobalData.Instance.Duration = save.Duration;
            GlobalData.Instance.Luck = save.Luck;

            GlobalData.Instance.UpgradedHealthLevels = save.UpgradedHealthLevels;
            GlobalData.Instance.UpgradedManaLevels = save.UpgradedManaLevels;
            GlobalData.Instance.UpgradedManaRegenLevels = save.UpgradedManaRegenLevels;
            GlobalData.Instance.UpgradedAttackPowerLevels = save.UpgradedAttackPowerLevels;
            GlobalData.Instance.UpgradedDamageLevels = save.UpgradedDamageLevels;
            GlobalData.Instance.UpgradedMinionDamageLevels = save.UpgradedMinionDamageLevels;
            GlobalData.Instance.UpgradedDarkAttackPowerLevels = save.UpgradedDarkAttackPowerLevels;
            GlobalData.Instance.UpgradedPoisonAttackPowerLevels = save.UpgradedPoisonAttackPowerLevels;
            GlobalData.Instance.UpgradedFireAttackPowerLevels = save.UpgradedFireAttackPowerLevels;
            GlobalData.Instance.UpgradedIceAttackPowerLevels = save.UpgradedIceAttackPowerLevels;
            GlobalData.Instance.UpgradedLightningAttackPowerLevels = save.UpgradedLightningAttackPowerLevels;

            GlobalData.Instance.WarriorMinionCount = save.WarriorMinionCount;
            GlobalData.Instance.ArcherMinionCount = save.ArcherMinionCount;
            GlobalData.Instance.MageMinionCount = save.MageMinionCount;

            // Four spell slots, each restored as an index, a name and a rune. The three fields of
            // a slot are copied side by side, and nothing checks that they still agree with one
            // another.
            GlobalData.Instance.SelectedSpellindex1 = save.SelectedSpellindex1;
            GlobalData.Instance.SelectedSpellName1 = save.SelectedSpellName1;
            GlobalData.Instance.SelectedSpellRune1 = save.SelectedSpellRune1;

            GlobalData.Instance.SelectedSpellindex2 = save.SelectedSpellindex2;
            GlobalData.Instance.SelectedSpellName2 = save.SelectedSpellName2;
            GlobalData.Instance.SelectedSpellRune2 = save.SelectedSpellRune2;

            GlobalData.Instance.SelectedSpellindex3 = save.SelectedSpellindex3;
            GlobalData.Instance.SelectedSpellName3 = save.SelectedSpellName3;
            GlobalData.Instance.SelectedSpellRune3 = save.SelectedSpellRune3;

            GlobalData.Instance.SelectedSpellindex4 = save.SelectedSpellindex4;
            GlobalData.Instance.SelectedSpellName4 = save.SelectedSpellName4;
            GlobalData.Instance.SelectedSpellRune4 = save.SelectedSpellRune4;

            GlobalData.Instance.Money = save.Money;

            // Page counts come in five current and possible pairs, one per element. Each pair is
            // copied as is, with no check that the current count stays within the possible count.
            GlobalData.Instance.numberOfCurrentDarkPages = save.numberOfCurrentDarkPages;
            GlobalData.Instance.numberOfPossibleDarkPages = save.numberOfPossibleDarkPages;
            GlobalData.Instance.numberOfCurrentPoisonPages = save.numberOfCurrentPoisonPages;
            GlobalData.Instance.numberOfPossiblePoisonPages = save.numberOfPossiblePoisonPages;
            GlobalData.Instance.numberOfCurrentFirePages = save.numberOfCurrentFirePages;
            GlobalData.Instance.numberOfPossibleFirePages = save.numberOfPossibleFirePages;
            GlobalData.Instance.numberOfCurrentIcePages = save.numberOfCurrentIcePages;
            GlobalData.Instance.numberOfPossibleIcePages = save.numberOfPossibleIcePages;
            GlobalData.Instance.numberOfCurrentLightningPages = save.numberOfCurrentLightningPages;
            GlobalData.Instance.numberOfPossibleLightningPages = save.numberOfPossibleLightningPages;

            GlobalData.Instance.Selectedsummon1 = save.Selectedsummon1;
            GlobalData.Instance.Selectedsummon2 = save.Selectedsummon2;

            // Rune choices for fifteen spells, three per spell, make 45 fields grouped by element:
            // dark, poison, ice, fire, then lightning.
            GlobalData.Instance.DrainLifeRune1 = save.DrainLifeRune1;
            GlobalData.Instance.DrainLifeRune2 = save.DrainLifeRune2;
            GlobalData.Instance.DrainLifeRune3 = save.DrainLifeRune3;
            GlobalData.Instance.DarkCommandRune1 = save.DarkCommandRune1;
            GlobalData.Instance.DarkCommandRune2 = save.DarkCommandRune2;
            GlobalData.Instance.DarkCommandRune3 = save.DarkCommandRune3;
            GlobalData.Instance.ShadowBoltRune1 = save.ShadowBoltRune1;
            GlobalData.Instance.ShadowBoltRune2 = save.ShadowBoltRune2;
            GlobalData.Instance.ShadowBoltRune3 = save.ShadowBoltRune3;
            GlobalData.Instance.PoisonNovaRune1 = save.PoisonNovaRune1;
            GlobalData.Instance.PoisonNovaRune2 = save.PoisonNovaRune2;
            GlobalData.Instance.PoisonNovaRune3 = save.PoisonNovaRune3;
            GlobalData.Instance.PoisonMistRune1 = save.PoisonMistRune1;
            GlobalData.Instance.PoisonMistRune2 = save.PoisonMistRune2;
            GlobalData.Instance.PoisonMistRune3 = save.PoisonMistRune3;
            GlobalData.Instance.PoisonOozeRune1 = save.PoisonOozeRune1;
            GlobalData.Instance.PoisonOozeRune2 = save.PoisonOozeRune2;
            GlobalData.Instance.PoisonOozeRune3 = save.PoisonOozeRune3;
            GlobalData.Instance.RayOfFrostRune1 = save.RayOfFrostRune1;
            GlobalData.Instance.RayOfFrostRune2 = save.RayOfFrostRune2;
            GlobalData.Instance.RayOfFrostRune3 = save.RayOfFrostRune3;
            GlobalData.Instance.IcePrisonRune1 = save.IcePrisonRune1;
            GlobalData.Instance.IcePrisonRune2 = save.IcePrisonRune2;
            GlobalData.Instance.IcePrisonRune3 = save.IcePrisonRune3;
            GlobalData.Instance.FrostArmorRune1 = save.FrostArmorRune1;
            GlobalData.Instance.FrostArmorRune2 = save.FrostArmorRune2;
            GlobalData.Instance.FrostArmorRune3 = save.FrostArmorRune3;
            GlobalData.Instance.FlameSlashRune1 = save.FlameSlashRune1;
            GlobalData.Instance.FlameSlashRune2 = save.FlameSlashRune2;
            GlobalData.Instance.FlameSlashRune3 = save.FlameSlashRune3;
            GlobalData.Instance.FireballRune1 = save.FireballRune1;
            GlobalData.Instance.FireballRune2 = save.FireballRune2;
            GlobalData.Instance.FireballRune3 = save.FireballRune3;
            GlobalData.Instance.FireWheelRune1 = save.FireWheelRune1;
            GlobalData.Instance.FireWheelRune2 = save.FireWheelRune2;
            GlobalData.Instance.FireWheelRune3 = save.FireWheelRune3;
            GlobalData.Instance.LightningBoltRune1 = save.LightningBoltRune1;
            GlobalData.Instance.LightningBoltRune2 = save.LightningBoltRune2;
            GlobalData.Instance.LightningBoltRune3 = save.LightningBoltRune3;
            GlobalData.Instance.OverChargeRune1 = save.OverChargeRune1;
            GlobalData.Instance.OverChargeRune2 = save.OverChargeRune2;
            GlobalData.Instance.OverChargeRune3 = save.OverChargeRune3;
            GlobalData.Instance.LightningRodRune1 = save.LightningRodRune1;
            GlobalData.Instance.LightningRodRune2 = save.LightningRodRune2;
            GlobalData.Instance.LightningRodRune3 = save.LightningRodRune3;

            // Unlock flags for the same fifteen spells, but listed with fire before poison and
            // ice, unlike the rune block above. This matters only when comparing the two blocks
            // line by line.
            GlobalData.Instance.DrainLifeUnlocked = save.DrainLifeUnlocked;
            GlobalData.Instance.DarkCommandUnlocked = save.DarkCommandUnlocked;
            GlobalData.Instance.ShadowBoltUnlocked = save.ShadowBoltUnlocked;
            GlobalData.Instance.FireballUnlocked = save.FireballUnlocked;
            GlobalData.Instance.FlameSlashUnlocked = save.FlameSlashUnlocked;
            GlobalData.Instance.FireWheelUnlocked = save.FireWheelUnlocked;
            GlobalData.Instance.PoisonNovaUnlocked = save.PoisonNovaUnlocked;
            GlobalData.Instance.PoisonMistUnlocked = save.PoisonMistUnlocked;
            GlobalData.Instance.PoisonOozeUnlocked = save.PoisonOozeUnlocked;
            GlobalData.Instance.RayOfFrostUnlocked = save.RayOfFrostUnlocked;
            GlobalData.Instance.IcePrisonUnlocked = save.IcePrisonUnlocked;
            GlobalData.Instance.FrostArmorUnlocked = save.FrostArmorUnlocked;
            GlobalData.Instance.LightningBoltUnlocked = save.LightningBoltUnlocked;
            GlobalData.Instance.OverChargeUnlocked = save.OverChargeUnlocked;
            GlobalData.Instance.LightningRodUnlocked = save.LightningRodUnlocked;

            // Per-rune unlock flags, three per spell and 45 in all. Here DarkCommand comes before
            // DrainLife, the reverse of the blocks above.
            GlobalData.Instance.DarkCommandRune1Unlocked = save.DarkCommandRune1Unlocked;
            GlobalData.Instance.DarkCommandRune2Unlocked = save.DarkCommandRune2Unlocked;
            GlobalData.Instance.DarkCommandRune3Unlocked = save.DarkCommandRune3Unlocked;
            GlobalData.Instance.DrainLifeRune1Unlocked = save.DrainLifeRune1Unlocked;
            GlobalData.Instance.DrainLifeRune2Unlocked = save.DrainLifeRune2Unlocked;
            GlobalData.Instance.DrainLifeRune3Unlocked = save.DrainLifeRune3Unlocked;
            GlobalData.Instance.ShadowBoltRune1Unlocked = save.ShadowBoltRune1Unlocked;
            GlobalData.Instance.ShadowBoltRune2Unlocked = save.ShadowBoltRune2Unlocked;
            GlobalData.Instance.ShadowBoltRune3Unlocked = save.ShadowBoltRune3Unlocked;
            // On these three lines the Save side is spelled PoisonNoveRune while the GlobalData
            // side is PoisonNovaRune. Renaming either field means updating the matching side here
            // by hand.
            GlobalData.Instance.PoisonNovaRune1Unlocked = save.PoisonNoveRune1Unlocked;
            GlobalData.Instance.PoisonNovaRune2Unlocked = save.PoisonNoveRune2Unlocked;
            GlobalData.Instance.PoisonNovaRune3Unlocked = save.PoisonNoveRune3Unlocked;
            GlobalData.Instance.PoisonMistRune1Unlocked = save.PoisonMistRune1Unlocked;
            GlobalData.Instance.PoisonMistRune2Unlocked = save.PoisonMistRune2Unlocked;
            GlobalData.Instance.PoisonMistRune3Unlocked = save.PoisonMistRune3Unlocked;
            GlobalData.Instance.PoisonOozeRune1Unlocked = save.PoisonOozeRune1Unlocked;
            GlobalData.Instance.PoisonOozeRune2Unlocked = save.PoisonOozeRune2Unlocked;
            GlobalData.Instance.PoisonOozeRune3Unlocked = save.PoisonOozeRune3Unlocked;
            GlobalData.Instance.RayOfFrostRune1Unlocked = save.RayOfFrostRune1Unlocked;
            GlobalData.Instance.RayOfFrostRune2Unlocked = save.RayOfFrostRune2Unlocked;
            GlobalData.Instance.RayOfFrostRune3Unlocked = save.RayOfFrostRune3Unlocked;
            GlobalData.Instance.IcePrisonRune1Unlocked = save.IcePrisonRune1Unlocked;
            GlobalData.Instance.IcePrisonRune2Unlocked = save.IcePrisonRune2Unlocked;
            GlobalData.Instance.IcePrisonRune3Unlocked = save.IcePrisonRune3Unlocked;
            GlobalData.Instance.FrostArmorRune1Unlocked = save.FrostArmorRune1Unlocked;
            GlobalData.Instance.FrostArmorRune2Unlocked = save.FrostArmorRune2Unlocked;
            GlobalData.Instance.FrostArmorRune3Unlocked = save.FrostArmorRune3Unlocked;
            GlobalData.Instance.FlameSlashRune1Unlocked = save.FlameSlashRune1Unlocked;
            GlobalData.Instance.FlameSlashRune2Unlocked = save.FlameSlashRune2Unlocked;
            GlobalData.Instance.FlameSlashRune3Unlocked = save.FlameSlashRune3Unlocked;
            GlobalData.Instance.FireballRune1Unlocked = save.FireballRune1Unlocked;
            GlobalData.Instance.FireballRune2Unlocked = save.FireballRune2Unlocked;
            GlobalData.Instance.FireballRune3Unlocked = save.FireballRune3Unlocked;
            GlobalData.Instance.FireWheelRune1Unlocked = save.FireWheelRune1Unlocked;
            GlobalData.Instance.FireWheelRune2Unlocked = save.FireWheelRune2Unlocked;
            GlobalData.Instance.FireWheelRune3Unlocked = save.FireWheelRune3Unlocked;
            GlobalData.Instance.LightningBoltRune1Unlocked = save.LightningBoltRune1Unlocked;
            GlobalData.Instance.LightningBoltRune2Unlocked = save.LightningBoltRune2Unlocked;
            GlobalData.Instance.LightningBoltRune3Unlocked = save.LightningBoltRune3Unlocked;
            // These three lines spell Overcharge with a lower-case c, unlike OverChargeRune1 and
            // OverChargeUnlocked above, so a search for one spelling misses the other.
            GlobalData.Instance.OverchargeRune1Unlocked = save.OverchargeRune1Unlocked;
            GlobalData.Instance.OverchargeRune2Unlocked = save.OverchargeRune2Unlocked;
            GlobalData.Instance.OverchargeRune3Unlocked = save.OverchargeRune3Unlocked;
            GlobalData.Instance.LightningRodRune1Unlocked = save.LightningRodRune1Unlocked;
            GlobalData.Instance.LightningRodRune2Unlocked = save.LightningRodRune2Unlocked;
            GlobalData.Instance.LightningRodRune3Unlocked = save.LightningRodRune3Unlocked;

            // Single runes with no per-spell number follow: eight in this group and 27 in the
            // next. Each is copied like every other field.
            GlobalData.Instance.PartyTimeRune = save.PartyTimeRune;
            GlobalData.Instance.MasterOfTheElementsRune = save.MasterOfTheElementsRune;
            GlobalData.Instance.ConfluxOfElementsRune = save.ConfluxOfElementsRune;
            GlobalData.Instance.DarkGraspRune = save.DarkGraspRune;
            GlobalData.Instance.BloodPowerRune = save.BloodPowerRune;
            GlobalData.Instance.ShadowScarRune = save.ShadowScarRune;
            GlobalData.Instance.SoulPowerRune = save.SoulPowerRune;
            GlobalData.Instance.SoulInfusionRune = save.SoulInfusionRune;

            GlobalData.Instance.ReduceRune = save.ReduceRune;
            GlobalData.Instance.RecycleRune = save.RecycleRune;
            GlobalData.Instance.ReuseRune = save.ReuseRune;
            GlobalData.Instance.PoisonPoolRune = save.PoisonPoolRune;
            GlobalData.Instance.CorrosiveBiteRune = save.CorrosiveBiteRune;
            GlobalData.Instance.BrittleBonesRune = save.BrittleBonesRune;
            GlobalData.Instance.FrozenTotheBoneRune = save.FrozenTotheBoneRune;
            GlobalData.Instance.VulnerableRune = save.VulnerableRune;
            GlobalData.Instance.SlipperyRune = save.SlipperyRune;
            GlobalData.Instance.ChillOfTheGraveRune = save.ChillOfTheGraveRune;
            GlobalData.Instance.CombustionRune = save.CombustionRune;
            GlobalData.Instance.CauterizeRune = save.CauterizeRune;
            GlobalData.Instance.FirePowerRune = save.FirePowerRune;
            GlobalData.Instance.GasolineRune = save.GasolineRune;
            GlobalData.Instance.WillowWispRune = save.WillowWispRune;
            GlobalData.Instance.ConductivityRune = save.ConductivityRune;
            GlobalData.Instance.OverpowerRune = save.OverpowerRune;
            GlobalData.Instance.ChargeRune = save.ChargeRune;
            GlobalData.Instance.AmplificationRune = save.AmplificationRune;
            GlobalData.Instance.ReactionRune = save.ReactionRune;
            GlobalData.Instance.VaporizeRune = save.VaporizeRune;
            GlobalData.Instance.IceyHotRune = save.IceyHotRune;
            GlobalData.Instance.FrostFeverRune = save.FrostFeverRune;
            GlobalData.Instance.BoilingBloodRune = save.BoilingBloodRune;
            GlobalData.Instance.SuperConductiveRune = save.SuperConductiveRune;
            GlobalData.Instance.ShadowFlameRune = save.ShadowFlameRune;
            GlobalData.Instance.VampiricLightningRune = save.VampiricLightningRune;

            // Logs after the copy, so the message shows the scene value that is about to be
            // loaded.
            Debug.Log("Game Loaded " + GlobalData.Instance.currentScene);

            // Runs last, so every GlobalData field above is already set when the scene switch
            // begins. It takes whatever value currentScene holds. An entry not in the build
            // settings makes Unity log an error and load nothing.
            SceneManager.LoadScene(GlobalData.Instance.currentScene);
        }
        else
        {
            // With no file, GlobalData and the current scene stay as they are. The caller gets no
            // return value to tell this case apart, only this log line.
            Debug.Log("No game saved!");
        }
    }

    /// <summary>Resolves the one class a save file holds, Save, and refuses any other type.</summary>
    class SaveBinder : SerializationBinder
    {
        /// <summary>
        /// The formatter calls this for each type name it reads. The assembly name is ignored, so a
        /// Save written under a different assembly name still resolves to this build's Save.
        /// </summary>
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            // Compares against the namespace-qualified name from typeof(Save).FullName, which for
            // a class in no namespace is just the class name. The == comparison on strings is
            // ordinal and case-sensitive.
            if (typeName == typeof(Save).FullName)
                return typeof(Save);
            // Throwing, instead of returning null and letting the formatter resolve the type
            // itself, stops deserialization outright. Nothing in LoadGameData catches the
            // exception, so it propagates to its caller with the refused type name in the message.
            throw new SerializationException("Not a save file: " + typeName);
        }
    }
}
