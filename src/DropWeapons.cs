/*
 * Drops a pickup showing one random weapon model out of eleven. After a 12-second wait it blinks
 * and then disables itself. Touching a collider tagged "Oclusion" hands that weapon's name to the
 * player and removes the pickup early.
 */
using System.Collections;
using UnityEngine;

public class DropWeapons : MonoBehaviour
{
    /// <summary>
    /// Child weapon models. OnEnable picks an index from 0 to 10, so at least eleven entries are
    /// needed.
    /// </summary>
    public GameObject[] dropWeapon = new GameObject[11];

    private int num;

    private void OnEnable()
    {
        // Picked again on every enable, so a pooled pickup can show a different weapon each time.
        num = Random.Range(0, 11);
        for (int i = 0; i < dropWeapon.Length; i++)
        {
            if (i == num)
            {
                dropWeapon[i].SetActive(true);
            }
            else
            {
                dropWeapon[i].SetActive(false);
            }
        }

        // The blink timer restarts with each enable, and deactivating the object stops it.
        StartCoroutine(Play(num));
    }

    private IEnumerator Play(int numW)
    {
        // Visible for 12 seconds, then sixteen toggles 0.1 s apart make eight off/on blinks. The
        // object is disabled about 13.7 s after enabling.
        yield return new WaitForSeconds(12f);
        dropWeapon[numW].SetActive(false);
        yield return new WaitForSeconds(0.1f);
        dropWeapon[numW].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        dropWeapon[numW].SetActive(false);
        yield return new WaitForSeconds(0.1f);
        dropWeapon[numW].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        dropWeapon[numW].SetActive(false);
        yield return new WaitForSeconds(0.1f);
        dropWeapon[numW].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        dropWeapon[numW].SetActive(false);
        yield return new WaitForSeconds(0.1f);
        dropWeapon[numW].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        dropWeapon[numW].SetActive(false);
        yield return new WaitForSeconds(0.1f);
        dropWeapon[numW].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        dropWeapon[numW].SetActive(false);
        yield return new WaitForSeconds(0.1f);
        dropWeapon[numW].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        dropWeapon[numW].SetActive(false);
        yield return new WaitForSeconds(0.1f);
        dropWeapon[numW].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        dropWeapon[numW].SetActive(false);
        yield return new WaitForSeconds(0.1f);
        dropWeapon[numW].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        gameObject.SetActive(false);
    }

    private void OnTriggerEnter(Collider hit)
    {
        // Only colliders tagged "Oclusion" count as a pickup, and only while a player instance
        // exists.
        if (hit.gameObject.tag == "Oclusion")
        {
            if (PlayerMovement.pj0)
            {
                // The weapon is identified by the model GameObject's name, so the names must match
                // what ChangeWeapon expects.
                PlayerMovement.pj0.ChangeWeapon(dropWeapon[num].name);

                gameObject.SetActive(false);
            }
        }
    }
}
