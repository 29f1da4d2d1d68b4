/*
 * Runs one timed wave. StartWave resets the clock and the spawn schedule. Update then advances
 * RoundTimer each frame, and whenever the timer passes spawnCount, it starts a batch of enemies
 * and pushes spawnCount further out. On the forest map outside boss rounds, each batch draws enemy
 * types from forestlist, pulls them from the ObjectPool and adds them to CombatManager's
 * EnemiesList. Outside boss rounds, the wave is won once the timer passes 29 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaveManager : MonoBehaviour
{
    [SerializeField]
    public GameObject CombatManager;
    public ObjectPool ObjectPool;
    public bool roundWon;
    public float RoundTimer;
    public int spawnCount;
    public int NumberOfSpawns =1;
    private int CurrentWave;
    public bool bossRound;

    [SerializeField]
    private bool ForestMap;
    [SerializeField]
    private bool DungeonMap;
    [SerializeField]
    private bool LabMap;
    [SerializeField]
    private bool BurntMap;
    [SerializeField]
    private bool FridgeMap;


    private int[] forestlist = { 0, 1, 2, 3 };

    [SerializeField]
    public Enemies RatPrefab;

    /// <summary>
    /// Supplies the pool and resets the clock, so it must run before a wave's Update frames matter.
    /// bossRound is set true for wave 10 and is not cleared for other waves.
    /// </summary>
    public void StartWave(ObjectPool Pool, int wave)
    {
        ObjectPool = Pool;
        spawnCount = 0;
        RoundTimer = 0.0f;
        CurrentWave = wave;
        
        if(CurrentWave == 10)
        {
            bossRound = true;
        }

        if(ForestMap == true)
        {
            SetupForestArray();
        }

    }


    /// <summary>
    /// spawnCount works as the time in seconds of the next batch. For wave 2, batches start as the
    /// timer passes 0, 3, 6 and so on up to 27, then roundWon is set. In a boss round, the timer
    /// keeps running and Update never sets roundWon.
    /// </summary>
    public void Update()
    {
        if (RoundTimer > 29 && !bossRound)
        {
            roundWon = true;
        }
        else
        {
            RoundTimer += Time.deltaTime;

            if (RoundTimer > spawnCount)
            {
                HandleSpawnRoutine();
            }
        }
    }

    public void HandleSpawnRoutine()
    {
        if (ForestMap == true && !bossRound)
        {
            StartCoroutine(SpawnForestWave(ObjectPool));
        }

        CalculateRound();
    }

    public void SetupForestArray()
    {
        if (ForestMap == true)
        {
            if(CurrentWave == 1)
            {
                // new int[1] holds a single 0, so forest wave 1 spawns only Spiders. Later waves
                // on this instance keep whatever array is already set.
                forestlist = new int[1];
            }
        }
        else
        {
            forestlist = new int[] { 0, 1, 2, 3 };
        }
    }

    public void CalculateRound()
    {
        // Sets the gap to the next batch: 3 seconds for waves 1 to 3, 2 for waves 4 to 6, and 1
        // from wave 7 on.
        if(CurrentWave == 1 || CurrentWave == 2 || CurrentWave == 3)
        {
            spawnCount += 3;
        }
        else if(CurrentWave == 4 || CurrentWave == 5 || CurrentWave == 6)
        {
            spawnCount += 2;
        }
        else if (CurrentWave == 7 || CurrentWave == 8 || CurrentWave == 9)
        {
            spawnCount += 1;
        }
        else 
        {
            spawnCount += 1;
        }
    }

    IEnumerator SpawnForestWave(ObjectPool Pool)
    {

        float multiplier;
        if (GlobalData.Instance.DifficultyLevel == (int)GameManager.Difficulty.easy)
        {
            multiplier = 1.00f;
        }
        else if (GlobalData.Instance.DifficultyLevel == (int)GameManager.Difficulty.normal)
        {
            multiplier = 1.15f;
        }
        else
        {
            multiplier = 0.85f;
        }


        if (CurrentWave % 3 == 0)
        {
            multiplier += 0.05f;
        }

        if(CurrentWave > 20)
        {
            multiplier *= 1.10f;
        }

        // Spawns NumberOfSpawns enemies, 2 seconds apart. With 1-second gaps between batches,
        // several of these coroutines run at once.
        for (int i = 0; i < NumberOfSpawns; i++)
        {
            // The int Random.Range excludes its upper bound, so it draws a valid index. The entry
            // at that index, not the index itself, is the enemy type.
            int EnemyType = Random.Range(0, forestlist.Length);
            EnemyType = forestlist[EnemyType];

            string EnemyString = string.Empty;


            if(EnemyType == 4)
            {
                break;
            }

            switch(EnemyType)
            {
                case 0: EnemyString = "Spider"; break;
                case 1: EnemyString = "SpiderShooter"; break;
                case 2: EnemyString = "BigSpider"; break;
                case 3: EnemyString = "Skitterer"; break;
            }

            Enemies newEnemy = Pool.GetObject(EnemyString).GetComponent<Enemies>();

            newEnemy.Spawn(CurrentWave);


            CombatManager.GetComponent<CombatManager>().EnemiesList.Add(newEnemy);
            yield return new WaitForSeconds(2);
        }

    }


    IEnumerator SpawnRat(ObjectPool Pool)
    {

        float multiplier = 1;

        if (CurrentWave % 3 == 0)
        {
            multiplier += 0.05f;
        }

        string EnemyString = string.Empty;

        yield return new WaitForSeconds(1);
    }

    IEnumerator SpawnForestBoss(ObjectPool Pool)
    {
        Debug.Log("boss 2");
        Enemies newEnemy = Pool.GetObject("QueenSpider").GetComponent<Enemies>();

        newEnemy.Spawn(CurrentWave);

        CombatManager.GetComponent<CombatManager>().EnemiesList.Add(newEnemy);

        yield return new WaitForSeconds(2);
    }
}
