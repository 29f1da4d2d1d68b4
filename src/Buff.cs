/*
 * Base for timed player buffs: Update adds frame time to elapsed and, once it reaches duration,
 * asks the player to remove the buff, while subclasses set and clear player flags around this.
 */
using UnityEngine;

public class Buff : MonoBehaviour
{    
    protected Enemies Enemytarget;
    protected Player PlayerTarget;
    protected GameObject target;
    public float duration;
    public float elapsed;
    public string buffName;

    public Buff(Player player, float duration)
    {
        PlayerTarget = player;
        this.duration = duration;
    }

    public Buff(Enemies target, float duration)
    {
        Enemytarget = target;
        this.duration = duration;
    }

    public virtual void Update()
    {
        elapsed += Time.deltaTime;
        // Expiry is checked only when a player target is set, so a buff built for an enemy never
        // removes itself here.
        if(elapsed >= duration && PlayerTarget != null)
        {
            RemovePlayerBuff();
        }
    }

    public virtual void RemovePlayerBuff()
    {
        if (PlayerTarget != null)
        {
            PlayerTarget.RemoveBuff(this);
        }
    }

    public virtual int CheckStacks() { return 0; }
    public virtual void AddStacks(int stacksToAdd) { refreshBuffTime(); }
    public void refreshBuffTime()
    {
        elapsed = 0;
    }
}
