using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Each spell is equipped in slot 1 through the hub's spell menu, with each of its runes, then
/// cast with the right mouse button in a dungeon round (which spawns no waves) at three spiders
/// in front of the player and two beside it.
/// </summary>
public class SpellTests : GameTest
{
    static Player Player => Manager.Player;
    static Enemies[] spiders;

    static void Equip(int spell, int rune, float spiderHealth = 20)
    {
        NewGame();
        foreach (FieldInfo f in typeof(GlobalData).GetFields())
            if (f.Name.Contains("Rune") && f.Name.EndsWith("Unlocked")) f.SetValue(Data, true);
        Do("GameManager.ShowSpellMenu", "SpellMenu.SelectSpell 1", "SpellItem" + spell + ".clicked2");
        if (rune > 0) Do("Slot1Rune" + rune + ".clickedRune 1");
        Do("GameManager.CloseSpellMenu", "GameManager.ClosePauseMenu");
        Do("GameManager.MapSelection 1", "GameManager.SelectDifficulty 1", "GameManager.StartSceneMission", "wait 0.3");
        spiders = new[] { new Vector3(2.5f, 0), new Vector3(3, 1), new Vector3(3, -1), new Vector3(1, -1.5f), new Vector3(1, 0.5f) }.Select(p =>
        {
            Enemies spider = Manager.Pool.GetObject("Spider").GetComponent<Enemies>();
            spider.Spawn(1);
            spider.transform.position = p;
            spider.health.CurrentValue = spiderHealth;
            Manager.EnemiesList.Add(spider);
            return spider;
        }).ToArray();
        Do("wait 0.02");
        foreach (Enemies spider in spiders) spider.stun = true;
    }

    /// <summary>
    /// Presses the slot's button with the pointer on the first spider, holds it half a second and
    /// lets go. Returns what could be seen meanwhile: the damage list, the player's buffs, the
    /// spiders' debuffs and the pooled effects in play.
    /// </summary>
    static HashSet<string> Cast()
    {
        var seen = new HashSet<string>();
        void Look()
        {
            seen.UnionWith(Player.buffs.Select(b => b.buffName));
            seen.UnionWith(spiders.SelectMany(s => s.debuffs).Select(d => d.debuffName));
            seen.UnionWith(Manager.Pool.pooledobjects.Where(o => o.activeSelf).Select(o => o.name));
        }
        Do("mouse 2.5 0", "hold Mouse1");
        Assert.True(Player.Mana < Player.MaxMana);
        Assert.False(Player.SpellHandlerSlot1.CanCastSpell);
        Do("wait 0.1");
        Look();
        Do("wait 0.4", "release Mouse1", "wait 0.3");
        Look();
        Do("wait 2.5");
        Look();
        StatManager stats = Manager.StatManager.GetComponent<StatManager>();
        stats.showDamage();
        seen.UnionWith(stats.DamageText.GetComponent<TMPro.TextMeshProUGUI>().text.Split('\n').Select(line => line.Split(':')[0]));
        Assert.Empty(Engine.Exceptions);
        return seen;
    }

    /// <summary>Casts the spell with each rune and finds that rune's mark among what was seen.</summary>
    static void CastsWithEachRune(int spell, params string[] marks)
    {
        for (int rune = 0; rune < 4; rune++)
        {
            Equip(spell, rune);
            HashSet<string> seen = Cast();
            Assert.True(seen.Contains(marks[rune]), spell + " rune " + rune + ": no " + marks[rune] + " in " + string.Join(", ", seen));
        }
    }

    [Fact]
    public void DarkSpellsCommandDrainAndStrike()
    {
        for (int rune = 0; rune < 4; rune++)
        {
            Equip(0, rune);
            HashSet<string> seen = Cast();
            Assert.All(Manager.SummonsList, summon => Assert.Same(spiders[0], summon.MainTarget));
            Assert.Contains(new[] { "Luna Damage", "ShadowScar", "Luna Damage", "Confusion" }[rune], seen);
        }
        CastsWithEachRune(1, "Drainlife Debuff Damage", "Drain Life Damage", "Drainlife Debuff Damage", "Drainlife Debuff Damage");
        Equip(1, 2);
        Cast();
        Assert.True(spiders.Count(s => s.CheckForDebuff("DrainLife")) > 1);
        Equip(1, 3, 5);
        Assert.Contains("Ghost", Cast());
        CastsWithEachRune(2, "Shadowbolt Damage", "Chain", "ShadowResidue", "Shadowbolt Damage");
    }

    [Fact]
    public void PoisonSpellsPoisonTheSpiders()
    {
        CastsWithEachRune(3, "Poison Nova Damage", "MuckWall", "PoisonMass", "PoisonPool");
        CastsWithEachRune(4, "Poison Debuff Damage", "Confusion", "PoisonTornado", "Poison Debuff Damage");
        CastsWithEachRune(5, "Poison Ooze Damage", "Immobilized", "SmallOoze", "OozeSpitter");
    }

    [Fact]
    public void IceSpellsHitFreezeAndArmor()
    {
        CastsWithEachRune(6, "Ray of Frost Damage", "Ray of Frost Damage", "Ray of Frost Damage", "Ray of Frost Damage");
        CastsWithEachRune(7, "Frozen", "Frozen", "Frozen", "Ice Prison Damage");
        CastsWithEachRune(8, "FrostArmor", "Invulnerable", "FrostAura", "Frost Armor Damage");
    }

    [Fact]
    public void FireSpellsSlashExplodeAndCircle()
    {
        CastsWithEachRune(9, "Flame Slash Damage", "Fear", "Flame Slash Damage", "Flame Slash Damage");
        CastsWithEachRune(10, "Explosion Damage", "Explosion Damage", "Explosion Damage", "HeatCore");
        CastsWithEachRune(11, "Fire Wheel Damage", "Fire Wheel Damage", "FireWheelSeeker", "Slow");
    }

    [Fact]
    public void LightningSpellsShockOverloadAndRods()
    {
        CastsWithEachRune(12, "Lightning Bolt Damage", "Lightning Bolt Damage", "Lightning Bolt Damage", "Lightning Bolt Damage");
        CastsWithEachRune(13, "OverLoad", "OverLoad", "Overload Damage", "OverLoad");
        Equip(13, 1);
        Cast();
        Assert.Equal(new Vector2(2.5f, 0), (Vector2)Player.transform.position);
        CastsWithEachRune(14, "Lightning Rod Damage", "LightningRod", "Lightning Rod Damage", "LightningRod");
    }
}
