/*
 * Turns overLoad on and shockNova off at the start. On expiry it clears overLoad together with
 * shockNova, shockNovaDamage and cooldownSpeedUp, so those flags end with the buff.
 */
using UnityEngine;

public class OverLoad : Buff
{
     public OverLoad(Player target, float duration) : base(target, duration)
    {
        buffName = "OverLoad";
        target.overLoad = true;
        target.shockNova = false;
    }

    public override void Update()
    {
        base.Update();
    }

    public override void RemovePlayerBuff(){
        if(PlayerTarget != null){
            PlayerTarget.overLoad = false;
            PlayerTarget.shockNova = false;
            PlayerTarget.shockNovaDamage = false;
            PlayerTarget.cooldownSpeedUp = false;
        }
        base.RemovePlayerBuff();
    }
}
