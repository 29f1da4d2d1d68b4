/*
 * Drives a poison blob that homes on one chosen enemy, hits only that enemy and then releases
 * itself, or times out after 5 × Duration seconds. Initialize must set Enemy and Player before the
 * first Update, since moveToEnemy reads Enemy's position every frame.
 */
using UnityEngine;

public class PoisonOoze : Projectile
{
    public void Initialize(Enemies enemy, Player player)
    {
        this.Player = player;
        Enemy = enemy;
    }
    public override void Update()
    {
        elapsed += Time.deltaTime;
        if(elapsed >= 5 * GlobalData.Instance.Duration)
        {
            elapsed = 0;
            ReleaseProjectile();
        }
        moveToEnemy();
    }
    public void moveToEnemy()
    {
        // MoveTowards caps each step at 3 × deltaTime, so the ooze closes in at 3 units per second
        // and stops exactly on the enemy without overshooting.
        this.transform.position = Vector3.MoveTowards(this.transform.position, Enemy.transform.position, UnityEngine.Time.deltaTime * 3);
    }

    public override int GetDamageCalculation()
    {
        return this.damage;
    }
    protected override void OnTriggerEnter2D(UnityEngine.Collider2D collision)
    {
        int damage = GetDamageCalculation();

        Enemies enemy = GetEnemy(collision);
        // Any other enemy, or a collider with no enemy, is ignored, so the ooze passes through it.
        if(enemy != this.Enemy) 
        {
            return;
        }

        enemy.TakeDamage(damage, GameManager.CommonEffectsIndex.PoisonOozeDamage);

        

        if (!enemy.CheckForDebuffDamage("Poison", damage))
        {
            // Poison from the ooze lasts 6 × Duration seconds, shorter than the 8 × Duration of
            // the other poison sources.
            Debuff PoisonDebuff = new PoisonDebuff(enemy, time: 6 * GlobalData.Instance.Duration, DamageTimer: 1 * GlobalData.Instance.AttackSpeed , damage);
            enemy.GetComponent<Enemies>().AddDebuff(PoisonDebuff);
        }
        if (GlobalData.Instance.FrostFeverRune > 0)
        {
            if (!enemy.CheckForDebuff("FrostFever"))
            {
                Debuff FFDebuff = new FrostFeverDebuff(enemy, 4 * (1 + GlobalData.Instance.Duration));
                enemy.GetComponent<Enemies>().AddDebuff(FFDebuff);
            }
        }
        if (GlobalData.Instance.BoilingBloodRune > 0)
        {
            if (!enemy.CheckForDebuffDamage("BoilingBlood", damage))
            {
                Debuff BoilingDebuff = new BoilingBloodDebuff(enemy, 5 * (1 + GlobalData.Instance.Duration), 1, damage);
                enemy.GetComponent<Enemies>().AddDebuff(BoilingDebuff);
            }
        }
        ReleaseProjectile();
    }
}
