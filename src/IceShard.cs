/*
 * An ice shard shared by several spells. Each Initialize overload sets a destination and one of
 * three source flags, and the flags choose which effect index a hit reports. On a hit the shard
 * deals damage and may add Chill and Vaporize. It then either releases itself or, with
 * IceShardRune2, picks one new destination, which is a nearby enemy or a random point.
 * moveToLocation flies the shard to its location and releases it on arrival.
 */
using System.Collections.Generic;
using UnityEngine;

public class IceShard : Projectile
{
    /// <summary>
    /// The first enemy hit while the rune is active. Once it is set, the single redirect has been
    /// used.
    /// </summary>
    public Enemies orignalEnemy;
    /// <summary>
    /// On a redirect this field is assigned the GameManager's own list, not a copy.
    /// </summary>
    public List<Enemies> EnemiesList = new List<Enemies>();
    /// <summary>
    /// Set when a nearby enemy was found. Nothing in this class clears it.
    /// </summary>
    public bool newTarget;
    /// <summary>
    /// Each overload leaves at most one of these flags true. When all are false, hits report ray of
    /// frost damage.
    /// </summary>
    bool FrostArmorDamage;
    public bool IcePrisonDamage;
    bool FrostyDamage;

    public void Initialize(Player player, int index)
    {
        Player = player;
        // The player's position is read once, so the spawn point does not follow the player's
        // later movement.
        var playerX = player.transform.position.x;
        var playerY = player.transform.position.y;

        // Eight spawn points around the player. Indexes outside 0-7 leave location unchanged.
        switch (index)
        {
            case 0: location = new Vector3(playerX, playerY + 9, 0); break;
            case 1: location = new Vector3(playerX + 9, playerY, 0); break;
            case 2: location = new Vector3(playerX + 10.5f, playerY + 9, 0); break;
            case 3: location = new Vector3(playerX, playerY - 9, 0); break;
            case 4: location = new Vector3(playerX - 9, playerY, 0); break;
            case 5: location = new Vector3(playerX - 10.5f, playerY - 10.5f, 0); break;
            case 6: location = new Vector3(playerX - 9, playerY + 10.5f, 0); break;
            case 7: location = new Vector3(playerX + 9, playerY - 10.5f, 0); break;
        }
        FrostArmorDamage = true;
        IcePrisonDamage = false;
        FrostyDamage = false;
    }
    /// <summary>
    /// The same eight offsets around an arbitrary point, tagged as Frosty damage. Player is not set
    /// here.
    /// </summary>
    public void Initialize(Vector3 loc, int index)
    {
        var locationX = loc.x;
        var locationY = loc.y;

        switch (index)
        {
            case 0: location = new Vector3(locationX, locationY + 9, 0); break;
            case 1: location = new Vector3(locationX + 9, locationY, 0); break;
            case 2: location = new Vector3(locationX + 10.5f, locationY + 9, 0); break;
            case 3: location = new Vector3(locationX, locationY - 9, 0); break;
            case 4: location = new Vector3(locationX - 9, locationY, 0); break;
            case 5: location = new Vector3(locationX - 10.5f, locationY - 10.5f, 0); break;
            case 6: location = new Vector3(locationX - 9, locationY + 10.5f, 0); break;
            case 7: location = new Vector3(locationX + 9, locationY - 10.5f, 0); break;
        }
        FrostArmorDamage = false;
        IcePrisonDamage = false;
        FrostyDamage = true;
    }


    public override void Initialize(Vector3 mouseTarget, Player player)
    {
        SetScale();
        Player = player;

        var xDiff = mouseTarget.x - player.transform.position.x;
        var yDiff = mouseTarget.y - player.transform.position.y;

        // The destination overshoots past the cursor. With the player at (0,0) and the cursor at
        // (2,0), the location is (2,0) + 1.5·(2,0) = (5,0).
        location = mouseTarget + (1.5f * new Vector3(xDiff, yDiff, 0));
        FrostArmorDamage = false;
        IcePrisonDamage = false;
        FrostyDamage = false;
    }


    /// <summary>
    /// summonLocation is not read. The shard flies straight to the enemy's position.
    /// </summary>
    public void Initialize(Vector3 enemyTarget, Vector3 summonLocation)
    {
        SetScale();
        location = enemyTarget;
        FrostArmorDamage = false;
        IcePrisonDamage = false;
        FrostyDamage = true;
    }

    /// <summary>
    /// The same eight offsets as the first overload, tagged as ice prison damage.
    /// </summary>
    public void InitializePrison(Player player, int index)
    {
        Player = player;
        var playerX = player.transform.position.x;
        var playerY = player.transform.position.y;

        switch (index)
        {
            case 0: location = new Vector3(playerX, playerY + 9, 0); break;
            case 1: location = new Vector3(playerX + 9, playerY, 0); break;
            case 2: location = new Vector3(playerX + 10.5f, playerY + 9, 0); break;
            case 3: location = new Vector3(playerX, playerY - 9, 0); break;
            case 4: location = new Vector3(playerX - 9, playerY, 0); break;
            case 5: location = new Vector3(playerX - 10.5f, playerY - 10.5f, 0); break;
            case 6: location = new Vector3(playerX - 9, playerY + 10.5f, 0); break;
            case 7: location = new Vector3(playerX + 9, playerY - 10.5f, 0); break;
        }
        IcePrisonDamage = true;
        FrostArmorDamage = false;
        FrostyDamage = false;
    }
    

    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        Enemies enemy = GetEnemy(collision);
        if (enemy == null)
        {
            return;
        }

        // The flags are checked in this order, and the first true one picks the effect.
        if (FrostArmorDamage)
        {
            enemy.TakeDamage(GetDamageCalculation(), GameManager.CommonEffectsIndex.frostArmorDamage);
        }
        else if (IcePrisonDamage)
        {
            enemy.TakeDamage(GetDamageCalculation(), GameManager.CommonEffectsIndex.icePrisonDamage);
        }
        else if (FrostyDamage)
        {
            enemy.TakeDamage(GetDamageCalculation(),GameManager.CommonEffectsIndex.FrostyDamage);
        }
        else
        {
            enemy.TakeDamage(GetDamageCalculation(), GameManager.CommonEffectsIndex.rayOfFrostDamage);
        }


        // Integer Range(0,100) yields 0 to 99. The <= 5 test passes on six of those values, a 6%
        // chance.
        if (Random.Range(0, 100) <= 5)
        {
            // Chill is added only when the enemy lacks a chill at 1 stack; a Burn enemy newly
            // chilled gets Vaporize for 2 seconds times Duration. An existing Vaporize is fed
            // below, once a hit.
            if (!enemy.CheckForDebuffStacks("Chill", 1))
            {
                var chill = new ChillDebuff(enemy, 3f * GlobalData.Instance.Duration, 1);
                enemy.GetComponent<Enemies>().AddDebuff(chill);

                if (GlobalData.Instance.VaporizeRune > 0 && !enemy.CheckForDebuff("Vaporize") && enemy.CheckForDebuff("Burn"))
                {
                    Debuff vaporize = new VaporizeDebuff(enemy, 2f * GlobalData.Instance.Duration, GetDamageCalculation() * .2f);
                    enemy.GetComponent<Enemies>().AddDebuff(vaporize);
                }
            }
            
        }

        // Runs on every hit. An existing Vaporize is fed 20% of the damage; otherwise, Burn
        // together with Chill starts a new Vaporize. Damage 50 feeds 10.
        if (GlobalData.Instance.VaporizeRune > 0 && enemy.CheckForDebuff("Vaporize"))
        {
            enemy.CheckForDebuffDamage("Vaporize", (int)(GetDamageCalculation() * .2f));
        }
        else if (GlobalData.Instance.VaporizeRune > 0 && enemy.CheckForDebuff("Burn") && enemy.CheckForDebuff("Chill"))
        {
            Debuff vaporize = new VaporizeDebuff(enemy, 2f * GlobalData.Instance.Duration, GetDamageCalculation() * .2f);
            enemy.GetComponent<Enemies>().AddDebuff(vaporize);
        }

        // Without the rune, a shard is released on its first hit. With the rune it is never
        // released on a hit, only on arrival in moveToLocation.
        if (GlobalData.Instance.IceShardRune2)
        {
            // Only the first hit redirects the shard. Later hits deal damage and the shard keeps
            // flying.
            if (orignalEnemy == null)
            {
                orignalEnemy = enemy;
                EnemiesList = GameManager.Instance.EnemiesList;
                // Enemy is overwritten on each match, so the last enemy in list order within 4
                // units is chosen, not the closest one.
                for (int i = 0; i < EnemiesList.Count; i++)
                {
                    if (enemy != EnemiesList[i] && (Vector2.Distance(transform.position, EnemiesList[i].transform.position) < 4))
                    {
                        Enemy = EnemiesList[i];
                        newTarget = true;
                    }
                }
                int chance = Random.Range(0, 100);
                // Even when a nearby enemy exists, only a roll of 0 to 32 (33 of 100) aims at it.
                // Any other roll picks a random point.
                if (newTarget == true && chance < 33)
                {
                    location = Enemy.transform.position;
                }
                else
                {
                    // Integer Range(-7,7) gives offsets from -7 to 6.
                    var tempX = Random.Range(-7, 7) + transform.position.x;
                    var tempY = Random.Range(-7, 7) + transform.position.y;
                    location = new Vector2(tempX, tempY);
                }
            }
        }
        else
        {
            ReleaseProjectile();
        }
    }
    public override void moveToLocation()
    {
        // Exact position equality works because MoveTowards lands exactly on the target once
        // within one step. The release resets elapsed for the shard's next use.
        if (this.transform.position == this.location)
        {
            ReleaseProjectile();
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, location, Time.deltaTime * ProjectileSpeed);
        float angle;
        var tempLocation = location - transform.position;
        angle = Mathf.Atan2(tempLocation.y, tempLocation.x) * Mathf.Rad2Deg;
        // Subtracting 90 degrees turns the sprite's up axis toward the direction of travel.
        transform.rotation = Quaternion.AngleAxis(angle - 90, Vector3.forward);
    }

}
