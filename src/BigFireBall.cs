/*
 * Fire projectile that either flies to a set location or chases an assigned enemy. It returns to
 * the pool after five seconds, or as soon as that enemy dies. On contact it damages the enemy,
 * with the hit effect chosen by whether an enemy was assigned, and feeds an existing Vaporize. It
 * then spawns from the pool either a HeatCore on the enemy or an Explosion at its own position,
 * depending on a rune flag.
 */
using Pathfinding;
using UnityEngine;




public class BigFireBall : Projectile
{
    public void Initialize(Enemies enemy) // for dragon
    {
        Enemy = enemy;
    }
    public override void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= 5f)
        {
            elapsed = 0f;
            ReleaseProjectile();
        }
        // With no assigned enemy the ball travels to its location; Initialize is what switches it
        // into chase mode.
        if (Enemy == null)
        {
            moveToLocation();
        }
        else if (!Enemy.Alive)
        {
            Enemy = null;
            ReleaseProjectile();
        }
        else
        {
            moveToEnemy();
        }
    }
    public override int GetDamageCalculation()
    {
        return damage;  
    }

    public void moveToEnemy()
    {
        
        Vector3 direction = Enemy.transform.position - transform.position;
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0f, 0f, angle);
        // Moves at 3 units per second toward the enemy, so an enemy 6 units away is reached in
        // about 2 seconds.
        transform.position = Vector3.MoveTowards(transform.position, Enemy.transform.position, Time.deltaTime * 3f);
    }


    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        Enemies enemy = GetEnemy(collision);
        
        if (enemy == null)
        {
            return;
        }
        if (Enemy == null)
        {
            enemy.TakeDamage(GetDamageCalculation(),GameManager.CommonEffectsIndex.fireballDamage);
        }
        else
        {
            enemy.TakeDamage(GetDamageCalculation(), GameManager.CommonEffectsIndex.DragonDamage);
        }
        if (GlobalData.Instance.VaporizeRune>0&& enemy.CheckForDebuff("Vaporize"))
        {
            enemy.CheckForDebuffDamage("Vaporize", (int)(GetDamageCalculation()*0.2f));
        }
        ReleaseProjectile();

        if (GlobalData.Instance.FireballRune3)
        {
            HeatCore heatCore = Singleton<GameManager>.Instance.Pool.GetObject("HeatCore").GetComponent<HeatCore>();
            heatCore.damage = damage;
            heatCore.InitializeLocation(enemy.transform.position, Singleton<GameManager>.Instance.Player, (int)DamageType.Fire);
            heatCore.SetScale();
            heatCore.AddEnemy(enemy);
        }
        else
        {
            Explosion explosion = Singleton<GameManager>.Instance.Pool.GetObject("Explosion").GetComponent<Explosion>();
            explosion.damage = damage;
            explosion.SetScale();
            explosion.InitializeLocation(transform.position, Singleton<GameManager>.Instance.Player, (int)DamageType.Fire);
        }
        
    }

}
