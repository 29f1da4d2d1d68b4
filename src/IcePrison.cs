/*
 * An ice prison that damages the target passed to Initialize right away. It then damages and
 * freezes enemies that enter its trigger until its scaled duration ends.
 */
using UnityEngine;

public class IcePrison : Projectile
{
    public GameObject target;
    [SerializeField] public Vector3 Teest;

    

    public override void Update()
    {
        elapsed += Time.deltaTime;
        // The lifetime is duration times the global Duration multiplier.
        if (elapsed >= duration*GlobalData.Instance.Duration)
        {
            elapsed = 0;
            ReleaseProjectile();
            return;
        }
    }

    public void Initialize(GameObject target, Player player)
    {
        this.Player = player;
        // Hitbox objects reach their monster through HitBoxDetection. Other targets are read as
        // Enemies directly.
        if (target.name.Contains("HitBox"))
        {
            target.GetComponent<HitBoxDetection>().monster.TakeDamage(GetDamageCalculation(), GameManager.CommonEffectsIndex.icePrisonDamage);
        }
        else
        {
            target.GetComponent<Enemies>().TakeDamage(GetDamageCalculation(), GameManager.CommonEffectsIndex.icePrisonDamage);
        }
        
    }

    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        Enemies enemy = GetEnemy(collision);
        if (enemy != null)
        {
            enemy.TakeDamage(GetDamageCalculation(), GameManager.CommonEffectsIndex.icePrisonDamage);
            if (GlobalData.Instance.VaporizeRune > 0)
            {
                if (enemy.CheckForDebuff("Vaporize"))
                {
                    enemy.CheckForDebuffDamage("Vaporize", (int)(GetDamageCalculation() * .2f));
                }
            }

            // Frozen is added only when it is absent, so repeated entries do not stack it. It
            // lasts 2 times Duration.
            if (!enemy.CheckForDebuff("Frozen"))
            {
                Debuff frozen = new FrozenDebuff(enemy, 2f * GlobalData.Instance.Duration);
                enemy.GetComponent<Enemies>().AddDebuff(frozen);
            }
        }
    }
}
