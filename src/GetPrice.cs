/*
 * Fills this object's Text with the shop price for item each time it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetPrice : MonoBehaviour
{
    public Purchaser shoop;
    public int item;

    private Text precio;

    private void Awake()
    {
        precio = GetComponent<Text>();
    }

    private void OnEnable()
    {
        precio.text = shoop.ItemPrice(item);
    }
}
