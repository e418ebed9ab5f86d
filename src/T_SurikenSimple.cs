/*
 * Each time the object is enabled, plays index frames from row line of a texture atlas, 0.02
 * seconds apart, then hides it. Awake precomputes the frames and starts the object hidden.
 */
using UnityEngine;
using System.Collections;

public class T_SurikenSimple : MonoBehaviour {
	public Vector2 dim;
	public int line;
	public int index;
	private Vector2[] offset;
	private Renderer thisR;
	void Awake(){
		offset = new Vector2[index];
		thisR = GetComponent<Renderer>();
		
		Vector2 scale = new Vector2 (1f / dim.x, 1f / dim.y);
		for (int i = 0; i < index; i++) {
			offset[i] = new Vector2 (i *scale.x,
									 1f - scale.y - line * scale.y);
		}	
		
		thisR.material.SetTextureScale("_MainTex", scale);
	
		gameObject.SetActive(false);
	}
	
	void OnEnable () {
		StartCoroutine(this.Play());
	}
	
	IEnumerator Play () {
		for (int i = 0; i < index; i++) {	
			thisR.material.SetTextureOffset("_MainTex", offset[i]);
			
			yield return new WaitForSeconds (0.02f); 
		}
		
		yield return new WaitForSeconds (0.02f); 
		gameObject.SetActive(false);
	}
}	
