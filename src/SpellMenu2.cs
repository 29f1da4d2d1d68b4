/*
 * Drives a four-slot spell loadout menu. Each slot has a button: its child image shows the chosen
 * spell's icon, and its own image colour serves as a highlight. Each slot also has three rune
 * entries in SpellListControl (textItems for slot 1, textItems2 to textItems4 for slots 2 to 4).
 * Choices are stored in GlobalData, where a spell index of -1 means an empty slot and a rune value
 * of 0 means no rune. SelectSpell marks a slot as pending and UpdateSpellSlot then fills it, so
 * they must run in that order. InitalizeMenu rebuilds every slot from GlobalData, and
 * CloseSpellMenu passes the result to the player before hiding the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;

public class SpellMenu2 : MonoBehaviour
{
    /// <summary>
    /// Slot button for slot 1. Child 0 carries the spell icon, and the button's own image colour is
    /// switched between clear and yellow to mark selection.
    /// </summary>
    [SerializeField]
    private GameObject SpellImage1;
    [SerializeField]
    private GameObject SpellImage2;
    [SerializeField]
    private GameObject SpellImage3;
    [SerializeField]
    private GameObject SpellImage4;
    [SerializeField]
    private GameObject SpellRuneSelect;
    [SerializeField]
    private GameObject SpellMenu;
    [SerializeField]
    private GameObject HubManager;
    /// <summary>
    /// Owns the per-slot rune entry lists. Each list is indexed 0 to 2, and every method here
    /// assumes each list holds at least three entries.
    /// </summary>
    [SerializeField]
    private SpellListControl SpellListControl;
    /// <summary>
    /// Local copy of the spell index per slot. It is written by Start and by the SetSpellNImage
    /// methods, which read it back at once to pick the icon.
    /// </summary>
    private int Spell1Index;
    private int Spell2Index;
    private int Spell3Index;
    private int Spell4Index;
    /// <summary>
    /// Public per-slot spell index. It is seeded in Start and updated only through UpdateSpellSlot,
    /// not by InitalizeMenu or the SetSpellNImage methods called directly.
    /// </summary>
    public int CurrentSpellIndex1;
    public int CurrentSpellIndex2;
    public int CurrentSpellIndex3;
    public int CurrentSpellIndex4;
    /// <summary>
    /// Slot awaiting a new spell. Values 1 to 4 name a slot; 0 means none, and with 0
    /// UpdateSpellSlot changes no slot.
    /// </summary>
    private int selectedSlot;

    /// <summary>
    /// Seeds the index fields once, when the component starts. Only slot 1 is tested for -1; if it
    /// holds a value, all four stored indices are copied as they are, including any -1 in slots 2
    /// to 4.
    /// </summary>
    private void Start()
    {
        if (GlobalData.Instance.SelectedSpellindex1 == -1) 
        {
            // Fallback values used when slot 1 has nothing stored. The Current fields are all set
            // to 0 here, not to these numbers.
            Spell1Index = 2;
            Spell2Index = 1;
            Spell3Index = 0;
            Spell4Index = 2;
            CurrentSpellIndex1 = 0;
            CurrentSpellIndex2 = 0;
            CurrentSpellIndex3 = 0;
            CurrentSpellIndex4 = 0;
        }
        else
        {
            Spell1Index = GlobalData.Instance.SelectedSpellindex1;
            Spell2Index = GlobalData.Instance.SelectedSpellindex2;
            Spell3Index = GlobalData.Instance.SelectedSpellindex3;
            Spell4Index = GlobalData.Instance.SelectedSpellindex4;
            CurrentSpellIndex1 = GlobalData.Instance.SelectedSpellindex1;
            CurrentSpellIndex2 = GlobalData.Instance.SelectedSpellindex2;
            CurrentSpellIndex3 = GlobalData.Instance.SelectedSpellindex3;
            CurrentSpellIndex4 = GlobalData.Instance.SelectedSpellindex4;
        }
    }

    /// <summary>
    /// Shows every slot that has a stored spell and sets the sprite on the slot's root Image
    /// component, not on child 0. Slots holding -1 are left in their current active state.
    /// </summary>
    public void SetAllSpellImages()
    {
        if (GlobalData.Instance.SelectedSpellindex1 != -1)
        {
            SpellImage1.SetActive(true);
            SpellImage1.GetComponent<Image>().sprite = Singleton<GameManager>.Instance.SpellImages[GlobalData.Instance.SelectedSpellindex1];
        }
        if (GlobalData.Instance.SelectedSpellindex2 != -1)
        {
            SpellImage2.SetActive(true);
            SpellImage2.GetComponent<Image>().sprite = Singleton<GameManager>.Instance.SpellImages[GlobalData.Instance.SelectedSpellindex2];
        }
        if (GlobalData.Instance.SelectedSpellindex3 != -1)
        {
            SpellImage3.SetActive(true);
            SpellImage3.GetComponent<Image>().sprite = Singleton<GameManager>.Instance.SpellImages[GlobalData.Instance.SelectedSpellindex3];
        }
        if (GlobalData.Instance.SelectedSpellindex4 != -1)
        {
            SpellImage4.SetActive(true);
            SpellImage4.GetComponent<Image>().sprite = Singleton<GameManager>.Instance.SpellImages[GlobalData.Instance.SelectedSpellindex4];
        }
    }

    /// <summary>
    /// Assigns spell index to slot 1. It activates the button, puts the icon on child 0, clears the
    /// highlight and stores the index in GlobalData. It also resets the stored rune to 0, because a
    /// rune chosen for the previous spell no longer applies, and copies the same icon onto all
    /// three rune entries. The index must be valid for GameManager.SpellImages.
    /// </summary>
    public void SetSpell1Image(int index)
    {
        Spell1Index = index;
        SpellImage1.SetActive(true);
        SpellImage1.transform.GetChild(0).GetComponent<Image>().sprite = Singleton<GameManager>.Instance.SpellImages[Spell1Index];
        SpellImage1.GetComponent<Button>().image.color = Color.clear;
        GlobalData.Instance.SelectedSpellindex1 = index;
        GlobalData.Instance.SelectedSpellRune1 = 0;
        SpellListControl.textItems[0].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[Spell1Index];
        SpellListControl.textItems[1].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[Spell1Index];
        SpellListControl.textItems[2].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[Spell1Index];
    }
    /// <summary>
    /// Same steps as SetSpell1Image, but for slot 2. It writes SelectedSpellindex2 and
    /// SelectedSpellRune2 and updates textItems2.
    /// </summary>
    public void SetSpell2Image(int index)
    {
        Spell2Index = index;
        SpellImage2.SetActive(true);
        SpellImage2.transform.GetChild(0).GetComponent<Image>().sprite = Singleton<GameManager>.Instance.SpellImages[Spell2Index];
        SpellImage2.GetComponent<Button>().image.color = Color.clear;
        GlobalData.Instance.SelectedSpellindex2 = index;
        GlobalData.Instance.SelectedSpellRune2 = 0;
        SpellListControl.textItems2[0].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[Spell2Index];
        SpellListControl.textItems2[1].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[Spell2Index];
        SpellListControl.textItems2[2].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[Spell2Index];

    }
    /// <summary>
    /// Same steps as SetSpell1Image, but for slot 3. It uses SelectedSpellindex3,
    /// SelectedSpellRune3 and textItems3.
    /// </summary>
    public void SetSpell3Image(int index)
    {
        Spell3Index = index;
        SpellImage3.SetActive(true);
        SpellImage3.transform.GetChild(0).GetComponent<Image>().sprite = Singleton<GameManager>.Instance.SpellImages[Spell3Index];
        SpellImage3.GetComponent<Button>().image.color = Color.clear;
        GlobalData.Instance.SelectedSpellindex3 = index;
        GlobalData.Instance.SelectedSpellRune3 = 0;
        SpellListControl.textItems3[0].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[Spell3Index];
        SpellListControl.textItems3[1].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[Spell3Index];
        SpellListControl.textItems3[2].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[Spell3Index];
    }
    /// <summary>
    /// Same steps as SetSpell1Image, but for slot 4. It uses SelectedSpellindex4,
    /// SelectedSpellRune4 and textItems4.
    /// </summary>
    public void SetSpell4Image(int index)
    {
        Spell4Index = index;
        SpellImage4.SetActive(true);
        SpellImage4.transform.GetChild(0).GetComponent<Image>().sprite = Singleton<GameManager>.Instance.SpellImages[Spell4Index];
        SpellImage4.GetComponent<Button>().image.color = Color.clear;
        GlobalData.Instance.SelectedSpellindex4 = index;
        GlobalData.Instance.SelectedSpellRune4 = 0;
        SpellListControl.textItems4[0].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[Spell4Index];
        SpellListControl.textItems4[1].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[Spell4Index];
        SpellListControl.textItems4[2].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[Spell4Index];
    }
    /// <summary>
    /// Redraws slot 1 from an already stored index without writing to GlobalData and without
    /// activating the button. It returns at once for -1, so an empty slot keeps whatever icons it
    /// already shows.
    /// </summary>
    public void LoadSpell1Image(int index)
    {
        if (index == -1)
        {
            return;
        }
        else
        {
            SpellImage1.transform.GetChild(0).GetComponent<Image>().sprite = Singleton<GameManager>.Instance.SpellImages[index];
            SpellImage1.GetComponent<Button>().image.color = Color.clear;
            SpellListControl.textItems[0].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[index];
            SpellListControl.textItems[1].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[index];
            SpellListControl.textItems[2].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[index];
        }
    }
    /// <summary>
    /// Slot 2 version of LoadSpell1Image. It returns early on -1 and otherwise sets the child icon,
    /// clears the highlight and updates the textItems2 icons.
    /// </summary>
    public void LoadSpell2Image(int index)
    {
        if (index == -1)
        {
            return;
        }
        else
        {
            SpellImage2.transform.GetChild(0).GetComponent<Image>().sprite = Singleton<GameManager>.Instance.SpellImages[index];
            SpellImage2.GetComponent<Button>().image.color = Color.clear;
            SpellListControl.textItems2[0].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[index];
            SpellListControl.textItems2[1].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[index];
            SpellListControl.textItems2[2].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[index];
        }
    }
    /// <summary>
    /// Slot 3 version of LoadSpell1Image, using SpellImage3 and textItems3.
    /// </summary>
    public void LoadSpell3Image(int index)
    {
        if (index == -1)
        {
            return;
        }
        else
        {
            SpellImage3.transform.GetChild(0).GetComponent<Image>().sprite = Singleton<GameManager>.Instance.SpellImages[index];
            SpellImage3.GetComponent<Button>().image.color = Color.clear;
            SpellListControl.textItems3[0].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[index];
            SpellListControl.textItems3[1].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[index];
            SpellListControl.textItems3[2].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[index];
        }
    }
    /// <summary>
    /// Slot 4 version of LoadSpell1Image, using SpellImage4 and textItems4.
    /// </summary>
    public void LoadSpell4Image(int index)
    {
        if (index == -1)
        {
            return;
        }
        else
        {
            SpellImage4.transform.GetChild(0).GetComponent<Image>().sprite = Singleton<GameManager>.Instance.SpellImages[index];
            SpellImage4.GetComponent<Button>().image.color = Color.clear;
            SpellListControl.textItems4[0].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[index];
            SpellListControl.textItems4[1].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[index];
            SpellListControl.textItems4[2].GetComponent<SpellListItem>().Image.sprite = Singleton<GameManager>.Instance.SpellImages[index];
        }
    }
    /// <summary>
    /// Records which slot the next UpdateSpellSlot will replace, then gives that slot the only
    /// yellow highlight. All four highlights are cleared first, so an earlier selection does not
    /// stay lit.
    /// </summary>
    public void SelectSpell(int buttonIndex)
    {
        selectedSlot = buttonIndex;
        SpellImage1.GetComponent<Button>().image.color = Color.clear;
        SpellImage2.GetComponent<Button>().image.color = Color.clear;
        SpellImage3.GetComponent<Button>().image.color = Color.clear;
        SpellImage4.GetComponent<Button>().image.color = Color.clear;
        // Random.Range with integer bounds excludes the upper bound, so the result is 0 or 1 and
        // each quip has an equal chance.
        if (Random.Range(0,2) == 0)
        {
            Singleton<GameManager>.Instance.GetComponent<GameManager>().FamiliarQuips.GetComponentInChildren<TextMeshProUGUI>().text =
            "That's the spell you want to change? It's your life not mine.";
        }
        else
        {
            Singleton<GameManager>.Instance.GetComponent<GameManager>().FamiliarQuips.GetComponentInChildren<TextMeshProUGUI>().text =
            "Oh you think that was the problem?";
        }
        // A buttonIndex outside 1 to 4 is still stored, but leaves every slot unhighlighted.
        if (selectedSlot == 1)
        {
            SpellImage1.GetComponent<Button>().image.color = Color.yellow;
        }
        if (selectedSlot == 2)
        {
            SpellImage2.GetComponent<Button>().image.color = Color.yellow;
        }
        if (selectedSlot == 3)
        {
            SpellImage3.GetComponent<Button>().image.color = Color.yellow;
        }
        if (selectedSlot == 4)
        {
            SpellImage4.GetComponent<Button>().image.color = Color.yellow;
        }
    }
    /// <summary>
    /// Puts spell buttonIndex into the pending slot. The steps run in a fixed order. First the
    /// slot's rune highlights are cleared, matching the rune reset that SetSpellNImage performs.
    /// Next the icon and GlobalData are updated. Then the rune labels are rewritten for the new
    /// spell. Last, the pending slot is dropped. SetRuneName must run before selectedSlot is
    /// zeroed, because it needs the slot number. With no pending slot (0), only SetRuneName is
    /// called, and it changes nothing.
    /// </summary>
    public void UpdateSpellSlot(int buttonIndex)
    {
        ClearRuneMasks(selectedSlot);
        if (selectedSlot == 1)
        {
            SetSpell1Image(buttonIndex);
            CurrentSpellIndex1 = buttonIndex;

        }
        if (selectedSlot == 2)
        {
            SetSpell2Image(buttonIndex);
            CurrentSpellIndex2 = buttonIndex;
        }
        if (selectedSlot == 3)
        {
            SetSpell3Image(buttonIndex);
            CurrentSpellIndex3 = buttonIndex;
        }
        if (selectedSlot == 4)
        {
            SetSpell4Image(buttonIndex);
            CurrentSpellIndex4 = buttonIndex;
        }
        SetRuneName(buttonIndex, selectedSlot);
        selectedSlot = 0;
    }

    /// <summary>
    /// Turns off the yellow highlight on all three rune entries of slot index 1 to 4. Any other
    /// value does nothing.
    /// </summary>
    public void ClearRuneMasks(int index)
    {
        if (index == 1)
        {
            SpellListControl.textItems[0].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
            SpellListControl.textItems[1].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
            SpellListControl.textItems[2].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
        }
        if (index == 2)
        {
            SpellListControl.textItems2[0].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
            SpellListControl.textItems2[1].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
            SpellListControl.textItems2[2].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
        }
        if (index == 3)
        {
            SpellListControl.textItems3[0].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
            SpellListControl.textItems3[1].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
            SpellListControl.textItems3[2].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
        }
        if (index == 4)
        {
            SpellListControl.textItems4[0].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
            SpellListControl.textItems4[1].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
            SpellListControl.textItems4[2].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
        }
    }
                   
    /// <summary>
    /// Highlights one rune of a slot. The slot's three entries are cleared first, so only one rune
    /// is lit at a time. runeIndex is 1-based (1 to 3) and is reduced by one to index the list. For
    /// example, runeIndex 2 on slot 3 lights textItems3[1]. Passing 0 would look up entry -1.
    /// </summary>
    public void SetRuneMasks(int index, int runeIndex)
    {
        ClearRuneMasks(index);
        
        if (index == 1)
        {
            // Only the highlight colour changes here; the chosen rune is not written to GlobalData
            // by this method.
            SpellListControl.textItems[runeIndex - 1].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.yellow ;
        }
        if (index == 2)
        {
            SpellListControl.textItems2[runeIndex - 1].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.yellow;
        }
        if (index == 3)
        {
            SpellListControl.textItems3[runeIndex - 1].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.yellow;
        }
        if (index == 4)
        {
            SpellListControl.textItems4[runeIndex - 1].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.yellow;
        }
    }
    /// <summary>
    /// Rebuilds the whole menu from GlobalData, for use when the menu is shown. It drops any
    /// pending slot and clears every rune and slot highlight. It then reloads the icons and lights
    /// each stored rune. Finally it rewrites rune labels for all four slots. Clearing must come
    /// before the re-highlight, or older yellow marks would stay next to the stored ones.
    /// </summary>
    public void InitalizeMenu()
    {
         selectedSlot = 0;
        SpellListControl.textItems[0].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
        SpellListControl.textItems[1].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
        SpellListControl.textItems[2].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
        SpellListControl.textItems2[0].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
        SpellListControl.textItems2[1].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
        SpellListControl.textItems2[2].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
        SpellListControl.textItems3[0].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
        SpellListControl.textItems3[1].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
        SpellListControl.textItems3[2].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
        SpellListControl.textItems4[0].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
        SpellListControl.textItems4[1].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
        SpellListControl.textItems4[2].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.clear;
        SpellImage1.GetComponent<Button>().image.color = Color.clear;
        SpellImage2.GetComponent<Button>().image.color = Color.clear;
        SpellImage3.GetComponent<Button>().image.color = Color.clear;
        SpellImage4.GetComponent<Button>().image.color = Color.clear;

        // Load methods skip slots stored as -1, so empty slots keep their previous icons.
        LoadSpell1Image(GlobalData.Instance.SelectedSpellindex1);
        LoadSpell2Image(GlobalData.Instance.SelectedSpellindex2);
        LoadSpell3Image(GlobalData.Instance.SelectedSpellindex3);
        LoadSpell4Image(GlobalData.Instance.SelectedSpellindex4);

        // A stored rune value of 0 means none. Values 1 to 3 light entries 0 to 2; for example,
        // SelectedSpellRune1 = 3 lights textItems[2].
        if (GlobalData.Instance.SelectedSpellRune1 != 0) { SpellListControl.textItems[GlobalData.Instance.SelectedSpellRune1 - 1].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.yellow; }
        if (GlobalData.Instance.SelectedSpellRune2 != 0) { SpellListControl.textItems2[GlobalData.Instance.SelectedSpellRune2 - 1].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.yellow; }
        if (GlobalData.Instance.SelectedSpellRune3 != 0) { SpellListControl.textItems3[GlobalData.Instance.SelectedSpellRune3 - 1].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.yellow; }
        if (GlobalData.Instance.SelectedSpellRune4 != 0) { SpellListControl.textItems4[GlobalData.Instance.SelectedSpellRune4 - 1].GetComponent<SpellListItem>().GetComponent<Button>().image.color = Color.yellow; }

        // SetRuneName ignores -1 and any index above 14, so empty slots keep their current labels.
        SetRuneName(GlobalData.Instance.SelectedSpellindex1, 1);
        SetRuneName(GlobalData.Instance.SelectedSpellindex2, 2);
        SetRuneName(GlobalData.Instance.SelectedSpellindex3, 3);
        SetRuneName(GlobalData.Instance.SelectedSpellindex4, 4);

    }

    /// <summary>
    /// Writes the three rune names of spell spellIndex into the label (child 0 TextMeshProUGUI) of
    /// each rune entry of slot SelectedIndex. A new Spells instance is created on each call only so
    /// that its RuneName properties can be read. Values 0 to 14 each map to one spell class. Any
    /// other value leaves Spell null, and nothing is written.
    /// </summary>
    public void SetRuneName(int spellIndex, int SelectedIndex)
    {
        string Rune1;
        string Rune2;
        string Rune3;

        Spells Spell = null;
        if (spellIndex == 0)
        {
            Spell = new DarkCommandSpell();
        }
        if (spellIndex == 1)
        {
            Spell = new DrainLifeSpell();
        }
        if (spellIndex == 2)
        {
            Spell = new ShadowBoltSpell();
        }
        if (spellIndex == 3)
        {
            Spell = new PoisonNovaSpell();
        }
        if (spellIndex == 4)
        {
            Spell = new PoisonMistSpell();
        }
        if (spellIndex == 5)
        {
            Spell = new PoisonOoozeSpell();
        }
        if (spellIndex == 6)
        {
            Spell = new RayOfFrostSpell();
        }
        if (spellIndex == 7)
        {
            Spell = new IcePrisonSpell();
        }
        if (spellIndex == 8)
        {
            Spell = new FrostArmorSpell();
        }
        if (spellIndex == 9)
        {
            Spell = new FlameSlashSpell();
        }
        if (spellIndex == 10)
        {
            Spell = new FireBallSpell();
        }
        if (spellIndex == 11)
        {
            Spell = new FireWheelSpell();
        }
        if (spellIndex == 12)
        {
            Spell = new LightningBoltSpell();
        }
        if (spellIndex == 13)
        {
            Spell = new OverLoadSpell();
        }
        if (spellIndex == 14)
        {
            Spell = new LightningRodSpell();
        }
        // Rune1 to Rune3 follow entry order: RuneName1 goes to entry 0, and so on. A SelectedIndex
        // outside 1 to 4 writes no labels.
        if (Spell != null)
        {
            Rune1 = Spell.RuneName1;
            Rune2 = Spell.RuneName2;
            Rune3 = Spell.RuneName3;
           
            if (SelectedIndex == 1)
            {
                SpellListControl.textItems[0].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Rune1;
                SpellListControl.textItems[1].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Rune2;
                SpellListControl.textItems[2].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Rune3;
            }
            if (SelectedIndex == 2)
            {
                SpellListControl.textItems2[0].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Rune1;
                SpellListControl.textItems2[1].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Rune2;
                SpellListControl.textItems2[2].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Rune3;
            }
            if (SelectedIndex == 3)
            {
                SpellListControl.textItems3[0].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Rune1;
                SpellListControl.textItems3[1].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Rune2;
                SpellListControl.textItems3[2].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Rune3;
            }
            if (SelectedIndex == 4)
            {
                SpellListControl.textItems4[0].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Rune1;
                SpellListControl.textItems4[1].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Rune2;
                SpellListControl.textItems4[2].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Rune3;
            }
        }
    }
    /// <summary>
    /// Cancels a pending slot choice, so that a later UpdateSpellSlot leaves every slot unchanged
    /// until SelectSpell is called again.
    /// </summary>
    public void DropselectedSpell()
    {
        selectedSlot = 0;
    }
    /// <summary>
    /// Calls the player's UpdateSelectedSpell before hiding the menu, so the player is refreshed
    /// from the loadout this menu left behind.
    /// </summary>
    public void CloseSpellMenu()
    {
        Singleton<GameManager>.Instance.Player.UpdateSelectedSpell();
        SpellMenu.SetActive(false);
    }
}
