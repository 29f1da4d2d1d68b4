/*
 * Runs one summon button in combat. It shows how many minions of its kind are alive, counts down a
 * cooldown, and spawns one minion from the shared pool each time the cooldown ends, until the
 * alive count reaches the limit stored in GlobalData. The kind is picked by a substring match on
 * SummonTypeName, which is also the pool key. The alive counts live on CombatManager as
 * NumberOfMinions1 to 3, for Warrior, Archer and Mage. CanCastMinion, MinionTimer and reset hold
 * the cooldown state: Update advances it, SetMinionCooldown restarts it, and ResetMinion ends it
 * early.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MinionHandler : MonoBehaviour
{


    [SerializeField] public GameObject TimerText;
    [SerializeField] public GameObject CountText;
    /// <summary>
    /// Cooldown length in seconds of game time; it counts twice as fast while the player's
    /// cooldownSpeedUp is on.
    /// </summary>
    [SerializeField] public float MinionCooldown;
    [SerializeField] public Image Mask;
    private float fillAmount;
    public float MinionTimer { get; set; }
    public bool CanCastMinion;
    public bool reset;

    /// <summary>
    /// Must equal a pool prefab name and contain Warrior, Archer or Mage. A name with none of these
    /// never reaches a cap, and its spawns are not counted anywhere.
    /// </summary>
    [SerializeField] private string SummonTypeName;

    /// <summary>
    /// Write-only fill of the cooldown mask. It is 1 right after a spawn and falls toward 0 as
    /// MinionTimer nears MinionCooldown; Mask.fillAmount is assigned only when the value changes.
    /// </summary>
    public float Value
    {
        set
        {
            fillAmount = value;

            if (Mask.fillAmount != fillAmount)
            {
                Mask.fillAmount = fillAmount;
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        SetMinionCooldown();

        Mask.fillAmount = fillAmount;
        MinionTimer = 0;

        // A handler whose kind has a GlobalData count of 0 or less hides itself, so after a new
        // game none of them show.
        if (GlobalData.Instance.WarriorMinionCount <= 0 && SummonTypeName.Contains("Warrior"))
        {
            this.gameObject.SetActive(false);
        }
        else if (GlobalData.Instance.ArcherMinionCount <= 0 && SummonTypeName.Contains("Archer"))
        {
            this.gameObject.SetActive(false);
        }
        if (GlobalData.Instance.MageMinionCount <= 0 && SummonTypeName.Contains("Mage"))
        {
            this.gameObject.SetActive(false);
        }

        // With PartyTimeRune at 1 or more, the whole allowance spawns at once in Start instead of
        // one per cooldown.
        if (GlobalData.Instance.PartyTimeRune >= 1)
        {
            PartyTimeRune();
        }


    }


    // Update is called once per frame
    void Update()
    {
        if (SummonTypeName.Contains("Warrior") == true)
        {
            CountText.GetComponentInChildren<TextMeshProUGUI>().text = Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions1.ToString();
            // At or above the cap the timer is hidden and the method returns before the cooldown
            // code runs. MinionTimer stays frozen, and a pending reset waits until the alive count
            // drops below the cap.
            if (GlobalData.Instance.WarriorMinionCount <= Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions1)
            {
                TimerText.SetActive(false);
                return;
            }
        }
        if (SummonTypeName.Contains("Archer") == true)
        {
            CountText.GetComponentInChildren<TextMeshProUGUI>().text = Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions2.ToString();


            if (GlobalData.Instance.ArcherMinionCount <= Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions2)
            {
                TimerText.SetActive(false);
                return;
            }
        }
        if (SummonTypeName.Contains("Mage") == true)
        {
            CountText.GetComponentInChildren<TextMeshProUGUI>().text = Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions3.ToString();
            if (GlobalData.Instance.MageMinionCount <= Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions3)
            {
                TimerText.SetActive(false);
                return;
            }


        }

        TimerText.SetActive(true);
        if (!CanCastMinion)
        {
            // Example: MinionCooldown 10 and MinionTimer 2.6 show 7 (RoundToInt of 7.4) and set a
            // fill of 0.74.
            TimerText.GetComponentInChildren<TextMeshProUGUI>().text = Mathf.RoundToInt(MinionCooldown - MinionTimer).ToString();

            Value = 1 - (MinionTimer / MinionCooldown);

            if (Singleton<GameManager>.Instance.Player.cooldownSpeedUp == true)
            {
                MinionTimer = MinionTimer + (Time.deltaTime * 2);
            }
            else
            {
                MinionTimer += Time.deltaTime;
            }


            // A set reset flag finishes the cooldown on the next frame that reaches this check,
            // whatever the timer holds.
            if (MinionTimer >= MinionCooldown || reset == true)
            {
                CanCastMinion = true;
                MinionTimer = 0;
                reset = false;
                TimerText.SetActive(false);
            }
        }

        else
        {
            // CanCastMinion stays true for only one frame. This branch spawns a minion and bumps
            // the matching counter, then SetMinionCooldown restarts the countdown from 0. With
            // MinionCooldown 0 the countdown passes at once, so one minion spawns every second
            // frame until the cap.
            Pets pet = Singleton<GameManager>.Instance.Pool.GetObject(SummonTypeName).GetComponent<Pets>();
            pet.Spawn();
            Singleton<GameManager>.Instance.SummonsList.AddLast(pet);
            if (SummonTypeName.Contains("Warrior"))
            {
                Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions1++;
            }
            if (SummonTypeName.Contains("Archer"))
            {
                Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions2++;
            }
            if (SummonTypeName.Contains("Mage"))
            {
                Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions3++;
            }
            SetMinionCooldown();
        }
    }

    /// <summary>
    /// Returns CanCastMinion in both branches.
    /// </summary>
    public bool CanUseMinion()
    {
        if (CanCastMinion)
        {
            return (CanCastMinion);
        }
        else
        {
            return (CanCastMinion);
        }

    }

    public void ResetMinion()
    {
        reset = true;
    }

    public void SetMinionCooldown()
    {
        CanCastMinion = false;
        TimerText.SetActive(true);

    }

    /// <summary>
    /// Each loop spawns minions until the alive count equals the GlobalData limit. If the count is
    /// already at or above the limit, no minion spawns.
    /// </summary>
    public void PartyTimeRune()
    {

        if (SummonTypeName.Contains("Warrior"))
        {
            while (GlobalData.Instance.WarriorMinionCount > Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions1)
            {
                Pets pet = Singleton<GameManager>.Instance.Pool.GetObject(SummonTypeName).GetComponent<Pets>();

                pet.Spawn();
                Singleton<GameManager>.Instance.SummonsList.AddLast(pet);
                Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions1++;
            }

            CountText.GetComponentInChildren<TextMeshProUGUI>().text = Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions1.ToString();
        }
        if (SummonTypeName.Contains("Archer"))
        {
            while (GlobalData.Instance.ArcherMinionCount > Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions2)
            {

                Pets pet = Singleton<GameManager>.Instance.Pool.GetObject(SummonTypeName).GetComponent<Pets>();

                pet.Spawn();
                Singleton<GameManager>.Instance.SummonsList.AddLast(pet);
                Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions2++;
            }
            CountText.GetComponentInChildren<TextMeshProUGUI>().text = Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions2.ToString();
        }
        if (SummonTypeName.Contains("Mage"))
        {
            while (GlobalData.Instance.MageMinionCount > Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions3)
            {
                Pets pet = Singleton<GameManager>.Instance.Pool.GetObject(SummonTypeName).GetComponent<Pets>();

                pet.Spawn();
                Singleton<GameManager>.Instance.SummonsList.AddLast(pet);
                Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions3++;
            }
            CountText.GetComponentInChildren<TextMeshProUGUI>().text = Singleton<GameManager>.Instance.GetComponent<CombatManager>().NumberOfMinions3.ToString();

        }
        // SetMinionCooldown on the next line shows TimerText again; Update hides it on the
        // following frame whenever the cap has been reached.
        TimerText.SetActive(false);
        SetMinionCooldown();

    }

}
