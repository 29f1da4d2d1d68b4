/*
 * A frost shell that follows the player and grows over its scaled duration, from a fixed start
 * size up to OriginalScale times ProjectileSize. It damages each enemy it touches. The parent
 * object is the one that is moved and returned to the pool.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FrozenCore : Projectile
{
    Vector3 Last;
    Vector3 Orig;
    [SerializeField] public GameObject parent;

    public override void Initialize(Player player)
    {
        // The start scale for the lerp. Its z is zero.
        Orig = new Vector3(2.25f, 2.25f);
        Player = player;
    }

    public override void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= duration*GlobalData.Instance.Duration)
        {
            elapsed = 0;
            Singleton<GameManager>.Instance.Pool.ReleaseObject(this.parent);
        }
        // Progress is elapsed divided by the scaled duration. At the halfway point, the scale is
        // midway between Orig and the target size.
        Last = Vector3.Lerp(Orig, OriginalScale * GlobalData.Instance.ProjectileSize, elapsed/(duration * GlobalData.Instance.Duration));
        // The parent sinks as the shell grows. A y scale of 2.25 gives 2.3 - 0.3375 ≈ 1.96 units
        // above the player.
        parent.transform.position = Singleton<GameManager>.Instance.Player.transform.position + new Vector3(0f, ((Last.y * -0.15f) + 2.3f));
        transform.localScale = Last;
    }

    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        Enemies enemy = GetEnemy(collision);
        if (enemy == null)
        {
            return;
        }
       

        enemy.TakeDamage(GetDamageCalculation(), GameManager.CommonEffectsIndex.frostArmorDamage);

        if (GlobalData.Instance.VaporizeRune > 0)
        {
            if (enemy.CheckForDebuff("Vaporize"))
            {
                // Feeds 20% of the hit damage into an existing Vaporize.
                enemy.CheckForDebuffDamage("Vaporize", (int)(GetDamageCalculation() * .2f));
            }
        }
    }
}
