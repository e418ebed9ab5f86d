/*
 * Camera-facing sprite-sheet burst. On each enable, Play turns toward SmothFollow.camT with a
 * random roll and steps through x frames of row y every 0.02 seconds, growing by scale each frame.
 * It then restores its size and deactivates. Awake precomputes the frame offsets and starts the
 * object hidden.
 */
using UnityEngine;
using System.Collections;

public class TsLookAt : MonoBehaviour {
	public Renderer thisR;
	public Vector2 dim;
	public int x;
	public int y;
	public float scale;
	private Vector2[] offset;
	private Transform thisT;
	
	void Awake(){
        thisT = transform;
        
		offset = new Vector2[x];
		
		Vector2 t_Scale = new Vector2 (1f / dim.x, 1f / dim.y);
		for (int i = 0; i < x; i++) {
			offset[i] = new Vector2 (i * t_Scale.x,
			1f - t_Scale.y - y * t_Scale.y);
		}	
		
		thisR.material.SetTextureScale("_MainTex", t_Scale);
		
		gameObject.SetActive(false);
	}
	
	void OnEnable () {
		StartCoroutine(this.Play());
	}
	
	IEnumerator Play () {
		Vector3 reset = thisT.localScale;
		thisT.LookAt( SmothFollow.camT.thisT.position);
		// A random roll around the facing axis varies each burst.
		thisT.rotation *= Quaternion.Euler(0,0, Random.Range(0f,360f));  
		
		for (int i = 0; i < x; i++) {	
			thisR.material.SetTextureOffset("_MainTex", offset[i]);
			
			thisT.localScale += new Vector3(scale,scale,scale);
			
			yield return new WaitForSeconds (0.02f); 
		}
		
		thisT.localScale = reset;
		yield return new WaitForSeconds (0); 
		gameObject.SetActive(false);
	}
}
