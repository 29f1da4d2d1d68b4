/*
 * Drives one archer minion each frame. It expires after a lifetime scaled by runes; until then it
 * keeps or picks a target, moves, and fires pooled arrows on a cooldown. Update calls
 * CheckIfTargetInAggroRange, Move and Attack in that order, and Shoot reads MainTarget. Lifetime
 * and damage both grow with GlobalData.SoulInfusionArcherCount, which each expiring archer raises
 * while SoulInfusionRune is above zero.
 */
using UnityEngine;

public class Archer : Pets
{
    /// <summary>
    /// Resets the lifetime and cooldown, so each spawn gets its full lifetime and waits one
    /// AttackCooldown before its first shot.
    /// </summary>
    public override void Spawn()
    {
        base.Spawn();
        this.elapsed = 0;
        this.CanAttack = false;
        this.AttackTimer = 0;
    }
    public override void Update()
    {
        this.elapsed += Time.deltaTime;
        // Lifetime is duration × GlobalData.Duration × (1 + 0.1 × count × rune); for example 10 ×
        // 1 × (1 + 0.1 × 2 × 1) = 12 seconds. This check runs before the roundWon test, so archers
        // still expire after a won round.
        if ((this.elapsed >= this.duration * GlobalData.Instance.Duration * (1 + (0.1 * GlobalData.Instance.SoulInfusionArcherCount * GlobalData.Instance.SoulInfusionRune))))
        {
            Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions2 -= 1;
            if (GlobalData.Instance.SoulInfusionRune > 0)
            {
                // Later archers then live longer and deal more through DealDamage.
                GlobalData.Instance.SoulInfusionArcherCount += 1;
            }
            this.releaseObject();
            return;
        }

        if (Singleton<GameManager>.Instance.GetComponent<CombatManager>().roundWon)
        {
            return;
        }

        if (this.MainTarget != null)
        {
            if (this.MainTarget.Alive == false)
            {
                this.MainTarget = null;
            }
        }
        CheckIfTargetInAggroRange();
        Move();
        Attack();
    }
    public override int DealDamage(int damagetype)
    {
        // Example: MinionDamage 3.7 truncates to 3, plus Damage 5 gives 8, and 8 × (1 + 0.2 × 2 ×
        // 1) = 11.2 truncates to 11.
        return (int)((((int)GlobalData.Instance.MinionDamage + this.Damage) * (1 + (0.2 * GlobalData.Instance.SoulInfusionArcherCount * GlobalData.Instance.SoulInfusionRune))));
    }

    public override bool CheckIfTargetInAggroRange()
    {
        if (this.MainTarget != null)
        {
            // Distance is measured from the Player, not the archer, so a target is dropped once it
            // strays beyond aggroRange of the player.
            if (Vector2.Distance(this.Player.transform.position, this.MainTarget.transform.position) <= (this.aggroRange))
            {
                return true;
            }
            else
            {
                this.MainTarget = null;
                return false;
            }
        }
        else
        {
            this.MainTarget = null;
            // A random target is chosen, but false is still returned for this frame.
            ChooseRandomTarget();
            return false;
        }

    }

    public virtual void Attack()
    {
        // The cooldown only accumulates while CanAttack is false; once ready, the archer stays
        // ready until a target comes within attackRange of itself.
        if (!this.CanAttack)
        {
            this.AttackTimer += Time.deltaTime;
            if (this.AttackTimer >= this.AttackCooldown)
            {
                this.CanAttack = true;
                this.AttackTimer = 0;
            }
            else
            {
                return;
            }
        }

        if (this.MainTarget != null)
        {
            if (Vector2.Distance(this.transform.position, this.MainTarget.transform.position) < this.attackRange)
            {
                this.Shoot();
                this.CanAttack = false;
                if (this.Right)
                {
                    this.animator.SetBool("AttackLeft", true);
                    this.animator.SetBool("AttackRight", false);
                }
                else
                {
                    this.animator.SetBool("AttackRight", true);
                    this.animator.SetBool("AttackLeft", false);
                }

                if (!this.MainTarget.Alive)
                {
                    this.MainTarget = null;
                }
            }
        }
    }

    public void Shoot()
    {
        Projectile projectile = Singleton<GameManager>.Instance.Pool.GetObject("Arrow").GetComponent<Projectile>();
        // Arrow damage is 2 plus the truncated MinionDamage, without this archer's Damage or the
        // rune multiplier.
        projectile.damage = 2 + (int)GlobalData.Instance.MinionDamage;
        projectile.transform.position = this.transform.position + new Vector3(0, 0.5f, 0);
        float dx = this.MainTarget.transform.position.x - this.transform.position.x;
        float dy = this.MainTarget.transform.position.y - this.transform.position.y;
        // The aim point lies past the target along the archer-to-target line: archer (0,0) and
        // target (2,1) give (2,1) + (3,1.5) + (0.75,-1.25) = (5.75,0.25).
        projectile.location = this.MainTarget.transform.position + (1.5f * new Vector3(dx, dy, 0)) + new Vector3(0.75f, -1.25f, 0);
    }

    public override void UpdateDamageStat(int damage)
    {
        Singleton<GameManager>.Instance.StatManager.GetComponent<StatManager>().AddDamage(damage, (int)StatManager.DamageType.Archer);
    }

    public override GameManager.CommonEffectsIndex getDamageType() { return GameManager.CommonEffectsIndex.ArcherDamage; }
}
