/*
 * Enemy damage-over-time debuff that hits on a fixed interval until Debuff.Update expires it.
 * FireDebuff and PoisonDebuff create it from their own tick damage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BoilingBloodDebuff : Debuff
{
    private float tickTime;
    private float timeSinceTick;
    private float tickDamage;
    private float DamageTotal; 

    private float Range = 3f;
    public List<Enemies> EnemyList = new List<Enemies>();

    public BoilingBloodDebuff(Enemies target, float duration, float tickTime, float tickDamage) : base(target, duration)
    {
        debuffName = "BoilingBlood";
        this.tickDamage = tickDamage;
        this.tickTime = tickTime;

        if (target != null)
        {
            Enemytarget = target.GetComponent<Enemies>();
        }
    }

    public override void Update(){
        timeSinceTick += Time.deltaTime;

        if(timeSinceTick >= tickTime){
            // Resetting to zero drops any time past the threshold in that frame.
            timeSinceTick = 0;

            if (Enemytarget != null)
            {
                // Damage is scaled on every tick, not at construction. Example: tickDamage 4 with
                // DebuffDamage 0.5 deals 6.
                DamageTotal = tickDamage * (1 + GlobalData.Instance.DebuffDamage);
                Enemytarget.TakeDebuffDamage(DamageTotal, GameManager.CommonEffectsIndex.BoilingBloodDamage);
            }
        }
        base.Update();
    }

    public override void UpdateDamage(int damage)
    {
        tickDamage += damage;
    }

    public override float GetTickDamage()
    {
        return tickDamage;
    }
}
