/*
 * Each time the object is enabled, it hides itself again after nTime scaled seconds.
 */
using UnityEngine;
using System.Collections;

public class DeactivateTime : MonoBehaviour {

  public  float nTime = 1.0f;

    void OnEnable()
    {
        StartCoroutine(Play());
    }

    IEnumerator Play()
    {
        yield return new WaitForSeconds(nTime);
        gameObject.SetActive(false);
    }
}
