/*
 * Forwards a clicked rune index to the SpellSelect component on the spell select menu object.
 */
using UnityEngine;
using UnityEngine.UI;

public class RuneSelect : MonoBehaviour
{
    [SerializeField]
    public GameObject Name;

    [SerializeField]
    public Image Image;

    [SerializeField]
    private GameObject SpellSelectMenu;

    public void RuneSelectClick(int index)
    {
        SpellSelectMenu.GetComponent<SpellSelect>().RuneSelect(index);
    }
}
