/*
 * Drives an alien enemy with the same per-frame coroutine as the beam alien: it clamps z, faces
 * the player along x, and chooses an action from the horizontal gap. Far aliens are destroyed,
 * ones well ahead idle, and ones blocked by tagged obstacles sidestep. Others walk closer until in
 * range, then fire. The attack emits particles at two muzzles and takes projectiles from pool
 * index 25, which the flame projectile returns itself to. Sounds go through the shared audio
 * manager, and every action sets the Animator's "Status" integer.
 */
using UnityEngine;
using System.Collections;

public class AiAlien9 : MonoBehaviour {

    /// <summary>
    /// Muzzle transforms handed to the pool as spawn points for each projectile pair.
    /// </summary>
    public Transform puntoDisparoR;
    public ParticleSystem particulasR;

    public Transform puntoDisparoL;
    public ParticleSystem particulasL;

    Transform thisT;
    Animator anim;
    float nTime;
    AlienHealt health;
    int status;
    Vector3 movement;
    /// <summary>
    /// Frame counter that spaces out projectile spawns while firing; it is not reset between
    /// bursts.
    /// </summary>
    int num;

    void Awake ()
    {
        anim = this.GetComponent<Animator>();
        health = this.GetComponent<AlienHealt>();
        thisT = transform;
    }

    /// <summary>
    /// Each enable resets the animation state and starts a new loop; deactivation stops the old
    /// one.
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
                    // Example: player at x 0 and alien at x 30 give back 30, so with the alien on
                    // the right it idles; at a gap over 60 it is destroyed.
                    if(back > 60)
                    {
                        Destroy(this.gameObject);
                    }
                    else if(back > 25 && thisT.position.x > PlayerMovement.pj0.thisT.position.x)
                    {
                        status = 0;
                        anim.SetInteger("Status", status);
                    }
                    else if(Physics.Raycast(thisT.position + new Vector3(0, 1, 0), thisT.forward, out hit, 15, GeneralVars.nAlienObsctacule))
                    {
                        // The ray starts one unit up and reaches 15 units forward; a hit that is
                        // not tagged "ObjDestroy" leaves the alien standing.
                        if(hit.collider.gameObject.tag == "ObjDestroy")
                        {
                            status = 1;
                            anim.SetInteger("Status", status);
                            if(thisT.position.x > 0)
                            {
                                movement = thisT.position + thisT.forward - new Vector3(0, 0, 1);
                                // Vector3.Lerp clamps its factor at 1, so at 60 fps (factor 0.5)
                                // half the step is covered per frame.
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
                        thisT.position = Vector3.Lerp(thisT.position, movement, 20 * Time.deltaTime);
                    }
                    //Disparar
                    else
                    {
                        status = 2;
                        anim.SetInteger("Status", status);
                        nTime = Time.time+0.5f;
                        // If health reaches zero during a wait, the wait ends early and the
                        // remaining steps still run once.
                        while(nTime > Time.time && health.Salud > 0)
                        {
                            yield return new WaitForSeconds(0.1f);
                        }

                        UiAudioFx.audioFX.PlayFireLoop2D ();
                        UiAudioFx.audioFX.PlayFireOn2D ();
                        nTime = Time.time + 2;
                        while(nTime > Time.time && health.Salud > 0)
                        {
                            // One particle per muzzle is emitted every frame of the two-second
                            // burst.
                            particulasR.Emit(1);
                            particulasL.Emit(1);
                            // num climbs 0, 1, 2, 3 and fires when it passes 2, so a projectile
                            // pair spawns on every fourth frame, about 15 pairs per second at 60
                            // fps.
                            if(num > 2)
                            {
				                UiPool.pool.ActiveObjPool(25, puntoDisparoR);
				                UiPool.pool.ActiveObjPool(25, puntoDisparoL);
                                num = 0;
                            }
                            else num++;   
                            yield return null;
                        }

                        // The loop sound is stopped before the closing sound plays, then status 0
                        // and a two-second cooldown follow.
                        UiAudioFx.audioFX.StopLoop();
                        UiAudioFx.audioFX.PlayFireOff2D ();

                        status = 0;
                        anim.SetInteger("Status", status);
                        nTime = Time.time+2;
                        while(nTime > Time.time && health.Salud > 0)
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
