/*
 * Crops this renderer's texture to one atlas cell, then removes itself.
 */
using UnityEngine;

public class T_Distributor : MonoBehaviour {
	public	int 			amountX = 1;
	public	int 			amountY = 1;
	public	int   		posX = 1;
	public	int   		posY = 1;

	void Awake () {
		Vector2 t_NewScale = new Vector2 (1f / amountX , 1f / amountY);
		// Rows count down from the top: with amountY 4 and posY 1, y = 1 - 0.25 - 0.25 = 0.5.
		Vector2 t_newOffset = new Vector2 (posX * t_NewScale.x , 1f - t_NewScale.y -posY * t_NewScale.y);
		
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", t_newOffset);
		GetComponent<Renderer>().material.SetTextureScale("_MainTex", t_NewScale);
		
		Destroy(this);
	}
}
