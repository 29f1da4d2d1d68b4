using UnityEngine;

/// <summary>
/// Shadow Bolt is charged: pressing the key readies a bolt at the weapon tip, holding it builds
/// the charge for up to two seconds, and letting go fires it at the pointer. A fuller charge hits
/// harder and, with rune 2, leaves more Shadow Residue stacks. Rune 1 makes the hit explode and
/// chain the enemies it catches, and rune 3 charges twice as fast.
/// </summary>
public class ShadowBoltSpell : Spells
{
    private ShadowBolt bolt;
    private float chargeTime;

    public ShadowBoltSpell()
    {
        SpellName = "Shadow Bolt";
        RuneName1 = "Shadow Explosion";
        RuneName2 = "Shadow Residue";
        RuneName3 = "Quick Shadows";
        ManaCost = 6;
        SpellCooldown = 2 * GlobalData.Instance.AttackSpeed;
        Rune1Unlocked = GlobalData.Instance.ShadowBoltRune1Unlocked;
        Rune2Unlocked = GlobalData.Instance.ShadowBoltRune2Unlocked;
        Rune3Unlocked = GlobalData.Instance.ShadowBoltRune3Unlocked;
        Damage1 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Dark, 1) + 3) * GameManager.Instance.Player.GetDamageMultiplyer();
        Damage = Damage1;
        if (GlobalData.Instance.ShadowBoltRune1)
        {
            ManaCost = 10;
            SpellCooldown = 3 * GlobalData.Instance.AttackSpeed;
        }
        ManaCost += GlobalData.Instance.DarkAttackPower / 4 + GlobalData.Instance.AttackPower / 2;
    }

    public override bool IsTimeSpell()
    {
        return true;
    }

    public override void ShowToolTip()
    {
        GameManager.Instance.ShowToolTip(SpellName, "Hold to charge a bolt of shadow, release to fire it" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage: " + Damage1.ToString() + " to " + (2 * Damage1).ToString());
        base.ShowToolTip();
    }

    public override void ShowRuneToolTip(int RuneIndex)
    {
        if (RuneIndex == 1)
        {
            GameManager.Instance.ShowToolTip(RuneName1, "The bolt explodes on impact and chains the enemies it catches" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage: " + Damage1.ToString() + " to " + (2 * Damage1).ToString());
        }
        else if (RuneIndex == 2)
        {
            GameManager.Instance.ShowToolTip(RuneName2, "The bolt leaves shadow residue, more the longer it was charged" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage: " + Damage1.ToString() + " to " + (2 * Damage1).ToString());
        }
        else if (RuneIndex == 3)
        {
            GameManager.Instance.ShowToolTip(RuneName3, "The bolt charges twice as fast" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage: " + Damage1.ToString() + " to " + (2 * Damage1).ToString());
        }
        else
            ShowToolTip();
        base.ShowToolTip();
    }

    /// <summary>
    /// The key went down (first false): a bolt is readied and the mana is paid. The key came up
    /// (first true): the readied bolt is fired.
    /// </summary>
    public override int CastSpell(GameObject target, Vector3 MousePosition, bool first)
    {
        if (!first)
        {
            if (GlobalData.Instance.MasterOfTheElementsRune > 0)
            {
                GameManager.Instance.Player.MasterofDarkTimer = 0;
                GameManager.Instance.Player.MasterofDark = true;
            }
            bolt = GameManager.Instance.Pool.GetObject("ShadowBolt").GetComponent<ShadowBolt>();
            bolt.SetUpdate(false);
            bolt.CurrentEnemy = null;
            bolt.elapsed = 0;
            chargeTime = 0;
            Charge();
            return ChargeManaCost();
        }
        if (bolt != null)
        {
            bolt.Initialize(MousePosition, GameManager.Instance.Player);
            bolt.SetUpdate(true);
            bolt = null;
        }
        return 0;
    }

    /// <summary>
    /// Each frame the key is held adds to the readied bolt's charge.
    /// </summary>
    public override int CastSpell(GameObject target, Vector3 MousePosition)
    {
        if (bolt != null)
        {
            chargeTime += Time.deltaTime;
            Charge();
        }
        return 0;
    }

    /// <summary>
    /// Full charge takes 2 seconds, 1 with rune 3; it doubles the damage and gives 3 residue
    /// stacks instead of 1.
    /// </summary>
    private void Charge()
    {
        float fullCharge = GlobalData.Instance.ShadowBoltRune3 ? 1 : 2;
        bolt.chargePercent = Mathf.Clamp01(chargeTime / fullCharge);
        FinalDamage = (int)(Damage * GetDamageMultiplyer() * (1 + bolt.chargePercent));
        bolt.damage = FinalDamage;
        bolt.stackSize = 1 + (int)(2 * bolt.chargePercent);
    }
}
