/*
 * Keeps obj hidden except while this object's renderer is visible to a camera.
 */
using UnityEngine;

public class DeactivateRender : MonoBehaviour {

  public  GameObject obj;

	void Awake () {
        obj.SetActive(false);
	}
	
	void OnBecameVisible () {
        obj.SetActive(true);
	}

    void OnBecameInvisible()
    {
        obj.SetActive(false); 
    }
}
