/*
 * A small homing ooze that chases its assigned enemy. On touching it, the ooze deals half its
 * damage, adds poison and optional rune debuffs, and returns to the pool. It also leaves when the
 * enemy dies or after ten seconds.
 */
using UnityEngine;

public class Oozlings : Projectile
{
    public void Initialize(Enemies enemy, Player player)
    {
        Player = player;
        Enemy = enemy;

    }
    public override void Update()
    {
        // The release comes before moveToEnemy, so a dead Enemy is not followed.
        if (!Enemy.Alive)
        {
            elapsed = 0;
            Enemy = null;
            ReleaseProjectile();
            return;
        }
        moveToEnemy();


        elapsed += Time.deltaTime;
        if (elapsed >= 10)
        {
            elapsed = 0;
            ReleaseProjectile();
            return;
        }
    }

    public void moveToEnemy()
    {
        if (Enemy.Alive)
        {
            if (this.transform.position == Enemy.transform.position)
            {
                return;
            }
        }
        
        transform.position = Vector3.MoveTowards(transform.position, Enemy.transform.position, Time.deltaTime * 3);
    }
    public override int GetDamageCalculation()
    {
        return damage;
    }
    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        // This local value shadows the field. A field value of 10 gives 5, which is used for the
        // hit, the poison and the boiling blood.
        int damage = GetDamageCalculation()/2;
        Enemies enemy = GetEnemy(collision);
        if(enemy != Enemy)
        {
            return;
        }
        enemy.TakeDamage(damage, GameManager.CommonEffectsIndex.PoisonOozeDamage);
        if (!enemy.CheckForDebuffDamage("Poison", damage)) { 
        // This poison scales with Duration alone, not 1 + Duration, and its third argument scales
        // with AttackSpeed.
        Debuff poison = new PoisonDebuff(enemy, 8f * GlobalData.Instance.Duration, 1f * GlobalData.Instance.AttackSpeed, damage);
            enemy.GetComponent<Enemies>().AddDebuff(poison);

        }
        if (GlobalData.Instance.FrostFeverRune > 0 && !enemy.CheckForDebuff("FrostFever"))
        {
            Debuff frostFever = new FrostFeverDebuff(enemy, 4f * (1f + GlobalData.Instance.Duration));
            enemy.GetComponent<Enemies>().AddDebuff(frostFever);
        }
        if (GlobalData.Instance.BoilingBloodRune > 0 && !enemy.CheckForDebuffDamage("BoilingBlood" ,damage))
        {
            Debuff boilingBlood = new BoilingBloodDebuff(enemy, 5f * (1f + GlobalData.Instance.Duration), 1, damage);
            enemy.GetComponent<Enemies>().AddDebuff(boilingBlood);
        }
        ReleaseProjectile();
    }
}
