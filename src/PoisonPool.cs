/*
 * Runs a poison puddle that damages every enemy standing in it on a timed tick, applies debuffs on
 * entry, and expires after duration × Duration seconds. OnTriggerEnter2D hits an entering enemy
 * once and adds it to EnemiesList, and OnTriggerExit2D queues it in RemoveEnemiesList. Update
 * first applies the queued removals, then deals any tick that is due. InitializePoisonPool must
 * follow each take from the pool. It resets the tick state and lists and raises
 * CombatManager.NumberOfPoisonPool, which Update lowers again on expiry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class PoisonPool : Projectile
{
    /// <summary>
    /// numberTicks counts the ticks already dealt; currentTicks is how many should have happened by
    /// elapsed_time.
    /// </summary>
    private int numberTicks;
    private int currentTicks;
    private float elapsed_time;

    public List<Enemies> EnemiesList = new List<Enemies>();
    public List<Enemies> RemoveEnemiesList = new List<Enemies>();

    public void InitializePoisonPool()
    {
        elapsed_time = 0;
        numberTicks = 0;
        currentTicks = 0;
        Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfPoisonPool ++;
        EnemiesList.Clear();
        RemoveEnemiesList.Clear();
    }

    public override void Update()
    {

        RemoveEnemies();
        elapsed_time += UnityEngine.Time.deltaTime;
        // Ticks come AttackSpeed times per second; with AttackSpeed 1 and elapsed_time 2.7,
        // currentTicks is 2. Only one tick is dealt per frame, even if several are due.
        currentTicks = (int)(elapsed_time / (1 / GlobalData.Instance.AttackSpeed));

        if (currentTicks > numberTicks) 
        {
            TickDamage();
            numberTicks++;
        }

        if (elapsed_time >= duration * GlobalData.Instance.Duration) 
        {
            Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfPoisonPool--;
            ReleaseProjectile();
        }
    }
    public void TickDamage()
    {
        int newTicks = 0;
        foreach(Enemies enemy in EnemiesList)
        {
            if (GlobalData.Instance.GooeyPassive2Unlocked)
            {
                // When the second gooey passive is unlocked and summon 2 sits in either slot, each
                // tick deals 1.5 × damage.
                if(2 == GlobalData.Instance.Selectedsummon1 || 2 == GlobalData.Instance.Selectedsummon2)
                {
                    UnityEngine.Debug.Log("extra stronk");
                    enemy.TakeDamage(damage*1.5f, this);
                }else
                {
                    enemy.TakeDamage(damage, this);
                }
            }
            else
            {
                enemy.TakeDamage(damage, this);
            }
            newTicks++;
        }

    }
    public void AddEnemy(Enemies enemy)
    {
        EnemiesList.Add(enemy);
    }

    public void RemoveEnemy(Enemies enemy)
    {
        RemoveEnemiesList.Add (enemy);
    }
    public void RemoveEnemies()
    {
        // Each queued enemy removes only its first match. The break is required because removing
        // from EnemiesList ends the inner foreach's valid enumeration.
        foreach (Enemies enemy in RemoveEnemiesList)
        {
            foreach(Enemies rEnemy in EnemiesList)
            if (enemy == rEnemy)
                {
                    EnemiesList.Remove(rEnemy);
                    break;
                }        
        }
        RemoveEnemiesList.Clear();
    }
    /// <summary>
    /// Enemies already listed are skipped, so re-entering adds no duplicates. A SlowDebuff with
    /// argument 1 is added only under the same passive and summon condition, and only when
    /// CheckForDebuffDamage finds no slow.
    /// </summary>
    private void AddInList(Enemies enemy)
    {
        if (!EnemiesList.Contains(enemy))
        {
            EnemiesList.Add(enemy);
            if (GlobalData.Instance.GooeyPassive2Unlocked)
            {
                if(2 == GlobalData.Instance.Selectedsummon1 || 2 == GlobalData.Instance.Selectedsummon2)
                    if (!enemy.CheckForDebuffDamage("Slow",0))
                    {
                        Debuff SlowDebuff = new SlowDebuff(enemy, 1);
                        enemy.GetComponent<Enemies>().AddDebuff(SlowDebuff);
                    }
            }
        }
    }
    protected override void OnTriggerEnter2D(UnityEngine.Collider2D collision)
    {
        int damage = GetDamageCalculation();

        Enemies enemy = GetEnemy(collision);
        if (enemy == null)
        {
            return;
        }

        enemy.TakeDamage(damage, GameManager.CommonEffectsIndex.PoisonPoolDamage);

        if (!enemy.CheckForDebuffDamage("Poison", damage))
        {
            // Unlike the tick, this entry poison uses a fixed 8 seconds and 1-second ticks,
            // unscaled by Duration or AttackSpeed.
            Debuff PoisonDebuff = new PoisonDebuff(enemy, time: 8, DamageTimer: 1 , damage);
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
        AddInList(enemy);
    }
    protected void OnTriggerExit2D(UnityEngine.Collider2D collision)
    {
        // Hitbox colliders resolve to their monster through HitBoxDetection; body colliders carry
        // Enemies directly.
        if (collision.tag == "MonsterHitBox")
        {
            HitBoxDetection HitBox = collision.GetComponent<HitBoxDetection>();
            Enemies enemy = HitBox.monster;
            RemoveEnemy(enemy);

        }
        if(collision.tag == "Monster")
        {
            Enemies enemy = collision.GetComponent<Enemies>();
            RemoveEnemy(enemy);
        }
    }
}
