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

    /// <summary>
    /// Throws one pooled shot from the first start until it reaches its end and is freed, then
    /// takes it again and throws it from the second start: it must still fly after the given
    /// seconds, so its lifetime began anew.
    /// </summary>
    static void ReusedShotFliesItsWholeTime<T>(Vector3 firstStart, System.Action<T> firstThrow,
        Vector3 secondStart, System.Action<T> secondThrow, float seconds) where T : Projectile
    {
        T shot = Manager.Pool.GetObject(typeof(T).Name).GetComponent<T>();
        shot.transform.position = firstStart;
        firstThrow(shot);
        Do("wait 1.5");
        Assert.False(shot.gameObject.activeSelf);
        Assert.Same(shot, Manager.Pool.GetObject(typeof(T).Name).GetComponent<T>());
        shot.transform.position = secondStart;
        secondThrow(shot);
        Do("wait " + seconds);
        Assert.True(shot.gameObject.activeSelf);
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

        // A chain that runs out while its spider strays far lets the spider go.
        EnterDungeon();
        Enemies stray = Spider(new Vector3(40, 0, 0));
        Do("wait 0.02");
        stray.stun = true;
        Chain chain = Manager.Pool.GetObject("Chain").GetComponent<Chain>();
        chain.Enemy = stray;
        chain.hitArea = new Vector3(30, 0, 0);
        chain.elapsed = 4.99f;
        Do("wait 0.05");
        Assert.False(chain.gameObject.activeSelf);
        Assert.False(stray.AlternateMove || stray.chainSpeed);

        // The drain aura keeps hurting a spider whose hit-box comes in as its body leaves.
        foreach (Summons summon in Manager.SummonsList)
        {
            summon.AttackCooldown = 1000;
            summon.CanAttack = false;
        }
        Enemies spider = Spider(new Vector3(40, 40, 0));
        spider.transform.GetChild(0).localPosition = new Vector3(4, 0, 0);
        Do("wait 1.1");
        spider.stun = true;
        Vector3 centre = Player.transform.position + new Vector3(0, -2.3f, 0);
        spider.transform.position = centre;
        DrainLifeAura aura = Manager.Pool.GetObject("DrainLifeAura").GetComponent<DrainLifeAura>();
        aura.damage = 1;
        aura.Initialize(Player);
        Do("wait 0.1");
        spider.transform.position = centre - new Vector3(4, 0, 0);
        Do("wait 0.05");
        float health = spider.health.CurrentValue;
        Do("wait 1.5");
        Assert.True(spider.health.CurrentValue < health);
    }

    [Fact]
    public void PoisonSpellsPoisonTheSpiders()
    {
        CastsWithEachRune(3, "Poison Nova Damage", "MuckWall", "PoisonMass", "PoisonPool");
        CastsWithEachRune(4, "Poison Debuff Damage", "Confusion", "PoisonTornado", "Poison Debuff Damage");
        CastsWithEachRune(5, "Poison Ooze Damage", "Immobilized", "SmallOoze", "OozeSpitter");

        // A ball that reached its end flies its whole time when it is thrown again.
        EnterDungeon();
        Vector3 spot = Player.transform.position + new Vector3(0, 20, 0);
        ReusedShotFliesItsWholeTime<PoisonBall>(spot, ball => ball.Initialize(spot, 0),
            spot - new Vector3(0, 15, 0), ball => ball.Initialize(spot, 0), 2.5f);
    }

    [Fact]
    public void IceSpellsHitFreezeAndArmor()
    {
        // Hail Storm (rune 1) throws its shards at random points, which may miss.
        CastsWithEachRune(6, "Ray of Frost Damage", "IceShard", "Ray of Frost Damage", "Ray of Frost Damage");
        CastsWithEachRune(7, "Frozen", "Frozen", "Frozen", "Ice Prison Damage");
        CastsWithEachRune(8, "FrostArmor", "Invulnerable", "FrostAura", "Frost Armor Damage");

        // A shard that reached its end flies its whole time when it is thrown again.
        EnterDungeon();
        Vector3 at = Player.transform.position;
        ReusedShotFliesItsWholeTime<IceShard>(at, shard => shard.Initialize(at + new Vector3(4, 0, 0), Player),
            at, shard => shard.Initialize(at + new Vector3(20, 0, 0), Player), 5.5f);
    }

    [Fact]
    public void FireSpellsSlashExplodeAndCircle()
    {
        CastsWithEachRune(9, "Flame Slash Damage", "Fear", "Flame Slash Damage", "Flame Slash Damage");
        CastsWithEachRune(10, "Explosion Damage", "Explosion Damage", "Explosion Damage", "HeatCore");
        CastsWithEachRune(11, "Fire Wheel Damage", "Fire Wheel Damage", "FireWheelSeeker", "Slow");

        // A fresh burn on a vaporizing spider feeds its Vaporize once.
        EnterDungeon();
        Data.VaporizeRune = 1;
        Enemies spider = Spider(new Vector3(40, 0, 0));
        Do("wait 0.02");
        spider.AddDebuff(new VaporizeDebuff(spider, 5, 0));
        Do("wait 0.02");
        FireWheel wheel = Manager.Pool.GetObject("FireWheel").GetComponent<FireWheel>();
        wheel.Initialize(Player, 0);
        wheel.damage = 10;
        wheel.SendMessage("OnTriggerEnter2D", spider.GetComponent<Collider2D>());
        Assert.Equal(2, spider.debuffs.Single(d => d.debuffName == "Vaporize").GetTickDamage());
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

        // Lightning Bolt's first rune casts nothing once no spider is left to strike.
        Equip(12, 1);
        foreach (Enemies spider in spiders) spider.Release();
        Do("mouse 2.5 0", "key Mouse1", "wait 0.1");
        Assert.True(Player.SpellHandlerSlot1.CanCastSpell);
    }

    [Fact]
    public void TheEighthShotOfARingFliesBesideItsCentreLikeTheOthers()
    {
        EnterDungeon();
        Player.transform.position = new Vector3(20, 20, 0);
        Vector3 spot = new Vector3(-30, 10, 0);
        var shots = new List<(Projectile shot, Vector3 centre)>();
        void Ring<T>(System.Action<T> initialize, Vector3 centre) where T : Projectile
        {
            T shot = Manager.Pool.GetObject(typeof(T).Name).GetComponent<T>();
            initialize(shot);
            shots.Add((shot, centre));
        }
        Ring<PoisonNova>(nova => nova.Initialize(Player, 7), Player.transform.position);
        Ring<PoisonNova>(nova => nova.Initialize(spot, 7), spot);
        Ring<PoisonBall>(ball => ball.Initialize(spot, 7), spot);
        Ring<IceShard>(shard => shard.Initialize(Player, 7), Player.transform.position);
        Ring<IceShard>(shard => shard.Initialize(spot, 7), spot);
        Ring<IceShard>(shard => shard.InitializePrison(Player, 7), Player.transform.position);
        Assert.All(shots, s => Assert.True(Vector2.Distance(s.shot.location, s.centre) < 15, s.shot.name));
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

        // Blood Power lowers the cost whatever the summon, in the shown cost as in the charge.
        Data.Selectedsummon1 = -1;
        Data.BloodPowerRune = 2;
        foreach (Spells spell in new Spells[] { mist, new FrostArmorSpell() })
        {
            int shown = spell.GetManaCost();
            Assert.True(shown < spell.ManaCost);
            Assert.Equal(shown, spell.ChargeManaCost());
        }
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

        // A Vulnerable rune adds to the crits of frost damage and keeps those of the others.
        Enemies spider = Spider(new Vector3(40, 0, 0));
        Do("wait 0.02");
        spider.stun = true;
        spider.health.MaxVal = 1000;
        spider.health.CurrentValue = 1000;
        Player.critChance = 100;
        Data.VulnerableRune = 1;
        spider.TakeDamage(10, GameManager.CommonEffectsIndex.shadowBoltDamage);
        Assert.Equal(980, spider.health.CurrentValue);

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

        // The debuff damage bonus counts once a tick, on the spider and on the one it spreads to.
        Enemies next = Spider(new Vector3(41, 0, 0));
        Do("wait 0.02");
        next.stun = true;
        next.health.MaxVal = 1000;
        next.health.CurrentValue = 1000;
        Manager.EnemiesList.Add(spider);
        Manager.EnemiesList.Add(next);
        spider.ClearAllDebuffs();
        spider.health.CurrentValue = 1000;
        Data.DebuffDamage = 0.5f;
        Data.DrainLifeRune2 = true;
        spider.AddDebuff(new DrainLifeDebuff(spider, 5, 1, 10, 1));
        Do("wait 2.05");
        Assert.Equal(970, spider.health.CurrentValue);
        Assert.Equal(985, next.health.CurrentValue);

        // Two debuffs of one kind added in the same frame make one.
        spider.AddDebuff(new ChillDebuff(spider, 3, 1));
        spider.AddDebuff(new ChillDebuff(spider, 3, 1));
        Do("wait 0.05");
        Assert.Single(spider.debuffs, d => d.debuffName == "Chill");

        // Conductivity chains every tick of the Reaction rune's shock, not only the first.
        spider.ClearAllDebuffs();
        next.ClearAllDebuffs();
        next.health.CurrentValue = 1000;
        Data.DebuffDamage = 0;
        Data.ReactionRune = Data.ConductivityRune = 1;
        spider.AddDebuff(new ShockDebuff(spider, 5));
        Do("wait 2.05");
        Assert.Equal(998, next.health.CurrentValue);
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
