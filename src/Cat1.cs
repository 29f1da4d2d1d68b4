/*
 * Luna pet that follows the shared Pets movement and melee pattern, recording its damage under the
 * Luna stat and tagging hits with the Luna damage effect. Target selection and the aggro check
 * defer to the base, but the aggro check's result is discarded. Move and Attack repeat the base
 * movement and the same cooldown-then-strike logic used by the other melee pets.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Cat1 : Pets
{

    public override void ChooseClosestTarget()
    {
        base.ChooseClosestTarget();

    }

    public override bool CheckIfTargetInAggroRange()
    {
        // The base check still runs, but false is always returned; Pets.Update does not read the
        // value, so this only matters to other callers.
        base.CheckIfTargetInAggroRange();
        return false;
    }

    public override void UpdateDamageStat(int damage)
    {
        Singleton<GameManager>.Instance.StatManager.GetComponent<StatManager>().AddDamage(damage, (int)StatManager.DamageType.Luna);
    }


    public override GameManager.CommonEffectsIndex getDamageType()
    {
        return GameManager.CommonEffectsIndex.LunaDamage;
    }


    /// <summary>
    /// Walks toward an active target until it is in attack range, otherwise returns to the player's
    /// position plus initialSpawn. It then updates facing from the offset to whichever point it is
    /// tracking.
    /// </summary>
    public override void Move()
    {


        if (!IsActive)
        {
            return;

        }

        if (MainTarget != null && MainTarget.IsActive)
        {
            if (!CheckIfTargetInAttackRange())
            {
                transform.position = Vector2.MoveTowards(transform.position, MainTarget.transform.position, CurrentSpeed * Time.deltaTime);
            }
            else
            {
                //attacking

            }
        }
        else
        {
            transform.position = Vector2.MoveTowards(transform.position, Player.transform.position + new Vector3(initialSpawn.x, initialSpawn.y, 0), CurrentSpeed * Time.deltaTime);
        }







        float x;
        float y;



        // Facing uses the target whenever one is set, even an inactive one that Move did not walk
        // toward.
        if (MainTarget != null)
        {
            x = transform.position.x - MainTarget.transform.position.x;
            y = transform.position.y - MainTarget.transform.position.y;
        }
        else
        {
            x = transform.position.x - (Player.transform.position.x + initialSpawn.x);
            y = transform.position.y - (Player.transform.position.y + initialSpawn.y);
        }
        // Within 0.01 on both axes counts as arrived: an offset of (0.005, 0.003) sets Idle, while
        // (0.5, 0) selects the Right branch.
        if (Math.Abs(x) < 0.01 && Math.Abs(y) < 0.01)
        {
            Idle = true;
            Right = false;
            Left = false;
            animator.SetBool("Idle", true);
            animator.SetBool("Left", false);
            animator.SetBool("Right", false);

        }
        else if (x > 0 && !Right)
        {
            // x greater than zero means the pet sits right of its goal. The !Right guard makes the
            // animator flags change only once per direction switch.
            Right = true;
            Left = false;
            animator.SetBool("Left", true);
            animator.SetBool("Right", false);
            animator.SetBool("Idle", false);

        }
        else if (x < 0 && !Left)
        {
            Left = true;
            Right = false;
            animator.SetBool("Right", true);
            animator.SetBool("Left", false);
            animator.SetBool("Idle", false);

        }

    }

    public override void Attack()
    {

        if (Singleton<GameManager>.Instance.GetComponent<CombatManager>().roundWon)
        {
            return;
        }


        // A completed cooldown falls through, so the strike happens in the same frame.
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




        if (MainTarget != null && MainTarget.Alive)
        {


            if (Vector2.Distance(transform.position, MainTarget.transform.position) < attackRange)
            {
                int damage = DealDamage((int)GameManager.DamageType.Dark);

                MainTarget.TakeDamageMinion(damage, getDamageType());

                CanAttack = false;
                if (Right)
                {
                    animator.SetBool("AttackLeft", true);
                    animator.SetBool("AttackRight", false);
                }
                else
                {
                    animator.SetBool("AttackRight", true);
                    animator.SetBool("AttackLeft", false);
                }


                // Checked after the hit, so a target killed by it is dropped and a new one can be
                // chosen.
                if (!MainTarget.Alive)
                {
                    MainTarget = null;
                }

            }




        }
    }




}
