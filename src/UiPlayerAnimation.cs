/*
 * On enable, finds the object tagged PlayerMenu and sets its Animator's weaponW2 flag to w2.
 */
using UnityEngine;

public class UiPlayerAnimation : MonoBehaviour
{
    public bool w2;

    void OnEnable()
    {
        GameObject playerMenu = GameObject.FindGameObjectWithTag("PlayerMenu");

        if (playerMenu)
        {
            playerMenu.GetComponent<Animator>().SetBool("weaponW2", w2);
        }
    }
}
