/*
 * Short-lived area blast that returns to the pool after half a second and hits each enemy entering
 * it for half the stored damage. A roll above 50 adds fire effects. Burn is refreshed or created,
 * Vaporize is fed or started when Chill is present, and Boiling Blood is refreshed or added when
 * its rune is owned.
 */
using Pathfinding;
using UnityEngine;

public class Explosion : Projectile
{

    public override int GetDamageCalculation()
    {
        // Integer division, so a damage of 15 gives 7.
        return damage/2;
    }
    public override void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= 0.5f)
        {
            elapsed = 0.0f;
            ReleaseProjectile();
        }

    }
    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        Enemies enemy = GetEnemy(collision);
        // Range(0, 100) yields 0 to 99, so value > 50 passes for 51 to 99, 49 of 100 outcomes. The
        // roll is taken before the null check, so non-enemy contacts also spend one.
        int value = Random.Range(0, 100);
        if (enemy == null)
        {
            return;
        }
        enemy.TakeDamage(GetDamageCalculation(), GameManager.CommonEffectsIndex.ExplodeDamage);
        if (value >50)
        {
            int dmg = GetDamageCalculation();
            if (!enemy.CheckForDebuffDamage("Burn", dmg))
            {
                // The new Burn lasts 2 × Duration and carries dmg, the same halved value the hit
                // just dealt.
                Debuff fire = new FireDebuff(enemy, 2 * GlobalData.Instance.Duration, 1/GlobalData.Instance.AttackSpeed, dmg);
                enemy.GetComponent<Enemies>().AddDebuff(fire);

                if (GlobalData.Instance.VaporizeRune>0)
                {
                    if (enemy.CheckForDebuff("Vaporize"))
                    {
                    
                        enemy.CheckForDebuffDamage("Vaporize", (int)(dmg * 0.2f));
                    }
                    else if (enemy.CheckForDebuff("Chill"))
                    {
                        Debuff vaporize = new VaporizeDebuff(enemy, 2 * GlobalData.Instance.Duration, (dmg * 0.2f));
                        enemy.GetComponent<Enemies>().AddDebuff(vaporize);
                    }

                }
            }
            // Runs when the Burn was already there; a fresh Burn fed or started Vaporize above.
            else if (GlobalData.Instance.VaporizeRune > 0)
            {
                if (enemy.CheckForDebuff("Vaporize"))
                {
                    enemy.CheckForDebuffDamage("Vaporize", (int)(dmg * 0.2f));
                }
                else if (enemy.CheckForDebuff("Burn")&&enemy.CheckForDebuff("Chill"))
                {
                    Debuff vaporize = new VaporizeDebuff(enemy, 2 * GlobalData.Instance.Duration, (float)(dmg * 0.2f));
                    enemy.GetComponent<Enemies>().AddDebuff(vaporize);
                }
            }
            if (GlobalData.Instance.BoilingBloodRune > 0 && !enemy.CheckForDebuffDamage("BoilingBlood", dmg))
            {
                Debuff bloodBoil = new BoilingBloodDebuff(enemy, 5 * (1 + GlobalData.Instance.Duration), 1, dmg);
                enemy.GetComponent<Enemies>().AddDebuff(bloodBoil);
            }
        }
    }


}
