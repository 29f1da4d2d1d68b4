/*
 * A debuff that deals its damage once, when its duration ends, and splashes the same amount onto
 * one nearby enemy. Update only advances elapsed time. RemoveDebuff computes the damage, hits the
 * target and a neighbour, detaches from its owner and sets destroyDebuff so that it runs once.
 * TriggerDebuff repeats only the splash.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class VaporizeDebuff : Debuff 
{
    private float tickTime;
    private float timeSinceTick;
    private float tickDamage;
    private float DamageTotal;
    private float Range = 2f;
    public List<Enemies> EnemyList = new List<Enemies>();
    
    public VaporizeDebuff(Enemies target, float duration, float tickDamage) : base(target, duration)
    {
        debuffName = "Vaporize";
        this.tickDamage = tickDamage;
        Debug.Log("Apply Vaporize debuff");

        if(target != null)
        {
            // Looks up the Enemies component on the target's GameObject; all damage and distance
            // checks use it.
            Enemytarget = target.GetComponent<Enemies>();
        }
    }

    public override void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= duration && destroyDebuff == false)
        {
            RemoveDebuff();
        }
    }

    public override void RemoveDebuff()
    {
        if (destroyDebuff == false)
        {
            Debug.Log("Vaporize debuff removed, do damage now");
            if (Enemytarget != null)
            {
                // Damage is scaled by the global bonus, so tickDamage 10 with DebuffDamage 0.5
                // gives 15.
                DamageTotal = tickDamage * (1 + GlobalData.Instance.DebuffDamage);
                Enemytarget.TakeDebuffDamage(DamageTotal, GameManager.CommonEffectsIndex.vaporizeDamage);
            }
            EnemyList = GameManager.Instance.EnemiesList;
            // A total of zero or less is raised to 1, so the splash always deals some damage.
            if (DamageTotal <= 0)
            {
                DamageTotal = 1;
            }
            foreach (var enemy in EnemyList)
            {
                // The splash radius is Range times ProjectileSize, so 2 × 1.5 gives 3 units. The
                // break means only the first enemy within range, in list order, is hit.
                if (Enemytarget != null && enemy != Enemytarget && Vector2.Distance(Enemytarget.transform.position, enemy.transform.position) <= Range * GlobalData.Instance.ProjectileSize)
                {
                    enemy.TakeDebuffDamage(DamageTotal, GameManager.CommonEffectsIndex.vaporizeDamage);
                    break;
                }
            }
            if (Enemytarget != null)
            {
                Enemytarget.RemoveDebuff(this);
            }
            if (PlayerTarget != null)
            {
                PlayerTarget.RemoveDebuff(this);
            }
            destroyDebuff = true;
        }
    }

    public override void UpdateDamage(int damage)
    {
        // Adding to tickDamage raises the damage dealt when the debuff expires.
        tickDamage += damage;
    }

    public override float GetTickDamage()
    {
        return tickDamage;
    }
    
    public override void TriggerDebuff()
    {
        Debug.Log("Vaporize damage now");
        EnemyList = GameManager.Instance.EnemiesList;
        // If RemoveDebuff has not yet computed DamageTotal, it is still zero here, so the splash
        // deals 1 damage.
        if (DamageTotal <= 0)
        {
            DamageTotal = 1;
        }
        foreach (var enemy in EnemyList)
        {
            if (Enemytarget != null && enemy != Enemytarget && Vector2.Distance(Enemytarget.transform.position, enemy.transform.position) <= Range * GlobalData.Instance.ProjectileSize)
            {
                enemy.TakeDebuffDamage(DamageTotal, GameManager.CommonEffectsIndex.vaporizeDamage);
                break;
            }
        }
    }
}
