/*
 * Each time it is enabled, shows one of two promotions chosen at random. Random.Range with integer
 * arguments excludes the maximum, so num is 0 or 1. GO opens the web address for the promotion
 * shown, after a 0.5 s delay.
 */
using UnityEngine;
using System.Collections;

public class UiMenuExit : MonoBehaviour
{
    public GameObject game0;
    public string web0;
    public GameObject game1;
    public string web1;

    private int num;

    void OnEnable()
    {
        num = Random.Range(0, 2);

        if(num == 0)
        {
            game0.SetActive(true);
            game1.SetActive(false);
        }

        if(num == 1)
        {
            game0.SetActive(false);
            game1.SetActive(true);
        }
    }

    public void GO()
    {
        StartCoroutine(TimeGO());
    }

    IEnumerator TimeGO()
    {
        yield return new WaitForSeconds(0.5f);

        if (num == 0)
        {
            Application.OpenURL(web0);
        }

        if (num == 1)
        {
            Application.OpenURL(web1);
        }
    }
}
