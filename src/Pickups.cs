/*
 * Handles a pooled pickup. After Drop places it, it stays still until GetAbsorbed is set, then
 * flies toward the player; touching the player applies the effect chosen by pickupType and returns
 * the pickup to the pool.
 */
using UnityEngine;
using TMPro;

public class Pickups : MonoBehaviour
{

    /// <summary>
    /// Besides types 1 and 2, type 3 adds 10 Money and type 4 counts one extra loot. Any other
    /// value does nothing but still releases the pickup.
    /// </summary>
    [SerializeField] public int pickupType; // 1 = Mana and 2 = NekoWaffer
    public bool GetAbsorbed;

    private float speed;

    /// <summary>
    /// Called each time a pooled pickup is reused: it resets the speed and the absorb flag and
    /// registers the pickup with CombatManager again.
    /// </summary>
    public void Drop(Vector3 position)
    {
        transform.position = position;
        GetAbsorbed = false;
        Singleton<GameManager>.Instance.GetComponent<CombatManager>().PickupList.Add(this);
        speed = 6;
    }

    public void Update()
    {
        if (GetAbsorbed)
        {
            Move();
        }
    }

    public virtual void Move()
    {
        // Speed grows by 0.02 per frame, not per second, so higher frame rates make it accelerate
        // sooner. MoveTowards never overshoots the player.
        speed += 0.02f;
        transform.position = Vector2.MoveTowards(transform.position, Singleton<GameManager>.Instance.Player.transform.position, speed * Time.deltaTime);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            if (pickupType == 1)
            {
                // Example: ManaRegen 25 gives 25 / 5 + 10 = 15 mana, which is then clamped to
                // MaxMana.
                Singleton<GameManager>.Instance.Player.Mana += (GlobalData.Instance.ManaRegen / 5) + 10;
                if (Singleton<GameManager>.Instance.Player.Mana > Singleton<GameManager>.Instance.Player.MaxMana)
                {
                    Singleton<GameManager>.Instance.Player.Mana = Singleton<GameManager>.Instance.Player.MaxMana; //Set mana to max
                }
            }
            if (pickupType == 2)
            {
                Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfNekoWaffers++;
                // The count is clamped to MaxNumberOfNekoWaffers, and the slot text shows it as
                // count / cap, for example 3 / 5.
                if (Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfNekoWaffers > GlobalData.Instance.MaxNumberOfNekoWaffers)
                {
                    Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfNekoWaffers = GlobalData.Instance.MaxNumberOfNekoWaffers;
                }
                Singleton<GameManager>.Instance.GetComponent<CombatManager>().NekoWafferSlots.GetComponentInChildren<TextMeshProUGUI>().text = Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfNekoWaffers.ToString() + " / " + GlobalData.Instance.MaxNumberOfNekoWaffers.ToString(); //Update the Neko Waffer count

            }
            if (pickupType == 3)
            {
				GlobalData.Instance.Money = GlobalData.Instance.Money + 10;
            }
            if (pickupType == 4)
            {
                Singleton<GameManager>.Instance.GetComponent<CombatManager>().numberOfExtraLoot++;
            }
            Release();
        }
    }

    public void Release()
    {
        // Release only deactivates the object; it stays in the pool and comes back through
        // GetObject and then Drop.
        Singleton<GameManager>.Instance.Pool.ReleaseObject(this.gameObject);
    }

}
