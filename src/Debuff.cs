/*
 * Base for timed debuffs on enemies or the player: Update counts elapsed time and calls
 * RemoveDebuff at duration, which detaches the debuff from its holder once. Subclasses override
 * Update for ticks and RemoveDebuff to clear flags, then call the base so the detach and its guard
 * still run.
 */
using JetBrains.Annotations;
using System;
using UnityEngine;

public class Debuff
{
    protected Enemies Enemytarget;
    protected Player PlayerTarget;
    protected GameObject target;
    public float duration;
    public float elapsed;
    public string debuffName;
    public bool destroyDebuff; //to prevent rerun of debuff

    public Debuff(GameObject target, float duration)
    {
        destroyDebuff = false;
        // A hitbox object is resolved through HitBoxDetection to the enemy it belongs to, while
        // any other object must carry Enemies itself.
        if (target.name.Contains("HitBox"))
        {
            Enemytarget = target.GetComponent<HitBoxDetection>().monster;
        }else
        {
            Enemytarget = target.GetComponent<Enemies>();
        }

        this.target = target;
        this.duration = duration;
    }
    
    public Debuff(Enemies target, float duration)
    {
        Enemytarget = target;
        this.duration = duration;
    }
    public Debuff(Player target, float duration)
    {
        PlayerTarget = target;
        this.duration = duration;
    }
    public virtual void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= duration && !destroyDebuff)
        {
            RemoveDebuff();
        }
    }

    public virtual void RemoveDebuff()
    {
        // The guard makes repeated calls detach only once, such as a subclass removing and
        // base.Update reaching duration in the same frame.
        if(!destroyDebuff){
            if (Enemytarget != null){
                Enemytarget.RemoveDebuff(this);
            }
            if(PlayerTarget != null){
                PlayerTarget.RemoveDebuff(this);
            }
            destroyDebuff = true;
        }
    }
    public virtual int CheckStacks() { return 0; }
    public virtual void AddStacks(int stacksToAdd) { refreshDebuffTime(); }
    public virtual void SetStacks(int setStacks) { }
    public void refreshDebuffTime()
    {
        elapsed = 0;
    }

    public virtual void UpdateDamage(int damage){ }
    public virtual float GetTickDamage(){return 0;}
    public virtual void TriggerDebuff(){}

}
