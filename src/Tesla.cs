/*
 * Lightning weapon driven by ButtonPress.wFire while enabled; it starts deactivated. A signal
 * fires only if it passes a 0.4-second cooldown, the player is alive and the current weapon has
 * more than 6 energy. Firing spends 5 energy, plays the sound and activates the ray object.
 */
using UnityEngine;

public class Tesla : MonoBehaviour {
	public GameObject		ightingRay;
	public AudioClip		sound;

	private float  			nTime;
	private PlayerMovement	player;

	void Awake(){
		if (GeneralVars.nPersonaje != "JOU"){
			transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		}

		GameObject go = GameObject.FindGameObjectWithTag("Jugador");
		if (go){
			player = go.GetComponent<PlayerMovement>();
		}

		gameObject.SetActive(false);	
	}

	void OnEnable (){
		ButtonPress.wFire += Comprobar;
		if (player){
			player.SetW2();
		}
	}
	
	void OnDisable (){
		ButtonPress.wFire -= Comprobar;
	}
	
	void Comprobar (){
		if (nTime < Time.time && PlayerMovement.pj0.health > 0 
		    && UiBars.bars.energy[PlayerMovement.pj0.weapon] > 6){
			Fire();
		}
	}

	void Fire(){
		nTime = Time.time + 0.4f;
		UiBars.bars.SetEnergy(5);
		PlayerMovement.pj0.Fire();
		UiAudioFx.audioFX.audio2D.PlayOneShot(sound);
		ightingRay.SetActive(true);
	}	
}
