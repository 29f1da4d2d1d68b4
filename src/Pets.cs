/*
 * Shared base for pets: each frame Update checks or picks a target, moves toward it or back to a
 * spot beside the player, attacks, and ticks skill cooldowns. Skill1 and Skill2 here only run the
 * cooldown timer and raise CanUseSkill. Derived pets call them first, act in the same frame if the
 * flag is true, then clear it to restart the timer. Facing is tracked in the Left, Right and Idle
 * fields and mirrored into animator parameters.
 */
using System;
using TMPro;
using UnityEngine;

public class Pets : Summons
{
    [SerializeField]
    public Animator animator;

    [SerializeField]
    public float Skill1Timer;
    [SerializeField]
    public float Skill2Timer;
    [SerializeField]
    public float Skill1Cooldown;
    [SerializeField]
    public float Skill2Cooldown;

    //Variables
    public bool CanUseSkill1;
    public bool CanUseSkill2;

    /// <summary>
    /// Skill methods run only when these are set. Start clears HasSkill2, so derived pets set it
    /// after base.Start.
    /// </summary>
    public bool HasSkill1;
    public bool HasSkill2;
    public bool Idle;
    public bool Left;
    public bool Right;
    public bool AttackLeft;
    public bool AttackRight;


    public virtual void Start()
    {
        EnemyList = Singleton<GameManager>.Instance.EnemiesList;

        // Subtracting (-1, -1, 0) places the pet one unit right of and above the player: a player
        // at (3, 2) puts it at (4, 3).
        transform.position = Player.transform.position - new Vector3(-1, -1, 0);

        HasSkill2 = false;


        CurrentSpeed = BaseSpeed;
    }

    public virtual void Update()
    {

        CheckIfTargetInAggroRange();




        Move();

        Attack();

        if (HasSkill1)
        {
            Skill1();
        }

        if (HasSkill2)
        {
            Skill2();
        }
    }

    public virtual void Move()
    {


        if (!IsActive)
        {
            return;

        }

        // An inactive target is not chased; the pet heads back to the player, offset by
        // initialSpawn, instead.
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

    public virtual void Skill1()
    {

        // During a won round the timer is frozen, not just the skill.
        if (Singleton<GameManager>.Instance.GetComponent<CombatManager>().roundWon)
        {
            return;
        }

        if (!CanUseSkill1)
        {
            Skill1Timer += Time.deltaTime;


            // Once the timer reaches the cooldown, the flag stays true until a derived skill
            // spends it, and the timer stops accumulating meanwhile.
            if (Skill1Timer >= Skill1Cooldown)
            {
                CanUseSkill1 = true;
                Skill1Timer = 0;
            }
        }


    }


    public virtual void Skill2()
    {

        if (Singleton<GameManager>.Instance.GetComponent<CombatManager>().roundWon)
        {
            return;
        }

        if (!CanUseSkill2)
        {
            Skill2Timer += Time.deltaTime;


            if (Skill2Timer >= Skill2Cooldown)
            {
                CanUseSkill2 = true;
                Skill2Timer = 0;

            }
            else { return; }
        }

        else
        {
            return;
        }



    }

    public virtual void SetTargetForSummon(GameObject target)
    {
        // Unity's GetComponent returns null when the object has no Enemies component, which leaves
        // the pet without a target.
        this.MainTarget = target.GetComponent<Enemies>();
    }

    protected virtual void OnTriggerEnter2D(Collider2D collision)
    {

    }

}
