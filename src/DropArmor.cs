/*
 * While active, holds the player's armor at 0.9 for 10 seconds and then sets it back from
 * GeneralVars.nArmor. When nArmor is zero or less, armor falls to 0.005 instead. During that time
 * an "AlienFire" contact replays the armor sound, at most once per random gap of 0.5 to 2.5
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class DropArmor : MonoBehaviour {
	
	float nTime;
	
	void Awake () {
		gameObject.SetActive(false);
	}

	void OnEnable (){
		GeneralVars.nAdd = -1;	//Es tomado por algun personaje?
		// For 1.5 s after enabling, contacts make no sound, because the enable sound has just
		// played.
		nTime = Time.time + 1.5f;
		UiAudioFx.audioFX.PlayArmor();
		StartCoroutine(Play ());
	}
	
	void OnTriggerEnter(Collider other) {
		if(Time.time > nTime && other.gameObject.tag == "AlienFire"){
			float rT = Random.Range(0.5f, 2.5f);
			nTime = Time.time + rT;
			UiAudioFx.audioFX.PlayArmor();
		}
	}
	
	IEnumerator Play () {
		// Armor is read directly from the static player instance pj0.
		PlayerMovement.pj0.armor = 0.9f;
		yield return new WaitForSeconds(10f);
		if(GeneralVars.nArmor>0){
			PlayerMovement.pj0.armor = GeneralVars.nArmor/100;
		}else{
			PlayerMovement.pj0.armor = 0.005f;
		}
		gameObject.SetActive(false);
	}
	
}
