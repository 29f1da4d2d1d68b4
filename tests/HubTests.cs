/*
 * Plays the hub through the host after a new game. Each test loads scene 1 and presses New Game to
 * reach the hub at build index 2. It then covers starting a mission and the portal, equipping
 * spells and runes, buying runes, minion skills and stat upgrades with element pages, the pause
 * menu, and saving. Results are read back from GlobalData and from objects found by name. Hub
 * casts the GameManager singleton to HubManager, so it only works while the hub is the loaded
 * scene.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HubTests : GameTest
{
    static HubManager Hub => (HubManager)Manager;

    [Fact]
    public void AMissionStartsOnlyWithMapAndDifficultyChosen()
    {
        // Starting with no choice, then with only the forest map chosen, shows no loading screen
        // and leaves the wave at 0.
        NewGame();
        Do("GameManager.StartSceneMission", "GameManager.MapSelection 2", "GameManager.StartSceneMission");
        Assert.False(Hub.LoadingScene.LoadingScreen.activeSelf);
        Assert.Equal(0, Data.currentWave);

        Do("GameManager.SelectDifficulty 1");
        Assert.Equal(Color.yellow, Obj("EasyButton").GetComponent<Image>().color);
        Assert.Equal("High Score: 0", Obj("HighScoreText").GetComponent<TMPro.TextMeshProUGUI>().text);
        // The data gets wave 1 and scene 3 at once, but the scene itself is only loaded after the
        // half-second wait.
        Do("GameManager.StartSceneMission");
        Assert.Equal(1, Data.currentWave);
        Assert.Equal(3, Data.currentScene);
        Do("wait 0.5");
        Assert.Equal(3, SceneManager.LoadedScene);
    }

    [Fact]
    public void ThePortalStartsTheForestRound()
    {
        NewGame();
        // Walks up for 1.2 s, stops and presses E, which here reaches the portal and loads the
        // forest round.
        Do("move 0 1", "wait 1.2", "move 0 0", "key E", "wait 0.5");
        Assert.Equal(3, SceneManager.LoadedScene);
        Assert.Equal(1, Data.currentWave);
    }

    [Fact]
    public void ASpellAndAnUnlockedRuneAreEquippedInASlot()
    {
        NewGame();
        // The rune is unlocked up front, so clicking it equips it instead of opening a purchase.
        Data.PoisonOozeRune2Unlocked = true;
        // Picks slot 3, then spell item 5 and rune 2; both choices reach the data and the slot's
        // image before the menu closes.
        Do("GameManager.ShowSpellMenu", "SpellMenu.SelectSpell 3", "SpellItem5.clicked2", "Slot3Rune2.clickedRune 3");
        Assert.Equal(5, Data.SelectedSpellindex3);
        Assert.Equal(2, Data.SelectedSpellRune3);
        Assert.Equal(Manager.SpellImages[5], Obj("SpellImage3").transform.GetChild(0).GetComponent<Image>().sprite);
        Assert.Equal(Color.yellow, Obj("Slot3Rune2").GetComponent<Button>().image.color);

        // Closing puts the choice on the player: index 5 gives a PoisonOoozeSpell in slot 3 and
        // sets its rune 2 flag.
        Do("GameManager.CloseSpellMenu");
        Assert.IsType<PoisonOoozeSpell>(Manager.Player.SpellSlot3);
        Assert.True(Data.PoisonOozeRune2);
        Assert.Equal(Manager.SpellImages[5], Manager.Spell3.GetComponent<Image>().sprite);
    }

    [Fact]
    public void ALockedRuneIsBoughtWithPagesOfItsSpellsElement()
    {
        NewGame();
        // Spell 12 is a lightning bolt. The trip through the main menu saves, then reloads the hub
        // from this data.
        Data.SelectedSpellindex2 = 12;
        Data.numberOfCurrentLightningPages = 30;
        Data.numberOfCurrentDarkPages = 30;
        Do("GameManager.ShowPauseMenu", "GameManager.StartMenuButton", "wait 0.3", "MainMenu.LoadGame", "wait 0.1");
        Do("GameManager.ShowSpellMenu", "Slot2Rune3.clickedRune 2");
        Assert.Equal(0, Data.SelectedSpellRune2);
        Assert.True(Hub.RunePurchaseMenu.activeSelf);
        Assert.Equal("Purchase " + new LightningBoltSpell().RuneName3 + "?", Hub.RunePurchaseMenu.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().text);

        // The rune costs 25 Lightning pages (30 to 5), the spell's element only; Dark pages stay
        // at 30.
        Do("RunePurchaseMenu.AcceptPurchase");
        Assert.True(Data.LightningBoltRune3Unlocked);
        Assert.Equal(5, Data.numberOfCurrentLightningPages);
        Assert.Equal(30, Data.numberOfCurrentDarkPages);
        Assert.False(Hub.RunePurchaseMenu.activeSelf);

        Do("Slot2Rune3.clickedRune 2");
        Assert.Equal(3, Data.SelectedSpellRune2);
    }

    [Fact]
    public void TooFewPagesLeaveTheRuneLockedAndSayWhy()
    {
        NewGame();
        // One page short of 25, so the purchase is refused, nothing is spent and the tooltip's
        // second child names the missing pages.
        Data.numberOfCurrentDarkPages = 24;
        Do("GameManager.ShowSpellMenu", "Slot1Rune1.clickedRune 1", "RunePurchaseMenu.AcceptPurchase");
        Assert.False(Data.DarkCommandRune1Unlocked);
        Assert.Equal(24, Data.numberOfCurrentDarkPages);
        Assert.True(Hub.ToolTip.activeSelf);
        Assert.Equal("Not enough Dark Pages!", Text(Hub.ToolTip.transform.GetChild(1).gameObject));
    }

    [Fact]
    public void RunesAndMinionSkillsArePaidInTheirElementsPages()
    {
        NewGame();
        // Spell index element × 3 and minion index element × 2 + 1 follow this element order:
        // element 2 tries spell 6 and minion 5, both reported as Ice.
        string[] shortages = { "Dark", "Poison", "Ice", "Fire", "Lightning" };
        for (int element = 0; element < 5; element++)
        {
            // All page counts are zeroed each round, so both purchases fail and only the named
            // element is tested.
            Data.numberOfCurrentDarkPages = Data.numberOfCurrentPoisonPages = Data.numberOfCurrentIcePages = 0;
            Data.numberOfCurrentFirePages = Data.numberOfCurrentLightningPages = 0;
            Hub.AcceptRunePurchaseMenu(element * 3, 1);
            Assert.Equal("Not enough " + shortages[element] + " Pages!", Text(Hub.ToolTip.transform.GetChild(1).gameObject));
            Hub.AcceptMinionPurchaseMenu(element * 2 + 1, 1);
            Assert.Equal("Not enough " + shortages[element] + " Pages!", Text(Hub.ToolTip.transform.GetChild(1).gameObject));
        }
    }

    [Fact]
    public void TwoSummonsAreChosenButNotTheSameOneTwice()
    {
        NewGame();
        Do("GameManager.ShowPauseMenu", "GameManager.ShowMinionMenu");
        Assert.True(Obj("TheThingImage").activeSelf);
        Do("GameManager.ShowMinioInfonMenu 3");
        Assert.Equal(Manager.MinionImages[3], Manager.MinionInfoImage.GetComponent<Image>().sprite);
        Do("GameManager.Summon1Button");
        Assert.Equal(3, Data.Selectedsummon1);
        Assert.Equal(Manager.MinionImages[3], Manager.SummonImage1.GetComponent<Image>().sprite);
        Assert.False(Manager.minionInfo.activeSelf);

        // The minion already taken as first summon is refused as second and the info panel stays
        // open; a different one, 7, is accepted.
        Do("GameManager.ShowMinioInfonMenu 3", "GameManager.Summon2Button");
        Assert.NotEqual(3, Data.Selectedsummon2);
        Assert.True(Manager.minionInfo.activeSelf);
        Do("GameManager.ShowMinioInfonMenu 7", "GameManager.Summon2Button");
        Assert.Equal(7, Data.Selectedsummon2);
    }

    [Fact]
    public void AMinionSkillIsBoughtWithPages()
    {
        NewGame();
        Data.numberOfCurrentIcePages = 30;
        Do("GameManager.ShowPauseMenu", "GameManager.ShowMinionMenu", "GameManager.ShowMinioInfonMenu 4", "GameManager.ShowMinionPurchaseMenu 2");
        Assert.Equal("Purchase " + new SummonInfo().getSkillName(4, 2) + "?", Text(Manager.MinionPurchaseMenu));
        Assert.True(Manager.MinionPurchaseMenu.GetComponent<MinionPurchase>().IcePageImage.activeSelf);
        // Minion 4's skill 2 unlocks FrostyPassive1 for 25 of the 30 Ice pages and turns its
        // button off.
        Do("MinionPurchaseMenu.AcceptPurchase");
        Assert.True(Data.FrostyPassive1Unlocked);
        Assert.Equal(5, Data.numberOfCurrentIcePages);
        Assert.False(Manager.Passive1.GetComponent<Button>().interactable);
        // The bought skill's button is off: its click no longer opens the purchase.
        Do("GameManager.CloseMinionInfoMenu", "GameManager.ShowMinioInfonMenu 4", "GameManager.ShowMinionPurchaseMenu 2");
        Assert.False(Manager.MinionPurchaseMenu.activeSelf);
        Do("GameManager.ShowMinionPurchaseMenu 3");
        Assert.True(Manager.MinionPurchaseMenu.activeSelf);
    }

    [Fact]
    public void AStatIsUpgradedWithPagesAndItsNextCostShows()
    {
        NewGame();
        Data.numberOfCurrentPoisonPages = 9;
        // Upgrade 0 is health; here it costs 5 Poison pages (9 to 4), reaches level 2 and shows
        // the next cost, 10, with book picture 2.
        Do("GameManager.ShowPauseMenu", "GameManager.ShowUpgradeMenu", "GameManager.PressUpgradeButton 0");
        Assert.Equal(2, Data.UpgradedHealthLevels);
        Assert.Equal(4, Data.numberOfCurrentPoisonPages);
        Assert.Equal("10", Text(Obj("HealthText")));
        Assert.Equal("Upgrade Health: 10", Text(Obj("HealthDescriptionText")));
        Assert.Equal(Manager.BookImages[2], Obj("HealthImage").GetComponent<Image>().sprite);

        // Four pages are under that cost of 10, so the level stays at 2.
        Do("GameManager.PressUpgradeButton 0");
        Assert.Equal(2, Data.UpgradedHealthLevels);
    }

    [Fact]
    public void UpgradeCostsGrowWithTheLevelUpToTheirCaps()
    {
        NewGame();
        // Level 40 health costs 100 (not 200) in Dark pages, level 30 damage 400 (not 600), level
        // 50 minion damage 200 (not 500); lightning attack is always paid in Lightning pages.
        (int index, int cap)[] caps = { (0, 100), (3, 400), (4, 200), (9, 200) };
        Data.UpgradedHealthLevels = 40;
        Data.UpgradedDamageLevels = 30;
        Data.UpgradedMinionDamageLevels = 50;
        Data.UpgradedLightningAttackPowerLevels = 40;
        // Both Dark and Lightning are set to cap − 1 (refused), then to cap (granted), so one pool
        // alone must cover the cost. A granted check also spends it: for health at 100, Dark drops
        // to 0 and the two pools sum to 100.
        foreach (var (index, cap) in caps)
        {
            Data.numberOfCurrentDarkPages = Data.numberOfCurrentLightningPages = cap - 1;
            Assert.False(Hub.CheckIfUpgradeAffordable(index));
            Data.numberOfCurrentDarkPages = Data.numberOfCurrentLightningPages = cap;
            Assert.True(Hub.CheckIfUpgradeAffordable(index));
            Assert.Equal(cap, Data.numberOfCurrentDarkPages + Data.numberOfCurrentLightningPages);
        }
    }

    [Fact]
    public void ThePauseMenuListsTheStatsAndExplainsEachRune()
    {
        NewGame();
        // The rune values index the tooltip texts: 1 in the uncommon list for soul power, 2 in the
        // rare list for blood power.
        Data.SoulPowerRune = 1;
        Data.BloodPowerRune = 2;
        Do("GameManager.ShowPauseMenu");
        Assert.Equal(0, Time.timeScale);
        Transform content = ((ScrollList)Manager.ScrollList.GetComponent<ScrollList>()).contentPanel;
        Assert.Equal("Health:   100", Text(content.GetChild(0).gameObject));
        ScrollListItem soulPower = content.GetChild(20).GetComponent<ScrollListItem>();
        ScrollListItem bloodPower = content.GetChild(21).GetComponent<ScrollListItem>();
        soulPower.HoverOverRuneInfo();
        Assert.Equal(new LootSetup().UniqueUncommonText[1], Text(Manager.ToolTip.transform.GetChild(1).gameObject));
        bloodPower.HoverOverRuneInfo();
        Assert.Equal(new LootSetup().UniqueRareText[2], Text(Manager.ToolTip.transform.GetChild(1).gameObject));

        // Options replaces the pause menu; closing both sets time back to 1.
        Do("GameManager.ShowOptionsMenu");
        Assert.False(Manager.pausedMenu.activeSelf);
        Do("GameManager.CloseOptionsMenu", "GameManager.ClosePauseMenu");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Manager.pausedMenu.activeSelf);
    }

    [Fact]
    public void SaveExitAndBackToTheMenuKeepTheProgress()
    {
        NewGame();
        Data.numberOfCurrentFirePages = 17;
        // The start menu button saves first: Fire pages zeroed afterwards come back as 17 on
        // loading, which returns to the hub.
        Do("GameManager.ShowPauseMenu", "GameManager.StartMenuButton", "wait 0.3");
        Assert.Equal(1, SceneManager.LoadedScene);
        Data.numberOfCurrentFirePages = 0;
        Do("MainMenu.LoadGame", "wait 0.1");
        Assert.Equal(2, SceneManager.LoadedScene);
        Assert.Equal(17, Data.numberOfCurrentFirePages);

        // Exiting requests a quit and leaves a save file in the test's own folder.
        Do("GameManager.ExitGame");
        Assert.True(Engine.QuitRequested);
        Assert.True(File.Exists(Application.persistentDataPath + "/gamesave.save"));
    }
}
