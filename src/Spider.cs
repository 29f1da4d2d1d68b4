/*
 * Melee enemy that hits the player and passes itself as the second argument.
 */
using UnityEngine;

public class Spider : Enemies
{

    public override void AttackAction()
    {
        Player.TakeDamage(DealDamage(), this);
    }
}
