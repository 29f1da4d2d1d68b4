/*
 * Sets the enemy's immobilized flag at creation and clears it when the base timer removes the
 * debuff.
 */
using JetBrains.Annotations;
using UnityEngine;

public class ImmoblilizedDebuff : Debuff
{

    public ImmoblilizedDebuff(Enemies target, float duration) : base(target, duration)
    {
        debuffName = "Immobilized";
        target.immobilized = true;
    }

    public override void Update()
    {
        base.Update();
    }

    public override void RemoveDebuff()
    {
        if(Enemytarget != null)
        {
            Enemytarget.immobilized = false;
        }
        base.RemoveDebuff();
    }
}
