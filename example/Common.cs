using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The parts that the hub, the rounds and the shop share: the player with its spell bar, the
/// pause, options and spell menus, the tooltip, the loading screen and the save object.
/// </summary>
static class Common
{
    /// <summary>The sound effects the spells play, as blank clips.</summary>
    static readonly string[] Clips =
    {
        "BasicFireball", "ElectricShock", "FlameSlash", "FrostArmor", "IceArrow", "LightningBolt", "Venom1", "Venom2",
        "magic_spell_electro_24", "magic_spell_freeze_07", "magic_spell_inferno_01",
    };

    /// <summary>
    /// Wires a GameManager's shared fields to a new canvas and player; returns the canvas.
    /// </summary>
    public static GameObject Manager(GameManager gm)
    {
        Obj<GlobalData>("GlobalData");
        GameObject canvas = Obj("Canvas");
        gm.Player = Player(gm, canvas);
        gm.Health = Labelled("Health", canvas);
        gm.Mana = Labelled("Mana", canvas);
        gm.ToolTip = Obj("ToolTip", canvas, false);
        Labelled("Title", gm.ToolTip);
        Labelled("Description", gm.ToolTip);
        Obj("Frame", gm.ToolTip, false);
        gm.FamiliarQuips = Labelled("FamiliarQuips", canvas);
        gm.pausedMenu = Obj("PauseMenu", canvas, false);
        Set(gm, "optionsMenu", Obj("OptionsMenu", canvas, false));
        gm.StatsMenu = Obj("StatsMenu", canvas, false);
        ScrollList list = Obj<ScrollList>("ScrollList", gm.StatsMenu);
        list.contentPanel = Obj("Content", list.gameObject).transform;
        list.TextPrefab = Prefab(Labelled("StatLine"));
        ScrollListItem line = Obj<ScrollListItem>("RuneLine");
        line.icon = line.gameObject.AddComponent<Image>();
        line.TextPrefab = Labelled("Text", line.gameObject);
        list.LinePrefab = Prefab(line.gameObject);
        gm.ScrollList = list.gameObject;
        gm.GameUI = Obj("GameUI", canvas);
        gm.Save = Obj<SaveGame>("Save").gameObject;
        SoundManager sound = Obj<SoundManager>("SoundManager");
        sound.SFXSource = sound.gameObject.AddComponent<AudioSource>();
        sound.SoundEffects = System.Array.ConvertAll(Clips, clip => new AudioClip { name = clip });
        gm.SoundManager = sound.gameObject;
        gm.StatManager = Obj<StatManager>("StatManager").gameObject;
        gm.LoadingScene = Obj<LoadingData>("LoadingData", canvas);
        gm.LoadingScene.LoadingScreen = Obj("LoadingScreen", gm.LoadingScene.gameObject, false);
        gm.LoadingScene.LoadingBarFill = Obj<Image>("LoadingBarFill", gm.LoadingScene.LoadingScreen);
        return canvas;
    }

    /// <summary>
    /// The player, tagged "Player", with its body, its movement and the four spell slots of the
    /// spell bar, which GameManager shows as Spell1-4 and SpellMask1-4.
    /// </summary>
    static Player Player(GameManager gm, GameObject canvas)
    {
        Player player = Obj<Player>("Player");
        player.tag = "Player";
        player.projectileType = "Projectile";
        player.MaxHealth = 100;
        player.MaxMana = 100;
        player.AttackCooldown = 0.5f;
        player.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
        EnemyMovement movement = player.gameObject.AddComponent<EnemyMovement>();
        movement.rigidBody = player.gameObject.AddComponent<Rigidbody2D>();
        movement.speed = 5;
        GameObject bar = Obj("SpellBar", canvas);
        GameObject[] spells = new GameObject[4], masks = new GameObject[4];
        SpellHandler[] slots = new SpellHandler[4];
        for (int i = 0; i < 4; i++)
        {
            spells[i] = Obj("Spell" + (i + 1), bar, i < 2);
            spells[i].AddComponent<Image>();
            slots[i] = spells[i].AddComponent<SpellHandler>();
            slots[i].SpellHandlerIndex = i + 1;
            masks[i] = Obj("SpellMask" + (i + 1), spells[i]);
            slots[i].Mask = masks[i].AddComponent<Image>();
            slots[i].TimerText = Labelled("Timer" + (i + 1), spells[i], false);
        }
        (gm.Spell1, gm.Spell2, gm.Spell3, gm.Spell4) = (spells[0], spells[1], spells[2], spells[3]);
        (gm.SpellMask1, gm.SpellMask2, gm.SpellMask3, gm.SpellMask4) = (masks[0], masks[1], masks[2], masks[3]);
        (player.SpellHandlerSlot1, player.SpellHandlerSlot2, player.SpellHandlerSlot3, player.SpellHandlerSlot4) = (slots[0], slots[1], slots[2], slots[3]);
        return player;
    }

    /// <summary>
    /// The spell menu: the four slots, a list entry for each of the fifteen spells ("SpellItem0" to
    /// "SpellItem14") and three rune entries a slot ("Slot1Rune1" to "Slot4Rune3"), and the rune
    /// purchase prompt.
    /// </summary>
    public static void SpellMenu(GameManager gm, GameObject canvas)
    {
        gm.spellMenu = Obj("SpellMenu", canvas, false);
        SpellMenu2 menu = gm.spellMenu.AddComponent<SpellMenu2>();
        SpellListControl control = Obj<SpellListControl>("SpellList", gm.spellMenu);
        control.objectTemplate = Obj("Template", control.gameObject, false);
        Set(menu, "SpellMenu", gm.spellMenu);
        Set(menu, "HubManager", gm.gameObject);
        Set(menu, "SpellListControl", control);
        Set(menu, "SpellRuneSelect", Obj("SpellRuneSelect", gm.spellMenu));

        gm.RunePurchaseMenu = Obj("RunePurchaseMenu", canvas, false);
        Obj<TextMeshProUGUI>("PurchaseText", gm.RunePurchaseMenu);
        Obj<TextMeshProUGUI>("PriceText", gm.RunePurchaseMenu);
        RunePurchase purchase = gm.RunePurchaseMenu.AddComponent<RunePurchase>();
        Set(purchase, "GameManagerMenu", gm.gameObject);
        (purchase.DarkPageImage, purchase.PoisonPageImage, purchase.IcePageImage, purchase.FirePageImage, purchase.LightningPageImage) = PageImages(gm.RunePurchaseMenu);

        for (int slot = 1; slot <= 4; slot++)
        {
            GameObject image = Obj("SpellImage" + slot, gm.spellMenu);
            image.AddComponent<Image>();
            image.AddComponent<Button>();
            Obj<Image>("Icon", image);
            Set(menu, "SpellImage" + slot, image);
            List<GameObject> runes = new List<GameObject>();
            for (int rune = 1; rune <= 3; rune++)
                runes.Add(ListItem("Slot" + slot + "Rune" + rune, control.gameObject, rune, gm, slot).gameObject);
            Set(control, slot == 1 ? "textItems" : "textItems" + slot, runes);
        }
        for (int spell = 0; spell < 15; spell++)
            ListItem("SpellItem" + spell, control.gameObject, spell, gm, 0);
    }

    static SpellListItem ListItem(string name, GameObject parent, int index, GameManager gm, int slot)
    {
        SpellListItem item = Obj<SpellListItem>(name, parent);
        item.gameObject.AddComponent<Image>();
        item.gameObject.AddComponent<Button>();
        item.Name = Obj<TextMeshProUGUI>("Name", item.gameObject).gameObject;
        item.Image = Obj<Image>("Icon", item.gameObject);
        item.Index = index;
        item.SelectedSpellSlot = slot;
        Set(item, "SpellSelectMenu", gm.spellMenu);
        Set(item, "RuneUnlockMenu", gm.RunePurchaseMenu);
        Set(item, "AcceptPurchaseMenu", gm.RunePurchaseMenu);
        return item;
    }

    /// <summary>The five page icons of a purchase prompt, all hidden.</summary>
    public static (GameObject, GameObject, GameObject, GameObject, GameObject) PageImages(GameObject menu) =>
        (Obj("DarkPage", menu, false), Obj("PoisonPage", menu, false), Obj("IcePage", menu, false),
         Obj("FirePage", menu, false), Obj("LightningPage", menu, false));

    /// <summary>The page counters of the hub and the shop, Dark, Poison, Fire, Ice, Lightning.</summary>
    public static GameObject[] PageCounters(GameObject canvas) => new[]
    {
        Labelled("DarkPages", canvas), Labelled("PoisonPages", canvas), Labelled("FirePages", canvas),
        Labelled("IcePages", canvas), Labelled("LightningPages", canvas),
    };
}
