/*
 * Turns on the player's fire wheel with a zero timer and a count of three. Removal clears only the
 * firewheel flag and leaves the timer and count as they were.
 */
using JetBrains.Annotations;
using UnityEngine;


public class FireWheelSeeker : Buff
{
    public FireWheelSeeker(Player target, float duration) : base(target, duration)
    {
        buffName = "FireWheelSeeker";
        target.firewheel = true;
        target.FireWheelTimer = 0f;
        target.firewheelcount = 3;
    }
    public override void Update()
    {
        base.Update();
    }
    public override void RemovePlayerBuff()
    {
        if (PlayerTarget != null)
        {
            PlayerTarget.firewheel = false;
        }
        base.RemovePlayerBuff();
    }
}
