/*
 * A stationary enemy that hatches others. Spawn sets health from the wave number and starts the
 * Scale coroutine from quarter size. After ten seconds, Update spawns a random group of enemies
 * around it, calls Release and clears IsActive.
 */
using UnityEngine;

public class Cacoon : Enemies
{
    public float SummonTimer;
    
    public override void Spawn(int wave)
    {
        Spawned = true;
        Player = GameManager.Instance.Player;
        DamageTakenText.SetActive(false);
        //Update health depending on enemy's max health and wave number
        health.MaxVal = health.BaseValue * wave;
        health.CurrentValue = health.MaxVal;
        health.Initialize();
        SummonTimer = 0;
        StartCoroutine(Scale(new Vector3(.25f, .25f), new Vector3(MaxXScale, MaxYScale)));
    }

    public override void Update()
    {
        // This does not call base.Update, so only the summon timer runs each frame.
        SummonTimer += Time.deltaTime;
        if (SummonTimer >= 10)
        {
            SummonTimer = 0;
            SummonSpiders();
            Release();
            IsActive = false;
        }
    }

    private void SummonSpiders()
    {
        //weighted randomness per enemy type
        var random = UnityEngine.Random.Range(0,100);

        float spawnX;
        float spawnY;
        var count = 0;
        string summonType = string.Empty;
        // The integer Random.Range excludes 100. So 0–29 gives two Spiders, 30–59 two
        // SpiderShooters, 60–89 five Skitterers and 90–99 one BigSpider.
        if(random < 30) 
        {
            summonType = "Spider";
            count = 2;
        }
        else if(random >= 30 && random < 60)
        {
            summonType = "SpiderShooter";
            count = 2;
        }
        else if(random >= 60 && random < 90)
        {
            summonType = "Skitterer"; 
            count = 5;
        }
        else
        {
            summonType = "BigSpider";
            count = 1;
        }

        for (var i = 0; i < count; i++)
        {
            var enemy = GameManager.Instance.Pool.GetObject(summonType).GetComponent<Enemies>();
            enemy.Spawn(GlobalData.Instance.currentWave);
            GameManager.Instance.EnemiesList.Add(enemy);

            //random position to spawn enemies        
            spawnX = UnityEngine.Random.Range( -2f, 2f );
            spawnY = UnityEngine.Random.Range( -2f, 2f );
            enemy.transform.position = new Vector3(spawnX + transform.position.x, spawnY + transform.position.y, 0);
        }
    }
    
}
