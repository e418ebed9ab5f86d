using UnityEngine;

public class BeamRifle : MonoBehaviour {

	public Transform PuntoDisparo;
	public GameObject DestelloW;
	public AudioClip sound;
	private Transform[] Proyectil = new Transform[10];
	public static Transform[] muzzle = new Transform[6];
	public static int muzzleCount = 0;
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
		// Ten pulses are created up front, so firing only moves and reactivates one of them.
		for (int i = 0; i < Proyectil.Length; i++) {
			playerObj = Instantiate(Resources.Load("PlayerAmmo/BeamPulse"), Vector3.zero, Quaternion.identity) as GameObject;
			Proyectil[i] = playerObj.transform;
		}
		for (int i = 0; i < muzzle.Length; i++) {
			playerObj = Instantiate(Resources.Load("PlayerAmmo/BeamExplosion"), Vector3.zero, Quaternion.identity) as GameObject;
			muzzle[i] = playerObj.transform;
		}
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
		if (nTime < Time.time && PlayerMovement.pj0.health > 0 && UiBars.bars.energy[PlayerMovement.pj0.weapon] > 3.3f) {
			Spawn();
		}
	}
	
	void Spawn () {
		// nTime holds the earliest time of the next shot: if Time.time is 10.0, the next shot is
		// allowed once Time.time passes 10.3.
		nTime = 0.3f+Time.time;
		PlayerMovement.pj0.Fire();
		UiBars.bars.SetEnergy(2.85f);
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
