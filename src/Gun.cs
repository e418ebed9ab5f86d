using UnityEngine;

public class Gun : MonoBehaviour {
	
	public Transform PuntoDisparo;
	public Transform PuntoCasquillo;
	public GameObject DestelloW;
	public AudioClip sound;
	private Transform[] Proyectil = new Transform[8];
	private Transform[] Casquillo = new Transform[8];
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
			playerObj = Instantiate(Resources.Load("PlayerAmmo/Bala"), Vector3.zero, Quaternion.identity) as GameObject;
			Proyectil[i] = playerObj.transform;
			playerObj = Instantiate(Resources.Load("PlayerAmmo/Casquillo"), Vector3.zero, Quaternion.identity) as GameObject;
			Casquillo[i] = playerObj.transform;
			playerObj.SetActive(false);
		}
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
		if (nTime < Time.time && PlayerMovement.pj0.health > 0 && UiBars.bars.energy[PlayerMovement.pj0.weapon] > 1.9f) {
			Spawn();
		}
	}
	
	void Spawn () {
		// A 0.25 s cooldown limits firing to about four shots per second, however often wFire is
		// raised.
		nTime = 0.25f+Time.time;
		UiBars.bars.SetEnergy(1.6f);
		PlayerMovement.pj0.Fire();
		DestelloW.SetActive(true);
		UiAudioFx.audioFX.audio2D.PlayOneShot (sound);
			Proyectil[count].position = PuntoDisparo.position;
			Proyectil[count].rotation = PuntoDisparo.rotation;
			Proyectil[count].gameObject.SetActive (true);
			Casquillo[count].position = PuntoCasquillo.position;
			Casquillo[count].rotation = PuntoCasquillo.rotation;
			Casquillo[count].gameObject.SetActive (true);
			// Clearing the velocity first makes each reused casing start from rest, so the upward,
			// slightly sideways kick is the same every time.
			Casquillo[count].GetComponent<Rigidbody>().velocity=new Vector3(0,0,0);
			Casquillo[count].GetComponent<Rigidbody>().AddRelativeForce(10,100,0);

			count++;
			// Ring index over eight pairs: the ninth shot reuses pair 0.
			if (count >= Proyectil.Length) {
				count = 0;
			}
	}
}
