/*
 * Turns on the player's poison pool with PoisonTimer at zero. Removal clears the poisonpool flag
 * and leaves the timer as it is.
 */
using JetBrains.Annotations;
using UnityEngine;


public class PoisonPoolBuff : Buff
{
    public PoisonPoolBuff(Player target, float duration) : base(target, duration)
    {
        buffName = "PoisonPool";
        target.poisonpool = true;
        target.PoisonTimer = 0f;
    }
    public override void Update()
    {
        base.Update();
    }
    public override void RemovePlayerBuff()
    {
        if (PlayerTarget != null)
        {
            PlayerTarget.poisonpool = false;
        }
        base.RemovePlayerBuff();
    }
}
