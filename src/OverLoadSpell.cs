/*
 * Builds the OverLoad spell, which adds a timed OverLoad buff to the player. Depending on the
 * active runes, it also sets player flags for a teleport, a shock nova or faster cooldowns. Its
 * cost is fixed and not scaled by attack power. It deals no damage itself, so the Amplification
 * rune here only adds or stacks the buff without changing any value in this method.
 */
using UnityEngine;
using TMPro;

public class OverLoadSpell : Spells
{
    public OverLoadSpell()
    {
        SpellName = "OverLoad";
        RuneName1 = "Teleport";
        RuneName2 = "Shock Nova";
        RuneName3 = "Quick Charge";
        ManaCost = 10;
        // The buff length is set once here as 4 * Duration (6 seconds at Duration 1.5) and is
        // passed to every OverLoad buff this object creates.
        duration = 4 * GlobalData.Instance.Duration;
        SpellCooldown = 3 * GlobalData.Instance.AttackSpeed;
        Rune1Unlocked = GlobalData.Instance.OverchargeRune1Unlocked;
        Rune2Unlocked = GlobalData.Instance.OverchargeRune2Unlocked;
        Rune3Unlocked = GlobalData.Instance.OverchargeRune3Unlocked;
    }

    public override void ShowToolTip()
    {
        GameManager.Instance.ShowToolTip("Overload", "Increase movement speed by 50% for 4 seconds" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\n");
        base.ShowToolTip();
    }
    public override void ShowRuneToolTip(int RuneIndex)
    {
        if (RuneIndex == 1)
            GameManager.Instance.ShowToolTip(RuneName1, "Increase movement speed by 50% for 4 seconds. Also teleport to the target location" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\n");
        else if (RuneIndex == 2)
            GameManager.Instance.ShowToolTip(RuneName2, "Increase movement speed by 50% for 4 seconds. Deal damage in an area around you based on how far you have moved" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\n");
        else if (RuneIndex == 3)
            GameManager.Instance.ShowToolTip(RuneName3, "Increase movement speed by 50% for 4 seconds. Resets cooldowns of all spells" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\n");

        else
            ShowToolTip();
        base.ShowToolTip();
    }
    public override int CastSpell(GameObject target, Vector3 MousePosition)
    {
        GameManager.Instance.SoundManager.GetComponent<SoundManager>().PlaySFX("magic_spell_electro_24");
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
        }
        // The speed buff is added on every cast before the rune effects, which are separate ifs
        // and can all apply together.
        Buff _OverLoad = new OverLoad(GameManager.Instance.Player, duration);
        GameManager.Instance.Player.GetComponent<Player>().AddBuff(_OverLoad);
        if (GlobalData.Instance.OverChargeRune1)
        {
            GameManager.Instance.Player.teleport = true;
            // The dash target is the cursor position at the moment of casting. The player's
            // movement makes the jump when it sees the teleport flag.
            GameManager.Instance.Player.dashLocation = MousePosition;
        }
        if (GlobalData.Instance.OverChargeRune2)
        {
            // Both nova flags are set on the player before a pooled ShockNova is scaled and then
            // initialized with the player.
            GameManager.Instance.Player.shockNova = true;
            GameManager.Instance.Player.shockNovaDamage = true;
            ShockNova ShockNova = GameManager.Instance.Pool.GetObject("ShockNova").GetComponent<ShockNova>();
            ShockNova.SetScale();
            ShockNova.Initialize(GameManager.Instance.Player);
        }
        if (GlobalData.Instance.OverChargeRune3)
        {
            // Only the flag is set here; nothing in this method resets any cooldown.
            GameManager.Instance.Player.cooldownSpeedUp = true;
        }

        return ChargeManaCost();
    }
}
