/*
 * Fires a burst of three FireBreath projectiles from the weapon tip toward the live mouse position
 * on each cast. Mana cost is a fixed 1 and the cooldown is a fixed 0.1, not scaled by AttackSpeed.
 */
using UnityEngine;

public class FireBreathSpell : Spells
{
    public FireBreathSpell()
    {
        ManaCost = 1;
        SpellName = "FireBreath";
        SpellCooldown = .1f;
    }

    public override int CastSpell(GameObject target, Vector3 MousePosition)
    {
        
        FireBreath fireBreath = GameManager.Instance.Pool.GetObject("FireBreath").GetComponent<FireBreath>();
        fireBreath.transform.position = GameManager.Instance.playerAim.aimWeaponEndPointTransform.position; 
        fireBreath.Initialize(PlayerAim.GetMouseWorldPosition(), GameManager.Instance.Player);
        
        // All three projectiles come from the pool with the same start and target, so any spread
        // between them depends on FireBreath itself.
        FireBreath f2 = GameManager.Instance.Pool.GetObject("FireBreath").GetComponent<FireBreath>();
        f2.transform.position = GameManager.Instance.playerAim.aimWeaponEndPointTransform.position; 
        f2.Initialize(PlayerAim.GetMouseWorldPosition(), GameManager.Instance.Player);

        FireBreath f3 = GameManager.Instance.Pool.GetObject("FireBreath").GetComponent<FireBreath>();
        f3.transform.position = GameManager.Instance.playerAim.aimWeaponEndPointTransform.position; 
        f3.Initialize(PlayerAim.GetMouseWorldPosition(), GameManager.Instance.Player);
       
        // Returns ManaCost unchanged, without going through ChargeManaCost as the other spells do.
        return ManaCost;
    }
}
