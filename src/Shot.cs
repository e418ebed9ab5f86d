/*
 * A pooled shotgun pellet that flies forward at 100 units per second for up to 1.5 seconds. Its
 * first trigger contact ends it. Enemies take damage and get blood. Other contacts only play the
 * shotgun impact sound, with no spark. Destructibles also take damage.
 */
using UnityEngine;
using System.Collections;

public class Shot : MonoBehaviour {
	
	Transform thisT;
	public float damage = 5;
	
	void Awake () {
		// The bonus is added once per instance. The hit multiplier nUpDamage is read at impact, so
		// an active DropFire doubles it.
		damage = damage + (GeneralVars.nDamage/10); //base + %damage
		thisT=transform;
		gameObject.SetActive(false);
	}

	void OnEnable () {
		StartCoroutine(Destroy ());
	}
	
	void Update () {
		// At 100 units per second a pellet covers a lot of ground per frame.
		thisT.Translate(Vector3.forward*Time.deltaTime*100);
	}
	
	IEnumerator Destroy (){
		yield return new WaitForSeconds(1.5f);
		gameObject.SetActive(false);
	}
	
	void OnTriggerEnter(Collider other) {
		GameObject hit = other.gameObject;
		if(hit.tag == "Enemigo"){
			hit.GetComponent<AlienHealt>().DecrementaSalud(damage* GeneralVars.nUpDamage);
			UiPool.alienBlood[UiPool.alienBloodCount].position = thisT.position;
			UiPool.alienBlood[UiPool.alienBloodCount].gameObject.SetActive(true);
			UiPool.alienBloodCount ++;
			if(UiPool.alienBloodCount >= UiPool.alienBlood.Length){UiPool.alienBloodCount = 0;}
		}else{
			UiAudioFx.audioFX.ShotGunImpact(thisT.position);
		}
		
		if(hit.tag == "ObjDestroy"){	//Paredes y cajones destruibles
			hit.GetComponent<ObjDestroy>().DecrementaSalud(damage * GeneralVars.nUpDamage);
		}
		// Deactivating returns the pellet to its pool and stops the lifetime coroutine.
		gameObject.SetActive(false);
	}
	
}
