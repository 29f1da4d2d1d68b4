/*
 * Freezes an enemy for a set duration. Removal clears frozen along with the enemy's
 * iceprisonExplode and frostChain flags.
 */
using JetBrains.Annotations;
using UnityEngine;

public class FrozenDebuff : Debuff
{
    /// <summary>
    /// Kept on the debuff itself, since removal resets the enemy's own iceprisonExplode flag and
    /// not this field.
    /// </summary>
    public bool IcePrisonExplode;
    public FrozenDebuff(Enemies target , float duration) : base(target, duration)
    {
        debuffName = "Frozen";
        target.frozen = true;
        IcePrisonExplode = false;

    }

    public override void Update()
    {
        base.Update();
    }

    public override void RemoveDebuff()
    {
        if (Enemytarget != null)
        {
            Enemytarget.frozen = false;
            Enemytarget.iceprisonExplode = false;
            Enemytarget.frostChain = false;
        }
        base.RemoveDebuff();
    }
}
