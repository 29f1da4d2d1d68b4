/*
 * Builds the Lightning Bolt spell. The constructor fixes cost, cooldown and damage from global
 * stats and the active rune flags, the tooltip methods show those stored numbers, and CastSpell
 * picks the targets and deals the hit. A cast first updates shared player state for the Master of
 * the Elements, Overpower and Amplification runes. It then scales Damage into FinalDamage and
 * places one pooled LightningBolt visual. Only one rune branch runs per cast, checked in the order
 * rune 1, rune 2, rune 3, then the plain bolt. ValidTarget mirrors what each branch needs: rune 1
 * needs only a non-empty enemy list, and the other variants need a target object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class LightningBoltSpell : Spells
{
    public LightningBoltSpell()
    {
        SpellName = "Lightning Bolt";
        RuneName1 = "Judgement Bolt";
        RuneName2 = "Lightning storm";
        RuneName3 = "Chain Lightning";
        ManaCost = 10;
        // Cooldown scales with AttackSpeed as a factor, so at AttackSpeed 0.8 the base 5 becomes
        // 4.
        SpellCooldown = 5 * GlobalData.Instance.AttackSpeed;
        Rune1Unlocked = GlobalData.Instance.LightningBoltRune1Unlocked;
        Rune2Unlocked = GlobalData.Instance.LightningBoltRune2Unlocked;
        Rune3Unlocked = GlobalData.Instance.LightningBoltRune3Unlocked;
        // All three damage figures are computed once, here, from the player's stats at
        // construction, so they don't follow later stat changes until a new spell object is built.
        // With a lightning calculation of 5 and a multiplier of 2: Damage1 = (5 + 10) * 2 = 30,
        // Damage2 = (5 + 12) * 2 * 2 = 68, and Damage3 = (5 + 6) * 2 = 22.
        Damage1 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Lightning, 1) + 10) * GameManager.Instance.Player.GetDamageMultiplyer();
        Damage2 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Lightning, 1) + 12) * GameManager.Instance.Player.GetDamageMultiplyer()*2;
        Damage3 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Lightning, 1) + 6) * GameManager.Instance.Player.GetDamageMultiplyer();
        Damage = Damage1;
        // The rune checks are separate ifs, not an else chain, so when several flags are set the
        // later block overwrites cost and cooldown. Rune 3 leaves Damage as the earlier blocks
        // left it.
        if (GlobalData.Instance.LightningBoltRune1)
        {
            ManaCost = 12;
            SpellCooldown = 5 * GlobalData.Instance.AttackSpeed;
            Damage = Damage2;
        }
        if (GlobalData.Instance.LightningBoltRune2)
        {
            SpellCooldown = 5 * GlobalData.Instance.AttackSpeed;
            ManaCost = 15;
            Damage = Damage3;
        }
        if (GlobalData.Instance.LightningBoltRune3)
        {
            ManaCost = 20;
            SpellCooldown = 4 * GlobalData.Instance.AttackSpeed;
        }
        // The stat surcharge is added after the rune base. For example, base 12 with
        // LightningAttackPower 8 and AttackPower 4 gives 12 + 2 + 2 = 16.
        ManaCost += GlobalData.Instance.LightningAttackPower / 4 + GlobalData.Instance.AttackPower / 2;




    }
    public override void ShowToolTip()
    {
        // The tooltip always quotes Damage1, together with the current ManaCost and SpellCooldown,
        // which already reflect whichever rune is active.
        GameManager.Instance.ShowToolTip(SpellName, "Calls down a bolt of lighting to hit the target" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage " + Damage1.ToString());
        base.ShowToolTip();
    }
    /// <summary>
    /// Each rune preview quotes its own damage figure but the cost and cooldown of the currently
    /// active variant. An index outside 1 to 3 falls back to ShowToolTip, which itself calls
    /// base.ShowToolTip before the final call here.
    /// </summary>
    public override void ShowRuneToolTip(int RuneIndex)
    {
        if (RuneIndex == 1)
            GameManager.Instance.ShowToolTip(RuneName1, "Massively increase damage, but randomly target an enemy" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage " + Damage2.ToString());
        else if (RuneIndex == 2)
            GameManager.Instance.ShowToolTip(RuneName2, "Calls down a bolt of lighting to hit the target" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage " + Damage3.ToString());
        else if (RuneIndex == 3)
            GameManager.Instance.ShowToolTip(RuneName3, "Calls down a bolt of lighting to hit the target" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage " + Damage1.ToString());
        else
            ShowToolTip();
        base.ShowToolTip();
    }
    public override int CastSpell(GameObject target, Vector3 MousePosition)
    {
        float ConsumeBonus = 1;
        GameManager.Instance.SoundManager.GetComponent<SoundManager>().PlaySFX("LightningBolt");
        // These rune blocks write shared player state. They run before the damage is computed, so
        // the Amplification stack gained by this cast counts toward this cast's own damage.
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
                // A missing Amplification buff is created with a length of 4 * Duration. If one is
                // already present, CheckForBuffStacks is called on it instead of adding a second
                // buff.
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
                // Each stack adds a quarter per rune level, so 3 stacks at rune level 2 give 1 + 3
                // * 2 * 0.25 = 2.5.
                ConsumeBonus = 1 + AmplificationStacks * GlobalData.Instance.AmplificationRune * 0.25f;
            }
        }
        // Damage already carries the player's multiplier from the constructor. This line applies
        // the spell's own GetDamageMultiplyer and the Amplification bonus on top, and the int cast
        // drops the fraction, so 22 * 1.1 * 1.0 = 24.2 becomes 24.
        FinalDamage = (int)(Damage * GetDamageMultiplyer() * ConsumeBonus);
        // One pooled bolt visual is taken per cast. Each branch below only moves it, while the
        // damage is applied directly to the enemies.
        LightningBolt lightningBolt = GameManager.Instance.Pool.GetObject("LightningBolt").GetComponent<LightningBolt>();
        lightningBolt.damage = FinalDamage;
        
        if (GlobalData.Instance.LightningBoltRune1)
        {
            // The target is picked at random from every enemy, which is why ValidTarget accepts a
            // null target for this rune, as long as EnemiesList is not empty. Random.Range with an
            // int maximum excludes that maximum.
            int i = UnityEngine.Random.Range(0, GameManager.Instance.EnemiesList.Count);

            GameManager.Instance.EnemiesList[i].GetComponent<Enemies>().TakeDamage(this.FinalDamage, GameManager.CommonEffectsIndex.lightningBoltDamage);
            // Shock lasts 4 * (1 + Duration), so Duration 0.5 gives 6. Every branch uses this same
            // length.
            Debuff _ShockDebuff = new ShockDebuff(GameManager.Instance.EnemiesList[i], 4 * (1 + GlobalData.Instance.Duration));
            GameManager.Instance.EnemiesList[i].GetComponent<Enemies>().AddDebuff(_ShockDebuff);
            lightningBolt.transform.position = GameManager.Instance.EnemiesList[i].transform.position;
        }
        else if (GlobalData.Instance.LightningBoltRune2)
        {
            Enemies initialTarget;
            Enemies secondaryTarget0 = null;
            Enemies secondaryTarget1 = null;
            // A click on a hit box object is resolved to the monster it belongs to; any other
            // object must carry Enemies itself.
            if (target.name.Contains("HitBox"))
                initialTarget = target.GetComponent<HitBoxDetection>().monster;
            else
                initialTarget = target.GetComponent<Enemies>();
            // This loop draws random enemies until one differs from the clicked target. With fewer
            // than 2 enemies it breaks at once, leaving secondaryTarget0 null.
            do
            {
                int i = UnityEngine.Random.Range(0, GameManager.Instance.EnemiesList.Count);
                if (GameManager.Instance.EnemiesList.Count < 2)
                    break;
                if (secondaryTarget0 == null && GameManager.Instance.EnemiesList[i] != initialTarget)
                    secondaryTarget0 = GameManager.Instance.EnemiesList[i];
            } while (secondaryTarget0 == null);
            // A second extra target is sought only when at least 3 enemies exist, so that a third
            // distinct enemy is there to draw.
            if (GameManager.Instance.EnemiesList.Count >= 3)
            {
                do
                {
                    int i = UnityEngine.Random.Range(0, GameManager.Instance.EnemiesList.Count);
                    if (GameManager.Instance.EnemiesList.Count < 2)
                        break;
                    if (secondaryTarget1 == null && GameManager.Instance.EnemiesList[i] != initialTarget && GameManager.Instance.EnemiesList[i] != secondaryTarget0)
                        secondaryTarget1 = GameManager.Instance.EnemiesList[i];
                } while (secondaryTarget1 == null);
            }

            initialTarget.GetComponent<Enemies>().TakeDamage(this.FinalDamage, GameManager.CommonEffectsIndex.lightningBoltDamage);
            Debuff _ShockDebuff = new ShockDebuff(initialTarget, 4 * (1 + GlobalData.Instance.Duration));
            initialTarget.GetComponent<Enemies>().AddDebuff(_ShockDebuff);
            // The visual is moved on each hit, so it ends on the last target struck.
            lightningBolt.transform.position = initialTarget.transform.position;

            if (secondaryTarget0 != null)
            {
                secondaryTarget0.GetComponent<Enemies>().TakeDamage(this.FinalDamage, GameManager.CommonEffectsIndex.lightningBoltDamage);
                _ShockDebuff = new ShockDebuff(secondaryTarget0, 4 * (1 + GlobalData.Instance.Duration));
                secondaryTarget0.GetComponent<Enemies>().AddDebuff(_ShockDebuff);
                lightningBolt.transform.position = secondaryTarget0.transform.position;
            }

            if (secondaryTarget1 != null)
            {
                secondaryTarget1.GetComponent<Enemies>().TakeDamage(this.FinalDamage, GameManager.CommonEffectsIndex.lightningBoltDamage);
                _ShockDebuff = new ShockDebuff(secondaryTarget1, 4 * (1 + GlobalData.Instance.Duration));
                secondaryTarget1.GetComponent<Enemies>().AddDebuff(_ShockDebuff);
                GameManager.Instance.StatManager.GetComponent<StatManager>().AddDamage(FinalDamage, (int)StatManager.DamageType.LightningBolt);
                lightningBolt.transform.position = secondaryTarget1.transform.position;
            }



        }
        else if (GlobalData.Instance.LightningBoltRune3)
        {
            // emp starts with the struck enemy and is passed to SpawnChainLightning together with
            // that enemy. The chain gets half of FinalDamage by integer division, so 25 becomes
            // 12.
            List<Enemies> emp = new List<Enemies>();
            if (target.name.Contains("HitBox"))
            {
                target.GetComponent<HitBoxDetection>().monster.TakeDamage(this.FinalDamage, GameManager.CommonEffectsIndex.lightningBoltDamage);
                Debuff _ShockDebuff = new ShockDebuff(target.GetComponent<HitBoxDetection>().monster, 4 * (1 + GlobalData.Instance.Duration));
                target.GetComponent<HitBoxDetection>().monster.GetComponent<Enemies>().AddDebuff(_ShockDebuff);
                emp.Add(target.GetComponent<HitBoxDetection>().monster);
                lightningBolt.SpawnChainLightning(emp, target.GetComponent<HitBoxDetection>().monster, FinalDamage/2);
            }
            else
            {
                target.GetComponent<Enemies>().TakeDamage(this.FinalDamage, GameManager.CommonEffectsIndex.lightningBoltDamage);
                Debuff _ShockDebuff = new ShockDebuff(target.GetComponent<Enemies>(), 4 * (1 + GlobalData.Instance.Duration));
                target.GetComponent<Enemies>().AddDebuff(_ShockDebuff);
                emp.Add(target.GetComponent<Enemies>());
                lightningBolt.SpawnChainLightning(emp, target.GetComponent<Enemies>(), FinalDamage/2);
            }
            // Unlike rune 1 and rune 2, this branch places the visual at the cursor's world
            // position from PlayerAim, not at the enemy or at the MousePosition argument.
            lightningBolt.transform.position = PlayerAim.GetMouseWorldPosition();
        }
        else
        {
            if (target.name.Contains("HitBox"))
            {
                target.GetComponent<HitBoxDetection>().monster.TakeDamage(this.FinalDamage, GameManager.CommonEffectsIndex.lightningBoltDamage);
                Debuff _ShockDebuff = new ShockDebuff(target.GetComponent<HitBoxDetection>().monster, 4 * (1+GlobalData.Instance.Duration));
                target.GetComponent<HitBoxDetection>().monster.GetComponent<Enemies>().AddDebuff(_ShockDebuff);
            }
            else
            {
                target.GetComponent<Enemies>().TakeDamage(this.FinalDamage, GameManager.CommonEffectsIndex.lightningBoltDamage);
                Debuff _ShockDebuff = new ShockDebuff(target.GetComponent<Enemies>(), 4 * (1 + GlobalData.Instance.Duration));
                target.GetComponent<Enemies>().AddDebuff(_ShockDebuff);
            }
            lightningBolt.transform.position = PlayerAim.GetMouseWorldPosition();
        }
        // The value returned to the caller is whatever ChargeManaCost returns.
        return ChargeManaCost();
    }
    public override bool ValidTarget(GameObject target)
    {
        // Rune 1 picks its own random target, so any click counts as valid while an enemy is
        // there to pick. All other variants need a target object.
        if (GlobalData.Instance.LightningBoltRune1)
        {
            return GameManager.Instance.EnemiesList.Count > 0;
        }
        if (target == null)
            return false;
        return true;
    }

}
