/*
 * While the trap is on screen, restarts the spike animation every 1.5 s and plays the spike sound
 * at the trap 0.1 s into each cycle.
 */
using UnityEngine;
using System.Collections;

public class SpikeTrapAnim : MonoBehaviour
{
    Animator anim;
    float nTime;
    Transform thisT;

    void Awake()
    {
        thisT = transform;
        anim = GetComponent<Animator>();
    }

    void OnBecameVisible()
    {
        enabled = true;
    }

    void OnBecameInvisible()
    {
        enabled = false;
    }

    void FixedUpdate()
    {
        if (nTime < Time.time)
        {
            nTime = Time.time + 1.5f;
            // Time 0 on layer 0 restarts the clip, even if it is still playing.
            anim.Play("SpikeTrapH", 0, 0);
            StartCoroutine(Open());
        }
    }

    IEnumerator Open()
    {
        yield return new WaitForSeconds(0.1f);
        UiAudioFx.audioFX.PlaySpikeCollision(thisT.position);
    }
}
