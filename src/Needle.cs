/*
 * An enemy projectile that moves toward its location. When it touches the player, it deals its
 * owning enemy's damage and returns to the pool.
 */
using UnityEngine;

public class Needle : Projectile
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
    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            
            // Enemy must be set before the hit, because the damage is read from it at that moment.
            collision.GetComponent<Player>().TakeDamage(Enemy.DealDamage());

            ReleaseProjectile();
            return;
        }
    }
}
