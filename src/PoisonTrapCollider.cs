/*
 * Deals 0.5 damage to the player on every physics step while the player stays inside the trigger.
 */
using UnityEngine;

public class PoisonTrapCollider : MonoBehaviour
{
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Jugador")
        {
            PlayerMovement.pj0.DecrementaSalud(0.5f);
        }
    }
}
