/*
 * Fills a UI content panel with rows and clears it. Text-only rows come from TextPrefab; icon rows
 * come from LinePrefab and get their text, sprite and index through ScrollListItem.Initialize.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class ScrollList : MonoBehaviour
{
    [SerializeField]
    public Transform contentPanel;

    [SerializeField]
    public GameObject LinePrefab;

    [SerializeField]
    public GameObject TextPrefab;

    public int infoIndex = 0;

    public void AddItem(string itemString)
    {
        GameObject newText = Object.Instantiate(this.TextPrefab);
        newText.GetComponentInChildren<TextMeshProUGUI>().text = itemString;
        // Passing false keeps the prefab's local layout values instead of its world position, so
        // the row fits the panel's layout.
        newText.transform.SetParent(this.contentPanel, false);
    }

    public void AddItem(Sprite image, string itemString, int index)
    {
        GameObject newLine = Object.Instantiate(this.LinePrefab, this.contentPanel);
        newLine.GetComponent<ScrollListItem>().Initialize(itemString, image, index);
    }

    //Removes all the Prefabs from the content panel to then be replaced with the new loot Prefabs. 
    public void ClearContentPanel()
    {
        foreach (Transform child in contentPanel)
        {
            // Destroy is deferred until the end of the frame, so the old rows still exist for the
            // rest of this frame.
            Destroy(child.gameObject);
        }
    }
}
