/*
 * Shadow blast that scales up over a quarter second and attaches a pooled Chain to each enemy it
 * touches.
 */
using Pathfinding;
using UnityEngine;

public class ShadowExplosion:Projectile
{
    private Vector3 from = new Vector3(1, 1);
    public float chargePercent;
    private Vector3 to;
    public override void Update()
    {
        elapsed += Time.deltaTime;
        transform.localScale = Vector3.Lerp(from, to, elapsed);
        if (elapsed >= 0.25f)
        {
            elapsed = 0.0f;
            ReleaseProjectile();
        }
    }

    /// <summary>
    /// Init must run after chargePercent is set, since it reads it to fix the target scale.
    /// chargePercent 0.4 with ProjectileSize 1 gives 20.
    /// </summary>
    public void Init()
    {
       to=new Vector3(25, 25)*chargePercent*(1+ GlobalData.Instance.ProjectileSize);
        elapsed = 0f;
    }
    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        Enemies enemy = GetEnemy(collision);
        if (enemy == null)
        {
            return;
        }
        Chain chain=Singleton<GameManager>.Instance.Pool.GetObject("Chain").GetComponent<Chain>();
        chain.Enemy = enemy;
        chain.hitArea = enemy.transform.position;

    }

}
