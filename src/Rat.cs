/*
 * Runs a fleeing enemy that each frame moves directly away from the player and escapes by
 * releasing itself after 10 seconds. Killing it instead flags a special chest on the CombatManager
 * and drops a loot box.
 */
using UnityEngine;

public class Rat : Enemies
{
    public float EscapeTimer = 0.0f;

    public override void Update()
    {
        // This Update only advances the escape timer and moves; it does not call the base Update.
        EscapeTimer += Time.deltaTime;
        if(EscapeTimer >= 10f)
        {
            EscapeTimer = 0f;
            Release();
            IsActive = false;
        }
        Move();
    }
    public override void Move()
    {
        if (!IsActive)
        {
            return;
        }

        // Target is a point beyond the rat along the player-to-rat vector, so it heads away from
        // the player.
        this.TravelLocation = this.transform.position + (this.transform.position - Player.transform.position);

        // A rat at (2,0) with the player at (0,0) targets (4,0) and covers at most speed times the
        // frame time.
        transform.position = Vector2.MoveTowards(transform.position, TravelLocation, speed * Time.deltaTime);
    }

    public override void TakeDamage(float damage, GameManager.CommonEffectsIndex damageType = GameManager.CommonEffectsIndex.None)
    {
        // The IsActive guard keeps a released rat from taking more damage or dropping loot twice.
        if (IsActive)
        {
            base.TakeDamage(damage, damageType);
            if(health.CurrentValue <= 0)
            {
                GameManager.Instance.gameObject.GetComponent<CombatManager>().specialChest = true;
                DropItem();
                EscapeTimer = 0f;
                Release();
                IsActive = false;
            }
            health.UpdateHealth();
        }
    }

    public override void DropItem()
    {
        GameObject item = GameManager.Instance.Pool.GetObject("LootBox");
        Pickups pickup = item.GetComponent<Pickups>();

        pickup.Drop(this.transform.position);
    }
}
