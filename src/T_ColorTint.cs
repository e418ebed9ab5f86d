/*
 * Writes three layer colors into the material at slot num of this renderer, then destroys the
 * component so it costs nothing afterwards.
 */
using UnityEngine;

public class T_ColorTint : MonoBehaviour {
	public int num;
	public Color colorA;
	public Color colorB;
	public Color colorC;

	void Awake () {
		GetComponent<Renderer>().materials[num].SetColor("_bLayerColorA", colorA);
		GetComponent<Renderer>().materials[num].SetColor("_bLayerColorB", colorB);
		GetComponent<Renderer>().materials[num].SetColor("_bLayerColorC", colorC);

		Destroy(this);
	}
}
