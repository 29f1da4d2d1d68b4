/*
 * Places a poison cloud just below a spawn point and keeps it still. The cloud applies poison and
 * optional rune debuffs to each enemy that enters, then releases itself after duration × Duration
 * seconds. It deals no direct hit and is not released on contact, so it affects every enemy
 * entering during its lifetime.
 */
using UnityEngine;

public class PoisonMist : Projectile
{
    public void  InitializeLocation(Vector3 spawnLocation)
    {
        SetScale();
        Player = Singleton<GameManager>.Instance.Player;
        elapsed = 0;
        // The cloud sits 1.4 × ProjectileSize below the spawn point; with size 2 that is 2.8 units
        // down, at z 0.
        transform.position = spawnLocation + new Vector3(0, -1.4f * GlobalData.Instance.ProjectileSize);
    }
    public override void Update()
    {
        elapsed += Time.deltaTime;
        if(elapsed >= duration * GlobalData.Instance.Duration)
        {
            ReleaseProjectile();
            return;
        }
    }
    public override int GetDamageCalculation()
    {
        // Poison damage here is twice the player's poison damage, read at the moment each enemy
        // enters.
        return this.Player.GetDamageCalculation((int)Player.DamageType.Poison) * 2;
    }
    protected override void OnTriggerEnter2D(UnityEngine.Collider2D collision)
    {
        int damage = GetDamageCalculation();

        Enemies enemy = GetEnemy(collision);
        if (enemy == null)
        {
            return;
        }

        if (!enemy.CheckForDebuffDamage("Poison", damage))
        {
            Debuff PoisonDebuff = new PoisonDebuff(enemy, time: 8 * GlobalData.Instance.Duration, DamageTimer: 1 * GlobalData.Instance.AttackSpeed, damage);
            enemy.GetComponent<Enemies>().AddDebuff(PoisonDebuff);
        }
        // Confusion, lasting 5 × Duration seconds, is added only when PoisonMistRune1 is set and
        // the enemy has no confusion already.
        if (GlobalData.Instance.PoisonMistRune1)
        {
            if (!enemy.CheckForDebuff("Confusion"))
            {
                Debuff ConfusionDebuff = new ConfusionDebuff(enemy, 5f * GlobalData.Instance.Duration);
                enemy.GetComponent<Enemies>().AddDebuff(ConfusionDebuff);
            }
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
    }
}
