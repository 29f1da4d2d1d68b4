/*
 * Frost field kept beneath the player that tracks the enemies inside it and, on a timed tick,
 * damages each one and applies Chill or Frozen. OnTriggerEnter2D adds an enemy once and rolls an
 * immediate Chill or Frozen. OnTriggerExit2D only queues the enemy, and Update purges the queue at
 * the start of the next frame before ticking. Ticks come from comparing a counter with elapsed
 * divided by AttackSpeed, and the aura returns to the pool after duration × Duration. With the
 * Vaporize rune, Burn plus Chill starts Vaporize and an existing one is fed.
 */
using System.Collections.Generic;
using UnityEngine;

public class FrostAura : Projectile
{
    private bool ticktime;
    private short numberOfSeconds;
    public List<Enemies> EnemiesList = new List<Enemies>();
    public List<Enemies> RemoveEnemiesList = new List<Enemies>();
    public override void Initialize(Player player)
    {
        elapsed = 0f;
        ticktime = false;
        numberOfSeconds = 0;
        // The offset is 2.3 × ProjectileSize downward, so size 1 centres the aura 2.3 units below
        // the player.
        transform.position = Singleton<GameManager>.Instance.Player.transform.position + new Vector3(0, -2.3f*GlobalData.Instance.ProjectileSize);
    }
    public override void Update()
    {
        transform.position = Singleton<GameManager>.Instance.Player.transform.position + new Vector3(0, -2.3f * GlobalData.Instance.ProjectileSize);
        RemoveEnemies();
        elapsed += Time.deltaTime;
        // numberOfSeconds chases the rounded tick count one step per frame. With AttackSpeed 1,
        // elapsed 1.6 rounds to 2, so the counter moves from 1 to 2 and a tick fires. A frame that
        // skips several ticks catches up one per frame.
        if (numberOfSeconds != Mathf.Round(elapsed/(1f*GlobalData.Instance.AttackSpeed)))
        {
            numberOfSeconds++;
            ticktime = true;
        }
        if (ticktime)
        {
            ticktime = false;
            GetDamageCalculation();
        }
        else
        {
            // The expiry test sits in the else branch, so a frame that ticks never releases the
            // aura; release waits for the next non-tick frame.
            if (elapsed >= duration * GlobalData.Instance.Duration)
            {
                elapsed = 0.0f;
                ReleaseProjectile();

            }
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
    /// Queued removals are applied here rather than in OnTriggerExit2D, so EnemiesList does not
    /// change while the tick iterates it. The break ends the inner loop right after Remove, so the
    /// altered list is not enumerated further and only the first matching entry goes.
    /// </summary>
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
    /// <summary>
    /// Serves as the per-tick effect: it damages every tracked enemy with damage and returns
    /// damage, and Update ignores the return value.
    /// </summary>
    public override int GetDamageCalculation()
    {
        int entCount = 0;
        foreach (Enemies item in EnemiesList)
        {
            
            item.TakeDamage(damage, this);
            entCount++;
            int randomChance = UnityEngine.Random.Range(0, 100);
            // A roll above 33 (66 of 100 values) tries Chill and the rest try Frozen; the entry
            // roll below uses 25, giving 74 of 100.
            if (randomChance > 33)
            {
                // When this returns false, a fresh Chill is added.
                if (!item.CheckForDebuffDamage("Chill", 0))
                {
                    Debuff chill = new ChillDebuff(item, 3 * GlobalData.Instance.Duration, 1);
                    item.GetComponent<Enemies>().AddDebuff(chill);
                    // An existing Vaporize is fed below, once a tick.
                    if (GlobalData.Instance.VaporizeRune > 0)
                    {
                        if (!item.CheckForDebuff("Vaporize") && item.CheckForDebuff("Burn"))
                        {
                            Debuff vaporize = new VaporizeDebuff(item, 2 * GlobalData.Instance.Duration, (damage * 0.2f));
                            item.GetComponent<Enemies>().AddDebuff(vaporize);
                        }

                    }
                }
            }
            else
            {
                if (!item.CheckForDebuffDamage("Frozen", 0))
                {
                    Debuff frozen = new FrozenDebuff(item, 2 * GlobalData.Instance.Duration);
                    item.GetComponent<Enemies>().AddDebuff(frozen);
                }
            }
            if (GlobalData.Instance.VaporizeRune > 0)
            {
                if (item.CheckForDebuff("Vaporize"))
                {
                    item.CheckForDebuffDamage("Vaporize", (int)(damage * 0.2f));
                }
                else if (item.CheckForDebuff("Burn") && item.CheckForDebuff("Chill"))
                {
                    Debuff vaporize = new VaporizeDebuff(item, 2 * GlobalData.Instance.Duration, damage * 0.2f);
                    item.GetComponent<Enemies>().AddDebuff(vaporize);
                 }
            }
        }
        return damage;
    }
    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        Enemies enemy = GetEnemy(collision);
        if (enemy != null)
        {
            
            AddInList(enemy);
            int randomChance = UnityEngine.Random.Range(0, 100);
            if (randomChance > 25)
            {
                if (!enemy.CheckForDebuffDamage("Chill", 0))
                {
                    Debuff chill = new ChillDebuff(enemy, 3 * GlobalData.Instance.Duration, 1);
                    enemy.GetComponent<Enemies>().AddDebuff(chill);
                    if (GlobalData.Instance.VaporizeRune > 0)
                    {
                        if (enemy.CheckForDebuff("Vaporize"))
                        {
                            enemy.CheckForDebuffDamage("Vaporize", (int)(damage * 0.2f));
                        }
                        else if (enemy.CheckForDebuff("Burn"))
                        {
                            Debuff vaporize = new VaporizeDebuff(enemy, 2 * GlobalData.Instance.Duration, (damage * 0.2f));
                            enemy.GetComponent<Enemies>().AddDebuff(vaporize);
                        }

                    }
                }
            }
            else
            {
                if (!enemy.CheckForDebuffDamage("Frozen",0))
                {
                    Debuff frozen = new FrozenDebuff(enemy, 2 * GlobalData.Instance.Duration);
                    enemy.GetComponent<Enemies>().AddDebuff(frozen);                    
                }
            }
            if (GlobalData.Instance.VaporizeRune > 0 && enemy.CheckForDebuff("Burn") && enemy.CheckForDebuff("Chill"))
            {
                // This Vaporize is given a flat 1, where the tick path passes 20 percent of
                // damage.
                Debuff vaporize = new VaporizeDebuff(enemy, 2 * GlobalData.Instance.Duration, 1);
                enemy.GetComponent<Enemies>().AddDebuff(vaporize);
            }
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
