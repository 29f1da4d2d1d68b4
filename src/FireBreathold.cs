/*
 * Projectile flung past the mouse cursor for 0.4 seconds, dealing four times the player's fire
 * damage.
 */
using Pathfinding;
using UnityEngine;




public class FireBreathold : Projectile
{
    public void Initialize(Vector3 mouseTarget, Player player)
    {
        
        this.Player = player;

        float randomOffsetX = Random.Range(-1f, 1f);
        float randomOffsetY = Random.Range(-1f, 1f);
        float relativeX = mouseTarget.x - player.transform.position.x+ randomOffsetX;
        float relativeY = mouseTarget.y - player.transform.position.y+ randomOffsetY;

        // The target lies three jittered cursor offsets beyond the cursor. A cursor 2 units right
        // of the player with zero jitter gives a point 8 units right of the player.
        location = mouseTarget + 3f * new Vector3(relativeX, relativeY, 0f);

    }

    public override void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= 0.4f)
        {
            elapsed = 0.0f;
            ReleaseProjectile();
        }
        moveToLocation();
    }

    public override int GetDamageCalculation()
    {
        return this.Player.GetDamageCalculation((int)Player.DamageType.Fire) * 4;
    }
}
