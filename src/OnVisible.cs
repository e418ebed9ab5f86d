/*
 * Switches particle emission on while the renderer is seen by a camera and off otherwise.
 * Particles already emitted play out.
 */
using UnityEngine;

public class OnVisible : MonoBehaviour
{
    ParticleSystem thisPS;

    void Awake()
    {
        thisPS = GetComponent<ParticleSystem>();
    }

    void OnBecameVisible()
    {
        ParticleSystem.EmissionModule emission = thisPS.emission;
        emission.enabled = true;
    }

    void OnBecameInvisible()
    {
        ParticleSystem.EmissionModule emission = thisPS.emission;
        emission.enabled = false;
    }
}
