/*
 * Spike trigger. A live player takes 20 damage, is pulled onto the trap and gets six blood splats.
 * An enemy takes six hits of 5 and gets six alien splats.
 */
using UnityEngine;

public class SpikeTrap : MonoBehaviour
{
    private Transform thisT;

    void Awake()
    {
        thisT = transform;
    }

    void OnTriggerEnter(Collider other)
    {
        GameObject otherGo = other.gameObject;
        if (otherGo.tag == "Jugador" && PlayerMovement.pj0.health > 0)
        {
            PlayerMovement.pj0.DecrementaSalud(20f);
            for (int i = 0; i < 6; i++)
            {
                // Splats sit at the player's x and the trap's z; integer Random.Range(0, 4) gives
                // heights 0 to 3.
                UiPool.blood[UiPool.bloodCount].position = new Vector3(PlayerMovement.pj0.thisT.position.x,
                                                                Random.Range(0, 4),
                                                                thisT.position.z);
                UiPool.blood[UiPool.bloodCount].gameObject.SetActive(true);
                UiPool.bloodCount++;
                // Both pools are rings: the index wraps to 0 past the last element.
                if (UiPool.bloodCount >= UiPool.blood.Length)
                    UiPool.bloodCount = 0;
            }
            PlayerMovement.pj0.thisT.position = thisT.position;
        }
        if (otherGo.tag == "Enemigo")
        {
            for (int i = 0; i < 6; i++)
            {
                // Applied as six separate hits of 5, for 30 in total.
                otherGo.GetComponent<AlienHealt>().DecrementaSalud(5f);
                UiPool.alienBlood[UiPool.alienBloodCount].position = new Vector3(thisT.position.x,
                                                                 Random.Range(0, 4),
                                                                   thisT.position.z);
                UiPool.alienBlood[UiPool.alienBloodCount].gameObject.SetActive(true);
                UiPool.alienBloodCount++;
                if (UiPool.alienBloodCount >= UiPool.alienBlood.Length)
                    UiPool.alienBloodCount = 0;
            }
        }
    }
}
