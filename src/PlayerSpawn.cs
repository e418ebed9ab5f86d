/*
 * Spawns the chosen hero prefab from Resources at this spawner's pose, moves any main camera
 * there, and adds a pet for the two robot names.
 */
using UnityEngine;

public class PlayerSpawn : MonoBehaviour {

    Transform cam;

	void Awake () {
        GameObject Mcam = GameObject.FindGameObjectWithTag("MainCamera");
        if (Mcam)
            cam = Mcam.transform;
        // An empty choice falls back to "POMY".
        if (GeneralVars.nPersonaje == string.Empty)
            GeneralVars.nPersonaje = "POMY";
        GameObject player = Instantiate(Resources.Load("Player/" + (GeneralVars.nPersonaje)), transform.position, transform.rotation) as GameObject;
        // Renaming drops the "(Clone)" suffix so the object carries the hero name.
        player.name = GeneralVars.nPersonaje;
        // cam is set only if a MainCamera exists; without one the camera is not moved.
        if (cam)
            cam.position = transform.position;
        if(GeneralVars.nRobot == "VegaRobot" || GeneralVars.nRobot == "EpsilonRobot")
        {
            Vector3 Desti = new Vector3(transform.position.x + 4, 0, transform.position.z + 4);
            Instantiate(Resources.Load("Pet/" + (GeneralVars.nRobot)), Desti, transform.rotation);
        }
    }
}
