/*
 * While active, sets the global nUpDamage multiplier to 2, so the projectile scripts here deal
 * double damage. It emits particles in twelve bursts of five and then sets the multiplier back to
 * 1 and deactivates.
 */
using UnityEngine;
using System.Collections;

public class DropFire : MonoBehaviour {

	ParticleSystem thisPS;
	
	void Awake () {
		thisPS = GetComponent<ParticleSystem>();
		gameObject.SetActive(false);
	}

	void OnEnable () {
		StartCoroutine(Play ());
	}
	
	IEnumerator Play (){
		GeneralVars.nAdd = -1;
		GeneralVars.nUpDamage = 2;
		UiAudioFx.audioFX.PlayFire();
		// One pass takes 4×0.05 + 0.55 = 0.75 s, so the twelve passes keep the doubled damage for
		// about 9 seconds.
		for(int i=0; i<12; i ++){
			thisPS.Emit(1);
			yield return new WaitForSeconds(0.05f);
			thisPS.Emit(1);
			yield return new WaitForSeconds(0.05f);
			thisPS.Emit(1);
			yield return new WaitForSeconds(0.05f);
			thisPS.Emit(1);
			yield return new WaitForSeconds(0.05f);
			thisPS.Emit(1);
			yield return new WaitForSeconds(0.55f);
		}
		GeneralVars.nUpDamage = 1;
		gameObject.SetActive(false);
	}
}
