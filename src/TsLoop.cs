/*
 * Cycles forever through x atlas frames on row y, one frame per physics step.
 */
using UnityEngine;

public class TsLoop : MonoBehaviour {
	public Vector2 dim;

	public int x;
	public int y;
	private Vector2[] offset;

	public Renderer thisR;
	/// <summary>
	/// Current frame; the loop in Awake declares its own local i, which leaves this at 0.
	/// </summary>
	private int i = 0;
	
	void Awake(){
		offset = new Vector2[x];
		
		Vector2 scale = new Vector2 (1f / dim.x, 1f / dim.y);
		for (int i = 0; i < x; i++) {
			offset[i] = new Vector2 (i * scale.x,
									 1f - scale.y - y * scale.y);
		
		}	
		
		thisR.material.SetTextureScale("_MainTex", scale);
	}
	
	void FixedUpdate () {
		thisR.material.SetTextureOffset("_MainTex", offset[i]);
		i++;
		if (i == x) {
			i = 0;
		}
	}
}
