/*
 * Holds the player's electrotempo flag on for the buff's duration and clears it before the base
 * removal.
 */
using UnityEngine;

public class ElectrotempoBuff : Buff
{
    public ElectrotempoBuff(Player target, float duration) : base(target, duration)
    {
        buffName = "Electrotempo";
        target.electrotempo = true;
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
            PlayerTarget.electrotempo = false;
        }
        base.RemovePlayerBuff();
    }
}
