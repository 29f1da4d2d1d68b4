/*
 * Stacking player buff whose stack count grows through AddStacks and is read by CheckStacks.
 * Adding stacks also restarts the expiry timer that Buff.Update keeps.
 */
using JetBrains.Annotations;
using UnityEngine;

public class AmplificationBuff : Buff
{
    public int currentStacks;
    public AmplificationBuff(Player target, float duration, int stacks) : base(target, duration)
    {
        buffName = "Amplification";
        PlayerTarget = target;
        elapsed = 0f;
    }
    public override void Update()
    {
        base.Update();
    }
    public override int CheckStacks()
    {
        return currentStacks;
    }
    public override void AddStacks(int stacksToAdd)
    {
        currentStacks += stacksToAdd;
        elapsed = 0;
    }
}
