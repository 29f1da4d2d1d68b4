using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Poison companion. Skill1 (Tentacle Grab) pulls the enemies around it in and stuns them, Skill2
/// (Tentacle lash) strikes the enemies near it; its passives strike back at whatever hurts the
/// player (Retaliation), strike each enemy that comes into reach (Smack) and shield the player on
/// its kills (Muck shield). Poison Blob is handled by PoisonNovaSpell.
/// </summary>
public class TheThing : Pets
{
    /// <summary>
    /// Enemies held by the current grab; all are let go together when StunTimer reaches
    /// StunCooldown.
    /// </summary>
    private List<Enemies> StunList = new List<Enemies>();

    /// <summary>
    /// Enemies already inside attack range, so Smack strikes each one once as it comes in.
    /// </summary>
    private List<Enemies> InReach = new List<Enemies>();

    [SerializeField]
    public float StunTimer;
    [SerializeField]
    public float StunCooldown;

    public override void Start()
    {
        base.Start();
        if (GlobalData.Instance.TheThingSkill2Unlocked)
        {
            HasSkill2 = true;
        }
    }

    public override void Update()
    {
        if (StunList.Count > 0)
        {
            StunTimer += Time.deltaTime;
            if (StunTimer >= StunCooldown)
            {
                foreach (Enemies enemy in StunList)
                {
                    enemy.stun = false;
                }
                StunTimer = 0;
                StunList.Clear();
            }
        }

        base.Update();

        if (GlobalData.Instance.TheThingPassive2Unlocked)
        {
            Smack();
        }
    }

    /// <summary>
    /// Tentacle Grab: every enemy within aggroRange is pulled to half the attack range and stunned.
    /// The cooldown is spent only when something was grabbed.
    /// </summary>
    public override void Skill1()
    {
        base.Skill1();
        if (CanUseSkill1)
        {
            foreach (Enemies enemy in Singleton<GameManager>.Instance.EnemiesList)
            {
                float distance = Vector2.Distance(transform.position, enemy.transform.position);
                if (enemy.Alive && distance <= aggroRange)
                {
                    enemy.transform.position = Vector2.MoveTowards(enemy.transform.position, transform.position, distance - attackRange / 2);
                    if (!StunList.Contains(enemy))
                    {
                        enemy.stun = true;
                        StunList.Add(enemy);
                    }
                    CanUseSkill1 = false;
                }
            }
        }
    }

    /// <summary>
    /// Tentacle lash: a full hit on every enemy within twice the attack range, scaled by
    /// ProjectileSize.
    /// </summary>
    public override void Skill2()
    {
        base.Skill2();
        if (CanUseSkill2)
        {
            foreach (Enemies enemy in Singleton<GameManager>.Instance.EnemiesList.ToArray())
            {
                if (Vector2.Distance(transform.position, enemy.transform.position) <= 2 * attackRange * GlobalData.Instance.ProjectileSize)
                {
                    Strike(enemy, DealDamage((int)GameManager.DamageType.Poison));
                    CanUseSkill2 = false;
                }
            }
        }
    }

    /// <summary>
    /// Retaliation: the enemy that hurt the player takes a light hit, half of a normal one, however
    /// far away it is.
    /// </summary>
    public void Retaliation(Enemies enemy)
    {
        Strike(enemy, DealDamage((int)GameManager.DamageType.Poison) / 2);
    }

    /// <summary>
    /// Smack: an enemy that comes within attack range is struck at once, once each time it comes in.
    /// </summary>
    private void Smack()
    {
        InReach.RemoveAll(enemy => !enemy.Alive || Vector2.Distance(transform.position, enemy.transform.position) >= attackRange);
        foreach (Enemies enemy in Singleton<GameManager>.Instance.EnemiesList.ToArray())
        {
            if (!InReach.Contains(enemy) && Vector2.Distance(transform.position, enemy.transform.position) < attackRange)
            {
                InReach.Add(enemy);
                Strike(enemy, DealDamage((int)GameManager.DamageType.Poison));
            }
        }
    }

    /// <summary>
    /// Muck shield: with passive 3, a kill adds 5 plus 5% of max health to the player's shield,
    /// capped at half of max health.
    /// </summary>
    private void Strike(Enemies enemy, int damage)
    {
        bool living = enemy.IsActive;
        enemy.TakeDamageMinion(damage, GameManager.CommonEffectsIndex.TheThingDamage);
        if (living && !enemy.Alive && GlobalData.Instance.TheThingPassive3Unlocked)
        {
            Player player = Singleton<GameManager>.Instance.Player;
            player.shield = player.shield + 5 + (int)(player.MaxHealth * 0.05f);
            if (player.shield >= (int)(player.MaxHealth * 0.5f))
            {
                player.shield = (int)(player.MaxHealth * 0.5f);
            }
        }
    }

    public override GameManager.CommonEffectsIndex getDamageType()
    {
        return GameManager.CommonEffectsIndex.TheThingDamage;
    }
}
