/*
 * Stacking enemy debuff that loses one stack each time its duration passes and is removed at zero
 * stacks. It runs its own timer instead of calling base.Update.
 */
using UnityEngine;

public class ShadowResidueDebuff : Debuff
{
    private float tickTime;
    private float timeSinceTick;

    public int currentStacks;

    public ShadowResidueDebuff(GameObject target, float duration, int stacks) : base(target, duration)
    {
        if (Enemytarget == null)
        {
            Enemytarget = target.GetComponent<Enemies>();
        }
        currentStacks = stacks;
        debuffName = "ShadowResidue";
    }

    public ShadowResidueDebuff(Enemies target, float duration, int stacks) : base(target, duration)
    {
        Enemytarget = target;
        currentStacks = stacks;
        debuffName = "ShadowResidue";
    }

    public override void Update()
    {
        elapsed += Time.deltaTime;
        timeSinceTick += Time.deltaTime;

        if (timeSinceTick >= tickTime)
        {
            timeSinceTick = 0;
        }

        // Example: 3 stacks with duration 2 drop to 2, 1 and 0 at 2, 4 and 6 seconds, and removal
        // follows at 6.
        if (elapsed >= duration)
        {
            currentStacks--;
            if (currentStacks >= 0)
                elapsed = 0;
        }
        // RemoveDebuff's guard stops later frames at zero from detaching the debuff again.
        if(currentStacks == 0)
        {
            RemoveDebuff();
        }
    }
    public override int CheckStacks()
    {
        return currentStacks;
    }
    public override void AddStacks(int stacksToAdd)
    {
        currentStacks += stacksToAdd;
        // Capped at 30, and adding also restarts the current stack's countdown.
        if(currentStacks > 30)
        {
            currentStacks = 30;
        }
        elapsed = 0;
    }
}
