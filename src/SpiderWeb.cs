/*
 * Acts as a stationary trap, since Move does nothing. Once off cooldown, Attack hits a player
 * within AttackRange, adds a SlowDebuff and releases the web, so each web strikes only once.
 */
using UnityEngine;

public class SpiderWeb : Enemies
{
    public override void Attack()
    {
        if (CanAttack == false)
        {
            AttackTimer += Time.deltaTime;
            if (AttackTimer >= AttackCooldown)
            {
                CanAttack = true;
                AttackTimer = 0.0f;
            }
            else
            {
                // While cooling down it returns before the range check, so a player inside the
                // range is not hit.
                return; // cant attack
            }
        }
        if (Vector2.Distance(transform.position, Player.transform.position) < AttackRange)
        {
            Singleton<GameManager>.Instance.Player.GetComponent<Player>().TakeDamage(DealDamage());
            Debuff slow = new SlowDebuff(Singleton<GameManager>.Instance.Player, 5f);
            Singleton<GameManager>.Instance.Player.AddDebuff(slow);
            CanAttack = false;
            Release();
            IsActive = false;
        }
    }

    /// <summary>
    /// Scales BaseValue by spawnHealth, so a base of 20 and a spawnHealth of 1.5 give 30. Clearing
    /// every status flag, the confusion target and all debuffs means a pooled web starts without
    /// effects from its last use.
    /// </summary>
    public virtual void Spawn(float spawnHealth)
    {
        Spawned = true;
        Player = GameManager.Instance.Player;
        ClearAllDebuffs();
        IsActive = true;
        CanAttack = true;
        frozen = false;
        fear = false;
        push = false;
        slowed = false;
        drainlife = false;
        chainSpeed = false;
        AlternateMove = false;
        confusion = false;
        ConfusionTarget = null;
        health.MaxVal = health.BaseValue * spawnHealth;
        health.CurrentValue = health.MaxVal;
        health.Initialize();
        StartCoroutine(Scale(new Vector3(0.25f, 0.25f), new Vector3(MaxXScale, MaxYScale)));
    }

    public override void Move()
    {

    }

}
