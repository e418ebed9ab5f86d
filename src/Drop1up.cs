/*
 * A pickup that starts inactive. Once enabled, it swaps between the red and blue meshes every 0.2
 * s for 12 seconds, then blinks for 8 cycles and hides itself. A trigger hit from a collider
 * tagged Oclusion raises the life count, refreshes the lives bar, plays the drop sound and hides
 * it early.
 */
using UnityEngine;
using System.Collections;

public class Drop1up : MonoBehaviour
{

	public MeshFilter planeF;
	public Renderer plane;
	public Mesh red, blue;

	void Awake(){
		gameObject.SetActive(false);
	}

	void OnEnable(){
			StartCoroutine(Play());
	}

	void OnTriggerEnter(Collider hit){
			if(hit.gameObject.tag == "Oclusion"){

                PlayerMovement.pj0.add[5].SetActive(true);
                GeneralVars.nVidas++;
                UiBars.bars.SetLives();
                UiAudioFx.audioFX.PlayDrop();
                gameObject.SetActive(false);
            }			
	}

    IEnumerator Play(){

		float nTime = Time.time + 12f;

		while(nTime > Time.time ){
			planeF.mesh = red;
			yield return new WaitForSeconds(0.2f);
			planeF.mesh = blue;
			yield return new WaitForSeconds(0.2f);
		}

		// Each pass takes 0.4 s, so the blink phase lasts about 3.2 s.
		for(int i = 0; i < 8 ; i ++){
			plane.enabled = false;
			planeF.mesh = red;
			yield return new WaitForSeconds(0.1f);
			plane.enabled = true;
			yield return new WaitForSeconds(0.1f);
			plane.enabled = false;
			planeF.mesh = blue;
			yield return new WaitForSeconds(0.1f);
			plane.enabled = true;
			yield return new WaitForSeconds(0.1f);
		}

		gameObject.SetActive(false);
	}
}
