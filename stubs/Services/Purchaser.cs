// Stand-in for the billing service (the game's Purchaser store glue): the store is not reachable here,
// so prices and descriptions are empty and every purchase is refused, granting nothing.
using UnityEngine;

public class Purchaser : MonoBehaviour
{
    public string PriceR(int product) => "";
    public string ItemPrice(int product) => "";
    public string ItemDescription(int product) => "";
    public void PurchaseProduct(int product) => Engine.Log("store: purchase of product " + product + " refused, store not reachable");
}
