/*
 * Sets up the fire wheel spell. The constructor sets cost, cooldown, damage tiers and a buff or
 * debuff duration from the selected runes. CastSpell applies the shared fire rune effects, then
 * takes FireWheel objects from the pool around the player. With Blast Wave it spawns five wheels
 * and pushes, damages and slows nearby enemies; otherwise it spawns three. Seekers separately adds
 * a FireWheelSeeker buff to the player for the rune's duration.
 */
using System.Collections.Generic;
using UnityEngine;
public class FireWheelSpell : Spells
{
    /// <summary>
    /// Holds the push target for the enemy being handled in the Blast Wave loop and is overwritten
    /// for each enemy.
    /// </summary>
    Vector3 location;
    /// <summary>
    /// Replaced on each Blast Wave cast by GameManager's list, so it refers to that same list
    /// object, not a copy.
    /// </summary>
    List<Enemies> EnemiesList = new List<Enemies>();
    public FireWheelSpell()
    {
        SpellName = "FireWheel";
        RuneName1 = "Piercing Flame";
        RuneName2 = "Seekers";
        RuneName3 = "Blast Wave";
        ManaCost = 5;
        SpellCooldown = 4f * GlobalData.Instance.AttackSpeed;
        Rune1Unlocked = GlobalData.Instance.FireWheelRune1Unlocked;
        Rune2Unlocked = GlobalData.Instance.FireWheelRune2Unlocked;
        Rune3Unlocked = GlobalData.Instance.FireWheelRune3Unlocked;

        Damage1 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Fire, 1) + 4) * GameManager.Instance.Player.GetDamageMultiplyer();
        Damage2 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Fire, 2) + 3) * GameManager.Instance.Player.GetDamageMultiplyer();
        Damage3 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Fire, 1) + 5) * GameManager.Instance.Player.GetDamageMultiplyer();
        Damage = Damage1;

        // Later rune blocks overwrite earlier ones. Duration is set only by runes 2 and 3 and
        // otherwise keeps whatever value it already holds.
        if (GlobalData.Instance.FireWheelRune1)
        {
            ManaCost = 20;
            SpellCooldown = 6f * GlobalData.Instance.AttackSpeed;
            Damage = Damage2;
        }
        if (GlobalData.Instance.FireWheelRune2)
        {
            ManaCost = 15;
            SpellCooldown = 6f * GlobalData.Instance.AttackSpeed;
            Damage = Damage1;
            // The Seekers buff lasts 6 × Duration, but if rune 3 is also set, its 3 × Duration
            // overwrites this.
            duration = 6f * GlobalData.Instance.Duration;
        }
        if (GlobalData.Instance.FireWheelRune3)
        {
            SpellCooldown = 8f * GlobalData.Instance.AttackSpeed;
            Damage = Damage3;
            ManaCost = 15;
            duration = 3f * GlobalData.Instance.Duration;
        }
        // Example: base 5 with FireAttackPower 4 and AttackPower 2 gives 5 + 1 + 1 = 7.
        ManaCost = ManaCost + (GlobalData.Instance.FireAttackPower / 4) + (GlobalData.Instance.AttackPower / 2);
    }

    public override void ShowToolTip()
    {
        // The base tooltip shows no AoE line, unlike the rune tooltips.
        GameManager.Instance.ShowToolTip("Fire Wheel", "Surround yourself with 3 fireballs that deal damage when an enemy runs into them" +
        "\nMana Cost: " + ManaCost.ToString() +
        "\nCooldown: " + SpellCooldown.ToString() +
        "\nDamage " + Damage1.ToString());
        base.ShowToolTip();
    }
    public override void ShowRuneToolTip(int RuneIndex)
    {
        if (RuneIndex == 1)
        {
            GameManager.Instance.ShowToolTip(RuneName1, "The fireballs no longer explode when encountering an enemy, but pierce instead" +
        "\nMana Cost: " + ManaCost.ToString() +
        "\nCooldown: " + SpellCooldown.ToString() +
        "\nDamage " + Damage2.ToString() +
        "\nAoE Damage " + (Damage2 / 4));
        }
        else if (RuneIndex == 2)
        {
            GameManager.Instance.ShowToolTip(RuneName2, "Fire balls now seek out nearby targets, after a fireball explodes it will regenerate after a short time" +
        "\nMana Cost: " + ManaCost.ToString() +
        "\nCooldown: " + SpellCooldown.ToString() +
        "\nDamage " + Damage1.ToString() +
        "\nAoE Damage " + (Damage1 / 4));
        }
        else if (RuneIndex == 3)
        {
            GameManager.Instance.ShowToolTip(RuneName3, "When casting, push away all nemies 2 away dealing damage, and slowing them down" +
        "\nMana Cost: " + ManaCost.ToString() +
        "\nCooldown: " + SpellCooldown.ToString() +
        "\nDamage " + Damage3.ToString() +
        "\nAoE Damage " + (Damage3 / 4));
        }
        else
        {
            ShowToolTip();
        }
        base.ShowToolTip();
    }

    public override int CastSpell(GameObject target, Vector3 MousePosition)
    {

        float HotBonus = 1f;

        GameManager.Instance.SoundManager.GetComponent<SoundManager>().PlaySFX("BasicFireball");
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

        // One FinalDamage value serves every wheel and the Blast Wave hit on each enemy.
        FinalDamage = (int)(Damage * GetDamageMultiplyer() * HotBonus);



        // One wheel is fetched before the branch and used by whichever path runs; f is then
        // reassigned for each further wheel.
        FireWheel f = GameManager.Instance.Pool.GetObject("FireWheel").GetComponent<FireWheel>();
        if (GlobalData.Instance.FireWheelRune3)
        {
            f.damage = FinalDamage;
            // Blast Wave spawns five wheels, passing 120, 134, 60, 36 and 12 as the second
            // Initialize argument.
            f.Initialize(GameManager.Instance.Player, 120);

            f = GameManager.Instance.Pool.GetObject("FireWheel").GetComponent<FireWheel>();
            f.damage = FinalDamage;
            f.Initialize(GameManager.Instance.Player, 134);

            f = GameManager.Instance.Pool.GetObject("FireWheel").GetComponent<FireWheel>();
            f.damage = FinalDamage;
            f.Initialize(GameManager.Instance.Player, 60);

            f = GameManager.Instance.Pool.GetObject("FireWheel").GetComponent<FireWheel>();
            f.damage = FinalDamage;
            f.Initialize(GameManager.Instance.Player, 36);

            f = GameManager.Instance.Pool.GetObject("FireWheel").GetComponent<FireWheel>();
            f.damage = FinalDamage;
            f.Initialize(GameManager.Instance.Player, 12);

            EnemiesList = GameManager.Instance.EnemiesList;
            foreach (Enemies enemy in EnemiesList)
            {
                // The radius is 4 × ProjectileSize, measured in x and y only; ProjectileSize 1.5
                // gives 6.
                if (Vector2.Distance(GameManager.Instance.Player.transform.position, enemy.transform.position) < 4 * GlobalData.Instance.ProjectileSize)
                {
                    float X = enemy.transform.position.x - GameManager.Instance.Player.transform.position.x;
                    float Y = enemy.transform.position.y - GameManager.Instance.Player.transform.position.y;
                    // Adding the player-to-enemy offset to the enemy's position puts the push
                    // target twice as far out on the same line: player (0,0) and enemy (1,2) give
                    // (2,4).
                    location = enemy.transform.position + new Vector3(X, Y, 0f);

                    // The target and a push speed of 3 are set on the Enemies component along with
                    // the push flag.
                    enemy.GetComponent<Enemies>().push = true;
                    enemy.GetComponent<Enemies>().PushLocation = location;
                    enemy.GetComponent<Enemies>().pushSpeed = 3f;
                    enemy.TakeDamage(FinalDamage, GameManager.CommonEffectsIndex.fireWheelDamage);
                    // A slow is added only when CheckForDebuffDamage for "Slow" returns false. It
                    // lasts the rune 3 duration of 3 × Duration.
                    if (enemy.CheckForDebuffDamage("Slow", 0) == false)
                    {
                        Debuff slow = new SlowDebuff(enemy, duration);
                        enemy.GetComponent<Enemies>().AddDebuff(slow);
                    }
                }
            }
        }
        else
        {
            // Without Blast Wave, three wheels spawn with the values 120, 30 and -60, each 90
            // apart.
            f.damage = FinalDamage;
            f.Initialize(GameManager.Instance.Player, 120);

            f = GameManager.Instance.Pool.GetObject("FireWheel").GetComponent<FireWheel>();
            f.damage = FinalDamage;
            f.Initialize(GameManager.Instance.Player, 30);
            f = GameManager.Instance.Pool.GetObject("FireWheel").GetComponent<FireWheel>();
            f.damage = FinalDamage;
            f.Initialize(GameManager.Instance.Player, -60);
        }
        // Seekers is checked outside the Blast Wave branch, so it applies together with either
        // wheel layout.
        if (GlobalData.Instance.FireWheelRune2)
        {
            Buff seek = new FireWheelSeeker(GameManager.Instance.Player, duration);
            GameManager.Instance.Player.GetComponent<Player>().AddBuff(seek);
        }


        // The mana value returned comes from ChargeManaCost.
        return ChargeManaCost();
    }

}
