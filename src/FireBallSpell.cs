/*
 * Sets up the fire ball spell and casts it. The constructor reads rune unlocks, rune selections
 * and player damage figures to set the name, cooldown, mana cost and three damage tiers. The
 * tooltip methods format those values for display. CastSpell applies the shared fire rune side
 * effects, scales Damage into FinalDamage and takes one or three BigFireBall objects from the
 * pool, depending on the selected rune. The shown code sets these figures only in the constructor,
 * so later GlobalData changes appear only in a newly built instance.
 */
using UnityEngine;
public class FireBallSpell : Spells
{
    public FireBallSpell()
    {
        SpellName = "FireBall";
        RuneName1 = "Tri Split";
        RuneName2 = "Meteor";
        RuneName3 = "Heat Core";
        // Cooldown scales linearly with AttackSpeed, so an AttackSpeed of 0.8 gives 4.
        SpellCooldown = 5f * GlobalData.Instance.AttackSpeed;
        ManaCost = 10;
        Rune1Unlocked = GlobalData.Instance.FireballRune1Unlocked;
        Rune2Unlocked = GlobalData.Instance.FireballRune2Unlocked;
        Rune3Unlocked = GlobalData.Instance.FireballRune3Unlocked;

        // Each tier adds a flat bonus to the player's fire calculation before the player
        // multiplier applies. Tier 2 asks for calculation argument 2 with a bonus of 6, and tier 3
        // uses argument 1 with the largest bonus, 10.
        Damage1 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Fire, 1) + 8) * GameManager.Instance.Player.GetDamageMultiplyer();
        Damage2 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Fire, 2) + 6) * GameManager.Instance.Player.GetDamageMultiplyer();
        Damage3 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Fire, 1) + 10) * GameManager.Instance.Player.GetDamageMultiplyer();
        // The rune checks run in order and each later match overwrites the earlier values, so with
        // runes 1 and 2 both set the cost is 15 and the damage is Damage3.
        Damage = Damage1;

        if (GlobalData.Instance.FireballRune1)
        {
            ManaCost = 20;
            Damage = Damage2;
        }
        if (GlobalData.Instance.FireballRune2)
        {
            ManaCost = 15;
            SpellCooldown = 8f * GlobalData.Instance.AttackSpeed;
            Damage = Damage3;
        }
        if (GlobalData.Instance.FireballRune3)
        {
            ManaCost = 12;
        }
        // Power bonuses are added after the rune cost is chosen: base 10 with FireAttackPower 8
        // and AttackPower 4 gives 10 + 2 + 2 = 14.
        ManaCost = ManaCost + (GlobalData.Instance.FireAttackPower / 4) + (GlobalData.Instance.AttackPower / 2);
    }

    public override void ShowToolTip()
    {
        // The AoE figure is a quarter of the hit damage, so a hit of 40 shows 10.
        GameManager.Instance.ShowToolTip(SpellName, "Shoot a projectile that deals area damage on impact" +
        "\nMana Cost: " + ManaCost.ToString() +
        "\nCooldown: " + SpellCooldown.ToString() +
        "\nDamage " + Damage1.ToString() +
        "\nAoE Damage " + (Damage1 / 4));
        base.ShowToolTip();
    }
    public override void ShowRuneToolTip(int RuneIndex)
    {
        if (RuneIndex == 1)
        {
            GameManager.Instance.ShowToolTip(RuneName1, "Split the fire ball into 3 smaller fireballs, with each one wekaer than the full one" +
        "\nMana Cost: " + ManaCost.ToString() +
        "\nCooldown: " + SpellCooldown.ToString() +
        "\nDamage " + Damage2.ToString() +
        "\nAoE Damage " + (Damage2 / 4));
        }
        else if (RuneIndex == 2)
        {
            GameManager.Instance.ShowToolTip(RuneName2, "Fire ball now falls from the sky to target location for large damage" +
        "\nMana Cost: " + ManaCost.ToString() +
        "\nCooldown: " + SpellCooldown.ToString() +
        "\nDamage " + Damage3.ToString() +
        "\nAoE Damage " + (Damage3 / 4));
        }
        else if (RuneIndex == 3)
        {
            // Heat Core shows Damage1 because the constructor leaves Damage at the base tier for
            // rune 3.
            GameManager.Instance.ShowToolTip(RuneName3, "Fire Ball now leaves behind an eminating heat core damaging targets nearby" +
        "\nMana Cost: " + ManaCost.ToString() +
        "\nCooldown: " + SpellCooldown.ToString() +
        "\nDamage " + Damage1.ToString() +
        "\nAoE Damage " + (Damage1 / 4));
        }
        else
        {
            // Any other index falls back to the base tooltip, so the base.ShowToolTip below runs
            // after the one already reached inside ShowToolTip.
            ShowToolTip();
        }
        base.ShowToolTip();
    }
    public override int CastSpell(GameObject target, Vector3 MousePosition)
    {

        float HotBonus = 1f;

        GameManager.Instance.SoundManager.GetComponent<SoundManager>().PlaySFX("magic_spell_inferno_01");
        // Cauterize heals 5% of max health per rune level, truncated to int: MaxHealth 130 at
        // level 2 heals 13.
        if (GlobalData.Instance.CauterizeRune > 0)
        {
            GameManager.Instance.Player.Heal((int)(GameManager.Instance.Player.MaxHealth * GlobalData.Instance.CauterizeRune * 0.05f));
        }
        if (GlobalData.Instance.IceyHotRune > 0)
        {
            // Heat stacks rise by one per fire cast up to a cap of 5. Cold stacks turn into this
            // cast's bonus at 5% each and are then cleared, so 3 cold stacks give a single 1.15
            // boost.
            if (GameManager.Instance.Player.IceyHotHeatStacks < 5)
            {
                GameManager.Instance.Player.IceyHotHeatStacks += 1;
            }
            HotBonus = 1 + GameManager.Instance.Player.IceyHotColdStacks * 0.05f;
            GameManager.Instance.Player.IceyHotColdStacks = 0;
        }

        if (GlobalData.Instance.MasterOfTheElementsRune > 0)
        {
            // Each fire cast restarts the Master of Fire timer from zero.
            GameManager.Instance.Player.MasterofFireTimer = 0;
            GameManager.Instance.Player.MasterofFire = true;
        }

        // The spell's own multiplier and HotBonus apply on top of Damage, and the result is
        // truncated: 12 × 1 × 1.15 = 13.8 becomes 13.
        FinalDamage = (int)(Damage * GetDamageMultiplyer() * HotBonus);


        // The first ball is pooled and given its damage before the rune branch, so every branch
        // uses it. Here rune 1 takes precedence over runes 2 and 3, the reverse of the
        // constructor, where later runes overwrite.
        BigFireBall bigFireBall = GameManager.Instance.Pool.GetObject("BigFireBall").GetComponent<BigFireBall>();
         bigFireBall.damage = FinalDamage;
        if (GlobalData.Instance.FireballRune1)
        {
            //Spell 1
            Debug.Log("we have a 1 rune");
            bigFireBall.transform.position = GameManager.Instance.playerAim.aimWeaponEndPointTransform.position;
            bigFireBall.Initialize(PlayerAim.GetMouseWorldPosition(),GameManager.Instance.Player);
          BigFireBall leftFireBall = GameManager.Instance.Pool.GetObject("BigFireBall").GetComponent<BigFireBall>();
                leftFireBall.damage = FinalDamage;
            leftFireBall.transform.position = GameManager.Instance.playerAim.aimWeaponEndPointTransform.position;
            // Each side ball aims at the player-to-mouse vector rotated 30° either way about z,
            // shifted back by the player position. A player at (0,0) aiming at (10,0) sends the
            // left ball toward about (8.66, 5).
            Vector3 additive = Quaternion.Euler(0, 0, 30f) * (PlayerAim.GetMouseWorldPosition() - GameManager.Instance.Player.transform.position);
            leftFireBall.Initialize(additive + GameManager.Instance.Player.transform.position, GameManager.Instance.Player);

            BigFireBall rightFireBall = GameManager.Instance.Pool.GetObject("BigFireBall").GetComponent<BigFireBall>();
                rightFireBall.damage = FinalDamage;
            rightFireBall.transform.position = GameManager.Instance.playerAim.aimWeaponEndPointTransform.position; 
            additive =  Quaternion.Euler(0, 0, -30f) * (PlayerAim.GetMouseWorldPosition() - GameManager.Instance.Player.transform.position);
            rightFireBall.Initialize(additive + GameManager.Instance.Player.transform.position,GameManager.Instance.Player);
        }
        else if (GlobalData.Instance.FireballRune2)
        {
            //Spell 2
             Debug.Log("we have a 2 rune");
            // The meteor starts two units right of and two units above the MousePosition argument.
            // It uses the one-argument Initialize with that point as its target, not the live
            // mouse position the other branches read.
            bigFireBall.transform.position = MousePosition + new Vector3(2, 2, 0);
            bigFireBall.Initialize(MousePosition);
        }
        else if (GlobalData.Instance.FireballRune3)
        {
            //Spell 3
             Debug.Log("we have a 3 rune");
            bigFireBall.transform.position = GameManager.Instance.playerAim.aimWeaponEndPointTransform.position;
            bigFireBall.Initialize(PlayerAim.GetMouseWorldPosition(),GameManager.Instance.Player);
        }
        else
        {
            //Base Spell
            bigFireBall.transform.position = GameManager.Instance.playerAim.aimWeaponEndPointTransform.position;
            bigFireBall.Initialize(PlayerAim.GetMouseWorldPosition(),GameManager.Instance.Player);
        }
    
        // The mana value returned comes from ChargeManaCost rather than from ManaCost directly.
        return ChargeManaCost();
    }


}
