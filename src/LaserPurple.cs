/*
 * A pooled purple laser bolt that flies forward at 30 units per second for up to 1.5 seconds,
 * about 45 units. Its first trigger contact ends it. Enemies get damage and blood. Other surfaces
 * get a laser impact sound and a purple spark at a random rotation. Destructibles take damage as
 * well.
 */
using UnityEngine;
using System.Collections;

public class LaserPurple : MonoBehaviour {
	
	Transform thisT;
	public float damage = 5;
	
	void Awake () {
		// The base comes from the inspector. The nDamage bonus is added once per instance, for
		// example 5 + 20/10 = 7.
		damage = damage + (GeneralVars.nDamage/10); //base + %damage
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
			hit.GetComponent<AlienHealt>().DecrementaSalud(damage * GeneralVars.nUpDamage);
			UiPool.alienBlood[UiPool.alienBloodCount].position = thisT.position;
			UiPool.alienBlood[UiPool.alienBloodCount].gameObject.SetActive(true);
			UiPool.alienBloodCount ++;
			if(UiPool.alienBloodCount >= UiPool.alienBlood.Length){UiPool.alienBloodCount = 0;}
		}else{
			UiAudioFx.audioFX.PlayLaserImpact(thisT.position);
			UiPool.sparksPurple[UiPool.sparksPurpleCount].position = thisT.position;
			UiPool.sparksPurple[UiPool.sparksPurpleCount].rotation = Random.rotation;
			UiPool.sparksPurple[UiPool.sparksPurpleCount].gameObject.SetActive(true);
			UiPool.sparksPurpleCount ++;
			// The purple spark index wraps like the other UiPool rings, so the oldest spark is
			// reused.
			if(UiPool.sparksPurpleCount >= UiPool.sparksPurple.Length){UiPool.sparksPurpleCount = 0;}
		}
		
		if(hit.tag == "ObjDestroy"){	//Paredes y cajones destruibles
			hit.GetComponent<ObjDestroy>().DecrementaSalud(damage * GeneralVars.nUpDamage);
		}
		gameObject.SetActive(false);
	}
	
}
