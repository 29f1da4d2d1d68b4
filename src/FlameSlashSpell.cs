/*
 * Sets up the flame slash spell and casts it. It has a single damage tier from the player's fire
 * calculation, and in the shown code its runes change only the mana cost. A cast applies the
 * shared fire rune effects, then takes a FlameSlash from the pool, scales it and starts it at the
 * weapon tip. Flame Dash also sets the player's dash target, dash flag and immunity before the
 * slash starts.
 */
using UnityEngine;

public class FlameSlashSpell : Spells
{
    public FlameSlashSpell()
    {
        SpellName = "Flame Slash";
        RuneName1 = "Flame Shout";
        RuneName2 = "Rotation Slash";
        RuneName3 = "Flame Dash";
        SpellCooldown = 4f * GlobalData.Instance.AttackSpeed;
        ManaCost = 2;
        // There is only one tier, so Damage stays Damage1 under every rune and every tooltip shows
        // that value.
        Damage1 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Fire, 2) + 5) * GameManager.Instance.Player.GetDamageMultiplyer();
        Rune1Unlocked = GlobalData.Instance.FlameSlashRune1Unlocked;
        Rune2Unlocked = GlobalData.Instance.FlameSlashRune2Unlocked;
        Rune3Unlocked = GlobalData.Instance.FlameSlashRune3Unlocked;
        Damage = Damage1;

        // Later rune blocks overwrite the cost. Rune 2 sets the cooldown to 4 × AttackSpeed, the
        // same as the base.
        if (GlobalData.Instance.FlameSlashRune1)
        {
            ManaCost = 4;
        }
        if (GlobalData.Instance.FlameSlashRune2)
        {
            ManaCost = 3;
            SpellCooldown = 4f * GlobalData.Instance.AttackSpeed;
        }
        if (GlobalData.Instance.FlameSlashRune3)
        {
            ManaCost = 12;
        }
        // Example: base 2 with FireAttackPower 8 and AttackPower 2 gives 2 + 2 + 1 = 5.
        ManaCost = ManaCost + (GlobalData.Instance.FireAttackPower / 4) + (GlobalData.Instance.AttackPower / 2);
    }
    public override void ShowToolTip()
    {
        GameManager.Instance.ShowToolTip(SpellName, "Create a fire swords that slashes at enemies in front of you" +
        "\nMana Cost: " + ManaCost.ToString() +
        "\nCooldown: " + SpellCooldown.ToString() +
        "\nDamage " + Damage1.ToString());
        base.ShowToolTip();
    }
    public override void ShowRuneToolTip(int RuneIndex)
    {
        if (RuneIndex == 1)
        {
            GameManager.Instance.ShowToolTip(RuneName1, "Enemies struck by flame slash now run in fear for a few seconds" +
        "\nMana Cost: " + ManaCost.ToString() +
        "\nCooldown: " + SpellCooldown.ToString() +
        "\nDamage " + Damage1.ToString());
        }
        else if (RuneIndex == 2)
        {
            GameManager.Instance.ShowToolTip(RuneName2, "The slash now does a full 360" +
        "\nMana Cost: " + ManaCost.ToString() +
        "\nCooldown: " + SpellCooldown.ToString() +
        "\nDamage " + Damage1.ToString());
        }
        else if (RuneIndex == 3)
        {
            GameManager.Instance.ShowToolTip(RuneName3, "Charges at target location dealing damage along its path. Immune while charging" +
        "\nMana Cost: " + ManaCost.ToString() +
        "\nCooldown: " + SpellCooldown.ToString() +
        "\nDamage " + Damage1.ToString());
        }
        else
        {
            // Any other index shows the base tooltip, and base.ShowToolTip then runs again below.
            ShowToolTip();
        }
        base.ShowToolTip();
    }

    

    public override int CastSpell(GameObject target, Vector3 MousePosition)
    {

        float HotBonus = 1f;

        // Cauterize, Icey Hot and Master of the Elements work as in the other fire spells. They
        // heal 5% of max health per level, add a heat stack up to 5, spend cold stacks at 5% each
        // and restart the Master of Fire timer.
        GameManager.Instance.SoundManager.GetComponent<SoundManager>().PlaySFX("FlameSlash");
        if (GlobalData.Instance.CauterizeRune > 0)
        {
            GameManager.Instance.Player.Heal((int)(GameManager.Instance.Player.MaxHealth * GlobalData.Instance.CauterizeRune * 0.05f));
        }
        if (GlobalData.Instance.IceyHotRune > 0)
        {
            if (GameManager.Instance.Player.IceyHotHeatStacks < 5)
            {
                GameManager.Instance.Player.IceyHotHeatStacks += 1;
            }
            HotBonus = 1 + GameManager.Instance.Player.IceyHotColdStacks * 0.05f;
            GameManager.Instance.Player.IceyHotColdStacks = 0;
        }

        if (GlobalData.Instance.MasterOfTheElementsRune > 0)
        {
            GameManager.Instance.Player.MasterofFireTimer = 0;
            GameManager.Instance.Player.MasterofFire = true;
        }

        // Truncated to int: a Damage of 7 with HotBonus 1.1 and multiplier 1 gives 7.7, stored as
        // 7.
        FinalDamage = (int)(Damage * GetDamageMultiplyer() * HotBonus);

        FlameSlash f = GameManager.Instance.Pool.GetObject("FlameSlash").GetComponent<FlameSlash>();
        f.damage = FinalDamage;
        // The slash is scaled before Initialize in both branches, so it starts at its final size.
        f.SetScale();
        if (GlobalData.Instance.FlameSlashRune3)
        {
            // The dash aims at the live mouse world position, not the MousePosition argument, and
            // marks the player immune; the player's movement carries the dash out and ends it.
            GameManager.Instance.Player.dashLocation = PlayerAim.GetMouseWorldPosition();
            GameManager.Instance.Player.dash = true;
            GameManager.Instance.Player.immune = true;
            f.Initialize(GameManager.Instance.Player, GameManager.Instance.playerAim.aimWeaponEndPointTransform.position);
        }
        else
        {
            // The non-dash path starts the same slash from the weapon tip without changing any
            // player state.
            f.Initialize(GameManager.Instance.Player, GameManager.Instance.playerAim.aimWeaponEndPointTransform.position);
        }

        // The mana value returned comes from ChargeManaCost.
        return ChargeManaCost();
    }
}
