/*
 * Melee enemy whose attack damages the player and passes itself along.
 */
using UnityEngine;

public class Skitterer : Enemies
{

    public override void AttackAction()
    {
        Player.TakeDamage(DealDamage(), this);
    }
}
