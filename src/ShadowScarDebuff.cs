/*
 * Named marker debuff with no effect of its own, expired by the base timer.
 */
using UnityEngine;


public class ShadowScarDebuff : Debuff
{
    public ShadowScarDebuff(Enemies target, float duration) : base(target, duration)
    {
        Enemytarget = target;
        debuffName = "ShadowScar";
    }
}
