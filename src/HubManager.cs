/*
 * Runs the hub scene between missions. On Start it syncs the persistent GlobalData singleton into
 * the hub UI (spell slots, page counters, upgrade costs) and seeds first-time upgrade levels.
 * After that, button callbacks spend the five page currencies on spell runes, minion skills and
 * stat upgrades. Each successful spend writes the new count straight back to its counter text.
 * Difficulty and map choices share the SceneIndex and DifficultyLevel values, so the high-score
 * label reflects both, whichever is clicked last. Update polls Escape and E for menu closing and
 * scene transitions.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
 
/// <summary>
/// Extends GameManager and uses members it does not declare here, such as Spell1 to Spell4,
/// ToolTip, spellMenu, minionMenu, pausedMenu, Health, Mana, BookImages, SceneIndex, the two scene
/// transitions and the purchase menus. It also reaches the shared instance through
/// GameManager.Instance.
/// </summary>
public class HubManager : GameManager
{
    /// <summary>
    /// One counter per page currency. Each needs a TextMeshProUGUI somewhere in its children,
    /// because every page change rewrites that text with the matching GlobalData count.
    /// </summary>
    [SerializeField] public GameObject DarkPages;
    [SerializeField] public GameObject PoisonPages;
    [SerializeField] public GameObject FirePages;
    [SerializeField] public GameObject IcePages;
    [SerializeField] public GameObject LightningPages;

    /// <summary>
    /// Difficulty buttons. SelectDifficulty tints one of them yellow and the others white, so each
    /// needs an Image component on the object itself.
    /// </summary>
    [SerializeField] public GameObject EasyButton;
    [SerializeField] public GameObject NormalButton;
    [SerializeField] public GameObject HardButton;

    /// <summary>
    /// Map buttons, tinted the same way by MapSelection. Each needs its own Image component.
    /// </summary>
    [SerializeField] public GameObject DungeonButton;
    [SerializeField] public GameObject ForestButton;
    [SerializeField] public GameObject LabratoryButton;
    [SerializeField] public GameObject BurntCastleButton;

    /// <summary>
    /// Read with GetComponent rather than GetComponentInChildren, so the TextMeshProUGUI has to sit
    /// on this object itself, unlike the page counters.
    /// </summary>
    [SerializeField] public GameObject HighScoreText;

    /// <summary>
    /// Panel that ShowUpgradeMenu swaps in for the pause menu. HandleEscape checks it first, before
    /// the spell and minion menus.
    /// </summary>
    [SerializeField] public GameObject UpgradeMenu;

    /// <summary>
    /// Not read anywhere in this class.
    /// </summary>
    [SerializeField] public GameObject UpgradeButton;

    /// <summary>
    /// Each upgrade row has three objects. The Image shows the book for the page type the next
    /// upgrade spends, the Text shows that upgrade's page cost, and the DescriptionText shows a
    /// stat derived from the current level. UpdateImageAndText fills all three.
    /// </summary>
    [SerializeField] public GameObject HealthImage;
    [SerializeField] public GameObject HealthText;
    [SerializeField] public GameObject HealthDescriptionText;

    [SerializeField] public GameObject ManaImage;
    [SerializeField] public GameObject ManaText;
    [SerializeField] public GameObject ManaDescriptionText;

    [SerializeField] public GameObject AttackImage;
    [SerializeField] public GameObject AttackText;
    [SerializeField] public GameObject AttackDescriptionText;

    [SerializeField] public GameObject DamageImage;
    [SerializeField] public GameObject DamageText;
    [SerializeField] public GameObject DamageDescriptionText;

    [SerializeField] public GameObject MinionDamageImage;
    [SerializeField] public GameObject MinionDamageText;
    [SerializeField] public GameObject MinionDamageDescriptionText;

    [SerializeField] public GameObject DarkAttackImage;
    [SerializeField] public GameObject DarkAttackText;
    [SerializeField] public GameObject DarkAttackDescriptionText;

    [SerializeField] public GameObject PoisonAttackImage;
    [SerializeField] public GameObject PoisonAttackText;
    [SerializeField] public GameObject PoisonAttackDescriptionText;

    [SerializeField] public GameObject IceAttackImage;
    [SerializeField] public GameObject IceAttackText;
    [SerializeField] public GameObject IceAttackDescriptionText;

    [SerializeField] public GameObject FireAttackImage;
    [SerializeField] public GameObject FireAttackText;
    [SerializeField] public GameObject FireAttackDescriptionText;

    [SerializeField] public GameObject LightningAttackImage;
    [SerializeField] public GameObject LightningAttackText;
    [SerializeField] public GameObject LightningAttackDescriptionText;

    /// <summary>
    /// Order matters here. Levels are seeded before UpdateImageAndText runs, so the first cost
    /// shown is one multiplier rather than zero.
    /// </summary>
    public void Start()
    {
        // Time.timeScale is static and outlives scene loads. Resetting it here keeps a pause from
        // an earlier scene from freezing the hub.
        Time.timeScale = 1f;
        // Only Spell1 is null-checked. When it is assigned, Spell2 to Spell4 are used as well
        // without their own checks.
        if(Spell1 != null)
        {
        
            // A selected index of -1 marks an empty slot, which stays in whatever active state the
            // scene gave it. Any other value indexes GameManager.Instance.SpellImages, so it must
            // be within that array.
            if(GlobalData.Instance.SelectedSpellindex1 != -1)
            {
                Spell1.SetActive(true);
                Spell1.GetComponent<UnityEngine.UI.Image>().sprite = GameManager.Instance.SpellImages[GlobalData.Instance.SelectedSpellindex1];
            }

            if(GlobalData.Instance.SelectedSpellindex2 != -1)
            {
                Spell2.SetActive(true);
                Spell2.GetComponent<UnityEngine.UI.Image>().sprite = GameManager.Instance.SpellImages[GlobalData.Instance.SelectedSpellindex2];
            }

            if(GlobalData.Instance.SelectedSpellindex3 != -1)
            {
                Spell3.SetActive(true);
                Spell3.GetComponent<UnityEngine.UI.Image>().sprite = GameManager.Instance.SpellImages[GlobalData.Instance.SelectedSpellindex3];
            }

            if(GlobalData.Instance.SelectedSpellindex4 != -1)
            {
                Spell4.SetActive(true);
                Spell4.GetComponent<UnityEngine.UI.Image>().sprite = GameManager.Instance.SpellImages[GlobalData.Instance.SelectedSpellindex4];
            }

        }
        //checks if their are two of the same summon equiped then un equip
        if(GlobalData.Instance.Selectedsummon1 == GlobalData.Instance.Selectedsummon2){
            // Runs when both summon slots hold the same value, including two empty slots. Writing
            // -1 and -2 leaves the slots unequal, so this branch does not fire again on the next
            // Start unless they are set equal once more.
            GlobalData.Instance.Selectedsummon1 = -1;
            GlobalData.Instance.Selectedsummon2 = -2;
        }

        ResetGlobals();
        // Pool is taken from an ObjectPool on this same GameObject and is null if there is none.
        Pool = GetComponent<ObjectPool>();

         // Each counter is optional here. A missing one is skipped in Start, but the purchase and
         // upgrade methods below write to these counters without a check.
         if(DarkPages != null)
         {
            DarkPages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentDarkPages.ToString();
         }

         if(PoisonPages != null)
         {
            PoisonPages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentPoisonPages.ToString();
         }

         if(FirePages != null)
         {
            FirePages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentFirePages.ToString();
         }

         if(IcePages != null)
         {
            IcePages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentIcePages.ToString();
         }

         if(LightningPages != null)
         {
            LightningPages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentLightningPages.ToString();
         }

        // Every hub start sets all ten minion unlock flags to true, whatever their previous
        // values.
        GlobalData.Instance.GrimUnlocked = true;
        GlobalData.Instance.NibblesUnlocked = true;
        GlobalData.Instance.GooeyUnlocked = true;
        GlobalData.Instance.TheThingUnlocked = true;
        GlobalData.Instance.FrostyUnlocked = true;
        GlobalData.Instance.TinselUnlocked = true;
        GlobalData.Instance.HalogiUnlocked = true;
        GlobalData.Instance.DragonUnlocked = true;
        GlobalData.Instance.LeopaldUnlocked = true;
        GlobalData.Instance.BeatUnlocked = true;

        // Health level 0 is taken as the sign of untouched data. All ten upgrade levels then gain
        // one together, so each cost formula starts at one step (health 5, attack 20, minion and
        // elemental 10). Only the health level is tested, so the other nine gain one even if they
        // were already above zero.
        if(GlobalData.Instance.UpgradedHealthLevels == 0)
        {
            GlobalData.Instance.UpgradedHealthLevels = GlobalData.Instance.UpgradedHealthLevels + 1;
            GlobalData.Instance.UpgradedManaLevels = GlobalData.Instance.UpgradedManaLevels + 1;
            GlobalData.Instance.UpgradedAttackPowerLevels = GlobalData.Instance.UpgradedAttackPowerLevels + 1;
            GlobalData.Instance.UpgradedDamageLevels = GlobalData.Instance.UpgradedDamageLevels + 1;
            GlobalData.Instance.UpgradedMinionDamageLevels = GlobalData.Instance.UpgradedMinionDamageLevels + 1;

            GlobalData.Instance.UpgradedDarkAttackPowerLevels = GlobalData.Instance.UpgradedDarkAttackPowerLevels + 1;
            GlobalData.Instance.UpgradedPoisonAttackPowerLevels = GlobalData.Instance.UpgradedPoisonAttackPowerLevels + 1;
            GlobalData.Instance.UpgradedIceAttackPowerLevels = GlobalData.Instance.UpgradedIceAttackPowerLevels + 1;
            GlobalData.Instance.UpgradedFireAttackPowerLevels = GlobalData.Instance.UpgradedFireAttackPowerLevels + 1;
            GlobalData.Instance.UpgradedLightningAttackPowerLevels = GlobalData.Instance.UpgradedLightningAttackPowerLevels + 1;
        }

        UpdateImageAndText();

    }

    /// <summary>
    /// Runs every frame: Escape closes menus, E tries both scene transitions, and the player's
    /// health and mana labels refresh.
    /// </summary>
    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            HandleEscape();
        }

        if(Input.GetKeyDown(KeyCode.E))
        {
            // Both transitions are tried on the same key press when both exist. Whichever
            // CheckTransition acts decides what happens.
            if(MissionSceneTransition != null)
            {
                MissionSceneTransition.CheckTransition();
            }

            if(HubSceneTransition != null)
            {
                HubSceneTransition.CheckTransition();
            }
        }

        if(Player != null)
        {
            // Mana is shown as the player's mana plus GlobalData.ManaIncrease, so the label
            // includes the upgrade bonus even if Player.Mana does not.
            Health.GetComponentInChildren<TextMeshProUGUI>().text = Player.Health.ToString();
            Mana.GetComponentInChildren<TextMeshProUGUI>().text = (Player.Mana + GlobalData.Instance.ManaIncrease).ToString();
        }
    }

    /// <summary>
    /// Closes at most one menu per press, in the order upgrade, spell, minion, and restores time
    /// scale 1 after a close. With no menu open, the press goes to SpellMenu2.DropselectedSpell
    /// instead.
    /// </summary>
    public override void HandleEscape()
    {
        // The tooltip is hidden on every Escape press, whichever branch follows.
        ToolTip.SetActive(false);
        if (UpgradeMenu.activeSelf)
        {
            CloseUpgradeMenu();
            Time.timeScale = 1f;
        }
        else if (spellMenu.activeSelf)
        {
            CloseSpellMenu();
            Time.timeScale = 1f;
        }
        else if (minionMenu.activeSelf)
        {
            CloseMinionMenu();
            Time.timeScale = 1f;
        }
        else
        {
            spellMenu.GetComponent<SpellMenu2>().DropselectedSpell();
        }
    }

    /// <summary>
    /// Buys one rune for one spell at a flat price of 25 pages. The page type depends on which
    /// block of three spellIndex falls in. UnlockRune then sets the flag, and the purchase menu
    /// closes whatever the outcome.
    /// </summary>
    public void AcceptRunePurchaseMenu(int spellIndex, int runeIndex)
    {
        // nothingBought stays true only when no purchase branch went through. In that case, the
        // tooltip below shows the shortage message.
        bool nothingBought = true;
        string notEnoughPages = "";
        // Spell indexes come in blocks of three: 0 to 2 dark, 3 to 5 poison, 6 to 8 ice, 9 to 11
        // fire, 12 to 14 lightning. An index outside 0 to 14 matches no block, so nothing is spent
        // and the tooltip opens with an empty message.
        if(spellIndex == 0 || spellIndex == 1 || spellIndex == 2)
        {
            // Example: with 30 dark pages and spellIndex 1, the count drops to 5 and the rune
            // unlocks. With 20, nothing changes and the shortage message is set.
            if(GlobalData.Instance.numberOfCurrentDarkPages >= 25)
            {
                GlobalData.Instance.numberOfCurrentDarkPages = GlobalData.Instance.numberOfCurrentDarkPages-25;
                DarkPages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentDarkPages.ToString();
                // Pages are deducted before UnlockRune runs. A runeIndex outside 1 to 3 still
                // costs 25 pages but sets no flag, and an already unlocked rune is charged again.
                UnlockRune(spellIndex, runeIndex);
                nothingBought = false;
            }
            else
            {
                notEnoughPages = "Not enough Dark Pages!";
            }
        }

        if(spellIndex == 3 || spellIndex == 4 || spellIndex == 5)
        {
            if(GlobalData.Instance.numberOfCurrentPoisonPages >= 25)
            {
                GlobalData.Instance.numberOfCurrentPoisonPages = GlobalData.Instance.numberOfCurrentPoisonPages-25;
                PoisonPages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentPoisonPages.ToString();
                UnlockRune(spellIndex, runeIndex);
                nothingBought = false;
            }
            else
            {
                notEnoughPages = "Not enough Poison Pages!";
            }
        }

        if(spellIndex == 6 || spellIndex == 7 || spellIndex == 8)
        {
            if(GlobalData.Instance.numberOfCurrentIcePages >= 25)
            {
                GlobalData.Instance.numberOfCurrentIcePages = GlobalData.Instance.numberOfCurrentIcePages-25;
                IcePages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentIcePages.ToString();
                UnlockRune(spellIndex, runeIndex);
                nothingBought = false;
            }
            else
            {
                notEnoughPages = "Not enough Ice Pages!";
            }
        }

        if(spellIndex == 9 || spellIndex == 10 || spellIndex == 11)
        {
            if(GlobalData.Instance.numberOfCurrentFirePages >= 25)
            {
                GlobalData.Instance.numberOfCurrentFirePages = GlobalData.Instance.numberOfCurrentFirePages-25;
                FirePages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentFirePages.ToString();
                UnlockRune(spellIndex, runeIndex);
                nothingBought = false;
            }
            else
            {
                notEnoughPages = "Not enough Fire Pages!";
            }
        }

        if(spellIndex == 12 || spellIndex == 13 || spellIndex == 14)
        {
            if(GlobalData.Instance.numberOfCurrentLightningPages >= 25)
            {
                GlobalData.Instance.numberOfCurrentLightningPages = GlobalData.Instance.numberOfCurrentLightningPages-25;
                LightningPages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentLightningPages.ToString();
                UnlockRune(spellIndex, runeIndex);
                nothingBought = false;
            }
            else
            {
                notEnoughPages = "Not enough Lightning Pages!";
            }
        }

        // Tooltip layout assumed here: child 0 holds the title, child 1 the description, and child
        // 2 is switched on alongside. Each of the first two needs a TextMeshProUGUI in its
        // children.
        if(ToolTip != null)
        {
            if(nothingBought)
            {
                GameObject toolTipTitle = ToolTip.transform.GetChild(0).gameObject;
                GameObject toolTipDescription = ToolTip.transform.GetChild(1).gameObject;

                toolTipTitle.GetComponentInChildren<TextMeshProUGUI>().text = "";
                toolTipDescription.GetComponentInChildren<TextMeshProUGUI>().text = notEnoughPages;
                ToolTip.SetActive(true);

                ToolTip.transform.GetChild(2).gameObject.SetActive(true);
            }
        }

        // The rune menu closes on success, on shortage and on an unmatched index alike.
        RunePurchaseMenu.SetActive(false);
    }

    /// <summary>
    /// Same pattern as AcceptRunePurchaseMenu, but minions come in pairs per page type: 0 and 1
    /// dark, 2 and 3 poison, 4 and 5 ice, 6 and 7 fire, 8 and 9 lightning. The price is also a flat
    /// 25 pages.
    /// </summary>
    public void AcceptMinionPurchaseMenu(int minionIndex, int runeIndex)
    {
       bool nothingBought = true;
        string notEnoughPages = "";
        if(minionIndex == 0 || 1 == minionIndex)
        {
            if(GlobalData.Instance.numberOfCurrentDarkPages >= 25)
            {
                GlobalData.Instance.numberOfCurrentDarkPages = GlobalData.Instance.numberOfCurrentDarkPages-25;
                DarkPages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentDarkPages.ToString();
                // Pages are taken before the flag is set. A runeIndex outside 1 to 5 spends 25
                // pages without unlocking anything.
                UnlockMinionStuff(minionIndex, runeIndex);
                nothingBought = false;
            }
            else
            {
                notEnoughPages = "Not enough Dark Pages!";
            }
        }

        if(2 == minionIndex || 3 == minionIndex)
        {
            if(GlobalData.Instance.numberOfCurrentPoisonPages >= 25)
            {
                GlobalData.Instance.numberOfCurrentPoisonPages = GlobalData.Instance.numberOfCurrentPoisonPages-25;
                PoisonPages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentPoisonPages.ToString();
                UnlockMinionStuff(minionIndex, runeIndex);
                nothingBought = false;
            }
            else
            {
                notEnoughPages = "Not enough Poison Pages!";
            }
        }

        if(4 == minionIndex || 5 == minionIndex)
        {
            if(GlobalData.Instance.numberOfCurrentIcePages >= 25)
            {
                GlobalData.Instance.numberOfCurrentIcePages = GlobalData.Instance.numberOfCurrentIcePages-25;
                IcePages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentIcePages.ToString();
                UnlockMinionStuff(minionIndex, runeIndex);
                nothingBought = false;
            }
            else
            {
                notEnoughPages = "Not enough Ice Pages!";
            }
        }

        if(6 == minionIndex || 7 == minionIndex)
        {
            if(GlobalData.Instance.numberOfCurrentFirePages >= 25)
            {
                GlobalData.Instance.numberOfCurrentFirePages = GlobalData.Instance.numberOfCurrentFirePages-25;
                FirePages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentFirePages.ToString();
                UnlockMinionStuff(minionIndex, runeIndex);
                nothingBought = false;
            }
            else
            {
                notEnoughPages = "Not enough Fire Pages!";
            }
        }

        if(8 == minionIndex || 9 == minionIndex)
        {
            if(GlobalData.Instance.numberOfCurrentLightningPages >= 25)
            {
                GlobalData.Instance.numberOfCurrentLightningPages = GlobalData.Instance.numberOfCurrentLightningPages-25;
                LightningPages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentLightningPages.ToString();
                UnlockMinionStuff(minionIndex, runeIndex);
                nothingBought = false;
            }
            else
            {
                notEnoughPages = "Not enough Lightning Pages!";
            }
        }

        // Same tooltip layout and shortage handling as the rune purchase. An index outside 0 to 9
        // leaves the message empty.
        if(ToolTip != null)
        {
            if(nothingBought)
            {
                GameObject toolTipTitle = ToolTip.transform.GetChild(0).gameObject;
                GameObject toolTipDescription = ToolTip.transform.GetChild(1).gameObject;

                toolTipTitle.GetComponentInChildren<TextMeshProUGUI>().text = "";
                toolTipDescription.GetComponentInChildren<TextMeshProUGUI>().text = notEnoughPages;
                ToolTip.SetActive(true);

                ToolTip.transform.GetChild(2).gameObject.SetActive(true);
            }
        }
        // These five calls run after every attempt, bought or not, so they see the unlock flags
        // after any change made above.
        GameManager.Instance.checkForAbility2(minionIndex);
        GameManager.Instance.checkForPassive1(minionIndex);
        GameManager.Instance.checkForPassive2(minionIndex);
        GameManager.Instance.checkForPassive3(minionIndex);
        GameManager.Instance.checkForPassive4(minionIndex);


        // The minion purchase menu closes on every path, as the rune menu does.
        MinionPurchaseMenu.SetActive(false);
    }

    /// <summary>
    /// Swaps the pause menu for the upgrade panel. CloseUpgradeMenu does the reverse, and
    /// HandleEscape calls it too.
    /// </summary>
    public void ShowUpgradeMenu()
    {
        pausedMenu.SetActive(false);
        UpgradeMenu.SetActive(true);
    }

    public void CloseUpgradeMenu()
    {
        pausedMenu.SetActive(true);
        UpgradeMenu.SetActive(false);
    }

    /// <summary>
    /// The numeric values 0 to 9 are the int indexes the upgrade buttons pass in. The methods below
    /// compare against (int) casts, so reordering or inserting members changes which upgrade each
    /// button buys.
    /// </summary>
    public enum Upgrades
    {
        Health,
        Mana,
        Attack,
        Damage,
        MinionDamage,
        DarkAttack,
        PoisonAttack,
        IceAttack,
        FireAttack,
        LightningAttack
    }

    /// <summary>
    /// Raises one upgrade level by one, but only after CheckIfUpgradeAffordable has already taken
    /// the pages.
    /// </summary>
    public void PressUpgradeButton(int index)
    {
        // CheckIfUpgradeAffordable does more than test: on true it has already subtracted the cost
        // and updated a page counter. Calling it again would charge twice.
        if(CheckIfUpgradeAffordable(index))
        {
            if(index == (int)Upgrades.Health)
            {
                GlobalData.Instance.UpgradedHealthLevels = GlobalData.Instance.UpgradedHealthLevels + 1;
            }
            else if(index == (int)Upgrades.Mana)
            {
                GlobalData.Instance.UpgradedManaLevels = GlobalData.Instance.UpgradedManaLevels + 1;
            }
            else if(index == (int)Upgrades.Attack)
            {
                GlobalData.Instance.UpgradedAttackPowerLevels = GlobalData.Instance.UpgradedAttackPowerLevels + 1;
            }
            else if(index == (int)Upgrades.Damage)
            {
                GlobalData.Instance.UpgradedDamageLevels = GlobalData.Instance.UpgradedDamageLevels + 1;
            }
            else if(index == (int)Upgrades.MinionDamage)
            {
                GlobalData.Instance.UpgradedMinionDamageLevels = GlobalData.Instance.UpgradedMinionDamageLevels + 1;
            }
            else if(index == (int)Upgrades.DarkAttack)
            {
                GlobalData.Instance.UpgradedDarkAttackPowerLevels = GlobalData.Instance.UpgradedDarkAttackPowerLevels + 1;
            }
            else if(index == (int)Upgrades.PoisonAttack)
            {
                GlobalData.Instance.UpgradedPoisonAttackPowerLevels = GlobalData.Instance.UpgradedPoisonAttackPowerLevels + 1;
            }
            else if(index == (int)Upgrades.IceAttack)
            {
                GlobalData.Instance.UpgradedIceAttackPowerLevels = GlobalData.Instance.UpgradedIceAttackPowerLevels + 1;
            }
            else if(index == (int)Upgrades.FireAttack)
            {
                GlobalData.Instance.UpgradedFireAttackPowerLevels = GlobalData.Instance.UpgradedFireAttackPowerLevels + 1;
            }
            else if(index == (int)Upgrades.LightningAttack)
            {
                GlobalData.Instance.UpgradedLightningAttackPowerLevels = GlobalData.Instance.UpgradedLightningAttackPowerLevels + 1;
            }
            // Redraws all ten upgrade rows so the next cost and page type match the new level.
            UpdateImageAndText();
        }
    }

    /// <summary>
    /// Works out the cost of the next level and the page type to spend, then deducts the cost if
    /// there are enough pages. It returns true only when a deduction happened.
    /// </summary>
    public bool CheckIfUpgradeAffordable(int index)
    {
        // These defaults stand when index matches no Upgrades value: cost 5 of page type 0.
        int totalCost = 5;
        int pageType = 0;
        if(index == (int)Upgrades.Health)
        {
            // Example: health level 3 gives a cost of 15. 3 % 5 = 3 picks page type 3, so fire
            // pages are charged. At level 5 the type wraps back to 0.
            totalCost = 5*GlobalData.Instance.UpgradedHealthLevels;
            pageType = (GlobalData.Instance.UpgradedHealthLevels%5);
        }
        else if(index == (int)Upgrades.Mana)
        {
            totalCost = 5*GlobalData.Instance.UpgradedManaLevels;
            pageType = (GlobalData.Instance.UpgradedManaLevels%5);
        }
        else if(index == (int)Upgrades.Attack)
        {
            // Example: attack level 7 costs 140 and 7 % 5 = 2 picks ice pages. At level 20 the
            // cost reaches 400, and from there the cap below holds it.
            totalCost = 20*GlobalData.Instance.UpgradedAttackPowerLevels;
            pageType = (GlobalData.Instance.UpgradedAttackPowerLevels%5);
        }
        else if(index == (int)Upgrades.Damage)
        {
            totalCost = 20*GlobalData.Instance.UpgradedDamageLevels;
            pageType = (GlobalData.Instance.UpgradedDamageLevels%5);
        }
        else if(index == (int)Upgrades.MinionDamage)
        {
            totalCost = 10*GlobalData.Instance.UpgradedMinionDamageLevels;
            pageType = (GlobalData.Instance.UpgradedMinionDamageLevels%5);
        }
        else if(index == (int)Upgrades.DarkAttack)
        {
            totalCost = 10*GlobalData.Instance.UpgradedDarkAttackPowerLevels;
            // The five elemental upgrades always spend their own element's pages and never rotate.
            // Values 0 to 4 match the pageType branches below.
            pageType = (0);
        }
        else if(index == (int)Upgrades.PoisonAttack)
        {
            totalCost = 10*GlobalData.Instance.UpgradedPoisonAttackPowerLevels;
            pageType = (1);
        }
        else if(index == (int)Upgrades.IceAttack)
        {
            totalCost = 10*GlobalData.Instance.UpgradedIceAttackPowerLevels;
            pageType = (2);
        }
        else if(index == (int)Upgrades.FireAttack)
        {
            totalCost = 10*GlobalData.Instance.UpgradedFireAttackPowerLevels;
            pageType = (3);
        }
        else if(index == (int)Upgrades.LightningAttack)
        {
            totalCost = 10*GlobalData.Instance.UpgradedLightningAttackPowerLevels;
            pageType = (4);
        }

        // Price caps: 400 for attack and damage, 200 for minion damage and the five elements, and
        // 100 for health and mana. Each cap is reached at level 20, so every level after that
        // costs the same. UpdateImageAndText shows the same capped numbers.
        if(index == (int)Upgrades.Attack || index == (int)Upgrades.Damage)
        {
            if(totalCost >= 400){totalCost = 400;}
        }
        else if(index == (int)Upgrades.MinionDamage || index == (int)Upgrades.DarkAttack || index == (int)Upgrades.PoisonAttack || index == (int)Upgrades.IceAttack || index == (int)Upgrades.FireAttack || index == (int)Upgrades.LightningAttack)
        {
            if(totalCost >= 200){totalCost = 200;}
        }
        else
        {
            if(totalCost >= 100){totalCost = 100;}
        }

        // Page type mapping: 0 dark, 1 poison, 2 ice, 3 fire, 4 lightning. The matching counter
        // text is rewritten right after the subtraction.
        if(pageType == 0)
        {
            if(GlobalData.Instance.numberOfCurrentDarkPages >= totalCost)
            {
                GlobalData.Instance.numberOfCurrentDarkPages = GlobalData.Instance.numberOfCurrentDarkPages-totalCost;
                DarkPages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentDarkPages.ToString();
                return true;
            }
        }
        else if(pageType == 1)
        {
            if(GlobalData.Instance.numberOfCurrentPoisonPages >= totalCost)
            {
                GlobalData.Instance.numberOfCurrentPoisonPages = GlobalData.Instance.numberOfCurrentPoisonPages-totalCost;
                PoisonPages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentPoisonPages.ToString();
                return true;
            }
        }
        else if(pageType == 2)
        {
            if(GlobalData.Instance.numberOfCurrentIcePages >= totalCost)
            {
                GlobalData.Instance.numberOfCurrentIcePages = GlobalData.Instance.numberOfCurrentIcePages-totalCost;
                IcePages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentIcePages.ToString();
                return true;
            }
        }
        else if(pageType == 3)
        {
            if(GlobalData.Instance.numberOfCurrentFirePages >= totalCost)
            {
                GlobalData.Instance.numberOfCurrentFirePages = GlobalData.Instance.numberOfCurrentFirePages-totalCost;
                FirePages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentFirePages.ToString();
                return true;
            }
        }
        else if(pageType == 4)
        {
            if(GlobalData.Instance.numberOfCurrentLightningPages >= totalCost)
            {
                GlobalData.Instance.numberOfCurrentLightningPages = GlobalData.Instance.numberOfCurrentLightningPages-totalCost;
                LightningPages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentLightningPages.ToString();
                return true;
            }
        }
        // Reached when the page count is too low or pageType is outside 0 to 4. No counter
        // changed.
        return false;
    }

    /// <summary>
    /// Fills every upgrade row from the current levels. Text shows the next cost with the same caps
    /// as CheckIfUpgradeAffordable. Descriptions show a stat computed from the level. Images pick a
    /// book by the same level % 5 rotation used for page type. Every row field must be assigned.
    /// </summary>
    public void UpdateImageAndText()
    {
        // Same figure as the health cost: 5 per level, shown as 100 once 5 * level passes 100.
        if((5*GlobalData.Instance.UpgradedHealthLevels) <= 100){HealthText.GetComponentInChildren<TextMeshProUGUI>().text = (5*GlobalData.Instance.UpgradedHealthLevels).ToString();}
        else{HealthText.GetComponentInChildren<TextMeshProUGUI>().text = (100).ToString();}
        
        if((5*GlobalData.Instance.UpgradedManaLevels) <= 100){ManaText.GetComponentInChildren<TextMeshProUGUI>().text = (5*GlobalData.Instance.UpgradedManaLevels).ToString();}
        else{ManaText.GetComponentInChildren<TextMeshProUGUI>().text = (100).ToString();}
        
        if((20*GlobalData.Instance.UpgradedAttackPowerLevels) <= 400){AttackText.GetComponentInChildren<TextMeshProUGUI>().text = (20*GlobalData.Instance.UpgradedAttackPowerLevels).ToString();}
        else{AttackText.GetComponentInChildren<TextMeshProUGUI>().text = (400).ToString();}
        
        if((20*GlobalData.Instance.UpgradedDamageLevels) <= 400){DamageText.GetComponentInChildren<TextMeshProUGUI>().text = (20*GlobalData.Instance.UpgradedDamageLevels).ToString();}
        else{DamageText.GetComponentInChildren<TextMeshProUGUI>().text = (400).ToString();}
        
        if((10*GlobalData.Instance.UpgradedMinionDamageLevels) <= 200){MinionDamageText.GetComponentInChildren<TextMeshProUGUI>().text = (10*GlobalData.Instance.UpgradedMinionDamageLevels).ToString();}
        else{MinionDamageText.GetComponentInChildren<TextMeshProUGUI>().text = (200).ToString();}

        // The strict comparison gives the same text as <= would, because the else branch also
        // prints 200 when the product is exactly 200.
        if((10*GlobalData.Instance.UpgradedDarkAttackPowerLevels)<200){DarkAttackText.GetComponentInChildren<TextMeshProUGUI>().text = (10*GlobalData.Instance.UpgradedDarkAttackPowerLevels).ToString();}
        else{DarkAttackText.GetComponentInChildren<TextMeshProUGUI>().text = (200).ToString();}

        if((10*GlobalData.Instance.UpgradedPoisonAttackPowerLevels)<200){PoisonAttackText.GetComponentInChildren<TextMeshProUGUI>().text = (10*GlobalData.Instance.UpgradedPoisonAttackPowerLevels).ToString();}
        else{PoisonAttackText.GetComponentInChildren<TextMeshProUGUI>().text = (200).ToString();}

        if((10*GlobalData.Instance.UpgradedIceAttackPowerLevels)<200){IceAttackText.GetComponentInChildren<TextMeshProUGUI>().text = (10*GlobalData.Instance.UpgradedIceAttackPowerLevels).ToString();}
        else{IceAttackText.GetComponentInChildren<TextMeshProUGUI>().text = (200).ToString();}

        if((10*GlobalData.Instance.UpgradedFireAttackPowerLevels)<200){FireAttackText.GetComponentInChildren<TextMeshProUGUI>().text = (10*GlobalData.Instance.UpgradedFireAttackPowerLevels).ToString();}
        else{FireAttackText.GetComponentInChildren<TextMeshProUGUI>().text = (200).ToString();}

        if((10*GlobalData.Instance.UpgradedLightningAttackPowerLevels)<200){LightningAttackText.GetComponentInChildren<TextMeshProUGUI>().text = (10*GlobalData.Instance.UpgradedLightningAttackPowerLevels).ToString();}
        else{LightningAttackText.GetComponentInChildren<TextMeshProUGUI>().text = (200).ToString();}


        // These lines are not capped. Health and mana show 5 per level, damage 3 percent per
        // level, and the others show the raw level number.
        HealthDescriptionText.GetComponentInChildren<TextMeshProUGUI>().text = "Upgrade Health: " + (5*GlobalData.Instance.UpgradedHealthLevels).ToString();
        ManaDescriptionText.GetComponentInChildren<TextMeshProUGUI>().text = "Upgrade Mana: " + (5*GlobalData.Instance.UpgradedManaLevels).ToString();
        AttackDescriptionText.GetComponentInChildren<TextMeshProUGUI>().text = "Upgrade Attack Power: " + (GlobalData.Instance.UpgradedAttackPowerLevels).ToString();
        DamageDescriptionText.GetComponentInChildren<TextMeshProUGUI>().text = "Upgrade Damage: " + (3*GlobalData.Instance.UpgradedDamageLevels).ToString() + "%";
        MinionDamageDescriptionText.GetComponentInChildren<TextMeshProUGUI>().text = "Upgrade Minion Damage: " + (GlobalData.Instance.UpgradedMinionDamageLevels).ToString();
        DarkAttackDescriptionText.GetComponentInChildren<TextMeshProUGUI>().text = "Upgrade Dark Attack: " + (GlobalData.Instance.UpgradedDarkAttackPowerLevels).ToString();
        PoisonAttackDescriptionText.GetComponentInChildren<TextMeshProUGUI>().text = "Upgrade Poison Attack: " + (GlobalData.Instance.UpgradedPoisonAttackPowerLevels).ToString();
        IceAttackDescriptionText.GetComponentInChildren<TextMeshProUGUI>().text = "Upgrade Ice Attack: " + (GlobalData.Instance.UpgradedIceAttackPowerLevels).ToString();
        FireAttackDescriptionText.GetComponentInChildren<TextMeshProUGUI>().text = "Upgrade Fire Attack: " + (GlobalData.Instance.UpgradedFireAttackPowerLevels).ToString();
        LightningAttackDescriptionText.GetComponentInChildren<TextMeshProUGUI>().text = "Upgrade Lightning Attack: " + (GlobalData.Instance.UpgradedLightningAttackPowerLevels).ToString();

        // Using level % 5 keeps the picture in step with the pageType chosen in
        // CheckIfUpgradeAffordable. For example, mana level 4 shows BookImages[4] and is charged
        // against page type 4. BookImages must hold at least five sprites.
        HealthImage.GetComponent<UnityEngine.UI.Image>().sprite = BookImages[GlobalData.Instance.UpgradedHealthLevels%5]; 
        ManaImage.GetComponent<UnityEngine.UI.Image>().sprite = BookImages[GlobalData.Instance.UpgradedManaLevels%5]; 
        AttackImage.GetComponent<UnityEngine.UI.Image>().sprite = BookImages[GlobalData.Instance.UpgradedAttackPowerLevels%5]; 
        DamageImage.GetComponent<UnityEngine.UI.Image>().sprite = BookImages[GlobalData.Instance.UpgradedDamageLevels%5]; 
        MinionDamageImage.GetComponent<UnityEngine.UI.Image>().sprite = BookImages[GlobalData.Instance.UpgradedMinionDamageLevels%5]; 
        // Elemental rows always show a fixed book through the BookImageIndex enum, matching their
        // fixed page type.
        DarkAttackImage.GetComponent<UnityEngine.UI.Image>().sprite = BookImages[(int)BookImageIndex.DarkBook]; 
        PoisonAttackImage.GetComponent<UnityEngine.UI.Image>().sprite = BookImages[(int)BookImageIndex.PoisonBook]; 
        IceAttackImage.GetComponent<UnityEngine.UI.Image>().sprite = BookImages[(int)BookImageIndex.IceBook]; 
        FireAttackImage.GetComponent<UnityEngine.UI.Image>().sprite = BookImages[(int)BookImageIndex.FireBook]; 
        LightningAttackImage.GetComponent<UnityEngine.UI.Image>().sprite = BookImages[(int)BookImageIndex.LightningBook]; 
    }

    /// <summary>
    /// Shows the tooltip for one skill of the minion currently chosen in
    /// GameManager.Instance.minionIndex. The index argument picks which skill.
    /// </summary>
    public void HoverOverMinionInfo(int index)
    {
        SummonInfo summonInfo = new SummonInfo();
        // Past x = 500 pixels the tooltip moves 300 pixels left of the cursor. At or left of 500
        // it is not moved here.
        if (Input.mousePosition.x > 500f)
        {
            GameManager.Instance.MoveToolTip(Input.mousePosition.x - 300f, Input.mousePosition.y);
        }
        string name;
        // The name depends on both the current minion and the skill index. The description is
        // looked up by the skill index alone.
        name = summonInfo.getSkillName(GameManager.Instance.minionIndex, index);
        string description = summonInfo.getDescription(index);
        ShowToolTip(name, description);
    }

    /// <summary>
    /// Hides the tooltip that HoverOverMinionInfo opened.
    /// </summary>
    public void StoppedHoverOverMinionInfo()
    {
        GameManager.Instance.CloseToolTip();
    }


    /// <summary>
    /// Stores the chosen difficulty and highlights its button. The high-score label then shows the
    /// record for this difficulty on the map held in SceneIndex.
    /// </summary>
    public void SelectDifficulty(int level)
    {
        // All three buttons are reset to white first, so exactly one stays yellow for a matching
        // level. An unmatched level leaves all three white.
        EasyButton.GetComponent<UnityEngine.UI.Image>().color = Color.white;
        NormalButton.GetComponent<UnityEngine.UI.Image>().color = Color.white;
        HardButton.GetComponent<UnityEngine.UI.Image>().color = Color.white;

        // The level is stored before any branch, so MapSelection reads it later even if it matches
        // no Difficulty value.
        GlobalData.Instance.DifficultyLevel = level;
        if(level == (int)Difficulty.easy)
        {
            EasyButton.GetComponent<UnityEngine.UI.Image>().color = Color.yellow;
            // If SceneIndex matches none of the four maps, for example before any map has been
            // chosen, the high-score text is left unchanged.
            if(SceneIndex == (int)SceneCodes.Forest){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxEasyForestScore.ToString();}
            else if(SceneIndex == (int)SceneCodes.Dungeon){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxEasyDungeonScore.ToString();}
            else if(SceneIndex == (int)SceneCodes.Labratory){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxEasyLabratoryScore.ToString();}
            else if(SceneIndex == (int)SceneCodes.BurntCastle){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxEasyBurntCastleScore.ToString();}
        }
        else if(level == (int)Difficulty.normal)
        {
            NormalButton.GetComponent<UnityEngine.UI.Image>().color = Color.yellow;
            if(SceneIndex == (int)SceneCodes.Forest){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxNormalForestScore.ToString();}
            else if(SceneIndex == (int)SceneCodes.Dungeon){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxNormalDungeonScore.ToString();}
            else if(SceneIndex == (int)SceneCodes.Labratory){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxNormalLabratoryScore.ToString();}
            else if(SceneIndex == (int)SceneCodes.BurntCastle){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxNormalBurntCastleScore.ToString();}
        }
        else if(level == (int)Difficulty.hard)
        {
            HardButton.GetComponent<UnityEngine.UI.Image>().color = Color.yellow;
            if(SceneIndex == (int)SceneCodes.Forest){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxHardForestScore.ToString();}
            else if(SceneIndex == (int)SceneCodes.Dungeon){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxHardDungeonScore.ToString();}
            else if(SceneIndex == (int)SceneCodes.Labratory){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxHardLabratoryScore.ToString();}
            else if(SceneIndex == (int)SceneCodes.BurntCastle){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxHardBurntCastleScore.ToString();}
        }
    }

    /// <summary>
    /// Mirror of SelectDifficulty. It records the map's scene code in SceneIndex and highlights the
    /// map button. It then shows the high score for that map at the stored
    /// GlobalData.DifficultyLevel, so either click order ends with the label matching both choices.
    /// </summary>
    public void MapSelection(int mapIndex)
    {
        DungeonButton.GetComponent<UnityEngine.UI.Image>().color = Color.white;
        ForestButton.GetComponent<UnityEngine.UI.Image>().color = Color.white;
        LabratoryButton.GetComponent<UnityEngine.UI.Image>().color = Color.white;
        BurntCastleButton.GetComponent<UnityEngine.UI.Image>().color = Color.white;

        // Each map button picks that map's first round scene. SelectDifficulty reads these same
        // scene numbers.
        if(mapIndex == (int)Maps.Dungeon){SceneIndex = (int)SceneCodes.Dungeon;}
        else if(mapIndex == (int)Maps.Forest){SceneIndex = (int)SceneCodes.Forest;}
        else if(mapIndex == (int)Maps.Labratory){SceneIndex = (int)SceneCodes.Labratory;}
        else if(mapIndex == (int)Maps.BurntCastle){SceneIndex = (int)SceneCodes.BurntCastle;}
        
        // An unmatched mapIndex leaves SceneIndex, all button colours except the reset, and the
        // label as they were.
        if(mapIndex == (int)Maps.Dungeon)
        {
            DungeonButton.GetComponent<UnityEngine.UI.Image>().color = Color.yellow;
            if(GlobalData.Instance.DifficultyLevel == (int)Difficulty.easy){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxEasyDungeonScore.ToString();}
            else if(GlobalData.Instance.DifficultyLevel == (int)Difficulty.normal){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxNormalDungeonScore.ToString();}
            else if(GlobalData.Instance.DifficultyLevel == (int)Difficulty.hard){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxHardDungeonScore.ToString();}
        }
        else if(mapIndex == (int)Maps.Forest)
        {
            ForestButton.GetComponent<UnityEngine.UI.Image>().color = Color.yellow;
            if(GlobalData.Instance.DifficultyLevel == (int)Difficulty.easy){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxEasyForestScore.ToString();}
            else if(GlobalData.Instance.DifficultyLevel == (int)Difficulty.normal){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxNormalForestScore.ToString();}
            else if(GlobalData.Instance.DifficultyLevel == (int)Difficulty.hard){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxHardForestScore.ToString();}
        }
        else if(mapIndex == (int)Maps.Labratory)
        {
            LabratoryButton.GetComponent<UnityEngine.UI.Image>().color = Color.yellow;
            if(GlobalData.Instance.DifficultyLevel == (int)Difficulty.easy){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxEasyLabratoryScore.ToString();}
            else if(GlobalData.Instance.DifficultyLevel == (int)Difficulty.normal){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxNormalLabratoryScore.ToString();}
            else if(GlobalData.Instance.DifficultyLevel == (int)Difficulty.hard){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxHardLabratoryScore.ToString();}
        }
        else if(mapIndex == (int)Maps.BurntCastle)
        {
            BurntCastleButton.GetComponent<UnityEngine.UI.Image>().color = Color.yellow;
            if(GlobalData.Instance.DifficultyLevel == (int)Difficulty.easy){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxEasyBurntCastleScore.ToString();}
            else if(GlobalData.Instance.DifficultyLevel == (int)Difficulty.normal){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxNormalBurntCastleScore.ToString();}
            else if(GlobalData.Instance.DifficultyLevel == (int)Difficulty.hard){HighScoreText.GetComponent<TextMeshProUGUI>().text = "High Score: " + GlobalData.Instance.MaxHardBurntCastleScore.ToString();}
        }


    }

    /// <summary>
    /// Sets one rune flag in GlobalData from the spell and rune indexes. Flags are only ever set to
    /// true here, never cleared, and unmatched indexes do nothing.
    /// </summary>
    private void UnlockRune(int spellIndex, int runeIndex)
    {
        //Dark Spells | 0 1 2
        if(spellIndex == 0)
        {
            // Rune indexes run 1 to 3. Index 0 or anything above 3 sets no flag for this spell.
            // The same holds for every spell block below.
            if(runeIndex == 1){GlobalData.Instance.DarkCommandRune1Unlocked = true;}
            if(runeIndex == 2){GlobalData.Instance.DarkCommandRune2Unlocked = true;}
            if(runeIndex == 3){GlobalData.Instance.DarkCommandRune3Unlocked = true;}
        }

        if(spellIndex == 1)
        {
            if(runeIndex == 1){GlobalData.Instance.DrainLifeRune1Unlocked = true;}
            if(runeIndex == 2){GlobalData.Instance.DrainLifeRune2Unlocked = true;}
            if(runeIndex == 3){GlobalData.Instance.DrainLifeRune3Unlocked = true;}
        }

        if(spellIndex == 2)
        {
            if(runeIndex == 1){GlobalData.Instance.ShadowBoltRune1Unlocked = true;}
            if(runeIndex == 2){GlobalData.Instance.ShadowBoltRune2Unlocked = true;}
            if(runeIndex == 3){GlobalData.Instance.ShadowBoltRune3Unlocked = true;}
        }

        //Poison Spells | 3 4 5
        if(spellIndex == 3)
        {
            if(runeIndex == 1){GlobalData.Instance.PoisonNovaRune1Unlocked = true;}
            if(runeIndex == 2){GlobalData.Instance.PoisonNovaRune2Unlocked = true;}
            if(runeIndex == 3){GlobalData.Instance.PoisonNovaRune3Unlocked = true;}
        }

        if(spellIndex == 4)
        {
            if(runeIndex == 1){GlobalData.Instance.PoisonMistRune1Unlocked = true;}
            if(runeIndex == 2){GlobalData.Instance.PoisonMistRune2Unlocked = true;}
            if(runeIndex == 3){GlobalData.Instance.PoisonMistRune3Unlocked = true;}
        }

        if(spellIndex == 5)
        {
            if(runeIndex == 1){GlobalData.Instance.PoisonOozeRune1Unlocked = true;}
            if(runeIndex == 2){GlobalData.Instance.PoisonOozeRune2Unlocked = true;}
            if(runeIndex == 3){GlobalData.Instance.PoisonOozeRune3Unlocked = true;}
        }

        //Ice Spells | 6 7 8
        if(spellIndex == 6)
        {
            if(runeIndex == 1){GlobalData.Instance.RayOfFrostRune1Unlocked = true;}
            if(runeIndex == 2){GlobalData.Instance.RayOfFrostRune2Unlocked = true;}
            if(runeIndex == 3){GlobalData.Instance.RayOfFrostRune3Unlocked = true;}
        }

        if(spellIndex == 7)
        {
            if(runeIndex == 1){GlobalData.Instance.IcePrisonRune1Unlocked = true;}
            if(runeIndex == 2){GlobalData.Instance.IcePrisonRune2Unlocked = true;}
            if(runeIndex == 3){GlobalData.Instance.IcePrisonRune3Unlocked = true;}
        }

        if(spellIndex == 8)
        {
            if(runeIndex == 1){GlobalData.Instance.FrostArmorRune1Unlocked = true;}
            if(runeIndex == 2){GlobalData.Instance.FrostArmorRune2Unlocked = true;}
            if(runeIndex == 3){GlobalData.Instance.FrostArmorRune3Unlocked = true;}
        }

        //Fire Spells | 9 10 11
        if(spellIndex == 9)
        {
            if(runeIndex == 1){GlobalData.Instance.FlameSlashRune1Unlocked = true;}
            if(runeIndex == 2){GlobalData.Instance.FlameSlashRune2Unlocked = true;}
            if(runeIndex == 3){GlobalData.Instance.FlameSlashRune3Unlocked = true;}
        }

        if(spellIndex == 10)
        {
            if(runeIndex == 1){GlobalData.Instance.FireballRune1Unlocked = true;}
            if(runeIndex == 2){GlobalData.Instance.FireballRune2Unlocked = true;}
            if(runeIndex == 3){GlobalData.Instance.FireballRune3Unlocked = true;}
        }

        if(spellIndex == 11)
        {
            if(runeIndex == 1){GlobalData.Instance.FireWheelRune1Unlocked = true;}
            if(runeIndex == 2){GlobalData.Instance.FireWheelRune2Unlocked = true;}
            if(runeIndex == 3){GlobalData.Instance.FireWheelRune3Unlocked = true;}
        }

        //Lightning Spells | 12 13 14
        if(spellIndex == 12)
        {
            if(runeIndex == 1){GlobalData.Instance.LightningBoltRune1Unlocked = true;}
            if(runeIndex == 2){GlobalData.Instance.LightningBoltRune2Unlocked = true;}
            if(runeIndex == 3){GlobalData.Instance.LightningBoltRune3Unlocked = true;}
        }

        if(spellIndex == 13)
        {
            if(runeIndex == 1){GlobalData.Instance.OverchargeRune1Unlocked = true;}
            if(runeIndex == 2){GlobalData.Instance.OverchargeRune2Unlocked = true;}
            if(runeIndex == 3){GlobalData.Instance.OverchargeRune3Unlocked = true;}
        }

        if(spellIndex == 14)
        {
            if(runeIndex == 1){GlobalData.Instance.LightningRodRune1Unlocked = true;}
            if(runeIndex == 2){GlobalData.Instance.LightningRodRune2Unlocked = true;}
            if(runeIndex == 3){GlobalData.Instance.LightningRodRune3Unlocked = true;}
        }

    }

    /// <summary>
    /// Sets one minion unlock flag in GlobalData. minionIndex 0 to 9 picks the minion, in the same
    /// order as the page-type pairs in AcceptMinionPurchaseMenu. Flags are only ever set to true
    /// here.
    /// </summary>
    private void UnlockMinionStuff(int minionIndex, int purchaseIndex)
    {
        if(minionIndex == 0)
        {
            // Purchase index 1 unlocks the second skill and 2 to 5 unlock passives 1 to 4. Any
            // other value sets nothing, and the same holds for every minion block below.
            if(purchaseIndex == 1){GlobalData.Instance.GrimSkill2Unlocked = true;}
            if(purchaseIndex == 2){GlobalData.Instance.GrimPassive1Unlocked = true;}
            if(purchaseIndex == 3){GlobalData.Instance.GrimPassive2Unlocked = true;}
            if(purchaseIndex == 4){GlobalData.Instance.GrimPassive3Unlocked = true;}
            if(purchaseIndex == 5){GlobalData.Instance.GrimPassive4Unlocked = true;}
        }

        if(minionIndex == 1)
        {
            if(purchaseIndex == 1){GlobalData.Instance.NibblesSkill2Unlocked = true;}
            if(purchaseIndex == 2){GlobalData.Instance.NibblesPassive1Unlocked = true;}
            if(purchaseIndex == 3){GlobalData.Instance.NibblesPassive2Unlocked = true;}
            if(purchaseIndex == 4){GlobalData.Instance.NibblesPassive3Unlocked = true;}
            if(purchaseIndex == 5){GlobalData.Instance.NibblesPassive4Unlocked = true;}
        }

        if(minionIndex == 2)
        {
            if(purchaseIndex == 1){GlobalData.Instance.GooeySkill2Unlocked = true;}
            if(purchaseIndex == 2){GlobalData.Instance.GooeyPassive1Unlocked = true;}
            if(purchaseIndex == 3){GlobalData.Instance.GooeyPassive2Unlocked = true;}
            if(purchaseIndex == 4){GlobalData.Instance.GooeyPassive3Unlocked = true;}
            if(purchaseIndex == 5){GlobalData.Instance.GooeyPassive4Unlocked = true;}
        }

        if(minionIndex == 3)
        {
            if(purchaseIndex == 1){GlobalData.Instance.TheThingSkill2Unlocked = true;}
            if(purchaseIndex == 2){GlobalData.Instance.TheThingPassive1Unlocked = true;}
            if(purchaseIndex == 3){GlobalData.Instance.TheThingPassive2Unlocked = true;}
            if(purchaseIndex == 4){GlobalData.Instance.TheThingPassive3Unlocked = true;}
            if(purchaseIndex == 5){GlobalData.Instance.TheThingPassive4Unlocked = true;}
        }

        if(minionIndex == 4)
        {
            if(purchaseIndex == 1){GlobalData.Instance.FrostySkill2Unlocked = true;}
            if(purchaseIndex == 2){GlobalData.Instance.FrostyPassive1Unlocked = true;}
            if(purchaseIndex == 3){GlobalData.Instance.FrostyPassive2Unlocked = true;}
            if(purchaseIndex == 4){GlobalData.Instance.FrostyPassive3Unlocked = true;}
            if(purchaseIndex == 5){GlobalData.Instance.FrostyPassive4Unlocked = true;}
        }

        if(minionIndex == 5)
        {
            if(purchaseIndex == 1){GlobalData.Instance.TinselSkill2Unlocked = true;}
            if(purchaseIndex == 2){GlobalData.Instance.TinselPassive1Unlocked = true;}
            if(purchaseIndex == 3){GlobalData.Instance.TinselPassive2Unlocked = true;}
            if(purchaseIndex == 4){GlobalData.Instance.TinselPassive3Unlocked = true;}
            if(purchaseIndex == 5){GlobalData.Instance.TinselPassive4Unlocked = true;}
        }

        if(minionIndex == 6)
        {
            if(purchaseIndex == 1){GlobalData.Instance.HalogiSkill2Unlocked = true;}
            if(purchaseIndex == 2){GlobalData.Instance.HalogiPassive1Unlocked = true;}
            if(purchaseIndex == 3){GlobalData.Instance.HalogiPassive2Unlocked = true;}
            if(purchaseIndex == 4){GlobalData.Instance.HalogiPassive3Unlocked = true;}
            if(purchaseIndex == 5){GlobalData.Instance.HalogiPassive4Unlocked = true;}
        }

        if(minionIndex == 7)
        {
            if(purchaseIndex == 1){GlobalData.Instance.DragonSkill2Unlocked = true;}
            if(purchaseIndex == 2){GlobalData.Instance.DragonPassive1Unlocked = true;}
            if(purchaseIndex == 3){GlobalData.Instance.DragonPassive2Unlocked = true;}
            if(purchaseIndex == 4){GlobalData.Instance.DragonPassive3Unlocked = true;}
            if(purchaseIndex == 5){GlobalData.Instance.DragonPassive4Unlocked = true;}
        }

        if(minionIndex == 8)
        {
            if(purchaseIndex == 1){GlobalData.Instance.LeopaldSkill2Unlocked = true;}
            if(purchaseIndex == 2){GlobalData.Instance.LeopaldPassive1Unlocked = true;}
            if(purchaseIndex == 3){GlobalData.Instance.LeopaldPassive2Unlocked = true;}
            if(purchaseIndex == 4){GlobalData.Instance.LeopaldPassive3Unlocked = true;}
            if(purchaseIndex == 5){GlobalData.Instance.LeopaldPassive4Unlocked = true;}
        }

        if(minionIndex == 9)
        {
            if(purchaseIndex == 1){GlobalData.Instance.BeatSkill2Unlocked = true;}
            if(purchaseIndex == 2){GlobalData.Instance.BeatPassive1Unlocked = true;}
            if(purchaseIndex == 3){GlobalData.Instance.BeatPassive2Unlocked = true;}
            if(purchaseIndex == 4){GlobalData.Instance.BeatPassive3Unlocked = true;}
            if(purchaseIndex == 5){GlobalData.Instance.BeatPassive4Unlocked = true;}
        }
    }
}
