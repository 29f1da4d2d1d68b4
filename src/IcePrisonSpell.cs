/*
 * Defines Ice Prison, which freezes and damages a single targeted enemy, or, with its third rune,
 * places a pooled prison object under the enemy instead. The constructor computes damage and cost
 * from GlobalData and the player. CastSpell resolves the target to an Enemies component and
 * updates the shared cold stack and Master of Ice state. It then either spawns the object or
 * applies a FrozenDebuff and damage. Every cast returns ChargeManaCost, which mirrors GetManaCost
 * but also takes health for the Nibbles and Blood Power parts.
 */
using UnityEngine;

public class IcePrisonSpell : Spells
{
    public IcePrisonSpell() // Player is Caster
    {

        SpellName = "Ice Prison";
        RuneName1 = "Soul Power";
        RuneName2 = "Ice Explosion";
        RuneName3 = "Ice Circle";
       
        
        ManaCost = 4;
        SpellCooldown = 2 *GlobalData.Instance.AttackSpeed;
        // None of the runes change Damage1; it is the only damage value this spell uses.
        Damage1 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Ice, 1) + 3) * GameManager.Instance.Player.GetDamageMultiplyer();
        
        Damage = Damage1;
        // Rune 3 raises the base cost to 10 before the stat additions. With IceAttackPower 8 and
        // AttackPower 4 the cost ends at 10 + 2 + 2 = 14.
        if (GlobalData.Instance.IcePrisonRune3)
        {
            ManaCost = 10;
            SpellCooldown = 4 * GlobalData.Instance.AttackSpeed;
        }
        ManaCost = ManaCost + (GlobalData.Instance.IceAttackPower / 4) + (GlobalData.Instance.AttackPower / 2);
        Rune1Unlocked = GlobalData.Instance.IcePrisonRune1Unlocked;
        Rune2Unlocked = GlobalData.Instance.IcePrisonRune2Unlocked;
        Rune3Unlocked = GlobalData.Instance.IcePrisonRune3Unlocked;
    }
    
    public override void ShowToolTip()
    {
        GameManager.Instance.ShowToolTip("Ice Prison","Freeze an enemy in place for 5 seconds" + "\n" + "Mana Cost: " + this.ManaCost + "\n" + "Cooldown: " + this.SpellCooldown + "\n");
        base.ShowToolTip();
    }
    /// <summary>
    /// Any index other than 1 to 3 shows the main tooltip.
    /// </summary>
    public override void ShowRuneToolTip(int RuneIndex)
    {
        if (RuneIndex == 1)
        {
            GameManager.Instance.ShowToolTip(this.RuneName1, "Currently does not work. Seeing if there are better ideas. WAs going to have a ghost sapw on death, or increase you damage done" + "Mana Cost: " + this.ManaCost + "\n" + "Cooldown: " + this.SpellCooldown + "\n" + "Damage " + this.Damage1 + "\n" + "AoE Damage " + ((Damage1) / 4));
        }
        else if (RuneIndex == 2) 
        {
            GameManager.Instance.ShowToolTip(this.RuneName2, "Freeze an enemy and if they dies while frozen deal Aoe damage" + "\n" + "Mana Cost: " + this.ManaCost + "\n" + "Cooldown: " + this.SpellCooldown + "\n" + "Damage " + this.Damage1 + "\n" + "AoE Damage " + ((Damage1) / 4));
        }
        else if (RuneIndex == 3)
        {
            GameManager.Instance.ShowToolTip(this.RuneName3, "Freeze all enemies in an area" + "\n" + "Mana Cost: " + this.ManaCost + "\n" + "Cooldown: " + this.SpellCooldown + "\n" + "Damage " + this.Damage1 + "\n" + "AoE Damage " + ((Damage1) / 4));
        }
        else 
        {
            ShowToolTip();
        }
        base.ShowToolTip();
    }
    public override int CastSpell(GameObject target, Vector3 MousePosition)
    {

        float damageMuliplyer = 1f;
        GameManager.Instance.SoundManager.GetComponent<SoundManager>().PlaySFX("magic_spell_freeze_07");
        // Each cast adds 5 cold stacks while the count is below 50. Each heat stack adds 5% to the
        // damage factor.
        if (GlobalData.Instance.IceyHotRune > 0)
        {
            if (GameManager.Instance.Player.IceyHotColdStacks < 50)
            {
                GameManager.Instance.Player.IceyHotColdStacks += 5;
            }

            damageMuliplyer = 1 + (GameManager.Instance.Player.IceyHotHeatStacks *.05f);
        }

        if (GlobalData.Instance.MasterOfTheElementsRune > 0)
        {
            GameManager.Instance.Player.MasterofIceTimer = 0;
            GameManager.Instance.Player.MasterofIce = true;
        }

        // Example: Damage 12, spell multiplier 1 and 2 heat stacks give (int)(12 × 1.1) = 13.
        FinalDamage = (int)(Damage * GetDamageMultiplyer() * damageMuliplyer); 
        Enemies enemy;

        // A target whose name contains "HitBox" is resolved through its HitBoxDetection to the
        // monster it belongs to. Any other target must carry Enemies itself.
        if (target.name.Contains("HitBox"))
        {
            enemy = target.GetComponent<HitBoxDetection>().monster;
        }
        else
        {
            enemy = target.GetComponent<Enemies>();
        }

        // With rune 3 the enemy is neither frozen nor damaged here. The pooled prison gets
        // FinalDamage and is placed 2.5 units below the enemy, scaled by ProjectileSize, with z
        // set to 0.
        if (GlobalData.Instance.IcePrisonRune3)
        {
            IcePrison  icePrison = GameManager.Instance.Pool.GetObject("IcePrison").GetComponent<IcePrison>();
            icePrison.damage = FinalDamage;
            icePrison.SetScale();
            icePrison.transform.position = enemy.transform.position + new Vector3(0, -2.5f * GlobalData.Instance.ProjectileSize);

            // Charged like every other cast, so the cost matches GetManaCost.
            return ChargeManaCost();
        }

        // The freeze lasts 5 seconds times the global Duration factor.
        FrozenDebuff frozen = new FrozenDebuff(enemy, 5f * GlobalData.Instance.Duration);
        // Rune 2 only marks the enemy with iceprisonExplode; this method deals no extra damage for
        // it.
        if (GlobalData.Instance.IcePrisonRune2)
        {
           enemy.iceprisonExplode = true;
        }
        enemy.GetComponent<Enemies>().AddDebuff(frozen);
        enemy.TakeDamage(FinalDamage, GameManager.CommonEffectsIndex.icePrisonDamage);


        return ChargeManaCost();
}
    /// <summary>
    /// Any non-null object passes; CastSpell's HitBox or Enemies lookup is not checked here.
    /// </summary>
    public override bool ValidTarget(GameObject target)
    {
        if (target == null)
        {
            return false;
        }
        return true;
    }
    public override int GetManaCost()
    {
        int Cost = ManaCost;
        if ((1 == GlobalData.Instance.Selectedsummon1) || (1 == GlobalData.Instance.Selectedsummon2))
        {
            if (GlobalData.Instance.NibblesPassive2Unlocked && GameManager.Instance.Player.Health > (int)(ManaCost * .2f))
            {

                Cost = (int)(ManaCost * .6f);
            }
        }
        // Blood Power divides the cost by 1 + 0.15 per rank and truncates: rank 1 turns 14 into
        // (int)12.17 = 12.
        if (GlobalData.Instance.BloodPowerRune > 0)
        {
            Cost = (int)(Cost / (1 + (GlobalData.Instance.BloodPowerRune * .15f)));

        }

        if (GlobalData.Instance.AmplificationRune > 0)
        {
            int stack = GameManager.Instance.Player.getBuffStacks("Amplification");
            if (stack > 0)
            {
                Cost = (int)(Cost * (1 + (stack * GlobalData.Instance.AmplificationRune * .1f)));

            }
        }
        if (GlobalData.Instance.IceyHotRune > 0 && GameManager.Instance.Player.IceyHotHeatStacks > 0)
        {
            Cost = (int)(Cost * (1 + (GameManager.Instance.Player.IceyHotHeatStacks * .05f)));
        }
        return Cost;
    }
    public override int ChargeManaCost()
    {
        int Cost = ManaCost;
        //Possible Config Change, but nibbles takes more hp and less MP in return
        if ((1 == GlobalData.Instance.Selectedsummon1) || (1 == GlobalData.Instance.Selectedsummon2))
        {
            if (GlobalData.Instance.NibblesPassive2Unlocked && GameManager.Instance.Player.Health > (int)(ManaCost * .2f))
            {
                // Nibbles takes 20% of the base ManaCost as health, truncated, and sets the mana
                // cost to 60%. A ManaCost of 14 takes 2 health and leaves 8.
                GameManager.Instance.Player.Health = GameManager.Instance.Player.Health - (int)(ManaCost * .2f);
                Cost = (int)(ManaCost * .6f);
            }
        }
        if (GlobalData.Instance.BloodPowerRune > 0)
        {
            // Example: a cost of 8 at rank 1 gives 8 / 1.15 = 6.96, so the mana cost becomes 6 and
            // 2 health is paid.
            float NewCost = Cost / (1 + (GlobalData.Instance.BloodPowerRune * .15f));
            int OldCost = Cost;
            Cost = (int)NewCost;
            // If health does not exceed the health part, health is set to 1 rather than reduced.
            if (GameManager.Instance.Player.Health > OldCost - (int)NewCost)
            {
                GameManager.Instance.Player.Health -= OldCost - (int)NewCost;

            }
            else
                GameManager.Instance.Player.Health = 1;
        }

        if (GlobalData.Instance.AmplificationRune > 0)
        {
            int stack = GameManager.Instance.Player.getBuffStacks("Amplification");
            if (stack > 0)
            {
                Cost = (int)(Cost * (1 + (stack * GlobalData.Instance.AmplificationRune * .1f)));

            }
        }
        // Each heat stack raises the final cost by 5%, truncated after the multiply.
        if (GlobalData.Instance.IceyHotRune > 0 && GameManager.Instance.Player.IceyHotHeatStacks > 0)
        {
            Cost = (int)(Cost * (1 + (GameManager.Instance.Player.IceyHotHeatStacks * .05f)));
        }
        return Cost;
    }
   
}
