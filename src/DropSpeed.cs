using UnityEngine;
using System.Collections;

public class DropSpeed : MonoBehaviour {

	private ParticleSystem thisPS;

	void Awake () {
		thisPS = GetComponent<ParticleSystem>();
		gameObject.SetActive(false);
	}

	void Update () {
		// Degrees to radians, so particles face the hero's heading.
		thisPS.startRotation = PlayerMovement.pj0.thisT.eulerAngles.y*Mathf.Deg2Rad;
	}

	void OnEnable () {
		StartCoroutine(Play());
	}
	
	IEnumerator Play () {
		GeneralVars.nAdd = -1;
		// 20% boost over the base speed; with nSpeed 100, base is 100/20+10 = 15 and the boost 18.
		// nSpeed/20 is integer division if nSpeed is an int.
		PlayerMovement.pj0.speed = (GeneralVars.nSpeed/20+10)*1.2f;
		UiAudioFx.audioFX.PlaySpeed();
		// 190 emissions at 0.05 s set the boost length to about 9.5 seconds.
		for (int i = 0; i < 190; i++) {
			thisPS.Emit(1);
			yield return new WaitForSeconds(0.05f);
		}
		PlayerMovement.pj0.speed = (GeneralVars.nSpeed/20+10);
		gameObject.SetActive(false);
	}
}
