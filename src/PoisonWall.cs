/*
 * Sends a poison wall outward from the player, rotated to follow its path, hitting each enemy it
 * passes and marking it with push. Initialize aims the wall. Update moves it and releases it after
 * duration × AttackSpeed seconds, first clearing push on every listed enemy.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PoisonWall : Projectile
{
    public List<Enemies> EnemiesList = new List<Enemies>();
    public override void Initialize(Vector3 spawnLocation, Player player)
    {
        elapsed = 0;
        EnemiesList.Clear();
        this.Player = player;
        float x = spawnLocation.x - player.transform.position.x;
        float y = spawnLocation.y - player.transform.position.y;

        // The destination extends the player-to-spawn offset six times past the spawn point; a
        // player at (0, 0) and a spawn at (1, 0) give (7, 0, 0).
        location = spawnLocation + 6 * new Vector3(x,y, 0);
    }
    
    public override void Update()
    {
        elapsed += UnityEngine.Time.deltaTime;
        // Lifetime here scales with AttackSpeed, not with Duration as in the other poison
        // projectiles.
        if (elapsed >= duration * GlobalData.Instance.AttackSpeed)
        {
            elapsed = 0;
            RemoveEnemies();
            ReleaseProjectile();
            return;
        }
        moveToLocation();
    }
    public override int GetDamageCalculation()
    {
        return this.damage;
    }
    public override void moveToLocation()
    {
        this.transform.position = Vector3.MoveTowards(this.transform.position, location, UnityEngine.Time.deltaTime * this.ProjectileSpeed);
        float angle;
        Vector2 difference = (Vector2)location - (Vector2)this.transform.position;
        // The rotation is the angle of the remaining path plus 90 degrees. Once the wall arrives
        // the difference is zero, Atan2(0, 0) gives 0, and the rotation becomes 90 degrees.
        angle = Mathf.Atan2(y: difference.y, x: difference.x) * Mathf.Rad2Deg;
        this.transform.rotation = Quaternion.AngleAxis(angle + 90, Vector3.forward);
    }
    private void AddInList(Enemies enemy)
    {
        if (!EnemiesList.Contains(enemy))
        {
            enemy.GetComponent<Enemies>().push = true;
            // PushLocation is the wall's destination, not its current position as the tornado
            // uses.
            enemy.GetComponent<Enemies>().PushLocation = this.location;
            EnemiesList.Add(enemy);

        }
    }

    public void RemoveEnemies()
    {
        foreach (Enemies enemy in EnemiesList)
        {
            enemy.GetComponent<Enemies>().push = false;
        }
    }
    protected override void OnTriggerEnter2D(UnityEngine.Collider2D collision)
    {
        Enemies enemy = GetEnemy(collision);
        if (enemy == null)
        {
            return;
        }
        if (enemy != null)
        {
            AddInList(enemy);
        }

        // Damage is dealt on every entry, including re-entries, while push is set only on the
        // first; the wall is not released on contact.
        enemy.TakeDamage(GetDamageCalculation(), GameManager.CommonEffectsIndex.poisonNovaDamage);

        if (!enemy.CheckForDebuffDamage("Poison", damage))
        {
            Debuff PoisonDebuff = new PoisonDebuff(enemy, time: 8, DamageTimer: 1, damage);
            enemy.GetComponent<Enemies>().AddDebuff(PoisonDebuff);
        }
        if (GlobalData.Instance.FrostFeverRune > 0)
        {
            if (!enemy.CheckForDebuff("FrostFever"))
            {
                Debuff FFDebuff = new FrostFeverDebuff(enemy, 4 * (1 + GlobalData.Instance.Duration));
                enemy.GetComponent<Enemies>().AddDebuff(FFDebuff);
            }
        }
        if (GlobalData.Instance.BoilingBloodRune > 0)
        {
            if (!enemy.CheckForDebuffDamage("BoilingBlood", damage))
            {
                Debuff BoilingDebuff = new BoilingBloodDebuff(enemy, 5 * (1 + GlobalData.Instance.Duration), 1, damage);
                enemy.GetComponent<Enemies>().AddDebuff(BoilingDebuff);
            }
        }

    }
}
