/*
 * Basic projectile that flies to its location and, on hitting an enemy, deals the player's damage
 * for its damageType and returns to the pool.
 */
using UnityEngine;

public class Fireball : Projectile
{
    public override void Update()
    {
        if (elapsed >= 10.0f)
        {
            elapsed = 0.0f;
            ReleaseProjectile();
        }
        moveToLocation();
    }

    protected virtual void OnTriggerEnter2D(Collider2D collision)
    {
        
        Enemies enemy = GetEnemy(collision);
        
        if (enemy == null)
        {
            return;
        }

        enemy.TakeDamage(this.Player.GetDamageCalculation((int)damageType), GameManager.CommonEffectsIndex.basicDamage);

        ReleaseProjectile();
    }
}
