/*
 * Tests the shop scene, loaded directly with a chosen amount of money. The player is walked with
 * move commands to a chest or the reroll stand, which shows its tooltip, price and button; button
 * commands then attempt the purchase. Price and affordability are checked against the money held.
 * Other tests call LootSetup and the spell menu directly to check rarity cuts, element weights and
 * rune purchases.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The forest's shop, started directly as the host can.</summary>
public class ShopTests : GameTest
{
    /// <summary>
    /// The cast only holds while the shop scene is loaded.
    /// </summary>
    static ShopManager Shop => (ShopManager)Manager;

    static void EnterShop(int money)
    {
        // The money is written after the scene starts, then a 0.1-second wait lets the scene pick
        // it up.
        Start(5);
        Data.Money = money;
        Do("wait 0.1");
    }

    [Fact]
    public void WalkingIntoAChestShowsItsPriceAndBuyingItTakesTheMoney()
    {
        // 5 money against the 10 price of a rarity 1 chest, so the button stays disabled.
        EnterShop(5);
        LootSetup chest = Shop.chest2.GetComponent<LootSetup>();
        chest.Rarity = 1;
        chest.commoneffectIndex = LootSetup.CommonEffectsIndex.DarkAttack;
        int dark = Data.DarkAttackPower;
        // Half a second walking up reaches chest 2 and shows its tooltip.
        Do("move 0 1", "wait 0.5", "move 0 0");
        Assert.True(chest.toolTip.activeSelf);
        Assert.Equal("10 Money", Text(chest.MoneyTextText));
        Assert.False(chest.ButtonText.GetComponent<Button>().interactable);
        // The button is off, so its click buys nothing.
        Do("Chest2.ShopButton", "wait 0.05");
        Assert.Equal(5, Data.Money);
        Assert.Equal(dark, Data.DarkAttackPower);
        Assert.True(Shop.chest2.activeSelf);

        // A rarity 3 chest costs 50. Walking away and back refreshes the price, and buying it
        // leaves 60 - 50 = 10 money.
        Data.Money = 60;
        chest.Rarity = 3;
        chest.rareeffectIndex = LootSetup.RareEffectsIndex.Luck;
        Do("move 0 -1", "wait 0.5", "move 0 1", "wait 0.5", "move 0 0");
        Assert.Equal("50 Money", Text(chest.MoneyTextText));
        Assert.True(chest.ButtonText.GetComponent<Button>().interactable);
        float luck = Data.Luck;
        Do("Chest2.ShopButton", "wait 0.05");
        Assert.Equal(10, Data.Money);
        Assert.True(Data.Luck > luck);
        Assert.False(Shop.chest2.activeSelf);
        Assert.Equal("Money: 10", Shop.MoneyText.GetComponent<TMPro.TextMeshProUGUI>().text);
    }

    [Fact]
    public void ARerollCostsTenTimesTheRollCountAndRefillsTheChests()
    {
        EnterShop(35);
        // Setting looted1 hides chest 1 on the next frame.
        Shop.looted1 = true;
        Do("wait 0.05");
        Assert.False(Shop.chest1.activeSelf);
        Reroll reroll = Obj("Reroll").GetComponent<Reroll>();
        // Pressed from the start position, the reroll costs nothing; only after walking down to
        // the stand does a press take money.
        Do("Reroll.RerollButton");
        Assert.Equal(35, Data.Money);
        Do("move 0 -1", "wait 0.5", "move 0 0", "Reroll.RerollButton");
        // The first reroll costs 10 (35 to 25) and shows 20 as the next price; it also brings all
        // three chests back.
        Assert.Equal(25, Data.Money);
        Assert.Equal("20 Money", Text(reroll.MoneyTextText));
        Assert.True(Shop.chest1.activeSelf && Shop.chest2.activeSelf && Shop.chest3.activeSelf);
        Assert.True(reroll.ButtonText.GetComponent<Button>().interactable);
        Do("Reroll.RerollButton");
        // The second reroll costs 20 (25 to 5). The next price of 30 is more than 5, so the button
        // turns off and a further press changes nothing.
        Assert.Equal(5, Data.Money);
        Assert.False(reroll.ButtonText.GetComponent<Button>().interactable);
        Do("Reroll.RerollButton");
        Assert.Equal(5, Data.Money);
    }

    [Fact]
    public void TheExitAndELeadOnToTheNextRound()
    {
        EnterShop(0);
        Data.currentWave = 5;
        // Away from the exit, E leaves the shop scene loaded.
        Do("key E");
        Assert.Equal(5, SceneManager.LoadedScene);
        // 1.1 seconds walking right reaches the exit, whose tooltip reads "Exit". E then loads the
        // round, scene 3, with the wave left at 5.
        Do("move 1 0", "wait 1.1", "move 0 0");
        Assert.Equal("Exit", Text(Manager.ToolTip.transform.GetChild(0).gameObject));
        Do("key E", "wait 0.3");
        Assert.Equal(3, SceneManager.LoadedScene);
        Assert.Equal(5, Data.currentWave);
    }

    [Fact]
    public void ALockedRuneIsBoughtInTheShopsSpellMenu()
    {
        EnterShop(0);
        // With 26 fire pages, the rune purchase costs 25 and leaves 1, shown in FirePages.
        Data.numberOfCurrentFirePages = 26;
        Data.SelectedSpellindex1 = 10;
        Do("GameManager.ShowSpellMenu", "Slot1Rune2.clickedRune 1");
        Assert.True(Shop.RunePurchaseMenu.activeSelf);
        Do("RunePurchaseMenu.AcceptShopPurchase");
        Assert.True(Data.FireballRune2Unlocked);
        Assert.Equal(1, Data.numberOfCurrentFirePages);
        Assert.Equal("1", Text(Shop.FirePages));
    }

    [Fact]
    public void LuckMovesTheRarityCutsAndWeightsPickTheElementsRune()
    {
        EnterShop(0);
        LootSetup chest = Shop.chest1.GetComponent<LootSetup>();
        // At base luck, 80 gives rarity 2 and 40 gives 1. With Luck 10, the same rolls give 3 and
        // 2.
        chest.GetRarity(80);
        Assert.Equal(2, chest.Rarity);
        chest.GetRarity(40);
        Assert.Equal(1, chest.Rarity);
        Data.Luck = 10;
        chest.GetRarity(80);
        Assert.Equal(3, chest.Rarity);
        chest.GetRarity(40);
        Assert.Equal(2, chest.Rarity);

        // With PoisonWeight at 10, none of 50 draws is Vulnerable and more than 30 are
        // CorrosiveBite.
        Data.PoisonWeight = 10;
        int[] runes = Enumerable.Range(0, 50).Select(_ => chest.UncommonElementPool()).ToArray();
        Assert.DoesNotContain((int)LootSetup.UncommonEffectsIndex.Vulnerable, runes);
        Assert.True(runes.Count(r => r == (int)LootSetup.UncommonEffectsIndex.CorrosiveBite) > 30);
    }
}
