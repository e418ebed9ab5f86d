/*
 * Scrolls the main texture by t_Anim × 0.01 units per second.
 */
using UnityEngine;

public class T_Scroll : MonoBehaviour {

	public 	Vector2 		t_Anim;
	private Vector2 		offset = Vector2.zero;
	private Renderer 		thisR;
	
	void Awake(){
		thisR = GetComponent<Renderer>();
	}

	void Update () {
		offset += (t_Anim * Time.deltaTime * 0.01f);
		// The offset keeps accumulating while the renderer is hidden; only the material write is
		// skipped.
		if (thisR.enabled){
			thisR.material.mainTextureOffset = offset;
		}
	}
}
