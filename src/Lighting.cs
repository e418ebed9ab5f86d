/*
 * A continuous lightning beam. Each frame it sphere-casts from this transform along its forward
 * axis, up to 50 units. It stretches the impact point and two jittered 10-point line renderers to
 * the hit distance, and scrolls their textures. Damage of 15 × nUpDamage is applied only to the
 * first thing hit after each enable. Blood is added for enemies.
 */
using UnityEngine;

public class Lighting : MonoBehaviour {
	
	public Transform impact;
	public LineRenderer lightLR, haloLR;
	Transform thisT;
	float moveT;
	bool fire;
	/// <summary>
	/// Length multiplier: 1.2 unless the root object is named "JOU", in which case it is 1.
	/// </summary>
	float pjVar  = 1;
	
	void Awake () {
		if(transform.root.name != "JOU"){
			pjVar  = 1.2f;
		}else{
			pjVar  = 1;
		}
		thisT = transform;
		gameObject.SetActive(false);
	}

	void OnEnable () {
		fire = false;
	}
	
	void Update () {
		Comprobar ();
	}
	
	void Comprobar (){
		RaycastHit hit;
		float disT = 0;
		// Bits 0 and 10, so the cast only sees layers 0 and 10.
		int layermask = 1 | 1 << 10;
		if(Physics.SphereCast(thisT.position, 0.5f, thisT.forward, out hit, 50f, layermask)){
			// disT is a tenth of the drawn length. For example, a hit 30 units away with pjVar 1
			// gives disT 3, and the end point sits at z = 30.
			disT = Vector3.Distance(thisT.position, hit.point)/10f * pjVar;
			// OnEnable clears fire, so only the first hit of each activation deals damage while
			// the beam keeps being drawn.
			if(fire == false){
				fire = true;
				GameObject other = hit.transform.gameObject;
				if(other.tag == "Enemigo"){
					other.GetComponent<AlienHealt>().DecrementaSalud(15 * GeneralVars.nUpDamage);
					UiPool.alienBlood[UiPool.alienBloodCount].position = hit.point;
					UiPool.alienBlood[UiPool.alienBloodCount].gameObject.SetActive(true);
					UiPool.alienBloodCount ++;
					if(UiPool.alienBloodCount >= UiPool.alienBlood.Length){UiPool.alienBloodCount = 0;}
				}
				if(other.tag == "ObjDestroy"){	//Paredes y cajones destruibles
					other.GetComponent<ObjDestroy>().DecrementaSalud(15 * GeneralVars.nUpDamage);
				}
			}
		}else{
			// On a miss the beam is drawn at full length: 5 × 10 = 50 units, the same as the cast
			// distance.
			disT = 5;
		}
		Play (disT);
		impact.localPosition = new Vector3(0, 0, disT*10);
		
		moveT += 5*Time.deltaTime;
		// The offset scrolls 5 units per second. Scaling x by disT makes the texture repeat in
		// step with beam length.
		lightLR.material.SetTextureOffset("_MainTex", new Vector2(moveT, 0.75f));
		lightLR.material.SetTextureScale("_MainTex", new Vector2(disT, 0.25f));
		haloLR.material.SetTextureOffset("_MainTex", new Vector2(moveT, 0.5f));
		haloLR.material.SetTextureScale("_MainTex", new Vector2(disT, 0.25f));
	}
	
	void Play(float disT){
		// Positions 0 through 9 are written, so both LineRenderers are expected to hold ten
		// positions.
		lightLR.SetPosition(0, new Vector3(0, 0.15f, 0));
		haloLR.SetPosition(0, new Vector3(0, 0.15f, 0));
		for(int i=1; i<9; i++){
			// Inner points get random sideways and vertical jitter each frame. The ends stay
			// fixed, so the bolt flickers while staying anchored.
			lightLR.SetPosition(i, new Vector3(Random.Range(-1f, 1f), Random.Range(-0.85f, 1.15f), disT*i));
			haloLR.SetPosition(i, new Vector3(Random.Range(-1f, 1f), Random.Range(-0.85f, 1.15f), disT*i));
		}
		lightLR.SetPosition(9, new Vector3(0, 0, disT*10));
		haloLR.SetPosition(9, new Vector3(0, 0, disT*10));
	}
	
}
