/*
 * Tethers one enemy to the fixed point hitArea for up to five times GlobalData's Duration, and
 * releases early when the enemy dies. Each frame Update measures the enemy's distance from
 * hitArea, FindMiddle lays the chain from the enemy toward that point, and goToTarget drags the
 * enemy back with dark damage when it strays more than 2.5 units. chainPull and chainedTime make
 * each pull last half a second before another can start.
 */
using UnityEngine;

public class Chain : Projectile
{
    private Vector3 orig = new Vector3(2, 2);
    public Vector3 hitArea;
    public float distance;
    public float chainedTime;
    public bool chainPull;

    public override void Update()
    {
        // The release ends this frame's work, so nothing more runs on the dead enemy.
        if (Enemy.health.CurrentValue <= 0)
        {
            ReleaseProjectile();
            return;
        }
        elapsed += Time.deltaTime;
        if (elapsed >= 5 * GlobalData.Instance.Duration)
        {
            // Expiry clears the pull state on both the chain and the enemy before release, so the
            // enemy is not left in pulled movement.
            elapsed = 0;
            chainedTime = 0;
            chainPull = false;
            Enemy.AlternateMove = false;
            Enemy.chainSpeed = false;
            ReleaseProjectile();
            return;
        }
        distance = Vector2.Distance(hitArea, Enemy.transform.position);
        if (chainPull)
        {
            chainedTime += Time.deltaTime;
            if(chainedTime >= 0.5f)
            {
                chainedTime = 0;
                chainPull = false;
                Enemy.AlternateMove = false;
                Enemy.chainSpeed = false;
            }
        }
        FindMiddle();
        goToTarget();

    }
    public override int GetDamageCalculation()
    {
        return damage;
    }
    public void FindMiddle()
    {
        transform.position = new Vector3(Enemy.transform.position.x, Enemy.transform.position.y, 0);

        float angle;

        Vector2 endPos = hitArea - transform.position;

        // Atan2 gives the direction's angle from the x axis; subtracting 90 degrees turns the
        // object's local y axis, not its x axis, toward hitArea.
        angle = Mathf.Atan2(endPos.y, endPos.x) * Mathf.Rad2Deg - 90f;

        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);



        // The chain's length along local y is 1.5 times the distance, so 2 units apart gives a y
        // scale of 3.
        transform.localScale = new Vector3(1, distance * 1.5f, 1);
    }

    public void goToTarget()
    {

        if (!chainPull && distance > 2.5)
        {
            Enemy.TravelLocation = hitArea;
            Enemy.AlternateMove = true;
            Enemy.chainSpeed = true;
            chainPull = true;
            chainedTime = 0;

            // The local damage shadows the damage field: (dark calculation + 1) times the
            // multiplier, e.g. (10 + 1) × 1.2 = 13.2.
            float damage = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Dark, 2) + 1) * GameManager.Instance.Player.GetDamageMultiplyer();
            Enemy.TakeDamage(damage, GameManager.CommonEffectsIndex.ChainDamage);
        }
    }
}
