using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The shops (5, 8, 11, 14): three chests to walk into and buy from, the reroll stand, the exit
/// back to the map's rounds, and the pause and spell menus of the hub. Buttons call the
/// ShopManager on the "GameManager" object, the chests' LootSetup and the Reroll.
/// </summary>
static class Shop
{
    public static void Register()
    {
        foreach (int scene in new[] { 5, 8, 11, 14 })
            SceneManager.Register(scene, () => Build(scene));
    }

    static void Build(int scene)
    {
        ShopManager shop = Obj<ShopManager>("GameManager");
        GameObject canvas = Common.Manager(shop);
        Common.SpellMenu(shop, canvas);
        GameObject[] pages = Common.PageCounters(canvas);
        (shop.DarkPages, shop.PoisonPages, shop.FirePages, shop.IcePages, shop.LightningPages) = (pages[0], pages[1], pages[2], pages[3], pages[4]);
        shop.MoneyText = Obj<TextMeshProUGUI>("MoneyText", canvas).gameObject;
        shop.chest1 = Stand(Round.Chest("Chest1", null, 1, true), -3);
        shop.chest2 = Stand(Round.Chest("Chest2", null, 2, true), 0);
        shop.chest3 = Stand(Round.Chest("Chest3", null, 3, true), 3);
        foreach (GameObject chest in new[] { shop.chest1, shop.chest2, shop.chest3 })
            Host.OnClick(chest.GetComponent<LootSetup>().ButtonText, chest.name + ".ShopButton");

        Reroll reroll = Stand(Obj("Reroll"), 0, -3).AddComponent<Reroll>();
        reroll.toolTip = Obj("RerollToolTip", reroll.gameObject, false);
        Labelled("RerollTitle", reroll.toolTip);
        Labelled("RerollDescription", reroll.toolTip);
        reroll.MoneyTextText = Labelled("RerollPrice", reroll.toolTip);
        reroll.ButtonText = Labelled("RerollButton", reroll.toolTip);
        reroll.ButtonText.AddComponent<Button>();
        Host.OnClick(reroll.ButtonText, "Reroll.RerollButton");
        reroll.ShopManager = shop.gameObject;

        // The exit leads back to the rounds of the same map.
        SceneTransition exit = Stand(Obj("Exit"), 6, 0).AddComponent<SceneTransition>();
        exit.sceneNum = scene - 2;
        exit.toolTip = shop.ToolTip;
        exit.TitleText = "Exit";
        exit.InfoText = "Press E to go on to the next round";
        shop.MissionSceneTransition = exit;
    }

    /// <summary>Places an object in the room with a trigger the player can walk into.</summary>
    static GameObject Stand(GameObject go, float x, float y = 3)
    {
        go.transform.position = new Vector3(x, y, 0);
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        return go;
    }
}
