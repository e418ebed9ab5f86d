/*
 * Emits one particle whenever the object is enabled and switches the object off one second later.
 */
using UnityEngine;
using System.Collections;

public class EmitOnEnable : MonoBehaviour
{

    ParticleSystem Fire;
    // Use this for initialization
    void Awake()
    {
        Fire = this.gameObject.GetComponent<ParticleSystem>();
        this.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        StartCoroutine(Play());
    }

    IEnumerator Play()
    {
        Fire.Emit(1);
        yield return new WaitForSeconds(1);
        // Deactivating here lets the next SetActive(true) run OnEnable and emit again.
        this.gameObject.SetActive(false);

    }


}
