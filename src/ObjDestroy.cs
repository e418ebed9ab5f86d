/*
 * A destructible object whose health drops with each hit, with a 0.1 s red flash; the hit that
 * reaches zero swaps it for obj.
 */
using UnityEngine;
using System.Collections;

public class ObjDestroy : MonoBehaviour
{
    public GameObject obj;
    public float Salud;
    Renderer thisR;

    void Awake()
    {
        thisR = GetComponent<Renderer>();
        thisR.material.color = Color.white;
    }

    public void DecrementaSalud(float damage)
    {
        // Salud 10 hit by 7 leaves 3, and a second hit of 7 destroys it. Once Salud is zero,
        // further calls do nothing.
        if (Salud > damage)
        {
            Salud -= damage;
            StartCoroutine(SetColor());
        }
        else if (Salud > 0)
        {
            Salud = 0;
            obj.SetActive(true);
            gameObject.SetActive(false);
        }
    }

    IEnumerator SetColor()
    {
        thisR.material.color = Color.red;
        yield return new WaitForSeconds(0.1f);
        thisR.material.color = Color.white;
    }
}
