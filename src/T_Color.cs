/*
 * Copies the inspector color onto this renderer's material in Awake, then destroys the component.
 */
using UnityEngine;

public class T_Color : MonoBehaviour {
	public Color32 	color;
	
	void Awake () {
		Color newColor = color;
		GetComponent<Renderer>().material.color = newColor;
		Destroy(this); 
	}	
}
