/*
 * A summon that keeps one enemy as its target and walks toward it while outside aggro range.
 * Within attack range it fires pooled poison balls at the target on a cooldown. It returns to the
 * pool after 5 times Duration seconds. When it has no target, it asks ChooseClosestTarget for one.
 */
using UnityEngine;

public class OozeSpitter : Summons
{
    bool inRange;

    public void Initialize(Enemies enemy, Player player)
    {
        Player = player;
        MainTarget = enemy;
        duration = 0;
    }
    public void Update()
    {
        elapsed += Time.deltaTime;
        duration += Time.deltaTime;
        // Aggro range decides whether the summon moves below. Firing uses attackRange separately.
        inRange = CheckIfTargetInAggroRange();
        Attack();

        // The lifetime is 5 times Duration seconds, counted from Initialize.
        if (duration >= 5 * GlobalData.Instance.Duration)
        {
           
            Singleton<GameManager>.Instance.Pool.ReleaseObject(this.gameObject);
        }
        if (!inRange)
        {
            moveToEnemy();
        }
    }

    public void moveToEnemy()
    {
        if (MainTarget != null)
        {
            // Moves at 3 units per second.
            transform.position = Vector2.MoveTowards(transform.position, MainTarget.transform.position, Time.deltaTime * 3);
        }
    }

    public void Shoot()
    {
        var tempBall = Singleton<GameManager>.Instance.Pool.GetObject("PoisonBall").GetComponent<PoisonBall>();
        tempBall.damage = Damage;
        tempBall.transform.position = transform.position;
    }

    public override bool CheckIfTargetInAggroRange()
    {
        if (MainTarget != null)
        {
            if (Vector2.Distance(transform.position, MainTarget.transform.position) < aggroRange)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            // Returns false, so Update moves toward any target that was just chosen.
            ChooseClosestTarget();
            return false;
        }
    }
    public override void Attack()
    {
        if (!CanAttack)
        {
            AttackTimer += Time.deltaTime;
            // The cooldown is multiplied by AttackSpeed here. A cooldown of 1 with an AttackSpeed
            // of 1.5 waits 1.5 seconds.
            if (AttackTimer >= AttackCooldown * GlobalData.Instance.AttackSpeed)
            {
                CanAttack = true;
                AttackTimer = 0;
            }
            else
            {
                return;
            }
        }

        if (MainTarget != null && Vector2.Distance(transform.position, MainTarget.transform.position) < attackRange)
        {
            var tempBall = Singleton<GameManager>.Instance.Pool.GetObject("PoisonBall").GetComponent<PoisonBall>();
            tempBall.Initialize(MainTarget.transform.position);
            tempBall.transform.position = transform.position;
            Debug.Log("position " + tempBall.transform.position.ToString());
            tempBall.damage = Damage;
            CanAttack = false;
            // After a shot, a dead target is dropped so that a new one is chosen.
            if (!MainTarget.Alive)
            {
                MainTarget = null;
            }
        }
    }
}
