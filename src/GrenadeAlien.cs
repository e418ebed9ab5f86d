/*
 * Moves a pooled grenade straight along the direction it faced when enabled. A two-second timer
 * and a per-frame ray check run side by side. Whichever ends first returns the grenade to pool 27
 * and deactivates it. A hit damages the player by 5 and spawns pool effect 21.
 */
using UnityEngine;
using System.Collections;

public class GrenadeAlien : MonoBehaviour {

	Transform thisT;
	Vector3 pos;

	void Awake ()
	{
		thisT = transform;
		// Starting inactive leaves the object idle until the pool enables it.
		this.gameObject.SetActive (false);

	}

	void OnEnable ()
	{
		// The direction is captured once, so later rotation does not steer the grenade.
		this.pos = thisT.forward;
		StartCoroutine (Destroy ());
		StartCoroutine (Play ());
	}

	IEnumerator Play ()
	{
		while (true) {
			RaycastHit hit;

			//Checa colicion y los Alien no chocan con objetos del mismo layer
			if (Physics.Raycast (thisT.position, thisT.forward, out hit, 1.5f,GeneralVars.nAlienBulletLM)) {
				if (hit.collider.tag == "Jugador") {
					PlayerMovement.pj0.DecrementaSalud (5);
				}
				UiPool.pool.ActiveObjPoolPos (21, thisT.position);
				UiPool.pool.AddObjPool (27, thisT);
				this.gameObject.SetActive (false);
			} else {
				// transform.forward has length 1 and Lerp clamps its factor at 1, so at 60 fps (80
				// × 0.0167 ≈ 1.33) the grenade moves one unit per frame.
				thisT.position = Vector3.Lerp (thisT.position, thisT.position + this.pos, 80 * Time.deltaTime);
			}    

			yield return null;
		}
	}

	IEnumerator Destroy ()
	{
		// Deactivation stops both coroutines, so an early hit cancels this timer.
		yield return new WaitForSeconds (2.0f);
		UiPool.pool.AddObjPool (27, thisT);
		this.gameObject.SetActive (false);
	}
}
