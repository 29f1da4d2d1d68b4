/*
 * Enemy shock that sets the shock flag while it lasts. With ReactionRune, Update deals lightning
 * damage once per second, and with ConductivityRune each hit also chains a reduced amount to other
 * enemies. If it is created on a chilled enemy with SuperConductiveRune,
 * TriggerSuperConductiveDamage deals a doubled hit at once. VampiricLightningRune heals the player
 * for part of each hit, and expiry follows the base Debuff timer.
 */
using JetBrains.Annotations;
using System.Collections.Generic;
using UnityEngine;

public class ShockDebuff : Debuff
{
    private float tickTime;
    private float timeSinceTick;
    private float DamageTotal;
    private float conductivityCount;

    /// <summary>
    /// Chain reach is this value times ProjectileSize, so 3 at size 1 and 4.5 at size 1.5.
    /// </summary>
    private float ConductivityRange = 3f;
    public List<Enemies> EnemyList = new List<Enemies>();

    public ShockDebuff(Enemies target, float duration) : base(target, duration)
    {
        debuffName = "Shock";
        if (target != null){
            target = target.GetComponent<Enemies>();
        }
        timeSinceTick = 0;
        tickTime = 1;
        // Enemytarget was set by the base constructor, so it already holds the target here.
        Enemytarget.shock = true;
        // Zeroed before the burst below so its chain starts with a fresh count.
        conductivityCount = 0;
        if (GlobalData.Instance.SuperConductiveRune > 0 && Enemytarget.CheckForDebuff("Chill"))
        {
            TriggerSuperConductiveDamage();
        }
    }

    public void TriggerSuperConductiveDamage()
    {
        if (Enemytarget != null)
        {
            // Twice the per-tick formula in Update. Example: ReactionRune 1, DebuffDamage 0 and
            // LightningAttackPower 0 give 2 × 3 × 1 × 1 = 6.
            DamageTotal = 2 * (GlobalData.Instance.ReactionRune * 3) * (1 + GlobalData.Instance.DebuffDamage) * ((GlobalData.Instance.LightningAttackPower / 3) + 1);
            Enemytarget.TakeDebuffDamage(DamageTotal, GameManager.CommonEffectsIndex.shockDamage);
            if (GlobalData.Instance.VampiricLightningRune > 0)
            {
                // The heal is 5 percent cut to an int, so 6 damage heals 0 and 40 heals 2.
                Singleton<GameManager>.Instance.Player.Heal((int)(DamageTotal * 0.05f));
            }
        }

        if (GlobalData.Instance.ConductivityRune > 0) //reaction rune damage is how much the conductivityrune has to deal
        {
            // Chained hits use the scaled burst. Example: 6 with ConductivityRune 2 becomes 6 ×
            // 0.6 = 3.6 per enemy, for up to 2 enemies.
            DamageTotal *= 0.3f * GlobalData.Instance.ConductivityRune;
            EnemyList = Singleton<GameManager>.Instance.EnemiesList;
            foreach (Enemies nearby_enemy in EnemyList)
            {
                // conductivityCount is reset on each tick, so the chain limit covers one hit.
                if (conductivityCount >= GlobalData.Instance.ConductivityRune)
                {
                    break;
                }

                if (Enemytarget == nearby_enemy)
                {
                    continue;
                }

                float distance = Vector2.Distance(Enemytarget.transform.position, nearby_enemy.transform.position);
                // With VampiricLightningRune the range test is skipped, so enemies anywhere are
                // hit in list order until the limit, and each hit heals the player.
                if (GlobalData.Instance.VampiricLightningRune > 0)
                {
                    conductivityCount++;
                    nearby_enemy.TakeDebuffDamage(DamageTotal, GameManager.CommonEffectsIndex.shockDamage);
                    Singleton<GameManager>.Instance.Player.Heal((int)(DamageTotal * 0.05f));
                }
                else if (distance <= ConductivityRange * GlobalData.Instance.ProjectileSize)
                { // damage everything until hits conductivity count limit
                    conductivityCount++;
                    nearby_enemy.TakeDebuffDamage(DamageTotal, GameManager.CommonEffectsIndex.shockDamage);
                }
            }

        }
    }

    public override void Update()
    {

        // Without ReactionRune no ticks run, but base.Update below still expires the debuff.
        if(GlobalData.Instance.ReactionRune > 0)
        { 
            timeSinceTick += Time.deltaTime;
            if (timeSinceTick >= tickTime)
            {
                timeSinceTick = 0;
                if (Enemytarget != null)
                {
                    // Example: ReactionRune 2, DebuffDamage 0.5 and LightningAttackPower 0 deal 6
                    // × 1.5 = 9 each second.
                    DamageTotal = (GlobalData.Instance.ReactionRune * 3) * (1 + GlobalData.Instance.DebuffDamage) * ((GlobalData.Instance.LightningAttackPower / 3) + 1);
                    Enemytarget.TakeDebuffDamage(DamageTotal, GameManager.CommonEffectsIndex.shockDamage);
                    if (GlobalData.Instance.VampiricLightningRune > 0)
                    {
                        Singleton<GameManager>.Instance.Player.Heal((int)(DamageTotal * 0.05f));
                    }
                }
                if(GlobalData.Instance.ConductivityRune > 0) //reaction rune damage is how much the conductivityrune has to deal
                {  
                    // Example: 9 with ConductivityRune 1 chains 2.7 to one other enemy.
                    DamageTotal *= 0.3f * GlobalData.Instance.ConductivityRune;
                    conductivityCount = 0;
                    EnemyList = Singleton<GameManager>.Instance.EnemiesList;
                    foreach (Enemies nearby_enemy in EnemyList)
                    {
                        if (conductivityCount >= GlobalData.Instance.ConductivityRune)
                        {
                            break;
                        }

                        if (Enemytarget == nearby_enemy)
                        {
                            continue;
                        }

                        float distance = Vector2.Distance(Enemytarget.transform.position, nearby_enemy.transform.position);
                        if (GlobalData.Instance.VampiricLightningRune > 0)
                        {
                            conductivityCount++;
                            nearby_enemy.TakeDebuffDamage(DamageTotal, GameManager.CommonEffectsIndex.shockDamage);
                            Singleton<GameManager>.Instance.Player.Heal((int)(DamageTotal * 0.05f));
                        }
                        else if (distance <= ConductivityRange * GlobalData.Instance.ProjectileSize)
                        { // damage everything until hits conductivity count limit
                            conductivityCount++;
                            nearby_enemy.TakeDebuffDamage(DamageTotal, GameManager.CommonEffectsIndex.shockDamage);
                        }
                    }

                } 
            }

        }
        base.Update();
    }

    public override void RemoveDebuff()
    {
        if(Enemytarget != null)
        {
            // Clears the flag set in the constructor before the base detach.
            Enemytarget.shock = false;
        }
        base.RemoveDebuff();
    }

}
