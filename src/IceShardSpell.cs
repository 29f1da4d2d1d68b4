/*
 * Defines Ice Shard, a rapid, low-cost projectile spell. A cast fires one pooled shard from the
 * weapon toward the mouse or, with the first rune, two shards from the player toward random
 * points. The constructor fixes cost, a 0.1 second cooldown and damage. CastSpell updates cold
 * stacks and Master of Ice state, spawns the shards and returns ChargeManaCost. GetManaCost keeps
 * a private timer and returns a cost, charging health as it does, only once per five seconds of
 * accumulated frame time; it returns 0 otherwise.
 */
using UnityEngine;

public class IceShardSpell : Spells 
{
    public IceShardSpell() // Player is Caster
    {

        SpellName = "Ice Shard";
        RuneName1 = "Hail Storm";
        RuneName2 = "Splitting Ice";
        RuneName3 = "Empowered Channeling";
        ManaCost = 2;
        SpellCooldown = .1f;
        Rune1Unlocked = GlobalData.Instance.IceShardRune1Unlocked;
        Rune2Unlocked = GlobalData.Instance.IceShardRune2Unlocked;
        Rune3Unlocked = GlobalData.Instance.IceShardRune3Unlocked;
        // The second argument to the ice damage calculation is 4 here, against 1 or 2 in the other
        // ice spells.
        Damage1 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Ice, 4) + 1) * GameManager.Instance.Player.GetDamageMultiplyer();
        // Rune 1 lowers the base cost to 1 before the stat additions. With IceAttackPower 4 and
        // AttackPower 2 the cost is 1 + 1 + 1 = 3.
        if (GlobalData.Instance.IceShardRune1) 
        {
            ManaCost = 1;
        }
        ManaCost = ManaCost + (GlobalData.Instance.IceAttackPower / 4) + (GlobalData.Instance.AttackPower / 2);
       
        Damage = Damage1;
    }
    public override void ShowToolTip()
    {
        GameManager.Instance.ShowToolTip(SpellName, "Shoots a small icicle rapidly" + "\n" + "Mana Cost: " + this.ManaCost + "\n" + "Cooldown: " + this.SpellCooldown + "\n" + "Damage " + this.Damage1);
        base.ShowToolTip();
    }
    public override void ShowRuneToolTip(int RuneIndex)
    {
        if (RuneIndex == 1)
        {
            GameManager.Instance.ShowToolTip(RuneName1, "Shoots icicles all around you instead of a direction, with more icicles shooting" + "\n" + "Mana Cost: " + this.ManaCost + "\n" + "Cooldown: " + this.SpellCooldown + "\n" + "Damage " + this.Damage1 + "\n" + "AoE Damage " + ((Damage1) / 4));
        }
        else if (RuneIndex == 2) 
        {
            GameManager.Instance.ShowToolTip(RuneName2, "Chance on every hit to then ricochet in a random direction" + "\n" + "Mana Cost: " + this.ManaCost + "\n" + "Cooldown: " + this.SpellCooldown + "\n" + "Damage " + this.Damage1 + "\n" + "AoE Damage " + ((Damage1) / 4));
        }
        else if (RuneIndex == 3)
        {
            GameManager.Instance.ShowToolTip(RuneName3, "the longer you are holding the button down, the stronger the spell gets(currently does not work, seeing if I get a better idea)" + "\n" + "Mana Cost: " + this.ManaCost + "\n" + "Cooldown: " + this.SpellCooldown + "\n" + "Damage " + this.Damage1 + "\n" + "AoE Damage " + ((Damage1) / 4));
        }
        else 
        {
            ShowToolTip();
        }
        base.ShowToolTip();
    }
    public override int GetManaCost()
    {
        // Each call adds Time.deltaTime. Until the total reaches tickTime (5 seconds) the method
        // returns 0. When it does, the timer resets to 0, dropping any excess, and a full cost is
        // computed. Called once per frame at 60 frames per second, it yields a cost about every
        // 300 calls.
        timeSinceTick += Time.deltaTime;
        if (timeSinceTick >= tickTime)
        {
            timeSinceTick = 0;
            //Possible Config Change, but nibbles takes more hp and less MP in return
            int Cost = ManaCost;
            if ((1 == GlobalData.Instance.Selectedsummon1) || (1 == GlobalData.Instance.Selectedsummon2))
            {
                if (GlobalData.Instance.NibblesPassive2Unlocked && GameManager.Instance.Player.Health > (int)(ManaCost * .2f))
                {

                    // This path takes health for the Nibbles and Blood Power parts, as
                    // ChargeManaCost does.
                    GameManager.Instance.Player.Health = GameManager.Instance.Player.Health - (int)(ManaCost * .2f);
                    Cost = (int)(ManaCost * .6f);
                }
            }
            if (GlobalData.Instance.BloodPowerRune > 0)
            {
                // Example: a cost of 5 at Blood Power rank 2 gives 5 / 1.3 = 3.85, so the mana
                // cost is 3 and 2 health is paid.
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
        else
        {
            return 0;
        }
    }
    public override int CastSpell(GameObject target, Vector3 MousePosition)
    {

        float damageMuliplyer = 1f;
        GameManager.Instance.SoundManager.GetComponent<SoundManager>().PlaySFX("IceArrow");
        if (GlobalData.Instance.IceyHotRune > 0)
        {
            if (GameManager.Instance.Player.IceyHotColdStacks < 50)
            {
                GameManager.Instance.Player.IceyHotColdStacks += 5;
            }

            damageMuliplyer = 1 + (GameManager.Instance.Player.IceyHotHeatStacks * .05f);
        }

        if (GlobalData.Instance.MasterOfTheElementsRune > 0)
        {
            GameManager.Instance.Player.MasterofIceTimer = 0;
            GameManager.Instance.Player.MasterofIce = true;
        }

        // Damage uses the same scaling as the other ice spells: each heat stack adds 5% to the
        // factor, and the product is truncated.
        FinalDamage = (int)(Damage * GetDamageMultiplyer() * damageMuliplyer);
        // The first pooled shard gets FinalDamage here, so the path without rune 1 needs no second
        // assignment.
        IceShard iceShard1 = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
        iceShard1.damage = FinalDamage;
        if (GlobalData.Instance.IceShardRune1) 
        {
            // Unity's integer Random.Range excludes its maximum, so each offset is a whole number
            // from -7 to 6. The shard starts at the player and is aimed at that offset point.
            var X = UnityEngine.Random.Range(-7, 7) +  GameManager.Instance.Player.transform.position.x;
            var Y = UnityEngine.Random.Range(-7, 7) + GameManager.Instance.Player.transform.position.y;
            iceShard1.transform.position = GameManager.Instance.Player.transform.position;
            iceShard1.damage = FinalDamage;
            iceShard1.Initialize(new Vector3(X , Y), GameManager.Instance.Player);

            // The variable is reused for a second shard with its own random point, so with rune 1
            // each cast fires two shards.
            iceShard1 = GameManager.Instance.Pool.GetObject("IceShard").GetComponent<IceShard>();
            X = UnityEngine.Random.Range(-7, 7) + GameManager.Instance.Player.transform.position.x;
             Y = UnityEngine.Random.Range(-7, 7) + GameManager.Instance.Player.transform.position.y;


    
            iceShard1.transform.position = GameManager.Instance.Player.transform.position;
            iceShard1.damage = FinalDamage;
            iceShard1.Initialize(new Vector3(X, Y), GameManager.Instance.Player);
        }
        else 
        {
            // Without rune 1 the shard starts at the weapon's end point and is aimed at
            // PlayerAim's mouse world position.
            iceShard1.transform.position = GameManager.Instance.playerAim.aimWeaponEndPointTransform.position;

            iceShard1.Initialize(PlayerAim.GetMouseWorldPosition(), GameManager.Instance.Player);
        }
        if (GlobalData.Instance.IceShardRune2) 
        {
            // With rune 1 also set, iceShard1 holds the second shard, so these two fields are
            // reset on that shard.
            iceShard1.GetComponent<IceShard>().orignalEnemy = null;
            iceShard1.GetComponent<IceShard>().newTarget = false;
        }
        

        // The cast is charged here with no tick timer, so every cast pays its full cost.
        return ChargeManaCost();
    }
    public override int ChargeManaCost()
    {
        int Cost = ManaCost;
        //Possible Config Change, but nibbles takes more hp and less MP in return
        if((1 == GlobalData.Instance.Selectedsummon1) || (1 == GlobalData.Instance.Selectedsummon2))
        {
            // Example: a ManaCost of 3 takes (int)0.6 = 0 health and leaves (int)1.8 = 1 mana,
            // provided health is above 0.
            if (GlobalData.Instance.NibblesPassive2Unlocked && GameManager.Instance.Player.Health > (int)(ManaCost * .2f))
            {
                GameManager.Instance.Player.Health = GameManager.Instance.Player.Health - (int)(ManaCost * .2f);
                Cost = (int)(ManaCost * .6f);
            }
        }
        if (GlobalData.Instance.BloodPowerRune > 0)
        {
            // The mana that Blood Power removes is paid in health. If health is not above that
            // amount, health is set to 1.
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
            if(stack > 0)
            {
                // Each Amplification stack adds 10% per rank: 3 stacks at rank 1 turn 5 into
                // (int)6.5 = 6.
                Cost = (int)(Cost * (1 + (stack * GlobalData.Instance.AmplificationRune *.1f)));
                
            }
        }
        if (GlobalData.Instance.IceyHotRune > 0 && GameManager.Instance.Player.IceyHotHeatStacks > 0)
        {
            Cost = (int)(Cost * (1 + (GameManager.Instance.Player.IceyHotHeatStacks * .05f)));
        }
        return Cost;
    }
    /// <summary>
    /// Seconds that GetManaCost has accumulated since it last returned a cost; tickTime is the
    /// 5-second interval it compares against.
    /// </summary>
    private float timeSinceTick;
    private float tickTime = 5f;
}
