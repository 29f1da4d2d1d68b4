/*
 * Drives the title screen: its button handlers swap which menu panel is active, hand off to a
 * LoadGame component, quit, or start a new game. The panels are plain GameObjects assigned in the
 * Inspector. Each Show method hides mainMenu before turning its own panel on, and the matching
 * Close method does the reverse, so after either call only one of the pair is visible.
 * NewGameButton writes fresh values into the shared GlobalData singleton and then loads the
 * mission select scene, so values that other scripts read there, such as minion counts,
 * PartyTimeRune and the wafer cap, come from that reset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{

    /// <summary>
    /// Root panel of the title screen; every Show method turns it off and every Close method turns
    /// it back on.
    /// </summary>
    [SerializeField] private GameObject mainMenu;
    [SerializeField] private GameObject optionsMenu;
    [SerializeField] private GameObject creditsMenu;
    /// <summary>
    /// Panel opened by Play. It and the other panel fields are used by the Show and Close methods
    /// without a null check, so each must be assigned in the Inspector.
    /// </summary>
    [SerializeField] private GameObject StoryMenu;
    /// <summary>
    /// Read only by LoadGame, which needs a LoadGame component on this object.
    /// </summary>
    [SerializeField] private GameObject Load;
    /// <summary>
    /// Confirmation panel for a new game; NewGameButton never closes it and loads another scene
    /// instead.
    /// </summary>
    [SerializeField] private GameObject ResetDataMenu;

    // Start is called before the first frame update
    void Start()
    {   
        
    }

    public void LoadGame()
    {
        // GetComponent returns null when Load has no LoadGame component, and this call then throws
        // NullReferenceException; what loading does is decided inside LoadGameData.
        Load.GetComponent<LoadGame>().LoadGameData();
    }

    /// <summary>
    /// Options, Credits and Play each only forward to the matching Show method, so panel behaviour
    /// is changed in those methods rather than here.
    /// </summary>
    public void Options()
    {
        ShowOptionsMenu();
    }

    public void Credits()
    {
        ShowCreditsMenu();
    }

    public void Play()
    {
        ShowStoryMenu();
    }

    public void Arena()
    {
    }

    public void Quit()
    {
        // Application.Quit closes a built player; inside the Unity editor it has no effect.
        Application.Quit();
    }

    public void ResumeModeButton()
    {
        
    }

    public void ClassicPlayButton()
    {
        
    }

    /// <summary>
    /// Wipes every progression field in GlobalData back to a fresh-game state and then loads the
    /// mission select scene. Any new field added to GlobalData that should not carry over into a new game must also be
    /// reset here, or it survives from the previous save.
    /// </summary>
    public void NewGameButton()
    {
        
        // Spell slots 1 and 2 start filled, with indexes 0 and 1 and the names paired with them.
        // Slots 3 and 4 get -1, which lies outside the 0-based range the first two use.
        GlobalData.Instance.SelectedSpellindex1 = 0;
        GlobalData.Instance.SelectedSpellName1 = "Dark Command";
        GlobalData.Instance.SelectedSpellindex2 = 1;
        GlobalData.Instance.SelectedSpellName2 = "Drain Life";
        GlobalData.Instance.SelectedSpellindex3 = -1;
        GlobalData.Instance.SelectedSpellindex4 = -1;

        // currentScene is set again just before the load below; both assignments write the same
        // value, the mission select scene.
        GlobalData.Instance.currentScene = (int)GameManager.SceneCodes.MissionSelect;
        // Difficulty goes back to the notSelected code and the wave counter to 0, so the run
        // starts with no difficulty chosen.
        GlobalData.Instance.DifficultyLevel = (int)GameManager.Difficulty.notSelected;
        GlobalData.Instance.currentWave = 0;
        // Pickups clamps the collected wafer count to this cap, so while it is 0 a picked-up wafer
        // leaves the count at 0.
        GlobalData.Instance.MaxNumberOfNekoWaffers = 0;
        // Best scores, one for each difficulty in each of the four areas: 4 areas times 3
        // difficulties gives these 12 fields.
        GlobalData.Instance.MaxEasyDungeonScore = 0;
        GlobalData.Instance.MaxNormalDungeonScore = 0;
        GlobalData.Instance.MaxHardDungeonScore = 0;
        GlobalData.Instance.MaxEasyForestScore = 0;
        GlobalData.Instance.MaxNormalForestScore = 0;
        GlobalData.Instance.MaxHardForestScore = 0;
        GlobalData.Instance.MaxEasyLabratoryScore = 0;
        GlobalData.Instance.MaxNormalLabratoryScore = 0;
        GlobalData.Instance.MaxHardLabratoryScore = 0;
        GlobalData.Instance.MaxEasyBurntCastleScore = 0;
        GlobalData.Instance.MaxNormalBurntCastleScore = 0;
        GlobalData.Instance.MaxHardBurntCastleScore = 0;


        // The current score and the seventeen stat bonuses from ManaIncrease through Luck are all
        // set to 0.
        GlobalData.Instance.CurrentScore = 0;
        GlobalData.Instance.ManaIncrease = 0;
        GlobalData.Instance.HealthIncrease = 0;
        // Pickups adds ManaRegen / 5 + 10 for each mana pickup, so after this reset a mana pickup
        // restores exactly 10.
        GlobalData.Instance.ManaRegen = 0;
        GlobalData.Instance.AttackPower = 0;
        GlobalData.Instance.DarkAttackPower = 0;
        GlobalData.Instance.PoisonAttackPower = 0;
        GlobalData.Instance.FireAttackPower = 0;
        GlobalData.Instance.IceAttackPower = 0;
        GlobalData.Instance.LightningAttackPower = 0;
        GlobalData.Instance.CritChance = 0;
        GlobalData.Instance.AttackSpeed = 0;
        GlobalData.Instance.MinionDamage = 0;
        GlobalData.Instance.DebuffDamage = 0;
        GlobalData.Instance.ProjectileSize = 0;
        GlobalData.Instance.CooldownReduction = 0;
        GlobalData.Instance.Duration = 0;
        // Luck is reset with the other stats, so none of it carries into the new game.
        GlobalData.Instance.Luck = 0;
        // A minion count of 0 makes every MinionHandler whose summon name contains Warrior, Archer
        // or Mage deactivate itself in Start. No summon button shows until these counts are
        // raised.
        GlobalData.Instance.WarriorMinionCount = 0;
        GlobalData.Instance.ArcherMinionCount = 0;
        GlobalData.Instance.MageMinionCount = 0;
        // Money is the field that type 3 pickups add 10 to.
        GlobalData.Instance.Money = 0;

        // Page counters come in current/possible pairs, one pair for each of the five elements,
        // and both halves of every pair are cleared.
        GlobalData.Instance.numberOfCurrentDarkPages = 0;
        GlobalData.Instance.numberOfPossibleDarkPages = 0;

        GlobalData.Instance.numberOfCurrentPoisonPages = 0;
        GlobalData.Instance.numberOfPossiblePoisonPages = 0;
        
        GlobalData.Instance.numberOfCurrentFirePages = 0;
        GlobalData.Instance.numberOfPossibleFirePages = 0;
        
        GlobalData.Instance.numberOfCurrentIcePages = 0;
        GlobalData.Instance.numberOfPossibleIcePages = 0;

        GlobalData.Instance.numberOfCurrentLightningPages = 0;
        GlobalData.Instance.numberOfPossibleLightningPages = 0;

        // Both summon selections return to 0.
        GlobalData.Instance.Selectedsummon1 = 0;
        GlobalData.Instance.Selectedsummon2 = 0;

        // Three rune flags for each of the fifteen spells, 45 in all, grouped by spell and all set
        // to false.
        GlobalData.Instance.DrainLifeRune1 = false;
        GlobalData.Instance.DrainLifeRune2 = false;
        GlobalData.Instance.DrainLifeRune3 = false;
        GlobalData.Instance.DarkCommandRune1 = false;
        GlobalData.Instance.DarkCommandRune2 = false;
        GlobalData.Instance.DarkCommandRune3 = false;
        GlobalData.Instance.ShadowBoltRune1 = false;
        GlobalData.Instance.ShadowBoltRune2 = false;
        GlobalData.Instance.ShadowBoltRune3 = false;
        GlobalData.Instance.PoisonNovaRune1 = false;
        GlobalData.Instance.PoisonNovaRune2 = false;
        GlobalData.Instance.PoisonNovaRune3 = false;
        GlobalData.Instance.PoisonMistRune1 = false;
        GlobalData.Instance.PoisonMistRune2 = false;
        GlobalData.Instance.PoisonMistRune3 = false;
        GlobalData.Instance.PoisonOozeRune1 = false;
        GlobalData.Instance.PoisonOozeRune2 = false;
        GlobalData.Instance.PoisonOozeRune3 = false;
        GlobalData.Instance.RayOfFrostRune1 = false;
        GlobalData.Instance.RayOfFrostRune2 = false;
        GlobalData.Instance.RayOfFrostRune3 = false;
        GlobalData.Instance.IcePrisonRune1 = false;
        GlobalData.Instance.IcePrisonRune2 = false;
        GlobalData.Instance.IcePrisonRune3 = false;
        GlobalData.Instance.FrostArmorRune1 = false;
        GlobalData.Instance.FrostArmorRune2 = false;
        GlobalData.Instance.FrostArmorRune3 = false;
        GlobalData.Instance.FlameSlashRune1 = false;
        GlobalData.Instance.FlameSlashRune2 = false;
        GlobalData.Instance.FlameSlashRune3 = false;
        GlobalData.Instance.FireballRune1 = false;
        GlobalData.Instance.FireballRune2 = false;
        GlobalData.Instance.FireballRune3 = false;
        GlobalData.Instance.FireWheelRune1 = false;
        GlobalData.Instance.FireWheelRune2 = false;
        GlobalData.Instance.FireWheelRune3 = false;
        GlobalData.Instance.LightningBoltRune1 = false;
        GlobalData.Instance.LightningBoltRune2 = false;
        GlobalData.Instance.LightningBoltRune3 = false;
        GlobalData.Instance.OverChargeRune1 = false;
        GlobalData.Instance.OverChargeRune2 = false;
        GlobalData.Instance.OverChargeRune3 = false;
        GlobalData.Instance.LightningRodRune1 = false;
        GlobalData.Instance.LightningRodRune2 = false;
        GlobalData.Instance.LightningRodRune3 = false;
        // One unlock flag for each of the same fifteen spells, all locked, including the two
        // spells written into slots 1 and 2 above.
        GlobalData.Instance.DrainLifeUnlocked = false;
        GlobalData.Instance.DarkCommandUnlocked = false;
        GlobalData.Instance.ShadowBoltUnlocked = false;
        GlobalData.Instance.FireballUnlocked = false;
        GlobalData.Instance.FlameSlashUnlocked = false;
        GlobalData.Instance.FireWheelUnlocked = false;
        GlobalData.Instance.PoisonNovaUnlocked = false;
        GlobalData.Instance.PoisonMistUnlocked = false;
        GlobalData.Instance.PoisonOozeUnlocked = false;
        GlobalData.Instance.RayOfFrostUnlocked = false;
        GlobalData.Instance.IcePrisonUnlocked = false;
        GlobalData.Instance.FrostArmorUnlocked = false;
        GlobalData.Instance.LightningBoltUnlocked = false;
        GlobalData.Instance.OverChargeUnlocked = false;
        GlobalData.Instance.LightningRodUnlocked = false;
        // Unlock flags for the 45 per-spell runes. The Overcharge entries here are spelled with a
        // lowercase c, unlike OverChargeRune1 to 3 above, so a search for one spelling will not
        // find the other.
        GlobalData.Instance.DarkCommandRune1Unlocked = false;
        GlobalData.Instance.DarkCommandRune2Unlocked = false;
        GlobalData.Instance.DarkCommandRune3Unlocked = false;
        GlobalData.Instance.DrainLifeRune1Unlocked = false;
        GlobalData.Instance.DrainLifeRune2Unlocked = false;
        GlobalData.Instance.DrainLifeRune3Unlocked = false;
        GlobalData.Instance.ShadowBoltRune1Unlocked = false;
        GlobalData.Instance.ShadowBoltRune2Unlocked = false;
        GlobalData.Instance.ShadowBoltRune3Unlocked = false;
        GlobalData.Instance.PoisonNovaRune1Unlocked = false;
        GlobalData.Instance.PoisonNovaRune2Unlocked = false;
        GlobalData.Instance.PoisonNovaRune3Unlocked = false;
        GlobalData.Instance.PoisonMistRune1Unlocked = false;
        GlobalData.Instance.PoisonMistRune2Unlocked = false;
        GlobalData.Instance.PoisonMistRune3Unlocked = false;
        GlobalData.Instance.PoisonOozeRune1Unlocked = false;
        GlobalData.Instance.PoisonOozeRune2Unlocked = false;
        GlobalData.Instance.PoisonOozeRune3Unlocked = false;
        GlobalData.Instance.RayOfFrostRune1Unlocked = false;
        GlobalData.Instance.RayOfFrostRune2Unlocked = false;
        GlobalData.Instance.RayOfFrostRune3Unlocked = false;
        GlobalData.Instance.IcePrisonRune1Unlocked = false;
        GlobalData.Instance.IcePrisonRune2Unlocked = false;
        GlobalData.Instance.IcePrisonRune3Unlocked = false;
        GlobalData.Instance.FrostArmorRune1Unlocked = false;
        GlobalData.Instance.FrostArmorRune2Unlocked = false;
        GlobalData.Instance.FrostArmorRune3Unlocked = false;
        GlobalData.Instance.FlameSlashRune1Unlocked = false;
        GlobalData.Instance.FlameSlashRune2Unlocked = false;
        GlobalData.Instance.FlameSlashRune3Unlocked = false;
        GlobalData.Instance.FireballRune1Unlocked = false;
        GlobalData.Instance.FireballRune2Unlocked = false;
        GlobalData.Instance.FireballRune3Unlocked = false;
        GlobalData.Instance.FireWheelRune1Unlocked = false;
        GlobalData.Instance.FireWheelRune2Unlocked = false;
        GlobalData.Instance.FireWheelRune3Unlocked = false;
        GlobalData.Instance.LightningBoltRune1Unlocked = false;
        GlobalData.Instance.LightningBoltRune2Unlocked = false;
        GlobalData.Instance.LightningBoltRune3Unlocked = false;
        GlobalData.Instance.OverchargeRune1Unlocked = false;
        GlobalData.Instance.OverchargeRune2Unlocked = false;
        GlobalData.Instance.OverchargeRune3Unlocked = false;
        GlobalData.Instance.LightningRodRune1Unlocked = false;
        GlobalData.Instance.LightningRodRune2Unlocked = false;
        GlobalData.Instance.LightningRodRune3Unlocked = false;        
        
        // These thirty-five runes are integers rather than flags and all go to 0. MinionHandler
        // treats PartyTimeRune as active at 1 or more, so a new game starts with it off.
        GlobalData.Instance.PartyTimeRune = 0;
        GlobalData.Instance.MasterOfTheElementsRune = 0;
        GlobalData.Instance.ConfluxOfElementsRune = 0;
        GlobalData.Instance.DarkGraspRune = 0;
        GlobalData.Instance.BloodPowerRune = 0;
        GlobalData.Instance.ShadowScarRune = 0;
        GlobalData.Instance.SoulPowerRune = 0;
        GlobalData.Instance.SoulInfusionRune = 0;
        GlobalData.Instance.ReduceRune = 0;
        GlobalData.Instance.RecycleRune = 0;
        GlobalData.Instance.ReuseRune = 0;
        GlobalData.Instance.PoisonPoolRune = 0;
        GlobalData.Instance.CorrosiveBiteRune = 0;
        GlobalData.Instance.BrittleBonesRune = 0;
        GlobalData.Instance.FrozenTotheBoneRune = 0;
        GlobalData.Instance.VulnerableRune = 0;
        GlobalData.Instance.SlipperyRune = 0;
        GlobalData.Instance.ChillOfTheGraveRune = 0;
        GlobalData.Instance.CombustionRune = 0;
        GlobalData.Instance.CauterizeRune = 0;
        GlobalData.Instance.FirePowerRune = 0;
        GlobalData.Instance.GasolineRune = 0;
        GlobalData.Instance.WillowWispRune = 0;
        GlobalData.Instance.ConductivityRune = 0;
        GlobalData.Instance.OverpowerRune = 0;
        GlobalData.Instance.ChargeRune = 0;
        GlobalData.Instance.AmplificationRune = 0;
        GlobalData.Instance.ReactionRune = 0;
        GlobalData.Instance.VaporizeRune = 0;
        GlobalData.Instance.IceyHotRune = 0;
        GlobalData.Instance.FrostFeverRune = 0;
        GlobalData.Instance.BoilingBloodRune = 0;
        GlobalData.Instance.SuperConductiveRune = 0;
        GlobalData.Instance.ShadowFlameRune = 0;
        GlobalData.Instance.VampiricLightningRune = 0;

        GlobalData.Instance.currentScene = (int)GameManager.SceneCodes.MissionSelect;
        // LoadScene is given a build index here, so the MissionSelect code value must match that
        // scene's position in the build settings. The load comes last so every field above is
        // written before the next scene's scripts read GlobalData.
        SceneManager.LoadScene((int)GameManager.SceneCodes.MissionSelect);
    }

    public void ShowMainMenu()
    {
        // ShowMainMenu and CloseMainMenu toggle only the root panel and leave the other panels as
        // they are.
        mainMenu.SetActive(true);
    }

    public void CloseMainMenu()
    {
        mainMenu.SetActive(false);
    }

    public void ShowOptionsMenu()
    {
        // Each Show method deactivates mainMenu first. If its panel reference is missing, the
        // second call throws after the main menu is already hidden.
        mainMenu.SetActive(false);
        optionsMenu.SetActive(true);
    }

    public void CloseOptionsMenu()
    {
        // Each Close method is the exact reverse of its paired Show: mainMenu comes back and the
        // panel goes away.
        mainMenu.SetActive(true);
        optionsMenu.SetActive(false);
    }

    public void ShowCreditsMenu()
    {
        mainMenu.SetActive(false);
        creditsMenu.SetActive(true);
    }

    public void CloseCreditsMenu()
    {
        mainMenu.SetActive(true);
        creditsMenu.SetActive(false);
    }

    public void ShowStoryMenu()
    {
        mainMenu.SetActive(false);
        StoryMenu.SetActive(true);
    }

    public void CloseStoryMenu()
    {
        mainMenu.SetActive(true);
        StoryMenu.SetActive(false);
    }

    public void ShowNewGameScreen()
    {
        // This is the confirmation step. NewGameButton performs the actual reset, and
        // CloseNewGameScreen backs out with GlobalData untouched.
        mainMenu.SetActive(false);
        ResetDataMenu.SetActive(true);
    }

    public void CloseNewGameScreen()
    {
        mainMenu.SetActive(true);
        ResetDataMenu.SetActive(false);
    }

}
