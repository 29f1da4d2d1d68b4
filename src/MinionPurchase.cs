/*
 * Confirms a minion purchase. AcceptPurchase does not pass this component's own index fields to
 * the HubManager on the GameManagerMenu object; it passes the minion and purchase indices stored
 * on GameManager.Instance.
 */
using UnityEngine;

public class MinionPurchase : MonoBehaviour
{
    [SerializeField]
    public int minionIndex;
    [SerializeField]
    public int PurchaseIndex;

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
    [SerializeField]
    private GameObject menuText;

    public void AcceptPurchase()
    {
        GameManagerMenu.GetComponent<HubManager>().AcceptMinionPurchaseMenu(GameManager.Instance.minionIndex, GameManager.Instance.minionPurchaseIndex);
    }

    public void AcceptShopPurchase()
    {

    }

}
