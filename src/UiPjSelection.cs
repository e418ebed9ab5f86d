/*
 * Hides three character objects whenever the panel is enabled and shows them again a quarter
 * second later. Deactivate makes the panel's CanvasGroup stop catching pointer clicks at once and
 * hides the characters one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UiPjSelection : MonoBehaviour
{
    public GameObject pjConejo;
    public GameObject pjOso;
    public GameObject pjGatita;

    CanvasGroup canvasGroup;
    private void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();
    }

    private void OnEnable()
    {
        // Hiding the characters first makes them appear after the delay on every enable, not only
        // the first.
        pjConejo.SetActive(false);
        pjOso.SetActive(false);
        pjGatita.SetActive(false);
        StartCoroutine(On());
    }
    IEnumerator On()
    {
        yield return new WaitForSeconds(0.25f);
        pjConejo.SetActive(true);
        pjOso.SetActive(true);
        pjGatita.SetActive(true);

    }
    public void Deactivate()
    {
        StartCoroutine(Off());

    }
    IEnumerator Off()
    {
        canvasGroup.blocksRaycasts = false;
        yield return new WaitForSeconds(1f);
        pjConejo.SetActive(false);
        pjOso.SetActive(false);
        pjGatita.SetActive(false);


    }

}
