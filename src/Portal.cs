using UnityEngine;
using System.Collections;

/// <summary>
/// Portal effect kept in the pool: each time it is enabled it plays for 3 seconds and then turns
/// itself off.
/// </summary>
public class Portal : MonoBehaviour 
{
	void Awake()
	{
		gameObject.SetActive(false);
	}

	void OnEnable()
	{
		StartCoroutine(Play());
	}

	//play inicial del portal y desactiva el objeto
	IEnumerator Play()
	{
		yield return new WaitForSeconds(3f);
		gameObject.SetActive(false);
	}
}
