/*
 * Confirms a rune purchase by sending this component's SpellIndex and RuneIndex to a menu on the
 * GameManagerMenu object. AcceptPurchase sends them to the HubManager and AcceptShopPurchase sends
 * them to the ShopManager.
 */
using UnityEngine;

public class RunePurchase : MonoBehaviour
{
    [SerializeField]
    public int SpellIndex;
    [SerializeField]
    public int RuneIndex;

    [SerializeField]
    private GameObject GameManagerMenu;

    [SerializeField]
    public GameObject DarkPageImage;
    [SerializeField]
    public GameObject PoisonPageImage;
    [SerializeField]
    public GameObject IcePageImage;
    [SerializeField]
    public GameObject FirePageImage;
    [SerializeField]
    public GameObject LightningPageImage;

    public void AcceptPurchase()
    {
        GameManagerMenu.GetComponent<HubManager>().AcceptRunePurchaseMenu(SpellIndex, RuneIndex);
    }

    public void AcceptShopPurchase()
    {
        GameManagerMenu.GetComponent<ShopManager>().AcceptRunePurchaseMenu(SpellIndex, RuneIndex);
    }
}
