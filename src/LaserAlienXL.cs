using UnityEngine;
using System.Collections;

/// <summary>
/// Large version of the alien bolt: same speed, damage and 2 s lifetime, but it uses the XL spark
/// pool.
/// </summary>
public class LaserAlienXL : MonoBehaviour 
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
		thisT.Translate(Vector3.forward * Time.deltaTime * 50);
	}

	//si choca con el player le quita salud y activa salpicadura de sangre si choca con otra cosa activa chispazo
	void OnTriggerEnter(Collider other) 
	{
		// The player takes 5 damage and bleeds; anything else shows large cyan sparks. The bolt is
		// removed either way.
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
			UiPool.alienSparksCyanXL[UiPool.alienSparksCyanCountXL].position = thisT.position;
			UiPool.alienSparksCyanXL[UiPool.alienSparksCyanCountXL].gameObject.SetActive(true);
			UiPool.alienSparksCyanCountXL++;
			if (UiPool.alienSparksCyanCountXL >= UiPool.alienSparksCyanXL.Length)
				UiPool.alienSparksCyanCountXL = 0;
		}
		gameObject.SetActive(false);
	}
	
	//destruye despues de cierto tiempo
	IEnumerator Destroy()
	{
		// Removes the bolt after 2 seconds if it hit nothing.
		yield return new WaitForSeconds(2f);
		gameObject.SetActive(false);
	}
}
