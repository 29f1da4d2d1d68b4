/*
 * Builds the Frost Armor spell from global rune and stat settings and, when cast, applies one of
 * four effects chosen by the active rune. The constructor fixes cost, cooldown, duration and the
 * two damage values once, reading GlobalData and the player's damage calculation. CastSpell then
 * scales that damage by the spell and Icey Hot multipliers and updates shared player state such as
 * cold stacks and the Master of Ice timer. It spawns buffs or pooled objects and ends in
 * ChargeManaCost, which may take health as well as returning mana. GetManaCost computes the same
 * mana figure without touching health.
 */
using UnityEngine;

public class FrostArmorSpell : Spells
{
    public FrostArmorSpell() // Player is Caster
    {   
        SpellName = "FrostArmor";
        RuneName1 = "Frozen Core";
        RuneName2 = "Chilling Aura";
        RuneName3 = "Frost Blast";
        ManaCost = 5;
        // Cooldown and duration are multiplied by the global AttackSpeed and Duration factors
        // once, here, so an existing instance keeps the values it was built with.
        SpellCooldown = 4 * GlobalData.Instance.AttackSpeed;
        duration = 4 * GlobalData.Instance.Duration;
        // Damage1 adds 1 to the player's ice damage calculation before the player's multiplier.
        // Damage2 also adds 2 plus 5% of MaxHealth, truncated, so a MaxHealth of 130 adds 6.
        Damage1 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Ice, 2) + 1) * GameManager.Instance.Player.GetDamageMultiplyer();
        Damage2 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Ice, 1) + 2 + (int)(GameManager.Instance.Player.MaxHealth * .05f)) * GameManager.Instance.Player.GetDamageMultiplyer();
        Rune1Unlocked = GlobalData.Instance.FrostArmorRune1Unlocked;
        Rune2Unlocked = GlobalData.Instance.FrostArmorRune2Unlocked;
        Rune3Unlocked = GlobalData.Instance.FrostArmorRune3Unlocked;
        // The rune checks run in order and later ones overwrite earlier ones. With runes 1 and 2
        // both set, the base cost is 8, not 10, while rune 1's 6x cooldown stays. Damage is
        // assigned only when rune 2 or rune 3 is set.
        if (GlobalData.Instance.FrostArmorRune1)
        {
            SpellCooldown = 6 * GlobalData.Instance.AttackSpeed;
            ManaCost = 10;
        }
        if (GlobalData.Instance.FrostArmorRune2) 
        {
            Damage = Damage1;
            ManaCost = 8;
        }
        if (GlobalData.Instance.FrostArmorRune3)
        {
            Damage = Damage2;
        }
        // Integer division applies to both stat terms: a base of 5 with IceAttackPower 9 and
        // AttackPower 5 gives 5 + 2 + 2 = 9.
        ManaCost = ManaCost + (GlobalData.Instance.IceAttackPower / 4) + (GlobalData.Instance.AttackPower / 2);
    }

   
    public override void ShowToolTip()
    {
        GameManager.Instance.ShowToolTip("Frost Armor", "Create armor of frost around you reducing the damage taken" + "\n" +  "Mana Cost: " + this.ManaCost + "\n" + "Cooldown: " + this.SpellCooldown + "\n" + "Reduces damage by 20%");
        base.ShowToolTip();
    }
    /// <summary>
    /// Index 1 to 3 shows that rune's text; any other index falls back to the main tooltip.
    /// </summary>
    public override void ShowRuneToolTip(int RuneIndex)
    {
        if (RuneIndex == 1)
        {
            GameManager.Instance.ShowToolTip(this.RuneName1, "Become immune to damage for a short time, but unable to move. During the duration do AoE damage" + "\n" +  "Mana Cost: " + this.ManaCost + "\n" + "Cooldown: " + this.SpellCooldown + "\n" + "Damage " + this.Damage1 + "\n");
        }
        else if (RuneIndex == 2) 
        {
            GameManager.Instance.ShowToolTip(this.RuneName2, "Create an aura around you that slows and can damage enemies" + "\n" + "Mana Cost: " + this.ManaCost + "\n" + "Cooldown: " + this.SpellCooldown + "\n" + "Damage " + this.Damage1 + "\n" + "AoE Damage " + ((Damage1)/4));
        }
        else if (RuneIndex == 3)
        {
            GameManager.Instance.ShowToolTip(this.RuneName3, "WHen cast, and expires creates ice shards around the user" + "\n" +  "Mana Cost: " + this.ManaCost + "\n" + "Cooldown: " + this.SpellCooldown + "\n" + "Damage " + this.Damage2 + "\n" + "AoE Damage " + ((Damage2) / 4));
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

        GameManager.Instance.SoundManager.GetComponent<SoundManager>().PlaySFX("FrostArmor");
        // Each cast adds one cold stack while the count is below 50. Each heat stack raises the
        // damage factor by 5%, so 4 heat stacks give 1.2.
        if (GlobalData.Instance.IceyHotRune > 0)
        {
            if (GameManager.Instance.Player.IceyHotColdStacks < 50)
            {
                GameManager.Instance.Player.IceyHotColdStacks += 1;
            }

            damageMuliplyer = 1 + (GameManager.Instance.Player.IceyHotHeatStacks * .05f);
        }

        // Each cast sets the timer back to 0, so its count restarts from the latest cast instead
        // of running on.
        if (GlobalData.Instance.MasterOfTheElementsRune > 0)
        {
            GameManager.Instance.Player.MasterofIceTimer = 0;
            GameManager.Instance.Player.MasterofIce = true;
        }



        // Example: Damage 20, spell multiplier 1.5 and factor 1.2 give 36; the product is
        // truncated to int.
        FinalDamage = (int)(Damage * GetDamageMultiplyer() * damageMuliplyer);
        // Only one branch runs, checked as rune 1, rune 2, rune 3 and then the plain armor buff.
        // This order decides which effect a player with several runes gets.
        if (GlobalData.Instance.FrostArmorRune1)
        {
            Buff Buff1 = new FrozenCoreBuff(GameManager.Instance.Player, duration);
            GameManager.Instance.Player.GetComponent<Player>().AddBuff(Buff1);
            // The invulnerability outlasts the Frozen Core buff by 0.3 seconds.
            Buff Buff2 = new Invulnerable(GameManager.Instance.Player, duration + 0.3f);
            GameManager.Instance.Player.GetComponent<Player>().AddBuff(Buff2);
        }
        else if (GlobalData.Instance.FrostArmorRune2)
        {
            // The aura comes from the pool and gets this cast's FinalDamage before SetScale and
            // Initialize are called with the player.
            FrostAura FrostAura1 = GameManager.Instance.Pool.GetObject("FrostAura").GetComponent<FrostAura>();
            FrostAura1.damage = FinalDamage;
            FrostAura1.SetScale();
            FrostAura1.Initialize(GameManager.Instance.Player);
        }
        else if (GlobalData.Instance.FrostArmorRune3)
        {
            // Eight pooled shards are spawned around the player. Four sit one unit out on the axes
            // (up, right, down, left) and four sit half a unit out on each axis along the
            // diagonals. Each gets FinalDamage and its own index, 0 to 7, in Initialize.
            IceShard IceShard1 = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
            IceShard1.damage = FinalDamage;
            IceShard1.transform.position = GameManager.Instance.Player.transform.position + new Vector3(0, 1f, 0);
            IceShard1.Initialize(GameManager.Instance.Player, 0);

            IceShard IceShard2 = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
            IceShard2.damage = FinalDamage;
            IceShard2.transform.position = GameManager.Instance.Player.transform.position + new Vector3(1, 0, 0);
            IceShard2.Initialize(GameManager.Instance.Player, 1);
            
            IceShard IceShard3 = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
            IceShard3.damage = FinalDamage;
            IceShard3.transform.position = GameManager.Instance.Player.transform.position + new Vector3(.5f, .5f, 0);
            IceShard3.Initialize(GameManager.Instance.Player, 2);
            
            IceShard IceShard4 = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
            IceShard4.damage = FinalDamage;
            IceShard4.transform.position = GameManager.Instance.Player.transform.position + new Vector3(0, -1, 0);
            IceShard4.Initialize(GameManager.Instance.Player, 3);
            
            IceShard IceShard5 = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
            IceShard5.damage = FinalDamage;
            IceShard5.transform.position = GameManager.Instance.Player.transform.position + new Vector3(-1, 0, 0);
            IceShard5.Initialize(GameManager.Instance.Player, 4);
            
            IceShard IceShard6 = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
            IceShard6.damage = FinalDamage;
            IceShard6.transform.position = GameManager.Instance.Player.transform.position + new Vector3(-.5f, -.5f, 0);
            IceShard6.Initialize(GameManager.Instance.Player, 5);
            
            IceShard IceShard7 = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
            IceShard7.damage = FinalDamage;
            IceShard7.transform.position = GameManager.Instance.Player.transform.position + new Vector3(-.5f, .5f, 0);
            IceShard7.Initialize(GameManager.Instance.Player, 6);
            
            IceShard IceShard8 = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
            IceShard8.damage = FinalDamage;
            IceShard8.transform.position = GameManager.Instance.Player.transform.position + new Vector3(.5f, -.5f, 0);
            IceShard8.Initialize(GameManager.Instance.Player, 7);

        }
        else 
        {
            Buff Buff1 = new FrostArmor(GameManager.Instance.Player, duration);
            GameManager.Instance.Player.GetComponent<Player>().AddBuff(Buff1);
        }
        // The returned mana is the charged cost, so any health part of the price is taken at this
        // point.
        return ChargeManaCost();
    }
    /// <summary>
    /// Preview of the cost, without side effects. Blood Power applies here whatever the summon, as
    /// in ChargeManaCost.
    /// </summary>
    public override int GetManaCost()
    {
        int Cost = ManaCost;
        // The Nibbles step applies when summon 1 is in either slot and health exceeds 20% of
        // ManaCost. With ManaCost 20 the cost becomes (int)(20 × 0.6) = 12.
        if ((1 == GlobalData.Instance.Selectedsummon1) || (1 == GlobalData.Instance.Selectedsummon2))
        {
            if (GlobalData.Instance.NibblesPassive2Unlocked && GameManager.Instance.Player.Health > (int)(ManaCost * .2f))
            {

                Cost = (int)(ManaCost * .6f);
            }
        }
        // Blood Power divides the cost by 1 + 0.15 per rank and truncates: a cost of 12 at rank 2
        // becomes (int)(12 / 1.3) = 9.
        if (GlobalData.Instance.BloodPowerRune > 0)
        {
            Cost = (int)(Cost / (1 + (GlobalData.Instance.BloodPowerRune * .15f)));

        }

        // Amplification then raises the cost by 10% per stack per rank: 2 stacks at rank 1 turn 9
        // into (int)10.8 = 10.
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
        // Follows the same steps as GetManaCost, so both give the same mana figure for the same
        // starting state, but this method also takes health. With ManaCost 20 the Nibbles step
        // removes 4 health and leaves a cost of 12.
        int Cost = ManaCost;
        //Possible Config Change, but nibbles takes more hp and less MP in return
        if ((1 == GlobalData.Instance.Selectedsummon1) || (1 == GlobalData.Instance.Selectedsummon2))
        {
            if (GlobalData.Instance.NibblesPassive2Unlocked && GameManager.Instance.Player.Health > (int)(ManaCost * .2f))
            {
                GameManager.Instance.Player.Health = GameManager.Instance.Player.Health - (int)(ManaCost * .2f);
                Cost = (int)(ManaCost * .6f);
            }
        }
        if (GlobalData.Instance.BloodPowerRune > 0)
        {
            // The mana that Blood Power removes is paid in health instead: going from 12 to 9
            // costs 3 health. If health is not above that amount, health is set to 1.
            float NewCost = Cost / (1 + (GlobalData.Instance.BloodPowerRune * .15f));
            int OldCost = Cost;
            Cost = (int)NewCost;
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
        if (GlobalData.Instance.IceyHotRune > 0 && GameManager.Instance.Player.IceyHotHeatStacks > 0)
        {
            Cost = (int)(Cost * (1 + (GameManager.Instance.Player.IceyHotHeatStacks * .05f)));
        }
        return Cost;
    }
}
