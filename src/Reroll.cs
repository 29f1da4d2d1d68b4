/*
 * Runs a shop reroll whose price rises by 10 with each use, plus a trigger that shows the reroll
 * tooltip with the current price. RerollButton spends GlobalData.Money, asks ShopManager to
 * RerollLoot and refreshes the price label. Both paths leave the button interactable only when the
 * current price is affordable.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class Reroll : MonoBehaviour
{
    [SerializeField] public GameObject toolTip;
    [SerializeField] public GameObject MoneyTextText;
    [SerializeField] public GameObject ButtonText;
    [SerializeField] public GameObject ShopManager;
    public int NumberOfRolls = 1;

    public void RerollButton()
    {
        this.ButtonText.GetComponent<Button>().interactable = false;
        // Price is 10 × NumberOfRolls: 10, then 20, then 30. The button is disabled first and
        // enabled again only if this roll gets paid for.
        if (GlobalData.Instance.Money >= 10*NumberOfRolls)
        {

            ButtonText.GetComponent<Button>().interactable = true;
            GlobalData.Instance.Money -= 10*NumberOfRolls;
            NumberOfRolls += 1;
            this.ShopManager.GetComponent<ShopManager>().RerollLoot();
            this.MoneyTextText.GetComponentInChildren<TextMeshProUGUI>().text = (10*NumberOfRolls).ToString() + " Money";
            // Example: with 25 Money the first roll leaves 15 and raises the price to 20, so the
            // button is disabled again.
            if (GlobalData.Instance.Money < 10 * NumberOfRolls)
            {
                this.ButtonText.GetComponent<Button>().interactable = false;
            }
        }
        
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (this.toolTip != null)
        {
            GameObject toolTipTitle = this.toolTip.transform.GetChild(0).gameObject; //Title is index 0
            GameObject toolTipDescription = this.toolTip.transform.GetChild(1).gameObject; //Description is index 1

            toolTipTitle.GetComponentInChildren<TextMeshProUGUI>().text = "Reroll";
            this.MoneyTextText.GetComponentInChildren<TextMeshProUGUI>().text = (10 * NumberOfRolls).ToString() + " Money";
            this.ButtonText.GetComponentInChildren<TextMeshProUGUI>().text = "Purchase";
            this.ButtonText.SetActive(true);
            this.MoneyTextText.SetActive(true);
            this.ButtonText.GetComponent<Button>().interactable = false;
            // The label and affordability are recomputed on each entry because Money may have
            // changed since the last one.
            if (GlobalData.Instance.Money >= 10 * NumberOfRolls)
            {

                ButtonText.GetComponent<Button>().interactable = true;
            }
            this.toolTip.SetActive(true);
        }
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        if (toolTip != null)
        {
            this.toolTip.SetActive(false);
        }
    }
}
