/*
 * Spawns the menu model's weapon from Resources/PlayerMenus/Weapons and parents it to the hand.
 * SetWeapon shows the character's saved weapon 0, and SetBuyWeapon shows any named weapon. Both
 * apply the same per-character scale.
 */
using UnityEngine;

public class UiPlayerWeapon : MonoBehaviour
{
    public Transform hand;
    private GameObject weapon;

    public void SetWeapon()
    {
        if (weapon)
        {
            if (GeneralVars.nWeapon0 != weapon.name)
            {
                Destroy(weapon);
            }
        }

        // Saved weapon 0 for the current character overrides GeneralVars, and an empty name falls
        // back to "Gun".
        if (PlayerPrefs.HasKey(GeneralVars.nPersonaje + "Weapon0"))
        {
            GeneralVars.nWeapon0 = PlayerPrefs.GetString(GeneralVars.nPersonaje + "Weapon0");
        }

        if (GeneralVars.nWeapon0 == string.Empty)
        {
            GeneralVars.nWeapon0 = "Gun";
        }

        weapon = Instantiate(Resources.Load("PlayerMenus/Weapons/" + GeneralVars.nWeapon0), hand.position, hand.rotation) as GameObject;
        // Spawned at the hand's world pose before parenting, so it sits in the hand, and the local
        // scale set below is relative to the hand.
        weapon.transform.parent = hand;

        // Weapons scale to 0.8 on every character except "JOU", which uses 1.
        if (GeneralVars.nPersonaje != "JOU")
        {
            weapon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }
        else
        {
            weapon.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    /// <summary>
    /// Shows weapon w without changing GeneralVars or PlayerPrefs, using the same placement and
    /// scale as SetWeapon.
    /// </summary>
    public void SetBuyWeapon(string w)
    {
        if (weapon)
        {
            if (w != weapon.name)
            {
                Destroy(weapon);
            }
        }

        weapon = Instantiate(Resources.Load("PlayerMenus/Weapons/" + w), hand.position, hand.rotation) as GameObject;
        weapon.transform.parent = hand;

        if (GeneralVars.nPersonaje != "JOU")
        {
            weapon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }
        else
        {
            weapon.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
}
