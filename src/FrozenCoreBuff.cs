/*
 * Enables the player's frozen core with its timer set to 1. Removal clears the flag but leaves the
 * timer as it is.
 */
using JetBrains.Annotations;
using UnityEngine;

public class FrozenCoreBuff : Buff
{
    public FrozenCoreBuff(Player target, float duration) : base(target, duration)
    {
        buffName = "FrozenCore";
        target.frozencore = true;
        target.FrozenCoreTimer = 1f;
    }
    public override void Update()
    {
        base.Update();
    }
    public override void RemovePlayerBuff()
    {
        if (PlayerTarget != null)
        {
            PlayerTarget.frozencore = false;
        }
        base.RemovePlayerBuff();
    }
}
