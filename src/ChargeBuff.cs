/*
 * Sets the player's charge flag while the buff lasts and clears it before the base removal when
 * the timer expires.
 */
using JetBrains.Annotations;
using UnityEngine;

public class ChargeBuff : Buff
{
    public ChargeBuff(Player target, float duration) : base(target, duration)
    {
        buffName = "Charge";
        target.charge = true;
        PlayerTarget = target;
    }
    public override void Update()
    {
        base.Update();
    }
    public override void RemovePlayerBuff()
    {
        if (PlayerTarget != null)
        {
            PlayerTarget.charge = false;
        }
        base.RemovePlayerBuff();
    }
}
