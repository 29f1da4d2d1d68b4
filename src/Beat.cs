/*
 * Pet that supports the player: each frame it checks aggro, runs a groove passive that flags the
 * player on a timer, moves, makes melee dark-damage attacks, and fires two skills that each add a
 * timed buff to the player. Skill cooldowns are counted in the Pets base methods. The overrides
 * here call those first, then spend the ready flag.
 */
using TMPro;
using UnityEngine;

public class Beat : Pets
{
    [SerializeField]
    private float chargeDuration;
    [SerializeField]
    private float electrotempoDuration;
    [SerializeField]
    public float GrooveTimer;
    [SerializeField]
    public float GrooveCooldown;

    public override void Start()
    {
        base.Start();
        // Must come after base.Start, which resets HasSkill2 to false; the unlock flag turns the
        // second skill back on.
        if (GlobalData.Instance.BeatSkill2Unlocked)
        {
            this.HasSkill2 = true;
        }

    }




    public override void Skill1()
    {
        base.Skill1();

        if (CanUseSkill1)
        {
            // Buff length scales with the global duration multiplier, e.g. chargeDuration 4 with
            // Duration 1.5 gives 6 seconds.
            Buff buff = new ChargeBuff(Singleton<GameManager>.Instance.Player, chargeDuration * GlobalData.Instance.Duration);
            Singleton<GameManager>.Instance.Player.GetComponent<Player>().AddBuff(buff);


            // Clearing the flag makes the base Skill1 restart its cooldown timer on the next
            // frame.
            CanUseSkill1 = false;
        }
    }

    public override void Skill2()
    {
        base.Skill2();

        if (CanUseSkill2)
        {
            Buff buff = new ElectrotempoBuff(Singleton<GameManager>.Instance.Player, electrotempoDuration * GlobalData.Instance.Duration);
            Singleton<GameManager>.Instance.Player.GetComponent<Player>().AddBuff(buff);


            CanUseSkill2 = false;
        }

    }

    public override void Update()
    {
        CheckIfTargetInAggroRange();

        // The groove timer only advances while the player lacks groove. It pauses while groove is
        // set and counts up from zero again afterwards.
        if (GlobalData.Instance.BeatPassive2Unlocked && !Singleton<GameManager>.Instance.Player.groove)
        {
            GrooveTimer += Time.deltaTime;

            if (GrooveTimer >= GrooveCooldown)
            {
                Debug.Log("applying groove");
                Singleton<GameManager>.Instance.Player.groove = true;
                GrooveTimer = 0;
            }
        }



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

    public virtual void Attack()
    {

        if (Singleton<GameManager>.Instance.GetComponent<CombatManager>().roundWon)
        {
            return;
        }
        // When the cooldown completes this frame, execution falls through, so the attack can land
        // immediately instead of a frame later.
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
                // Animator names are mirrored from the field: Right drives AttackLeft, matching
                // how Move sets the Left parameter when Right is true.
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


                if (!MainTarget.Alive)
                {
                    MainTarget = null;
                }


            }




        }
    }



    public override void UpdateDamageStat(int damage)
    {
        Singleton<GameManager>.Instance.StatManager.GetComponent<StatManager>().AddDamage(damage, (int)StatManager.DamageType.Beat);
    }

}
