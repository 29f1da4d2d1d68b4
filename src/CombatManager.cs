/*
 * Runs one combat round. On start it reads the chosen wave, spells and summons from GlobalData and
 * adds element weights for them. It then starts the wave through the WaveManager and spawns Luna
 * and up to two summons from the object pool. Each frame Update advances the round timer, decides
 * when the round is won, steps through the loot sequence and halts on a failed round. Otherwise it
 * turns mouse and key input into shots, spell casts, healing and dashes with their cooldowns.
 * Winning starts StartRoundWon, which absorbs pickups, waits, pauses behind the round-won menu and
 * offers a single chest or the three-chest reward, while SellItem and the loot flags hand control
 * back to Update for the next loot step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Player, Pool, EnemiesList, SummonsList, the spell slot objects and the pause and round-state
/// flags are not declared here and come from GameManager, with Instance used to reach some of them.
/// </summary>
public class CombatManager : GameManager
{
    [SerializeField]
    public List<Pickups> PickupList = new List<Pickups>();
    [SerializeField]
    public GameObject chest1 = null;
    [SerializeField]
    public GameObject chest2 = null;
    [SerializeField]
    public GameObject chest3 = null;
    [SerializeField]
    public GameObject SpecialChest = null;
    [SerializeField]
    public GameObject NekoWafferSlots = null;
    [SerializeField]
    public GameObject DashButton = null;
    /// <summary>
    /// Overwritten in Start with GlobalData's current wave. It drives the wave started, the round
    /// label, the page reward tier and the shop exit on every fourth round.
    /// </summary>
    public int wave = 1;
    [SerializeField]
    public GameObject WaveEnd = null;
    [SerializeField]
    public GameObject RoundFailed = null;
    [SerializeField]
    public GameObject WaveManager = null;
    [SerializeField]
    public GameObject RoundTimerText = null;
    [SerializeField]
    public GameObject MoneyText = null;
    [SerializeField]
    public GameObject RoundText = null;
    [SerializeField]
    public GameObject PrimaryPageWonText = null;
    [SerializeField]
    public GameObject SecondaryPageWonText = null;
    [SerializeField]
    public GameObject RoundWonMenu = null;
    [SerializeField]
    public GameObject SellButton = null;
    [SerializeField]

    public GameObject NextRoundButton = null;
    public Pets Summon1 = null;
    public Pets Summon2 = null;

    /// <summary>
    /// Seconds elapsed in this round. In a non-boss round it stops growing once past 30, which is
    /// the moment the round counts as won.
    /// </summary>
    public float RoundTimer = 0;
    public GameObject AttackTarget = null;
    public int Score = 0;

    public bool finishedSpawning = false;
    /// <summary>
    /// Set once the round-won steps have started, so Update launches StartRoundWon only once per
    /// round.
    /// </summary>
    public bool generatedLoot = false;
    /// <summary>
    /// Set by GenerateLoot so that Update offers the three-chest reward only once.
    /// </summary>
    public bool generatedFinalLoot = false;
    /// <summary>
    /// Set by SellItem. Update reads it to move on to the next loot step.
    /// </summary>
    public bool receivedLoot = false;
    public bool nextLoot = false;
    /// <summary>
    /// Single-chest offers still to come before the three-chest reward. With 1, the coroutine shows
    /// one chest and the first sale leads to GenerateLoot. With 2, a sale first shows one more
    /// single chest.
    /// </summary>
    public int numberOfExtraLoot = 1;
    /// <summary>
    /// Passed to GenerateSingleLoot by the coroutine. When true, the single chest is rated with
    /// input 100, and GenerateSingleLoot clears the flag afterward.
    /// </summary>
    public bool specialChest = false;

    /// <summary>
    /// Money that SellItem adds. GenerateSingleLoot sets it from the chest's rarity, and it is 0
    /// until then.
    /// </summary>
    public int sellWorth;

    /// <summary>
    /// Seconds since the last neko waffer use. The waffer is usable again after one second.
    /// </summary>
    public float NekoWafferCooldown = 0;
    public bool CanUseNekoWaffer = true;
    public int NumberOfNekoWaffers = 0;
    public int NumberOfMinions1 = 0;
    public int NumberOfMinions2 = 0;
    public int NumberOfMinions3 = 0;

    public int NumberOfPoisonPool = 0;

    /// <summary>
    /// Seconds since the last dash. The dash is usable again after five seconds.
    /// </summary>
    public float dashCooldown = 0;
    public bool CanUseDash = true;
    public bool roundWon = false;
    /// <summary>
    /// Time.timeScale is global and survives scene loads, and both the round-won menu and a failed
    /// round set it to 0, so it is restored here along with GamePaused.
    /// </summary>
    public void Start()
    {
        GamePaused = false;
        Time.timeScale = 1;
        NumberOfNekoWaffers = 3;
        NumberOfPoisonPool = 0;
        wave = GlobalData.Instance.currentWave;
        CanLootSpecialChest = false;
        Summon1 = null;
        Summon2 = null;
        // A stored maximum of 0 is treated as unset and becomes 3, matching the three waffers
        // given just above.
        if (GlobalData.Instance.MaxNumberOfNekoWaffers == 0)
        {
            GlobalData.Instance.MaxNumberOfNekoWaffers = 3;
        }
        // A slot index of -1 means no spell is equipped. Otherwise the index picks the sprite for
        // both the slot and its mask and adds one to an element weight through getspellWeight.
        if (GlobalData.Instance.SelectedSpellindex1 != -1)
        {
            Spell1.SetActive(true);
            Spell1.GetComponent<Image>().sprite = Instance.SpellImages[GlobalData.Instance.SelectedSpellindex1];
            SpellMask1.GetComponent<Image>().sprite = Instance.SpellImages[GlobalData.Instance.SelectedSpellindex1];
            getspellWeight(GlobalData.Instance.SelectedSpellindex1);
        }
        if (GlobalData.Instance.SelectedSpellindex2 != -1)
        {
            Spell2.SetActive(true);
            Spell2.GetComponent<Image>().sprite = Instance.SpellImages[GlobalData.Instance.SelectedSpellindex2];
            SpellMask2.GetComponent<Image>().sprite = Instance.SpellImages[GlobalData.Instance.SelectedSpellindex2];
            getspellWeight(GlobalData.Instance.SelectedSpellindex2);

        }
        if (GlobalData.Instance.SelectedSpellindex3 != -1)
        {
            Spell3.SetActive(true);
            Spell3.GetComponent<Image>().sprite = Instance.SpellImages[GlobalData.Instance.SelectedSpellindex3];
            SpellMask3.GetComponent<Image>().sprite = Instance.SpellImages[GlobalData.Instance.SelectedSpellindex3];
            getspellWeight(GlobalData.Instance.SelectedSpellindex3);
        }
        if (GlobalData.Instance.SelectedSpellindex4 != -1)
        {
            Spell4.SetActive(true);
            Spell4.GetComponent<Image>().sprite = Instance.SpellImages[GlobalData.Instance.SelectedSpellindex4];
            SpellMask4.GetComponent<Image>().sprite = Instance.SpellImages[GlobalData.Instance.SelectedSpellindex4];
            getspellWeight(GlobalData.Instance.SelectedSpellindex4);
        }


        // Pool must be set before StartWave and the summon lookups below, since all of them take
        // objects from it.
        Pool = GetComponent<ObjectPool>();

        WaveManager.GetComponent<WaveManager>().StartWave(Pool, wave);

        RoundText.GetComponent<TextMeshProUGUI>().text = "Round: " + (wave).ToString();


        // Luna is spawned every round, before the chosen summons, so she is first in SummonsList.
        Pets luna = Pool.GetObject("Luna").GetComponent<Pets>();
        luna.Spawn();
        SummonsList.AddLast(luna);

        // Summon codes 0 to 9 pick a pet in pairs per element: 0–1 dark, 2–3 poison, 4–5 ice, 6–7
        // fire, 8–9 lightning. Each pick adds one to that element's weight in GlobalData, and any
        // other code leaves Summon1 null so nothing is spawned for it.
        if (GlobalData.Instance.Selectedsummon1 == 0)
        {
            Summon1 = Pool.GetObject("Grim").GetComponent<Pets>();
            GlobalData.Instance.DarkWeight++;
        }
        if (1 == GlobalData.Instance.Selectedsummon1)
        {
            Summon1 = Pool.GetObject("Nibbles").GetComponent<Pets>();
            GlobalData.Instance.DarkWeight++;
        }
        if (2 == GlobalData.Instance.Selectedsummon1)
        {
            Summon1 = Pool.GetObject("Gooey").GetComponent<Pets>();
            GlobalData.Instance.PoisonWeight++;
        }
        if (3 == GlobalData.Instance.Selectedsummon1)
        {
            Summon1 = Pool.GetObject("TheThing").GetComponent<Pets>();
            GlobalData.Instance.PoisonWeight++;
        }
        if (4 == GlobalData.Instance.Selectedsummon1)
        {
            Summon1 = Pool.GetObject("Frosty").GetComponent<Pets>();
            GlobalData.Instance.IceWeight++;
        }
        if (5 == GlobalData.Instance.Selectedsummon1)
        {
            Summon1 = Pool.GetObject("Tinsel").GetComponent<Pets>();
            GlobalData.Instance.IceWeight++;
        }
        if (6 == GlobalData.Instance.Selectedsummon1)
        {
            Summon1 = Pool.GetObject("Halogi").GetComponent<Pets>();
            GlobalData.Instance.FireWeight++;
        }
        if (7 == GlobalData.Instance.Selectedsummon1)
        {
            Summon1 = Pool.GetObject("Draco").GetComponent<Pets>();
            GlobalData.Instance.FireWeight++;
        }
        if (8 == GlobalData.Instance.Selectedsummon1)
        {
            Summon1 = Pool.GetObject("Leopold").GetComponent<Pets>();
            GlobalData.Instance.LightningWeight++;
        }
        if (9 == GlobalData.Instance.Selectedsummon1)
        {
            Summon1 = Pool.GetObject("Beat").GetComponent<Pets>();
            GlobalData.Instance.LightningWeight++;
        }

        // The second summon slot uses the same mapping. Choosing the same code as the first slot
        // asks the pool for a second object of that name.
        if (GlobalData.Instance.Selectedsummon2 == 0)
        {
            Summon2 = Pool.GetObject("Grim").GetComponent<Pets>();
            GlobalData.Instance.DarkWeight++;
        }
        if (1 == GlobalData.Instance.Selectedsummon2)
        {
            Summon2 = Pool.GetObject("Nibbles").GetComponent<Pets>();
            GlobalData.Instance.DarkWeight++;
        }

        if (2 == GlobalData.Instance.Selectedsummon2)
        {
            Summon2 = Pool.GetObject("Gooey").GetComponent<Pets>();
            GlobalData.Instance.PoisonWeight++;
        }
        if (3 == GlobalData.Instance.Selectedsummon2)
        {
            Summon2 = Pool.GetObject("TheThing").GetComponent<Pets>();
            GlobalData.Instance.PoisonWeight++;
        }
        if (4 == GlobalData.Instance.Selectedsummon2)
        {
            Summon2 = Pool.GetObject("Frosty").GetComponent<Pets>();
            GlobalData.Instance.IceWeight++;
        }
        if (5 == GlobalData.Instance.Selectedsummon2)
        {
            Summon2 = Pool.GetObject("Tinsel").GetComponent<Pets>();
            GlobalData.Instance.IceWeight++;
        }
        if (6 == GlobalData.Instance.Selectedsummon2)
        {
            Summon2 = Pool.GetObject("Halogi").GetComponent<Pets>();
            GlobalData.Instance.FireWeight++;
        }
        if (7 == GlobalData.Instance.Selectedsummon2)
        {
            Summon2 = Pool.GetObject("Draco").GetComponent<Pets>();
            GlobalData.Instance.FireWeight++;
        }
        if (8 == GlobalData.Instance.Selectedsummon2)
        {
            Summon2 = Pool.GetObject("Leopold").GetComponent<Pets>();
            GlobalData.Instance.LightningWeight++;
        }
        if (9 == GlobalData.Instance.Selectedsummon2)
        {
            Summon2 = Pool.GetObject("Beat").GetComponent<Pets>();
            GlobalData.Instance.LightningWeight++;
        }
        // Only summons that matched a code are spawned and added to SummonsList after Luna.
        if (Summon1 != null)
        {

            Summon1.Spawn();
            SummonsList.AddLast(Summon1);
        }
        if (Summon2 != null)
        {
            Summon2.Spawn();
            SummonsList.AddLast(Summon2);
        }
    }
    /// <summary>
    /// Walks EnemiesList from the end so that removing an entry never shifts one not yet visited.
    /// Each enemy is unregistered, returned to the pool and dropped from the list, leaving the list
    /// empty.
    /// </summary>
    public void ClearMonsters()
    {
        for (int i = EnemiesList.Count - 1; i >= 0; i--)
        {
            Enemies enemy = EnemiesList[i];
            Instance.RemoveMonster(enemy);
            Instance.Pool.ReleaseObject(enemy.gameObject);
            Instance.EnemiesList.Remove(enemy);
        }
    }
    public void Update()
    {
        // Cleared each frame so that CastRay leaves it null unless the cursor is over a monster
        // this frame.
        AttackTarget = null;

        if (bossKilled == true)
            roundWon = true;

        // This test reads the WaveManager component's bossRound, while the win test below reads
        // this class's own bossRound field. In a boss round the timer keeps counting past 30.
        // Example: at RoundTimer 30.2 in a normal round, the timer text stops updating and
        // roundWon is set.
        if (RoundTimer > 30 && !WaveManager.GetComponent<WaveManager>().bossRound)
        {
            roundWon = true;
        }
        else
        {
            RoundTimer += Time.deltaTime;
            RoundTimerText.GetComponent<TextMeshProUGUI>().text = "Timer: " + Mathf.Round(RoundTimer).ToString();
        }

        MoneyText.GetComponent<TextMeshProUGUI>().text = "Money: " + GlobalData.Instance.Money.ToString();

        // There are two ways to win: a normal round that has ended by timer or boss kill, or a
        // boss round where spawning has finished and the boss is dead. Update is still called
        // while Time.timeScale is 0, so this loot logic keeps running behind the round-won menu.
        if ((roundWon == true && bossRound == false) || (finishedSpawning == true && bossKilled == true && bossRound == true))
        {
            // generatedLoot turns true here, so the round-won steps run once; GenerateLoot sets it
            // again after the coroutine's three-second wait.
            if (generatedLoot == false)
            {
                generatedLoot = true;
                StatManager.GetComponent<StatManager>().showDamage();
                ClearMonsters();
                StartCoroutine(StartRoundWon());
            }

            // Trace with numberOfExtraLoot 1: after the first sale, 1 is not above 1, so
            // GenerateLoot runs and clears receivedLoot, and the count drops to 0. With 2, the
            // first sale shows another single chest and drops the count to 1. The decrement runs
            // on every frame that receivedLoot is true.
            if (receivedLoot == true)
            {
                if (numberOfExtraLoot > 1)
                {
                    GenerateSingleLoot(false);
                    receivedLoot = false;
                }
                else if (generatedFinalLoot == false)
                {
                    Debug.Log("generate loot in main");
                    GenerateLoot();
                }

                numberOfExtraLoot -= 1;
            }

            // Reached only when receivedLoot is set again after the three-chest reward, which
            // drops the count below zero. The three chests are then made inactive.
            if (receivedLoot == true && numberOfExtraLoot < 0)
            {
                chest1.GetComponent<LootSetup>().DisableActive();
                chest2.GetComponent<LootSetup>().DisableActive();
                chest3.GetComponent<LootSetup>().DisableActive();
            }
        }

        // Runs after the loot block and returns before input handling, so no shots, spells or item
        // use happen once the round has failed.
        if (Roundfailed == true)
        {
            Time.timeScale = 0;
            RoundFailed.SetActive(true);
            return;
        }
        CastRay();

        // Shooting is blocked while GamePaused is set, which ShowRoundWonMenu does. The attack
        // cooldown starts only when a shot is fired.
        if (Input.GetMouseButtonDown(0))
        {
            if (!GamePaused && Player.GetComponent<Player>().CanShoot())
            {
                playerAim.GetComponent<PlayerAim>().Shoot();
                Player.GetComponent<Player>().SetAttackCoolDown();
            }

        }
        // Each spell slot gets three calls per press: on press with false, on every held frame
        // with the default argument, and on release with true. The right mouse button drives slot
        // 1, and keys 1, 2 and 3 drive slots 2, 3 and 4.
        if (Input.GetMouseButtonDown(1))
        {
            Player.CastSpellSlot1(AttackTarget, MouseTarget, false);
        }
        if (Input.GetMouseButton(1))
        {
            Player.CastSpellSlot1(AttackTarget, MouseTarget);
        }
        if (Input.GetMouseButtonUp(1))
        {
            Player.CastSpellSlot1(AttackTarget, MouseTarget, true);
        }
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            Player.CastSpellSlot2(AttackTarget, MouseTarget, false);
        }
        if (Input.GetKey(KeyCode.Alpha1))
        {
            Player.CastSpellSlot2(AttackTarget, MouseTarget);
        }
        if (Input.GetKeyUp(KeyCode.Alpha1))
        {
            Player.CastSpellSlot2(AttackTarget, MouseTarget, true);
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            Player.CastSpellSlot3(AttackTarget, MouseTarget, false);
        }
        if (Input.GetKey(KeyCode.Alpha2))
        {
            Player.CastSpellSlot3(AttackTarget, MouseTarget);
        }
        if (Input.GetKeyUp(KeyCode.Alpha2))
        {
            Player.CastSpellSlot3(AttackTarget, MouseTarget, true);
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            Player.CastSpellSlot4(AttackTarget, MouseTarget, false);
        }
        if (Input.GetKey(KeyCode.Alpha3))
        {
            Player.CastSpellSlot4(AttackTarget, MouseTarget);
        }
        if (Input.GetKeyUp(KeyCode.Alpha3))
        {
            Player.CastSpellSlot4(AttackTarget, MouseTarget, true);
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            HandleEscape();
        }
        // Each transition is checked only if present, so E does nothing in a scene that has
        // neither.
        if (Input.GetKeyDown(KeyCode.E))
        {
            if (MissionSceneTransition != null)
            {
                MissionSceneTransition.CheckTransition();
            }
            if (BossSceneTransition != null)
            {
                BossSceneTransition.CheckTransition();
            }
        }
        // Heals 60% of max health, truncated to an int and capped at max. Example: MaxHealth 95
        // and Health 50 give 57 + 50 = 107, capped to 95. Each use costs one waffer and starts the
        // one-second cooldown.
        if (Input.GetKeyDown(KeyCode.Q) && NumberOfNekoWaffers > 0 && CanUseNekoWaffer)
        {
            Player.Health = (int)(Player.MaxHealth * .6f) + Player.Health;
            if (Player.Health > Player.MaxHealth)
                Player.Health = Player.MaxHealth;
            NumberOfNekoWaffers -= 1;
            CanUseNekoWaffer = false;
            NekoWafferSlots.GetComponentInChildren<TextMeshProUGUI>().text = NumberOfNekoWaffers.ToString() + " / " + GlobalData.Instance.MaxNumberOfNekoWaffers;
            Health.GetComponentInChildren<TextMeshProUGUI>().text = Player.Health.ToString();
        }
        // The dash moves toward (0,0) in Player's miniDash coordinates and sets immune. The
        // player's movement carries the dash out and clears immune.
        if (Input.GetKeyDown(KeyCode.Space) && CanUseDash)
        {
            CanUseDash = false;
            Instance.Player.miniDashLocation = new Vector2(0, 0);
            Instance.Player.miniDash = true;
            Instance.Player.immune = true;
            CanUseDash = false;
        }
        // The cooldown overlay value falls from 1 to 0 over one second; for example, 0.25 s
        // elapsed gives 0.75. Time.deltaTime is 0 while the time scale is 0, so both cooldowns
        // freeze behind the round-won menu.
        if (!CanUseNekoWaffer)
        {
            NekoWafferCooldown += Time.deltaTime;

            NekoWafferSlots.GetComponent<SpellHandler>().Value = 1 - (NekoWafferCooldown / 1f);

            if (NekoWafferCooldown >= 1f)
            {
                CanUseNekoWaffer = true;
                NekoWafferCooldown = 0;
            }
        }
        if (!CanUseDash)
        {
            dashCooldown += Time.deltaTime;
            // With the five-second dash cooldown, the overlay shows 1 - 2/5 = 0.6 after 2 s. The
            // last value written before the reset can be at or just below 0, and it stays until
            // the next dash.
            DashButton.GetComponent<SpellHandler>().Value = 1 - (dashCooldown / 5f);
            if (dashCooldown >= 5f)
            {
                CanUseDash = true;
                dashCooldown = 0;
            }
        }

        // Refreshed on every frame that gets this far, so damage or a waffer heal shows at once.
        Health.GetComponentInChildren<TextMeshProUGUI>().text = Player.Health.ToString();
        Mana.GetComponentInChildren<TextMeshProUGUI>().text = Player.Mana.ToString();
    }
    /// <summary>
    /// Sets MouseTarget every frame. AttackTarget is also set when the 2D raycast under the cursor
    /// hits a collider whose tag contains "Monster".
    /// </summary>
    public void CastRay()
    {
        Ray ray;
        RaycastHit2D hit;
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        hit = Physics2D.Raycast(ray.origin, ray.direction, Mathf.Infinity);

        MouseTarget = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // z is zeroed so the point lies on the 2D plane instead of at the camera's depth.
        MouseTarget.z = 0;

        if (hit)
        {
            if (hit.collider.tag.Contains("MonsterHitBox") || hit.collider.tag.Contains("Monster"))
            {
                AttackTarget = hit.collider.gameObject;
            }
        }
    }

    /// <summary>
    /// Pickups are flagged for absorption first. The wait is measured in scaled time, so they get
    /// three seconds of game time before ShowRoundWonMenu sets the time scale to 0. The steps after
    /// the wait run in that same frame, so the loot is set up as the menu appears.
    /// </summary>
    IEnumerator StartRoundWon()
    {

        AbsorbLoot();

        yield return new WaitForSeconds(3);
        ShowRoundWonMenu();


        // With the default numberOfExtraLoot of 1, the first offer is a single chest. Only a count
        // of 0 or less goes straight to the three chests.
        if (numberOfExtraLoot <= 0)
        {
            GenerateLoot();
        }
        else
        {
            GenerateSingleLoot(specialChest);
        }
        // Every fourth wave (4, 8, 12 and so on), the next-round button reads "Go to Shop", and in
        // the Forest scene it also targets the Forest shop scene. In other scenes only the label
        // changes.
        if (wave % 4 == 0)
        {
            NextRoundButton.GetComponentInChildren<TextMeshProUGUI>().text = "Go to Shop";
            if (GlobalData.Instance.currentScene == (int)SceneCodes.Forest)
            {
                NextRoundButton.GetComponent<SceneTransition>().sceneNum = (int)SceneCodes.ForestShop;
            }
        }

    }
    /// <summary>
    /// Flags every pickup in PickupList for absorption.
    /// </summary>
    void AbsorbLoot()
    {
        for (int i = 0; i < PickupList.Count; i++)
        {
            PickupList[i].GetAbsorbed = true;
        }
    }

    /// <summary>
    /// Always grants money, and grants pages only in the Forest scene. Range(0, 4) returns 0 to 3.
    /// Waves up to 5 give 10 money and 5 pages, and later waves give 20 money and 10 pages. In the
    /// Forest, poison pages are always given plus one other element by roll: 0 dark, 1 ice, 2 fire,
    /// 3 lightning. Example: wave 7 with roll 2 gives +20 money, +10 poison and +10 fire pages.
    /// </summary>
    public void GenaratePageLoot()
    {
        int pageRewardAmount = 0;
        int pageGenerated = UnityEngine.Random.Range(0, 4);

        if (wave <= 5)
        {
            GlobalData.Instance.Money += 10;
            pageRewardAmount = 5;
        }
        else if (wave > 5 && wave <= 10)
        {
            GlobalData.Instance.Money += 20;
            pageRewardAmount = 10;
        }
        else
        {
            GlobalData.Instance.Money += 20;
            pageRewardAmount = 10;
        }

        if (GlobalData.Instance.currentScene == (int)SceneCodes.Forest)
        {
            PrimaryPageWonText.GetComponentInChildren<TextMeshProUGUI>().text = "+" + pageRewardAmount.ToString() + " Poison Pages";
            GlobalData.Instance.numberOfCurrentPoisonPages += pageRewardAmount;
            if (pageGenerated == 0)
            {
                SecondaryPageWonText.GetComponentInChildren<TextMeshProUGUI>().text = "+" + pageRewardAmount.ToString() + " Dark Pages";
                GlobalData.Instance.numberOfCurrentDarkPages += pageRewardAmount;

            }
            else if (pageGenerated == 1)
            {
                SecondaryPageWonText.GetComponentInChildren<TextMeshProUGUI>().text = "+" + pageRewardAmount.ToString() + " Ice Pages";
                GlobalData.Instance.numberOfCurrentIcePages += pageRewardAmount;

            }
            else if (pageGenerated == 2)
            {
                SecondaryPageWonText.GetComponentInChildren<TextMeshProUGUI>().text = "+" + pageRewardAmount.ToString() + " Fire Pages";
                GlobalData.Instance.numberOfCurrentFirePages += pageRewardAmount;

            }
            else
            {
                SecondaryPageWonText.GetComponentInChildren<TextMeshProUGUI>().text = "+" + pageRewardAmount.ToString() + " Lightning Pages";
                GlobalData.Instance.numberOfCurrentLightningPages += pageRewardAmount;

            }
        }

    }
    /// <summary>
    /// Hides the sell button and marks the final loot as given so Update will not call this again.
    /// It activates the chests before rolling them, adds page loot, then rolls each chest
    /// independently from 0 to 99. The special chest gets 100, one above the highest roll. ShowLoot
    /// comes after GetRarity so each chest shows its rolled rarity.
    /// </summary>
    public void GenerateLoot()
    {
        SellButton.SetActive(false);
        receivedLoot = false;
        generatedFinalLoot = true;
        chest1.GetComponent<LootSetup>().Setactive();
        chest2.GetComponent<LootSetup>().Setactive();
        chest3.GetComponent<LootSetup>().Setactive();

        GenaratePageLoot();
        generatedLoot = true;
        int chestRoll1 = UnityEngine.Random.Range(0, 100);
        int chestRoll2 = UnityEngine.Random.Range(0, 100);
        int chestRoll3 = UnityEngine.Random.Range(0, 100);
        chest1.GetComponent<LootSetup>().GetRarity(chestRoll1);
        chest2.GetComponent<LootSetup>().GetRarity(chestRoll2);
        chest3.GetComponent<LootSetup>().GetRarity(chestRoll3);
        SpecialChest.GetComponent<LootSetup>().GetRarity(100);
        chest1.GetComponent<LootSetup>().ShowLoot();
        chest2.GetComponent<LootSetup>().ShowLoot();
        chest3.GetComponent<LootSetup>().ShowLoot();

    }

    /// <summary>
    /// Offers one chest in chest2 and prices it for SellItem: rarity 3 sells for 100, 2 for 50 and
    /// any other for 20. A special offer passes 100 to GetRarity instead of a 0–99 roll.
    /// specialChest is cleared at the end so later single offers are rolled at random.
    /// </summary>
    public void GenerateSingleLoot(bool special)
    {
        int rarity;
        if (special)
        {
            chest2.GetComponent<LootSetup>().GetRarity(100);
        }
        else
        {
            var randomRar = UnityEngine.Random.Range(0, 100);
            chest2.GetComponent<LootSetup>().GetRarity(randomRar);
        }

        chest2.GetComponent<LootSetup>().ShowLoot();

        rarity = chest2.GetComponent<LootSetup>().ReadRarity();

        if (rarity == 3)
        {
            SellButton.GetComponentInChildren<TextMeshProUGUI>().text = "+100 monies";
            sellWorth = 100;
        }
        else if (rarity == 2)
        {
            SellButton.GetComponentInChildren<TextMeshProUGUI>().text = "+50 monies";
            sellWorth = 50;
        }
        else
        {
            SellButton.GetComponentInChildren<TextMeshProUGUI>().text = "+20 monies";
            sellWorth = 20;
        }

        specialChest = false;
    }

    /// <summary>
    /// The high score is updated and the hub transition activated first. Then the five possible
    /// page counters are zeroed and the scene changes.
    /// </summary>
    public void FailedRound() 
    {
        HubSceneTransition.UpdateHighScore();
        HubSceneTransition.Setactive();
        GlobalData.Instance.numberOfPossibleDarkPages = 0;
        GlobalData.Instance.numberOfPossiblePoisonPages = 0;
        GlobalData.Instance.numberOfPossibleFirePages = 0;
        GlobalData.Instance.numberOfPossibleIcePages = 0;
        GlobalData.Instance.numberOfPossibleLightningPages = 0;
        HubSceneTransition.DoTransition();
    }
    /// <summary>
    /// Pays sellWorth and sets receivedLoot. Update reads that flag on its next frame to show the
    /// next single chest or the three-chest reward.
    /// </summary>
    public void SellItem()
    {
        receivedLoot = true;
        GlobalData.Instance.Money = GlobalData.Instance.Money + sellWorth;

    }
    /// <summary>
    /// Spell indexes come in groups of three per element: 0–2 dark, 3–5 poison, 6–8 ice, 9–11 fire,
    /// 12–14 lightning. Any other index adds nothing. The weights live on GlobalData and are only
    /// ever added to here.
    /// </summary>
    public void getspellWeight(int index)
    {
        if (index == 0 || index == 1 || index == 2)
        {
            GlobalData.Instance.DarkWeight++;
        }
        else if (index == 3 || index == 4 || index == 5)
        {
            GlobalData.Instance.PoisonWeight++;

        }
        else if (index == 6 || index == 7 || index == 8)
        {
            GlobalData.Instance.IceWeight++;
        }
        else if (index == 9 || index == 10 || index == 11)
        {
            GlobalData.Instance.FireWeight++;
        }
        else if (index == 12 || index == 13 || index == 14)
        {
            GlobalData.Instance.LightningWeight++;
        }
    }
    /// <summary>
    /// A time scale of 0 stops scaled-time movement and cooldowns, and GamePaused blocks shooting
    /// in Update. Start restores both.
    /// </summary>
    public void ShowRoundWonMenu()
    {
        Time.timeScale = 0;
        GamePaused = true;
        RoundWonMenu.SetActive(true);
    }
    /// <summary>
    /// Opening and closing only toggle the damage panel held by the StatManager, whose showDamage
    /// is called when the round is won.
    /// </summary>
    public void OpenDamageStatusMenu()
    {
        StatManager.GetComponent<StatManager>().DamageStatsMenu.SetActive(true);
    }
    public void CloseDamageStatusMenu()
    {
        StatManager.GetComponent<StatManager>().DamageStatsMenu.SetActive(false);
    }
}
