/*
 * On entry by an Oclusion-tagged collider, activates every listed alien, counts each toward
 * UiZona.aliensToKill, then disables itself.
 */
using UnityEngine;

public class ActiveAliens : MonoBehaviour
{
	public GameObject[] aliens;

	void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.tag == "Oclusion")
		{
			UiMusic.music.PlayGame();

			for (int i=0; i<aliens.Length; i++)
			{
				aliens[i].SetActive(true);
				UiZona.aliensToKill++;
			}
			
			gameObject.SetActive(false);
		}
	}
}
