/*
 * Sets the player's invulernable flag for the buff's duration and clears it before the base
 * removal.
 */
using UnityEngine;

public class Invulnerable : Buff
{
    public Invulnerable(Player target, float duration) : base(target, duration)
    {
        buffName = "Invulnerable";
        target.invulernable = true;
    }

    public override void Update()
    {
        base.Update();
    }

    public override void RemovePlayerBuff()
    {
        if (PlayerTarget != null)
        {
            PlayerTarget.invulernable = false;
        }
        base.RemovePlayerBuff();
    }
}
