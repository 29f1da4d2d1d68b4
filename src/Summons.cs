using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of everything the player summons: pets, minions, rods and oozes. It keeps the shared
/// targeting, damage and pooling; subclasses drive it from their own Update.
/// </summary>
public class Summons : MonoBehaviour
{
    public Player Player;
    public List<Enemies> EnemyList = new List<Enemies>();
    public Enemies MainTarget;

    public bool IsActive;
    public bool CanAttack;

    [SerializeField]
    public float BaseSpeed;
    public float CurrentSpeed;

    public float elapsed;
    [SerializeField]
    public float duration;

    public float AttackTimer;
    [SerializeField]
    public float AttackCooldown;
    [SerializeField]
    public float DefaultAttackCooldown;

    [SerializeField]
    public float aggroRange;
    [SerializeField]
    public float attackRange;

    /// <summary>
    /// Offset from the player that the summon returns to when it has no target.
    /// </summary>
    public Vector3 initialSpawn;

    [SerializeField]
    public int Damage;

    /// <summary>
    /// Pooled summons are reused without Start running again, so every spawn resets the owner,
    /// the target, the timers and the resting spot.
    /// </summary>
    public virtual void Spawn()
    {
        Player = Singleton<GameManager>.Instance.Player;
        EnemyList = Singleton<GameManager>.Instance.EnemiesList;
        MainTarget = null;
        IsActive = true;
        CanAttack = true;
        AttackTimer = 0;
        elapsed = 0;
        CurrentSpeed = BaseSpeed;
        // The resting spot is a random point within two units of the player.
        initialSpawn = new Vector3(Random.Range(-2f, 2f), Random.Range(-2f, 2f), 0);
        transform.position = Player.transform.position + initialSpawn;
    }

    /// <summary>
    /// Melee hit on the main target once the cooldown has run, as the pets do it.
    /// </summary>
    public virtual void Attack()
    {
        if (Singleton<GameManager>.Instance.GetComponent<CombatManager>().roundWon)
        {
            return;
        }

        if (!CanAttack)
        {
            AttackTimer += Time.deltaTime;
            if (AttackTimer >= AttackCooldown)
            {
                CanAttack = true;
                AttackTimer = 0;
            }
            else { return; }
        }

        if (MainTarget != null && MainTarget.Alive && CheckIfTargetInAttackRange())
        {
            MainTarget.TakeDamageMinion(DealDamage((int)GameManager.DamageType.Dark), getDamageType());
            CanAttack = false;

            if (!MainTarget.Alive)
            {
                MainTarget = null;
            }
        }
    }

    /// <summary>
    /// Keeps a target while it stays within aggroRange of the summon and drops it once it strays;
    /// with no target the closest enemy in range is chosen, which counts from the next frame.
    /// </summary>
    public virtual bool CheckIfTargetInAggroRange()
    {
        if (MainTarget != null)
        {
            if (MainTarget.Alive && Vector2.Distance(transform.position, MainTarget.transform.position) <= aggroRange)
            {
                return true;
            }
            MainTarget = null;
            return false;
        }
        ChooseClosestTarget();
        return false;
    }

    public virtual bool CheckIfTargetInAttackRange()
    {
        return MainTarget != null && Vector2.Distance(transform.position, MainTarget.transform.position) <= attackRange;
    }

    /// <summary>
    /// The nearest living enemy within aggroRange; MainTarget stays null when there is none.
    /// </summary>
    public virtual void ChooseClosestTarget()
    {
        float closest = aggroRange;
        foreach (Enemies enemy in Singleton<GameManager>.Instance.EnemiesList)
        {
            float distance = Vector2.Distance(transform.position, enemy.transform.position);
            if (enemy.Alive && distance <= closest)
            {
                closest = distance;
                MainTarget = enemy;
            }
        }
    }

    /// <summary>
    /// Any living enemy within aggroRange, each as likely as the others.
    /// </summary>
    public void ChooseRandomTarget()
    {
        List<Enemies> inRange = new List<Enemies>();
        foreach (Enemies enemy in Singleton<GameManager>.Instance.EnemiesList)
        {
            if (enemy.Alive && Vector2.Distance(transform.position, enemy.transform.position) <= aggroRange)
            {
                inRange.Add(enemy);
            }
        }
        if (inRange.Count > 0)
        {
            MainTarget = inRange[Random.Range(0, inRange.Count)];
        }
    }

    /// <summary>
    /// element follows DamageType: 0 Dark, 1 Poison, 2 Fire, 3 Ice, 4 Lightning.
    /// </summary>
    public virtual int DealDamage(int element)
    {
        return DealDamage(element, Damage);
    }

    /// <summary>
    /// Truncated MinionDamage plus half the element's attack power (integer division) plus the
    /// base damage; e.g. 4 + 7/2 + 5 = 12.
    /// </summary>
    public int DealDamage(int element, int baseDamage)
    {
        int power = 0;
        switch ((GameManager.DamageType)element)
        {
            case GameManager.DamageType.Dark: power = GlobalData.Instance.DarkAttackPower; break;
            case GameManager.DamageType.Poison: power = GlobalData.Instance.PoisonAttackPower; break;
            case GameManager.DamageType.Fire: power = GlobalData.Instance.FireAttackPower; break;
            case GameManager.DamageType.Ice: power = GlobalData.Instance.IceAttackPower; break;
            case GameManager.DamageType.Lightning: power = GlobalData.Instance.LightningAttackPower; break;
        }
        return (int)GlobalData.Instance.MinionDamage + power / 2 + baseDamage;
    }

    public virtual void UpdateDamageStat(int damage)
    {
        Singleton<GameManager>.Instance.StatManager.GetComponent<StatManager>().AddDamage(damage, (int)getDamageType());
    }

    /// <summary>
    /// The damage type named after the pooled object, e.g. "Warrior" gives WarriorDamage; a name
    /// with no damage type of its own counts as basic damage.
    /// </summary>
    public virtual GameManager.CommonEffectsIndex getDamageType()
    {
        GameManager.CommonEffectsIndex type;
        return System.Enum.TryParse(name + "Damage", out type) ? type : GameManager.CommonEffectsIndex.basicDamage;
    }

    /// <summary>
    /// Back to the pool and out of the summons list.
    /// </summary>
    public virtual void releaseObject()
    {
        IsActive = false;
        Singleton<GameManager>.Instance.SummonsList.Remove(this);
        Singleton<GameManager>.Instance.Pool.ReleaseObject(gameObject);
    }
}
