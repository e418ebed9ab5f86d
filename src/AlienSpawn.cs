/*
 * When an Oclusion-tagged collider enters, turns its own trigger off for 20 seconds, then back on.
 */
using UnityEngine;
using System.Collections;

public class AlienSpawn : MonoBehaviour 
{
	void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.tag == "Oclusion")
			StartCoroutine(Sleep());
	}

	IEnumerator Sleep()
	{
		GetComponent<Collider>().enabled = false;
		yield return new WaitForSeconds(20);
		GetComponent<Collider>().enabled = true;
	}
}
