/*
 * A crystal pickup that starts inactive. It expires about 13.6 seconds after enabling, after 12
 * seconds of waiting and eight quick blinks. Contact with an "Oclusion" collider adds one diamond,
 * refreshes the bar, and starts Update flying the child crystal toward the camera's score
 * position. When the crystal gets within one unit, the pickup deactivates.
 */
using UnityEngine;
using System.Collections;

public class DropCristal : MonoBehaviour {
	
	public Transform Cristal;
	bool pickup;
	
	void Awake () {
		gameObject.SetActive(false);
	}

	void OnEnable (){
		pickup = false;
		Cristal.localPosition = new Vector3(0, 1, 0);
		// The child may have been left hidden by a blink when the object was last deactivated.
		Cristal.gameObject.SetActive(true);
		StartCoroutine(Play ());
	}
	
	void Update () {
		if(pickup){
			// Eases toward the target by 10×deltaTime of the remaining gap each frame, which is
			// about 1/6 at 60 fps.
			Cristal.position = Vector3.Lerp(Cristal.position, SmothFollow.camT.scorePos.position, Time.deltaTime*10);
			if(Vector3.Distance(Cristal.position, SmothFollow.camT.scorePos.position)<1){
				pickup = false;
				// Deactivating here also stops Play, so a collected crystal doesn't finish
				// blinking.
				gameObject.SetActive(false);
			}
		}
	}
	
	void OnTriggerEnter(Collider hit) {
		if(hit.gameObject.tag == "Oclusion" && !pickup){
			// Touching it again during the flight counts nothing more.
			pickup = true;
			UiAudioFx.audioFX.PlayPickUp();
			GeneralVars.nDiamonds ++;
			UiBars.bars.SetDiamonds();
		}
	}
	
	/// <summary>
	/// During the blinks the child is toggled but the trigger stays on, so the crystal can still be
	/// collected while it is hidden.
	/// </summary>
	IEnumerator Play () {
		yield return new WaitForSeconds(12f);
		
		Cristal.gameObject.SetActive(false);
		yield return new WaitForSeconds(.1f);
		Cristal.gameObject.SetActive(true);
		yield return new WaitForSeconds(.1f);

		Cristal.gameObject.SetActive(false);
		yield return new WaitForSeconds(.1f);
		Cristal.gameObject.SetActive(true);
		yield return new WaitForSeconds(.1f);

		Cristal.gameObject.SetActive(false);
		yield return new WaitForSeconds(.1f);
		Cristal.gameObject.SetActive(true);
		yield return new WaitForSeconds(.1f);
		
		Cristal.gameObject.SetActive(false);
		yield return new WaitForSeconds(.1f);
		Cristal.gameObject.SetActive(true);
		yield return new WaitForSeconds(.1f);

		Cristal.gameObject.SetActive(false);
		yield return new WaitForSeconds(.1f);
		Cristal.gameObject.SetActive(true);
		yield return new WaitForSeconds(.1f);

		Cristal.gameObject.SetActive(false);
		yield return new WaitForSeconds(.1f);
		Cristal.gameObject.SetActive(true);
		yield return new WaitForSeconds(.1f);
		
		Cristal.gameObject.SetActive(false);
		yield return new WaitForSeconds(.1f);
		Cristal.gameObject.SetActive(true);
		yield return new WaitForSeconds(.1f);

		Cristal.gameObject.SetActive(false);
		yield return new WaitForSeconds(.1f);
		Cristal.gameObject.SetActive(true);
		yield return new WaitForSeconds(.1f);

		pickup = false;
		gameObject.SetActive(false);
	}
	
}
