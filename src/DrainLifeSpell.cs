using UnityEngine;

/// <summary>
/// Drain Life puts a life drain on the clicked enemy that ticks every second. Rune 1 replaces it
/// with an aura around the player that drains everything inside, rune 2 lets the drain jump to
/// nearby enemies, and rune 3 raises a ghost from each enemy it kills.
/// </summary>
public class DrainLifeSpell : Spells
{
    public DrainLifeSpell()
    {
        SpellName = "Drain Life";
        RuneName1 = "Draining Aura";
        RuneName2 = "Contagion";
        RuneName3 = "Soul Harvest";
        ManaCost = 6;
        SpellCooldown = 4 * GlobalData.Instance.AttackSpeed;
        duration = 5;
        tickTime = 1;
        Rune1Unlocked = GlobalData.Instance.DrainLifeRune1Unlocked;
        Rune2Unlocked = GlobalData.Instance.DrainLifeRune2Unlocked;
        Rune3Unlocked = GlobalData.Instance.DrainLifeRune3Unlocked;
        Damage1 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Dark, 1) + 2) * GameManager.Instance.Player.GetDamageMultiplyer();
        Damage = Damage1;
        if (GlobalData.Instance.DrainLifeRune1)
        {
            ManaCost = 10;
            SpellCooldown = 8 * GlobalData.Instance.AttackSpeed;
        }
        ManaCost += GlobalData.Instance.DarkAttackPower / 4 + GlobalData.Instance.AttackPower / 2;
    }

    public override void ShowToolTip()
    {
        GameManager.Instance.ShowToolTip(SpellName, "Drain the life of an enemy over time" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage: " + Damage1.ToString() + " damage every second");
        base.ShowToolTip();
    }

    public override void ShowRuneToolTip(int RuneIndex)
    {
        if (RuneIndex == 1)
        {
            GameManager.Instance.ShowToolTip(RuneName1, "An aura around you drains every enemy inside it" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage: " + Damage1.ToString() + " damage every second");
        }
        else if (RuneIndex == 2)
        {
            GameManager.Instance.ShowToolTip(RuneName2, "The drain spreads to nearby enemies" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage: " + Damage1.ToString() + " damage every second");
        }
        else if (RuneIndex == 3)
        {
            GameManager.Instance.ShowToolTip(RuneName3, "Enemies killed while drained rise as ghosts that fight for you" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage: " + Damage1.ToString() + " damage every second");
        }
        else
            ShowToolTip();
        base.ShowToolTip();
    }

    public override int CastSpell(GameObject target, Vector3 MousePosition)
    {
        if (GlobalData.Instance.MasterOfTheElementsRune > 0)
        {
            GameManager.Instance.Player.MasterofDarkTimer = 0;
            GameManager.Instance.Player.MasterofDark = true;
        }

        FinalDamage = (int)(Damage * GetDamageMultiplyer());
        if (GlobalData.Instance.DrainLifeRune1)
        {
            DrainLifeAura aura = GameManager.Instance.Pool.GetObject("DrainLifeAura").GetComponent<DrainLifeAura>();
            aura.damage = FinalDamage;
            aura.EnemiesList.Clear();
            aura.Initialize(GameManager.Instance.Player);
            return ChargeManaCost();
        }

        // The debuff finds the monster itself when the click landed on its hitbox; rune 2 lets it
        // spread three times.
        Debuff drain = new DrainLifeDebuff(target, duration * GlobalData.Instance.Duration, tickTime, FinalDamage, 3);
        if (target.name.Contains("HitBox"))
        {
            target.GetComponent<HitBoxDetection>().monster.AddDebuff(drain);
        }
        else
        {
            target.GetComponent<Enemies>().AddDebuff(drain);
        }
        return ChargeManaCost();
    }

    /// <summary>
    /// Only the aura can be cast without an enemy under the pointer.
    /// </summary>
    public override bool ValidTarget(GameObject target)
    {
        return target != null || GlobalData.Instance.DrainLifeRune1;
    }
}
