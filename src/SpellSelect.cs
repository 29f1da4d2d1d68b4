/*
 * Runs a Unity menu where the player replaces one of four spell slots with a spell and a rune.
 * defaultSpellList opens the list on the Dark category and records which slot is being edited. The
 * left and right buttons then cycle through five categories, clearing SpellList and refilling it
 * with three spells from GameManager.Instance.SpellImages. setRunes fills RuneList for a chosen
 * spell, and RuneSelect stores the rune. AcceptSpellSelectMenu writes the spell and rune into
 * GlobalData.Instance for the recorded slot, so defaultSpellList must run before it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// Holds the menu's selection state between button callbacks; all of its public methods are entry
/// points for UI events.
/// </summary>
public class SpellSelect : MonoBehaviour
{
    /// <summary>
    /// Parent menu that is shown again whenever this selector closes, whether by back or by accept.
    /// </summary>
    [SerializeField] GameObject SpellMenu;

    /// <summary>
    /// Root of this selector; it is hidden on back and on a successful accept.
    /// </summary>
    [SerializeField] GameObject SpellSelectMenu;

    /// <summary>
    /// Rune panel, shown by ShowRunes and always hidden whenever the selector closes.
    /// </summary>
    [SerializeField] GameObject RuneSelectMenu;
    
    /// <summary>
    /// Only the TextMeshProUGUI in its children is used, to show the current category's name.
    /// </summary>
    [SerializeField] public GameObject SpellType;

    [SerializeField] public SpellListControl SpellList;

    [SerializeField] public SpellListControl RuneList;

    /// <summary>
    /// Current category, kept in 0..MaxTypes-1 by the wrap logic in the two buttons.
    /// </summary>
    int TypeIndex = 0;

    /// <summary>
    /// -1 means no spell is chosen, and AcceptSpellSelectMenu ignores the press then. This class
    /// only ever resets it, on every category change and close, so a spell from the old category
    /// can never be accepted.
    /// </summary>
    [SerializeField] public int SpellIndex;
    /// <summary>
    /// Slot being edited, set by defaultSpellList; only 1 to 4 map to a GlobalData slot.
    /// </summary>
    int SlotIndex;
    /// <summary>
    /// Never reset here, so a rune chosen earlier carries into the next accept unless RuneSelect is
    /// called again.
    /// </summary>
    public int SelectedRune;

    /// <summary>
    /// Wrap bound for both buttons; it must equal the number of cases in DisplaySelector.
    /// </summary>
    int MaxTypes = 5; // dark, poison, ice, fire, lightning
    /// <summary>
    /// Callers empty SpellList first, because each list method only adds entries. An out-of-range
    /// index falls back to Dark.
    /// </summary>
    void DisplaySelector(){ // display the spells assigned to the selected type

        switch (TypeIndex){
            case 0: DarkSpellList(); break;
            case 1: PoisonSpellList(); break;
            case 2: IceSpellList(); break;
            case 3: FireSpellList(); break;
            case 4: LightningSpellList(); break;
            default: DarkSpellList(); break;

        }
        
    }
    /// <summary>
    /// Always opens on Dark, matching TypeIndex, which close and accept reset to 0, so the arrows
    /// carry on from Dark.
    /// </summary>
    public void defaultSpellList (int slotIndex){ // get a default spelllist
        SpellList.RemoveAllSpells(); // the list of the last opening is emptied first
        DarkSpellList();
        SlotIndex = slotIndex; // get the index of the spell being replaced
    }

    /// <summary>
    /// The second argument is the card's position 0..2, and the fourth is the global spell id,
    /// which equals the image index. Category k uses ids 3k to 3k+2, so Fire (k = 3) gives 9, 10
    /// and 11.
    /// </summary>
    public void DarkSpellList(){
        SpellList.AddSpell(GameManager.Instance.SpellImages[0], 0, "Dark Command",0);
        SpellList.AddSpell(GameManager.Instance.SpellImages[1], 1, "Drain Life",1);
        SpellList.AddSpell(GameManager.Instance.SpellImages[2], 2, "Mend Flesh",2);
        SpellList.ShowSpell(0);
        SpellList.ShowSpell(1);
        SpellList.ShowSpell(2);
        SpellType.GetComponentInChildren<TextMeshProUGUI>().text = "Dark";
    }
     public void PoisonSpellList(){
        SpellList.AddSpell(GameManager.Instance.SpellImages[3], 0, "Poison Nova",3);
        SpellList.AddSpell(GameManager.Instance.SpellImages[4], 1, "Poison Mist",4); 
        SpellList.AddSpell(GameManager.Instance.SpellImages[5], 2, "Poison Ooze",5);
        SpellList.ShowSpell(0);
        SpellList.ShowSpell(1);
        SpellList.ShowSpell(2);
        SpellType.GetComponentInChildren<TextMeshProUGUI>().text = "Poison";
    }
     public void IceSpellList(){
        SpellList.AddSpell(GameManager.Instance.SpellImages[6], 0, "Ray Of Frost",6);
        SpellList.AddSpell(GameManager.Instance.SpellImages[7], 1, "Ice Prison",7); 
        SpellList.AddSpell(GameManager.Instance.SpellImages[8], 2, "Frost Armor",8);
        SpellList.ShowSpell(0);
        SpellList.ShowSpell(1);
        SpellList.ShowSpell(2);
        SpellType.GetComponentInChildren<TextMeshProUGUI>().text = "Ice";
    }
     public void FireSpellList(){
        SpellList.AddSpell(GameManager.Instance.SpellImages[9], 0, "FlameSlash",9);
        SpellList.AddSpell(GameManager.Instance.SpellImages[10], 1, "Explosion",10); 
        SpellList.AddSpell(GameManager.Instance.SpellImages[11], 2, "Flame Wheel",11);
        SpellList.ShowSpell(0);
        SpellList.ShowSpell(1);
        SpellList.ShowSpell(2);
        SpellType.GetComponentInChildren<TextMeshProUGUI>().text = "Fire";
    }
     public void LightningSpellList(){
        SpellList.AddSpell(GameManager.Instance.SpellImages[12], 0, "LightningBolt",12);
        SpellList.AddSpell(GameManager.Instance.SpellImages[13], 1, "Overload",13); 
        SpellList.AddSpell(GameManager.Instance.SpellImages[14], 2, "Lightning Rod",14);
        SpellList.ShowSpell(0);
        SpellList.ShowSpell(1);
        SpellList.ShowSpell(2);
        SpellType.GetComponentInChildren<TextMeshProUGUI>().text = "Lightning";
    }
    

    /// <summary>
    /// Wraps backward: from 0 (Dark) it goes to MaxTypes-1, which is 4 (Lightning).
    /// </summary>
    public void leftButton(){  // go through the types
        SpellIndex = -1;
        if (TypeIndex == 0){TypeIndex = MaxTypes-1;} // if the index is 0, set it to the max index
       

        else{ TypeIndex--;} // else just decrement
         
        // Clearing before DisplaySelector keeps the old category's cards out of the new list.
        SpellList.RemoveAllSpells(); // remove all the spellcards and repopulate them
        
        DisplaySelector();
       
    }

     /// <summary>
     /// Wraps forward: from 4 (Lightning) it goes back to 0 (Dark).
     /// </summary>
     public void RightButton(){  // go through the types
        SpellIndex = -1;

        if (TypeIndex == MaxTypes-1){ TypeIndex = 0;} // if it is the last one, set it to the first type
        else{ TypeIndex ++;} // add one
        SpellList.RemoveAllSpells();
        DisplaySelector();
    }

    /// <summary>
    /// Discards the pending spell but leaves SlotIndex and SelectedRune as they are.
    /// </summary>
    public void CloseSpellSelectMenu(){ // close this menu if you press the back button. Reset the index.
        TypeIndex = 0;
        SpellIndex = -1;
        SpellSelectMenu.SetActive(false);
        SpellMenu.SetActive(true);
        CloseRunes();
    }
    /// <summary>
    /// Example: with SlotIndex 3, SpellIndex 10 and SelectedRune 1, it sets SelectedSpellindex3 =
    /// 10 and SelectedSpellRune3 = 1. Any SlotIndex outside 1 to 4 stores nothing, yet the menu
    /// still closes.
    /// </summary>
    public void AcceptSpellSelectMenu(){ // accept the spell at whatever index you have selected and replace the spell slot,
        if (SpellIndex < 0){ 
            return; 
        } 
        TypeIndex = 0;
        if(SlotIndex == 1){ // corresponding spellcard. Reset the index and close this menu.
            GlobalData.Instance.SelectedSpellindex1 = SpellIndex;
            GlobalData.Instance.SelectedSpellRune1 = SelectedRune;
        }
        else if(SlotIndex == 2){
            GlobalData.Instance.SelectedSpellindex2 = SpellIndex;
            GlobalData.Instance.SelectedSpellRune2 = SelectedRune;
        }
        else if(SlotIndex == 3){
            GlobalData.Instance.SelectedSpellindex3 = SpellIndex;
            GlobalData.Instance.SelectedSpellRune3 = SelectedRune;
        }
        else if(SlotIndex == 4){
            GlobalData.Instance.SelectedSpellindex4 = SpellIndex;
            GlobalData.Instance.SelectedSpellRune4 = SelectedRune;
        }
        // Reset after storing so the next opening must make a fresh choice before accepting.
        SpellIndex = -1;
        SpellSelectMenu.SetActive(false);
        SpellMenu.SetActive(true);
        CloseRunes();
    }

    /// <summary>
    /// Keyed by the global spell id used in the category lists. Each matching branch appends three
    /// runes at positions 0..2, all with that spell's image and id, and an id without a branch adds
    /// nothing. RuneList is not cleared here, so repeated calls append to it.
    /// </summary>
    public void setRunes(int spellIndex){ // populate the list of runes that are given by a specific spell

        if(spellIndex == 0){
            RuneList.AddSpell(GameManager.Instance.SpellImages[0], 0, "1 Dark Command",0);
            RuneList.AddSpell(GameManager.Instance.SpellImages[0], 1, "2 Dark Command",0);
            RuneList.AddSpell(GameManager.Instance.SpellImages[0], 2, "3 Dark Command",0);
        }
        if(spellIndex == 1){
            RuneList.AddSpell(GameManager.Instance.SpellImages[1], 0, "1 Drain Life",1);
            RuneList.AddSpell(GameManager.Instance.SpellImages[1], 1, "2 Drain Life",1);
            RuneList.AddSpell(GameManager.Instance.SpellImages[1], 2, "3 Drain Life",1);
        }
        if(spellIndex == 3){
            RuneList.AddSpell(GameManager.Instance.SpellImages[3], 0, "Poison Wave",3);
            RuneList.AddSpell(GameManager.Instance.SpellImages[3], 1, "Reverse",3);
            RuneList.AddSpell(GameManager.Instance.SpellImages[3], 2, "Poison Pool",3);
        }
        if(spellIndex == 4){
            RuneList.AddSpell(GameManager.Instance.SpellImages[4], 0, "Virulent Bite",4);
            RuneList.AddSpell(GameManager.Instance.SpellImages[4], 1, "Poison Tornado",4);
            RuneList.AddSpell(GameManager.Instance.SpellImages[4], 2, "Poison Haze",4);
        }
        if(spellIndex == 5){
            RuneList.AddSpell(GameManager.Instance.SpellImages[5], 0, "Giant ooze",5);
            RuneList.AddSpell(GameManager.Instance.SpellImages[5], 1, "Small oozes",5);
            RuneList.AddSpell(GameManager.Instance.SpellImages[5], 2, "Lingering Ooze",5);
        }
        if(spellIndex == 6){
            RuneList.AddSpell(GameManager.Instance.SpellImages[6], 0, "Shatter",6);
            RuneList.AddSpell(GameManager.Instance.SpellImages[6], 1, "Piercing ray",6);
            RuneList.AddSpell(GameManager.Instance.SpellImages[6], 2, "Splitting Shards",6);
        }
        if(spellIndex == 7){
            RuneList.AddSpell(GameManager.Instance.SpellImages[7], 0, "AoE Prison",7);
            RuneList.AddSpell(GameManager.Instance.SpellImages[7], 1, "Rise!",7);
            RuneList.AddSpell(GameManager.Instance.SpellImages[7], 2, "Prison Shards",7);
        }
        if(spellIndex == 8){
            RuneList.AddSpell(GameManager.Instance.SpellImages[8], 0, "Frozen core",8);
            RuneList.AddSpell(GameManager.Instance.SpellImages[8], 1, "Frost Eruption",8);
            RuneList.AddSpell(GameManager.Instance.SpellImages[8], 2, "Shardling",8);
        }
        if(spellIndex == 9){
            RuneList.AddSpell(GameManager.Instance.SpellImages[9], 0, "Fire Shout",9);
            RuneList.AddSpell(GameManager.Instance.SpellImages[9], 1, "Round Slash",9);
            RuneList.AddSpell(GameManager.Instance.SpellImages[9], 2, "Flame Dash",9);
        }
        if(spellIndex == 10){
            RuneList.AddSpell(GameManager.Instance.SpellImages[10], 0, "Tri Split",10);
            RuneList.AddSpell(GameManager.Instance.SpellImages[10], 1, "Meteor",10);
            RuneList.AddSpell(GameManager.Instance.SpellImages[10], 2, "Heat Core",10);
        }
        if(spellIndex == 11){
            RuneList.AddSpell(GameManager.Instance.SpellImages[11], 0, "Targetting",11);
            RuneList.AddSpell(GameManager.Instance.SpellImages[11], 1, "Fire tornado",11);
            RuneList.AddSpell(GameManager.Instance.SpellImages[11], 2, "exploding mass",11);
        }
        if(spellIndex == 12){
            RuneList.AddSpell(GameManager.Instance.SpellImages[12], 0, "Chain lighting",12);
            RuneList.AddSpell(GameManager.Instance.SpellImages[12], 1, "Lightning Storm",12);
            RuneList.AddSpell(GameManager.Instance.SpellImages[12], 2, "Judgment bolt",12);
        }
        if(spellIndex == 13){
            RuneList.AddSpell(GameManager.Instance.SpellImages[13], 0, "Teleport",13);
            RuneList.AddSpell(GameManager.Instance.SpellImages[13], 1, "Shocking",13);
            RuneList.AddSpell(GameManager.Instance.SpellImages[13], 2, "Speed Up",13);
        }
         if(spellIndex == 14){
            RuneList.AddSpell(GameManager.Instance.SpellImages[14], 0, "Multi Rod",14);
            RuneList.AddSpell(GameManager.Instance.SpellImages[14], 1, "Shocking Aura",14);
            RuneList.AddSpell(GameManager.Instance.SpellImages[14], 2, "Enduring Rod",14);
        }
    }
     /// <summary>
     /// Only shows the panel; its contents come from setRunes.
     /// </summary>
     public void ShowRunes(){
        RuneSelectMenu.SetActive(true);
    }

    /// <summary>
    /// Called from both close paths, so the rune panel never stays open once the selector is
    /// hidden.
    /// </summary>
    public void CloseRunes(){
        RuneSelectMenu.SetActive(false);
    }
    /// <summary>
    /// No range check; the stored value is written as is into the slot's rune field on accept.
    /// </summary>
    public void RuneSelect(int index){ // get the seleceted rune index and save it somewhere
        SelectedRune = index;
        
      }
    
}
