/*
 * A pooled beam projectile. It starts inactive and, once enabled, flies along its own forward axis
 * at 60 units per second for at most 1.25 seconds, so it reaches about 75 units. On its first
 * trigger contact it damages "Enemigo" or "ObjDestroy" targets and spawns blood for enemies. On
 * any contact it plays the explosion sound, places the next effect from BeamRifle's shared muzzle
 * ring, and deactivates.
 */
using UnityEngine;
using System.Collections;

public class BeamPulse : MonoBehaviour {
	
	Transform thisT;
	float Damage;
	
	void Awake () {
		// Damage is set once per instance; for example, nDamage 30 gives 5 + 3 = 8 before the
		// nUpDamage multiplier is applied on each hit.
		Damage = 5 + (GeneralVars.nDamage/10); //base + %damage
		thisT=transform;
		gameObject.SetActive(false);
	}

	void OnEnable () {
		// Each activation starts a fresh lifetime timer, and deactivating the object stops that
		// timer.
		StartCoroutine(Destroy ());
	}
	
	void Update () {
		thisT.Translate(Vector3.forward*Time.deltaTime*60, Space.Self);
	}
	
	IEnumerator Destroy (){
		yield return new WaitForSeconds(1.25f);
		gameObject.SetActive(false);
	}
	
	void OnTriggerEnter(Collider other) {
		GameObject hit = other.gameObject;
		if(hit.tag == "Enemigo"){
			hit.GetComponent<AlienHealt>().DecrementaSalud(Damage * GeneralVars.nUpDamage);
			UiPool.alienBlood[UiPool.alienBloodCount].position = thisT.position;
			UiPool.alienBlood[UiPool.alienBloodCount].gameObject.SetActive(true);
			UiPool.alienBloodCount ++;
			// The shared index wraps to zero, so the oldest blood effect is reused once every slot
			// has been used.
			if(UiPool.alienBloodCount >= UiPool.alienBlood.Length){UiPool.alienBloodCount = 0;}
		}
		
		UiAudioFx.audioFX.PlayBeamExplosion(thisT.position);
		BeamRifle.muzzle[BeamRifle.muzzleCount].position = thisT.position;
		BeamRifle.muzzle[BeamRifle.muzzleCount].gameObject.SetActive(true);
		BeamRifle.muzzleCount ++;
		if(BeamRifle.muzzleCount >= BeamRifle.muzzle.Length){BeamRifle.muzzleCount = 0;}
		
		if(hit.tag == "ObjDestroy"){	//Paredes y cajones destruibles
			hit.GetComponent<ObjDestroy>().DecrementaSalud(Damage * GeneralVars.nUpDamage);
		}
		gameObject.SetActive(false);
	}
	
}
