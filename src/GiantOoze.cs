/*
 * A homing ooze that chases one assigned enemy. On contact it deals damage, adds poison and
 * immobilize, adds optional rune debuffs, and then returns to the pool. It is released early if
 * its enemy dies, or otherwise after ten seconds. Initialize must run before the first Update,
 * because Update reads Enemy.
 */
using UnityEngine;

public class GiantOoze : Projectile
{
    public void Initialize(Enemies enemy, Player player)
    {
        Player = player;
        Enemy = enemy;

    }
    public override void Update()
    {
        // This check runs before the move, so a dead target is never chased.
        if (!Enemy.Alive)
        {
            elapsed = 0;
            Enemy = null;
            ReleaseProjectile();
            return;
        }
        moveToEnemy();


        elapsed += Time.deltaTime;
        // The lifetime is a fixed ten seconds and is not scaled by Duration.
        if (elapsed >= 10)
        {
            elapsed = 0;
            ReleaseProjectile();
            return;
        }
    }

    public void moveToEnemy()
    {
        if (this.transform.position == Enemy.transform.position)
        {
            return;
        }

        // Moves at 3 units per second.
        transform.position = Vector3.MoveTowards(transform.position, Enemy.transform.position, Time.deltaTime * 3);
    }
    public override int GetDamageCalculation()
    {
        return damage;
    }
    protected override void OnTriggerEnter2D(Collider2D collision)
    {

        Enemies enemy = GetEnemy(collision);
        // Hits on any enemy other than the assigned one are ignored.
        if (enemy != Enemy)
        {
            return;
        }
        enemy.TakeDamage(GetDamageCalculation(), GameManager.CommonEffectsIndex.PoisonOozeDamage);
        // CheckForDebuffDamage acts as the test here. When it returns false, a new Poison is added
        // with half the damage as its last argument, so damage 10 gives 5.
        if (!enemy.CheckForDebuffDamage("Poison", damage))
        {
            Debug.Log("there should be no poison debuff on him");
            // The duration is 8 times (1 + Duration). A Duration of 0.5 gives 12 seconds.
            Debuff poison = new PoisonDebuff(enemy, 8f * (1f + GlobalData.Instance.Duration),1, damage/2);
            enemy.GetComponent<Enemies>().AddDebuff(poison);
        }

        if (!enemy.CheckForDebuff("Immobilized"))
        {
            Debug.Log("there should be no poison debuff on him");
            Debuff immobilized = new ImmoblilizedDebuff(enemy, 4f * (1f + GlobalData.Instance.Duration));
            enemy.GetComponent<Enemies>().AddDebuff(immobilized);
        }
        if (GlobalData.Instance.FrostFeverRune > 0 && !enemy.CheckForDebuff("FrostFever"))
        {
            Debuff frostFever = new FrostFeverDebuff(enemy, 4f * (1f + GlobalData.Instance.Duration));
            enemy.GetComponent<Enemies>().AddDebuff(frostFever);
        }
        if (GlobalData.Instance.BoilingBloodRune > 0 && !enemy.CheckForDebuffDamage("BoilingBlood", damage))
        {
            Debuff boilingBlood = new BoilingBloodDebuff(enemy, 5f * (1f + GlobalData.Instance.Duration), 1, damage/2);
            enemy.GetComponent<Enemies>().AddDebuff(boilingBlood);
        }

        // Released after one hit on its own enemy.
        ReleaseProjectile();
    }
}
