/*
 * Runs a continuous beam weapon: while the object is enabled, each wFire event pushes a deadline
 * half a second ahead, and every physics step checks that deadline, the current weapon slot's
 * energy and the player's health to switch beamRay and its looping sound on or off. The beam stays
 * on only while wFire events keep arriving less than 0.5 s apart.
 */
using UnityEngine;

public class BeamCanyon : MonoBehaviour {

	public GameObject beamRay;
	private PlayerMovement player;
	private float nTime;

	void Awake () {
		if (GeneralVars.nPersonaje != "JOU") {
			transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		}
		GameObject playerObj = GameObject.FindGameObjectWithTag("Jugador");
		if (playerObj){
			player= playerObj.GetComponent<PlayerMovement>();
		}
		gameObject.SetActive(false);
	}

	void OnEnable () {
		ButtonPress.wFire += PlusTime;
		if (player){
			player.SetW2();
		}
	}

	void OnDisable () {
		ButtonPress.wFire -= PlusTime;
	}

	void PlusTime () {
		nTime = Time.time+0.5f;
	}

	void FixedUpdate () {
		Comprobar();
	}

	void Comprobar() {
		// Below 6 energy the beam is forced off even while fire is held. The activeSelf check
		// makes the off sound play only on the actual change.
		if (UiBars.bars.energy[PlayerMovement.pj0.weapon] < 6) {
			if(beamRay.activeSelf){
				beamRay.SetActive(false);
				UiAudioFx.audioFX.StopLoop();
				UiAudioFx.audioFX.PlayBeamOff2D();
			}
		}else{
			if(PlayerMovement.pj0.health > 0) {
				if (nTime > Time.time) {
					if(!beamRay.activeSelf){
						beamRay.SetActive(true);
						UiAudioFx.audioFX.PlayBeamLoop2D();
						UiAudioFx.audioFX.PlayBeamOn2D();
					}
				}else {
					if(beamRay.activeSelf){
						beamRay.SetActive(false);
						UiAudioFx.audioFX.StopLoop();
						UiAudioFx.audioFX.PlayBeamOff2D();
					}
				}
			}
		}
	}
}
