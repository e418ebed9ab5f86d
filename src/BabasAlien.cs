/*
 * A pooled slime projectile. Each activation zeroes its velocity and pushes it forward and
 * slightly upward. Hitting an Untagged collider stops it, drops a pooled puddle on the floor
 * beneath it and hides it after 0.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class BabasAlien : MonoBehaviour 
{
	private Transform thisT; //transforn
	private Rigidbody thisRB; //rigidbody

	void Awake()
	{
		thisT = transform;
		thisRB = GetComponent<Rigidbody>();
		// It starts inactive, so it waits in the pool until a shooter enables it.
		gameObject.SetActive(false);
	}

	void OnEnable()
	{
		thisRB.velocity = new Vector3(0,0,0);
		thisRB.AddRelativeForce(0,100,1000);
		StartCoroutine(Destroy2());
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Untagged")
		{
			thisRB.velocity = new Vector3(0,0,0);
			UiPool.babasCharco[UiPool.babasCharcoCount].position = new Vector3(thisT.position.x,0,thisT.position.z);
			UiPool.babasCharco[UiPool.babasCharcoCount].gameObject.SetActive(true);
			UiPool.babasCharcoCount++;
			if (UiPool.babasCharcoCount >= UiPool.babasCharco.Length)
				UiPool.babasCharcoCount = 0;
			StartCoroutine(Destroy1());
		}
	}

	IEnumerator Destroy1()
	{
		yield return new WaitForSeconds(0.5f);
		gameObject.SetActive(false);
	}
	
	IEnumerator Destroy2()
	{
		yield return new WaitForSeconds(2f);
	}
}
