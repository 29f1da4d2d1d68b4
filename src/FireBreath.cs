/*
 * Fire breath hitbox that returns to the pool after 0.5 seconds and, for each enemy it touches,
 * deals damage with the DragonDamage effect and always applies fire effects. A fresh Burn feeds an
 * existing Vaporize or starts one on a Chilled enemy. An existing Burn feeds Vaporize or starts it
 * when Burn and Chill coexist, and Boiling Blood is refreshed or added when its rune is owned.
 */
using Pathfinding;
using UnityEngine;




public class FireBreath : Projectile
{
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
        // Damage comes from the inherited GetDamageCalculation, since this class does not override
        // it.
        int dmg = GetDamageCalculation();
        Enemies enemy = GetEnemy(collision);
        if (enemy == null)
        {
            return;
        }

        enemy.TakeDamage(GetDamageCalculation(), GameManager.CommonEffectsIndex.DragonDamage);
        
        // A false result leads to a fresh Burn being added with this hit's dmg.
        if (!enemy.CheckForDebuffDamage("Burn", dmg))
        {
            Debuff fire = new FireDebuff(enemy, 2 * GlobalData.Instance.Duration, 1/GlobalData.Instance.AttackSpeed, dmg);
            enemy.GetComponent<Enemies>().AddDebuff(fire);
            if (GlobalData.Instance.VaporizeRune > 0)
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
        // When the Burn was already there, an existing Vaporize is fed, or Burn plus Chill starts
        // it at 20% of dmg; a fresh Burn did that above.
        else if (GlobalData.Instance.VaporizeRune > 0)
        {
            if (enemy.CheckForDebuff("Vaporize"))
            {
                enemy.CheckForDebuffDamage("Vaporize", (int)(dmg * 0.2f));
            }
            else if (enemy.CheckForDebuff("Burn") && enemy.CheckForDebuff("Chill"))
            {
                Debuff vaporize = new VaporizeDebuff(enemy, 2 * GlobalData.Instance.Duration, dmg * 0.2f);
                enemy.GetComponent<Enemies>().AddDebuff(vaporize);
            }
        }
        // Boiling Blood lasts 5 × (1 + Duration), so a Duration of 1 gives 10.
        if (GlobalData.Instance.BoilingBloodRune > 0 && !enemy.CheckForDebuffDamage("BoilingBlood", dmg))
        {
            Debuff bloodBoil = new BoilingBloodDebuff(enemy, 5 * (1+GlobalData.Instance.Duration), 1, dmg);
            enemy.GetComponent<Enemies>().AddDebuff(bloodBoil);
        }
    }


}
