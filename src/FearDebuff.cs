/*
 * Sets the enemy's fear flag at creation and clears it on removal, which the base timer triggers
 * at duration.
 */
using JetBrains.Annotations;
using UnityEngine;

public class FearDebuff : Debuff
{
    public FearDebuff(Enemies target, float duration) : base(target, duration)
    {
        debuffName = "Fear";
        target.fear = true;
    }
    public override void Update()
    {
        base.Update();
    }
    public override void RemoveDebuff()
    {
        if (Enemytarget != null)
        {
            Enemytarget.fear = false;
        }
        base.RemoveDebuff();
    }
}
