/*
 * Temporary ghost pet that returns itself to the pool after its lifetime and chases targets. Each
 * melee hit has a 25% chance to apply a drain life debuff.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Ghost : Pets
{

    public void Update()
    {
        elapsed += Time.deltaTime;

        // Lifetime grows with the global duration bonus: duration 10 with Duration 0.5 lasts 15
        // seconds.
        if (elapsed >= duration * (1 + GlobalData.Instance.Duration))
        {
            Singleton<GameManager>.Instance.Pool.ReleaseObject(this.gameObject);
        }

        if (MainTarget != null && !MainTarget.Alive)
        {
            MainTarget = null;
        }

        Move();
        CheckIfTargetInAggroRange();
        Attack();
    }

    public override void Attack()
    {
        if (!CanAttack)
        {

            AttackTimer += Time.deltaTime;


            if (AttackTimer >= AttackCooldown)
            {
                CanAttack = true;
                AttackTimer = 0;
            }
            else { return; }


        }

        if (MainTarget == null)
        {

            return;
        }

        if (Vector2.Distance(transform.position, MainTarget.transform.position) < attackRange)
        {

            MainTarget.TakeDamageMinion(DealDamage((int)GameManager.DamageType.Dark), GameManager.CommonEffectsIndex.GhostDamage);
            CanAttack = false;


            // Rechecked after the damage call, before the debuff roll touches the target.
            if (MainTarget == null)
            {
                return;
            }

            // Random.Range with ints excludes the upper bound, so values 0 to 99 give 25 hits out
            // of 100.
            int proChance = UnityEngine.Random.Range(0, 100);
            if (proChance < 25)
            {
                Debug.Log("Ghost proced drainlife chance " + proChance);
                Debuff debuff = new DrainLifeDebuff(MainTarget, 5, 1, Damage, 3);
                MainTarget.GetComponent<Enemies>().AddDebuff(debuff);
            }

            if (!MainTarget.Alive)
            {
                MainTarget = null;
            }
        }
    }

    public override void ChooseClosestTarget()
    {
        base.ChooseClosestTarget();

    }

    public override bool CheckIfTargetInAggroRange()
    {
        base.CheckIfTargetInAggroRange();
        // The base check still runs for its side effects; the returned value is always false.
        return false;
    }

    public override GameManager.CommonEffectsIndex getDamageType()
    {
        return GameManager.CommonEffectsIndex.GhostDamage;
    }
}
