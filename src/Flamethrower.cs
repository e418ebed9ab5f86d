using UnityEngine;

public class Flamethrower : MonoBehaviour {
	
	public Transform PuntoDisparo;
	public GameObject haloObj;
	public ParticleSystem particulas;
	private Transform[] proyectil = new Transform[10];
	private float nTime;
	private int count;
	private PlayerMovement player;
	private bool fire;
	private float nTime2;
	
	void Awake () {
		fire=false;
		haloObj.SetActive(false);
		if (GeneralVars.nPersonaje != "JOU") {
			transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		}
		GameObject playerObj = GameObject.FindGameObjectWithTag("Jugador");
		if (playerObj){
			player= playerObj.GetComponent<PlayerMovement>();
		}
		for (int i = 0; i < proyectil.Length; i++) {
			playerObj = Instantiate(Resources.Load("PlayerAmmo/ProyectilLlama"), Vector3.zero, Quaternion.identity) as GameObject;
			proyectil[i] = playerObj.transform;
		}
		gameObject.SetActive(false);
	}

	void OnEnable () {
		fire=false;
		haloObj.SetActive(false);
		ButtonPress.wFire += PlusTime;
		if (player){
			player.SetW2();
		}
	}
	
	void OnDisable () {
		ButtonPress.wFire -= PlusTime;
	}
	
	void PlusTime () {
		nTime2 = Time.time+0.5f;
	}
	
	void FixedUpdate () {
		Comprobar();
	}
	
	void Comprobar () {
		// Running out of energy turns the halo and sound off but leaves nTime unchanged, so firing
		// resumes once energy recovers while the window is still open.
		if (UiBars.bars.energy[PlayerMovement.pj0.weapon] < 2.6f) {
			if(haloObj.activeSelf){
				fire=false;
				haloObj.SetActive(false);
				UiAudioFx.audioFX.StopLoop();
				UiAudioFx.audioFX.PlayFireOff2D();
			}
		}else{
			if(PlayerMovement.pj0.health > 0){
				if (nTime < Time.time) {
					if (nTime2 > Time.time) {
						if(!haloObj.activeSelf){
							fire=true;
							haloObj.SetActive(true);
							UiAudioFx.audioFX.PlayFireLoop2D();
							UiAudioFx.audioFX.PlayFireOn2D();
						}
						PlayerMovement.pj0.Fire();
						UiBars.bars.SetEnergy(2.2f);
						Spawn();
					}else {
						if(haloObj.activeSelf){
							fire=false;
							haloObj.SetActive(false);
							UiAudioFx.audioFX.StopLoop();
							UiAudioFx.audioFX.PlayFireOff2D();
						}
						// Resetting nTime to now lets the next press fire on the very next step,
						// with no cooldown to wait out.
						nTime = Time.time;
					}
				}
			}
		}
	}

	void Update () {
		if(fire){
			particulas.Emit(1);
		}
	}

	void Spawn () {
		nTime = 0.2f+Time.time;
		proyectil[count].position = PuntoDisparo.position;
		proyectil[count].rotation = PuntoDisparo.rotation;
		proyectil[count].gameObject.SetActive (true);
		count++;
		if (count >= proyectil.Length) {
			count = 0;
		}
	}
}
