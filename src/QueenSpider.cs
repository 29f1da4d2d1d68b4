/*
 * Runs a boss enemy that adds timed abilities on top of the base Enemies behaviour. Update
 * advances a summon timer and places a cocoon enemy near the player every 20 seconds. Attack
 * combines a cooldown-gated melee hit with two ranged volleys, a three-shot web spread and a
 * five-shot needle spread, each with its own ready flag and timer. On release the boss sends every
 * other listed enemy back to the pool, refills the player's health and marks the boss as killed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QueenSpider : Enemies
{
    /// <summary>
    /// Seconds since the last cocoon summon; Update resets it to zero at 20.
    /// </summary>
    public float SummonTimer = 0.0f;
    /// <summary>
    /// The web volley is ready while this is true; WebShootAttackTimer counts toward the 10-second
    /// re-arm only while it is false, and the needle volley follows the same pattern with 6
    /// seconds.
    /// </summary>
    public bool WebShootCanAttack;
    public float WebShootAttackTimer = 0.0f;
    public bool PoisonShootCanAttack;
    public float PoisonShootAttackTimer = 0.0f;
    public bool CanAttack3;

    [SerializeField]
    public SceneTransition HubSceneTransition;

    /// <summary>
    /// Boss health ignores the wave and always starts at the base value, so it does not scale
    /// with it.
    /// </summary>
    public override void Spawn(int wave)
    {
        Spawned = true;
        Player = GameManager.Instance.Player;
        IsActive = true;
        CanAttack = true;
        DamageTakenText.SetActive(false);
        // MaxVal is set before CurrentValue because the CurrentValue setter clamps to the maximum.
        health.MaxVal = health.BaseValue;
        health.CurrentValue = health.MaxVal;
        health.Initialize();
        // Each spawn places the boss at (0, 10) and grows it from quarter scale to its full size.
        transform.position = new Vector3(0, 10, 0);
        StartCoroutine(Scale(new Vector3(0.25f, 0.25f), new Vector3(MaxXScale, MaxYScale)));
    }

    public override void Update()
    {
        base.Update();
        SummonTimer += Time.deltaTime;
        // The timer goes back to zero rather than dropping by 20, so one frame's overshoot is
        // lost.
        if (SummonTimer >= 20.0f)
        {
            SummonTimer = 0.0f;
            SummonCacoons();
        }
    }

    public virtual void Move()
    {
        if (IsActive == false)
        {
            return;
        }
        // The Contains check keeps the boss from being listed twice.
        if(Spawned == false && GameManager.Instance.EnemiesList.Contains(this) == false)
        {
            GameManager.Instance.EnemiesList.Add(this);
        }

        transform.position = Vector2.MoveTowards(transform.position, TravelLocation, speed * Time.deltaTime);
    }

    public override void Attack()
    {
        // The melee cooldown only counts while disarmed; once re-armed it waits, however long, for
        // the player to come within AttackRange.
        if (CanAttack == false)
        {
            AttackTimer += Time.deltaTime;
            if (AttackTimer >= AttackCooldown)
            {
                CanAttack = true;
                AttackTimer = 0.0f;
            }
        }
        if (Vector2.Distance(transform.position, Player.transform.position) < AttackRange)
        {
            if (CanAttack)
            {
                AttackAction();
                CanAttack = false;
            }
        }
        // Both volleys are checked every frame whatever the melee result, so they can fire on the
        // same frame as a melee hit.
        WebShot();
        PoisonShot();
    }

    public void WebShot()
    {
        if (WebShootCanAttack == false)
        {
            WebShootAttackTimer += Time.deltaTime;
            if (WebShootAttackTimer >= 10.0f)
            {
                WebShootCanAttack = true;
                WebShootAttackTimer = 0.0f;
            }
        }
        // The volley needs the player within 10 units; the flag drops as soon as the coroutine
        // starts, so the re-arm timer runs while shots are still going out.
        if (Vector2.Distance(transform.position, Player.transform.position) < 10f)
        {
            if (WebShootCanAttack)
            {
                StartCoroutine(WebShoot());
                WebShootCanAttack = false;
            }
        }
    }

    IEnumerator WebShoot()
    {

        Projectile projectile = GameManager.Instance.Pool.GetObject("SpiderBall").GetComponent<Projectile>();
        Vector3 dir;

        float xPos = Player.transform.position.x - this.transform.position.x;
        float yPos = Player.transform.position.y - this.transform.position.y;
        // The launch point is halfway to the player and fixed at the first shot; a queen at (0,0)
        // and a player at (4,0) give (2,0) for all three shots.
        Vector3 startOfProjectile = this.transform.position + 0.5f * new Vector3(xPos, yPos, 0);
        projectile.transform.position = startOfProjectile;
        projectile.Initialize(Player.transform.position, this);

        // second shot
        yield return new WaitForSeconds(0.4f);
        Projectile projectile2 = GameManager.Instance.Pool.GetObject("SpiderBall").GetComponent<Projectile>();
        projectile2.transform.position = startOfProjectile;
        // Aims at the player's position plus the queen-to-player vector rotated 30 degrees; a
        // queen at (0,0) and a player at (4,0) give a target of about (7.46, 2).
        dir = Quaternion.Euler(0, 0, 30) * (GameManager.Instance.Player.transform.position - transform.position);
        projectile2.Initialize(dir + Player.transform.position, this);

        // 3rd shot
        yield return new WaitForSeconds(0.4f);
        Projectile projectile3 = GameManager.Instance.Pool.GetObject("SpiderBall").GetComponent<Projectile>();
        projectile3.transform.position = startOfProjectile;
        dir = Quaternion.Euler(0, 0, -30) * (GameManager.Instance.Player.transform.position - transform.position);
        projectile3.Initialize(dir + Player.transform.position, this);

    }


    public void PoisonShot()
    {
        if (PoisonShootCanAttack == false)
        {
            PoisonShootAttackTimer += Time.deltaTime;
            if (PoisonShootAttackTimer >= 6.0f)
            {
                PoisonShootCanAttack = true;
                PoisonShootAttackTimer = 0.0f;
            }
        }
        if (Vector2.Distance(transform.position, Player.transform.position) < 10f)
        {
            if (PoisonShootCanAttack)
            {
                StartCoroutine(PoisonShoot());
                PoisonShootCanAttack = false;
            }
        }
    }

    IEnumerator PoisonShoot()
    {
        Projectile projectile = GameManager.Instance.Pool.GetObject("Needle0").GetComponent<Projectile>();
        Vector3 dir;

        float xPos = Player.transform.position.x - this.transform.position.x;
        float yPos = Player.transform.position.y - this.transform.position.y;
        // Needles launch a quarter of the way toward the player, all from the same point.
        Vector3 startOfProjectile = this.transform.position + 0.25f * new Vector3(xPos, yPos, 0);
        projectile.transform.position = startOfProjectile;
        projectile.Initialize(Player.transform.position, this);

        // second shot
        yield return new WaitForSeconds(0.4f);
        Projectile projectile2 = GameManager.Instance.Pool.GetObject("Needle0").GetComponent<Projectile>();
        projectile2.transform.position = startOfProjectile;
        dir = Quaternion.Euler(0, 0, 30) * (GameManager.Instance.Player.transform.position - transform.position);
        projectile2.Initialize(dir + Player.transform.position, this);

        // 3rd shot
        yield return new WaitForSeconds(0.4f);
        Projectile projectile3 = GameManager.Instance.Pool.GetObject("Needle0").GetComponent<Projectile>();
        projectile3.transform.position = startOfProjectile;
        dir = Quaternion.Euler(0, 0, -30) * (GameManager.Instance.Player.transform.position - transform.position);
        projectile3.Initialize(dir + Player.transform.position, this);

        yield return new WaitForSeconds(0.4f);
        Projectile projectile4 = GameManager.Instance.Pool.GetObject("Needle0").GetComponent<Projectile>();
        projectile4.transform.position = startOfProjectile;
        // Across the five needles, fired 0.4 seconds apart, the aim offsets are rotated by 0, 30,
        // -30, 15 and -15 degrees.
        dir = Quaternion.Euler(0, 0, 15) * (GameManager.Instance.Player.transform.position - transform.position);
        projectile4.Initialize(dir + Player.transform.position, this);

        yield return new WaitForSeconds(0.4f);
        Projectile projectile5 = GameManager.Instance.Pool.GetObject("Needle0").GetComponent<Projectile>();
        projectile5.transform.position = startOfProjectile;
        dir = Quaternion.Euler(0, 0, -15) * (GameManager.Instance.Player.transform.position - transform.position);
        projectile5.Initialize(dir + Player.transform.position, this);

    }

    public override void AttackAction()
    {
        Player.TakeDamage(DealDamage());
    }

    public void SummonCacoons()
    {
        Enemies Cacoon = GameManager.Instance.Pool.GetObject("Cacoon").GetComponent<Enemies>();

        Cacoon.Spawn(GlobalData.Instance.currentWave);

        // Dividing by 1.25 puts the point 80% of the way from the queen to the player.
        float xPos = (GameManager.Instance.Player.transform.position.x - this.transform.position.x) / 1.25f + this.transform.position.x;
        float yPos = (GameManager.Instance.Player.transform.position.y - this.transform.position.y) / 1.25f + this.transform.position.y;
        GameManager.Instance.EnemiesList.Add(Cacoon);
        // If that point is within 5 units of the queen, which means the player is within 6.25
        // units, the cocoon lands up to one unit from the player on each axis; a player at (10,0)
        // gives (8,0).
        if (Vector2.Distance(transform.position, new Vector3(xPos, yPos, 0)) < 5.0f)
        {

            float xOffset = Random.Range(-1f, 1f);
            float yOffset = Random.Range(-1f, 1f);

            Cacoon.transform.position = new Vector3(GameManager.Instance.Player.transform.position.x + xOffset, GameManager.Instance.Player.transform.position.y + yOffset, 0);
        }
        else
        {
            Cacoon.transform.position = new Vector3(xPos, yPos, 0);
        }
    }

    public override void Release()
    {
        IsActive = false;

        GameManager.Instance.RemoveMonster(this);

        GameManager.Instance.Pool.ReleaseObject(this.gameObject);
        // Removing the queen before the loop keeps her from being released a second time.
        GameManager.Instance.EnemiesList.Remove(this);
        for (int i = 0; i < GameManager.Instance.EnemiesList.Count; ++i)
        {
            GameManager.Instance.Pool.ReleaseObject(GameManager.Instance.EnemiesList[i].gameObject);
        }
        GameManager.Instance.EnemiesList.Clear();
        // Restores the player's health to MaxHealth plus the global HealthIncrease.
        GameManager.Instance.Player.Health = GameManager.Instance.Player.MaxHealth + GlobalData.Instance.HealthIncrease;

        GameManager.Instance.bossKilled = true;
    }

}
