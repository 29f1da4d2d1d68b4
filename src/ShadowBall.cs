/*
 * A homing shot that moves toward the Enemy set by Initialize at 3 units per second, so Initialize
 * must run before the first Update. It is released after 10 seconds. On touching an enemy it deals
 * its damage, spawns a pooled explosion under that enemy, and releases itself.
 */
using UnityEngine;

public class ShadowBall : Projectile
{
    public void Initialize(Enemies enemy)
    {
        this.Enemy = enemy;
    }

    public override void Update()
    {
        this.elapsed += Time.deltaTime;
        if ((this.elapsed >= 10))
        {
            this.elapsed = 0;
            this.ReleaseProjectile();
        }

        moveToEnemy();
    }

    public void moveToEnemy()
    {
        this.transform.position = Vector3.MoveTowards(this.transform.position, this.Enemy.transform.position, Time.deltaTime * 3);
    }

    protected virtual void OnTriggerEnter2D(Collider2D collision)
    {
        Enemies enemy = GetEnemy(collision);

        if (enemy == null)
        {
            return;
        }

        enemy.GetComponent<Enemies>().TakeDamage(this.damage, GameManager.CommonEffectsIndex.MageDamage);
        ShadowBallExplosion projectile = Singleton<GameManager>.Instance.Pool.GetObject("ShadowBallExplosion").GetComponent<ShadowBallExplosion>();
        // Integer division with a floor of 1: damage 7 gives 3 + 1 = 4, and damage 1 gives 0 + 1 =
        // 1.
        projectile.damage = this.damage / 2 + 1;
        projectile.Initialize(enemy);
        this.ReleaseProjectile();
    }


}
