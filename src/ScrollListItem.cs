using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class ScrollListItem : MonoBehaviour
{
    public GameObject TextPrefab;
    public Image icon;
    public int infoIndex = 0;

    public void Initialize(string text, Sprite sprite, int index)
    {
        this.infoIndex = index;
        this.icon.sprite = sprite;
        this.TextPrefab.GetComponentInChildren<TextMeshProUGUI>().text = text;
    }

    public void HoverOverRuneInfo()
    {
        // Mouse position is in screen pixels. Past x 500 the tooltip is moved 300 pixels left of
        // the cursor.
        if (Input.mousePosition.x > 500)
        {
            Singleton<GameManager>.Instance.MoveToolTip(Input.mousePosition.x - 300, Input.mousePosition.y);
        }
        var loot = new LootSetup();
        // Uncommon runes are numbered in UniqueUncommonText and the others in UniqueRareText, so
        // the row's rune name picks the list. A fresh LootSetup is built on every hover.
        string runeName = this.TextPrefab.GetComponentInChildren<TextMeshProUGUI>().text.Split(':')[0].Replace(" ", "");
        var showText = System.Enum.IsDefined(typeof(LootSetup.UncommonEffectsText), runeName) ? loot.UniqueUncommonText[this.infoIndex] : loot.UniqueRareText[this.infoIndex];
        Singleton<GameManager>.Instance.ShowToolTip(showText);
    }
    public void StoppedHoverOverRuneInfo()
    {
        Singleton<GameManager>.Instance.CloseToolTip();
    }
}
