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
        Do("GameManager.MapSelection 2", "GameManager.SelectDifficulty 2", "GameManager.StartSceneMission", "wait 0.3");
        Assert.Equal(3, SceneManager.LoadedScene);
    }

    [Fact]
    public void SpidersSpawnOnTheScheduleChaseAndHitThePlayer()
    {
        EnterRound();
        Do("wait 0.5");
        Enemies first = Manager.EnemiesList.Single();
        Assert.IsType<Spider>(first);
        float distance = Vector2.Distance(first.transform.position, Player.transform.position);
        Assert.InRange(distance, 4, 10);
        Do("wait 2.6");
        Assert.Equal(2, Manager.EnemiesList.Count);
        Assert.True(Vector2.Distance(first.transform.position, Player.transform.position) < distance);
        Do("wait 6");
        Assert.True(Player.Health < Player.MaxHealth);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AfterThirtySecondsTheRoundIsWonWithLootPagesAndMoney()
    {
        EnterRound();
        Player.MaxHealth = Player.Health = 100000;
        Do("wait 31");
        Assert.True(Combat.roundWon);
        Assert.Empty(Manager.EnemiesList);
        Do("wait 3.1");
        Assert.True(Combat.RoundWonMenu.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Combat.chest2.GetComponent<LootSetup>().toolTip.activeSelf);

        // Each loot box picked up during the round is one more single chest to take or sell
        // before the choice of three.
        int money = Data.Money;
        for (int extra = Combat.numberOfExtraLoot; extra > 0; extra--)
            Do("GameManager.SellItem", "wait 0.1");
        Assert.True(Data.Money >= money + 20);
        Assert.True(Combat.chest1.activeSelf && Combat.chest3.activeSelf);
        Assert.Equal(5, Data.numberOfCurrentPoisonPages);
        Assert.Equal(5, Data.numberOfCurrentDarkPages + Data.numberOfCurrentIcePages + Data.numberOfCurrentFirePages + Data.numberOfCurrentLightningPages);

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
        Player.Health = 1;
        Do("wait 8");
        Assert.True(Manager.Roundfailed);
        Assert.True(Combat.RoundFailed.activeSelf);
        Data.numberOfPossibleFirePages = 10;
        Do("GameManager.FailedRound", "wait 0.1");
        Assert.Equal(2, SceneManager.LoadedScene);
        Assert.Equal(0, Data.numberOfPossibleFirePages);
        Assert.True(Data.MaxNormalForestScore > 0 || Data.CurrentScore == 0);
    }

    [Fact]
    public void ThePlayerMovesAimsShootsDashesAndEatsAWafer()
    {
        EnterRound();
        Vector3 start = Player.transform.position;
        Do("move 1 0", "wait 1", "move 0 0");
        Assert.InRange(Player.transform.position.x - start.x, 4.5f, 5.5f);
        Assert.Equal(Player.transform.position.x, Camera.main.transform.position.x, 3);

        Do("mouse " + Player.transform.position.x + " 10", "key Mouse0");
        Assert.Equal(90, Manager.playerAim.transform.eulerAngles.z, 0);
        Projectile shot = Manager.Pool.pooledobjects.Single(o => o.name == "Projectile").GetComponent<Projectile>();
        Assert.True(shot.location.y > 10);

        Do("move 0 1", "key Space");
        Assert.True(Player.immune || Player.miniDash == false);
        Do("wait 0.5", "move 0 0");
        Assert.False(Player.miniDash);
        Assert.False(Player.immune);

        Player.Health = 50;
        Do("key Q");
        Assert.Equal(100, Player.Health);
        Assert.Equal("2 / 3", Text(Combat.NekoWafferSlots));
    }
}
