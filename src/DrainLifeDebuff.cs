/*
 * Enemy damage-over-time debuff whose damage is fixed at construction and which can hop to one
 * nearby enemy per tick while its spread count lasts. Each tick damages the holder and may set its
 * drainlife flag. With DrainLifeRune2 the tick also calls CheckForDebuffSpread, and the base timer
 * handles expiry.
 */
using UnityEngine;

public class DrainLifeDebuff : Debuff
{
    private float tickTime;
    private float timeSinceTick;
    private float tickDamage;
    private int SpreadAmount;

    private float DamageTotal;


    public DrainLifeDebuff(GameObject target, float duration, float tickTime, float tickDamage, int spreadAmount) : base(target, duration)
    {
        debuffName = "DrainLife";
        // The base constructor may already have resolved a hitbox, and this fallback reads Enemies
        // straight from the object.
        if (Enemytarget == null){
            Enemytarget = target.GetComponent<Enemies>();
        }
        // DebuffDamage is applied here once. Example: 10 with 0.5 gives 15 per hit.
        this.tickDamage = tickDamage * (1 + GlobalData.Instance.DebuffDamage);
        this.tickTime = tickTime;
        SpreadAmount = spreadAmount;
    }
    public DrainLifeDebuff(Enemies target, float duration, float tickTime, float tickDamage, int spreadAmount) : base(target, duration)
    {
        debuffName = "DrainLife";
        Enemytarget = target;
        this.tickDamage = tickDamage * (1 + GlobalData.Instance.DebuffDamage);
        this.tickTime = tickTime;
        SpreadAmount = spreadAmount;
    }

    public override void Update()
    {
        timeSinceTick += Time.deltaTime;

        if(timeSinceTick >= tickTime)
        {
            timeSinceTick = 0;
            if(Enemytarget != null)
            {
                // The flag is set on a tick rather than at construction, so it appears only once
                // the first tick lands.
                if (GlobalData.Instance.DrainLifeRune3 == true){
                    Enemytarget.drainlife = true;
                }
                DamageTotal = tickDamage;
                Enemytarget.TakeDebuffDamage(DamageTotal, GameManager.CommonEffectsIndex.DrainLifeDebuffDamage);
            }

            if(GlobalData.Instance.DrainLifeRune2 == true && SpreadAmount > 0 && Enemytarget != null)
            {
                CheckForDebuffSpread();
            }
        }

        base.Update();
    }

    public void CheckForDebuffSpread() //checks for other enemies within range to spread the debuff
    {
        Enemies target;

        // Enemies are scanned in list order. The first one within 3 units that lacks this debuff
        // receives the copy.
        for (int i = 0; i < Singleton<GameManager>.Instance.EnemiesList.Count; i++)
        {
            target = Singleton<GameManager>.Instance.EnemiesList[i];

            if (Enemytarget == target) 
            {continue;}

            if(target.CheckForDebuff(this))
            {
                Debug.Log("Found current debuff");
                continue;
            }

            if (Vector2.Distance(Enemytarget.transform.position, target.transform.position) < 3)
            {
                // The child gets a fixed 5s duration and 1s tick, and its spread is one less than
                // the parent's. Its constructor applies DebuffDamage, so it gets the damage before it.
                Debuff debuff = new DrainLifeDebuff(target, 5f, 1f, tickDamage / (1 + GlobalData.Instance.DebuffDamage), SpreadAmount - 1);
                // The return ends the scan, so at most one enemy is reached per tick. Example:
                // spread 2 reaches one enemy on one tick with a copy of spread 1, another on the
                // next with spread 0, then stops.
                SpreadAmount--; 
                target.GetComponent<Enemies>().AddDebuff(debuff);
                return;
            }
        }
    }
}
