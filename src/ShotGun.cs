/*
 * Shotgun weapon that fires on ButtonPress.wFire while enabled. Awake creates three projectiles
 * from Resources at the origin. Comprobar gates each fire signal on a 0.4-second cooldown, a
 * living player and more than 4.2 energy. Spawn then spends 3.6 energy, emits ten particles, shows
 * the flash, plays the sound and launches the next pooled projectile from PuntoDisparo.
 */
using UnityEngine;

public class ShotGun : MonoBehaviour {
	public ParticleSystem 	Particulas;
	public Transform 				PuntoDisparo;
	public GameObject 			DestelloW;
	public AudioClip   			sound;

	private float     			nTime;
	private int								count;
	private Transform[]				proyectil = new Transform[3];
	private PlayerMovement		player;

	void Awake(){
		if (GeneralVars.nPersonaje != "JOU"){
			transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		}

		GameObject go = GameObject.FindGameObjectWithTag("Jugador");
		if (go){
			player = go.GetComponent<PlayerMovement>();
		}

		for (int i = 0; i < proyectil.Length; i++) {
			go = Instantiate(Resources.Load("PlayerAmmo/ProyectilShot"), Vector3.zero, Quaternion.identity) as GameObject;
			proyectil[i] = go.transform;
		}
	}

	void OnEnable (){
		ButtonPress.wFire += Comprobar;
		if (player){
			player.SetW1();
		}
	}
	
	void OnDisable (){
		ButtonPress.wFire -= Comprobar;
	}
	
	void Comprobar (){
		if (nTime < Time.time && PlayerMovement.pj0.health > 0 
		    && UiBars.bars.energy[PlayerMovement.pj0.weapon] > 4.2f){
			Spawn();
		}
	}

	void Spawn(){
		nTime = 0.4f + Time.time;
		Particulas.Emit(10);
		PlayerMovement.pj0.Fire();
		UiBars.bars.SetEnergy(3.6f);
		DestelloW.SetActive(true);
		UiAudioFx.audioFX.audio2D.PlayOneShot(sound);
		proyectil[count].position = PuntoDisparo.position;
		proyectil[count].rotation = PuntoDisparo.rotation; 
		proyectil[count].gameObject.SetActive(true);
		count++;
		// Round-robin over three projectiles, so the fourth shot reuses the first one.
		if (count >= proyectil.Length){
			count = 0;
		}
	}
}
