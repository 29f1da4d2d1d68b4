/*
 * Manages the prepared entries in textItems rather than creating new ones. Adding fills the entry
 * at the given index with a name, an optional sprite and a spell index, then moves it under
 * objectTemplate's parent and shows it. The remove and show methods only toggle an entry's active
 * state and leave its contents.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpellListControl : MonoBehaviour
{
    [SerializeField]
    public GameObject objectTemplate;
    [SerializeField]
    public List<GameObject> textItems;
    [SerializeField]
    public List<GameObject> textItems2;
    [SerializeField]
    public List<GameObject> textItems3;
    [SerializeField]
    public List<GameObject> textItems4;

    public void AddSpell(Sprite image, int listIndex, string name, int spellIndex)
    {
        textItems[listIndex].GetComponent<SpellListItem>().SetText(image, name, spellIndex);
        // Passing false keeps the entry's local position, rotation and scale under the new parent
        // instead of its world ones.
        textItems[listIndex].transform.SetParent(objectTemplate.transform.parent, false);
        textItems[listIndex].SetActive(true);
    }

    public void AddRune(int listIndex, string name, int spellIndex)
    {
        textItems[listIndex].GetComponent<SpellListItem>().SetText(name, spellIndex);
        textItems[listIndex].transform.SetParent(objectTemplate.transform.parent, false);
        textItems[listIndex].SetActive(true);
    }

    public void RemoveSpell(int index)
    {
        textItems[index].SetActive(false);
    }

    public void RemoveAllSpells()
    {
        foreach(GameObject obj in textItems)
        {
            obj.SetActive(false);
        }
    }

    public void ShowSpell(int index)
    {
        textItems[index].SetActive(true);
    }
}
