/*
 * Marks an enemy as confused for a duration stretched by GlobalData Duration, and clears the flag
 * on removal.
 */
using JetBrains.Annotations;
using UnityEngine;

public class ConfusionDebuff : Debuff
{
    public ConfusionDebuff(Enemies target , float duration) : base(target, duration)
    {
        debuffName = "Confusion";
        // Example: 4 seconds with Duration 0.25 becomes 5.
        this.duration *= (1 + GlobalData.Instance.Duration);
        target.confusion = true;
    }
    public override void Update()
    {
        base.Update();
    }
    public override void RemoveDebuff()
    {
        if(Enemytarget != null)
        {
            Enemytarget.confusion = false;
        }
        Debug.Log("removing confusion");
        base.RemoveDebuff();
    }
}
