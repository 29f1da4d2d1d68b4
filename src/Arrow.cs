/*
 * Moves the arrow each frame through moveToLocation and, when its trigger meets an enemy, deals
 * its damage with the archer effect index and releases it.
 */
using UnityEngine;

public class Arrow : Projectile
{
    

    public override void Update()
    {
        if (elapsed >= 10)
        {
            elapsed = 0;
            ReleaseProjectile();
        }
        moveToLocation();
    }
    protected virtual void OnTriggerEnter2D(UnityEngine.Collider2D collision)
    {
        Enemies enemy = GetEnemy(collision);
        if (enemy == null)
        {
            return;
        }
        enemy.TakeDamage(damage, GameManager.CommonEffectsIndex.ArcherDamage);
        ReleaseProjectile();
    }
}
