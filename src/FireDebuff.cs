/*
 * Decaying enemy burn. Each tick damages the holder, may add BoilingBlood and splash nearby
 * enemies, then usually cuts its tick damage, and the burn ends once that damage is 1 or below.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FireDebuff : Debuff
{
    private float tickTime;
    private float timeSinceTick;
    private float tickDamage;
    private float DamageTotal;

    private float Range = 3f;
    public List<Enemies> EnemyList = new List<Enemies>();

    public FireDebuff(Enemies target, float duration, float tickTime, float tickDamage) : base(target, duration)
    {
        debuffName = "Burn";
        this.tickDamage = tickDamage;
        this.tickTime = tickTime;

        if (target != null)
        {
            Enemytarget = target.GetComponent<Enemies>();
        }
    }

    public override void Update()
    {
        timeSinceTick += Time.deltaTime;
        // GasolineRune shortens the interval. Example: tickTime 1 with GasolineRune 2 ticks every
        // 1/1.2, about 0.83 seconds.
        if(timeSinceTick >= tickTime / (1 + (GlobalData.Instance.GasolineRune * 0.1)))
        {
            timeSinceTick = 0;
            if (Enemytarget != null)
            {
                DamageTotal = tickDamage * (1 + GlobalData.Instance.DebuffDamage);
                Enemytarget.TakeDebuffDamage(DamageTotal, GameManager.CommonEffectsIndex.BurnDebuffDamage);
            }
            // BoilingBlood is added only when CheckForDebuffDamage returns false for this tick's
            // rounded-down damage.
            if (GlobalData.Instance.BoilingBloodRune > 0 && !Enemytarget.CheckForDebuffDamage("BoilingBlood", (int)DamageTotal))
            {
                Debuff boilingblood = new BoilingBloodDebuff(Enemytarget, 5f * (1 + GlobalData.Instance.Duration), 1f, DamageTotal);
                Enemytarget.GetComponent<Enemies>().AddDebuff((boilingblood));
            }
            int randomvalue = UnityEngine.Random.Range(0, 100);
            // Range gives 0 to 99, so CombustionRune 1 splashes on 51 of 100 rolls and a rune of 2
            // or more always does.
            if (GlobalData.Instance.CombustionRune > 0 && UnityEngine.Random.Range(0, 100) <= GlobalData.Instance.CombustionRune * 50)
            {
                EnemyList = GameManager.Instance.EnemiesList;
                foreach (Enemies nearby_enemy in EnemyList)
                {
                    if (Enemytarget == nearby_enemy)
                        continue;

                    if (Vector2.Distance(Enemytarget.transform.position, nearby_enemy.transform.position) <= Range * GlobalData.Instance.ProjectileSize)
                    {
                        // Example: tickDamage 10, DebuffDamage 0.5 and CombustionRune 1 deal 10 ×
                        // 1.7 = 17 to each enemy in range.
                        DamageTotal = tickDamage * (1 + GlobalData.Instance.DebuffDamage + GlobalData.Instance.CombustionRune * 0.2f);
                        Debug.Log("combustion damage " + DamageTotal + " to " + nearby_enemy.name);
                        nearby_enemy.TakeDebuffDamage(DamageTotal, GameManager.CommonEffectsIndex.BurnDebuffDamage);
                    }
                }
            }
            // randomvalue was drawn before the combustion roll. Decay is skipped on GasolineRune ×
            // 5 of its 100 values, so GasolineRune 2 skips it below 10.
            if (randomvalue >= GlobalData.Instance.GasolineRune * 5)
            {
                if (GlobalData.Instance.ShadowFlameRune > 0)
                {
                    // Mathf.Round rounds halves to even. Without ShadowFlameRune, 10 goes to 5, 2,
                    // 1 and is then removed, while with it 10 becomes 8.
                    tickDamage = Mathf.Round(tickDamage * .75f);
                }else
                    tickDamage = Mathf.Round(tickDamage/2);
            }
        }

        if(tickDamage <= 1)
        {
            RemoveDebuff();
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
