/*
 * A camera rig that sits above and behind the player, at a spot scaled by nCamDistace, and eases
 * toward that spot each frame, or toward posCam when eventCam is set. It registers itself as camT
 * for other scripts. It also holds area attacks that damage every nearby enemy.
 */
using UnityEngine;
using System.Collections;

public class SmothFollow : MonoBehaviour
{
    public static SmothFollow camT;
    public bool eventCam;
    public Transform scorePos, posCam, thisT;

    void Awake()
    {
        camT = this;
        thisT = transform;
        // posCam starts as this transform, so eventCam holds the camera still until posCam is
        // pointed elsewhere.
        posCam = transform;
    }

    void Start()
    {
        // Snaps into place on the first frame, which needs pj0 from PlayerMovement's Awake. With
        // nCamDistace 1, the camera sits 22.8 high and 13.25 behind the player.
        Vector3 Desti = new Vector3(PlayerMovement.pj0.thisT.position.x, 22.8f * GeneralVars.nCamDistace, PlayerMovement.pj0.thisT.position.z - 13.25f * GeneralVars.nCamDistace);
        thisT.position = Desti;
        thisT.LookAt(PlayerMovement.pj0.thisT.position);
    }

    void Update()
    {
        if (PlayerMovement.pj0)
        {
            if (eventCam)
            {
                thisT.position = Vector3.Lerp(thisT.position, posCam.position,
                                       Time.deltaTime * 2);
                thisT.rotation = Quaternion.Slerp(thisT.rotation, posCam.rotation,
                                       Time.deltaTime * 2);
            }
            else
            {
                Vector3 Desti = new Vector3(PlayerMovement.pj0.thisT.position.x, 22.8f * GeneralVars.nCamDistace, PlayerMovement.pj0.thisT.position.z - 13.25f * GeneralVars.nCamDistace);
                // Position catches up at rate 10, five times faster than the rotation, which turns
                // toward the player at rate 2.
                thisT.position = Vector3.Lerp(thisT.position, Desti,
                                       Time.deltaTime * 10);
                Quaternion CRot = Quaternion.LookRotation(PlayerMovement.pj0.thisT.position - thisT.position);
                thisT.rotation = Quaternion.Slerp(thisT.rotation, CRot,
                                       Time.deltaTime * 2);
            }
        }
    }

    /// <summary>
    /// Hero area attacks, launched from PlayerAOE by the hero's name.
    /// </summary>
    IEnumerator LaunchPomy()
    {
        AreaAttack();
        // The coroutine ends in the same frame it starts.
        yield break;
    }

    IEnumerator LaunchJou()
    {
        AreaAttack();
        yield break;
    }

    public void LaunchGala()
    {
        AreaAttack();
    }

    /// <summary>
    /// Hits every live alien within 15 units of the player for 30 damage, scaled by nUpDamage.
    /// </summary>
    void AreaAttack()
    {
        foreach (GameObject alien in GameObject.FindGameObjectsWithTag("Enemigo"))
        {
            if (Vector3.Distance(alien.transform.position, PlayerMovement.pj0.thisT.position) < 15)
            {
                alien.GetComponent<AlienHealt>().DecrementaSalud(30 * GeneralVars.nUpDamage);
            }
        }
    }
}
