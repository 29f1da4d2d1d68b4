/*
 * A stationary summon that strikes enemies within its attack range on a cooldown. Each strike
 * damages and shocks the enemy and places a pooled bolt between the rod and the target. With
 * LightningRodRune2 it strikes every enemy in range at once; otherwise it strikes only MainTarget.
 * Without LightningRodRune1 it removes itself after 5 times Duration seconds and lowers the
 * player's rod count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class LightningRod : Summons
{
    public GameObject target;

    public void Initialize(Player player)
    {
        Player = player;
        // Here duration counts up as the rod's age and is reset on each reuse.
        duration = 0;
        // A higher AttackSpeed shortens the cooldown. A default of 2 with an AttackSpeed of 1.25
        // gives 1.6 seconds.
        AttackCooldown = DefaultAttackCooldown / GlobalData.Instance.AttackSpeed;
    }
    public void Update()
    {
        elapsed += Time.deltaTime;
        duration += Time.deltaTime;
        // Drops a dead target so the aggro check can choose another.
        if (MainTarget != null && !MainTarget.Alive)
        {
            MainTarget = null;
        }
        CheckIfTargetInAggroRange();
        Attack();
        // With Rune1 the rod never expires here.
        if (!GlobalData.Instance.LightningRodRune1 && duration >= 5*GlobalData.Instance.Duration)
        {
            releaseObject();
        }
    }
    public void Shoot()
    {
        var tempBolt = Singleton<GameManager>.Instance.Pool.GetObject("LightningRodBolt").GetComponent<Projectile>();
        tempBolt.damage = Damage;
        tempBolt.transform.position = transform.position;
    }
    public override void Attack()
    {
        int hits = 0;
        // The timer only runs while the rod is cooling down. Once ready, the rod fires on the
        // first frame an enemy is in range.
        if (!CanAttack)
        {
            AttackTimer += Time.deltaTime;
            if (AttackTimer >= AttackCooldown)
            {
                CanAttack = true;
                AttackTimer = 0;
            }
            else
            {
                return;
            }
        }

        if (GlobalData.Instance.LightningRodRune2)
        {
            foreach (Enemies enemy in Singleton<GameManager>.Instance.EnemiesList)
            {
                hits += DamageFinder(enemy); ;
            }
            
        }
        else
        {
            if (MainTarget!=null)
            {
                hits += DamageFinder(MainTarget); ;
            }
        }
        // The cooldown starts only if something was struck, so a ready rod with nothing in range
        // stays ready.
        if (hits >= 1)
        {
            CanAttack = false;
        }
    }
    private int DamageFinder(Enemies target)
    {
        // The range scales with ProjectileSize.
        if (Vector2.Distance(transform.position, target.transform.position) < (attackRange * GlobalData.Instance.ProjectileSize))
        {
            Singleton<GameManager>.Instance.SoundManager.GetComponent<SoundManager>().PlaySFX("ElectricShock");

            target.TakeDamage(DealDamage((int)GameManager.DamageType.Lightning, Damage), GameManager.CommonEffectsIndex.lightningRodDamage);
            Debuff shock = new ShockDebuff(target, 4f * (1f + GlobalData.Instance.Duration));
            target.GetComponent<Enemies>().AddDebuff(shock);

            // The midpoint and angle below place this pooled bolt so that it spans the rod and the
            // target.
            Component lightningBoltFake = Singleton<GameManager>.Instance.Pool.GetObject("LightningRodBolt").GetComponent<Projectile>();
            // A rod at (0,0) and a target at (4,2) give a midpoint of (2,1).
            Vector3 mid = new Vector3((transform.position.x + target.transform.position.x) / 2, (transform.position.y + target.transform.position.y) / 2, 0);
            var tempLocation = transform.position - target.transform.position;
            float angle = Mathf.Atan2(tempLocation.y, tempLocation.x) * Mathf.Rad2Deg;
            // The vector points from the target to the rod, and subtracting 90 degrees lines the
            // sprite's up axis along it.
            angle -= 90;
            lightningBoltFake.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
            lightningBoltFake.transform.position = mid;

            if (!target.Alive)
            {
                target = null;
            }
            return 1;
        }
        else
        {
            return 0;
        }
    }
    public override void releaseObject()
    {

        // Keeps the player's rod count and the summon list in step with the pooled rods.
        Singleton<GameManager>.Instance.Player.lightningrodcount--;
        Singleton<GameManager>.Instance.SummonsList.Remove(this);
        Singleton<GameManager>.Instance.Pool.ReleaseObject(this.gameObject);
    } 

}
