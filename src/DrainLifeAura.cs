/*
 * Keeps an aura just below the player that damages every enemy inside it at the player's attack
 * rate. Trigger enters add enemies to EnemiesList, and trigger exits queue them in
 * RemoveEnemiesList. Update applies that queue first, then counts ticks from elapsed time and runs
 * GetDamageCalculation once per tick to hit each distinct enemy, record the damage and roll
 * ShadowScar. On a frame with no tick it releases the aura once six times Duration has passed.
 */
using System.Collections.Generic;
using UnityEngine;

public class DrainLifeAura : Projectile
{
    public List<Enemies> EnemiesList = new List<Enemies>();
    public List<Enemies> RemoveEnemiesList = new List<Enemies>();
    bool ticktime = false;
    short numberOfSeconds = 0;
    public override void Initialize(Player player)
    {
        elapsed = 0;
        ticktime = false;
        numberOfSeconds = 0;
        transform.position = GameManager.Instance.Player.transform.position + new Vector3(0, -2.3f * GlobalData.Instance.ProjectileSize, 0);
    }
    public override void Update()
    {
        transform.position = GameManager.Instance.Player.transform.position + new Vector3(0, -2.3f * GlobalData.Instance.ProjectileSize, 0);

        RemoveEnemies();
        elapsed += Time.deltaTime;


        // elapsed / (1 / AttackSpeed) is the number of attack periods so far, rounded. With
        // AttackSpeed 2 and elapsed 0.3, round(0.6) = 1, so the first tick comes after about half
        // a period. numberOfSeconds rises by at most one per frame, so a lag of several ticks is
        // worked off over several frames.
        if (numberOfSeconds != Mathf.Round(elapsed/(1/GlobalData.Instance.AttackSpeed))) {
            numberOfSeconds++;
            ticktime = true;
        }
        if (ticktime) {
            ticktime = false;
            GetDamageCalculation();
        }
        else if (elapsed >= 6*GlobalData.Instance.Duration)
        {
            elapsed = 0;
            ReleaseProjectile();
        }
    }

    public void AddEnemy(Enemies enemy)
    {
        EnemiesList.Add(enemy);
    }
    public void RemoveEnemy(Enemies enemy)
    {
        RemoveEnemiesList.Add(enemy);
    }

    /// <summary>
    /// Exits are queued and applied here, before the tick, so the list is not changed during a
    /// damage pass. Each queued entry removes one matching entry.
    /// </summary>
    public void RemoveEnemies()
    {
        foreach (Enemies enemyR in RemoveEnemiesList)
        {
            foreach(Enemies enemyC in EnemiesList)
            {
                if(enemyR == enemyC)
                {
                    EnemiesList.Remove(enemyC);
                    // The break leaves the inner loop right after Remove, before the enumerator of
                    // the changed list moves on.
                    break;
                }
            }
        }
        RemoveEnemiesList.Clear();
    }
    public override int GetDamageCalculation()
    {
        // A HashSet copy hits an enemy listed through several colliders once, and the loop runs
        // over the copy, not EnemiesList.
        foreach (Enemies enemy in new HashSet<Enemies>(EnemiesList))
        {
            enemy.TakeDamage(damage, this);
            GameManager.Instance.StatManager.GetComponent<StatManager>().AddDamage(damage, (int)StatManager.DamageType.DrainLife);
            if (GlobalData.Instance.ShadowScarRune > 0)
            {
                if (!enemy.CheckForDebuff("ShadowScar"))
                {
                    // Random.Range(0, 100) gives 0 to 99, and <= lets rune × 10 + 1 values pass,
                    // e.g. 21 of 100 for rune 2.
                    if (Random.Range(0, 100) <= (GlobalData.Instance.ShadowScarRune * 10))
                    {
                        Debug.Log("there should be no shadow scar debuff on him");
                        Debuff debuff = new ShadowScarDebuff(enemy, 5*GlobalData.Instance.Duration);
                        enemy.GetComponent<Enemies>().AddDebuff(debuff);
                    }
                }
                else
                {
                    enemy.RefreshDebuff("ShadowScar");
                }
            }

        }
        return damage;
    }
    private void AddInList(Enemies enemy)
    {
        // An enemy is listed once for each of its colliders inside, so it stays listed until the
        // last one leaves, even when one leaves and another enters in the same frame; each tick
        // hits it once.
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
