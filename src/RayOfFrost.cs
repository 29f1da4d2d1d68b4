/*
 * A beam flash that is turned to point between the player and the target, lasts 0.1 seconds, and
 * takes its damage type from the caller.
 */
using UnityEngine;

public class RayOfFrost : Projectile
{
    public void Initialize(Vector3 target, Player player, int damagetype)
    {
        Player = player;
        float angle;
        var tempLocation = Player.transform.position - target;
        angle = Mathf.Atan2(tempLocation.y, tempLocation.x) * Mathf.Rad2Deg;
        // The vector runs from the target to the player, and adding 90 degrees turns the sprite to
        // lie along it.
        transform.rotation = Quaternion.AngleAxis(angle + 90, Vector3.forward);
        this.damageType = (Projectile.DamageType)damagetype;
    }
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
}
