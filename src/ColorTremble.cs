/*
 * Randomizes the alpha of this object's Image between 0.25 and 0.75 every physics step, keeping
 * the color it started with.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorTremble : MonoBehaviour {
	private Image 	thisI;
	private Color	colorI ;

	void Awake(){
		thisI = GetComponent<Image> ();
		colorI = thisI.color;
	}

	void FixedUpdate () {
		float newA = Random.Range(0.25f, .75f);
		colorI.a = newA;
		thisI.color = colorI;
	}
}
