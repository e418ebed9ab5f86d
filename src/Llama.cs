/*
 * A pooled flame projectile that flies forward at 30 units per second for up to 1.5 seconds. It is
 * spent only when it touches an "Enemigo" or "ObjDestroy" target and damages it. Any other trigger
 * contact is ignored, so it passes through.
 */
using UnityEngine;
using System.Collections;

public class Llama : MonoBehaviour {
	
	Transform thisT;
	public float Damage = 5;
	
	void Awake () {
		// The nDamage bonus is added once per instance in Awake.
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
			// Deactivating on the first damaging contact limits each flame to a single target.
			gameObject.SetActive(false);
		}else if(hit.tag == "ObjDestroy"){	//Paredes y cajones destruibles
			hit.GetComponent<ObjDestroy>().DecrementaSalud(Damage * GeneralVars.nUpDamage);
			gameObject.SetActive(false);
		}
	}
	
}
