/*
 * Builds Ray of Frost, a rapid-fire spell. CastSpell traces a line from the cursor to the player,
 * damages the first monster that line meets, and stretches a pooled RayOfFrost visual between the
 * player and that point. Mana is drawn by elapsed time rather than per cast: GetManaCost
 * accumulates frame time and reports the cost once per tick period.
 */
using System;
using UnityEngine;
using TMPro;

public class RayOfFrostSpell : Spells
{
    float timeSinceTick;
    /// <summary>
    /// Seconds of accumulated time between mana charges.
    /// </summary>
    float tickTime = 5f;
    public RayOfFrostSpell()
    {
        SpellName = "Ray of Frost";
        RuneName1 = "Hail Storm";
        RuneName2 = "Splitting Ice";
        RuneName3 = "Empowered Channeling";
        ManaCost = 2;
        SpellCooldown = 0.1f;
        Rune1Unlocked = GlobalData.Instance.RayOfFrostRune1Unlocked;
        Rune2Unlocked = GlobalData.Instance.RayOfFrostRune2Unlocked;
        Rune3Unlocked = GlobalData.Instance.RayOfFrostRune3Unlocked;
        // Damage is the ice calculation with argument 8, plus 1. It is not multiplied by the
        // player's damage multiplier, unlike the other spells' damage figures.
        Damage = GameManager.Instance.Player.GetDamageCalculation((int)Player.DamageType.Ice, 8) + 1;
    }
    public override void ShowToolTip()
    {
        GameManager.Instance.ShowToolTip(SpellName, "Shoots a small icicle rapidly\n" + "Mana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage " + Damage.ToString());
        base.ShowToolTip();
    }
    public override void ShowRuneToolTip(int RuneIndex)
    {
        if (RuneIndex == 1)
            GameManager.Instance.ShowToolTip(RuneName1, "Shoots icicles all around you instead of a direction, with more icicles shooting" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage " + Damage.ToString() + "\nAoE Damage " + (Damage / 4).ToString());
        else if (RuneIndex == 2)
            GameManager.Instance.ShowToolTip(RuneName2, "Chance on every hit to then ricochet in a random direction" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage " + Damage.ToString() + "\nAoE Damage " + (Damage / 4).ToString());
        else if (RuneIndex == 3)
            GameManager.Instance.ShowToolTip(RuneName3, "the longer you are holding the button down, the stronger the spell gets" + "\nMana Cost: " + ManaCost.ToString() + "\nCooldown: " + SpellCooldown.ToString() + "\nDamage " + Damage.ToString() + "\nAoE Damage " + (Damage / 4).ToString());
        else
            ShowToolTip();
        base.ShowToolTip();
    }
    public override int GetManaCost()
    {
        // If called once per frame at 0.02 seconds per frame, this returns 0 for about 249 calls
        // and ManaCost on roughly the 250th. The reset to 0 drops any time past 5 seconds.
        timeSinceTick += Time.deltaTime;
        if (timeSinceTick >= tickTime)
        {
            timeSinceTick = 0;
            return ManaCost;
        }
        return 0;

    }
    public override int CastSpell(GameObject target, Vector3 MousePosition)
    {


        Enemies hit = null;
        Vector3 DetonationLocation = MousePosition;
        // The linecast runs from the cursor toward the player, so the collider it reports is the
        // one nearest the cursor end.
        RaycastHit2D rhit = Physics2D.Linecast(MousePosition, GameManager.Instance.Player.transform.position);
        // The hit box tag is tested first because a tag containing MonsterHitBox also contains
        // Monster.
        if (rhit.collider.tag.Contains("MonsterHitBox"))
        {
            hit = rhit.collider.GetComponent<HitBoxDetection>().monster;
        }
        else if (rhit.collider.tag.Contains("Monster"))
        {
            hit = rhit.collider.GetComponent<Enemies>();
        }
        // Without a monster, the ray ends at the cursor point.
        if (hit)
        {
            hit.TakeDamage(Damage, GameManager.CommonEffectsIndex.rayOfFrostDamage);
            DetonationLocation = hit.transform.position;
        }
        RayOfFrost rayOfFrost = GameManager.Instance.Pool.GetObject("RayOfFrost").GetComponent<RayOfFrost>();
        rayOfFrost.damage = this.Damage;
        rayOfFrost.Initialize(DetonationLocation, GameManager.Instance.Player, (int)Projectile.DamageType.Lightning);
        // The visual's height is 5 times the distance from the player to the target, and it is
        // centred at the midpoint. A player at (0, 0) and a target at (3, 4) give a y scale of 25,
        // centred at (1.5, 2, 0).
        Vector3 tempScale = new Vector3(4, 5 * Mathf.Abs(Vector2.Distance(GameManager.Instance.Player.transform.position, DetonationLocation)), 1);
        rayOfFrost.transform.localScale = tempScale;
        Vector3 position = new Vector3((GameManager.Instance.Player.transform.position.x + DetonationLocation.x) / 2, (GameManager.Instance.Player.transform.position.y + DetonationLocation.y) / 2, 0);
        rayOfFrost.transform.position = PlayerAim.GetMouseWorldPosition();
        rayOfFrost.transform.position = position;
        // ManaCost is returned directly, not through ChargeManaCost.
        return ManaCost;
    }
}
