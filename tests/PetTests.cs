/*
 * Tests summoned pets and minions in a combat round. Each pet test calls EnterWith, which runs any
 * unlock action on a fresh game and picks two summons by index in the hub menus. It then starts
 * the mission and raises the player's health, so long waits don't end in death. Assertions read
 * the summons list and the CombatManager, and DamageList renders the stat screen so lines can be
 * matched by each pet's label. The minion and rune tests skip the menus and set counts in Data
 * between NewGame and StartMission.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Summons and minions in a forest round, chosen in the hub as a player would.</summary>
public class PetTests : GameTest
{
    /// <summary>
    /// The cast only holds while the loaded manager is a CombatManager, as in a round; otherwise it
    /// throws InvalidCastException.
    /// </summary>
    static CombatManager Combat => (CombatManager)Manager;
    static Player Player => Manager.Player;

    /// <summary>
    /// Indexed by the summon index passed to the menu, so the order must match it: Labels[summon]
    /// is the prefix of that pet's damage line.
    /// </summary>
    static readonly string[] Labels =
        { "Grim", "Nibbles", "Gooey", "The Thing", "Frosty", "Tinsel", "Halogi", "Dragon", "Leopald", "Beat" };

    /// <summary>Picks the two summons in the hub's minion menu and starts the forest.</summary>
    static void EnterWith(int summon1, int summon2, int map = 2, System.Action unlock = null)
    {
        NewGame();
        // Runs after NewGame and before the menus and StartMission, so the flags it sets are
        // already in Data when the round starts.
        unlock?.Invoke();
        // Each summon's info menu is opened with its index and then bound to slot 1 or 2. The
        // menus are then closed in the reverse order of opening.
        Do("GameManager.ShowPauseMenu", "GameManager.ShowMinionMenu",
           "GameManager.ShowMinioInfonMenu " + summon1, "GameManager.Summon1Button",
           "GameManager.ShowMinioInfonMenu " + summon2, "GameManager.Summon2Button",
           "GameManager.CloseMinionMenu", "GameManager.ClosePauseMenu");
        StartMission(map, 2);
        // Health is assigned first, then MaxHealth, both to 100000, so the 20-second waits below
        // can't kill the player.
        Player.MaxHealth = Player.Health = 100000;
    }

    static string DamageList()
    {
        StatManager stats = Manager.StatManager.GetComponent<StatManager>();
        // The damage list is rebuilt before its text is read, so the text reflects the fight so
        // far.
        stats.showDamage();
        return stats.DamageText.GetComponent<TMPro.TextMeshProUGUI>().text;
    }

    [Fact]
    public void EachChosenSummonSpawnsBesideThePlayerAndFights()
    {
        // Steps by two, pairing 0/1, 2/3 and so on up to 8/9, so five rounds cover all ten labels.
        for (int summon = 0; summon < 10; summon += 2)
        {
            EnterWith(summon, summon + 1);
            // Luna always comes first, followed by the slot 1 and slot 2 summons in that order.
            Assert.Equal(new[] { "Luna", Combat.Summon1.name, Combat.Summon2.name }, Manager.SummonsList.Select(s => s.name));
            Do("wait 0.05");
            // 0.05 seconds after the start, every summon must stand within 3 units of the player.
            Assert.All(Manager.SummonsList, s => Assert.True(Vector2.Distance(s.transform.position, Player.transform.position) < 3));
            Do("wait 20");
            string damage = DamageList();
            Assert.Contains("Luna Damage: ", damage);
            Assert.Contains(Labels[summon] + " Damage: ", damage);
            Assert.Contains(Labels[summon + 1] + " Damage: ", damage);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void APetThatRestedTurnsToWalkWhenThePlayerMovesOnTheSameWay()
    {
        // Two pairs on map 1: indexes 5 and 7, then 8 and 0.
        foreach (var (summon1, summon2) in new[] { (5, 7), (8, 0) })
        {
            EnterWith(summon1, summon2, 1);
            // A half-second walk right, then a stop and 3 seconds of rest, gives the pets time to
            // reach Idle.
            Do("wait 1", "move 1 0", "wait 0.5", "move 0 0", "wait 3");
            Assert.All(Manager.SummonsList, pet => Assert.True(pet.GetComponent<Animator>().GetBool("Idle"), pet.name));
            // Moving right again, the same way as before, must clear Idle within 0.3 seconds.
            Do("move 1 0", "wait 0.3");
            Assert.All(Manager.SummonsList, pet => Assert.False(pet.GetComponent<Animator>().GetBool("Idle"), pet.name));
        }
    }

    [Fact]
    public void HalogisFlameAuraBurnsAroundHimForItsTime()
    {
        // Index 6 is Halogi in slot 1. The skill flag is set through the unlock action, before the
        // round starts.
        EnterWith(6, 0, 1, () => Data.HalogiSkill2Unlocked = true);
        Do("wait 0.05");
        foreach (Pets pet in Manager.SummonsList)
        {
            // The normal attacks and the first skill are shut off, so the spider can only lose
            // health to the aura.
            pet.AttackCooldown = 1000;
            pet.CanAttack = false;
            pet.HasSkill1 = false;
        }
        // The spider sits 2 units to the right of Halogi.
        Enemies spider = Spider(Combat.Summon1.transform.position + new Vector3(2, 0, 0));
        Manager.EnemiesList.Add(spider);
        Do("wait 0.02");
        // Stun and 1000 health are set after a 0.02-second wait, so the spider stays in place and
        // lives through the 10 seconds.
        spider.stun = true;
        spider.health.MaxVal = 1000;
        spider.health.CurrentValue = 1000;
        Do("wait 10");
        Assert.True(spider.health.CurrentValue < 1000);
        Assert.Contains("Halogi Damage: ", DamageList());
    }

    [Fact]
    public void TheThingStrikesBackAtWhatHurtsThePlayer()
    {
        EnterWith(3, 0, 1, () => Data.TheThingPassive1Unlocked = true);
        // The spider stands far off at (30, 30), so the damage only comes from the
        // Player.TakeDamage call that names it.
        Enemies spider = Spider(new Vector3(30, 30, 0));
        Player.TakeDamage(5, spider);
        Assert.True(spider.health.CurrentValue < spider.health.MaxVal);
        Assert.Contains("The Thing Damage: ", DamageList());
    }

    [Fact]
    public void UnlockedSkillsAndPassivesSwitchOn()
    {
        // No unlocks: slot 1 (index 2) has no second skill and slot 2 (index 0) has no first
        // skill.
        EnterWith(2, 0, 1);
        Do("wait 0.05");
        Assert.False(Combat.Summon1.HasSkill2);
        Assert.False(Combat.Summon2.HasSkill1);

        EnterWith(2, 0, 1, () => Data.GooeySkill2Unlocked = Data.GrimSkill2Unlocked = true);
        Do("wait 0.05");
        Assert.True(Combat.Summon1.HasSkill2);
        Assert.True(Combat.Summon2.HasSkill1);

        // Beat's groove comes with its own second passive, not The Thing's.
        EnterWith(9, 0, 1, () => Data.TheThingPassive2Unlocked = true);
        // Waits 11 seconds before checking that groove stays off with only The Thing's passive.
        Do("wait 11");
        Assert.False(Player.groove);
        EnterWith(9, 0, 1, () => Data.BeatPassive2Unlocked = true);
        Do("wait 11");
        Assert.True(Player.groove);
    }

    [Fact]
    public void MinionSlotsSummonUpToTheirCountsAndArchersExpire()
    {
        // The counts are written between NewGame and StartMission, so the round reads them when it
        // starts.
        NewGame();
        Data.WarriorMinionCount = 2;
        Data.ArcherMinionCount = 1;
        StartMission(1, 2);
        // With no mage count set, no MageSlot object exists.
        Assert.False(Obj("MageSlot") != null);
        // At 10.1 seconds one warrior and one archer are out. At about 20 seconds a second warrior
        // arrives, and at 30 seconds the warriors stay capped at 2.
        Do("wait 10.1");
        Assert.Equal(1, Combat.NumberOfMinions1);
        Assert.Equal(1, Combat.NumberOfMinions2);
        Do("wait 10");
        Assert.Equal(2, Combat.NumberOfMinions1);
        Do("wait 10");
        Assert.Equal(2, Combat.NumberOfMinions1);
        Assert.Equal(2, Manager.SummonsList.Count(s => s.name == "Warrior"));

        // An archer lasts its duration (20 s here) and then frees its slot.
        Assert.Equal(0, Combat.NumberOfMinions2);
        Assert.DoesNotContain(Manager.SummonsList, s => s.name == "Archer" && s.IsActive);

        NewGame();
        // With PartyTimeRune set, all three warriors are counted right after StartMission, with no
        // wait.
        Data.PartyTimeRune = 1;
        Data.WarriorMinionCount = 3;
        StartMission(1, 2);
        Assert.Equal(3, Combat.NumberOfMinions1);

        // A mage's orb whose spider is gone fades after ten seconds.
        ShadowBall orb = Manager.Pool.GetObject("ShadowBall").GetComponent<ShadowBall>();
        Enemies spider = Spider(new Vector3(40, 40, 0));
        // The orb is aimed at the spider and the spider is released at once; 10.1 seconds later
        // the orb must be inactive.
        orb.Initialize(spider);
        spider.Release();
        Do("wait 10.1");
        Assert.False(orb.gameObject.activeSelf);
    }

    [Fact]
    public void RunesRaiseMinionsFromTheEnemiesThatDie()
    {
        NewGame();
        Data.ChillOfTheGraveRune = 20;
        Data.WillowWispRune = 10;
        StartMission(1, 2);
        // Baseline count, so each death below must add exactly one summon.
        int summons = Manager.SummonsList.Count;
        (string debuff, string minion)[] deaths = { ("Chill", null), ("Burn", "WillowWisp"), ("DrainLife", "Ghost") };
        foreach (var (debuff, minion) in deaths)
        {
            Enemies spider = Spider(new Vector3(30, 30, 0));
            Do("wait 0.05");
            if (debuff == "Chill") spider.AddDebuff(new ChillDebuff(spider, 5, 1));
            if (debuff == "Burn") spider.AddDebuff(new FireDebuff(spider, 5, 1, 10));
            if (debuff == "DrainLife") spider.AddDebuff(new DrainLifeDebuff(spider, 5, 1, 1, 0));
            Do("wait 0.05");
            // The drainlife flag is set only after the debuff has had a frame to be added.
            if (debuff == "DrainLife") spider.drainlife = true;
            spider.TakeDamage(1000, GameManager.CommonEffectsIndex.basicDamage);
            // The pre-increment carries the expected count across the iterations: baseline + 1, +
            // 2, + 3.
            Assert.Equal(++summons, Manager.SummonsList.Count);
            if (minion != null) Assert.Equal(minion, Manager.SummonsList.Last.Value.name);
        }
        // The first summon after Luna, raised by the chill death, must be one of the three minion
        // kinds.
        Assert.Contains(Manager.SummonsList.Skip(1).First().name, new[] { "Warrior", "Archer", "Mage" });
    }
}
