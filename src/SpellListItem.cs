/*
 * Drives one clickable entry in the spell and rune selection menus: it shows a label and optional
 * sprite, remembers the list position it stands for, and turns clicks and hovers into updates on
 * the menu components and on global selection state. The spell click and hover handlers read the
 * same Index as a spell number, while the rune handlers read it as a rune number.
 * SelectedSpellSlot picks which of the four equipped slots the rune hovers describe. Rune clicks
 * go through checkForRuneUnlock first, which prepares the purchase dialog and opens it when the
 * rune is locked; only an unlocked rune is written to GlobalData and passed to SpellMenu2. Hover
 * handlers build a short-lived spell object only to show a tooltip, and StopedHover closes it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class SpellListItem : MonoBehaviour
{
    /// <summary>
    /// Object whose child TextMeshProUGUI receives the entry label; both SetText overloads write to
    /// it.
    /// </summary>
    [SerializeField]
    public GameObject Name;
    [SerializeField]
    public UnityEngine.UI.Image Image;
    /// <summary>
    /// Menu object expected to carry a SpellSelect component for clicked and a SpellMenu2 component
    /// for the other handlers; the component is looked up again on every call.
    /// </summary>
    [SerializeField]
    GameObject SpellSelectMenu;
    /// <summary>
    /// The first child shows the purchase prompt and the second child the price, so
    /// checkForRuneUnlock depends on that child order.
    /// </summary>
    [SerializeField]
    GameObject RuneUnlockMenu;
    /// <summary>
    /// Holds the RunePurchase component whose page images, SpellIndex and RuneIndex are filled in
    /// before the purchase menu opens.
    /// </summary>
    [SerializeField]
    GameObject AcceptPurchaseMenu;

    /// <summary>
    /// The spell handlers treat this as a spell number from 0 to 14, and the rune handlers treat it
    /// as a rune number, where only 1 to 3 can be locked.
    /// </summary>
    public int Index;
    /// <summary>
    /// Equipped slot 1 to 4 that the rune hovers read from GlobalData.
    /// </summary>
    public int SelectedSpellSlot;
    /// <summary>
    /// Sets sprite, label and Index together, so later clicks and hovers refer to the entry that is
    /// displayed.
    /// </summary>
    public void SetText(Sprite image, string name, int index)
    {
        Image.GetComponent<Image>().sprite = image;
        Name.GetComponentInChildren<TextMeshProUGUI>().text = name;
        Index = index;
    }
    /// <summary>
    /// Text-only overload; the sprite keeps whatever it already had.
    /// </summary>
    public void SetText(string name, int index)
    {
        Name.GetComponentInChildren<TextMeshProUGUI>().text = name;
        Index = index;
    }

    /// <summary>
    /// Records the chosen spell on SpellSelect without any range check, so the menu receives
    /// whatever Index was last set.
    /// </summary>
    public void clicked()
    {
        SpellSelectMenu.GetComponent<SpellSelect>().SpellIndex = Index;
    }
    /// <summary>
    /// Passes Index to SpellMenu2, which decides how the slot changes.
    /// </summary>
    public void clicked2()
    {
        SpellSelectMenu.GetComponent<SpellMenu2>().UpdateSpellSlot(Index);
    }
    /// <summary>
    /// index is the equipped slot (1 to 4) and Index is this entry's rune. Example: slot 2 and
    /// Index 3 with the rune unlocked stores 3 in SelectedSpellRune2 and then calls SetRuneMasks(2,
    /// 3).
    /// </summary>
    public void clickedRune(int index)
    {
        // The check runs first because it also fills in and opens the purchase dialog for a locked
        // rune. Returning here keeps a locked rune out of GlobalData and leaves the masks
        // unchanged.
        if(checkForRuneUnlock(index) == false)
        {
            Singleton<GameManager>.Instance.FamiliarQuips.GetComponentInChildren<TextMeshProUGUI>().text = "Oh? you want more power? You better have some Nekonomicon pages.";
            return;
        }
        // A slot outside 1 to 4 writes nothing to GlobalData but still reaches SetRuneMasks below.
        if(index == 1)
        {
            GlobalData.Instance.SelectedSpellRune1 = Index;
        }
        if (index == 2)
        {
            GlobalData.Instance.SelectedSpellRune2 = Index;
        }
        if (index == 3)
        {
            GlobalData.Instance.SelectedSpellRune3 = Index;
        }
        if (index == 4)
        {
            GlobalData.Instance.SelectedSpellRune4 = Index;
        }
        SpellSelectMenu.GetComponent<SpellMenu2>().SetRuneMasks(index, Index);
    }
    /// <summary>
    /// Each Index from 0 to 14 maps to one spell class, in the same order as the other lookups in
    /// this class; any other value leaves spell null and shows no tooltip.
    /// </summary>
    public void HoverOverSpell()
    {
        Spells spell = null;
        if (Index == 0)
        {
            spell = new DarkCommandSpell();
        }
        else if (Index == 1)
        {
            spell = new DrainLifeSpell();
        }
        else if (Index == 2)
        {
            spell = new ShadowBoltSpell();
        }
        else if (Index == 3)
        {
            spell = new PoisonNovaSpell();
        }
        else if (Index == 4)
        {
            spell = new PoisonMistSpell();
        }
        else if (Index == 5)
        {
            spell = new PoisonOoozeSpell();
        }
        else if (Index == 6)
        {
            spell = new RayOfFrostSpell();
        }
        else if (Index == 7)
        {
            spell = new IcePrisonSpell();
        }
        else if (Index == 8)
        {
            spell = new FrostArmorSpell();
        }
        else if (Index == 9)
        {
            spell = new FlameSlashSpell();
        }
        else if (Index == 10)
        {
            spell = new FireBallSpell();
        }
        else if (Index == 11)
        {
            spell = new FireWheelSpell();
        }
        else if (Index == 12)
        {
            spell = new LightningBoltSpell();
        }
        else if (Index == 13)
        {
            spell = new OverLoadSpell();
        }
        else if (Index == 14)
        {
            spell = new LightningRodSpell();
        }
        if (spell != null)
        {
            spell.ShowToolTip();
        }
    }
    /// <summary>
    /// Shows rune RuneIndex of the spell equipped in SelectedSpellSlot, not of this entry's own
    /// Index.
    /// </summary>
    public void HoverOverRune(int RuneIndex)
    {
        Spells spell = null;
        // Starting at 0 means a slot outside 1 to 4 falls through to the spell at number 0 rather
        // than to no tooltip.
        int spellIndex = 0;
        if (SelectedSpellSlot == 1)
        {
            spellIndex = GlobalData.Instance.SelectedSpellindex1;
        }
        if (SelectedSpellSlot == 2)
        {
            spellIndex = GlobalData.Instance.SelectedSpellindex2;
        }
        if (SelectedSpellSlot == 3)
        {
            spellIndex = GlobalData.Instance.SelectedSpellindex3;
        }
        if (SelectedSpellSlot == 4)
        {
            spellIndex = GlobalData.Instance.SelectedSpellindex4;
        }
        // A stored spell number outside 0 to 14 leaves spell null, so the guard below skips the
        // tooltip.
        if (spellIndex == 0)
        {
            spell = new DarkCommandSpell();
        }
        else if (spellIndex == 1)
        {
            spell = new DrainLifeSpell();
        }
        else if (spellIndex == 2)
        {
            spell = new ShadowBoltSpell();
        }
        else if (spellIndex == 3)
        {
            spell = new PoisonNovaSpell();
        }
        else if (spellIndex == 4)
        {
            spell = new PoisonMistSpell();
        }
        else if (spellIndex == 5)
        {
            spell = new PoisonOoozeSpell();
        }
        else if (spellIndex == 6)
        {
            spell = new RayOfFrostSpell();
        }
        else if (spellIndex == 7)
        {
            spell = new IcePrisonSpell();
        }
        else if (spellIndex == 8)
        {
            spell = new FrostArmorSpell();
        }
        else if (spellIndex == 9)
        {
            spell = new FlameSlashSpell();
        }
        else if (spellIndex == 10)
        {
            spell = new FireBallSpell();
        }
        else if (spellIndex == 11)
        {
            spell = new FireWheelSpell();
        }
        else if (spellIndex == 12)
        {
            spell = new LightningBoltSpell();
        }
        else if (spellIndex == 13)
        {
            spell = new OverLoadSpell();
        }
        else if (spellIndex == 14)
        {
            spell = new LightningRodSpell();
        }
        if (spell != null)
        {
            spell.ShowRuneToolTip(RuneIndex);
        }
    }

    /// <summary>
    /// Uses the same slot lookup as HoverOverRune, but takes the rune from the slot's saved rune in
    /// GlobalData, so it previews the equipped combination.
    /// </summary>
    public void HoverOverCurrentSpell()
    {
        Spells spell = null;
        int spellIndex = 0;
        // Starts at 0, like spellIndex, so a slot outside 1 to 4 shows rune 0 of the spell at
        // number 0.
        int runeIndex = 0;
        if (SelectedSpellSlot == 1)
        {
            spellIndex = GlobalData.Instance.SelectedSpellindex1;
            runeIndex = GlobalData.Instance.SelectedSpellRune1;
        }
        if (SelectedSpellSlot == 2)
        {
            spellIndex = GlobalData.Instance.SelectedSpellindex2;
            runeIndex = GlobalData.Instance.SelectedSpellRune2;
        }
        if (SelectedSpellSlot == 3)
        {
            spellIndex = GlobalData.Instance.SelectedSpellindex3;
            runeIndex = GlobalData.Instance.SelectedSpellRune3;
        }
        if (SelectedSpellSlot == 4)
        {
            spellIndex = GlobalData.Instance.SelectedSpellindex4;
            runeIndex = GlobalData.Instance.SelectedSpellRune4;
        }
        if (spellIndex == 0)
        {
            spell = new DarkCommandSpell();
        }
        else if (spellIndex == 1)
        {
            spell = new DrainLifeSpell();
        }
        else if (spellIndex == 2)
        {
            spell = new ShadowBoltSpell();
        }
        else if (spellIndex == 3)
        {
            spell = new PoisonNovaSpell();
        }
        else if (spellIndex == 4)
        {
            spell = new PoisonMistSpell();
        }
        else if (spellIndex == 5)
        {
            spell = new PoisonOoozeSpell();
        }
        else if (spellIndex == 6)
        {
            spell = new RayOfFrostSpell();
        }
        else if (spellIndex == 7)
        {
            spell = new IcePrisonSpell();
        }
        else if (spellIndex == 8)
        {
            spell = new FrostArmorSpell();
        }
        else if (spellIndex == 9)
        {
            spell = new FlameSlashSpell();
        }
        else if (spellIndex == 10)
        {
            spell = new FireBallSpell();
        }
        else if (spellIndex == 11)
        {
            spell = new FireWheelSpell();
        }
        else if (spellIndex == 12)
        {
            spell = new LightningBoltSpell();
        }
        else if (spellIndex == 13)
        {
            spell = new OverLoadSpell();
        }
        else if (spellIndex == 14)
        {
            spell = new LightningRodSpell();
        }
        if (spell != null)
        {
            spell.ShowRuneToolTip(runeIndex);
        }
    }
    /// <summary>
    /// Closes, through GameManager, the tooltip that a hover handler opened.
    /// </summary>
    public void StopedHover()
    {
        Singleton<GameManager>.Instance.CloseToolTip();
    }

    /// <summary>
    /// Reports whether rune Index may be used on the spell currently in slot index (1 to 4). It
    /// reads the spell from SpellMenu2's CurrentSpellIndex values rather than from GlobalData. Any
    /// Index other than 1 to 3 counts as unlocked.
    /// </summary>
    public bool checkForRuneUnlock(int index)
    {
        int currentSpell = 0;
        bool unlocked = true;
        Spells spell = null;
        if (index == 1)
        {
            currentSpell = SpellSelectMenu.GetComponent<SpellMenu2>().CurrentSpellIndex1;
        }
        if (index == 2)
        {
            currentSpell = SpellSelectMenu.GetComponent<SpellMenu2>().CurrentSpellIndex2;
        }
        if (index == 3)
        {
            currentSpell = SpellSelectMenu.GetComponent<SpellMenu2>().CurrentSpellIndex3;
        }
        if (index == 4)
        {
            currentSpell = SpellSelectMenu.GetComponent<SpellMenu2>().CurrentSpellIndex4;
        }
        // All five page images are hidden first, so at most one is visible after the matching step
        // below.
        AcceptPurchaseMenu.GetComponent<RunePurchase>().DarkPageImage.SetActive(false);
        AcceptPurchaseMenu.GetComponent<RunePurchase>().PoisonPageImage.SetActive(false);
        AcceptPurchaseMenu.GetComponent<RunePurchase>().IcePageImage.SetActive(false);
        AcceptPurchaseMenu.GetComponent<RunePurchase>().FirePageImage.SetActive(false);
        AcceptPurchaseMenu.GetComponent<RunePurchase>().LightningPageImage.SetActive(false);

        // The price text is set to 25 on every check, including when the rune turns out to be
        // unlocked.
        RuneUnlockMenu.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = "25";

        // Spell numbers come in groups of three per page image: 0 to 2 dark, 3 to 5 poison, 6 to 8
        // ice, 9 to 11 fire, and 12 to 14 lightning. Example: currentSpell 7 builds IcePrisonSpell
        // and shows IcePageImage.
        if (currentSpell == 0)
        {
            spell = new DarkCommandSpell();
            AcceptPurchaseMenu.GetComponent<RunePurchase>().DarkPageImage.SetActive(true);
        }
        if (currentSpell == 1)
        {
            spell = new DrainLifeSpell();
            AcceptPurchaseMenu.GetComponent<RunePurchase>().DarkPageImage.SetActive(true);
        }
        if (currentSpell == 2)
        {
            spell = new ShadowBoltSpell();
            AcceptPurchaseMenu.GetComponent<RunePurchase>().DarkPageImage.SetActive(true);
        }
        if (currentSpell == 3)
        {
            spell = new PoisonNovaSpell();
            AcceptPurchaseMenu.GetComponent<RunePurchase>().PoisonPageImage.SetActive(true);
        }
        if (currentSpell == 4)
        {
            spell = new PoisonMistSpell();
            AcceptPurchaseMenu.GetComponent<RunePurchase>().PoisonPageImage.SetActive(true);
        }
        if (currentSpell == 5)
        {
            spell = new PoisonOoozeSpell();
            AcceptPurchaseMenu.GetComponent<RunePurchase>().PoisonPageImage.SetActive(true);
        }
        if (currentSpell == 6)
        {
            spell = new RayOfFrostSpell();
            AcceptPurchaseMenu.GetComponent<RunePurchase>().IcePageImage.SetActive(true);
        }
        if (currentSpell == 7)
        {
            spell = new IcePrisonSpell();
            AcceptPurchaseMenu.GetComponent<RunePurchase>().IcePageImage.SetActive(true);
        }
        if (currentSpell == 8)
        {
            spell = new FrostArmorSpell();
            AcceptPurchaseMenu.GetComponent<RunePurchase>().IcePageImage.SetActive(true);
        }
        if (currentSpell == 9)
        {
            spell = new FlameSlashSpell();
            AcceptPurchaseMenu.GetComponent<RunePurchase>().FirePageImage.SetActive(true);
        }
        if (currentSpell == 10)
        {
            spell = new FireBallSpell();
            AcceptPurchaseMenu.GetComponent<RunePurchase>().FirePageImage.SetActive(true);
        }
        if (currentSpell == 11)
        {
            spell = new FireWheelSpell();
            AcceptPurchaseMenu.GetComponent<RunePurchase>().FirePageImage.SetActive(true);
        }
        if (currentSpell == 12)
        {
            spell = new LightningBoltSpell();
            AcceptPurchaseMenu.GetComponent<RunePurchase>().LightningPageImage.SetActive(true);
        }
        if (currentSpell == 13)
        {
            spell = new OverLoadSpell();
            AcceptPurchaseMenu.GetComponent<RunePurchase>().LightningPageImage.SetActive(true);
        }
        if (currentSpell == 14)
        {
            spell = new LightningRodSpell();
            AcceptPurchaseMenu.GetComponent<RunePurchase>().LightningPageImage.SetActive(true);
        }

        // Index has one value, so at most one of these three checks matches. Example: Index 2 with
        // Rune2Unlocked false sets the prompt to "Purchase " plus RuneName2 plus "?".
        if (Index == 1 && spell.Rune1Unlocked == false)
        {
            RuneUnlockMenu.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = "Purchase " + spell.RuneName1 + "?";
            unlocked = false;
        }
        if (Index == 2 && spell.Rune2Unlocked == false)
        {
            RuneUnlockMenu.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = "Purchase " + spell.RuneName2 + "?";
            unlocked = false;
        }
        if (Index == 3 && spell.Rune3Unlocked == false)
        {
            RuneUnlockMenu.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = "Purchase " + spell.RuneName3 + "?";
            unlocked = false;
        }
        // Gives the dialog the spell and rune it needs to unlock, then opens it before clickedRune
        // changes the familiar's text.
        if(unlocked == false)
        {
            AcceptPurchaseMenu.GetComponent<RunePurchase>().SpellIndex = currentSpell;
            AcceptPurchaseMenu.GetComponent<RunePurchase>().RuneIndex = Index;
            Singleton<GameManager>.Instance.ShowRunePurchaseMenu();
        }
        return unlocked;
    }
}
