using UnityEngine;
using System.Collections;

/// <summary>
/// Pooled alien bolt that flies forward at 50 units/s, hits once, and disappears after 2 s.
/// </summary>
public class LaserAlien : MonoBehaviour 
{
	private Transform thisT; //objeto

	void Awake()
	{
		thisT = gameObject.transform;
		gameObject.SetActive(false);
	}
	
	void OnEnable()
	{
		StartCoroutine(Destroy());
	}

	//mueve el proyectil
	void Update() 
	{
		// Moves by transform rather than physics, so at low frame rates it can jump past thin
		// colliders.
		thisT.Translate(Vector3.forward * Time.deltaTime * 50);
	}

	//si choca con el player le quita salud y activa salpicadura de sangre si choca con otra cosa activa chispazo
	void OnTriggerEnter(Collider other) 
	{
		// Any trigger hit ends the bolt: the player takes 5 damage and bleeds, anything else shows
		// cyan sparks.
		if (other.gameObject.tag == "Jugador")
		{
			PlayerMovement.pj0.DecrementaSalud(5);
			UiPool.blood[UiPool.bloodCount].position = thisT.position;
			UiPool.blood[UiPool.bloodCount].gameObject.SetActive(true);
			UiPool.bloodCount++;
			if (UiPool.bloodCount >= UiPool.blood.Length)
				UiPool.bloodCount = 0;
		}
		else
		{
			UiPool.alienSparksCyan[UiPool.alienSparksCyanCount].position = thisT.position;
			UiPool.alienSparksCyan[UiPool.alienSparksCyanCount].gameObject.SetActive(true);
			UiPool.alienSparksCyanCount++;
			if (UiPool.alienSparksCyanCount >= UiPool.alienSparksCyan.Length)
				UiPool.alienSparksCyanCount = 0;
		}
		gameObject.SetActive(false);
	}

	//destruye despues de cierto tiempo
	IEnumerator Destroy()
	{
		// Removes the bolt if it hit nothing; the coroutine stops if the object is disabled
		// earlier.
		yield return new WaitForSeconds(2f);
		gameObject.SetActive(false);
	}
}
