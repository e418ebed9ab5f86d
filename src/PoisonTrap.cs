/*
 * Runs a poison cycle while the trap is on screen: a burst of 60 paired particle emissions with
 * the damage collider active and sound playing, then a 2.5-second pause before the next burst.
 */
using UnityEngine;
using System.Collections;

public class PoisonTrap : MonoBehaviour
{
    public ParticleSystem poisonL, poisonR;
    public AudioClip llamasOn, llamasOff;
    public GameObject coll;
    float nTime;
    AudioSource audioS;
    bool fire;

    void Awake()
    {
        fire = false;
        audioS = GetComponent<AudioSource>();
        coll.SetActive(false);
    }

    void OnBecameVisible()
    {
        // Visibility toggles the component, so FixedUpdate starts cycles only while the trap is
        // seen; a running burst still finishes off screen.
        enabled = true;
    }

    void OnBecameInvisible()
    {
        enabled = false;
    }

    void FixedUpdate()
    {
        if (nTime < Time.time && !fire)
        {
            // fire stops a second burst from overlapping the first.
            fire = true;
            StartCoroutine(ActivePoison());
        }
    }

    IEnumerator ActivePoison()
    {
        coll.SetActive(true);
        audioS.PlayOneShot(llamasOn);
        if (!audioS.isPlaying)
            audioS.Play();

        for (int i = 0; i < 60; i++)
        {
            poisonL.Emit(1);
            poisonR.Emit(1);
            yield return new WaitForSeconds(0.01f);
        }
        coll.SetActive(false);
        audioS.Stop();
        audioS.PlayOneShot(llamasOff);
        nTime = Time.time + 2.5f;
        fire = false;
    }
}
