/*
 * Stacking player buff that sets soulpower, starts at one stack and holds at most 50. Each
 * AddStacks restarts the expiry timer, so steady stacking keeps it alive, and on expiry the flag
 * is cleared.
 */
using UnityEngine;

public class SoulPowerBuff : Buff
{
    public int currentStacks;
    public SoulPowerBuff(Player target, float duration) : base(target, duration)
    {
        buffName = "SoulPower";
        target.soulpower = true;
        PlayerTarget = target;
        currentStacks = 1; //start at 1
    }
    public override void Update()
    {
        base.Update();
    }
    public override void RemovePlayerBuff()
    {
        if (PlayerTarget != null)
        {
            PlayerTarget.soulpower = false;
        }
        base.RemovePlayerBuff();
    }
    public override int CheckStacks()
    {
        return currentStacks;
    }
    public override void AddStacks(int stacksToAdd)
    {
        currentStacks += stacksToAdd;
        if (currentStacks > 50)
        {
            currentStacks = 50;
        }
        elapsed = 0;
    }
}	
