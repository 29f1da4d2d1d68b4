/*
 * Tests a forest round on normal difficulty: the spawn schedule, winning and failing, loot,
 * pickups, player movement and damage rules, wave pacing and the pause menu. Most tests begin with
 * EnterRound, then set Data or CombatManager fields and let time run with wait commands. After a
 * win, the extra loot boxes are sold through SellItem before the three-chest choice. The next
 * button's target depends on the wave: scene 3 for another round, 4 for the queen at wave 10, 5
 * for the shop after wave 4, and 2, the hub, after the boss.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RoundTests : GameTest
{
    static CombatManager Combat => (CombatManager)Manager;
    static Player Player => Manager.Player;

    /// <summary>From a new game, the forest on normal difficulty.</summary>
    static void EnterRound()
    {
        NewGame();
        StartMission(2, 2);
        // Scene 3 is the round scene, as the later scene checks also expect.
        Assert.Equal(3, SceneManager.LoadedScene);
    }

    [Fact]
    public void SpidersSpawnOnTheScheduleChaseAndHitThePlayer()
    {
        EnterRound();
        Do("wait 0.5");
        // Exactly one enemy exists after half a second.
        Enemies first = Manager.EnemiesList.Single();
        Assert.IsType<Spider>(first);
        float distance = Vector2.Distance(first.transform.position, Player.transform.position);
        // The first spider spawns 4 to 10 units from the player.
        Assert.InRange(distance, 4, 10);
        // At 3.1 seconds a second spider has spawned and the first has closed in.
        Do("wait 2.6");
        Assert.Equal(2, Manager.EnemiesList.Count);
        Assert.True(Vector2.Distance(first.transform.position, Player.transform.position) < distance);
        // Six more seconds give the spider time to reach and hit the player.
        Do("wait 6");
        Assert.True(Player.Health < Player.MaxHealth);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AfterThirtySecondsTheRoundIsWonWithLootPagesAndMoney()
    {
        EnterRound();
        // Raised so that the player lives through the 31-second wait.
        Player.MaxHealth = Player.Health = 100000;
        // 31 seconds runs past the round's length: the round is won and the enemy list is emptied.
        Do("wait 31");
        Assert.True(Combat.roundWon);
        Assert.Empty(Manager.EnemiesList);
        // 3.1 seconds later the won menu shows and time is stopped at timeScale 0.
        Do("wait 3.1");
        Assert.True(Combat.RoundWonMenu.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Combat.chest2.GetComponent<LootSetup>().toolTip.activeSelf);

        // Each loot box picked up during the round is one more single chest to take or sell
        // before the choice of three.
        int money = Data.Money;
        // The count is read once and then decremented, so SellItem runs once for each extra box
        // picked up.
        for (int extra = Combat.numberOfExtraLoot; extra > 0; extra--)
            Do("GameManager.SellItem", "wait 0.1");
        // At least 20 more money: the page loot at this wave adds 20 (see the page-loot test),
        // plus anything from the sales.
        Assert.True(Data.Money >= money + 20);
        Assert.True(Combat.chest1.activeSelf && Combat.chest3.activeSelf);
        // 5 poison pages, plus 5 spread across the other four page kinds together.
        Assert.Equal(5, Data.numberOfCurrentPoisonPages);
        Assert.Equal(5, Data.numberOfCurrentDarkPages + Data.numberOfCurrentIcePages + Data.numberOfCurrentFirePages + Data.numberOfCurrentLightningPages);

        // The round-won steps ran once: time resumed from the pause menu brings no second loot.
        Do("key Escape", "key Escape", "wait 3.1");
        Assert.Equal(5, Data.numberOfCurrentPoisonPages);

        // Taking chest 1 hides it. GoToRound then loads scene 3 at wave 2 with time running again.
        Do("Chest1.LootButton", "wait 0.1");
        Assert.False(Combat.chest1.activeSelf);
        Do("NextRoundButton.GoToRound", "wait 0.1");
        Assert.Equal(3, SceneManager.LoadedScene);
        Assert.Equal(2, Data.currentWave);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AtZeroHealthTheRoundFailsAndGoesBackToTheHub()
    {
        EnterRound();
        // With 1 health the first hit is fatal.
        Player.Health = 1;
        Do("wait 8");
        Assert.True(Manager.Roundfailed);
        Assert.True(Combat.RoundFailed.activeSelf);
        // Possible fire pages are set to 10 so that FailedRound can be seen clearing them to 0 on
        // the way back to scene 2.
        Data.numberOfPossibleFirePages = 10;
        Do("GameManager.FailedRound", "wait 0.1");
        Assert.Equal(2, SceneManager.LoadedScene);
        Assert.Equal(0, Data.numberOfPossibleFirePages);
        // Either a positive best score was kept, or there was no current score to keep.
        Assert.True(Data.MaxNormalForestScore > 0 || Data.CurrentScore == 0);
    }

    [Fact]
    public void ThePlayerMovesAimsShootsDashesAndEatsAWafer()
    {
        EnterRound();
        Vector3 start = Player.transform.position;
        // One second of input to the right moves the player about 5 units (4.5 to 5.5), and the
        // camera follows x to 3 decimals.
        Do("move 1 0", "wait 1", "move 0 0");
        Assert.InRange(Player.transform.position.x - start.x, 4.5f, 5.5f);
        Assert.Equal(Player.transform.position.x, Camera.main.transform.position.x, 3);

        // The pointer sits straight above the player at y = 10, so the aim must be 90 degrees,
        // compared with 0 decimals.
        Do("mouse " + Player.transform.position.x + " 10", "key Mouse0");
        Assert.Equal(90, Manager.playerAim.transform.eulerAngles.z, 0);
        // Exactly one pooled object is named Projectile, and it must have flown past y = 10.
        Projectile shot = Manager.Pool.pooledobjects.Single(o => o.name == "Projectile").GetComponent<Projectile>();
        Assert.True(shot.location.y > 10);

        Do("move 0 1", "key Space");
        // Right after Space, either immunity is on or the mini dash is already over. Half a second
        // later both are off.
        Assert.True(Player.immune || Player.miniDash == false);
        Do("wait 0.5", "move 0 0");
        Assert.False(Player.miniDash);
        Assert.False(Player.immune);

        // Q eats a wafer: health goes from 50 to 100 and the counter reads "2 / 3".
        Player.Health = 50;
        Do("key Q");
        Assert.Equal(100, Player.Health);
        Assert.Equal("2 / 3", Text(Combat.NekoWafferSlots));
    }

    [Fact]
    public void PickupsAreCollectedByWalkingIntoThemOrDrawnInAtTheEnd()
    {
        EnterRound();
        int money = Data.Money, extra = Combat.numberOfExtraLoot;
        Player.Mana = 50;
        Combat.NumberOfNekoWaffers = 1;
        // Four pickups are dropped 0.3 units right of the player, within reach. One coin is
        // dropped 8 units away, out of reach.
        foreach (string kind in new[] { "Monies", "ManaPotion", "HealthPotion", "LootBox" })
            Manager.Pool.GetObject(kind).GetComponent<Pickups>().Drop(Player.transform.position + new Vector3(0.3f, 0, 0));
        Pickups far = Manager.Pool.GetObject("Monies").GetComponent<Pickups>();
        far.Drop(Player.transform.position + new Vector3(8, 0, 0));
        Do("wait 0.1");
        // In 0.1 seconds: the coin adds 10 money, the mana potion takes mana from 50 to 60, the
        // wafer count goes from 1 to 2 and the loot box adds one extra loot.
        Assert.Equal(money + 10, Data.Money);
        Assert.Equal(60, Player.Mana);
        Assert.Equal(2, Combat.NumberOfNekoWaffers);
        Assert.Equal(extra + 1, Combat.numberOfExtraLoot);
        Assert.True(far.gameObject.activeSelf);

        // GetAbsorbed draws the far coin in within 2 seconds, for 10 more money.
        far.GetAbsorbed = true;
        Do("wait 2");
        Assert.False(far.gameObject.activeSelf);
        Assert.Equal(money + 20, Data.Money);

        // The coin that was drawn in stays where it is dropped the next time.
        Manager.Pool.GetObject("Monies");
        Assert.Same(far, Manager.Pool.GetObject("Monies").GetComponent<Pickups>());
        // Dropped 8 units away again, it is still active after 2 seconds, so it isn't drawn in
        // this time.
        far.Drop(Player.transform.position + new Vector3(8, 0, 0));
        Do("wait 2");
        Assert.True(far.gameObject.activeSelf);
    }

    [Fact]
    public void WaveTenIsTheQueensRoundAndKillingHerEndsIt()
    {
        EnterRound();
        Player.MaxHealth = Player.Health = 100000;
        Data.currentWave = 9;
        // 34.1 seconds covers the 31-second round plus the 3.1 seconds before the won menu.
        Do("wait 34.1");
        // With >= 0 the loop runs one more time than numberOfExtraLoot.
        for (int extra = Combat.numberOfExtraLoot; extra >= 0; extra--)
            Do("GameManager.SellItem", "wait 0.1");
        Do("NextRoundButton.GoToRound", "wait 0.1");
        // Wave 10 loads scene 4, where the queen is found as an object named QueenSpider.
        Assert.Equal(4, SceneManager.LoadedScene);
        Assert.Equal(10, Data.currentWave);
        // Set again after the scene load.
        Player.MaxHealth = Player.Health = 100000;
        QueenSpider queen = Obj("QueenSpider").GetComponent<QueenSpider>();

        // After 40 seconds the round isn't won, the queen is still listed, her attack objects are
        // in the pool and the player has been hurt.
        Do("wait 40");
        Assert.False(Combat.roundWon);
        Assert.Contains(queen, Manager.EnemiesList);
        Assert.Contains(Manager.Pool.pooledobjects, o => o.name == "SpiderBall");
        Assert.Contains(Manager.Pool.pooledobjects, o => o.name == "Needle0");
        Assert.Contains(Manager.Pool.pooledobjects, o => o.name == "Cacoon");
        Assert.True(Player.Health < Player.MaxHealth);

        // At 1 health, one shot aimed at her position kills her. The won menu then appears and the
        // next button leads to the hub, scene 2.
        queen.health.CurrentValue = 1;
        Do("mouse " + queen.transform.position.x + " " + queen.transform.position.y, "key Mouse0", "wait 2");
        Assert.True(Manager.bossKilled);
        Assert.False(queen.gameObject.activeSelf);
        Do("wait 3.2");
        Assert.True(Combat.RoundWonMenu.activeSelf);
        for (int extra = Combat.numberOfExtraLoot; extra >= 0; extra--)
            Do("GameManager.SellItem", "wait 0.1");
        Do("NextRoundButton.GoToRound", "wait 0.1");
        Assert.Equal(2, SceneManager.LoadedScene);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void EveryFourthWaveTheNextButtonLeadsToTheShop()
    {
        EnterRound();
        Player.MaxHealth = Player.Health = 100000;
        // Both the saved wave and the manager's wave are set to 4 before the win.
        Data.currentWave = 4;
        Combat.wave = 4;
        Do("wait 34.1");
        Assert.Equal("Go to Shop", Text(Combat.NextRoundButton));
        Assert.Equal(5, Combat.NextRoundButton.GetComponent<SceneTransition>().sceneNum);
    }

    [Fact]
    public void SpawnsComeFasterInLaterWaves()
    {
        EnterRound();
        WaveManager waves = Combat.WaveManager.GetComponent<WaveManager>();
        // Pairs of wave and expected spawnCount, each computed by StartWave and then
        // CalculateRound: 3 gives 3, 6 gives 2, and 9 and 11 give 1.
        foreach (var (wave, step) in new[] { (3, 3), (6, 2), (9, 1), (11, 1) })
        {
            waves.StartWave(Manager.Pool, wave);
            waves.CalculateRound();
            Assert.Equal(step, waves.spawnCount);
        }
        // bossRound is checked once, after wave 11, the last wave computed.
        Assert.True(waves.bossRound == false);
    }

    [Fact]
    public void PageLootGrowsAfterWaveFiveAndComesOnlyInTheForest()
    {
        EnterRound();
        int money = Data.Money;
        // At wave 7 one call adds 20 money and 10 poison pages.
        Combat.wave = 7;
        Combat.GenaratePageLoot();
        Assert.Equal(money + 20, Data.Money);
        Assert.Equal(10, Data.numberOfCurrentPoisonPages);

        // With currentScene set to 6, a second call still adds 20 money but no poison pages.
        Data.currentScene = 6;
        Combat.GenaratePageLoot();
        Assert.Equal(money + 40, Data.Money);
        Assert.Equal(10, Data.numberOfCurrentPoisonPages);
    }

    [Fact]
    public void AKillScoresByDifficultyAndLootAppliesItsStat()
    {
        EnterRound();
        // Score percent by difficulty: 1 gives 80, 2 gives 100, 3 gives 120. With integer
        // division, a Score of 5 at difficulty 1 adds 5 * 80 / 100 = 4.
        foreach (var (difficulty, percent) in new[] { (1, 80), (2, 100), (3, 120) })
        {
            Data.DifficultyLevel = difficulty;
            int score = Data.CurrentScore;
            Enemies spider = Manager.Pool.GetObject("Spider").GetComponent<Enemies>();
            // Spawn(1) readies the pooled spider before the lethal hit.
            spider.Spawn(1);
            spider.TakeDamage(1000, GameManager.CommonEffectsIndex.basicDamage);
            Assert.Equal(spider.Score * percent / 100, Data.CurrentScore - score);
        }

        // A spider that dies in a frost chain and comes back from the pool leaves the others listed.
        Enemies chained = Spider(new Vector3(30, 0, 0)), other = Spider(new Vector3(-30, 0, 0));
        // Both spiders are listed before chained dies in a frost chain and is spawned again 1
        // second later.
        Manager.EnemiesList.Add(chained);
        Manager.EnemiesList.Add(other);
        chained.frostChain = true;
        chained.TakeDamage(1000, GameManager.CommonEffectsIndex.basicDamage);
        Do("wait 1");
        chained.Spawn(1);
        Assert.Contains(other, Manager.EnemiesList);

        // A rarity 1 MinionAttack chest taken through GenericButton must set MinionDamage to 2.
        LootSetup chest = Combat.chest1.GetComponent<LootSetup>();
        chest.Rarity = 1;
        chest.commoneffectIndex = LootSetup.CommonEffectsIndex.MinionAttack;
        chest.GenericButton();
        Assert.Equal(2, Data.MinionDamage);
    }

    [Fact]
    public void PlayerDamageIsCutByFrostArmorAndStoppedByImmunityAndShields()
    {
        EnterRound();
        Player.Health = 100;
        // Damage with no modifiers: 100 - 10 = 90.
        Player.TakeDamage(10);
        Assert.Equal(90, Player.Health);
        Player.frostArmor = true;
        // With frost armor a 10 hit costs 8: 90 - 8 = 82.
        Player.TakeDamage(10);
        Assert.Equal(82, Player.Health);
        // A shield of 5 takes the whole 10 hit: health stays at 82 and the shield drops to 0.
        Player.shield = 5;
        Player.TakeDamage(10);
        Assert.Equal(82, Player.Health);
        Assert.Equal(0, Player.shield);
        Player.immune = true;
        // Immunity blocks the hit entirely.
        Player.TakeDamage(10);
        Assert.Equal(82, Player.Health);
    }

    [Fact]
    public void ManaComesBackOncePerSecondWithTheRegenBonus()
    {
        EnterRound();
        // With a regen bonus of 2, mana goes from 50 to 53 within 1.05 seconds, a single tick.
        Data.ManaRegen = 2;
        Player.Mana = 50;
        Do("wait 1.05");
        Assert.Equal(53, Player.Mana);
        // One point below the maximum, the next tick stops at MaxMana.
        Player.Mana = Player.MaxMana - 1;
        Do("wait 1");
        Assert.Equal(Player.MaxMana, Player.Mana);
    }

    [Fact]
    public void TheLightningUpgradeRaisesLightningPower()
    {
        NewGame();
        Data.UpgradedLightningAttackPowerLevels = 4;
        StartMission(2, 2);
        // The upgrade levels are written before StartMission. With 4 levels,
        // GetDamageDebuffCalculation(4, 1) returns 4.
        Assert.Equal(4, Player.GetDamageDebuffCalculation(4, 1));
    }

    [Fact]
    public void TheMovementFlagsChangeHowThePlayerMoves()
    {
        EnterRound();
        (string flag, float distance)[] runs = { ("overLoad", 7.5f), ("slowed", 2.5f), ("frozencore", 0) };
        foreach (var (flag, distance) in runs)
        {
            // GetField finds the public field by name, so each string must match the field
            // exactly; a null result throws here.
            typeof(Player).GetField(flag).SetValue(Player, true);
            float x = Player.transform.position.x;
            Do("move 1 0", "wait 1", "move 0 0");
            Assert.InRange(Player.transform.position.x - x, distance - 0.5f, distance + 0.5f);
            // The flag is cleared so that it doesn't carry into the next run.
            typeof(Player).GetField(flag).SetValue(Player, false);
        }

        // With teleport set, the player lands on dashLocation within 0.05 seconds and the flag is
        // cleared.
        Player.dashLocation = new Vector2(3, -4);
        Player.teleport = true;
        Do("wait 0.05");
        Assert.Equal(new Vector2(3, -4), (Vector2)Player.transform.position);
        Assert.False(Player.teleport);

        // A dash with immunity reaches dashLocation within 0.4 seconds, and then both flags are
        // off.
        Player.dashLocation = new Vector2(-3, -4);
        Player.dash = Player.immune = true;
        Do("wait 0.4");
        Assert.Equal(new Vector2(-3, -4), (Vector2)Player.transform.position);
        Assert.False(Player.dash || Player.immune);
    }

    [Fact]
    public void EscapePausesTheRoundAndListsTheStats()
    {
        EnterRound();
        // Escape pauses the game. The first stats entry reads "Health:   100", and a second Escape
        // unpauses.
        Do("key Escape");
        Assert.True(Manager.pausedMenu.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Health:   100", Text(Manager.ScrollList.GetComponent<ScrollList>().contentPanel.GetChild(0).gameObject));
        Do("key Escape");
        Assert.False(Manager.pausedMenu.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }
}
