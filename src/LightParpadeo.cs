/*
 * Flickers this object's Light between two colours, holding each one for the same random time of
 * up to a quarter second per cycle.
 */
using System.Collections;
using UnityEngine;

public class LightParpadeo : MonoBehaviour
{
    public Color32 col1;
    public Color32 col2;

    private Light luz;

    private void Awake()
    {
        luz = GetComponent<Light>();
    }

    private IEnumerator Start()
    {
        while (true)
        {
            luz.color = col1;
            // One random duration is used for both halves of the cycle.
            float time = Random.Range(0f, 0.25f);
            yield return new WaitForSeconds(time);
            luz.color = col2;
            yield return new WaitForSeconds(time);
        }
    }
}
