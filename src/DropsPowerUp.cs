using UnityEngine;
using System.Collections;

public class DropsPowerUp : MonoBehaviour {
	
	public Renderer plane;
	private int num;
	private Transform thisT;
	public Sprite[] imageAdd = new Sprite[5];
	
	void Awake () {
		thisT = transform;
		gameObject.SetActive(false);
	}
	
	void OnEnable () {
		// Random.Range with int arguments excludes the upper bound, so num is 0 to 5.
		num = Random.Range(0,6);
		StartCoroutine(Play());
		Vector2 size = new Vector2(0.125f,0.125f);
		// Icons are eighth-size cells in the third row from the top: num 2 gives offset (0.25,
		// 0.625).
		Vector2 thisOffset = new Vector2(num*size.x,1-size.y-(2*size.y));
		plane.material.SetTextureOffset("_MainTex", thisOffset);
		plane.material.SetTextureScale("_MainTex", size);
	}
	
	void Update () {
		thisT.LookAt(new Vector3(thisT.position.x, SmothFollow.camT.thisT.position.y, SmothFollow.camT.thisT.position.z));
	}
	
	void OnTriggerEnter (Collider hit) {
		if(hit.gameObject.tag == "Oclusion"){
			UiAudioFx.audioFX.PlayDrop();
			GeneralVars.nAdd = num;
			UiBars.bars.ActiveDropButton(GeneralVars.nAdd);
			gameObject.SetActive(false);
		}
	}
	
	IEnumerator Play () {
		// Blinks through eight off/on cycles 0.1 s apart, about 1.6 s, before vanishing.
		yield return new WaitForSeconds(12);
		plane.enabled = false;
		yield return new WaitForSeconds(0.1f);
		plane.enabled = true;
		yield return new WaitForSeconds(0.1f);
		plane.enabled = false;
		yield return new WaitForSeconds(0.1f);
		plane.enabled = true;
		yield return new WaitForSeconds(0.1f);
		plane.enabled = false;
		yield return new WaitForSeconds(0.1f);
		plane.enabled = true;
		yield return new WaitForSeconds(0.1f);
		plane.enabled = false;
		yield return new WaitForSeconds(0.1f);
		plane.enabled = true;
		yield return new WaitForSeconds(0.1f);
		plane.enabled = false;
		yield return new WaitForSeconds(0.1f);
		plane.enabled = true;
		yield return new WaitForSeconds(0.1f);
		plane.enabled = false;
		yield return new WaitForSeconds(0.1f);
		plane.enabled = true;
		yield return new WaitForSeconds(0.1f);
		plane.enabled = false;
		yield return new WaitForSeconds(0.1f);
		plane.enabled = true;
		yield return new WaitForSeconds(0.1f);
		plane.enabled = false;
		yield return new WaitForSeconds(0.1f);
		plane.enabled = true;
		yield return new WaitForSeconds(0.1f);
		gameObject.SetActive(false);
	}
}
