/*
 * While the player stays inside, takes 0.5 health at most every 0.1 seconds.
 */
using UnityEngine;

public class BabasCharco : MonoBehaviour 
{
	private float nTime;

	void OnTriggerStay(Collider hit)
	{
		if ((nTime < Time.time) && (hit.gameObject.tag == "Jugador"))
		{
			nTime = Time.time + 0.1f;
			PlayerMovement.pj0.DecrementaSalud(0.5f);
		}
	}
}
