/*
 * Ranged enemy that fires a SpiderBall from its own position at the player's current position.
 * When confused, it chases its confusion target until in range. Otherwise it halts once within one
 * unit less than AttackRange of TravelLocation and defers to the base movement.
 */
using UnityEngine;

public class SpiderShooter : Enemies
{
    public override void AttackAction()
    {
        Shoot();
    }

    public void Shoot()
    {
        Projectile projectile = GameManager.Instance.Pool.GetObject("SpiderBall").GetComponent<Projectile>();
        projectile.transform.position = this.transform.position;

        projectile.Initialize(Player.transform.position, this);
    }

    public override void Move()
    {
        if (confusion)
        {
            if (ConfusionTarget == null || ConfusionTarget.Alive == false)
            {
                CheckForTarget();
            }
            if (ConfusionTarget != null)
            {
                if (InRange(ConfusionTarget.transform.position) == false)
                {
                    transform.position = Vector2.MoveTowards(transform.position, ConfusionTarget.transform.position, speed * Time.deltaTime);
                }
            }
            return;
        }

        // With an AttackRange of 5 it stops once closer than 4 units to TravelLocation.
        if (Vector2.Distance(transform.position, TravelLocation) < AttackRange - 1)
        {
            return;
        }
        base.Move();
    }
}
