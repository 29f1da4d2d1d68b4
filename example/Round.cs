using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The combat rounds (3, 6, 9, 12) and boss rounds (4, 7, 10, 13): CombatManager with its round
/// UI, the WaveManager of the map, the ObjectPool, the player with its aim and the camera that
/// follows it. Round buttons call the CombatManager on the "GameManager" object.
/// </summary>
static class Round
{
    public static void Register()
    {
        foreach (int scene in new[] { 3, 6, 9, 12 })
            UnityEngine.SceneManagement.SceneManager.Register(scene, () => Build(scene, false));
        foreach (int scene in new[] { 4, 7, 10, 13 })
            UnityEngine.SceneManagement.SceneManager.Register(scene, () => Build(scene, true));
    }

    static void Build(int scene, bool boss)
    {
        CombatManager combat = Obj<CombatManager>("GameManager");
        // The pool is filled before anything else, because the queen lookup at the end searches
        // it.
        combat.gameObject.AddComponent<ObjectPool>().objectPrefabs = Prefabs.All();
        GameObject canvas = Common.Manager(combat);
        Common.SpellMenu(combat, canvas);

        GameObject aim = Obj("Aim", combat.Player.gameObject);
        combat.playerAim = aim.AddComponent<PlayerAim>();
        combat.playerAim.aimWeaponEndPointTransform = Obj("WeaponEndPoint", aim).transform;
        // The weapon end point sits 0.8 units along the aim's local x axis.
        combat.playerAim.aimWeaponEndPointTransform.localPosition = new Vector3(0.8f, 0, 0);
        CameraAdjustments follow = Obj<CameraAdjustments>("Main Camera");
        follow.tag = "MainCamera";
        follow.gameObject.AddComponent<Camera>();
        // At z -10 the camera looks toward the scene drawn at z 0.
        follow.transform.position = new Vector3(0, 0, -10);
        follow.followTransform = combat.Player.transform;

        WaveManager waves = Obj<WaveManager>("WaveManager");
        waves.CombatManager = combat.gameObject;
        // Scenes 3–4 use the forest map, 6–7 the dungeon, 9–10 the lab and 12–13 the burnt castle.
        Set(waves, scene <= 4 ? "ForestMap" : scene <= 7 ? "DungeonMap" : scene <= 10 ? "LabMap" : "BurntMap", true);
        combat.WaveManager = waves.gameObject;

        combat.RoundTimerText = Obj<TextMeshProUGUI>("RoundTimerText", canvas).gameObject;
        combat.MoneyText = Obj<TextMeshProUGUI>("MoneyText", canvas).gameObject;
        combat.RoundText = Obj<TextMeshProUGUI>("RoundText", canvas).gameObject;
        combat.NekoWafferSlots = CooldownSlot("NekoWafferSlots", canvas);
        combat.DashButton = CooldownSlot("DashButton", canvas);
        combat.RoundFailed = Obj("RoundFailed", canvas, false);
        combat.WaveEnd = Obj("WaveEnd", canvas, false);

        combat.RoundWonMenu = Obj("RoundWonMenu", canvas, false);
        combat.PrimaryPageWonText = Labelled("PrimaryPageWonText", combat.RoundWonMenu);
        combat.SecondaryPageWonText = Labelled("SecondaryPageWonText", combat.RoundWonMenu);
        combat.SellButton = Labelled("SellButton", combat.RoundWonMenu);
        combat.chest1 = Chest("Chest1", combat.RoundWonMenu, 1);
        // Only the second chest is active when the menu opens.
        combat.chest2 = Chest("Chest2", combat.RoundWonMenu, 2, true);
        combat.chest3 = Chest("Chest3", combat.RoundWonMenu, 3);
        combat.SpecialChest = Chest("SpecialChest", combat.RoundWonMenu, 0);
        SceneTransition next = Labelled("NextRoundButton", combat.RoundWonMenu).AddComponent<SceneTransition>();
        // After a boss round the button leads to mission select. Otherwise it loads the same round
        // scene again.
        next.sceneNum = boss ? (int)GameManager.SceneCodes.MissionSelect : scene;
        combat.NextRoundButton = next.gameObject;
        combat.HubSceneTransition = Obj<SceneTransition>("HubSceneTransition", canvas, false);
        combat.HubSceneTransition.sceneNum = (int)GameManager.SceneCodes.MissionSelect;

        StatManager stats = combat.StatManager.GetComponent<StatManager>();
        stats.DamageStatsMenu = Obj("DamageStatsMenu", canvas, false);
        stats.DamageText = Obj<TextMeshProUGUI>("DamageText", stats.DamageStatsMenu).gameObject;

        foreach (string minion in new[] { "Warrior", "Archer", "Mage" })
        {
            MinionHandler slot = Obj<MinionHandler>(minion + "Slot", canvas);
            slot.TimerText = Labelled(minion + "Timer", slot.gameObject);
            slot.CountText = Labelled(minion + "Count", slot.gameObject);
            slot.Mask = Obj<Image>(minion + "Mask", slot.gameObject);
            slot.MinionCooldown = 10;
            // The type name must match the summon prefab names Warrior, Archer and Mage in
            // Prefabs.Summons.
            Set(slot, "SummonTypeName", minion);
        }

        // In the boss round of the forest, the queen waits at the top of the arena.
        if (scene == (int)GameManager.SceneCodes.SpiderQueen)
        {
            // Array.Find returns null when no prefab carries that name.
            GameObject queen = Object.Instantiate(System.Array.Find(combat.GetComponent<ObjectPool>().objectPrefabs, p => p.name == "QueenSpider"));
            // Instantiate appends "(Clone)" to the name, so the prefab name is set back.
            queen.name = "QueenSpider";
            queen.transform.position = new Vector3(0, 10, 0);
        }
    }

    /// <summary>A bar slot whose cooldown mask a SpellHandler draws, with a count text.</summary>
    static GameObject CooldownSlot(string name, GameObject canvas)
    {
        GameObject slot = Labelled(name, canvas);
        SpellHandler handler = slot.AddComponent<SpellHandler>();
        handler.Mask = Obj<Image>(name + "Mask", slot);
        // The timer text starts hidden.
        handler.TimerText = Labelled(name + "Timer", slot, false);
        return slot;
    }

    /// <summary>A loot chest of the round-won menu, with its own tooltip.</summary>
    public static GameObject Chest(string name, GameObject parent, int number, bool active = false)
    {
        LootSetup chest = Obj<LootSetup>(name, parent, active);
        chest.ChestNumber = number;
        chest.toolTip = Obj(name + "ToolTip", chest.gameObject, false);
        chest.TitleText = Labelled(name + "Title", chest.toolTip);
        chest.InfoText = Labelled(name + "Info", chest.toolTip);
        chest.MoneyTextText = Labelled(name + "Price", chest.toolTip);
        chest.ButtonText = Labelled(name + "Button", chest.toolTip);
        chest.ButtonText.AddComponent<Button>();
        return chest.gameObject;
    }
}
