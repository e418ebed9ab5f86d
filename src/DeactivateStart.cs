/*
 * Hides its GameObject in Start, after the Awake of every scene object has run.
 */
using UnityEngine;

public class DeactivateStart : MonoBehaviour {

	void Start () {
        gameObject.SetActive(false);
	}
}
