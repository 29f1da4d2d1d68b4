/*
 * Stacking enemy chill with at most three stacks, removed when its stacks fall to zero or the base
 * timer runs out.
 */
using UnityEngine;

public class ChillDebuff : Debuff
{
    public int currentStacks;

    public ChillDebuff(Enemies target, float duration, int stacks) : base(target, duration)
    {
        debuffName = "Chill";

        // Without FrozenTotheBoneRune the start is forced to one stack. Example: stacks 5 gives 3
        // with the rune and 1 without it.
        currentStacks += stacks;
        if (GlobalData.Instance.FrozenTotheBoneRune > 0)
        {
            if (currentStacks > 3)
            {
                currentStacks = 3;
            }
        }
        else
            currentStacks = 1;

            Enemytarget = target;
    }
    public override void Update()
    {
        if (currentStacks <= 0){
            RemoveDebuff();
        }
        base.Update();
    }

    public override void RemoveDebuff()
    {
        base.RemoveDebuff();
    }
    public override int CheckStacks()
    {
        return currentStacks;
    }
    public override void SetStacks(int stacks)
    {
        currentStacks = stacks;
    }
    public override void AddStacks(int stacksToAdd)
    {
        // Capped at three, and adding also restarts the expiry timer.
        currentStacks += stacksToAdd;
        if(currentStacks > 3)
        {
            currentStacks = 3;
        }
        elapsed = 0;
    }
}
