/*
 * Keeps a UI list of debuff icons. AddDebuff clones a template into the template's parent
 * container, and entries are hidden, recoloured or destroyed by index or by name. lastIndex must
 * stay equal to the list count, because AddDebuff uses it to reach the entry it has just appended.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DebuffDisplay: MonoBehaviour
{
    //what to show up
    [SerializeField] public GameObject objectTemplate;

    [SerializeField] public List<GameObject> textItems;

    //int to keep track of where next displayed text should goes
    private int lastIndex = 0;


    // Start is called before the first frame update
    public void Start()
    {
        
    }

    public void AddDebuff(Sprite image, string name)
    {
        GameObject newTextItem = Instantiate(objectTemplate);
        textItems.Add(newTextItem);
        textItems[lastIndex].GetComponent<DebuffListItem>().SetDebuffImage(image, name);
        // Passing false keeps the clone's local layout values instead of preserving its world
        // position under the new parent.
        textItems[lastIndex].transform.SetParent(objectTemplate.transform.parent, false);
        textItems[lastIndex].SetActive(true);
        this.lastIndex += 1;
    }

    /// <summary>
    /// This only hides the entry; it stays in the list and ShowDebuff can show it again.
    /// </summary>
    public void RemoveDebuff(int index)
    {
        textItems[index].SetActive(false);
    }

    /// <summary>
    /// Only the first entry whose name matches is removed; with no match nothing changes.
    /// </summary>
    public void RemoveDebuff(string name)
    {
        int index = 0;
        bool found = false;
        foreach (var debuff in textItems)
        {
            if (debuff.GetComponent<DebuffListItem>().debuffName == name)
            {
                found = true;
                break;
            }
            index += 1;
        }
        if (found)
        {
            textItems[index].SetActive(false);
            Destroy(textItems[index]);
            textItems.RemoveAt(index);
            this.lastIndex -= 1;
        }
    }

    public void RemoveAllDebuff()
    {
        for (int i = 0; i < textItems.Count; i++)
        {
            textItems[i].SetActive(false);
            Destroy(textItems[i]);
        }
        textItems.Clear();
        this.lastIndex = 0;
    }

    public void ShowDebuff(int index)
    {
        textItems[index].SetActive(true);
    }

    public void SetColor(int index, Color color)
    {
        textItems[index].GetComponent<Image>().color = color;
    }
}
