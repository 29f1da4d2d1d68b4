/*
 * Fire orbs that circle the player and, with FireWheelRune2, lock onto a nearby enemy and fly at
 * it. Initialize sets the starting angle and clears seeking. Update releases the orb if the rune
 * is on but the player's firewheel flag is off, scans for a target, ages the orb against duration
 * × Duration, then orbits or chases. On contact it applies damage with Burn, Vaporize and Boiling
 * Blood, and decrements firewheelcount under Rune2. Unless FireWheelRune1 is on, it also spawns an
 * Explosion and returns to the pool.
 */
using System.Collections.Generic;
using UnityEngine;


public class FireWheel : Projectile
{
    /// <summary>
    /// Orbit angle in radians; it grows by ProjectileSpeed per second.
    /// </summary>
    private float angle;
    private Vector3 positionOffset;
    private bool seek=false;
    public List<Enemies> EnemiesList= new List<Enemies>();
    public void Initialize(Player player, float startAngle)
    {
        SetScale();
        
        this.Player = player;
        angle = startAngle;
        // On a fresh object positionOffset is zero, placing the orb on the player. On a reused one
        // it holds the previous orbit's offset until the next Update recomputes it.
        transform.position = this.Player.transform.position + positionOffset;
        seek = false;
        Enemy = null;
        damageType = DamageType.Fire;
    }

    public override void Update()
    {
        if (GlobalData.Instance.FireWheelRune2 && !this.Player.firewheel)
        {
            ReleaseProjectile();
        }
        if (GlobalData.Instance.FireWheelRune2 && !seek)
        {
            EnemiesList = Singleton<GameManager>.Instance.EnemiesList;
            
                // The loop does not stop at the first match, so the last listed enemy within 2.5 ×
                // ProjectileSize becomes the target. With ProjectileSize 1 that radius is 2.5
                // units.
                foreach (Enemies enemy in EnemiesList)
                {
                    if (Vector2.Distance(transform.position, enemy.transform.position)< 2.5f* GlobalData.Instance.ProjectileSize)
                    {
                        Enemy = enemy;
                        seek = true;
                    }
                }
            

        }
        elapsed += Time.deltaTime;
        if (elapsed >= duration*GlobalData.Instance.Duration)
        {
            elapsed = 0.0f;
            ReleaseProjectile();
        }
        if (seek)
        {
            moveToEnemy();
        }
        else
        {
            RotateProjectile();
        }
        
        
    }
    private void RotateProjectile()
    {
        // Radius is 1 + ProjectileSize, so with size 1 and angle 0 the offset is (2, 0, 0).
        positionOffset.Set( Mathf.Cos(angle) * (1+GlobalData.Instance.ProjectileSize), Mathf.Sin(angle) * (1+GlobalData.Instance.ProjectileSize), 0);
        transform.position = Player.transform.position + positionOffset;
        angle += Time.deltaTime * ProjectileSpeed;
    }

    public void moveToEnemy()
    {
        
        if (!Enemy.Alive)
        {
            ReleaseProjectile();
        }
        transform.position = Vector3.MoveTowards(transform.position, Enemy.transform.position, Time.deltaTime * 3f);
    }

    public override int GetDamageCalculation()
    {
        return damage;
    }
    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        int dmg = GetDamageCalculation();
        Enemies enemy = GetEnemy(collision);
        if (enemy == null)
        {
            return;
        }
        // Passes damage directly; dmg holds the same value since GetDamageCalculation returns
        // damage.
        enemy.TakeDamage(damage, GameManager.CommonEffectsIndex.fireWheelDamage);
        
        if (!enemy.CheckForDebuffDamage("Burn", dmg))
        {
            // The wheel's Burn lasts 6 × Duration, three times the 2 × Duration used by the other
            // fire hits.
            Debuff fire = new FireDebuff(enemy, 6 * GlobalData.Instance.Duration, 1/GlobalData.Instance.AttackSpeed, dmg);
            enemy.GetComponent<Enemies>().AddDebuff(fire);
            if (GlobalData.Instance.VaporizeRune > 0)
            {
                if (enemy.CheckForDebuff("Vaporize"))
                {
                    enemy.CheckForDebuffDamage("Vaporize", (int)(dmg * 0.2f));
                }
                else if (enemy.CheckForDebuff("Chill"))
                {
                    Debuff vaporize = new VaporizeDebuff(enemy, 2 * GlobalData.Instance.Duration, (dmg * 0.2f));
                    enemy.GetComponent<Enemies>().AddDebuff(vaporize);
                }
            }
        }
        else if (GlobalData.Instance.VaporizeRune > 0)
        {
            Debug.Log("Vaporize? " + enemy.CheckForDebuff("Vaporize")+ " Burn? "+ enemy.CheckForDebuff("Burn") + " Chill? " + enemy.CheckForDebuff("Chill"));
            if (enemy.CheckForDebuff("Vaporize"))
            {
                enemy.CheckForDebuffDamage("Vaporize", (int)(dmg * 0.2f));
            }
            else if (enemy.CheckForDebuff("Burn")&& enemy.CheckForDebuff("Chill"))
            {
                Debuff vaporize = new VaporizeDebuff(enemy, 2 * GlobalData.Instance.Duration, dmg * 0.2f);
                enemy.GetComponent<Enemies>().AddDebuff(vaporize);
            }
        }
        if (GlobalData.Instance.BoilingBloodRune > 0 && !enemy.CheckForDebuffDamage("BoilingBlood", dmg))
        {
            Debuff bloodBoil = new BoilingBloodDebuff(enemy, 5 * (1 + GlobalData.Instance.Duration), 1, dmg);
            enemy.GetComponent<Enemies>().AddDebuff(bloodBoil);
        }

        if (GlobalData.Instance.FireWheelRune2)
        {
            Player.firewheelcount--;
        }
        if (!GlobalData.Instance.FireWheelRune1)
        {
            Explosion fireball = Singleton<GameManager>.Instance.Pool.GetObject("Explosion").GetComponent<Explosion>();
            fireball.damage = damage;
            fireball.InitializeLocation(transform.position, Singleton<GameManager>.Instance.Player, (int)DamageType.Fire);
            ReleaseProjectile();
        }
        
    }
}
