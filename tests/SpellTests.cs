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
        StartMission(1, 1);
        spiders = new[] { new Vector3(2.5f, 0), new Vector3(3, 1), new Vector3(3, -1), new Vector3(1, -1.5f), new Vector3(1, 0.5f) }.Select(p =>
        {
            Enemies spider = Spider(p);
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
        // Hail Storm (rune 1) throws its shards at random points, which may miss.
        CastsWithEachRune(6, "Ray of Frost Damage", "IceShard", "Ray of Frost Damage", "Ray of Frost Damage");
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

    static void EnterDungeon()
    {
        NewGame();
        StartMission(1, 1);
    }

    [Fact]
    public void ManaCostAndCooldownFollowTheRuneAttackSpeedAndPowers()
    {
        EnterDungeon();
        Data.AttackSpeed = 2;
        Data.PoisonAttackPower = 8;
        Data.AttackPower = 4;
        Spells mist = new PoisonMistSpell();
        Assert.Equal(5 + 2 + 2, mist.ManaCost);
        Assert.Equal(8, mist.SpellCooldown);
        Data.PoisonMistRune1 = true;
        mist = new PoisonMistSpell();
        Assert.Equal(8 + 2 + 2, mist.ManaCost);
        Assert.Equal(12, mist.SpellCooldown);

        // With Nibbles summoned and its second passive, 40% of the cost is paid by the slot and a
        // fifth of it in health.
        Data.Selectedsummon1 = 1;
        Data.NibblesPassive2Unlocked = true;
        Player.Health = 50;
        Assert.Equal(7, mist.GetManaCost());
        Assert.Equal(7, mist.ChargeManaCost());
        Assert.Equal(48, Player.Health);
    }

    [Fact]
    public void DamageAddsTheElementsPowerAndACritDoublesIt()
    {
        EnterDungeon();
        Data.FireAttackPower = 7;
        Player.critChance = -1;
        Assert.Equal((7 + Player.Damage) / 2, Player.GetDamageCalculation(2, 2));
        Player.critChance = 100;
        Assert.Equal((7 + Player.Damage) / 2 * 2, Player.GetDamageCalculation(2, 2));

        // Seeker wheels that hit are replaced by the player's fire wheel timer, which must not
        // raise the player's own damage.
        Equip(11, 2);
        int damage = Player.Damage;
        Assert.Contains("Fire Wheel Damage", Cast());
        Assert.Equal(damage, Player.Damage);
    }

    [Fact]
    public void DebuffsTickOnlyOnceAStrongerOneReplacesTheirDamageAndTheyExpire()
    {
        EnterDungeon();
        Enemies spider = Spider(new Vector3(40, 0, 0));
        Do("wait 0.02");
        spider.stun = true;
        spider.health.MaxVal = 1000;
        spider.health.CurrentValue = 1000;
        Player.critChance = -1;
        spider.AddDebuff(new PoisonDebuff(spider, 3, 1, 10));
        Do("wait 0.05");
        spider.AddDebuff(new PoisonDebuff(spider, 3, 1, 50));
        Do("wait 1");
        Assert.Equal(990, spider.health.CurrentValue);
        Assert.True(spider.CheckForDebuffDamage("Poison", 20));
        Do("wait 1");
        Assert.Equal(970, spider.health.CurrentValue);
        Do("wait 1.1");
        Assert.False(spider.CheckForDebuff("Poison"));

        spider.AddDebuff(new ShadowResidueDebuff(spider, 1, 25));
        Do("wait 0.05");
        Assert.True(spider.CheckForDebuffStacks("ShadowResidue", 10));
        Assert.Equal(30, spider.ReturnDebuffStacks("ShadowResidue"));

        spider.AddDebuff(new DrainLifeDebuff(spider, 5, 1, 1, 0));
        Do("wait 0.05");
        Assert.True(spider.CheckForDebuff("DrainLife"));
    }

    [Fact]
    public void BuffsEndWithTheirTimeAndTakeTheirFlagAlong()
    {
        EnterDungeon();
        Player.AddBuff(new FrostArmor(Player, 1));
        Player.AddBuff(new OverLoad(Player, 2));
        Do("wait 0.5");
        Assert.True(Player.frostArmor && Player.overLoad);
        Do("wait 0.6");
        Assert.False(Player.frostArmor);
        Assert.True(Player.overLoad);
        Do("wait 1");
        Assert.False(Player.overLoad);
        Assert.Empty(Player.buffs);
    }

    [Fact]
    public void AShotThatTouchesOnlyAHitBoxFindsItsMonster()
    {
        EnterDungeon();
        Enemies spider = Manager.Pool.GetObject("Spider").GetComponent<Enemies>();
        Projectile shot = Manager.Pool.GetObject("Projectile").GetComponent<Projectile>();
        Assert.Same(spider, shot.GetEnemy(spider.transform.GetChild(0).GetComponent<Collider2D>()));
    }
}
