/*
 * Spins its object around its local up axis at 200 degrees per second, only while a renderer on it
 * is visible to a camera.
 */
using UnityEngine;

public class DropCoinDrop : MonoBehaviour {

	Transform thisT;
	
	void Awake () {
		thisT = transform;
	}

	void Update () {
		thisT.Rotate(Vector3.up*200*Time.deltaTime, Space.Self);
	}
	
	public void OnBecameVisible () {
		enabled = true;
	}
	
	public void OnBecameInvisible () {
		enabled = false;
	}
}
