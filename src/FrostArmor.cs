/*
 * Keeps the player's frostArmor flag on until the base timer expires the buff, then clears it
 * before the base removal.
 */
using UnityEngine;

public class FrostArmor : Buff
{
    public FrostArmor(Player target, float duration) : base(target, duration)
    {
        buffName = "FrostArmor";
        target.frostArmor = true;
        PlayerTarget = target;
    }
    public override void Update()
    {
        base.Update();
    }

    public override void RemovePlayerBuff()
    {
        if(PlayerTarget != null)
        {
            PlayerTarget.frostArmor = false;
        }
        base.RemovePlayerBuff();
    }

}
