/*
 * A nova that stays pinned below the player at an offset of 2.3 times ProjectileSize until
 * duration times Duration has passed, and then returns to the pool.
 */
using UnityEngine;

public class ShockNova : Projectile
{
    public override void Initialize(Player player)
    {
        
        elapsed = 0;
        // Placed during Initialize so the first frame already shows it in position. It uses the
        // GameManager's player, not the argument.
        transform.position = Singleton<GameManager>.Instance.Player.transform.position + new Vector3(0f, -2.3f * GlobalData.Instance.ProjectileSize);
    }
    public override void Update()
    {
        this.transform.position = Singleton<GameManager>.Instance.Player.transform.position + new Vector3(0f, -2.3f * GlobalData.Instance.ProjectileSize);

        elapsed += Time.deltaTime;
        if (elapsed >= duration*GlobalData.Instance.Duration)
        {
            elapsed = 0;
            ReleaseProjectile();
            return;
        }

        
    }
}
