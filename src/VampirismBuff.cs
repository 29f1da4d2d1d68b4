/*
 * Sets the player's vampirism flag and logs the buff name. Expiry runs through the inherited
 * Buff.Update, whose removal call clears the flag.
 */
using UnityEngine;

public class VampirismBuff : Buff
{
    public VampirismBuff(Player target, float duration) : base(target, duration)
    {
        buffName = "Vampirism";
        target.vampirism = true;
        Debug.Log(buffName);
    }

    public override void RemovePlayerBuff()
    {
        if (PlayerTarget != null)
        {
            PlayerTarget.vampirism = false;
        }
        base.RemovePlayerBuff();
    }

}
