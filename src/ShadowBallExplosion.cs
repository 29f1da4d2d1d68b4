/*
 * A short-lived blast placed under an enemy. It is released after 0.4 seconds or on its first
 * enemy hit, and any hit is also recorded in StatManager as Mage damage.
 */
using UnityEngine;

public class ShadowBallExplosion : Projectile
{
    public void Initialize(Enemies enemy)
    {
        this.elapsed = 0;
        // Initialize also restarts the timer. The offset scales with projectile size: a
        // ProjectileSize of 1.2 puts the blast 3 units below the enemy.
        this.transform.position = enemy.transform.position + new Vector3(0, -2.5f*GlobalData.Instance.ProjectileSize, 0);
    }

    public override void Update()
    {
        this.elapsed += Time.deltaTime;

        if ((this.elapsed >= 0.4f))
        {
            this.elapsed = 0;
            this.ReleaseProjectile();
        }
    }

    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        Enemies enemy = GetEnemy(collision);

        if (enemy == null)
        {
            return;
        }

        enemy.GetComponent<Enemies>().TakeDamage(this.damage, GameManager.CommonEffectsIndex.MageDamage);

        Singleton<GameManager>.Instance.StatManager.GetComponent<StatManager>().AddDamage(this.damage, (int)StatManager.DamageType.Mage);
        this.ReleaseProjectile();
    }
}
