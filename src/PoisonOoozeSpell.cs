/*
 * Builds the Poison Ooze spell, which sends a seeking ooze, or a rune variant of it, from the
 * weapon's aim point at an enemy. The constructor takes a snapshot of cost, cooldown and one of
 * four damage values chosen by rune flag. ValidTarget decides whether a cast may go ahead, and
 * CastSpell resolves the target enemy, spawns pooled objects and charges mana. The oozling rune
 * ignores the clicked target and has each of its three oozlings pick a living enemy at random
 * through selectRandomEnemy.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using TMPro;

public class PoisonOoozeSpell : Spells
{
    public PoisonOoozeSpell()
    {
        SpellName = "Poison Ooze";
        RuneName1 = "Giant Ooze" ;
        RuneName2 = "Oozlings";
        RuneName3 = "Spitting Ooze";
        ManaCost = 8 ;
        SpellCooldown = 4 * GlobalData.Instance.AttackSpeed;
        Rune1Unlocked = GlobalData.Instance.PoisonOozeRune1Unlocked;
        Rune2Unlocked = GlobalData.Instance.PoisonOozeRune2Unlocked;
        Rune3Unlocked = GlobalData.Instance.PoisonOozeRune3Unlocked;
        // The four damage values differ in flat bonus and in the argument to the minion
        // calculation. Damage2, used by the first rune, adds 8 and passes 1, while the others add
        // 4, 3 and 2 and pass 2. Each one includes the player's multiplier.
        Damage1 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Poison, 2) + 4 + GameManager.Instance.Player.GetDamageMinionCalculation(2)) *  GameManager.Instance.Player.GetDamageMultiplyer();
        Damage2 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Poison, 2) + 8 + GameManager.Instance.Player.GetDamageMinionCalculation(1)) *  GameManager.Instance.Player.GetDamageMultiplyer();
        Damage3 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Poison, 2) + 3 + GameManager.Instance.Player.GetDamageMinionCalculation(2)) *  GameManager.Instance.Player.GetDamageMultiplyer();
        Damage4 = (GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Poison, 2) + 2 + GameManager.Instance.Player.GetDamageMinionCalculation(2)) *  GameManager.Instance.Player.GetDamageMultiplyer();

        // Rune flags are checked in the order 1, 2, 3, the same order CastSpell tests them, so the
        // damage and cost chosen here belong to the variant that is actually cast.
        if(GlobalData.Instance.PoisonOozeRune1)
        {
          ManaCost = 15;
          SpellCooldown = 6 * GlobalData.Instance.AttackSpeed;
          Damage = Damage2;
        } else if (GlobalData.Instance.PoisonOozeRune2)
        {
          ManaCost = 15;
          SpellCooldown = 6 * GlobalData.Instance.AttackSpeed;
           Damage = Damage3;
        } else if (GlobalData.Instance.PoisonOozeRune3)
        {
          ManaCost = 10;
          SpellCooldown = 6 * GlobalData.Instance.AttackSpeed;
           Damage = Damage4;
        } else {
          Damage = Damage1;
        }

        // The stat surcharge applies to every variant: with PoisonAttackPower 8 and AttackPower 4,
        // the base 8 becomes 8 + 2 + 2 = 12.
        ManaCost = ManaCost + (GlobalData.Instance.PoisonAttackPower/4) + (GlobalData.Instance.AttackPower/2);

    }
    
    public override void ShowToolTip()
    {
      GameManager.Instance.ShowToolTip("Poison Ooze","Throw a ooze that will track the target and poison them" + 
      "\nMana Cost: " + ManaCost.ToString() + 
      "\nCooldown: " + SpellCooldown.ToString() + 
      "\nDamage " + Damage1.ToString());
      base.ShowToolTip();
    }

     /// <summary>
     /// RuneIndex 1 to 3 previews a rune with its base mana cost, written into ManaCost, and its
     /// own damage variant; any other index shows the normal tooltip.
     /// </summary>
     public override  void ShowRuneToolTip(int RuneIndex)
    {
        if(RuneIndex == 1)
        {
          ManaCost = 15;
          GameManager.Instance.ShowToolTip(RuneName1, "Send out a bigger Ooze that will chase the enemy and deal more damage and a larger poison debuff" + 
          "\nMana Cost: " + ManaCost.ToString()  + 
          "\nCooldown: " + SpellCooldown.ToString()  + 
          "\nDamage: " + Damage2.ToString() + " damage per second ");

        } else if (RuneIndex == 2)
        {
          ManaCost = 15;
          GameManager.Instance.ShowToolTip(RuneName2, "Spawn 3 little oozlings to target random enemies" + 
          "\nMana Cost: " + ManaCost.ToString()  +
          "\nCooldown: " + SpellCooldown.ToString()  +
          "\nDamage: " + Damage3.ToString() + " damage per second ");

        }
        else if (RuneIndex == 3)
        {
          ManaCost = 10;
          GameManager.Instance.ShowToolTip(RuneName3, "Throw a ooze that will track the target and poison them" + 
          "\nMana Cost: " + ManaCost.ToString()  + 
          "\nCooldown: " + SpellCooldown.ToString()  + 
          "\nDamage: " + Damage4.ToString() + " damage per second ");

        }else {
          ShowToolTip();
        }
        base.ShowToolTip();
    }


    public override int CastSpell(GameObject target, Vector3 MousePosition ){

    GameManager.Instance.SoundManager.GetComponent<SoundManager>().PlaySFX("Venom2");

      // With the element-mastery rune, each cast restarts the player's poison mastery timer and
      // sets its flag.
      if(GlobalData.Instance.MasterOfTheElementsRune > 0){
        GameManager.Instance.Player.MasterofPoisonTimer = 0f;
        GameManager.Instance.Player.MasterofPoison = true;
      }
      
      // Damage already includes the player's multiplier; the spell's own multiplier is applied
      // here, and the int cast truncates the result.
      FinalDamage = (int)(Damage * GetDamageMultiplyer());

      Enemies enemy = null;

      // A click may land on a hit box object rather than the enemy itself, in which case the enemy
      // is read from HitBoxDetection.monster. The oozling rune skips this step, since ValidTarget
      // lets it cast with no target.
      if(!GlobalData.Instance.PoisonOozeRune2){
        if(target.name.Contains("HitBox")) {
            enemy = target.GetComponent<HitBoxDetection>().monster;
        } else {
            enemy = target.GetComponent<Enemies>();
        }
      }

        if(GlobalData.Instance.PoisonOozeRune1)
        {
          GiantOoze p = GameManager.Instance.Pool.GetObject("GiantOoze").GetComponent<GiantOoze>();
          p.damage = FinalDamage;
          p.transform.position = GameManager.Instance.playerAim.aimWeaponEndPointTransform.position; 
          p.Initialize(enemy, GameManager.Instance.Player);
        }
        else if (GlobalData.Instance.PoisonOozeRune2)
        {

          // Random.Range with int bounds excludes the upper bound, so each offset runs from -100
          // to 99, a spread of -1.00 to 0.99 units around the aim point. Each oozling draws its
          // own offset and its own enemy, so two may chase the same enemy.
          int offsetX = UnityEngine.Random.Range(-100,100);
          int offsetY = UnityEngine.Random.Range(-100,100);
          Oozlings p = GameManager.Instance.Pool.GetObject("SmallOoze").GetComponent<Oozlings>();
          p.damage = FinalDamage;
          p.transform.position = GameManager.Instance.playerAim.aimWeaponEndPointTransform.position + new Vector3(offsetX *0.01f,offsetY*0.01f,0);; 
          enemy = selectRandomEnemy();
          p.Initialize(enemy, GameManager.Instance.Player);

          offsetX = UnityEngine.Random.Range(-100,100);
          offsetY = UnityEngine.Random.Range(-100,100);
          Oozlings p1 = GameManager.Instance.Pool.GetObject("SmallOoze").GetComponent<Oozlings>();
          p1.damage = FinalDamage;
          p1.transform.position = GameManager.Instance.playerAim.aimWeaponEndPointTransform.position + new Vector3(offsetX *0.01f,offsetY*0.01f,0);
          enemy = selectRandomEnemy();
          p1.Initialize(enemy, GameManager.Instance.Player);

           offsetX = UnityEngine.Random.Range(-100,100);
           offsetY = UnityEngine.Random.Range(-100,100);
          Oozlings p2 = GameManager.Instance.Pool.GetObject("SmallOoze").GetComponent<Oozlings>();
          p2.damage = FinalDamage;
          p2.transform.position = GameManager.Instance.playerAim.aimWeaponEndPointTransform.position + new Vector3(offsetX *0.01f,offsetY*0.01f,0);
          enemy = selectRandomEnemy();
          p2.Initialize(enemy, GameManager.Instance.Player);
        }
        else if (GlobalData.Instance.PoisonOozeRune3)
        {

          // Unlike the other branches, this one calls Initialize before Damage and position are
          // assigned.
          OozeSpitter p = GameManager.Instance.Pool.GetObject("OozeSpitter").GetComponent<OozeSpitter>();
          p.Initialize(enemy, GameManager.Instance.Player);
          p.Damage = FinalDamage;
          p.transform.position = GameManager.Instance.playerAim.aimWeaponEndPointTransform.position; 

        } else {
          // With no rune flag on, the plain ooze chases the enemy resolved from the clicked
          // target.
          PoisonOoze p = GameManager.Instance.Pool.GetObject("PoisonOoze").GetComponent<PoisonOoze>();
          p.damage = FinalDamage;
          p.transform.position = GameManager.Instance.playerAim.aimWeaponEndPointTransform.position; 
          p.Initialize(enemy, GameManager.Instance.Player);

        }


      // Mana is charged after the ooze is spawned, and its result is returned.
      return ChargeManaCost();
    }

    /// <summary>
    /// Picks random entries until one is alive; ValidTarget lets the cast through only while one
    /// is.
    /// </summary>
    public Enemies selectRandomEnemy()
{
    Enemies enemy;
    do{
    // Random.Range with int bounds gives an index from 0 to Count - 1. With four enemies of which
    // one is alive, each draw succeeds one time in four, so it takes about four draws on average.
    int index = UnityEngine.Random.Range(0, GameManager.Instance.EnemiesList.Count);
    enemy = GameManager.Instance.EnemiesList[index];
    }while(!enemy.Alive);

    return enemy;

}

    public override bool ValidTarget(GameObject target)
    {
        // Only the oozling rune may cast with no clicked target, because its oozlings choose their
        // own enemies.
        if(!GlobalData.Instance.PoisonOozeRune2 && target == null)
        {
          return false;
        }

        // An empty enemy list blocks every cast, and the oozling rune also needs a living enemy,
        // so the oozling picker never runs without one to pick.
        if(GameManager.Instance.EnemiesList.Count <= 0 || (GlobalData.Instance.PoisonOozeRune2 && !GameManager.Instance.EnemiesList.Exists(enemy => enemy.Alive))){
          return false;
        }

        return true;
    }
}
