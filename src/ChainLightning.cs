/*
 * Spreads a lightning hit outward from one enemy. Each enemy that is within range of the current
 * target and not yet in the struck list takes damage and a shock debuff. A pooled bolt is then
 * stretched between the two enemies, and the spread repeats from each new enemy at half damage.
 * The struck list grows at every level, so an enemy is not hit twice along one branch of the
 * chain. FindMiddle places one bolt sprite so that it spans two enemies.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChainLightning : Projectile
{
    public SpriteRenderer sprite_image;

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

            // The reach is 5 units scaled by ProjectileSize. With a size of 1.2, the radius is 6.
            if (isNew && Vector2.Distance(target.transform.position, i.transform.position) < 5 * GlobalData.Instance.ProjectileSize)
            {
                // inside range, time to hit
                newTargets.Add(i);
            }
        }
        // A fresh list is built from the caller's list, so the caller's list is not changed. Every
        // branch at this level shares the same struck set, which includes all of this level's new
        // targets.
        List<Enemies> tempTargetList = new List<Enemies>();
        tempTargetList.AddRange(target_list);
        tempTargetList.AddRange(newTargets);

        foreach (Enemies i in newTargets)
        {
            ChainLightning tempLightning = GameManager.Instance.Pool.GetObject("ChainLightningParent").GetComponent<ChainLightning>();
            i.TakeDamage(damage, GameManager.CommonEffectsIndex.lightningBoltDamage);
            Debuff shock = new ShockDebuff(i, 4f * (1f + GlobalData.Instance.Duration));
            i.GetComponent<Enemies>().AddDebuff(shock);
            
            tempLightning.FindMiddle(target, i);
            tempLightning.sprite_image.color = new Color(125 / 255f, 1, 1, 1);
            // Integer halving takes damage 10 to 5, 2, 1 and then 0. The recursion goes on while
            // unvisited enemies are in range, even after the damage reaches zero.
            tempLightning.SpawnChainLightning(tempTargetList, i, damage / 2);
        }
    }
    public void FindMiddle(Enemies first_target, Enemies new_target)
    {
        //relocate the object based on its distance between target

        transform.position = new_target.transform.position;
        // This distance becomes the sprite's y scale below.
        float distance = Vector2.Distance(new_target.transform.position, first_target.transform.position);
        var dir = first_target.transform.position - new_target.transform.position;
        var angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

        // Each branch shifts the angle by 180 degrees, which keeps the same line through both
        // enemies. For example, 135 becomes -45 and -45 becomes 135.
        if (angle > 90 && angle < 180)
        {
            angle -= 180;
        }
        else if (angle > -90 && angle < 0)
        {
            angle += 180;
        }
        else if (angle > -180 && angle < -90)
        {
            angle -= 180;
        }

        GetComponentInChildren<SpriteRenderer>().transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

        // The width stays at 2 and the length stretches to the gap. Enemies 3 units apart give a
        // scale of (2, 3, 1).
        GetComponentInChildren<SpriteRenderer>().transform.localScale = new Vector3(2, distance, 1);

        return;

    }

}
