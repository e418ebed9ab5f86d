/*
 * Builds up to two weapon objects under this transform from Resources, using the names in
 * GeneralVars. It shows the one that matches the player's weapon index, and does so again whenever
 * UiBars raises wChange while this component is enabled.
 */
using UnityEngine;

public class WeaponChange : MonoBehaviour
{
    public GameObject[] weapon = new GameObject[2];

    void Awake()
    {
        // An empty first slot defaults to "Gun"; an empty second slot leaves weapon[1] null.
        if (GeneralVars.nWeapon0 == string.Empty)
            GeneralVars.nWeapon0 = "Gun";
        weapon[0] = Instantiate(Resources.Load("PlayerWeapons/" + GeneralVars.nWeapon0), transform.position, transform.rotation) as GameObject;
        weapon[0].transform.parent = transform;
        weapon[0].SetActive(false);
        if (GeneralVars.nWeapon1 != string.Empty)
        {
            weapon[1] = Instantiate(Resources.Load("PlayerWeapons/" + GeneralVars.nWeapon1), transform.position, transform.rotation) as GameObject;
            weapon[1].transform.parent = transform;
            weapon[1].SetActive(false);
        }
        ChangeWeapon();
    }

    void OnEnable()
    {
        UiBars.wChange += ChangeWeapon;
    }

    void OnDisable()
    {
        UiBars.wChange -= ChangeWeapon;
    }

    public void ChangeWeapon()
    {
        // A weapon index other than 0 or 1 changes nothing.
        if (PlayerMovement.pj0.weapon == 0)
        {
            if (weapon[0])
                weapon[0].SetActive(true);
            if (weapon[1])
                weapon[1].SetActive(false);
        }
        if (PlayerMovement.pj0.weapon == 1)
        {
            if (weapon[0])
                weapon[0].SetActive(false);
            if (weapon[1])
                weapon[1].SetActive(true);
        }
    }
}
