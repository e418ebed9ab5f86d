using UnityEngine;

public class GrenadeLauncher : MonoBehaviour {
	
	public Transform PuntoDisparo;
	public Transform PuntoCasquillo;
	public GameObject DestelloW;
	public AudioClip sound;
	private Transform[] Proyectil = new Transform[5];
	private Transform[] Casquillo = new Transform[5];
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
		// Grenades and casings are created in pairs so that one index addresses both, and the
		// casings start hidden.
		for (int i = 0; i < Proyectil.Length; i++) {
			playerObj = Instantiate(Resources.Load("PlayerAmmo/Grenade"), Vector3.zero, Quaternion.identity) as GameObject;
			Proyectil[i] = playerObj.transform;
			playerObj = Instantiate(Resources.Load("PlayerAmmo/CasquilloGranade"), Vector3.zero, Quaternion.identity) as GameObject;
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
		if (nTime < Time.time && PlayerMovement.pj0.health > 0 && UiBars.bars.energy[PlayerMovement.pj0.weapon] > 6.3f) {
			Spawn();
		}
	}
	
	void Spawn () {
		// If Time.time is 4.0, the next grenade is allowed only once Time.time passes 4.5.
		nTime = 0.5f+Time.time;
		PlayerMovement.pj0.Fire();
		UiBars.bars.SetEnergy(5.25f);
		DestelloW.SetActive(true);
		UiAudioFx.audioFX.audio2D.PlayOneShot (sound);
			Proyectil[count].position = PuntoDisparo.position;
			Proyectil[count].rotation = PuntoDisparo.rotation;
			Proyectil[count].gameObject.SetActive (true);
			Casquillo[count].position = PuntoCasquillo.position;
			Casquillo[count].rotation = PuntoCasquillo.rotation;
			Casquillo[count].gameObject.SetActive (true);
			// The force is local to the casing spawn point, sending the casing mostly up and
			// slightly sideways; a reused casing's old velocity is cleared first.
			Casquillo[count].GetComponent<Rigidbody>().velocity=new Vector3(0,0,0);
			Casquillo[count].GetComponent<Rigidbody>().AddRelativeForce(10,100,0);

			count++;
			// After index 4 the index wraps to 0, so a sixth shot reuses the first grenade and
			// casing wherever they are.
			if (count >= Proyectil.Length) {
				count = 0;
			}
	}
}
