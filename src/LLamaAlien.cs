/*
 * Moves a pooled flame projectile along its enable-time facing for up to 1.5 seconds. It returns
 * to pool 25 and deactivates on any masked hit or when the timer ends. Hitting the player costs 2
 * health.
 */
using UnityEngine;
using System.Collections;

public class LLamaAlien : MonoBehaviour {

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
		this.pos = thisT.forward;
		StartCoroutine (Destroy ());
		StartCoroutine (Play ());
	}

	IEnumerator Play ()
	{
		while (true) {
			RaycastHit hit;

			//Checa colicion y los Alien no chocan con objetos del mismo layer
			if (Physics.Raycast (thisT.position, thisT.forward, out hit, 1.5f,GeneralVars.nAlienBulletLM))  {
				if (hit.collider.tag == "Jugador") {
					PlayerMovement.pj0.DecrementaSalud (2);
				}
				UiPool.pool.AddObjPool (25, thisT);
				this.gameObject.SetActive (false);
			} else {
				// At 60 fps the factor 90 × 0.0167 ≈ 1.5 is clamped to 1, so the flame moves one
				// unit per frame.
				thisT.position = Vector3.Lerp (thisT.position, thisT.position + this.pos, 90 * Time.deltaTime);
			}    

			yield return null;
		}
	}

	IEnumerator Destroy ()
	{
		// A hit deactivates the object first, which stops this timer before it returns the flame a
		// second time.
		yield return new WaitForSeconds (1.5f);
		UiPool.pool.AddObjPool (25, thisT);
		this.gameObject.SetActive (false);
	}
}
