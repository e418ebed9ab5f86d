/*
 * A pooled rocket. It flies forward at 50 units per second for up to 1.5 seconds while a
 * sprite-sheet animation advances one frame per physics step. On its first trigger contact it
 * damages enemies and destructibles and adds blood for enemies. It also plays an explosion sound
 * and moves its own explosion object to the point of impact.
 */
using UnityEngine;
using System.Collections;

public class Roket : MonoBehaviour {

	public Vector2 dim;
	public int x, y;
	public Renderer thisR;
	Transform thisT;
	Vector2[] offset;
	int i;
	
	Transform explosion;
	public float Damage = 5;

	void Awake () {
		Damage = Damage + (GeneralVars.nDamage/10); //base + %damage
		thisT = transform;
		// Each rocket loads and creates one private explosion, parked at height 200, and reuses it
		// on every hit.
		GameObject go = Instantiate(Resources.Load("PlayerAmmo/ExplosionLarge"), new Vector3(0, 200, 0), Quaternion.identity) as GameObject;
		explosion = go.transform;
		
		// Frame table for the sprite sheet: x frames taken from row y, counted from the top. Frame
		// j gets u = j/dim.x and v = 1 − (y+1)/dim.y.
		offset = new Vector2[x];
		Vector2 scale = new Vector2 (1/dim.x, 1/dim.y);
		for(int j=0; j<x; j++){
			offset[j] = new Vector2(j*scale.x, 1f-scale.y-y*scale.y);
		}
		thisR.material.SetTextureScale("_MainTex", scale);
		
		gameObject.SetActive(false);
	}
	
	void OnEnable () {
		StartCoroutine(Destroy ());
	}
	
	void FixedUpdate (){
		thisR.material.SetTextureOffset("_MainTex", offset[i]);
		i++;
		// Wrapping at x keeps the index inside the offset table.
		if(i == x){i = 0;} //restart
	}
	
	void Update () {
		thisT.Translate(Vector3.forward*Time.deltaTime*50);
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
		explosion.position = thisT.position;
		// Reactivating the same explosion restarts it at the new point, so a second hit moves the
		// explosion from the first.
		explosion.gameObject.SetActive(true);
		
		if(hit.tag == "ObjDestroy"){	//Paredes y cajones destruibles
			hit.GetComponent<ObjDestroy>().DecrementaSalud(Damage * GeneralVars.nUpDamage);
		}
		
		gameObject.SetActive(false);
	}
	
}
