/*
 * A pooled red laser bolt with the same flight and hit rules as the purple one: 30 units per
 * second, 1.5 second life, and deactivation on first contact. The one difference is that non-enemy
 * impacts take a red spark from UiPool's own ring.
 */
using UnityEngine;
using System.Collections;

public class LaserRed : MonoBehaviour {
	
	Transform thisT;
	public float Damage = 5;
	
	void Awake () {
		// The bonus is added once when the bolt is created. Damage on each hit is this value times
		// nUpDamage.
		Damage = Damage + (GeneralVars.nDamage/10); //base + %damage
		thisT=transform;
		gameObject.SetActive(false);
	}

	void OnEnable () {
		StartCoroutine(Destroy ());
	}
	
	void Update () {
		thisT.Translate(Vector3.forward*Time.deltaTime*30);
	}
	
	IEnumerator Destroy (){
		yield return new WaitForSeconds(1.5f);
		gameObject.SetActive(false);
	}
	
	void OnTriggerEnter(Collider other) {
		GameObject hit = other.gameObject;
		if(hit.tag == "Enemigo"){
			hit.GetComponent<AlienHealt>().DecrementaSalud(Damage * GeneralVars.nUpDamage);
			UiPool.alienBlood[UiPool.alienBloodCount].position = thisT.position;
			UiPool.alienBlood[UiPool.alienBloodCount].gameObject.SetActive(true);
			UiPool.alienBloodCount ++;
			if(UiPool.alienBloodCount >= UiPool.alienBlood.Length){UiPool.alienBloodCount = 0;}
		}else{
			UiAudioFx.audioFX.PlayLaserImpact(thisT.position);
			UiPool.sparksRed[UiPool.sparksRedCount].position = thisT.position;
			UiPool.sparksRed[UiPool.sparksRedCount].rotation = Random.rotation;
			UiPool.sparksRed[UiPool.sparksRedCount].gameObject.SetActive(true);
			UiPool.sparksRedCount ++;
			// The red spark ring has its own wrapping counter, separate from the other colours.
			if(UiPool.sparksRedCount >= UiPool.sparksRed.Length){UiPool.sparksRedCount = 0;}
		}
		
		if(hit.tag == "ObjDestroy"){	//Paredes y cajones destruibles
			hit.GetComponent<ObjDestroy>().DecrementaSalud(Damage * GeneralVars.nUpDamage);
		}
		gameObject.SetActive(false);
	}
	
}
