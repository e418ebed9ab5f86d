using UnityEngine;
using System.Collections;

public class DropHealth : MonoBehaviour {

	private ParticleSystem thisPS;

	void Awake () {
		thisPS = GetComponent<ParticleSystem>();
		gameObject.SetActive(false);
	}

	void OnEnable () {
		GeneralVars.nAdd = -1;
		StartCoroutine(Play());
	}
	
	IEnumerator Play () {
		// Health is set, not added: with nHealth at 3 it becomes 130.
		PlayerMovement.pj0.health = GeneralVars.nHealth*10+100;
		UiBars.bars.SetHealth(PlayerMovement.pj0.health);

		UiAudioFx.audioFX.PlayHealth();
		thisPS.Emit(1);
		yield return new WaitForSeconds(0.1f);
		thisPS.Emit(1);
		yield return new WaitForSeconds(0.1f);
		thisPS.Emit(1);
		yield return new WaitForSeconds(0.1f);
		thisPS.Emit(1);
		yield return new WaitForSeconds(0.1f);
		thisPS.Emit(1);
		yield return new WaitForSeconds(0.1f);
		thisPS.Emit(1);
		yield return new WaitForSeconds(0.1f);
		thisPS.Emit(1);
		yield return new WaitForSeconds(0.1f);
		thisPS.Emit(1);
		yield return new WaitForSeconds(0.1f);
		thisPS.Emit(1);
		yield return new WaitForSeconds(0.1f);
		thisPS.Emit(1);
		yield return new WaitForSeconds(1.5f);
		gameObject.SetActive(false);

	}



}
