/*
 * A bolt that lasts 0.1 seconds and damages the monster behind any hitbox it overlaps. It also has
 * a chain spread that works like ChainLightning's, except that its first hop adds no shock.
 */
using System.Collections.Generic;
using UnityEngine;

public class LightningBolt : Projectile
{
    public GameObject target;
    
    public override void Update()
    {
        elapsed += Time.deltaTime;
        // The lifetime is a fixed 0.1 seconds, whatever Duration is.
        if (elapsed >= 0.1f)
        {
            elapsed = 0;
            ReleaseProjectile();
            return;
        }
    }

    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        // Only hitbox colliders count, and a hit is skipped when no Player has been assigned.
        if (collision.tag == "MonsterHitBox")
        {
            if (Player == null)
            {
                return;
            }
            // The damage goes to the monster the hitbox reports, not to the collider's own object.
            collision.GetComponent<HitBoxDetection>().monster.TakeDamage(GetDamageCalculation(), GameManager.CommonEffectsIndex.lightningBoltDamage);

            return;
        }
    }
    public override int GetDamageCalculation()
    {
        return damage;
    }

    /// <summary>
    /// Enemies within 5 times ProjectileSize that are not in target_list take damage and get a
    /// linked bolt, and the spread continues at half damage.
    /// </summary>
    public void SpawnChainLightning(List<Enemies> target_list, Enemies target, int damage)
    {
        List<Enemies> newTargets = new List<Enemies>();

        bool isNew;
        foreach (Enemies i in GameManager.Instance.EnemiesList)
        {
            isNew = true;
            foreach (Enemies t in target_list)
            {
                if (i == t)
                {
                    isNew = false;
                    break;
                }
            }

            if (isNew && Vector2.Distance(target.transform.position, i.transform.position) < 5 * GlobalData.Instance.ProjectileSize)
            {
                // inside range, time to hit
                newTargets.Add(i);
            }
        }
        List<Enemies> tempTargetList = new List<Enemies>();
        tempTargetList.AddRange(target_list);
        tempTargetList.AddRange(newTargets);

        foreach (Enemies i in newTargets)
        {
            ChainLightning tempLightning = GameManager.Instance.Pool.GetObject("ChainLightningParent").GetComponent<ChainLightning>();
            i.TakeDamage(damage, GameManager.CommonEffectsIndex.lightningBoltDamage);

            tempLightning.FindMiddle(target, i);
            tempLightning.sprite_image.color = new Color(125 / 255f, 1, 1, 1);
            // Deeper hops run in ChainLightning, which does add a shock debuff to each enemy it
            // strikes.
            tempLightning.SpawnChainLightning(tempTargetList, i, damage / 2);
        }
    }

    
}
