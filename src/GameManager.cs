/*
 * Loads the game's sprites into integer-keyed lookup tables and drives the in-game menus: pause
 * with a stats and runes readout, spell selection, minion selection and skill purchase, options,
 * tooltips and scene start. Most state lives in GlobalData.Instance, which this class reads to
 * decide what to show and writes when the player picks summons, starts a mission or returns to the
 * start menu. The sprite tables are filled once in Awake, and the enums below are cast to int to
 * index them, so their member order must follow the order the resource folders load in. Opening
 * and closing menus toggles GameObjects and sets Time.timeScale, 0 while a pause or spell menu is
 * up and 1 when the pause menu closes. The minion menus form a chain: ShowMinioInfonMenu records
 * the chosen minion, and the purchase menu and summon buttons then read that choice.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


/// <summary>
/// Abstract singleton base; HandleEscape, ShowPauseMenu and ClosePauseMenu are virtual, so a
/// subclass can change how the pause menu opens and closes, while the rest of the menu flow is
/// shared.
/// </summary>
public abstract class GameManager : Singleton<GameManager>
{
    /// <summary>
    /// Damage sources, one per spell, debuff, minion and rune effect, with None as the last member;
    /// the integer values follow declaration order, so inserting a member shifts every later one.
    /// </summary>
    public enum CommonEffectsIndex {
        basicDamage,drainLifeDamage,shadowBoltDamage,poisonNovaDamage,PoisonMistDamage,
        PoisonOozeDamage,rayOfFrostDamage,icePrisonDamage,frostArmorDamage,flameSlashDamage,
        fireballDamage,fireWheelDamage,lightningBoltDamage,overLoadDamage,lightningRodDamage,
        DrainLifeDebuffDamage,ChainDamage,
        PoisonDebuffDamage,PoisonPoolDamage,
        ConfusionDamage,
        BurnDebuffDamage,
        ExplodeDamage,
        LunaDamage,
        WarriorDamage,ArcherDamage,MageDamage,GhostDamage,
        GrimDamage,NibblesDamage,GooeyDamage,TheThingDamage,FrostyDamage,TinselDamage,HalogiDamage,DragonDamage,LeopaldDamage,BeatDamage,
        shockDamage,vaporizeDamage,BoilingBloodDamage,
        None
    }

    /// <summary>
    /// Book sprites in element order Dark, Poison, Ice, Fire, Lightning; the same element order
    /// appears in DamageType's first members and in the minion page pairs handled in
    /// ShowMinioInfonMenu.
    /// </summary>
    public enum BookImageIndex{
        DarkBook,PoisonBook,IceBook, FireBook,LightningBook
    }

    /// <summary>
    /// Keys into SpellImages; the value of each member must equal the position of its sprite in the
    /// order Resources.LoadAll returns the SpellImages folder. The first fifteen are spell icons (0
    /// to 14), then burnDebuffImage is 15 through ChillDebuffImage at 22, for 23 members in all.
    /// </summary>
    public enum ResourcesIndex { darkcommandImage,ddrainlifeImage,shadowboltImage,poisonNova,
                                            poisonMistImage,poisonOozeImage,IceShardsImage,FrostPrisonImage,FrostArmorImage,FlameSwordImage,FireballImage,
                                            FirewheelImage,LightningBoltImage,OverchargeImage,LightningRodImage,
                                            burnDebuffImage, confusionDebuffImage,drainlifeDebuffImage,fearDebuffImage,SlowDebuffImage,poisonDebuffImage,
                                            ShockDebuffImage,ChillDebuffImage}

    /// <summary>
    /// The debuff icons among the spell images, under the names Enemies gives its debuffs.
    /// </summary>
    public enum SpellImageIndex { Fire = ResourcesIndex.burnDebuffImage, Confusion, DrainLife, Fear, Slow, Poison, Shock, Chill }

    
    /// <summary>
    /// Element of a damage source, starting at Dark with value 0.
    /// </summary>
    public enum DamageType{Dark,Poison,Fire,Ice,Lightning}

    /// <summary>
    /// Map choice, where notSelected (0) marks that none has been picked yet.
    /// </summary>
    public enum Maps{notSelected,Dungeon,Forest,Labratory,BurntCastle}

    /// <summary>
    /// Difficulty level stored as an int in GlobalData.DifficultyLevel; StartSceneMission refuses
    /// to start while it equals notSelected (0).
    /// </summary>
    public enum Difficulty{notSelected,easy,normal,hard}

    /// <summary>
    /// Scene numbers passed to LoadingScene.LoadScene; StartMenuButton uses StartMenu (1) and
    /// MissionSelect (2), so the values must match the build indices LoadScene expects.
    /// </summary>
    public enum SceneCodes{VelrenexGmaing, 
    StartMenu,MissionSelect,
    Forest,SpiderQueen,ForestShop,
    Dungeon,SkeletonKing,DungeonShop,
    Labratory,MadScientist,LabratoryShop,
    BurntCastle,DragonLord,BurntCastleShop}

    /// <summary>
    /// Keys into RuneImages, ordered rarity first and element second, ending with UniqueRune at 15;
    /// ShowPauseMenu picks one of these per rune entry.
    /// </summary>
    public enum RuneImagesIndex{
       CommonDark,CommonFire,CommonIce,CommonLightning,CommonPoison,
       RareDark,RareFire,RareIce,RareLightning,RarePoison,
       UncommonDark,UncommonFire,UncommonIce,UncommonLightning,UncommonPoison,
       UniqueRune
    }

    /// <summary>
    /// Minion sprite keys; the 0 to 9 order Grim through Beat is the same summon index the checkFor
    /// methods and ShowMinioInfonMenu compare against.
    /// </summary>
    public enum MinionResourcesIndex{
        GrimImage,NibblesImage,GooeyImage,TheThingImage,FrostyImage,TinselImage,HalogiImage,DragonImage,LeopaldImage,BeatImage
    }

     /// <summary>
     /// Scene loader used by StartSceneMission and StartMenuButton through Instance.
     /// </summary>
     [SerializeField]
    public LoadingData LoadingScene;
 
    /// <summary>
    /// Object pool reference, assigned from outside since it has no serialized backing field.
    /// </summary>
    public ObjectPool Pool { get; set; }

    /// <summary>
    /// Checked for null in CloseSpellMenu before asking it to refresh its selected spell.
    /// </summary>
    [SerializeField]
     public Player Player;
    [SerializeField]
     public PlayerAim playerAim;

    /// <summary>
    /// Health and Mana are scene objects assigned in the Inspector.
    /// </summary>
    [SerializeField] public GameObject Health;
    [SerializeField] public GameObject Mana;

    [SerializeField] public GameObject ToolTip;

    [SerializeField] public GameObject FamiliarQuips;


    /// <summary>
    /// Toggled by HandleEscape; its activeSelf state decides whether Escape opens or closes the
    /// pause menu.
    /// </summary>
    [SerializeField] public GameObject pausedMenu;
    /// <summary>
    /// Private, reached only through ShowOptionsMenu and CloseOptionsMenu, which swap it with
    /// pausedMenu.
    /// </summary>
    [SerializeField] private GameObject optionsMenu;
    
    /// <summary>
    /// Holds a SpellMenu2 component, used for initialising the menu and dropping a held spell.
    /// </summary>
    [SerializeField] public GameObject spellMenu;
    [SerializeField] public GameObject minionMenu;
    [SerializeField] public GameObject minionInfo;
    /// <summary>
    /// Hidden whenever the spell menu closes.
    /// </summary>
    [SerializeField] public GameObject RunePurchaseMenu;
    /// <summary>
    /// Holds a MinionPurchase component with five element page images plus a TextMeshProUGUI child
    /// for the prompt text.
    /// </summary>
    [SerializeField] public GameObject MinionPurchaseMenu;
    [SerializeField] public GameObject StatManager;
    [SerializeField] public GameObject SoundManager;

    /// <summary>
    /// Optional; when null the pause menu still opens and pauses time, but no stats list is built.
    /// </summary>
    [SerializeField] public GameObject StatsMenu;
    /// <summary>
    /// Holds a ScrollList component that ShowPauseMenu clears and refills each time the pause menu
    /// opens.
    /// </summary>
    [SerializeField] public GameObject ScrollList;
    [SerializeField] public GameObject GameUI;
    /// <summary>
    /// Holds the SaveGame component that SaveGame, ExitGame and StartMenuButton call into.
    /// </summary>
    [SerializeField] public GameObject Save;

    /// <summary>
    /// Slot buttons for the four selected spells; UpdateSpellImages sets their sprites from
    /// SpellImages.
    /// </summary>
    [SerializeField] public GameObject Spell1;
    [SerializeField] public GameObject Spell2;
    [SerializeField] public GameObject Spell3;
    [SerializeField] public GameObject Spell4;

    /// <summary>
    /// Overlay images that receive the same sprite as the matching spell slot.
    /// </summary>
    [SerializeField] public GameObject SpellMask1;
    [SerializeField] public GameObject SpellMask2;
    [SerializeField] public GameObject SpellMask3;
    [SerializeField] public GameObject SpellMask4;


    [SerializeField] public SceneTransition MissionSceneTransition;
    [SerializeField] public SceneTransition HubSceneTransition;
    [SerializeField] public SceneTransition BossSceneTransition;


    /// <summary>
    /// Shows the sprite of the minion currently opened in the info panel.
    /// </summary>
    [SerializeField] public GameObject MinionInfoImage;

    /// <summary>
    /// Show the sprites chosen for summon slots 1 and 2 by Summon1Button and Summon2Button.
    /// </summary>
    [SerializeField] public GameObject SummonImage1,SummonImage2;

    //Skill Buttons
    [SerializeField] public GameObject Ability1,Ability2,Passive1,Passive2,Passive3,Passive4;

    //Summon Images
    [SerializeField] public GameObject GrimImage,NibblesImage,GooeyImage,TheThingImage,FrostyImage,TinselImage,HalogiImage,DragonImage,LeopaldImage,BeatImage;
    
    /// <summary>
    /// Filled by LoadSpellImages with keys 0, 1, 2 and so on in load order; indexed by
    /// ResourcesIndex values and by the SelectedSpellindex fields in GlobalData.
    /// </summary>
    public  Dictionary<int, Sprite> SpellImages = new Dictionary<int, Sprite>();

    /// <summary>
    /// Filled by LoadMinionImages; indexed by summon index 0 to 9.
    /// </summary>
    public  Dictionary<int, Sprite> MinionImages = new Dictionary<int, Sprite>();

    public  Dictionary<int, Sprite> BookImages = new Dictionary<int, Sprite>();

    /// <summary>
    /// Filled by LoadRuneImages; indexed by RuneImagesIndex cast to int.
    /// </summary>
    public  Dictionary<int, Sprite> RuneImages = new Dictionary<int, Sprite>();

    /// <summary>
    /// Running key for SpellImages; it is not reset, so a later call to LoadSpellImages appends
    /// after the existing keys instead of reusing 0.
    /// </summary>
    int SpellIndex = 0;

    /// <summary>
    /// Shared by LoadMinionImages and the minion menus: after Awake it holds the number of minion
    /// sprites loaded, and once UpdateMinionImages runs it holds the selected minion, which
    /// Summon1Button and Summon2Button read.
    /// </summary>
    int MinionIndex = 0;

    public int SelectedSummon1 = 0;
    public int SelectedSummon2 = 1;

    /// <summary>
    /// Skill slot passed to the last ShowMinionPurchaseMenu call.
    /// </summary>
    public int minionPurchaseIndex = 0;

    /// <summary>
    /// Summon index of the minion open in the info panel, set by ShowMinioInfonMenu and read back
    /// through Instance when building the purchase prompt.
    /// </summary>
    public int minionIndex = 0;

    /// <summary>
    /// Scene to load from StartSceneMission; 0 means none chosen and blocks the start.
    /// </summary>
    public int SceneIndex = 0;

    public LinkedList<Summons> SummonsList = new LinkedList<Summons>();

    [SerializeField] public List<Enemies> EnemiesList = new List<Enemies>();

    public bool CanLootSpecialChest=false;

    public Vector3 MouseTarget;

    public bool EButtonSelected=false;

    /// <summary>
    /// Decremented by RemoveMonster; nothing here increments it or keeps it from going below zero.
    /// </summary>
    public int activeMonsters;

    public bool Roundfailed = false;

    public bool bossKilled = false;

    public bool bossRound =false;

    /// <summary>
    /// True between ShowPauseMenu and ClosePauseMenu; the spell and minion menus change time scale
    /// or visibility without touching it.
    /// </summary>
    public bool GamePaused = false;


  /// <summary>
  /// Fills the four sprite tables before anything indexes them; each loader uses Dictionary.Add, so
  /// repeating a loader that restarts its keys at 0 would throw on the duplicate key.
  /// </summary>
  public void Awake()
    { 
          LoadSpellImages();
          LoadMinionImages();
          LoadBookImages();
          LoadRuneImages();
    }

    /// <summary>
    /// Keys each sprite by its position in the result of Resources.LoadAll for the SpellImages
    /// folder; an empty folder leaves the table empty and any later lookup throws
    /// KeyNotFoundException.
    /// </summary>
    public void LoadSpellImages()
    {
        foreach (var spellImage in Resources.LoadAll<Sprite>("SpellImages") )
        {
            SpellImages.Add(SpellIndex, spellImage);
            SpellIndex++;
        }
    }

    /// <summary>
    /// Same scheme as the spell loader, but through the shared MinionIndex field, which ends equal
    /// to the sprite count, for example 10 after loading ten sprites.
    /// </summary>
    public void LoadMinionImages()
    {
       foreach (var minionImage in Resources.LoadAll<Sprite>("MinionImages") )
        {
            MinionImages.Add(MinionIndex, minionImage);
            MinionIndex++;
        }
    }

    /// <summary>
    /// Uses a local counter starting at 0, so the keys follow BookImageIndex when the folder loads
    /// in that element order.
    /// </summary>
    public void LoadBookImages()
    {
       int i = 0;
       foreach (var bookImage in Resources.LoadAll<Sprite>("BookImages") )
        {
            BookImages.Add(i, bookImage);
            i++;
        }


    }

    /// <summary>
    /// Uses a local counter starting at 0; with sixteen sprites the keys run 0 to 15, the last
    /// matching RuneImagesIndex.UniqueRune.
    /// </summary>
    public void LoadRuneImages()
    {
       int i = 0;
       foreach (var runeImage in Resources.LoadAll<Sprite>("RuneImages") )
        {
            RuneImages.Add(i, runeImage);
            i++;
        }


    }

    /// <summary>
    /// Only lowers the live monster count by one; the enemy passed in is not read.
    /// </summary>
    public void RemoveMonster(Enemies enemy)
    {
        activeMonsters--;
       
    }

    /// <summary>
    /// Restores run state for a new game: additive bonuses, weights, money, score, wave and every
    /// rune count go to 0, while the multipliers Damage, AttackSpeed, ProjectileSize and Duration
    /// go to 1 and the run starts with one warrior minion. Fields not listed here, such as Luck,
    /// currentScene, the selected spells and the summon unlock flags, keep their values.
    /// </summary>
    public void ResetGlobals()
    {
        GlobalData.Instance.currentWave = 0;
        GlobalData.Instance.DifficultyLevel = (int)Difficulty.notSelected;
        GlobalData.Instance.Money = 0;
        GlobalData.Instance.CurrentScore = 0;
        GlobalData.Instance.ManaIncrease= 0;
        GlobalData.Instance.HealthIncrease= 0;
        GlobalData.Instance.ManaRegen= 0;
        GlobalData.Instance.AttackPower = 0;
        GlobalData.Instance.DarkAttackPower = 0;
        GlobalData.Instance.PoisonAttackPower = 0;
        GlobalData.Instance.FireAttackPower = 0;
        GlobalData.Instance.IceAttackPower = 0;
        GlobalData.Instance.LightningAttackPower = 0;
        GlobalData.Instance.Damage = 1;
        GlobalData.Instance.CritChance = 0;
        GlobalData.Instance.AttackSpeed = 1;
        GlobalData.Instance.CooldownReduction = 0;
        GlobalData.Instance.MinionDamage = 0;
        GlobalData.Instance.DebuffDamage = 0;
        GlobalData.Instance.ProjectileSize = 1;
        GlobalData.Instance.Duration = 1;
        GlobalData.Instance.WarriorMinionCount = 1;
        GlobalData.Instance.ArcherMinionCount = 0;
        GlobalData.Instance.MageMinionCount = 0;
        GlobalData.Instance.DarkWeight = 0;
        GlobalData.Instance.PoisonWeight = 0;
        GlobalData.Instance.IceWeight = 0;
        GlobalData.Instance.FireWeight = 0;
        GlobalData.Instance.LightningWeight = 0;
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
        GlobalData.Instance.CorrosiveBiteRune =0;
        GlobalData.Instance.BrittleBonesRune = 0;
        GlobalData.Instance.FrozenTotheBoneRune = 0;
        GlobalData.Instance.VulnerableRune = 0;
        GlobalData.Instance.SlipperyRune = 0;
        GlobalData.Instance.ChillOfTheGraveRune=0;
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

    }
    /// <summary>
    /// Escape toggles the pause menu; when opening it, any spell held in the spell menu is dropped
    /// so it does not stay held while paused.
    /// </summary>
    public virtual void HandleEscape()
    {
        if (pausedMenu.activeSelf)
        {
            ClosePauseMenu();
        }
        else
        {
            ShowPauseMenu();
            spellMenu.GetComponent<SpellMenu2>().DropselectedSpell();
        }
    }

    /// <summary>
    /// A slot index of -1 means an empty slot and leaves that slot's sprite unchanged; any other
    /// value must be a key in SpellImages or the lookup throws. Slots 3 and 4 are also activated
    /// when filled, but nothing here hides a slot that is empty.
    /// </summary>
    public void UpdateSpellImages()
    {
            // Each slot writes the same sprite into both the spell image and its mask image.
            if (GlobalData.Instance.SelectedSpellindex1 != -1)
            {
                Spell1.GetComponent<Image>().sprite = Instance.SpellImages[GlobalData.Instance.SelectedSpellindex1];
                SpellMask1.GetComponent<Image>().sprite = Instance.SpellImages[GlobalData.Instance.SelectedSpellindex1];
            }
            if (GlobalData.Instance.SelectedSpellindex2 != -1)
            {
                Spell2.GetComponent<Image>().sprite = Instance.SpellImages[GlobalData.Instance.SelectedSpellindex2];
                SpellMask2.GetComponent<Image>().sprite = Instance.SpellImages[GlobalData.Instance.SelectedSpellindex2];
            }
            if (GlobalData.Instance.SelectedSpellindex3 != -1)
            {
                Spell3.SetActive(true);
                Spell3.GetComponent<Image>().sprite = Instance.SpellImages[GlobalData.Instance.SelectedSpellindex3];
                SpellMask3.GetComponent<Image>().sprite = Instance.SpellImages[GlobalData.Instance.SelectedSpellindex3];
            }
            if (GlobalData.Instance.SelectedSpellindex4 != -1)
            {
                Spell4.SetActive(true);
                Spell4.GetComponent<Image>().sprite = Instance.SpellImages[GlobalData.Instance.SelectedSpellindex4];
                SpellMask4.GetComponent<Image>().sprite = Instance.SpellImages[GlobalData.Instance.SelectedSpellindex4];
            }
    }

    /// <summary>
    /// Sets the private MinionIndex, which the summon buttons use, and shows that minion's sprite;
    /// an index with no sprite throws KeyNotFoundException.
    /// </summary>
    public void UpdateMinionImages(int minionIndex)
    {
        MinionIndex = minionIndex;
        MinionInfoImage.GetComponent<Image>().sprite = Instance.MinionImages[minionIndex];
    }

   /// <summary>
   /// Freezes game time and then rebuilds the stats list from scratch each time, so values bought
   /// since the last pause are shown.
   /// </summary>
   public virtual void ShowPauseMenu()
    {
        pausedMenu.SetActive(true);
        Time.timeScale = 0;
        GamePaused = true;
        if (StatsMenu != null)
        {   
                StatsMenu.SetActive(true);
                this.ScrollList.GetComponent<ScrollList>().ClearContentPanel();
                  // Some stats are shown with a base value added: Health and Mana add 100, Mana
                  // Regen adds 1 and Crit Chance adds 5, so HealthIncrease 25 displays as 125 and
                  // CritChance 3 as 8.
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Health:   " + (GlobalData.Instance.HealthIncrease + 100).ToString());
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Mana:   " + (GlobalData.Instance.ManaIncrease + 100).ToString());
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Mana Regen:   " + (GlobalData.Instance.ManaRegen + 1).ToString());
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Damage%:   " + GlobalData.Instance.Damage.ToString());
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Attack Power:   " + GlobalData.Instance.AttackPower.ToString());
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Dark Power:   " + GlobalData.Instance.DarkAttackPower.ToString());
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Poison Power:   " + GlobalData.Instance.PoisonAttackPower.ToString());
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Fire Power:   " + GlobalData.Instance.FireAttackPower.ToString());
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Ice Power:   " + GlobalData.Instance.IceAttackPower.ToString());
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Lightning Power:   " + GlobalData.Instance.LightningAttackPower.ToString());
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Minion Power:   " + GlobalData.Instance.MinionDamage.ToString());
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Projectile Size:   " + GlobalData.Instance.ProjectileSize.ToString());
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Cooldown Reduction:   " + GlobalData.Instance.CooldownReduction.ToString());
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Attack Speed:   " + GlobalData.Instance.AttackSpeed.ToString());
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Duration:   " + GlobalData.Instance.Duration.ToString());
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Crit Chance:   " + (GlobalData.Instance.CritChance + 5).ToString());
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Luck:   " + GlobalData.Instance.Luck.ToString());
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Warrior count:   " + GlobalData.Instance.WarriorMinionCount.ToString());
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Archer Count:   " + GlobalData.Instance.ArcherMinionCount.ToString());
                  this.ScrollList.GetComponent<ScrollList>().AddItem("Mage Count:   " + GlobalData.Instance.MageMinionCount.ToString());
            // Each rune with a count above 0 adds one row with its rarity and element icon from
            // RuneImages, followed by its count; Party Time shows only its name. The integer
            // passed last differs per rune and is handled by ScrollList.
            if (GlobalData.Instance.PartyTimeRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.UniqueRune],"Party Time",0);
            }
            if (GlobalData.Instance.MasterOfTheElementsRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.UniqueRune],"Master of the Elements: " + GlobalData.Instance.MasterOfTheElementsRune.ToString(),0);
            }
            if (GlobalData.Instance.ConfluxOfElementsRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.UniqueRune],"Conflux of Elements: " + GlobalData.Instance.ConfluxOfElementsRune.ToString(),1);
            }
            if (GlobalData.Instance.SoulPowerRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.UncommonDark],"Soul Power: " + GlobalData.Instance.SoulPowerRune.ToString(),1);
            }
            if (GlobalData.Instance.BloodPowerRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.RareDark],"Blood Power: " + GlobalData.Instance.BloodPowerRune.ToString(),2);
            }
            if (GlobalData.Instance.ShadowScarRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.RareDark],"Shadow Scar: " + GlobalData.Instance.ShadowScarRune.ToString(),3);
            }            
            if (GlobalData.Instance.SoulInfusionRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.RareDark],"Soul Infusion: " + GlobalData.Instance.SoulInfusionRune.ToString(),4);
            }
            if (GlobalData.Instance.CorrosiveBiteRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.UncommonPoison],"Corrosive Bite: " + GlobalData.Instance.CorrosiveBiteRune.ToString(),3);
            }
            if (GlobalData.Instance.ReduceRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.RarePoison],"Reduce: " + GlobalData.Instance.ReduceRune.ToString(),5);
            }
            if (GlobalData.Instance.RecycleRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.RarePoison],"Recycle: " + GlobalData.Instance.RecycleRune.ToString(),6);
            }
            if (GlobalData.Instance.ReuseRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.RarePoison],"Reuse: " + GlobalData.Instance.ReuseRune.ToString(),7);
            }
            if (GlobalData.Instance.VulnerableRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.UncommonIce],"Vulnerable: " + GlobalData.Instance.VulnerableRune.ToString(),2);
            }
            if (GlobalData.Instance.BrittleBonesRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.RareIce],"Brittle Bones: " + GlobalData.Instance.BrittleBonesRune.ToString(),8);
            }
            if (GlobalData.Instance.FrozenTotheBoneRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.RareIce],"Frozen to the Bone: " + GlobalData.Instance.FrozenTotheBoneRune.ToString(),9);
            }            
            if (GlobalData.Instance.ChillOfTheGraveRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.RareIce],"Chill of the Grave: " + GlobalData.Instance.ChillOfTheGraveRune.ToString(),10);
            }
            if (GlobalData.Instance.GasolineRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.UncommonFire],"Gasoline: " + GlobalData.Instance.GasolineRune.ToString(),4);
            }
            if (GlobalData.Instance.CombustionRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.RareFire],"Combustion: " + GlobalData.Instance.CombustionRune.ToString(),11);
            }
            if (GlobalData.Instance.CauterizeRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.RareFire],"Cauterize: " + GlobalData.Instance.CauterizeRune.ToString(),13);
            }
            if (GlobalData.Instance.WillowWispRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.RareFire],"Willow Wisp: " + GlobalData.Instance.WillowWispRune.ToString(),12);
            }
            if (GlobalData.Instance.ConductivityRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.UncommonLightning],"Conductivity: " + GlobalData.Instance.ConductivityRune.ToString(),14);
            }
            if (GlobalData.Instance.OverpowerRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.RareLightning],"Overpower: " + GlobalData.Instance.OverpowerRune.ToString(),15);
            }
            if (GlobalData.Instance.ChargeRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.RareLightning],"Charge: " + GlobalData.Instance.ChargeRune.ToString(),16);
            }
            if (GlobalData.Instance.ReactionRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.RareLightning],"Reaction: " + GlobalData.Instance.ReactionRune.ToString(),5);
            }
            if (GlobalData.Instance.VaporizeRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.UniqueRune],"Vaporize: " + GlobalData.Instance.VaporizeRune.ToString(),17);
            }
            if (GlobalData.Instance.IceyHotRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.UniqueRune],"Icey Hot: " + GlobalData.Instance.IceyHotRune.ToString(),18);
            }
            if (GlobalData.Instance.FrostFeverRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.UniqueRune],"Frost Fever: " + GlobalData.Instance.FrostFeverRune.ToString(),19);
            }
            if (GlobalData.Instance.BoilingBloodRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.UniqueRune],"Boiling Blood: " + GlobalData.Instance.BoilingBloodRune.ToString(),20);
            }
            if (GlobalData.Instance.SuperConductiveRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.UniqueRune],"Super Conductive: " + GlobalData.Instance.SuperConductiveRune.ToString(),21);
            }
            if (GlobalData.Instance.ShadowFlameRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.UniqueRune],"Shadow Flame: " + GlobalData.Instance.ShadowFlameRune.ToString(),22);
            }
            if (GlobalData.Instance.VampiricLightningRune > 0)
            {
                this.ScrollList.GetComponent<ScrollList>().AddItem(RuneImages[(int) RuneImagesIndex.UniqueRune],"Vampiric Lightning: " + GlobalData.Instance.VampiricLightningRune.ToString(),23);
            }
        }
    }
    /// <summary>
    /// Returns true when the second ability of summon 0 to 9 (Grim to Beat) is already unlocked,
    /// and disables the Ability2 button in that case; any other index, or a locked skill, returns
    /// false and leaves the button alone.
    /// </summary>
    public bool checkForAbility2(int summonIndex){
        if(summonIndex==0 && GlobalData.Instance.GrimSkill2Unlocked)
        {
            Ability2.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==1 && GlobalData.Instance.NibblesSkill2Unlocked)
        {
            Ability2.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==2 && GlobalData.Instance.GooeySkill2Unlocked)
        {
            Ability2.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==3 && GlobalData.Instance.TheThingSkill2Unlocked)
        {
            Ability2.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==4 && GlobalData.Instance.FrostySkill2Unlocked)
        {
            Ability2.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==5 && GlobalData.Instance.TinselSkill2Unlocked)
        {
            Ability2.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==6 && GlobalData.Instance.HalogiSkill2Unlocked)
        {
            Ability2.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==7 && GlobalData.Instance.DragonSkill2Unlocked)
        {
            Ability2.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==8 && GlobalData.Instance.LeopaldSkill2Unlocked)
        {
            Ability2.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==9 && GlobalData.Instance.BeatSkill2Unlocked)
        {
            Ability2.GetComponent<Button>().interactable = false;
            return true;
        }
        return false;
   }

   /// <summary>
   /// Same pattern as checkForAbility2 for the first passive and the Passive1 button.
   /// </summary>
   public bool checkForPassive1(int summonIndex){
        if(summonIndex==0 && GlobalData.Instance.GrimPassive1Unlocked)
        {
            Passive1.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==1 && GlobalData.Instance.NibblesPassive1Unlocked)
        {
            Passive1.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==2 && GlobalData.Instance.GooeyPassive1Unlocked)
        {
            Passive1.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==3 && GlobalData.Instance.TheThingPassive1Unlocked)
        {
            Passive1.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==4 && GlobalData.Instance.FrostyPassive1Unlocked)
        {
            Passive1.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==5 && GlobalData.Instance.TinselPassive1Unlocked)
        {
            Passive1.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==6 && GlobalData.Instance.HalogiPassive1Unlocked)
        {
            Passive1.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==7 && GlobalData.Instance.DragonPassive1Unlocked)
        {
            Passive1.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==8 && GlobalData.Instance.LeopaldPassive1Unlocked)
        {
            Passive1.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==9 && GlobalData.Instance.BeatPassive1Unlocked)
        {
            Passive1.GetComponent<Button>().interactable = false;
            return true;
        }
        return false;
   }

   /// <summary>
   /// Same pattern for the second passive and the Passive2 button.
   /// </summary>
   public bool checkForPassive2(int summonIndex){
        if(summonIndex==0 && GlobalData.Instance.GrimPassive2Unlocked)
        {
            Passive2.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==1 && GlobalData.Instance.NibblesPassive2Unlocked)
        {
            Passive2.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==2 && GlobalData.Instance.GooeyPassive2Unlocked)
        {
            Passive2.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==3 && GlobalData.Instance.TheThingPassive2Unlocked)
        {
            Passive2.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==4 && GlobalData.Instance.FrostyPassive2Unlocked)
        {
            Passive2.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==5 && GlobalData.Instance.TinselPassive2Unlocked)
        {
            Passive2.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==6 && GlobalData.Instance.HalogiPassive2Unlocked)
        {
            Passive2.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==7 && GlobalData.Instance.DragonPassive2Unlocked)
        {
            Passive2.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==8 && GlobalData.Instance.LeopaldPassive2Unlocked)
        {
            Passive2.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==9 && GlobalData.Instance.BeatPassive2Unlocked)
        {
            Passive2.GetComponent<Button>().interactable = false;
            return true;
        }
        return false;
   }

   /// <summary>
   /// Same pattern for the third passive and the Passive3 button.
   /// </summary>
   public bool checkForPassive3(int summonIndex){
        if(summonIndex==0 && GlobalData.Instance.GrimPassive3Unlocked)
        {
            Passive3.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==1 && GlobalData.Instance.NibblesPassive3Unlocked)
        {
            Passive3.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==2 && GlobalData.Instance.GooeyPassive3Unlocked)
        {
            Passive3.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==3 && GlobalData.Instance.TheThingPassive3Unlocked)
        {
            Passive3.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==4 && GlobalData.Instance.FrostyPassive3Unlocked)
        {
            Passive3.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==5 && GlobalData.Instance.TinselPassive3Unlocked)
        {
            Passive3.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==6 && GlobalData.Instance.HalogiPassive3Unlocked)
        {
            Passive3.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==7 && GlobalData.Instance.DragonPassive3Unlocked)
        {
            Passive3.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==8 && GlobalData.Instance.LeopaldPassive3Unlocked)
        {
            Passive3.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==9 && GlobalData.Instance.BeatPassive3Unlocked)
        {
            Passive3.GetComponent<Button>().interactable = false;
            return true;
        }
        return false;
   }

   /// <summary>
   /// Same pattern for the fourth passive and the Passive4 button.
   /// </summary>
   public bool checkForPassive4(int summonIndex){
        if(summonIndex==0 && GlobalData.Instance.GrimPassive4Unlocked)
        {
            Passive4.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==1 && GlobalData.Instance.NibblesPassive4Unlocked)
        {
            Passive4.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==2 && GlobalData.Instance.GooeyPassive4Unlocked)
        {
            Passive4.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==3 && GlobalData.Instance.TheThingPassive4Unlocked)
        {
            Passive4.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==4 && GlobalData.Instance.FrostyPassive4Unlocked)
        {
            Passive4.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==5 && GlobalData.Instance.TinselPassive4Unlocked)
        {
            Passive4.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==6 && GlobalData.Instance.HalogiPassive4Unlocked)
        {
            Passive4.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==7 && GlobalData.Instance.DragonPassive4Unlocked)
        {
            Passive4.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==8 && GlobalData.Instance.LeopaldPassive4Unlocked)
        {
            Passive4.GetComponent<Button>().interactable = false;
            return true;
        }
        if(summonIndex==9 && GlobalData.Instance.BeatPassive4Unlocked)
        {
            Passive4.GetComponent<Button>().interactable = false;
            return true;
        }
        return false;
   }

    /// <summary>
    /// Resumes time at scale 1, whatever it was before pausing, and hides the stats panel when
    /// there is one.
    /// </summary>
    public virtual void ClosePauseMenu()
    {
        pausedMenu.SetActive(false);
        Time.timeScale = 1;
        GamePaused = false;
        if (StatsMenu != null)
        {
                StatsMenu.SetActive(false);
        }
    }

   /// <summary>
   /// Stops time and initialises the spell menu before showing it, hiding the in-game UI while it
   /// is open.
   /// </summary>
   public void ShowSpellMenu()
    {
        Time.timeScale = 0;
        spellMenu.GetComponent<SpellMenu2>().InitalizeMenu();
        spellMenu.SetActive(true);
        GameUI.SetActive(false);
    }
    /// <summary>
    /// Closes the rune shop first, then pushes the new choice to the player when one exists,
    /// refreshes the slot icons, and returns to the pause menu. That last step rebuilds the stats
    /// list and keeps time at 0.
    /// </summary>
    public void CloseSpellMenu()
    {
        CloseRunePurchaseMenu();

        if (Player != null)
        {
            Player.UpdateSelectedSpell();
        }

        UpdateSpellImages();
        spellMenu.SetActive(false);
        ShowPauseMenu();
        GameUI.SetActive(true);
    }


    //MINIONLOGIC//////////////////////////////////////////////////////////////////////////////
    public void ShowMinionMenu()
    {
        pausedMenu.SetActive(false);
        if(GlobalData.Instance.GrimUnlocked)
        {
            GrimImage.SetActive(true);
        }
        if(GlobalData.Instance.NibblesUnlocked)
        {
            NibblesImage.SetActive(true);
        }
        if(GlobalData.Instance.GooeyUnlocked)
        {
            GooeyImage.SetActive(true);
        }
        if(GlobalData.Instance.TheThingUnlocked)
        {
            TheThingImage.SetActive(true);
        }
        if(GlobalData.Instance.FrostyUnlocked)
        {
            FrostyImage.SetActive(true);
        }
        if(GlobalData.Instance.TinselUnlocked)
        {
            TinselImage.SetActive(true);
        }
        if(GlobalData.Instance.HalogiUnlocked)
        {
            HalogiImage.SetActive(true);
        }
        if(GlobalData.Instance.DragonUnlocked)
        {
            DragonImage.SetActive(true);
        }
        if(GlobalData.Instance.LeopaldUnlocked)
        {
            LeopaldImage.SetActive(true);
        }
        if(GlobalData.Instance.BeatUnlocked)
        {
            BeatImage.SetActive(true);
        }


        minionMenu.SetActive(true);
        GameUI.SetActive(false);
    }

    /// <summary>
    /// Closes the info and purchase panels before hiding the minion menu and returning to the pause
    /// menu.
    /// </summary>
    public void CloseMinionMenu()
    {
        CloseMinionInfoMenu();
        minionMenu.SetActive(false);
        pausedMenu.SetActive(true);
        GameUI.SetActive(true);
    }

    /// <summary>
    /// Opens the info panel for summon buttonIndex (0 to 9). All five skill buttons are first made
    /// clickable again so state from the previous minion does not carry over, then each check
    /// disables the buttons for skills already owned.
    /// </summary>
    public void ShowMinioInfonMenu(int buttonIndex)
    {
        Ability2.GetComponent<Button>().interactable = true;
        Passive1.GetComponent<Button>().interactable= true;
        Passive2.GetComponent<Button>().interactable= true;
        Passive3.GetComponent<Button>().interactable= true;
        Passive4.GetComponent<Button>().interactable= true;

        bool ab2=false;
        bool p1=false;
        bool p2=false;
        bool p3=false;
        bool p4=false;


        ab2 = checkForAbility2(buttonIndex);
        p1 = checkForPassive1(buttonIndex);
        p2 = checkForPassive2(buttonIndex);
        p3 = checkForPassive3(buttonIndex);
        p4 = checkForPassive4(buttonIndex);

        // Both index fields are set: the public minionIndex for the purchase prompt and, through
        // UpdateMinionImages, the private MinionIndex for the summon buttons.
        minionIndex = buttonIndex;
        UpdateMinionImages(buttonIndex);
       
        if(ab2){ 
            Ability2.GetComponent<Button>().interactable = false;
            }
        if(p1){
            Passive1.GetComponent<Button>().interactable = false;
        }
        if(p2){
            Passive2.GetComponent<Button>().interactable = false;
        }
        if(p3){
            Passive3.GetComponent<Button>().interactable = false;
        }
        if(p4){
            Passive4.GetComponent<Button>().interactable = false;
        }

        // All five element pages are hidden before one is shown, so only the page for this
        // minion's element stays visible.
        MinionPurchaseMenu.GetComponent<MinionPurchase>().DarkPageImage.SetActive(false);
        MinionPurchaseMenu.GetComponent<MinionPurchase>().PoisonPageImage.SetActive(false);
        MinionPurchaseMenu.GetComponent<MinionPurchase>().IcePageImage.SetActive(false);
        MinionPurchaseMenu.GetComponent<MinionPurchase>().FirePageImage.SetActive(false);
        MinionPurchaseMenu.GetComponent<MinionPurchase>().LightningPageImage.SetActive(false);

        SummonInfo summonInfo = new SummonInfo();
        // Here both arguments to getSkillName come from buttonIndex when this object is the
        // singleton Instance.
        MinionPurchaseMenu.GetComponentInChildren<TextMeshProUGUI>().text = "Purchase " + summonInfo.getSkillName(Instance.minionIndex,buttonIndex) + "?";
        // Summons are grouped in pairs by element in BookImageIndex order: 0 and 1 Dark, 2 and 3
        // Poison, 4 and 5 Ice, 6 and 7 Fire, 8 and 9 Lightning; for example index 5 shows the Ice
        // page.
        if(Instance.minionIndex==0 || 1==Instance.minionIndex){
            MinionPurchaseMenu.GetComponent<MinionPurchase>().DarkPageImage.SetActive(true);
        }
        if(2==Instance.minionIndex || 3==Instance.minionIndex){
            MinionPurchaseMenu.GetComponent<MinionPurchase>().PoisonPageImage.SetActive(true);
        }
        if(4==Instance.minionIndex || 5==Instance.minionIndex){
            MinionPurchaseMenu.GetComponent<MinionPurchase>().IcePageImage.SetActive(true);
        }
        if(6==Instance.minionIndex || 7==Instance.minionIndex){
            MinionPurchaseMenu.GetComponent<MinionPurchase>().FirePageImage.SetActive(true);
        }
        if(8==Instance.minionIndex || 9==Instance.minionIndex){
            MinionPurchaseMenu.GetComponent<MinionPurchase>().LightningPageImage.SetActive(true);
        }
        minionInfo.SetActive(true);

    }

    /// <summary>
    /// The purchase panel is closed together with the info panel so it cannot stay open for a
    /// minion no longer shown.
    /// </summary>
    public void CloseMinionInfoMenu()
    {
        CloseMinionPurchaseMenu();
        minionInfo.SetActive(false);

    }

    /// <summary>
    /// Puts the open minion into summon slot 1 unless it already fills slot 2; for example with
    /// slot 2 holding 3 and MinionIndex 3, nothing changes and the info panel stays open.
    /// </summary>
    public void Summon1Button()
    {
        if(GlobalData.Instance.Selectedsummon2 != MinionIndex)
        {

            GlobalData.Instance.Selectedsummon1 = MinionIndex;
            SummonImage1.GetComponent<Image>().sprite = MinionImages[MinionIndex];
            CloseMinionInfoMenu();
        }


    }

    /// <summary>
    /// Mirror of Summon1Button: it refuses a minion already in slot 1, otherwise it stores the
    /// minion, updates the slot 2 image and closes the info panel.
    /// </summary>
    public void Summon2Button()
    {
        if(GlobalData.Instance.Selectedsummon1 != MinionIndex)
        {
        GlobalData.Instance.Selectedsummon2 = MinionIndex;
        SummonImage2.GetComponent<Image>().sprite = MinionImages[MinionIndex];
        CloseMinionInfoMenu();
        }

    }

    /// <summary>
    /// Opens the purchase prompt for skill slot index of the minion already chosen in
    /// ShowMinioInfonMenu, so that method must run first for the skill name and element page to
    /// match.
    /// </summary>
    public void ShowMinionPurchaseMenu(int index)
    {
       minionPurchaseIndex = index;
       MinionPurchaseMenu.GetComponent<MinionPurchase>().DarkPageImage.SetActive(false);
        MinionPurchaseMenu.GetComponent<MinionPurchase>().PoisonPageImage.SetActive(false);
        MinionPurchaseMenu.GetComponent<MinionPurchase>().IcePageImage.SetActive(false);
        MinionPurchaseMenu.GetComponent<MinionPurchase>().FirePageImage.SetActive(false);
        MinionPurchaseMenu.GetComponent<MinionPurchase>().LightningPageImage.SetActive(false);


        SummonInfo summonInfo = new SummonInfo();
        // The skill name comes from the current minionIndex and the requested slot, so the prompt
        // text changes with each skill button pressed.
        MinionPurchaseMenu.GetComponentInChildren<TextMeshProUGUI>().text = "Purchase " + summonInfo.getSkillName(Instance.minionIndex,index)+ "?";
         if(Instance.minionIndex==0 || 1==Instance.minionIndex){
            MinionPurchaseMenu.GetComponent<MinionPurchase>().DarkPageImage.SetActive(true);
        }
        if(2==Instance.minionIndex || 3==Instance.minionIndex){
            MinionPurchaseMenu.GetComponent<MinionPurchase>().PoisonPageImage.SetActive(true);
        }
        if(4==Instance.minionIndex || 5==Instance.minionIndex){
            MinionPurchaseMenu.GetComponent<MinionPurchase>().IcePageImage.SetActive(true);
        }
        if(6==Instance.minionIndex || 7==Instance.minionIndex){
            MinionPurchaseMenu.GetComponent<MinionPurchase>().FirePageImage.SetActive(true);
        }
        if(8==Instance.minionIndex || 9==Instance.minionIndex){
            MinionPurchaseMenu.GetComponent<MinionPurchase>().LightningPageImage.SetActive(true);
        }
        MinionPurchaseMenu.SetActive(true);
    }

    public void CloseMinionPurchaseMenu()
    {
        MinionPurchaseMenu.SetActive(false);
    }

    public void ShowRunePurchaseMenu()
    {
        RunePurchaseMenu.SetActive(true);
    }
    public void CloseRunePurchaseMenu()
    {
        RunePurchaseMenu.SetActive(false);
    }


 
    /// <summary>
    /// Child 2 is hidden before the tooltip root, in the reverse order ShowToolTip turns them on.
    /// </summary>
    public void CloseToolTip()
    {
        ToolTip.transform.GetChild(2).gameObject.SetActive(false);
        ToolTip.SetActive(false);
    }

    /// <summary>
    /// Options replace the pause menu rather than stacking on it; time stays paused.
    /// </summary>
    public void ShowOptionsMenu()
    {
        pausedMenu.SetActive(false);
        optionsMenu.SetActive(true);
    }
    public void CloseOptionsMenu()
    {
        pausedMenu.SetActive(true);
        optionsMenu.SetActive(false);
    }

    /// <summary>
    /// Starts a mission only when a difficulty and a scene are both chosen. With difficulty normal
    /// and SceneIndex 3, currentWave goes from 0 to 1, currentScene becomes 3, and scene 3 loads; a
    /// missing choice returns with nothing changed.
    /// </summary>
    public void StartSceneMission()
    {
        if(GlobalData.Instance.DifficultyLevel==(int)Difficulty.notSelected)
        {
            return;
        }
        if(SceneIndex == 0)
        {
            return;
        }
        GlobalData.Instance.currentWave += 1;
        GlobalData.Instance.currentScene = SceneIndex;
        Instance.LoadingScene.LoadScene(SceneIndex);   
    }

    /// <summary>
    /// Depends on the tooltip's child order: child 0 holds the title text, child 1 the description
    /// text, and child 2 is switched on with the tooltip.
    /// </summary>
    public void ShowToolTip(string str1,string str2)
    {
        GameObject CardTitleTextObj = ToolTip.transform.GetChild(0).gameObject;
        GameObject CardDescriptionObj = ToolTip.transform.GetChild(1).gameObject;
        CardTitleTextObj.GetComponentInChildren<TextMeshProUGUI>().text = str1;
        CardDescriptionObj.GetComponentInChildren<TextMeshProUGUI>().text = str2;
        ToolTip.SetActive(true);
        ToolTip.transform.GetChild(2).gameObject.SetActive(true);
    }
    /// <summary>
    /// Single-text form: it blanks the title so text from an earlier tooltip does not remain.
    /// </summary>
    public void ShowToolTip(string str)
    {
        GameObject CardTitleTextObj = ToolTip.transform.GetChild(0).gameObject;
        GameObject CardDescriptionObj = ToolTip.transform.GetChild(1).gameObject;
        CardTitleTextObj.GetComponentInChildren<TextMeshProUGUI>().text = "";
        CardDescriptionObj.GetComponentInChildren<TextMeshProUGUI>().text = str;
        ToolTip.SetActive(true);
        ToolTip.transform.GetChild(2).gameObject.SetActive(true);
    }

    /// <summary>
    /// Places the tooltip at the given x and y with z fixed at 0.
    /// </summary>
    public void MoveToolTip(float x,float y)
    {
        ToolTip.transform.position = new Vector3(x,y,0);
    }

    public void SaveGame()
    {
        Save.GetComponent<SaveGame>().SaveGameData();
    }

    /// <summary>
    /// Saves before quitting so the current GlobalData state is written out first.
    /// </summary>
    public void ExitGame()
    {
       this.SaveGame();      
        Application.Quit();

    }
     /// <summary>
     /// The scene number is written before saving so the save file records MissionSelect as the
     /// current scene.
     /// </summary>
     public void StartMenuButton()
    {
        GlobalData.Instance.currentScene = (int)SceneCodes.MissionSelect;
        this.SaveGame();
        // This loads the start menu, even though MissionSelect was just recorded as the current
        // scene.
        Instance.LoadingScene.LoadScene((int)SceneCodes.StartMenu);        

    }

}
