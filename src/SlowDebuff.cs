/*
 * Slows either an enemy or the player through its slowed flag. Removal clears the flag on
 * whichever target was set, then lets the base detach the debuff.
 */
using UnityEngine;

public class SlowDebuff : Debuff
{

    public SlowDebuff(Enemies target , float duration) : base(target, duration)
    {
        debuffName = "Slow";
        target.slowed = true;
    }

    public SlowDebuff(Player target , float duration) : base(target, duration)
    {
        debuffName = "Slow";
        target.slowed = true;
    }

    public override void Update()
    {
        base.Update();
    }

    public override void RemoveDebuff()
    {
        if(Enemytarget != null)
        {
            Enemytarget.slowed = false;
        }
        if(PlayerTarget != null)
        {
            PlayerTarget.slowed = false;
        }
        base.RemoveDebuff();
    }

}
