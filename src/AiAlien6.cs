/*
 * Drives an alien enemy through a per-frame coroutine while its object is enabled. Each pass keeps
 * the alien in a band of z, turns it to face the player along x, and picks one action from the
 * horizontal gap to the player. Each action sets the Animator's "Status" integer. The alien is
 * destroyed when far away, idles when well ahead, sidesteps tagged obstacles, walks closer, or,
 * once in range, runs a timed beam attack of wind-up, flashes and sounds, then a cooldown.
 */
using UnityEngine;
using System.Collections;

public class AiAlien6 : MonoBehaviour {

    /// <summary>
    /// Flash objects that are shown only during the two-second beam, so both need assigning in the
    /// inspector.
    /// </summary>
    public GameObject flashDer, flashIzq;

    Transform thisT;
    Animator anim;
    /// <summary>
    /// Time.time at which the current wind-up, beam or cooldown wait ends.
    /// </summary>
    float nTime;
    AlienHealt health;
    /// <summary>
    /// Mirrors the Animator "Status" value: -1 without health, 0 idle or cooling down, 1 moving, 2
    /// attacking.
    /// </summary>
    int status;
    Vector3 movement;

    void Awake ()
    {
        anim = this.GetComponent<Animator>();
        health = this.GetComponent<AlienHealt>();
        thisT = transform;
    }

    /// <summary>
    /// Each enable resets the animation state and starts a new loop; Unity stops an object's
    /// coroutines when it is deactivated, so one loop runs per activation.
    /// </summary>
    void OnEnable ()
    {
        status = 0;
        anim.SetInteger("Status", status);
        StartCoroutine(Move ());
    }

    IEnumerator Move ()
    {
        while(true)
        {
            if(health.Salud > 0)
            {
                if(PlayerMovement.pj0)
                {
                    //Limite Espacio
                    if(thisT.position.z < -9.5f)
                    {
                        // Clamping also forces y to 0, which puts the alien back on the ground
                        // plane.
                        thisT.position = new Vector3 (thisT.position.x, 0, -9.5f);
                    }
                    if(thisT.position.z > 9.5f)
                    {
                        thisT.position = new Vector3 (thisT.position.x, 0, 9.5f);
                    }

                    //Mirar hacia el Jugador
                    RaycastHit hit;
                    float sp;
                    if(PlayerMovement.pj0.thisT.position.x < thisT.position.x)
                    {
                        thisT.rotation = Quaternion.Euler(new Vector3(0, 270, 0));
                        // sp is the gap at which walking stops and the attack begins: 20 units
                        // when the player is to the left, 5 when to the right.
                        sp = 20;
                    }
                    else
                    {
                        thisT.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
                        sp = 5;
                    }
                    
                    //Cosas a la derecha o izquierda del Jugador
                    float back = Mathf.Abs(PlayerMovement.pj0.thisT.position.x - thisT.position.x);
                    // Example: player at x 10 and alien at x 40 give back 30, which is below 60
                    // but above 25 with the alien on the right, so it idles.
                    if(back > 60)
                    {
                        Destroy(this.gameObject);
                    }
                    else if(back > 25 && thisT.position.x > PlayerMovement.pj0.thisT.position.x)
                    {
                        status = 0;
                        anim.SetInteger("Status", status);
                    }
                    else if(Physics.Raycast(thisT.position + new Vector3(0, 1, 0), thisT.forward, out hit, 14, GeneralVars.nAlienObsctacule))
                    {
                        // The ray starts one unit up and reaches 14 units forward on the obstacle
                        // mask; only an "ObjDestroy" hit makes the alien sidestep, and any other
                        // hit halts it.
                        if(hit.collider.gameObject.tag == "ObjDestroy")
                        {
                            status = 1;
                            anim.SetInteger("Status", status);
                            // The sidestep direction comes from the alien's side of x = 0:
                            // positive x steps toward negative z, otherwise toward positive z.
                            if(thisT.position.x > 0)
                            {
                                movement = thisT.position + thisT.forward - new Vector3(0, 0, 1);
                                // Vector3.Lerp clamps its factor at 1, so at 60 fps (factor 0.5)
                                // the alien covers half the step per frame, and at 30 fps or
                                // slower the whole step.
                                thisT.position = Vector3.Lerp(thisT.position, movement, 30 * Time.deltaTime);
                            }
                            else
                            {
                                movement = thisT.position + thisT.forward + new Vector3(0, 0, 1);
                                thisT.position = Vector3.Lerp(thisT.position, movement, 30 * Time.deltaTime);
                            }
                        }
                        else
                        {
                            status = 0;
                            anim.SetInteger("Status", status);
                        }
                    }
                    //Movimiento
                    else if(back > sp)
                    {
                        status = 1;
                        anim.SetInteger("Status", status);
                        movement = thisT.position + thisT.forward;
                        // At 60 fps the factor is about 0.33, so each frame covers a third of a
                        // unit.
                        thisT.position = Vector3.Lerp(thisT.position, movement, 20 * Time.deltaTime);
                    }
                    //Disparar
                    else
                    {
                        status = 2;
                        anim.SetInteger("Status", status);
                        // If health reaches zero in any of these waits, the wait ends early and
                        // the remaining steps run at once.
                        nTime = Time.time + 0.5f;
                        while(health.Salud > 0 && nTime > Time.time)
                        {
                            yield return new WaitForSeconds(0.1f);
                        }

                        UiAudioFx.audioFX.PlayBeamLoop(2, thisT.position);
                        UiAudioFx.audioFX.PlayBeamOn(thisT.position);

                        flashDer.SetActive(true);
                        flashIzq.SetActive(true);
                        nTime = Time.time + 2;
                        while(health.Salud > 0 && nTime > Time.time)
                        {
                            yield return new WaitForSeconds(0.2f);
                        }

                        UiAudioFx.audioFX.PlayBeamOff(thisT.position);

                        flashDer.SetActive(false);
                        flashIzq.SetActive(false);
                        status = 0;
                        anim.SetInteger("Status", status);
                        nTime = Time.time + 2;
                        while(health.Salud > 0 && nTime > Time.time)
                        {
                            yield return new WaitForSeconds(0.2f);
                        }
                    }
                }
            }
            else
            {
                // Without health the loop keeps setting this state every frame and never ends on
                // its own.
                status = -1;
                anim.SetInteger("Status", status);
            }
            
            yield return null;
        }
    }
}
