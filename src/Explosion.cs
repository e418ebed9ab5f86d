/*
 * A pooled blast volume that stays for nTime seconds after enabling. It damages the first
 * "Enemigo" or "ObjDestroy" it touches and then turns off its collider.
 */
using UnityEngine;
using System.Collections;

public class Explosion : MonoBehaviour {
	
	Collider ThisC;
	/// <summary>
	/// nTime is how long the blast stays active, 1.25 s unless set in the inspector.
	/// </summary>
	public float Damage = 5, nTime=1.25f;
	
	void Awake () {
		Damage = Damage + (GeneralVars.nDamage/10); //base + %damage
		ThisC = GetComponent<Collider>();
		gameObject.SetActive(false);
	}

	void OnEnable () {
		// Turns the collider back on, because a hit in the previous activation turned it off.
		ThisC.enabled=true;
		StartCoroutine(Destroy ());
	}
	
	IEnumerator Destroy (){
		yield return new WaitForSeconds(nTime);
		gameObject.SetActive(false);
	}
	
	void OnTriggerEnter(Collider other) {
		GameObject hit = other.gameObject;
		if(hit.tag == "Enemigo"){
			hit.GetComponent<AlienHealt>().DecrementaSalud(Damage * GeneralVars.nUpDamage);
			// With the collider disabled, the blast takes no new trigger contacts for the rest of
			// this activation.
			ThisC.enabled=false;
		}
		if(hit.tag == "ObjDestroy"){	//Paredes y cajones destruibles
			hit.GetComponent<ObjDestroy>().DecrementaSalud(Damage * GeneralVars.nUpDamage);
			ThisC.enabled=false;
		}
	}
	
}
