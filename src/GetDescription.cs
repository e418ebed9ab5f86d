/*
 * Fills this object's Text with the shop description for item each time it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetDescription : MonoBehaviour
{
    public Purchaser shoop;
    public int item;

    private Text description;

    private void Awake()
    {
        // Cached once; OnEnable relies on a Text component on this object.
        description = GetComponent<Text>();
    }

    private void OnEnable()
    {
        description.text = shoop.ItemDescription(item);
    }
}
