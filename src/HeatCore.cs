/*
 * Lingering fire zone placed 1.8 × ProjectileSize below a spawn point that damages every enemy
 * inside it on a fixed tick. InitializeLocation and InitializeHalogiLocation reset the same state
 * and differ only in HalogiTimerIncrease, which the second sets to 2 to double the lifetime.
 * Enemies join through AddEnemy or trigger entry and leave through a queue that Update empties
 * before ticking.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeatCore : Projectile
{
    public List<Enemies> EnemiesList = new List<Enemies>();
    public List<Enemies> RemoveEnemiesList = new List<Enemies>();
    private float elapsed_time;
    private int numberTicks;
    private int currentTicks;
    public float HalogiTimerIncrease=1;
    private Vector3 enemyLocation;

    public override void InitializeLocation(Vector3 spawnLocation, Player player, int damagetype)
    {
        elapsed_time = 0;
        enemyLocation = spawnLocation;
        EnemiesList.Clear();
        RemoveEnemiesList.Clear();
        this.Player = player;
        transform.position = enemyLocation + new Vector3(0, -1.8f * GlobalData.Instance.ProjectileSize);

        damageType = (DamageType)damagetype;
        numberTicks = 0;
        currentTicks = 0;
        HalogiTimerIncrease = 1;
    }
    public void InitializeHalogiLocation(Vector3 spawnLocation, Player player, int damagetype)
    {
        elapsed_time = 0;
        enemyLocation = spawnLocation;
        EnemiesList.Clear();
        RemoveEnemiesList.Clear();
        this.Player = player;
        transform.position = enemyLocation + new Vector3(0, -1.8f * GlobalData.Instance.ProjectileSize);

        damageType = (DamageType)damagetype;
        numberTicks = 0;
        currentTicks = 0;
        HalogiTimerIncrease = 2;
    }
    public override void Update()
    {
        RemoveEnemies();
        elapsed_time += Time.deltaTime;
        // Tick length is 0.25 / AttackSpeed seconds. With AttackSpeed 2 it is 0.125, so at an
        // elapsed_time of 0.5 currentTicks is 4.
        currentTicks = (int)(elapsed_time / (0.25f / GlobalData.Instance.AttackSpeed));
        // At most one tick is dealt per frame, so after a long frame numberTicks catches up one
        // step per later frame.
        if (currentTicks > numberTicks)
        {           
            TickDamage();
            numberTicks++;
        }
        // Lifetime is duration × Duration × HalogiTimerIncrease, for example 3 × 1 × 2 = 6 seconds
        // after InitializeHalogiLocation.
        if (elapsed_time >= duration * GlobalData.Instance.Duration*HalogiTimerIncrease)
        {            
            ReleaseProjectile();
            
        }

    }
    public void TickDamage()
    {
        int checkNum = 0;
        foreach (Enemies item in EnemiesList)
        {
            // damage / 3 is integer division before conversion to float, with a floor of 1. Damage
            // 10 gives 3, and damage 2 gives 0, which is raised to 1.
            float dmg = damage / 3;
            if (dmg<1)
            {
                dmg = 1;
            }
            // Only the hit effect differs: HalogiDamage when either summon slot holds 6, else
            // fireballDamage.
            if (GlobalData.Instance.Selectedsummon1 == 6 || GlobalData.Instance.Selectedsummon2 == 6)
            {
                item.TakeDamage(dmg, GameManager.CommonEffectsIndex.HalogiDamage);
            }
            else
            {
                item.TakeDamage(dmg, GameManager.CommonEffectsIndex.fireballDamage);
            }
            if (GlobalData.Instance.VaporizeRune > 0 && item.CheckForDebuff("Vaporize"))
            {
                item.CheckForDebuffDamage("Vaporize", (int)(dmg * 0.2f));
            }
            checkNum++;
        }
        
    }
    /// <summary>
    /// AddEnemy does no duplicate check. A later trigger entry is deduplicated by AddInList, but
    /// adding the same enemy here twice lists it twice.
    /// </summary>
    public void AddEnemy(Enemies enemy)
    {
        EnemiesList.Add(enemy);
    }
    public void RemoveEnemy(Enemies enemy)
    {
        RemoveEnemiesList.Add(enemy);
    }
    public void RemoveEnemies()
    {
        foreach (Enemies item in RemoveEnemiesList)
        {
            foreach (Enemies timeItem in EnemiesList)
            {
                if (item == timeItem)
                {
                    EnemiesList.Remove(timeItem);
                    break;
                }
            }
        }

        RemoveEnemiesList.Clear();
    }
    private void AddInList(Enemies enemy)
    {
        if (EnemiesList.Contains(enemy))
        {
            return;
        }
        EnemiesList.Add(enemy);
    }
    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        Enemies enemy = GetEnemy(collision);
        if (enemy != null)
        {
            AddInList(enemy);

        }

    }
    protected void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "MonsterHitBox")
        {
            RemoveEnemy(collision.GetComponent<HitBoxDetection>().monster);
        }
        if (collision.tag == "Monster")
        {
            RemoveEnemy(collision.GetComponent<Enemies>());
        }

    }
}
