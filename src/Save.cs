/*
 * Holds one snapshot of the player's progress as plain public fields with no logic. It covers
 * scene and wave, best scores per area and difficulty, character stats and upgrade levels, minion
 * counts, four selected spell slots, money, spell pages, summons, spell and rune unlock flags, and
 * integer rune levels. It is marked Serializable so a serializer can write and read it whole. With
 * name-based serializers such as Unity's JsonUtility the field names are the keys, so renaming or
 * retyping a field stops stored data from loading into it.
 */
using UnityEngine;

[System.Serializable]public class Save
{
	
	//Data for scene management
	public int currentScene;
	/// <summary>
	/// Matches GlobalData.DifficultyLevel, which SceneTransition.UpdateHighScore compares against
	/// GameManager.Difficulty values.
	/// </summary>
	public int DifficultyLevel;
	public int currentWave;

    //Data for Max Scores
    public int MaxNumberOfNekoWaffers;

    /// <summary>
    /// Twelve best scores, one per area and difficulty. SceneTransition.UpdateHighScore raises the
    /// GlobalData fields of the same names only when CurrentScore is strictly higher, and it counts
    /// each boss scene toward its area.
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

    //Level information
    public int CurrentScore;
    public int ManaIncrease;
	public int HealthIncrease;
	public int ManaRegen;
	public int AttackPower;
	public int DarkAttackPower;
	public int PoisonAttackPower;
	public int FireAttackPower;
	public int IceAttackPower;
	public int LightningAttackPower;
	public float CritChance;
	public float AttackSpeed;
	public float CooldownReduction;
	public float MinionDamage;
	public float DebuffDamage;
	public float Duration;
	public float Luck;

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

	public int WarriorMinionCount;
	public int ArcherMinionCount;
	public int MageMinionCount;
	public float ProjectileSize;

	public string SelectedSpellName1;
	/// <summary>
	/// Defaults to -1 rather than 0, so a fresh Save holds a value outside the zero-based range
	/// instead of the first index. Each of the four slots pairs a name, an index and a rune.
	/// </summary>
	public int SelectedSpellindex1 = -1;
	public int SelectedSpellRune1;

	public string SelectedSpellName2;
	public int SelectedSpellindex2 = -1;
	public int SelectedSpellRune2;

	public string SelectedSpellName3;
	public int SelectedSpellindex3 = -1;
	public int SelectedSpellRune3;

	public string SelectedSpellName4;
	public int SelectedSpellindex4 = -1;
	public int SelectedSpellRune4;

	/// <summary>
	/// Reroll spends GlobalData.Money at 10 × NumberOfRolls per roll.
	/// </summary>
	public int Money;

	//Spell books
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

	//Summons
	public int Selectedsummon1;
	public int Selectedsummon2;

	//Saved unlocked spells in the spell book - These are unlocked spells
	//Unique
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
	/// One unlock flag for each of the fifteen spells.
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
	public bool IcePrisonUnlocked;
	public bool FrostArmorUnlocked;
	public bool LightningBoltUnlocked;
	public bool OverChargeUnlocked;
	public bool LightningRodUnlocked;


	//////////////
	//New Runes//
	//////////////There will NEVER be any RuneIndex higher than 3
	public bool DarkCommandRune1Unlocked;
	public bool DarkCommandRune2Unlocked;
	public bool DarkCommandRune3Unlocked;

	public bool DrainLifeRune1Unlocked;
	public bool DrainLifeRune2Unlocked;
	public bool DrainLifeRune3Unlocked;

	public bool ShadowBoltRune1Unlocked;
	public bool ShadowBoltRune2Unlocked;
	public bool ShadowBoltRune3Unlocked;

	public bool PoisonNoveRune1Unlocked;
	public bool PoisonNoveRune2Unlocked;
	public bool PoisonNoveRune3Unlocked;

	public bool PoisonMistRune1Unlocked;
	public bool PoisonMistRune2Unlocked;
	public bool PoisonMistRune3Unlocked;

	public bool PoisonOozeRune1Unlocked;
	public bool PoisonOozeRune2Unlocked;
	public bool PoisonOozeRune3Unlocked;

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
	/// From here each rune is an int, so a level can be stored rather than an on/off flag.
	/// </summary>
	public int PartyTimeRune;
	
	public int MasterOfTheElementsRune;
	
	public int ConfluxOfElementsRune;

	public int DarkGraspRune;

	public int BloodPowerRune;

	public int ShadowScarRune;

	public int SoulPowerRune;

	/// <summary>
	/// Archer multiplies by GlobalData.SoulInfusionRune, so 0 turns its lifetime and damage bonus
	/// off and larger values scale the bonus up.
	/// </summary>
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

}
