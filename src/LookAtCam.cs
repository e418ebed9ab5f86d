/*
 * Points this object's forward axis at the follow camera on enable and every frame, and skips this
 * while no camera is registered.
 */
using UnityEngine;

public class LookAtCam : MonoBehaviour {


    Transform thisT;

    void Awake()
    {
        thisT = transform;
    }

    void OnEnable()
    {
        if (SmothFollow.camT)
        {
            thisT.LookAt(SmothFollow.camT.thisT.position);
        }
    }

    void Update()
    {
        if (SmothFollow.camT)
        {
            thisT.LookAt(SmothFollow.camT.thisT.position);
        }
    }
}
