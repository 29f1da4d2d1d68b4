/*
 * Marks an enemy with frost fever for a duration stretched by GlobalData Duration, so 4 seconds
 * becomes 5 at 0.25.
 */
using UnityEngine;

public class FrostFeverDebuff : Debuff
{
    public FrostFeverDebuff(Enemies target, float duration) : base(target, duration)
    {
        debuffName = "FrostFever";
        this.duration *= (1 + GlobalData.Instance.Duration);
        target.frostfever = true;
    }

    public override void Update()
    {
        base.Update();
    }

    public override void RemoveDebuff()
    {
        if(Enemytarget != null)
        {
            Enemytarget.frostfever = false;
        }
        base.RemoveDebuff();
    }
}
