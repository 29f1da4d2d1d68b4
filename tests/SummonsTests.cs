/*
 * Each test starts a new game, enters mission 1-1, checks that scene 6 loaded, then takes a pet
 * from the pool into SummonsList and places stunned spiders at x offsets from the shared point
 * Far. The tests cover target choice by distance and life, damage sums, hit stats and return to
 * the pool.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The rules of the Summons base, in a dungeon round, where no waves spawn: the summon under test
/// stands far from the player and the pets that follow it.
/// </summary>
public class SummonsTests : GameTest
{
    static readonly Vector3 Far = new Vector3(50, 50, 0);

    static void EnterDungeon()
    {
        NewGame();
        StartMission(1, 1);
        Assert.Equal(6, SceneManager.LoadedScene);
    }

    /// <summary>
    /// Spawns a pooled pet, adds it to SummonsList and waits briefly, then moves it to Far.
    /// </summary>
    static Pets Summon(string name)
    {
        Pets pet = Manager.Pool.GetObject(name).GetComponent<Pets>();
        pet.Spawn();
        Manager.SummonsList.AddLast(pet);
        Do("wait 0.02");
        pet.transform.position = Far;
        return pet;
    }

    /// <summary>
    /// Places a stunned spider x units right of Far; health 0 gives a dead spider.
    /// </summary>
    static Enemies Spider(float x, float health = 20)
    {
        Enemies spider = Spider(Far + new Vector3(x, 0, 0));
        spider.health.CurrentValue = health;
        spider.stun = true;
        Manager.EnemiesList.Add(spider);
        return spider;
    }

    [Fact]
    public void TheClosestLivingEnemyInAggroRangeIsTargetedUntilItStrays()
    {
        EnterDungeon();
        Pets pet = Summon("Warrior");
        Spider(2, 0);
        Enemies near = Spider(3);
        Spider(4);
        Spider(20);

        // With no target, the first check returns false but still picks the living spider at 3,
        // passing over the dead one at 2.
        Assert.False(pet.CheckIfTargetInAggroRange());
        Assert.Same(near, pet.MainTarget);
        Assert.True(pet.CheckIfTargetInAggroRange());
        Assert.False(pet.CheckIfTargetInAttackRange());

        near.transform.position = Far + new Vector3(1, 0, 0);
        Assert.True(pet.CheckIfTargetInAttackRange());
        // At 9 units the target is out of aggro range and is cleared.
        near.transform.position = Far + new Vector3(9, 0, 0);
        Assert.False(pet.CheckIfTargetInAggroRange());
        Assert.Null(pet.MainTarget);

        pet.ChooseRandomTarget();
        Assert.True(Vector2.Distance(pet.transform.position, pet.MainTarget.transform.position) <= pet.aggroRange);
        Assert.True(pet.MainTarget.Alive);
    }

    [Fact]
    public void DamageAddsMinionDamageAndHalfTheElementsPower()
    {
        EnterDungeon();
        Pets pet = Summon("Warrior");
        Data.MinionDamage = 4.9f;
        Data.FireAttackPower = 7;
        Data.LightningAttackPower = 3;
        pet.Damage = 5;
        Assert.Equal(12, pet.DealDamage(2));
        Assert.Equal(10, pet.DealDamage(4));
        Assert.Equal(13, pet.DealDamage(4, 8));
    }

    [Fact]
    public void AMinionStrikesItsTargetAndTheHitCountsUnderItsName()
    {
        EnterDungeon();
        Pets pet = Summon("Warrior");
        Enemies spider = Spider(1);
        // The wait gives the summon time to strike the spider 1 unit away.
        Do("wait 1.2");
        Assert.True(spider.health.CurrentValue < 20);
        StatManager stats = Manager.StatManager.GetComponent<StatManager>();
        stats.showDamage();
        Assert.Contains("Warrior Damage: ", stats.DamageText.GetComponent<TMPro.TextMeshProUGUI>().text);
    }

    [Fact]
    public void AReleasedSummonLeavesTheListAndIsReusedByThePool()
    {
        EnterDungeon();
        Pets pet = Summon("Warrior");
        pet.releaseObject();
        Assert.DoesNotContain(pet, Manager.SummonsList);
        Assert.False(pet.gameObject.activeSelf);
        // The pool hands back the same object, so a release returns the pet to the pool rather
        // than destroying it.
        Assert.Same(pet.gameObject, Manager.Pool.GetObject("Warrior"));
    }
}
