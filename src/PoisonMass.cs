/*
 * Runs a summoned poison mass that fires a ring of eight PoisonNova projectiles on spawn and again
 * on a cooldown, then returns itself to the object pool. Initialize resets the timers and fires
 * the first burst. Update advances the lifetime and calls Attack each frame, and Attack calls
 * Shoot when the cooldown runs out. The mass is released once duration reaches 6 × Duration
 * seconds.
 */
using UnityEngine;

public class PoisonMass : Summons
{
    /// <summary>
    /// This must run after the mass is taken from the pool, since duration and AttackTimer
    /// otherwise keep their values from the previous use; CanAttack is not reset here.
    /// </summary>
    public void Initialize()
    {
        duration = 0f;
        elapsed = 0f;
        AttackTimer = 0f;
        Shoot();
    }
    public void Update()
    {
        elapsed += Time.deltaTime;
        duration += Time.deltaTime;
        Attack();
        if (duration >= 6 * GlobalData.Instance.Duration)
        {
            Singleton<GameManager>.Instance.Pool.ReleaseObject(this.gameObject);
        }
    }
    /// <summary>
    /// Each nova starts at a fixed offset from the mass, copies its Damage and gets an index from 0
    /// to 7. Initialize(Player, index) then aims it at one of eight points around the player's
    /// position, not the mass's.
    /// </summary>
    public void Shoot()
    {
        GameObject obj1 = Singleton<GameManager>.Instance.Pool.GetObject("PoisonNova");
        PoisonNova poisonNova1 = obj1.GetComponent<PoisonNova>();
        poisonNova1.damage = Damage;
        poisonNova1.transform.position = this.transform.position + new Vector3(1, 1, 0);
        poisonNova1.Initialize(Singleton<GameManager>.Instance.Player, 0);
        GameObject obj2 = Singleton<GameManager>.Instance.Pool.GetObject("PoisonNova");
        PoisonNova poisonNova2 = obj2.GetComponent<PoisonNova>();
        poisonNova2.damage = this.Damage;
        poisonNova2.transform.position = this.transform.position + new Vector3(1, -1, 0);
        poisonNova2.Initialize(Singleton<GameManager>.Instance.Player, 1);
        GameObject obj3 = Singleton<GameManager>.Instance.Pool.GetObject("PoisonNova");
        PoisonNova poisonNova3 = obj3.GetComponent<PoisonNova>();
        poisonNova3.damage = this.Damage;
        poisonNova3.transform.position = this.transform.position + new Vector3(1.5f, 0, 0);
        poisonNova3.Initialize(Singleton<GameManager>.Instance.Player, 2);
        GameObject obj4 = Singleton<GameManager>.Instance.Pool.GetObject("PoisonNova");
        PoisonNova poisonNova4 = obj4.GetComponent<PoisonNova>();
        poisonNova4.damage = this.Damage;
        poisonNova4.transform.position = this.transform.position + new Vector3(-1, -1, 0);
        poisonNova4.Initialize(Singleton<GameManager>.Instance.Player, 3);
        GameObject obj5 = Singleton<GameManager>.Instance.Pool.GetObject("PoisonNova");
        PoisonNova poisonNova5 = obj5.GetComponent<PoisonNova>();
        poisonNova5.damage = this.Damage;
        poisonNova5.transform.position = this.transform.position + new Vector3(-1, 1, 0);
        poisonNova5.Initialize(Singleton<GameManager>.Instance.Player, 4);
        GameObject obj6 = Singleton<GameManager>.Instance.Pool.GetObject("PoisonNova");
        PoisonNova poisonNova6 = obj6.GetComponent<PoisonNova>();
        poisonNova6.damage = this.Damage;
        poisonNova6.transform.position = this.transform.position + new Vector3(-1.5f, 0, 0);
        poisonNova6.Initialize(Singleton<GameManager>.Instance.Player, 5);
        GameObject obj7 = Singleton<GameManager>.Instance.Pool.GetObject("PoisonNova");
        PoisonNova poisonNova7 = obj7.GetComponent<PoisonNova>();
        poisonNova7.damage = this.Damage;
        poisonNova7.transform.position = this.transform.position + new Vector3(0, 1.5f, 0);
        poisonNova7.Initialize(Singleton<GameManager>.Instance.Player, 6);
        GameObject obj8 = Singleton<GameManager>.Instance.Pool.GetObject("PoisonNova");
        PoisonNova poisonNova8 = obj8.GetComponent<PoisonNova>();
        poisonNova8.damage = this.Damage;
        poisonNova8.transform.position = this.transform.position + new Vector3(0, -1.5f, 0);
        poisonNova8.Initialize(Singleton<GameManager>.Instance.Player, 7);
    }

    public override void Attack()
    {
        // CanAttack is only true within a single call. When it is false the timer runs, and once
        // the timer reaches AttackCooldown × AttackSpeed, Shoot fires and execution falls through
        // to set CanAttack false again. With AttackCooldown 2 and AttackSpeed 2 a burst fires
        // every 4 seconds, so a larger AttackSpeed lengthens the wait.
        if (!CanAttack)
        {
            AttackTimer += Time.deltaTime;

            if (AttackTimer >= AttackCooldown * GlobalData.Instance.AttackSpeed)
            {
                Shoot();
                CanAttack = true;
                AttackTimer = 0;
            }else
            {
                return;
            }
        }
        // This line is reached right after a shot, or on the first call if CanAttack starts true,
        // which only starts the cooldown without shooting.
        CanAttack = false;
    }
}
