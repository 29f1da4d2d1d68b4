/*
 * A larger spider enemy that adds a charge to the base enemy behaviour. Every five seconds or
 * more, while the player is within 6.5 units, Update records the player's position. Move then
 * dashes toward that fixed point until it is within 0.25 units.
 */
using UnityEngine;

public class BigSpider : Enemies
{

    public float SpecialAttackTimer;
    public bool charging = false;
    
    private Vector3 chargeLocation;

    // Start is called before the first frame update
    public override void Start()
    {
        base.Start();
        SpecialAttackTimer = 0;
    }
    
    public override void Spawn(int wave)
    {
        base.Spawn(wave);
        // Clearing the timer and the charging flag means a spider spawned again for a new wave
        // starts with no charge pending.
        SpecialAttackTimer = 0;
        charging = false;
    }

    public override void AttackAction()
    {
        Player.TakeDamage(DealDamage(), this);
    }
    
   public override void Update()
   {
       base.Update();
       SpecialAttackTimer += Time.deltaTime;
       if (SpecialAttackTimer >= 5f && Vector2.Distance(transform.position, Player.transform.position) < 6.5)
       {
           SpecialAttackTimer = 0;
           ChargeAttack();
       }
   }

   public override void Move()
   {
       base.Move();
       if (charging)
       {
           // A charge moves 4.5 times normal speed, so speed 2 gives 9 units per second.
           var SpecialSpeed = speed * 4.5f;
           transform.position = Vector2.MoveTowards(transform.position, chargeLocation, SpecialSpeed * Time.deltaTime);
       }
       if (Vector2.Distance(transform.position, chargeLocation) < .25)
       {
           charging = false;
       }
   }

   public void ChargeAttack()
   {
       chargeLocation = Player.transform.position;
       charging = true;
   }
}
