using UnityEngine;

public class GunMachine : MonoBehaviour {
	
	public Transform PuntoDisparo;
	public Transform PuntoCasquillo;
	public GameObject DestelloW;
	public Transform rotObj;
	public AudioClip sound;
	private Transform[] Proyectil = new Transform[12];
	private Transform[] Casquillo = new Transform[12];
	private int count;
	private float nTime;
	private float vel;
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
			playerObj = Instantiate(Resources.Load("PlayerAmmo/BalaMachine"), Vector3.zero, Quaternion.identity) as GameObject;
			Proyectil[i] = playerObj.transform;
			playerObj = Instantiate(Resources.Load("PlayerAmmo/CasquilloMediano"), Vector3.zero, Quaternion.identity) as GameObject;
			Casquillo[i] = playerObj.transform;
			playerObj.SetActive(false);
		}
	}

	void OnEnable () {
		ButtonPress.wFire += Comprobar;
		if (player){
			player.SetW2();
		}
	}
	
	void OnDisable () {
		ButtonPress.wFire -= Comprobar;
	}
	
	void Comprobar () {
		if (nTime < Time.time && PlayerMovement.pj0.health > 0 && UiBars.bars.energy[PlayerMovement.pj0.weapon] > 2) {
			Spawn();
		}
		// The spin advances only inside Comprobar, so it moves on wFire events and not every
		// frame. Starting from 1000, it takes 199 calls to fall to 5 and stop.
		if(vel>5){
			rotObj.Rotate(Vector3.right * vel * Time.deltaTime);
			vel-=5;
		}
	}
	
	void Spawn () {
		// A 0.17 s cooldown allows roughly six shots per second.
		nTime = 0.17f+Time.time;
		vel=1000;
		PlayerMovement.pj0.Fire();
		UiBars.bars.SetEnergy(1.7f);
		DestelloW.SetActive(true);
		UiAudioFx.audioFX.audio2D.PlayOneShot (sound);
			Proyectil[count].position = PuntoDisparo.position;
			Proyectil[count].rotation = PuntoDisparo.rotation;
			Proyectil[count].gameObject.SetActive (true);
			Casquillo[count].position = PuntoCasquillo.position;
			Casquillo[count].rotation = PuntoCasquillo.rotation;
			Casquillo[count].gameObject.SetActive (true);
			Casquillo[count].GetComponent<Rigidbody>().velocity=new Vector3(0,0,0);
			Casquillo[count].GetComponent<Rigidbody>().AddRelativeForce(10,100,0);

			count++;
			if (count >= Proyectil.Length) {
				count = 0;
			}
	}
}
