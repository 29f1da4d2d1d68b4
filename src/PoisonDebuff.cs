/*
 * Enemy damage-over-time debuff that hits on a fixed interval and can spawn BoilingBlood from each
 * hit, expiring through the base timer.
 */
using UnityEngine;

public class PoisonDebuff : Debuff
{

    private float tickTime;
    private float timeSinceTick;
    private float tickDamage;
    private float DamageTotal;
    public PoisonDebuff(Enemies target, float time, float DamageTimer, float tickDamage) : base(target, time)
    {
        debuffName = "Poison";
        // DebuffDamage is applied here and again on each tick. Example: 10 with 0.5 is stored as
        // 15, and each tick deals 22.5.
        this.tickDamage = tickDamage * (1 + GlobalData.Instance.DebuffDamage);
        this.tickTime = DamageTimer;
        timeSinceTick = 0;

        if (target != null)
        {
            target = target.GetComponent<Enemies>();
        }
    }

    public override void Update(){
        timeSinceTick += Time.deltaTime;

        if(timeSinceTick >= tickTime){
            timeSinceTick = 0;

            if (Enemytarget != null){
                DamageTotal = tickDamage * (1 + GlobalData.Instance.DebuffDamage);
                Enemytarget.TakeDebuffDamage(DamageTotal, GameManager.CommonEffectsIndex.PoisonDebuffDamage);
                // BoilingBlood is added only when CheckForDebuffDamage returns false for this
                // hit's rounded-down damage.
                if (GlobalData.Instance.BoilingBloodRune > 0 && !Enemytarget.CheckForDebuffDamage("BoilingBlood", (int)DamageTotal))
                {
                    Debuff boilingblood = new BoilingBloodDebuff(Enemytarget, 5f * (1 + GlobalData.Instance.Duration), 1f, DamageTotal);
                    Enemytarget.GetComponent<Enemies>().AddDebuff((boilingblood));
                }
            }
        }
        base.Update();
    }

    public override void RemoveDebuff()
    {
        base.RemoveDebuff();
    }

    public override void UpdateDamage(int damage)
    {
        // Keeps the larger value instead of adding, so a weaker reapplication never lowers the
        // stored damage.
        if(damage > tickDamage){
            tickDamage = damage;
        }
    }
}
