/*
 * On enable, moves the menu model to the stats spot, shows the character level, switches the
 * music, and shows the plus object only when unspent points remain.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiMenuStats : MonoBehaviour
{
    public Text pjLvl;
    public GameObject plus;
    public UiMainMenu menu;

    void OnEnable()
    {
        menu.PlayerOnStats();
        pjLvl.text = "Lvl : " + GeneralVars.nLevel.ToString();
        UiMusic.music.MenuSlow();

        if (GeneralVars.nPoints == 0)
        {
            plus.SetActive(false);
        }
        else
        {
            plus.SetActive(true);
        }
    }

}
