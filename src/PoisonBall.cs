/// <summary>
/// Drives a poison projectile that flies to one of eight points around a target and either hits
/// enemies or, in its gooey form, turns into a poison pool. Initialize picks the destination,
/// Update counts elapsed time, moves the ball each frame and ends its life, and OnTriggerEnter2D
/// deals contact damage and stacks debuffs. The object's name selects the form. A ball named
/// "PoisonBallGooey" deals no contact damage and after one second spawns a PoisonPool at its own
/// position. A ball with any other name expires after 3 × Duration seconds.
/// </summary>
public class PoisonBall : Projectile
{
    
    public void Initialize(UnityEngine.Vector3 target, int index)
    {
        #region Projectile Locations
        // Index values outside 0 to 7 fall to the default case, so the ball heads straight at the
        // target itself and keeps the target's z.
        location = target;
        float x = location.x;
        float y = location.y;
        {
            switch (index)
            {
                #region 8 Projectile Locations
                // Each case adds a fixed offset to the target; for target (2, 3) and index 1 the
                // destination is (11, 2, 0).
                case 0:
                    location = new UnityEngine.Vector3(x + 1, y + 9, 0);
                    break;
                case 1:
                    location = new UnityEngine.Vector3(x + 9, y - 1, 0);
                    break;
                case 2:
                    location = new UnityEngine.Vector3(x + 10.5f, y + 9, 0);
                    break;
                case 3:
                    location = new UnityEngine.Vector3(x - 1, y - 9, 0);
                    break;
                case 4:
                    location = new UnityEngine.Vector3(x - 9, y + 1, 0);
                    break;
                case 5:
                    location = new UnityEngine.Vector3(x - 10.5f, y - 10.5f, 0);
                    break;
                case 6:
                    location = new UnityEngine.Vector3(x - 9, y + 10.5f, 0);
                    break;
                case 7:
                    location = new UnityEngine.Vector3(x + 9, y - 10.5f, 0);
                    break;
                #endregion
                default:
                    break;
            }
        }
        #endregion
    }

    public override void Update()
    {
        elapsed += UnityEngine.Time.deltaTime;
        if(name == "PoisonBallGooey")
        {
            if(elapsed >= 1)
            {
                elapsed = 0;
                UnityEngine.GameObject poisonPoolObject = Singleton<GameManager>.Instance.Pool.GetObject("PoisonPool");
                PoisonPool Pool = poisonPoolObject.GetComponent<PoisonPool>();
                // The pool's damage is the player's poison damage computed with a second argument
                // of 2, plus 1. This damage and the position are set before SetScale and
                // InitializePoisonPool run on the pooled object.
                Pool.damage = Singleton<GameManager>.Instance.Player.GetDamageCalculation((int)Player.DamageType.Poison, 2) + 1;
                Pool.transform.position = this.transform.position;
                Pool.SetScale();
                Pool.InitializePoisonPool();
                ReleaseProjectile();
            }  

        }
        else
        {
            if (elapsed >= 3 * GlobalData.Instance.Duration)
            {
                // Resetting elapsed before release lets a reused ball start its lifetime from
                // zero, since Initialize does not reset it.
                elapsed = 0;
                ReleaseProjectile();
            }
        }
        moveToLocation();
    }
    public override int GetDamageCalculation()
    {
        return this.damage;
    }
    protected override void OnTriggerEnter2D(UnityEngine.Collider2D collision)
    {
        int damage = GetDamageCalculation();

        Enemies enemy = GetEnemy(collision);
        if (enemy == null)
        {
            return;
        }
        // Gooey balls pass through enemies without damage or debuffs; only the pool they later
        // spawn hurts.
        if(name == "PoisonBallGooey")
        {
            return;
        }
        enemy.TakeDamage(damage, GameManager.CommonEffectsIndex.PoisonOozeDamage);

        // A new poison debuff, lasting 8 × Duration seconds and ticking every 1 × AttackSpeed
        // seconds, is added only when CheckForDebuffDamage returns false for this damage.
        if (!enemy.CheckForDebuffDamage("Poison", damage))
        {
            Debuff PoisonDebuff = new PoisonDebuff(enemy, time: 8 * GlobalData.Instance.Duration, DamageTimer: 1 * GlobalData.Instance.AttackSpeed, damage);
            enemy.GetComponent<Enemies>().AddDebuff(PoisonDebuff);
        }
        if (GlobalData.Instance.FrostFeverRune > 0)
        {
            if (!enemy.CheckForDebuff("FrostFever"))
            {
                // With Duration 2, frost fever lasts 4 × 3 = 12 seconds; boiling blood below lasts
                // 5 × (1 + Duration) = 15.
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
