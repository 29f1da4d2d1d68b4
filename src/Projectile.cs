/*
 * Base behaviour for pooled 2D projectiles. One of the Initialize overloads sets the scale, the
 * owner and the target point. After that, Update advances a lifetime timer each frame and moves
 * the object toward location, turning it to face the path still ahead. The object goes back to the
 * pool when its scaled lifetime ends, when it reaches location, or when a trigger hit matches its
 * owner. A projectile with a Player is released on touching a monster, and one with an Enemy
 * damages the player it touches.
 */
using System.Linq;
using UnityEngine;

public abstract class Projectile : MonoBehaviour
{
    public int damage;
    public Vector3 location;
    public Player Player;
    public Summons Summon;
    public Enemies Enemy;
    [SerializeField] public int ProjectileType;
    public Animator projectileAnimator;

    public bool up=true;

    public float elapsed;
    [SerializeField] public float duration;
    [SerializeField] public float ProjectileSpeed;
    [SerializeField] public Vector3 OriginalScale;
    protected Projectile.DamageType damageType;


    public virtual void Start(){
        projectileAnimator = GetComponent<Animator>();
    }

    public virtual void Update(){
        elapsed += Time.deltaTime;
        // Lifetime is scaled by the global duration bonus. For example, duration 2 with GlobalData
        // Duration 0.5 gives a release after 3 seconds, and a bonus of 0 keeps the base duration.
        if (elapsed >= duration * (GlobalData.Instance.Duration + 1f))
        {
            elapsed = 0f;
            ReleaseProjectile();
            return;
        }
        moveToLocation();
    }

    public enum DamageType
    {
        Dark,
        Poison,
        Fire,
        Ice,
        Lightning
    }

	/// <summary>
	/// This initialize is for player's normal projectile
	/// </summary>
	/// <param name="player"></param>
    public virtual void Initialize(Player player){
        SetScale();
        Player = player;
    }

    public void SetUpdate(bool dontUpdate){
        up=dontUpdate;
        return;
    }
	public void SetScale (){
        // Z scale is forced to 0. For example, OriginalScale (1,1) with ProjectileSize 1.5 gives
        // (1.5,1.5,0).
        transform.localScale = new Vector3(OriginalScale.x*GlobalData.Instance.ProjectileSize, OriginalScale.y*GlobalData.Instance.ProjectileSize, 0);
    }

    public virtual void Initialize(Vector3 mouseTarget, Player player){
        SetScale();
        Player = player;
        Enemy = null;

        // Calculate the direction from A to B
        float directionX = mouseTarget.x - player.transform.position.x;
        float directionY = mouseTarget.y - player.transform.position.y;

        // The target is pushed past the cursor by 1.5 times the player-to-cursor offset. With the
        // player at (0,0) and the mouse at (2,0), location becomes (5,0).
        location = mouseTarget + (1.5f) * new Vector3(directionX, directionY, 0);
    }

	/// <summary>
	/// cursor skill initialize code
	/// </summary>
	/// <param name="mouseTarget"></param>
    public virtual void Initialize(Vector3 mouseTarget){
        SetScale();
        Enemy = null;
        location = mouseTarget;
    }

    public virtual void InitializeLocation(Vector3 spawnLocation, Player player){
        SetScale();
        Player = player;
        Enemy = null;
        transform.position = spawnLocation;
    }

    public virtual void InitializeLocation(Vector3 spawnLocation, Player player, int damagetype){
        SetScale();
        Player = player;
        Enemy = null;
        transform.position = spawnLocation;
        // The int maps onto DamageType in declaration order, 0 Dark through 4 Lightning. Other
        // values cast without error into an unnamed enum value.
        damageType = (Projectile.DamageType)damagetype;
    }

	/// <summary>
	/// Initiliaze for enemy projectile
	/// </summary>
	/// <param name="mouseTarget"></param>
	/// <param name="enemy"></param>
    public void Initialize(Vector3 mouseTarget, Enemies enemy){
        SetScale();
        Enemy = enemy;

        // Calculate the direction from A to B
        float directionX = mouseTarget.x - Enemy.transform.position.x;
        float directionY = mouseTarget.y - Enemy.transform.position.y;

        // Enemy shots overshoot by only 0.25 of the offset. With the enemy at (0,0) and the target
        // at (4,0), location becomes (5,0).
        location = mouseTarget + (0.25f) * new Vector3(directionX, directionY, 0);
    }

	/// <summary>
	/// initialize for summon projectiles.
	/// </summary>
    public void Initialize(Vector3 mouseTarget, Summons summon){
        SetScale();
        Enemy = null;
        Summon = summon;
        location = mouseTarget;
    }

    public void ReleaseProjectile(){
        // Resetting elapsed gives the pooled object a full lifetime on its next use.
        elapsed = 0;
        Singleton<GameManager>.Instance.Pool.ReleaseObject(gameObject);
    }

    public virtual int GetDamageCalculation(){
        return damage;
    }
	/// <summary>
	/// Update code for every projectile, moves it towards its location.
	/// </summary>
    public virtual void moveToLocation(){
        // Reaching the end point returns the object to the pool, with elapsed reset for its next use.
        if(transform.position==location){
            ReleaseProjectile();
            return;
        }
        // MoveTowards never overshoots, so the position eventually equals location exactly and the
        // check above releases the object. Each frame's step is deltaTime times ProjectileSpeed.
        transform.position = Vector3.MoveTowards(transform.position, location, Time.deltaTime * ProjectileSpeed);

        float angle;
        Vector2 target = location - transform.position;
		angle = Mathf.Atan2(target.y, target.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
    }

    /// <summary>
    /// Hitbox colliders resolve to the monster they point at, and Monster colliders to their own
    /// Enemies component. Any other tag returns null.
    /// </summary>
    public Enemies GetEnemy(Collider2D collision){
        Enemies localMonster = null;

        if(collision.tag=="MonsterHitBox"){
            localMonster = collision.GetComponent<HitBoxDetection>().monster;
        } else if(collision.tag == "Monster"){
            localMonster = collision.GetComponent<Enemies>();
        }

        return localMonster;
    }
		
    protected virtual void OnTriggerEnter2D(Collider2D collision){
        #region Projectile enemy collision check   
        if(collision.tag == "Monster"){
            // Only player-owned projectiles react to monsters. This handler releases them without
            // dealing damage.
            if( this.Player == null){
                return;
            }
            ReleaseProjectile();
            return;
        }
        #endregion
        #region Projectile player collision check
        else if(collision.tag == "Player"){
            if(Enemy == null){
                return;
            }
            // Damage comes from the owning enemy's DealDamage, not from this projectile's damage
            // field.
            collision.GetComponent<Player>().TakeDamage(Enemy.DealDamage());
            ReleaseProjectile();
            return;
        }
        #endregion
    } 
}
