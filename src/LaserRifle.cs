using UnityEngine;

public class LaserRifle : MonoBehaviour {
	
	public Transform PuntoDisparo;
	public GameObject DestelloW;
	public AudioClip sound;
	private Transform[] Proyectil = new Transform[10];
	private int count;
	private float nTime;
	private PlayerMovement player;

	void Awake () {
		if (GeneralVars.nPersonaje != "JOU") {
			transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		}
		GameObject playerObj = GameObject.FindGameObjectWithTag("Jugador");
		if (playerObj){
			player= playerObj.GetComponent<PlayerMovement>();
		}
		for (int i = 0; i < Proyectil.Length; i++) {
			playerObj = Instantiate(Resources.Load("PlayerAmmo/Laser"), Vector3.zero, Quaternion.identity) as GameObject;
			Proyectil[i] = playerObj.transform;
		}
		// Calls SetW1 through the static pj0 directly rather than through the tagged player found
		// above.
		PlayerMovement.pj0.SetW1();
	}

	void OnEnable () {
		ButtonPress.wFire += Comprobar;
		if (player){
			player.SetW1();
		}
	}
	
	void OnDisable () {
		ButtonPress.wFire -= Comprobar;
	}
	
	void Comprobar () {
		if (nTime < Time.time && PlayerMovement.pj0.health > 0 && UiBars.bars.energy[PlayerMovement.pj0.weapon] > 2) {
			Spawn();
		}
	}
	
	void Spawn () {
		// If Time.time is 7.0, another shot is allowed once Time.time passes 7.2.
		nTime = 0.2f+Time.time;
		PlayerMovement.pj0.Fire();
		UiBars.bars.SetEnergy(1.7f);
		DestelloW.SetActive(true);
		UiAudioFx.audioFX.audio2D.PlayOneShot (sound);
			Proyectil[count].position = PuntoDisparo.position;
			Proyectil[count].rotation = PuntoDisparo.rotation;
			Proyectil[count].gameObject.SetActive (true);

			count++;
			if (count >= Proyectil.Length) {
				count = 0;
			}
	}
}
