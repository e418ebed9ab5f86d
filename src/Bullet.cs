/*
 * A pooled bullet that flies forward at 50 units per second for up to 1.25 seconds, about 62.5
 * units. Its first trigger contact ends it. An enemy gets damage and a blood effect. Anything else
 * gets an impact sound and a yellow spark from UiPool's ring at a random rotation. Destructible
 * objects also take damage. Each hit scales the base damage by the global nUpDamage multiplier.
 */
using UnityEngine;
using System.Collections;

public class Bullet : MonoBehaviour {
	
	Transform thisT;
	public float Damage = 5;
	
	void Awake () {
		thisT=transform;
		// The inspector value is the base. The bonus is added once in Awake, so a later change to
		// nDamage doesn't reach bullets already pooled.
		Damage = Damage + (GeneralVars.nDamage/10); //base + %damage
		gameObject.SetActive(false);
	}

	void OnEnable () {
		StartCoroutine(Destroy ());
	}
	
	void Update () {
		thisT.Translate(Vector3.forward*Time.deltaTime*50);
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
			if(UiPool.alienBloodCount >= UiPool.alienBlood.Length){UiPool.alienBloodCount = 0;}
		}else{
			UiAudioFx.audioFX.PlayBulletImpact(thisT.position);
			UiPool.sparksYellow[UiPool.sparksYellowCount].position = thisT.position;
			// A random rotation makes repeated sparks from the same pooled slot look different.
			UiPool.sparksYellow[UiPool.sparksYellowCount].rotation = Random.rotation;
			UiPool.sparksYellow[UiPool.sparksYellowCount].gameObject.SetActive(true);
			UiPool.sparksYellowCount ++;
			if(UiPool.sparksYellowCount >= UiPool.sparksYellow.Length){UiPool.sparksYellowCount = 0;}
		}
		
		// This check is separate from the enemy branch, so an "ObjDestroy" hit gets both the spark
		// effect and the damage.
		if(hit.tag == "ObjDestroy"){	//Paredes y cajones destruibles
			hit.GetComponent<ObjDestroy>().DecrementaSalud(Damage * GeneralVars.nUpDamage);
		}
		
		gameObject.SetActive(false);
	}
	
}
