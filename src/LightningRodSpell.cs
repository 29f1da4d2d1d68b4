/*
 * Builds the Lightning Rod spell. The constructor sets cost, cooldown and damage from global stats
 * and the rune flags, and CastSpell places a pooled rod at the cast point with its final damage.
 * The player's rod count and GameManager's SummonsList together enforce a cap: rune 3 allows three
 * rods, otherwise one. Once the cap is reached, an existing rod is released before the new one is
 * recorded. Casting also sets the same shared rune state on the player as Lightning Bolt does.
 */
using UnityEngine;
using TMPro;

public class LightningRodSpell : Spells
{

    public LightningRodSpell()
    {
        SpellName = "LightningRod";
        RuneName1 = "Lasting Rods";
        RuneName2 = "Shock Wave";
        RuneName3 = "Multi Rods";

        ManaCost = 15;
        SpellCooldown = 8 * GlobalData.Instance.AttackSpeed;
        Rune1Unlocked = GlobalData.Instance.LightningRodRune1Unlocked;
        Rune2Unlocked = GlobalData.Instance.LightningRodRune2Unlocked;
        Rune3Unlocked = GlobalData.Instance.LightningRodRune3Unlocked;
        // Both figures are computed once, at construction. With a lightning calculation of 6 and a
        // multiplier of 2, Damage1 = (6 + 4) * 2 = 20 and Damage2 = (6 + 3) * 2 = 18.
        Damage1 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Lightning, 1) + 4) * GameManager.Instance.Player.GetDamageMultiplyer();
        Damage2 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Lightning, 1) + 3) * GameManager.Instance.Player.GetDamageMultiplyer();
        Damage = Damage1;
        // These are separate ifs, so with several flags set the later block's cost and cooldown
        // win. Rune 1 changes only the cost.
        if (GlobalData.Instance.LightningRodRune1)
        {
            ManaCost = 20;
        }
        if (GlobalData.Instance.LightningRodRune2)
        {
            ManaCost = 20;
            Damage = Damage2;
            SpellCooldown = 5 * GlobalData.Instance.AttackSpeed;
        }
        if (GlobalData.Instance.LightningRodRune3)
        {
            SpellCooldown = 2 * GlobalData.Instance.AttackSpeed;
            ManaCost = 10;
        }
        // The surcharge is added last, after whichever rune base applied, so base 10 with
        // LightningAttackPower 8 and AttackPower 2 gives 13.
        ManaCost += GlobalData.Instance.LightningAttackPower / 4 + GlobalData.Instance.AttackPower / 2;
    }
    public override void ShowToolTip()
    {
        GameManager.Instance.ShowToolTip("Lightning Rod", "Summon a lighting rod that shoot shocking bolts at nearby enemies" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nBolt's deal " + Damage1.ToString());
        base.ShowToolTip();
    }
    public override void ShowRuneToolTip(int RuneIndex)
    {
        if (RuneIndex == 1)
            GameManager.Instance.ShowToolTip(RuneName1, "The lightning rod now lasts forever" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nBolt's deal " + Damage1.ToString());
        else if (RuneIndex == 2)
            GameManager.Instance.ShowToolTip(RuneName2, "The lightning rod now deals damage to all enemies in range" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nBolt's deal " + Damage2.ToString());
        else if (RuneIndex == 3)
            GameManager.Instance.ShowToolTip(RuneName3, "You can now have 3 lightning rods at a time" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nBolt's deal " + Damage1.ToString());
        else
            ShowToolTip();
        base.ShowToolTip();
    }
    public override int CastSpell(GameObject target, Vector3 MousePosition)
    {
        float ConsumeBonus = 1;
        LightningRod CastLightningRod = GameManager.Instance.Pool.GetObject("LightningRod").GetComponent<LightningRod>();

        if (GlobalData.Instance.MasterOfTheElementsRune > 0)
        {
            GameManager.Instance.Player.MasterofLightningTimer = 0;
            GameManager.Instance.Player.MasterofLightning = true;
        }
        if (GlobalData.Instance.OverpowerRune > 0)
        {
            GameManager.Instance.Player.OverpowerRuneTriggered = true;
        }
        if (GlobalData.Instance.AmplificationRune > 0)
        {
            if (!GameManager.Instance.Player.CheckForBuff("Amplification"))
            {
                Buff newAmplification = new AmplificationBuff(GameManager.Instance.Player, 4 * GlobalData.Instance.Duration, 1);
                GameManager.Instance.Player.GetComponent<Player>().AddBuff(newAmplification);
            }
            else
            {
                GameManager.Instance.Player.CheckForBuffStacks("Amplification", 1);
            }
            int AmplificationStacks = GameManager.Instance.Player.getBuffStacks("Amplification");
            if (AmplificationStacks > 0)
            {
                ConsumeBonus = 1 + AmplificationStacks * GlobalData.Instance.AmplificationRune * 0.25f;
            }
        }
        // This uses the same scaling as Lightning Bolt: the spell multiplier and the Amplification
        // bonus are applied to Damage and truncated, so 20 * 1 * 1.5 = 30.
        FinalDamage = (int)(Damage * GetDamageMultiplyer() * ConsumeBonus);
        CastLightningRod.Damage = FinalDamage;
        CastLightningRod.Initialize(GameManager.Instance.Player);
        // The rod stands at the MousePosition argument itself, not at a converted cursor position.
        CastLightningRod.transform.position = MousePosition;
        if (GlobalData.Instance.LightningRodRune3)
        {
            // With three or more rods, the first match in SummonsList is released. Rods are
            // appended at the end, so the first match is the oldest rod still listed. The new rod
            // isn't in the list yet, so it can't be chosen.
            if (GameManager.Instance.Player.lightningrodcount >= 3)
            {
                Summons rodToRelease = null;
                foreach (Summons summon in GameManager.Instance.SummonsList)
                {
                    if (summon.name == "LightningRod")
                    {
                        rodToRelease = summon;
                        break;
                    }
                }
                if (rodToRelease != null)
                {
                    rodToRelease.releaseObject();
                }
            }
        }
        else
        {
            // Without rune 3 the cap is one. This loop doesn't break, so it keeps the last match
            // in the list.
            if (GameManager.Instance.Player.lightningrodcount >= 1)
            {
                Summons rodToRelease = null;
                foreach (Summons summon in GameManager.Instance.SummonsList)
                {
                    if (summon.name == "LightningRod")
                    {
                        rodToRelease = summon;
                    }
                }
                if (rodToRelease != null)
                {
                    rodToRelease.releaseObject();
                }
            }
        }

        // The rod is recorded and the count raised only after any release, so the count check
        // above sees only rods cast earlier.
        GameManager.Instance.SummonsList.AddLast(CastLightningRod);
        GameManager.Instance.Player.lightningrodcount++;
        return ChargeManaCost();
    }
}
