/*
 * Enemy projectile that flies at 3 units per second to a location and spawns a spider web enemy
 * there on arrival or after three seconds. On touching the player, it deals the owning enemy's
 * damage and adds a 5-second slow.
 */
using Pathfinding;
using UnityEngine;

public class SpiderBall : Projectile
{
    public override void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= 3.0f)
        {
            elapsed = 0.0f;
            SpawnWeb();
            ReleaseProjectile();
        }

        moveToTarget();
    }

    public void moveToTarget()
    {

        // Arrival is an exact position match; MoveTowards lands exactly on the target once it is
        // within one step, so the match occurs.
        if (transform.position == location)
        {
            SpawnWeb();
            return;
        }

        transform.position = Vector3.MoveTowards(transform.position, location, Time.deltaTime * 3f);

        Vector2 direction = (Vector2)location - (Vector2)transform.position;
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
    }

    public void SpawnWeb()
    {
        
        Enemies spiderWeb = Singleton<GameManager>.Instance.Pool.GetObject("SpiderWeb").GetComponent<Enemies>();
        spiderWeb.Spawn(GlobalData.Instance.currentWave);
        // The web is added to GameManager's EnemiesList so code scanning that list, such as
        // FireWheel's target search, can find it.
        Singleton<GameManager>.Instance.EnemiesList.Add(spiderWeb);
        spiderWeb.transform.position = transform.position;
        ReleaseProjectile();

    }
    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        
        if (collision.tag == "Player")
        {
            collision.GetComponent<Player>().TakeDamage(Enemy.DealDamage());
            Debuff slow = new SlowDebuff(Singleton<GameManager>.Instance.Player, 5f);
            Singleton<GameManager>.Instance.Player.AddDebuff(slow);
            ReleaseProjectile();
        }
    }
}
