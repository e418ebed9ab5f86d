/*
 * On entry by an Oclusion-tagged collider, sends End to the MenuScript-tagged object once, then
 * disables its trigger.
 */
using UnityEngine;

public class LevelEnd : MonoBehaviour 
{
	void Start()
	{
		gameObject.GetComponent<Collider>().enabled = true;
	}

	//se ha acabado el nivel
	void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.tag == "Oclusion")
		{
			GameObject go = GameObject.FindGameObjectWithTag("MenuScript");
			go.SendMessage("End");
			gameObject.GetComponent<Collider>().enabled = false;
		}
	}
}
