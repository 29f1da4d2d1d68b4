/*
 * Dark Command spell: the constructor fixes its mana cost and cooldown from GlobalData, and the
 * tooltip methods show those figures. CastSpell resolves the clicked object to an enemy, points
 * each pet summon at it, and adds the debuffs of the active runes. Whether a rune can be chosen
 * comes from the DarkCommandRune…Unlocked fields. Whether its effect fires depends on the
 * DarkCommandRune flags, read at each cast.
 */
using UnityEngine;

/// <summary>
/// Dark Command sends every summon at the clicked enemy. Rune 1 also marks it with Shadow Scar,
/// rune 2 lets the summons strike at once, and rune 3 turns the enemy on its allies.
/// </summary>
public class DarkCommandSpell : Spells
{
    public DarkCommandSpell()
    {
        SpellName = "Dark Command";
        RuneName1 = "Mark of Death";
        RuneName2 = "Frenzy";
        RuneName3 = "Domination";
        ManaCost = 5;
        SpellCooldown = 3 * GlobalData.Instance.AttackSpeed;
        Rune1Unlocked = GlobalData.Instance.DarkCommandRune1Unlocked;
        Rune2Unlocked = GlobalData.Instance.DarkCommandRune2Unlocked;
        Rune3Unlocked = GlobalData.Instance.DarkCommandRune3Unlocked;
        // Rune 3 raises the base to 8 mana and 6 × AttackSpeed before the power bonus below is
        // added.
        if (GlobalData.Instance.DarkCommandRune3)
        {
            ManaCost = 8;
            SpellCooldown = 6 * GlobalData.Instance.AttackSpeed;
        }
        // Example: with rune 3, DarkAttackPower 8 and AttackPower 4, the cost is 8 + 2 + 2 = 12.
        ManaCost += GlobalData.Instance.DarkAttackPower / 4 + GlobalData.Instance.AttackPower / 2;
    }

    public override void ShowToolTip()
    {
        GameManager.Instance.ShowToolTip(SpellName, "Command your summons to attack the target" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString());
        base.ShowToolTip();
    }

    public override void ShowRuneToolTip(int RuneIndex)
    {
        // Indexes 1 to 3 pick a rune text, and any other index falls back to the plain tooltip.
        // Every rune shows the same cost and cooldown, and base.ShowToolTip runs after whichever
        // branch was taken.
        if (RuneIndex == 1)
        {
            GameManager.Instance.ShowToolTip(RuneName1, "The commanded target is marked with Shadow Scar and takes more damage" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString());
        }
        else if (RuneIndex == 2)
        {
            GameManager.Instance.ShowToolTip(RuneName2, "Commanded summons strike at once" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString());
        }
        else if (RuneIndex == 3)
        {
            GameManager.Instance.ShowToolTip(RuneName3, "The target is confused and fights its allies" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString());
        }
        else
            ShowToolTip();
        base.ShowToolTip();
    }

    public override int CastSpell(GameObject target, Vector3 MousePosition)
    {
        // With the Master of the Elements rune, every cast restarts the player's dark timer and
        // sets its flag.
        if (GlobalData.Instance.MasterOfTheElementsRune > 0)
        {
            GameManager.Instance.Player.MasterofDarkTimer = 0;
            GameManager.Instance.Player.MasterofDark = true;
        }

        // A click on a hitbox commands the attack on the monster it belongs to.
        Enemies enemy;
        if (target.name.Contains("HitBox"))
        {
            enemy = target.GetComponent<HitBoxDetection>().monster;
        }
        else
        {
            enemy = target.GetComponent<Enemies>();
        }

        foreach (Summons summon in GameManager.Instance.SummonsList)
        {
            // Only summons that are Pets take the command; other entries in the list are skipped.
            Pets pet = summon as Pets;
            if (pet == null)
            {
                continue;
            }
            pet.SetTargetForSummon(enemy.gameObject);
            if (GlobalData.Instance.DarkCommandRune2)
            {
                pet.CanAttack = true;
            }
        }

        if (GlobalData.Instance.DarkCommandRune1)
        {
            // An existing Shadow Scar is refreshed instead of a second one being added. A new one
            // lasts 5 × Duration seconds.
            if (!enemy.CheckForDebuff("ShadowScar"))
            {
                Debuff ShadowScar = new ShadowScarDebuff(enemy, 5f * GlobalData.Instance.Duration);
                enemy.AddDebuff(ShadowScar);
            }
            else
            {
                enemy.RefreshDebuff("ShadowScar");
            }
        }
        // Confusion is added only when absent and lasts a flat 3 seconds, not scaled by Duration.
        if (GlobalData.Instance.DarkCommandRune3 && !enemy.CheckForDebuff("Confusion"))
        {
            Debuff confusion = new ConfusionDebuff(enemy, 3f);
            enemy.AddDebuff(confusion);
        }

        return ChargeManaCost();
    }

    /// <summary>
    /// A command needs an enemy under the pointer.
    /// </summary>
    public override bool ValidTarget(GameObject target)
    {
        // Only null is refused; whether the object carries Enemies or HitBoxDetection is left to
        // CastSpell.
        return target != null;
    }
}
