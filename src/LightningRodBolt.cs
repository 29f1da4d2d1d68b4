/*
 * A brief bolt that lasts 0.1 seconds. When it touches an enemy, it deals its preset damage, adds
 * a shock and returns to the pool at once.
 */
using UnityEngine;

public class LightningRodBolt : Projectile
{
    public override void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= 0.1f)
        {
            elapsed = 0;
            ReleaseProjectile();
            return;
        }
    }
    public override int GetDamageCalculation()
    {
        // Uses the raw value set by the spawner, with no scaling.
        return damage;
    }
    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        Enemies enemy = GetEnemy(collision);
        if (enemy == null)
        {
            return;
        }
        Debug.Log("Lightning rod bolt hit " + enemy.name);
        enemy.TakeDamage(GetDamageCalculation(), GameManager.CommonEffectsIndex.lightningRodDamage);
        // The shock lasts 4 times (1 + Duration). A Duration of 0.5 gives 6 seconds.
        Debuff shock = new ShockDebuff(enemy, 4f * (1f + GlobalData.Instance.Duration));
        enemy.GetComponent<Enemies>().AddDebuff(shock);
        ReleaseProjectile();
    }
}
