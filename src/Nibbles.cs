/*
 * Runs a dark-damage pet whose abilities mostly support the player. Skill1 grants a vampirism
 * buff, Skill2 adds a capped shield, and Attack can heal the player and apply a ShadowScar debuff
 * before each hit. Every heal and shield is clamped against the player's MaxHealth.
 * HandleEnemyDeath adds a further heal when Attack leaves its target dead. GlobalData unlock flags
 * and the ShadowScarRune level decide which of these effects apply.
 */
using System.Resources;
using UnityEngine;
using UnityEngine.UI;

public class Nibbles : Pets
{

    public override void Start()
    {
        // base.Start runs before the global unlock turns on HasSkill2.
        base.Start();
        if (GlobalData.Instance.NibblesSkill2Unlocked)
        {
            HasSkill2 = true;
        }
    }

    public override void UpdateDamageStat(int damage)
    {
        GameManager.Instance.StatManager.GetComponent<StatManager>().AddDamage(damage, (int)StatManager.DamageType.Nibbles);

    }

    public override void Skill1()
    {
        base.Skill1();
        if (CanUseSkill1)
        {
            // The buff lasts 8 * Duration seconds, e.g. Duration 1.5 gives 12.
            Buff vampirism = new VampirismBuff(GameManager.Instance.Player, 8.0f * GlobalData.Instance.Duration);
            GameManager.Instance.Player.GetComponent<Player>().AddBuff(vampirism);
            CanUseSkill1 = false;
        }

    }

    public override void Skill2()
    {
        base.Skill2();
        if (CanUseSkill2)
        {
            // Adds 5 plus a truncated 10% of MaxHealth, then caps the shield at half of MaxHealth:
            // with MaxHealth 200, a shield of 90 becomes 115 and is clamped to 100.
            GameManager.Instance.Player.shield = GameManager.Instance.Player.shield + 5 + (int)(GameManager.Instance.Player.MaxHealth * 0.1);

            if (GameManager.Instance.Player.shield >= (int)(GameManager.Instance.Player.MaxHealth * 0.5))
            {
                GameManager.Instance.Player.shield = (int)(GameManager.Instance.Player.MaxHealth * 0.5);
            }

            CanUseSkill2 = false;

        }
    }

    public override void Attack()
    {
        if (GameManager.Instance.GetComponent<CombatManager>().roundWon == true)
            return;

        // Checked on every Attack call before the cooldown test, so the player can be healed on
        // frames when no attack fires. Below half health, the player gains 30% of MaxHealth,
        // capped, e.g. 40 of 100 becomes 70.
        if (GlobalData.Instance.NibblesPassive4Unlocked == true)
        {
            if (this.Player.Health < (this.Player.MaxHealth * 0.5))
            {
                Debug.Log("Blood Surge activated ");
                GameManager.Instance.Player.Health = GameManager.Instance.Player.Health + (int)(GameManager.Instance.Player.MaxHealth * 0.3f);
                if (GameManager.Instance.Player.Health >= GameManager.Instance.Player.MaxHealth)
                {
                    GameManager.Instance.Player.Health = GameManager.Instance.Player.MaxHealth;
                }
            }

        }

        if (!CanAttack)
        {
            AttackTimer += Time.deltaTime;
            if (AttackTimer >= AttackCooldown)
            {
                CanAttack = true;
                AttackTimer = 0.0f;
            }
            else return;
        }

        if (MainTarget != null && Vector2.Distance(this.transform.position, MainTarget.transform.position) < attackRange)
        {

            int damage = DealDamage((int)GameManager.DamageType.Dark);

            // If the target lacks ShadowScar, a roll is made: Random.Range(0, 100) returns 0 to
            // 99, so rune level 3 succeeds on 0 to 30, a 31% chance. An existing ShadowScar is
            // refreshed instead, with no roll.
            if (GlobalData.Instance.ShadowScarRune > 0)
            {
                if (MainTarget.CheckForDebuff("ShadowScar") == false)
                {
                    if (Random.Range(0, 100) <= (GlobalData.Instance.ShadowScarRune * 10) )
                    {
                        Debug.Log("there should be no shadow scar debuff on him");
                        Debuff ShadowScar = new ShadowScarDebuff(MainTarget, 5f * GlobalData.Instance.Duration);
                        MainTarget.GetComponent<Enemies>().AddDebuff(ShadowScar);
                    }

                }
                else
                {
                    MainTarget.RefreshDebuff("ShadowScar");
                }
            }
            MainTarget.TakeDamageMinion(damage, GameManager.CommonEffectsIndex.NibblesDamage);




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

            // HandleEnemyDeath is reached only when MainTarget is not Alive after this pet's hit.
            if (MainTarget.Alive == false)
            {
                HandleEnemyDeath();
                MainTarget = null;
            }
        }
    }

    public void HandleEnemyDeath()
    {
        // Heals the player by a truncated 10% of MaxHealth, capped, e.g. 95 of 100 becomes 100.
        if (GlobalData.Instance.NibblesPassive1Unlocked == true)
        {
            Debug.Log("Conversion activated ");
            this.Player.Health = (int)(this.Player.MaxHealth * 0.1f) + this.Player.Health;
            if (this.Player.Health > this.Player.MaxHealth)
            {
                this.Player.Health = this.Player.MaxHealth;
            }
        }

    }

}
