/*
 * Keeps a stationary poison tornado that marks each entering enemy with push and a PushLocation at
 * the tornado's position, and poisons it and applies rune debuffs. The tornado never deals a
 * direct hit. On expiry after duration × (Duration + 1) seconds, it clears push on every listed
 * enemy and then releases itself.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PoisonTornado : Projectile
{
    public List<Enemies> EnemiesList = new List<Enemies>();
    /// <summary>
    /// Clearing EnemiesList drops enemies from a previous use; location is stored, but Update never
    /// moves the tornado.
    /// </summary>
    public override void Initialize(Vector3 spawnLocation)
    {
        elapsed = 0;
        EnemiesList.Clear();
            location = spawnLocation;
    }
    
    public override void Update()
    {
        elapsed += UnityEngine.Time.deltaTime;
        // With duration 4 and Duration 1 the tornado lasts 8 seconds.
        if (elapsed >= duration * (GlobalData.Instance.Duration + 1))
        {
            elapsed = 0;
            RemoveEnemies();
            ReleaseProjectile();
            return;
        }

    }
    protected override void OnTriggerEnter2D(UnityEngine.Collider2D collision)
    {
        Enemies enemy = GetEnemy(collision);
        if (enemy == null)
        {
            return;
        }
        if (enemy != null)
        {
            AddInList(enemy);
        }
        

        if (!enemy.CheckForDebuffDamage("Poison", damage))
        {
            // Poison uses the raw damage field with a fixed 8-second length and 1-second ticks.
            Debuff PoisonDebuff = new PoisonDebuff(enemy, time: 8, DamageTimer: 1, damage);
            enemy.GetComponent<Enemies>().AddDebuff(PoisonDebuff);
        }
        if (GlobalData.Instance.FrostFeverRune > 0)
        {
            if (!enemy.CheckForDebuff("FrostFever"))
            {
                Debuff FFDebuff = new FrostFeverDebuff(enemy, 4 * (1 + GlobalData.Instance.Duration));
                enemy.GetComponent<Enemies>().AddDebuff(FFDebuff);
            }
        }
        if (GlobalData.Instance.BoilingBloodRune > 0)
        {
            if (!enemy.CheckForDebuffDamage("BoilingBlood", damage))
            {
                Debuff BoilingDebuff = new BoilingBloodDebuff(enemy, 5 * (1 + GlobalData.Instance.Duration), 1, damage);
                enemy.GetComponent<Enemies>().AddDebuff(BoilingDebuff);
            }
        }
    }
    private void AddInList(Enemies enemy)
    {
        if (!EnemiesList.Contains(enemy))
        {
            // Only the first entry sets push, so PushLocation stays at the tornado's position at
            // that moment.
            enemy.GetComponent<Enemies>().push = true;
            enemy.GetComponent<Enemies>().PushLocation = this.transform.position;
            EnemiesList.Add(enemy);

        }
    }

    public void RemoveEnemies()
    {
        foreach (Enemies enemy in EnemiesList)
        {
            enemy.GetComponent<Enemies>().push = false;
        }
    }
}
