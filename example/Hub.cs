using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// Scene 2, the hub: mission select, the upgrade, spell and minion menus, the pause menu and the
/// portal to the forest. Its buttons call the HubManager on the "GameManager" object.
/// </summary>
static class Hub
{
    /// <summary>
    /// Each name is both a child object of the upgrade menu and, with the suffixes Image, Text and
    /// DescriptionText, the name of a HubManager member that Set fills. A rename must change the
    /// object, the member and this entry together.
    /// </summary>
    static readonly string[] Upgrades =
        { "Health", "Mana", "Attack", "Damage", "MinionDamage", "DarkAttack", "PoisonAttack", "IceAttack", "FireAttack", "LightningAttack" };

    static readonly string[] Minions =
        { "Grim", "Nibbles", "Gooey", "TheThing", "Frosty", "Tinsel", "Halogi", "Dragon", "Leopald", "Beat" };

    public static void Build()
    {
        // The object keeps the name "GameManager" because button actions, such as the skill clicks
        // below, address it by that name.
        HubManager hub = Obj<HubManager>("GameManager");
        // The hub's pool gets an empty prefab list. Only the rounds fill theirs, from Prefabs.All.
        hub.gameObject.AddComponent<ObjectPool>().objectPrefabs = new GameObject[0];
        GameObject canvas = Common.Manager(hub);
        Common.SpellMenu(hub, canvas);
        GameObject[] pages = Common.PageCounters(canvas);
        (hub.DarkPages, hub.PoisonPages, hub.FirePages, hub.IcePages, hub.LightningPages) = (pages[0], pages[1], pages[2], pages[3], pages[4]);

        hub.EasyButton = Obj<Image>("EasyButton", canvas).gameObject;
        hub.NormalButton = Obj<Image>("NormalButton", canvas).gameObject;
        hub.HardButton = Obj<Image>("HardButton", canvas).gameObject;
        hub.DungeonButton = Obj<Image>("DungeonButton", canvas).gameObject;
        hub.ForestButton = Obj<Image>("ForestButton", canvas).gameObject;
        hub.LabratoryButton = Obj<Image>("LabratoryButton", canvas).gameObject;
        hub.BurntCastleButton = Obj<Image>("BurntCastleButton", canvas).gameObject;
        hub.HighScoreText = Obj<TextMeshProUGUI>("HighScoreText", canvas).gameObject;

        hub.UpgradeMenu = Obj("UpgradeMenu", canvas, false);
        hub.UpgradeButton = Obj<Button>("UpgradeButton", canvas).gameObject;
        foreach (string upgrade in Upgrades)
        {
            Set(hub, upgrade + "Image", Obj<Image>(upgrade + "Image", hub.UpgradeMenu).gameObject);
            Set(hub, upgrade + "Text", Labelled(upgrade + "Text", hub.UpgradeMenu));
            Set(hub, upgrade + "DescriptionText", Labelled(upgrade + "DescriptionText", hub.UpgradeMenu));
        }

        hub.minionMenu = Obj<MinionMenu>("MinionMenu", canvas, false).gameObject;
        // Minion portraits start hidden. Each name plus "Image" must match a HubManager member.
        foreach (string minion in Minions)
            Set(hub, minion + "Image", Obj<Image>(minion + "Image", hub.minionMenu, false).gameObject);
        hub.SummonImage1 = Obj<Image>("SummonImage1", hub.minionMenu).gameObject;
        hub.SummonImage2 = Obj<Image>("SummonImage2", hub.minionMenu).gameObject;
        hub.minionInfo = Obj("MinionInfo", canvas, false);
        hub.MinionInfoImage = Obj<Image>("MinionInfoImage", hub.minionInfo).gameObject;
        hub.Ability2 = Obj<Button>("Ability2", hub.minionInfo).gameObject;
        hub.Passive1 = Obj<Button>("Passive1", hub.minionInfo).gameObject;
        hub.Passive2 = Obj<Button>("Passive2", hub.minionInfo).gameObject;
        hub.Passive3 = Obj<Button>("Passive3", hub.minionInfo).gameObject;
        hub.Passive4 = Obj<Button>("Passive4", hub.minionInfo).gameObject;
        // The second skill and the four passives are purchase indices 1 to 5.
        GameObject[] skills = { hub.Ability2, hub.Passive1, hub.Passive2, hub.Passive3, hub.Passive4 };
        // The index is joined into the action string inside the loop, so each button keeps its own
        // number from 1 to 5.
        for (int i = 0; i < skills.Length; i++)
            Host.OnClick(skills[i], "GameManager.ShowMinionPurchaseMenu " + (i + 1));
        hub.MinionPurchaseMenu = Labelled("MinionPurchaseMenu", canvas, false);
        MinionPurchase purchase = hub.MinionPurchaseMenu.AddComponent<MinionPurchase>();
        Set(purchase, "GameManagerMenu", hub.gameObject);
        (purchase.DarkPageImage, purchase.PoisonPageImage, purchase.IcePageImage, purchase.FirePageImage, purchase.LightningPageImage) = Common.PageImages(hub.MinionPurchaseMenu);

        // The portal to the forest: walking in and pressing E starts a round.
        SceneTransition portal = Obj<SceneTransition>("Portal");
        portal.transform.position = new Vector3(0, 6, 0);
        // As a trigger, the portal lets the player walk into it instead of blocking them.
        portal.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        portal.sceneNum = (int)GameManager.SceneCodes.Forest;
        portal.toolTip = hub.ToolTip;
        portal.InfoText = "Press E to enter the forest";
        hub.MissionSceneTransition = portal;
    }
}
