/*
 * Drives an alien that, while alive and the game is unpaused, turns toward the player and fires a
 * pooled projectile every 3 seconds once the player is within 20 units. FixedUpdate measures the
 * distance and fires, and Update reuses that stored distance to aim. When AlienHealt's Salud
 * reaches 0, it switches to the death animation and swaps its egg for a broken-egg effect.
 */
using UnityEngine;
using System.Collections;

public class AiAlien8 : MonoBehaviour
{
	public Transform puntoDisparo;
	public GameObject egg;
	private Transform thisT; //transform
	private float nTime;
	private Animator anim; //animator
	private AlienHealt health; //health
	private float dis;

	void Awake()
	{
		thisT = transform;
		anim = GetComponent<Animator>();
		health = GetComponent<AlienHealt>();
		egg.SetActive(true);
	}

	void FixedUpdate() 
	{
		UpdateFixed();
	}

	void UpdateFixed()
	{
		if (health.Salud > 0)
		{
			if (!GeneralVars.nPause)
			{
				dis = Vector3.Distance(thisT.position, PlayerMovement.pj0.thisT.position);

				// nTime holds the time of the next allowed shot, so a shot at time 10 blocks
				// further shots until 13.
				if (dis <= 20 && nTime < Time.time)
				{
					nTime = Time.time + 3;
					StartCoroutine(OpenFire());
				}
			}
		}
		else
		{
			anim.SetInteger("Status", -1);
			// The egg is hidden right after this check, so the broken-egg effect spawns only once.
			if (egg.activeSelf)
			{
				egg.SetActive(false);
				UiPool.eggBroken[UiPool.eggBrokenCount].position = thisT.position;
				UiPool.eggBroken[UiPool.eggBrokenCount].gameObject.SetActive(true);
				UiPool.eggBrokenCount++;
				if (UiPool.eggBrokenCount >= UiPool.eggBroken.Length)
					UiPool.eggBrokenCount = 0;
			}
		}
	}
	
	void Update() 
	{
		UpdateNormal();
	}

	void UpdateNormal()
	{
		if ((health.Salud > 0) && (!GeneralVars.nPause) && (dis <= 20))
		{
			Vector3 posicion = PlayerMovement.pj0.thisT.position - thisT.position;
			Quaternion nAngulo = Quaternion.LookRotation(posicion);
			nAngulo *= Quaternion.Euler(0,-90,0);
			thisT.rotation = Quaternion.Slerp(thisT.rotation, nAngulo, Time.deltaTime * 25);
		}
	}

	IEnumerator OpenFire()
	{
		anim.SetInteger("Status", 1);
		// Status 1 plays for 0.19 seconds before the projectile leaves, then returns to 0.
		yield return new WaitForSeconds(0.19f);
		anim.SetInteger("Status", 0);
		UiAudioFx.audioFX.PlayAlienBabas(thisT.position);
		UiPool.babasBullet[UiPool.babasCount].position = puntoDisparo.position;
		puntoDisparo.LookAt(PlayerMovement.pj0.thisT.position);
		UiPool.babasBullet[UiPool.babasCount].rotation = puntoDisparo.rotation;
		UiPool.babasBullet[UiPool.babasCount].gameObject.SetActive(true);
		UiPool.babasCount++;
		if (UiPool.babasCount >= UiPool.babasBullet.Length)
			UiPool.babasCount = 0;
	}
}
