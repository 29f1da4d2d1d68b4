/*
 * Runs a shop scene that reads and writes the shared GlobalData singleton. Start rolls a rarity
 * for each of three chest objects and shows the player's page counts for five elements. Update
 * refreshes the money label every frame, routes the Escape and E keys to inherited members, and
 * hides any chest whose looted flag is true. RerollLoot rolls new rarities and shows all three
 * chests again. AcceptRunePurchaseMenu charges 25 pages of the element tied to a spell index, then
 * UnlockRune sets the matching rune flag; a failed purchase shows an error in the inherited
 * tooltip.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class ShopManager : GameManager
{
    /// <summary>
    /// Needs a TextMeshProUGUI on this object itself, because Update uses GetComponent rather than
    /// a child lookup.
    /// </summary>
    [SerializeField] public GameObject MoneyText;
    /// <summary>
    /// Each chest must carry a LootSetup component, since Start and RerollLoot call GetRarity on it
    /// without a null check.
    /// </summary>
    [SerializeField] public GameObject chest1;
    [SerializeField] public GameObject chest2;
    [SerializeField] public GameObject chest3;
    /// <summary>
    /// Once a flag is true, Update deactivates the matching chest on every frame until RerollLoot
    /// clears the flag.
    /// </summary>
    public bool looted1;
    public bool looted2;
    public bool looted3;
    /// <summary>
    /// Each page object shows its element's count through a TextMeshProUGUI on itself or one of its
    /// children.
    /// </summary>
    [SerializeField] public GameObject DarkPages;
    [SerializeField] public GameObject PoisonPages;
    [SerializeField] public GameObject FirePages;
    [SerializeField] public GameObject IcePages;
    [SerializeField] public GameObject LightningPages;

    public void Start()
    {
        // Sets the time scale to normal, so time-driven behaviour runs in this scene even if it
        // was 0 when the scene loaded.
        Time.timeScale = 1;
        // The integer overload of Random.Range excludes the maximum, so each chest gets its own
        // roll from 0 to 99; LootSetup turns the roll into a rarity.
        int chestRoll1 = Random.Range(0, 100);
        int chestRoll2 = Random.Range(0, 100);
        int chestRoll3 = Random.Range(0, 100);
        chest1.GetComponent<LootSetup>().GetRarity(chestRoll1);
        chest2.GetComponent<LootSetup>().GetRarity(chestRoll2);
        chest3.GetComponent<LootSetup>().GetRarity(chestRoll3);
        // Clearing the flags keeps Update from hiding any chest in the first frame.
        looted1 = false;
        looted2 = false;
        looted3 = false;

        // A label is written only when its object is assigned, so a scene can leave some page
        // displays out.
        if(DarkPages != null)
        {
            DarkPages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentDarkPages.ToString();
        }
        if (PoisonPages != null)
        {
            PoisonPages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentPoisonPages.ToString();
        }
        if (FirePages != null)
        {
            FirePages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentFirePages.ToString();
        }
        if (IcePages != null)
        {
            IcePages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentIcePages.ToString();
        }
        if (LightningPages != null)
        {
            LightningPages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentLightningPages.ToString();
        }
    }

    /// <summary>
    /// Repeats the rolls from Start and also reactivates every chest. The looted flags must be
    /// cleared in the same call; otherwise the next Update would hide the reactivated chests again.
    /// </summary>
    public void RerollLoot()
    {
        int chestRoll1 = Random.Range(0, 100);
        int chestRoll2 = Random.Range(0, 100);
        int chestRoll3 = Random.Range(0, 100);
        chest1.GetComponent<LootSetup>().GetRarity(chestRoll1);
        chest2.GetComponent<LootSetup>().GetRarity(chestRoll2);
        chest3.GetComponent<LootSetup>().GetRarity(chestRoll3);
        chest1.SetActive(true);
        chest2.SetActive(true);
        chest3.SetActive(true);

        looted1 = false;
        looted2 = false;
        looted3 = false;
    }


    // Update is called once per frame
    public void Update()
    {
        // Rebuilt every frame, so a change to Money made by any script shows up without a separate
        // notification.
        MoneyText.GetComponent<TextMeshProUGUI>().text = "Money: " + GlobalData.Instance.Money.ToString();

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            HandleEscape();
        }

        if (Input.GetKeyDown(KeyCode.E))
        {
            // E does nothing if no transition object is assigned.
            if(MissionSceneTransition != null)
            {
                MissionSceneTransition.FinishedShopTransition();
            }
        }

        // Chests are only deactivated, not destroyed, which is what lets RerollLoot bring them
        // back.
        if (looted1)
        {
            chest1.SetActive(false);
        }

        if (looted2)
        {
            chest2.SetActive(false);
        }

        if (looted3)
        {
            chest3.SetActive(false);
        }

    }

    /// <summary>
    /// Spell indices come in groups of three per element: 0–2 Dark, 3–5 Poison, 6–8 Ice, 9–11 Fire
    /// and 12–14 Lightning, and each purchase costs 25 pages. For example, spellIndex 7 with 30 Ice
    /// Pages leaves 5, sets the label to "5" and calls UnlockRune(7, runeIndex). With only 20 pages
    /// the count stays as it is and errMsg becomes "Not enough Ice Pages!". An index outside 0–14
    /// matches no block, so nothingBought stays true and errMsg stays empty.
    /// </summary>
    public void AcceptRunePurchaseMenu(int spellIndex, int runeIndex)
    {
        bool nothingBought = true;
        string errMsg = "";

        if(spellIndex == 0 || spellIndex == 1 || spellIndex == 2)
        {
            // The comparison is >=, so exactly 25 pages is enough and leaves 0.
            if (GlobalData.Instance.numberOfCurrentDarkPages >= 25)
            {
                GlobalData.Instance.numberOfCurrentDarkPages -= 25;
                DarkPages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentDarkPages.ToString();
                // The pages are taken before UnlockRune runs, and the cost is the same for every
                // runeIndex.
                this.UnlockRune(spellIndex, runeIndex);
                nothingBought = false;
            }
            else errMsg = "Not enough Dark Pages!";
        }
        // These blocks are separate ifs, but the index ranges do not overlap, so at most one
        // charge happens per call.
        if(spellIndex == 3 || spellIndex == 4 || spellIndex == 5)
        {
            if (GlobalData.Instance.numberOfCurrentPoisonPages >= 25)
            {
                GlobalData.Instance.numberOfCurrentPoisonPages -= 25;
                PoisonPages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentPoisonPages.ToString();
                this.UnlockRune(spellIndex, runeIndex);
                nothingBought = false;
            }
            else errMsg = "Not enough Poison Pages!";
        }
        if (spellIndex == 6 || spellIndex == 7 || spellIndex == 8)
        {
            if (GlobalData.Instance.numberOfCurrentIcePages >= 25)
            {
                GlobalData.Instance.numberOfCurrentIcePages -= 25;
                IcePages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentIcePages.ToString();
                this.UnlockRune(spellIndex, runeIndex);
                nothingBought = false;
            }
            else errMsg = "Not enough Ice Pages!";
        }
        if (spellIndex == 9 || spellIndex == 10 || spellIndex == 11)
        {
            if (GlobalData.Instance.numberOfCurrentFirePages >= 25)
            {
                GlobalData.Instance.numberOfCurrentFirePages -= 25;
                FirePages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentFirePages.ToString();
                this.UnlockRune(spellIndex, runeIndex);
                nothingBought = false;
            }
            else errMsg = "Not enough Fire Pages!";
        }
        if (spellIndex == 12 || spellIndex == 13 || spellIndex == 14)
        {
            if (GlobalData.Instance.numberOfCurrentLightningPages >= 25)
            {
                GlobalData.Instance.numberOfCurrentLightningPages -= 25;
                LightningPages.GetComponentInChildren<TextMeshProUGUI>().text = GlobalData.Instance.numberOfCurrentLightningPages.ToString();
                this.UnlockRune(spellIndex, runeIndex);
                nothingBought = false;
            }
            else errMsg = "Not enough Lightning Pages!";
        }

        // Child order of the tooltip matters: child 0 holds the title, which is cleared, child 1
        // the error text, and child 2 is switched on along with the tooltip.
        if(ToolTip != null)
        {
            // The tooltip is shown only when a purchase fails; a successful purchase leaves it as
            // it was.
            if (nothingBought)
            {
                GameObject toolTipTitle = ToolTip.transform.GetChild(0).gameObject;
                GameObject toolTipDescription = ToolTip.transform.GetChild(1).gameObject;
                toolTipTitle.GetComponentInChildren<TextMeshProUGUI>().text = "";
                toolTipDescription.GetComponentInChildren<TextMeshProUGUI>().text = errMsg;
                ToolTip.SetActive(true);
                ToolTip.transform.GetChild(2).gameObject.SetActive(true);
            }
        }

        // The menu closes whether or not anything was bought, so a retry means reopening it.
        RunePurchaseMenu.SetActive(false);
    }

    /// <summary>
    /// Maps a spell index and a rune number from 1 to 3 onto one unlock flag in GlobalData. Any
    /// other combination changes nothing, and setting a flag that is already true leaves it true.
    /// </summary>
    private void UnlockRune(int spellIndex, int runeIndex)
    {

        // Indices 0–2 are the dark spells, matching the Dark Pages charge in
        // AcceptRunePurchaseMenu.
        if (spellIndex == 0)
        {
            if (runeIndex == 1) GlobalData.Instance.DarkCommandRune1Unlocked = true;
            if (runeIndex == 2) GlobalData.Instance.DarkCommandRune2Unlocked = true;
            if (runeIndex == 3) GlobalData.Instance.DarkCommandRune3Unlocked = true;
        }
        if (spellIndex == 1)
        {
            if (runeIndex == 1) GlobalData.Instance.DrainLifeRune1Unlocked = true;
            if (runeIndex == 2) GlobalData.Instance.DrainLifeRune2Unlocked = true;
            if (runeIndex == 3) GlobalData.Instance.DrainLifeRune3Unlocked = true;
        }
        if (spellIndex == 2)
        {
            if (runeIndex == 1) GlobalData.Instance.ShadowBoltRune1Unlocked = true;
            if (runeIndex == 2) GlobalData.Instance.ShadowBoltRune2Unlocked = true;
            if (runeIndex == 3) GlobalData.Instance.ShadowBoltRune3Unlocked = true;
        }
        // Indices 3–5 are the poison spells, charged against Poison Pages.
        if (spellIndex == 3)
        {
            if (runeIndex == 1) GlobalData.Instance.PoisonNovaRune1Unlocked = true;
            if (runeIndex == 2) GlobalData.Instance.PoisonNovaRune2Unlocked = true;
            if (runeIndex == 3) GlobalData.Instance.PoisonNovaRune3Unlocked = true;
        }
        if (spellIndex == 4)
        {
            if (runeIndex == 1) GlobalData.Instance.PoisonMistRune1Unlocked = true;
            if (runeIndex == 2) GlobalData.Instance.PoisonMistRune2Unlocked = true;
            if (runeIndex == 3) GlobalData.Instance.PoisonMistRune3Unlocked = true;
        }
        if (spellIndex == 5)
        {
            if (runeIndex == 1) GlobalData.Instance.PoisonOozeRune1Unlocked = true;
            if (runeIndex == 2) GlobalData.Instance.PoisonOozeRune2Unlocked = true;
            if (runeIndex == 3) GlobalData.Instance.PoisonOozeRune3Unlocked = true;
        }
        // Indices 6–8 are the ice spells. Ice comes before fire here, even though the fields list
        // fire first.
        if (spellIndex == 6)
        {
            if (runeIndex == 1) GlobalData.Instance.RayOfFrostRune1Unlocked = true;
            if (runeIndex == 2) GlobalData.Instance.RayOfFrostRune2Unlocked = true;
            if (runeIndex == 3) GlobalData.Instance.RayOfFrostRune3Unlocked = true;
        }
        if (spellIndex == 7)
        {
            if (runeIndex == 1) GlobalData.Instance.IcePrisonRune1Unlocked = true;
            if (runeIndex == 2) GlobalData.Instance.IcePrisonRune2Unlocked = true;
            if (runeIndex == 3) GlobalData.Instance.IcePrisonRune3Unlocked = true;
        }
        if (spellIndex == 8)
        {
            if (runeIndex == 1) GlobalData.Instance.FrostArmorRune1Unlocked = true;
            if (runeIndex == 2) GlobalData.Instance.FrostArmorRune2Unlocked = true;
            if (runeIndex == 3) GlobalData.Instance.FrostArmorRune3Unlocked = true;
        }
        // Indices 9–11 are the fire spells, charged against Fire Pages.
        if (spellIndex == 9)
        {
            if (runeIndex == 1) GlobalData.Instance.FlameSlashRune1Unlocked = true;
            if (runeIndex == 2) GlobalData.Instance.FlameSlashRune2Unlocked = true;
            if (runeIndex == 3) GlobalData.Instance.FlameSlashRune3Unlocked = true;
        }
        if (spellIndex == 10)
        {
            if (runeIndex == 1) GlobalData.Instance.FireballRune1Unlocked = true;
            if (runeIndex == 2) GlobalData.Instance.FireballRune2Unlocked = true;
            if (runeIndex == 3) GlobalData.Instance.FireballRune3Unlocked = true;
        }
        if (spellIndex == 11)
        {
            if (runeIndex == 1) GlobalData.Instance.FireWheelRune1Unlocked = true;
            if (runeIndex == 2) GlobalData.Instance.FireWheelRune2Unlocked = true;
            if (runeIndex == 3) GlobalData.Instance.FireWheelRune3Unlocked = true;
        }
        // Indices 12–14 are the last group, the lightning spells, charged against Lightning Pages.
        if (spellIndex == 12)
        {
            if (runeIndex == 1) GlobalData.Instance.LightningBoltRune1Unlocked = true;
            if (runeIndex == 2) GlobalData.Instance.LightningBoltRune2Unlocked = true;
            if (runeIndex == 3) GlobalData.Instance.LightningBoltRune3Unlocked = true;
        }
        if (spellIndex == 13)
        {
            if (runeIndex == 1) GlobalData.Instance.OverchargeRune1Unlocked = true;
            if (runeIndex == 2) GlobalData.Instance.OverchargeRune2Unlocked = true;
            if (runeIndex == 3) GlobalData.Instance.OverchargeRune3Unlocked = true;
        }
        if (spellIndex == 14)
        {
            if (runeIndex == 1) GlobalData.Instance.LightningRodRune1Unlocked = true;
            if (runeIndex == 2) GlobalData.Instance.LightningRodRune2Unlocked = true;
            if (runeIndex == 3) GlobalData.Instance.LightningRodRune3Unlocked = true;
        }
    }

}
