/*
 * A coin pickup. Contact with an "Oclusion" collider counts it once: it raises the coin total,
 * updates the bar, and flies the coin to the camera's score position before deactivating. A coin
 * with `destroy` set starts inactive and expires by itself after blinking. Other coins wait
 * indefinitely. Either kind adds one to UiZona.coinsPossible when enabled, but non-destroy coins
 * add it only after a one-second delay.
 */
using UnityEngine;
using System.Collections;

public class DropCoin : MonoBehaviour {

	public Transform coinT;
	public Renderer coinR, haloR;
	/// <summary>
	/// Chooses the pooled, timed-expiry behaviour; false leaves the coin in the scene until it is
	/// collected.
	/// </summary>
	public bool destroy;
	bool pickup;
	
	void Awake () {
		if(destroy == true){
			gameObject.SetActive(false);
		}
	}

	void OnEnable (){
		// Resets position and visibility, because a reused coin may have been left mid-flight or
		// hidden by a blink.
		coinT.localPosition = new Vector3(0, 1, 0);
		coinR.enabled = true;
		haloR.enabled = true;
		pickup = false;
		if(destroy == true){
			UiZona.coinsPossible ++;	//para los del drop dentro del tesoro de las misiones
			StartCoroutine(Play ());
		}else{
			StartCoroutine(CoinsCount ());
		}
	}
	
	IEnumerator CoinsCount (){
		yield return new WaitForSeconds(1f);
		UiZona.coinsPossible ++; //le doy un segundo para que le de tiempo a los drop de los personajes
	}
	
	void OnTriggerEnter(Collider hit) {
		// Counts as a pickup when touched by something tagged "Oclusion".
		// A second trigger contact during the flight counts nothing more.
		if(hit.gameObject.tag == "Oclusion" && !pickup){
			pickup = true;
			StartCoroutine(PickUp());
			UiAudioFx.audioFX.PlayPickUp();
			GeneralVars.nCoins ++;
			UiBars.bars.SetCoins();
		}
	}
	
	IEnumerator PickUp () {
		// Each frame the coin covers 10×deltaTime of the remaining gap. At 60 fps that is about
		// 1/6 of the gap, so it eases in and stops once it is within one unit of the target.
		// WaitForSeconds(0) resumes on a later frame.
		while(Vector3.Distance(coinT.position, SmothFollow.camT.scorePos.position) >1){
			coinT.position = Vector3.Lerp(coinT.position, SmothFollow.camT.scorePos.position, Time.deltaTime*10);
			yield return new WaitForSeconds(0);
		}
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Waits 12 s, then blinks eight times, 0.1 s off and 0.1 s on, and deactivates at about 13.6
	/// s. Whichever of this and PickUp deactivates first stops the other coroutine.
	/// </summary>
	IEnumerator Play (){
		yield return new WaitForSeconds(12f);
		
		coinR.enabled = false;
		haloR.enabled = false;
		yield return new WaitForSeconds(.1f);
		coinR.enabled = true;
		haloR.enabled = true;
		yield return new WaitForSeconds(.1f);

		coinR.enabled = false;
		haloR.enabled = false;
		yield return new WaitForSeconds(.1f);
		coinR.enabled = true;
		haloR.enabled = true;
		yield return new WaitForSeconds(.1f);

		coinR.enabled = false;
		haloR.enabled = false;
		yield return new WaitForSeconds(.1f);
		coinR.enabled = true;
		haloR.enabled = true;
		yield return new WaitForSeconds(.1f);
		
		coinR.enabled = false;
		haloR.enabled = false;
		yield return new WaitForSeconds(.1f);
		coinR.enabled = true;
		haloR.enabled = true;
		yield return new WaitForSeconds(.1f);

		coinR.enabled = false;
		haloR.enabled = false;
		yield return new WaitForSeconds(.1f);
		coinR.enabled = true;
		haloR.enabled = true;
		yield return new WaitForSeconds(.1f);

		coinR.enabled = false;
		haloR.enabled = false;
		yield return new WaitForSeconds(.1f);
		coinR.enabled = true;
		haloR.enabled = true;
		yield return new WaitForSeconds(.1f);
		
		coinR.enabled = false;
		haloR.enabled = false;
		yield return new WaitForSeconds(.1f);
		coinR.enabled = true;
		haloR.enabled = true;
		yield return new WaitForSeconds(.1f);

		coinR.enabled = false;
		haloR.enabled = false;
		yield return new WaitForSeconds(.1f);
		coinR.enabled = true;
		haloR.enabled = true;
		yield return new WaitForSeconds(.1f);

		// The renderers are left enabled, and OnEnable turns them on again anyway.
		gameObject.SetActive(false);
	}

}
