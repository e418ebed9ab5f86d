/*
 * A pooled grenade. Each enable clears its velocity and pushes it upward and forward. A
 * sprite-sheet animation advances one frame per physics step. After 1.5 seconds, or on its first
 * trigger contact, it deactivates. On contact it damages enemies and destructibles, adds blood for
 * enemies, and always plays an explosion sound with a pooled explosion effect.
 */
using UnityEngine;
using System.Collections;

public class Grenade : MonoBehaviour {

	public Vector2 dim;
	public int x, y;
	public Renderer thisR;
	Transform thisT;
	Vector2[] offset;
	Rigidbody thisRB;
	int i;
	
	public float Damage = 5;
	
	void Awake () {
		Damage = Damage + (GeneralVars.nDamage/10); //base + %damage
		thisT = transform;
		thisRB = GetComponent<Rigidbody>();
		// Builds x UV offsets along row y of a sheet with dim columns and rows, counted from the
		// top. For dim (4,4), x 4, y 1: scale 0.25, v = 1 − 0.25 − 0.25 = 0.5, offsets (0,0.5),
		// (0.25,0.5), (0.5,0.5), (0.75,0.5).
		offset = new Vector2[x];
		Vector2 scale = new Vector2 (1/dim.x, 1/dim.y);
		for(int j=0; j<x; j++){
			offset[j] = new Vector2(j*scale.x, 1f-scale.y-y*scale.y);
		}
		thisR.material.SetTextureScale("_MainTex", scale);
		gameObject.SetActive(false);
	}

	void OnEnable () {
		// Clearing the velocity keeps a reused grenade from carrying leftover motion into the new
		// throw. The force is in local space: 100 up and 2000 forward.
		thisRB.velocity = new Vector3(0, 0, 0);
		thisRB.AddRelativeForce(0, 100, 2000);
		StartCoroutine(Destroy ());
	}
	
	void FixedUpdate () {
		thisR.material.SetTextureOffset("_MainTex", offset[i]);
		i++;
		// Wrapping at x keeps the index inside the offset table.
		if(i == x){i = 0;} //restart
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
		}
		
		UiAudioFx.audioFX.PlayExplosion(thisT.position);
		UiPool.explosion[UiPool.explosionCount].position = thisT.position;
		UiPool.explosion[UiPool.explosionCount].gameObject.SetActive(true);
		UiPool.explosionCount ++;
		if(UiPool.explosionCount >= UiPool.explosion.Length){UiPool.explosionCount = 0;}
		
		if(hit.tag == "ObjDestroy"){	//Paredes y cajones destruibles
			hit.GetComponent<ObjDestroy>().DecrementaSalud(Damage * GeneralVars.nUpDamage);
		}
		
		gameObject.SetActive(false);
	}
	
}
