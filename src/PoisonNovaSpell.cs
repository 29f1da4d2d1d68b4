/*
 * Builds the Poison Nova spell. The constructor takes a snapshot of cost, cooldown and damage from
 * the player's stats and the rune flags. The tooltip methods format those fields, and CastSpell
 * spends them. A cast pulls poison projectiles from the shared object pool and fires a ring of
 * eight around the player. It then adds a wall, mass or pool for each rune flag that is on, and
 * repeats the ring around each selected summon whose fourth passive is unlocked. Mana is charged
 * last, through the base class, and that result is what CastSpell returns.
 */
using UnityEngine.UI;
using UnityEngine;
using TMPro;

public class PoisonNovaSpell : Spells
{
    /// <summary>
    /// Everything here is computed once, when the instance is built, and nothing in this class
    /// recomputes it. Later changes to stats or rune flags show up only in a newly constructed
    /// instance.
    /// </summary>
    public PoisonNovaSpell()
    {
        SpellName = "Poison Nova";
        RuneName1 = "Muck Wall";
        RuneName2 = "Poison Mass";
        RuneName3 = "Poison Trail";
        ManaCost = 12 ;
        // Cooldown scales linearly with AttackSpeed: with an AttackSpeed of 0.5, the 6 becomes 3.
        SpellCooldown = 6 * GlobalData.Instance.AttackSpeed;
        // In this class, duration is read only by the third rune, as the length of the pool buff
        // added in CastSpell.
        duration = 6 * GlobalData.Instance.Duration;

        Rune1Unlocked = GlobalData.Instance.PoisonNovaRune1Unlocked;
        Rune2Unlocked = GlobalData.Instance.PoisonNovaRune2Unlocked;
        Rune3Unlocked = GlobalData.Instance.PoisonNovaRune3Unlocked;

        // Both damage values share the player's poison calculation and differ only in the flat
        // bonus. If that calculation gives 5 and the player multiplier is 2, Damage1 is (5 + 3) ×
        // 2 = 16 and Damage2 is (5 + 8) × 2 = 26. The player multiplier is built in here, and
        // CastSpell applies the spell's own multiplier on top.
        Damage1 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Poison, 2) + 3) *  GameManager.Instance.Player.GetDamageMultiplyer();
        Damage2 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Poison, 2) + 8) *  GameManager.Instance.Player.GetDamageMultiplyer();

          // The base damage is set first, so casts use Damage1 when no rune flag is on, or when
          // only the second or third is on.
          Damage = Damage1;
        // The chain is checked in order, so if several rune flags are on, the first rune alone
        // decides cost, cooldown and damage here. CastSpell still spawns the extra object for each
        // flag that is on.
        if(GlobalData.Instance.PoisonNovaRune1)
        {
          ManaCost = 15;
          SpellCooldown = 6 * GlobalData.Instance.AttackSpeed;
          Damage = Damage2;
        } else if (GlobalData.Instance.PoisonNovaRune2)
        {
          ManaCost = 20;
          SpellCooldown = 8 * GlobalData.Instance.AttackSpeed;
        } else if (GlobalData.Instance.PoisonNovaRune3)
        {
          ManaCost = 10;
          SpellCooldown = 6 * GlobalData.Instance.AttackSpeed;
        }
        // The stat surcharge is added after the rune's base cost is chosen, so it applies to every
        // variant. With PoisonAttackPower 8 and AttackPower 4, the first rune's 15 becomes 15 + 2
        // + 2 = 19.
        ManaCost = ManaCost + (GlobalData.Instance.PoisonAttackPower/4) + (GlobalData.Instance.AttackPower/2);

    }
    
	/// <summary>
	/// The tooltip shows Damage, the one casts use, which the first rune raises.
	/// </summary>
	public override void ShowToolTip()
    {
        GameManager.Instance.ShowToolTip(SpellName, "Shoot 8 projectiles from around player and poisons any target hit" + 
        "\nMana Cost: " + ManaCost.ToString()  + 
        "\nCooldown: " + SpellCooldown.ToString()  + 
        "\nDamage " + Damage.ToString());
        base.ShowToolTip();
    }

    /// <summary>
    /// RuneIndex 1 to 3 previews that rune, writing its base mana cost into ManaCost before
    /// formatting; any other index falls back to the normal tooltip.
    /// </summary>
    public override void ShowRuneToolTip(int RuneIndex)
    {
        if(RuneIndex == 1)
        {
          ManaCost = 15;
          GameManager.Instance.ShowToolTip(RuneName1, "Shoot 8 projectiles from around player and poisons any target hit" + 
          "\nMana Cost: " + ManaCost.ToString()  + 
          "\nCooldown: " + SpellCooldown.ToString()  + 
          "\nDamage " + Damage1.ToString());

        } else if (RuneIndex == 2)
        {
          ManaCost = 20;
          GameManager.Instance.ShowToolTip(RuneName2, "Shoot 8 projectiles from around player and poisons any target hit. Also spawns a poison Mass at target location that shoots a poison nova periodically" + 
          "\nMana Cost: " + ManaCost.ToString()  + 
          "\nCooldown: " + SpellCooldown.ToString()  + 
          "\nDamage " + Damage1.ToString());

        }
        else if (RuneIndex == 3)
        {
          ManaCost = 10;
          GameManager.Instance.ShowToolTip(RuneName3, "Shoot 8 projectiles from around player and poisons any target hit. This also leaves behind poison pools that damages and poison's enemies" + 
          "\nMana Cost: " + ManaCost.ToString()  + 
          "\nCooldown: " + SpellCooldown.ToString()  + 
          "\nDamage " + Damage1.ToString());

        }else {
          ShowToolTip();
        }
          base.ShowToolTip();
    }

    /// <summary>
    /// Every object this cast spawns comes from GameManager's pool and may be a reused instance.
    /// Each object's damage and position are therefore assigned on every cast rather than left from
    /// its last use.
    /// </summary>
    public override int CastSpell(GameObject target, Vector3 MousePosition){
    GameManager.Instance.SoundManager.GetComponent<SoundManager>().PlaySFX("Venom2");

      // With the element-mastery rune owned, each poison cast restarts the player's poison mastery
      // timer at zero and turns its flag on.
      if(GlobalData.Instance.MasterOfTheElementsRune > 0){
        GameManager.Instance.Player.MasterofPoisonTimer = 0f;
        GameManager.Instance.Player.MasterofPoison = true;
      }

      // The spell's own multiplier is applied at cast time on top of the stored Damage, and the
      // int cast drops the fraction. A Damage of 16 with a multiplier of 1.3 gives 20.8, stored as
      // 20. Every projectile below, including those at the summons, uses this one value.
      FinalDamage = (int)(Damage * GetDamageMultiplyer());

      // The ring is eight projectiles: four on the diagonals at (±1, ±1), about 1.41 units from
      // the player, and four on the axes at 1.5 units. Each gets a distinct index from 0 to 7 in
      // Initialize. Damage and position are set before Initialize runs, so it sees this cast's
      // values.
      PoisonNova p = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
      p.damage = FinalDamage;
      p.transform.position = GameManager.Instance.Player.transform.position + new Vector3(1,1,0);
      p.Initialize(GameManager.Instance.Player, 0);

      PoisonNova p1 = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
      p1.damage = FinalDamage;
      p1.transform.position = GameManager.Instance.Player.transform.position + new Vector3(1,-1,0);
      p1.Initialize(GameManager.Instance.Player, 1);

      PoisonNova pm = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
      pm.damage = FinalDamage;
      pm.transform.position = GameManager.Instance.Player.transform.position + new Vector3(1.5f,0,0);
      pm.Initialize(GameManager.Instance.Player, 2);

      PoisonNova p2 = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
      p2.damage = FinalDamage;
      p2.transform.position = GameManager.Instance.Player.transform.position + new Vector3(-1,-1,0);
      p2.Initialize(GameManager.Instance.Player, 3);

      PoisonNova p3 = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
      p3.damage = FinalDamage;
      p3.transform.position = GameManager.Instance.Player.transform.position + new Vector3(-1,1,0);
      p3.Initialize(GameManager.Instance.Player, 4);

      PoisonNova p4 = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
      p4.damage = FinalDamage;
      p4.transform.position = GameManager.Instance.Player.transform.position + new Vector3(-1.5f,0,0);
      p4.Initialize(GameManager.Instance.Player, 5);

      PoisonNova pa = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
      pa.damage = FinalDamage;
      pa.transform.position = GameManager.Instance.Player.transform.position + new Vector3(0,1.5f,0);
      pa.Initialize(GameManager.Instance.Player, 6);

      PoisonNova p5 = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
      p5.damage = FinalDamage;
      p5.transform.position = GameManager.Instance.Player.transform.position + new Vector3(0,-1.5f,0);
      p5.Initialize(GameManager.Instance.Player, 7);

        // The three rune checks are separate ifs, not a chain like the constructor's, so each rune
        // flag that is on adds its object to the same cast.
        if(GlobalData.Instance.PoisonNovaRune1)
        {
          // The wall starts at the weapon's aim end point and is initialized toward the mouse
          // position read from PlayerAim, not the MousePosition argument.
          PoisonWall p6 = GameManager.Instance.Pool.GetObject("MuckWall").GetComponent<PoisonWall>();
          p6.damage = FinalDamage;
          p6.transform.position = GameManager.Instance.playerAim.aimWeaponEndPointTransform.position;
          p6.Initialize(PlayerAim.GetMouseWorldPosition(), GameManager.Instance.Player);
        }
        if(GlobalData.Instance.PoisonNovaRune2)
        {
          // The mass is placed at the MousePosition argument, and this type takes its value
          // through Damage rather than damage.
          PoisonMass p7 = GameManager.Instance.Pool.GetObject("PoisonMass").GetComponent<PoisonMass>();
          p7.Damage = FinalDamage;
          p7.transform.position = MousePosition;
          p7.Initialize();
        }

        if(GlobalData.Instance.PoisonNovaRune3){

          // The buff lasts duration, the constructor's 6 × Duration snapshot, and is added through
          // the Player component on the player object.
          Buff b = new PoisonPoolBuff(GameManager.Instance.Player, duration);
          GameManager.Instance.Player.GetComponent<Player>().AddBuff(b);
          PoisonPool p8 = GameManager.Instance.Pool.GetObject("PoisonPool").GetComponent<PoisonPool>();
          // The pool's damage is recomputed as the poison calculation plus 1, so neither
          // multiplier nor FinalDamage applies: a calculation of 5 gives 6.
          p8.damage = GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Poison, 2) + 1;
          p8.transform.position = GameManager.Instance.Player.transform.position; 
          p8.SetScale();
          p8.InitializePoisonPool();
        }

        //Passive 4

        if((GlobalData.Instance.GooeyPassive4Unlocked && 2 == GlobalData.Instance.Selectedsummon1) ||
          (GlobalData.Instance.TheThingPassive4Unlocked && 3 == GlobalData.Instance.Selectedsummon1))
          {
              // Summon slot 1 gets its own ring when it holds summon 2 with GooeyPassive4Unlocked
              // set, or summon 3 with TheThingPassive4Unlocked set. The offsets and indexes match
              // the player's ring, but Initialize is given the summon's position instead of the
              // player.
              PoisonNova p21 = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
              p21.damage = FinalDamage;
              p21.transform.position = GameManager.Instance.GetComponent<CombatManager>().Summon1.transform.position + new Vector3(1,1,0);
              p21.Initialize(GameManager.Instance.GetComponent<CombatManager>().Summon1.transform.position, 0);

              PoisonNova p11 = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
              p11.damage = FinalDamage;
              p11.transform.position = GameManager.Instance.GetComponent<CombatManager>().Summon1.transform.position + new Vector3(1,-1,0);
              p11.Initialize(GameManager.Instance.GetComponent<CombatManager>().Summon1.transform.position, 1);

              PoisonNova p1m = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
              p1m.damage = FinalDamage;
              p1m.transform.position = GameManager.Instance.GetComponent<CombatManager>().Summon1.transform.position + new Vector3(1.5f,0,0);
              p1m.Initialize(GameManager.Instance.GetComponent<CombatManager>().Summon1.transform.position, 2);

              PoisonNova p12 = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
              p12.damage = FinalDamage;
              p12.transform.position = GameManager.Instance.GetComponent<CombatManager>().Summon1.transform.position + new Vector3(-1,-1,0);
              p12.Initialize(GameManager.Instance.GetComponent<CombatManager>().Summon1.transform.position, 3);

              PoisonNova p13 = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
              p13.damage = FinalDamage;
              p13.transform.position = GameManager.Instance.GetComponent<CombatManager>().Summon1.transform.position + new Vector3(-1,1,0);
              p13.Initialize(GameManager.Instance.GetComponent<CombatManager>().Summon1.transform.position, 4);

              PoisonNova p14 = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
              p14.damage = FinalDamage;
              p14.transform.position = GameManager.Instance.GetComponent<CombatManager>().Summon1.transform.position + new Vector3(-1.5f,0,0);
              p14.Initialize(GameManager.Instance.GetComponent<CombatManager>().Summon1.transform.position, 5);

              PoisonNova p1a = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
              p1a.damage = FinalDamage;
              p1a.transform.position = GameManager.Instance.GetComponent<CombatManager>().Summon1.transform.position + new Vector3(0,1.5f,0);
              p1a.Initialize(GameManager.Instance.GetComponent<CombatManager>().Summon1.transform.position, 6);

              PoisonNova p15 = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
              p15.damage = FinalDamage;
              p15.transform.position = GameManager.Instance.GetComponent<CombatManager>().Summon1.transform.position + new Vector3(0,-1.5f,0);
              p15.Initialize(GameManager.Instance.GetComponent<CombatManager>().Summon1.transform.position, 7);

          }

           // Slot 2 is tested the same way, independently of slot 1. With both slots qualifying,
           // one cast fires 8 + 8 + 8 = 24 projectiles, plus any rune objects.
           if((GlobalData.Instance.GooeyPassive4Unlocked && 2 == GlobalData.Instance.Selectedsummon2) ||
          (GlobalData.Instance.TheThingPassive4Unlocked && 3 == GlobalData.Instance.Selectedsummon2))
            {
              PoisonNova p22 = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
              p22.damage = FinalDamage;
              p22.transform.position = GameManager.Instance.GetComponent<CombatManager>().Summon2.transform.position + new Vector3(1,1,0);
              p22.Initialize(GameManager.Instance.GetComponent<CombatManager>().Summon2.transform.position, 0);

              PoisonNova p21 = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
              p21.damage = FinalDamage;
              p21.transform.position = GameManager.Instance.GetComponent<CombatManager>().Summon2.transform.position + new Vector3(1,-1,0);
              p21.Initialize(GameManager.Instance.GetComponent<CombatManager>().Summon2.transform.position, 1);

              PoisonNova p2m = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
              p2m.damage = FinalDamage;
              p2m.transform.position = GameManager.Instance.GetComponent<CombatManager>().Summon2.transform.position + new Vector3(1.5f,0,0);
              p2m.Initialize(GameManager.Instance.GetComponent<CombatManager>().Summon2.transform.position, 2);

              PoisonNova p23 = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
              p23.damage = FinalDamage;
              p23.transform.position = GameManager.Instance.GetComponent<CombatManager>().Summon2.transform.position + new Vector3(-1,-1,0);
              p23.Initialize(GameManager.Instance.GetComponent<CombatManager>().Summon2.transform.position, 3);

              PoisonNova p24 = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
              p24.damage = FinalDamage;
              p24.transform.position = GameManager.Instance.GetComponent<CombatManager>().Summon2.transform.position + new Vector3(-1,1,0);
              p24.Initialize(GameManager.Instance.GetComponent<CombatManager>().Summon2.transform.position, 4);

              PoisonNova p25 = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
              p25.damage = FinalDamage;
              p25.transform.position = GameManager.Instance.GetComponent<CombatManager>().Summon2.transform.position + new Vector3(-1.5f,0,0);
              p25.Initialize(GameManager.Instance.GetComponent<CombatManager>().Summon2.transform.position, 5);

              PoisonNova p2a = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
              p2a.damage = FinalDamage;
              p2a.transform.position = GameManager.Instance.GetComponent<CombatManager>().Summon2.transform.position + new Vector3(0,1.5f,0);
              p2a.Initialize(GameManager.Instance.GetComponent<CombatManager>().Summon2.transform.position, 6);

              PoisonNova p26 = GameManager.Instance.Pool.GetObject("PoisonNova").GetComponent<PoisonNova>();
              p26.damage = FinalDamage;
              p26.transform.position = GameManager.Instance.GetComponent<CombatManager>().Summon2.transform.position + new Vector3(0,-1.5f,0);
              p26.Initialize(GameManager.Instance.GetComponent<CombatManager>().Summon2.transform.position, 7);

            }

      // Mana is charged only after everything is spawned, and its result is the cast's return
      // value.
      return ChargeManaCost();
    }
     
}
