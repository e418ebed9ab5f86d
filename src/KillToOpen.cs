/*
 * Runs a locked-room fight. Awake spawns one random alien per spot from Resources. When an
 * Oclusion-tagged collider enters, PlayOn moves the event camera, closes the door, opens portals
 * and activates the aliens. FixedUpdate then waits until every alien is inactive or destroyed and
 * runs PlayOff, which reopens the door, returns the camera and menu, and disables this object.
 */
using UnityEngine;
using System.Collections;

public class KillToOpen : MonoBehaviour
{
	public Animator anim;
	public int alienTipe;
	public Transform[] alienPos;
	public int soundNum;
	private GameObject[] alien;
	private bool live;
	public Transform posCam0;
	public Transform posCam1;

	//crea los aliens
	void Awake()
	{
		anim.SetBool("Open", true);
		alien = new GameObject[alienPos.Length];
		
		for (int nI=0; nI<alienPos.Length; nI++)
		{
			// Integer Random.Range excludes alienTipe, so alienTipe 2 picks only Alien1_0 or
			// Alien2_0.
			int num = Random.Range(0, alienTipe);
			if (num == 0)
				alien[nI] = Instantiate(Resources.Load("Aliens/Alien1_0"), alienPos[nI].position, Quaternion.identity) as GameObject;
			else if (num == 1)
				alien[nI] = Instantiate(Resources.Load("Aliens/Alien2_0"), alienPos[nI].position, Quaternion.identity) as GameObject;
			else if (num == 2)
				alien[nI] = Instantiate(Resources.Load("Aliens/Marciano4_0"), alienPos[nI].position, Quaternion.identity) as GameObject;
			else if (num == 3)
				alien[nI] = Instantiate(Resources.Load("Aliens/Marciano5_0"), alienPos[nI].position, Quaternion.identity) as GameObject;
			
			alien[nI].transform.eulerAngles = new Vector3(0,180,0);
		}
	}

	void OnEnable()
	{
		GetComponent<Collider>().enabled = true;
		// live stays false until PlayOn finishes. Checking earlier, before the aliens are
		// activated, would count them all as dead and reopen the door at once.
		live=false;
	}

	//cuenta el numero de aliens muertos, si estan todos muertos lanza el evento de cerrar puerta
	void FixedUpdate()
	{		
		if (live)
		{
			int dead=0;
			for (int i=0; i<alienPos.Length; i++)
			{
				if (alien[i]==null || !alien[i].activeSelf)
					dead++;
			}
			if (dead>=alienPos.Length)
			{
				// live is cleared before PlayOff starts, so PlayOff starts only once.
				live = false;
				StartCoroutine(PlayOff());
			}
		}
	}

	//al entrar activa la música de juego, cambia a la cam secundaria y activa puertas + eventos
	void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.tag == "Oclusion")
		{
			UiMusic.music.PlayGame();
			StartCoroutine(PlayOn());
			// Disabling the trigger keeps a second entry from restarting the sequence.
			GetComponent<Collider>().enabled = false;
		}
	}

	//animacion de puertas abiertas y spaw de aliens
	IEnumerator PlayOn()
	{
		// Timed from entry: the door closes at 1.5 s, the camera moves at 3 s, portals open at 4.5
		// s, aliens appear at 6 s and play resumes at 7.5 s.
		SmothFollow.camT.eventCam = true;
		SmothFollow.camT.posCam = posCam0;
		UiZona.uiZona.ChangeMenu(0);
		yield return new WaitForSeconds(1.5f);
		anim.SetBool("Open", false);
		
		//sonido de puerta
		if (soundNum == 0) UiAudioFx.audioFX.PlayDoor(PlayerMovement.pj0.thisT.position);
		else if (soundNum == 1) UiAudioFx.audioFX.PlayDoorLaser(PlayerMovement.pj0.thisT.position);
		
		yield return new WaitForSeconds(1.5f);
		SmothFollow.camT.posCam = posCam1;

		yield return new WaitForSeconds(1.5f);
		//portales
		UiAudioFx.audioFX.PlayAlienPortal();
		for (int nI=0; nI<alienPos.Length; nI++)
		{
			UiPool.alienPortal[UiPool.alienPortalCount].position = alienPos[nI].position;
			UiPool.alienPortal[UiPool.alienPortalCount].gameObject.SetActive(true);
			UiPool.alienPortalCount++;
			if (UiPool.alienPortalCount >= UiPool.alienPortal.Length)
				UiPool.alienPortalCount = 0;
		}

		//aparece el alien
		yield return new WaitForSeconds(1.5f);
		for (int nI=0; nI<alienPos.Length; nI++)
		{
			// Each alien is counted toward UiZona.aliensToKill as it appears.
			UiZona.aliensToKill++;
			alien[nI].SetActive(true);
		}
		
		yield return new WaitForSeconds(1.5f);
		live = true;
		SmothFollow.camT.eventCam = false;
		UiZona.uiZona.ChangeMenu(1);
	}

	//animacion de cerrar puertas y se desactiva a ella misma
	IEnumerator PlayOff()
	{
		SmothFollow.camT.eventCam = true;
		SmothFollow.camT.posCam = posCam0;
		UiZona.uiZona.ChangeMenu(0);
		yield return new WaitForSeconds(2);
		anim.SetBool("Open", true);
		//sonido de puerta
		if (soundNum == 0) UiAudioFx.audioFX.PlayDoor(PlayerMovement.pj0.thisT.position);
		else if (soundNum == 1) UiAudioFx.audioFX.PlayDoorLaser(PlayerMovement.pj0.thisT.position);

		yield return new WaitForSeconds(2);
		SmothFollow.camT.eventCam = false;
		UiZona.uiZona.ChangeMenu(1);
		gameObject.SetActive(false);
	}
}
