/*
 * One-shot sprite-sheet effect that also grows. Awake precomputes index frame offsets on atlas row
 * line and hides the object. Each enable runs Play, which shows a new frame every 0.02 seconds and
 * adds scale on each frame. It then restores the starting scale and deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class T_SurikenScale : MonoBehaviour {
	public Vector2 	dim;
	public int 		line;
	public int 		index;
	public float    scale = 0.1f;
	public Renderer thisR;

	private Vector2[]		offset;   
    private Transform		thisT;
	
	void Awake () {
        thisT = transform;
        
		offset = new Vector2[index];
		
		Vector2 t_Scale = new Vector2 (1f / dim.x, 1f / dim.y);
		for (int i = 0; i < index; i++) {
			offset[i] = new Vector2 (i * t_Scale.x, 1f - t_Scale.y - line * t_Scale.y);
		}	
		
		thisR.material.SetTextureScale("_MainTex", t_Scale);
	
		gameObject.SetActive(false);
	}

	void OnEnable () {		
		StartCoroutine(this.Play());
	}

	IEnumerator Play () {
        // Restored after the loop so that repeated plays start from the same size.
        Vector3 reset = thisT.localScale;
		for (int i = 0; i < index; i++) {	
			thisR.material.SetTextureOffset("_MainTex", offset[i]);

            thisT.localScale += new Vector3(scale,scale,scale);
        
            yield return new WaitForSeconds (0.02f); 
		}

        thisT.localScale = reset;
		yield return new WaitForSeconds (0); 
      	gameObject.SetActive(false);
	}
}	
