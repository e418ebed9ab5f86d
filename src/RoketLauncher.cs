/*
 * Rocket weapon that listens to ButtonPress.wFire while enabled. Awake builds a pool of four
 * rockets parked at height 200. Each fire signal goes through Comprobar, which checks the
 * cooldown, the player's health and the current weapon's energy. Spawn then charges energy, shows
 * the flash, plays the sound and launches the next pooled rocket from PuntoDisparo.
 */
using UnityEngine;

public class RoketLauncher : MonoBehaviour {
	public 		Transform		PuntoDisparo;
	public		GameObject 	DestelloW;
	public		AudioClip   sound;

	private		int									count;
	private		Transform[]					proyectil = new Transform[4];
	private		float 							nTime;
	private		PlayerMovement			player;

	void Awake(){
		if (GeneralVars.nPersonaje != "JOU"){
			transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		}

		GameObject go = GameObject.FindGameObjectWithTag("Jugador");
		if (go){
			player = go.GetComponent<PlayerMovement>();
		}

		for (int i = 0; i < proyectil.Length; i++) {
			go = Instantiate(Resources.Load("PlayerAmmo/Roket"), new Vector3(0, 200, 0), Quaternion.identity) as GameObject;
			proyectil[i] = go.transform;
		}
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
		// A shot needs more than 12.5 energy on the current slot, while Spawn spends 11.5 of it.
		if (nTime < Time.time && PlayerMovement.pj0.health > 0 
		    && UiBars.bars.energy[PlayerMovement.pj0.weapon] > 12.5f){
			Spawn();
		}
	}
	
	void Spawn(){
		// Allows at most one shot per second.
		nTime = 1 + Time.time;
		PlayerMovement.pj0.Fire();
		UiBars.bars.SetEnergy(11.5f);
		DestelloW.SetActive(true);
		UiAudioFx.audioFX.audio2D.PlayOneShot(sound);
		proyectil[count].position = PuntoDisparo.position;
		proyectil[count].rotation = PuntoDisparo.rotation; 
		proyectil[count].gameObject.SetActive(true);
		// Wraps to rocket 0 after the fourth shot and reuses it wherever it currently is.
		count++;
		if (count >= proyectil.Length){
			count = 0;
		}
	}
}
