/*
 * Builds the Poison Mist spell, which drops a damaging cloud (or, with rune 2, a tornado) at the
 * cast point. With rune 3 it adds two more clouds at random spots around the player. The
 * constructor fixes cost, cooldown and damage once from global stats. CastSpell scales that damage
 * with the spell multiplier and hands it to each pooled object. It triggers only the poison side
 * of Master of the Elements, with no Overpower or Amplification handling.
 */
using System;
using UnityEngine;
using TMPro;

public class PoisonMistSpell : Spells
{
    public PoisonMistSpell()
    {
        SpellName = "Poison Mist";
        RuneName1 = "Confusing Mist";
        RuneName2 = "Poison Tornado";
        RuneName3 = "Mist Storm";
        ManaCost = 5;
        SpellCooldown = 4 * GlobalData.Instance.AttackSpeed;
        Rune1Unlocked = GlobalData.Instance.PoisonMistRune1Unlocked;
        Rune2Unlocked = GlobalData.Instance.PoisonMistRune2Unlocked;
        Rune3Unlocked = GlobalData.Instance.PoisonMistRune3Unlocked;
        // Damage is fixed at construction, so a poison calculation of 3 and a multiplier of 2 give
        // (3 + 2) * 2 = 10.
        Damage1 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Poison, 1) + 2) * GameManager.Instance.Player.GetDamageMultiplyer();
        Damage = Damage1;
        // Unlike the lightning spells, this is an else-if chain, so only the first active rune
        // sets cost and cooldown. Rune 3's values are skipped when rune 1 or rune 2 is also on.
        if (GlobalData.Instance.PoisonMistRune1)
        {
            ManaCost = 8;
            SpellCooldown = 6 * GlobalData.Instance.AttackSpeed;
        }
        else if (GlobalData.Instance.PoisonMistRune2)
        {
            ManaCost = 10;
            SpellCooldown = 5 * GlobalData.Instance.AttackSpeed;
        }
        else if (GlobalData.Instance.PoisonMistRune3)
        {
            ManaCost = 8;
            SpellCooldown = 4 * GlobalData.Instance.AttackSpeed;
        }
        // The surcharge uses PoisonAttackPower, so base 8 with PoisonAttackPower 4 and AttackPower
        // 2 gives 8 + 1 + 1 = 10.
        ManaCost += GlobalData.Instance.PoisonAttackPower / 4 + GlobalData.Instance.AttackPower / 2;



    }
    public override void ShowToolTip()
    {
        GameManager.Instance.ShowToolTip(SpellName, "Create a poison cloud that deals damage to enemies in it and poisons them" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage: " + Damage1.ToString() + " damage every second in the mist");
        base.ShowToolTip();
    }
    public override void ShowRuneToolTip(int RuneIndex)
    {
        if (RuneIndex == 1)
        {
            ManaCost = 15;
            GameManager.Instance.ShowToolTip(RuneName1, "Create a poison cloud that deals damage to enemies in it and poisons them" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage: " + Damage1.ToString() + " damage every second in the mist");
        }
        else if (RuneIndex == 2)
        {
            ManaCost = 12;
            GameManager.Instance.ShowToolTip(RuneName2, "Create a poison cloud that deals damage to enemies in it and poisons them" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage: " + Damage1.ToString() + " damage every second in the mist");
        }

        else if (RuneIndex == 3)
        {
            ManaCost = 10;
            GameManager.Instance.ShowToolTip(RuneName3, "Create a poison cloud that deals damage to enemies in it and poisons them" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage: " + Damage1.ToString() + " damage every second in the mist");
        }
        else
            ShowToolTip();
        base.ShowToolTip();
    }
    public override int CastSpell(GameObject target, Vector3 MousePosition)
    {
        GameManager.Instance.SoundManager.GetComponent<SoundManager>().PlaySFX("Venom1");
        if (GlobalData.Instance.MasterOfTheElementsRune > 0)
        {
            GameManager.Instance.Player.MasterofPoisonTimer = 0;
            GameManager.Instance.Player.MasterofPoison = true;
        }

        // There is no Amplification bonus here. The int cast truncates, so 10 * 1.25 = 12.5
        // becomes 12.
        FinalDamage = (int)(Damage * GetDamageMultiplyer());
        if (GlobalData.Instance.PoisonMistRune2)
        {
            PoisonTornado tornado = GameManager.Instance.Pool.GetObject("PoisonTornado").GetComponent<PoisonTornado>();
            tornado.damage = FinalDamage;
            tornado.transform.position = MousePosition;
            tornado.Initialize(MousePosition);
        }
        else
        {
            PoisonMist mist = GameManager.Instance.Pool.GetObject("PoisonMist").GetComponent<PoisonMist>();
            mist.damage = this.FinalDamage;
            mist.InitializeLocation(MousePosition);
        }
        // This is checked separately from the rune 2 branch, so rune 3 adds its two clouds next to
        // either the tornado or the main cloud.
        if (GlobalData.Instance.PoisonMistRune3)
        {

            // Random.Range with int bounds excludes the maximum, so each offset runs from -60 to
            // 59 and is scaled by 0.1 to between -6.0 and 5.9 world units. Offsets of 25 and -40
            // put the cloud 2.5 to the right of the player and 4 below.
            int offsetX = UnityEngine.Random.Range(-60, 60);
            int offsetY = UnityEngine.Random.Range(-60, 60);
            PoisonMist extraMist1 = GameManager.Instance.Pool.GetObject("PoisonMist").GetComponent<PoisonMist>();
            extraMist1.damage = this.FinalDamage;
            // This InitializeLocation overload places these clouds on the point itself, unlike the
            // main cloud, which sits below its point.
            extraMist1.InitializeLocation(GameManager.Instance.Player.transform.position + new Vector3(offsetX * 0.1f, offsetY * 0.1f, 0), GameManager.Instance.Player);
            // Fresh offsets are drawn for the second cloud, so the two clouds land independently.
            offsetX = UnityEngine.Random.Range(-60, 60);
            offsetY = UnityEngine.Random.Range(-60, 60);
            PoisonMist extraMist2 = GameManager.Instance.Pool.GetObject("PoisonMist").GetComponent<PoisonMist>();
            extraMist2.damage = this.FinalDamage;
            extraMist2.InitializeLocation(GameManager.Instance.Player.transform.position + new Vector3(offsetX * 0.1f, offsetY * 0.1f, 0), GameManager.Instance.Player);
        }

        return ChargeManaCost();
    }
}
