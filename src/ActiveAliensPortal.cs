/*
 * When an Oclusion-tagged collider enters, opens pooled portal effects where the aliens stood,
 * then after 1.5 seconds activates every alien, counts each toward the kill total and disables
 * itself.
 */
using UnityEngine;
using System.Collections;

public class ActiveAliensPortal : MonoBehaviour 
{
	public Transform[] aliens;
	private Vector3[] alienPos;

	void Awake()
	{
		// The spots are captured in Awake, so the portals open where each alien stood at load.
		alienPos = new Vector3[aliens.Length];
		for (int nI=0; nI<aliens.Length; nI++)
			alienPos[nI] = aliens[nI].position;
	} 

	void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.tag == "Oclusion")
			StartCoroutine(ActiveAlien());
	}

	IEnumerator ActiveAlien()
	{
		// The trigger goes off at once, so entering again during the wait opens no more portals.
		GetComponent<Collider>().enabled = false;
		//particula de inicio del portal
		UiMusic.music.PlayGame();
		UiAudioFx.audioFX.PlayAlienPortal();

		for (int nI=0; nI<aliens.Length; nI++)
		{
			// An alien with an empty name gets no portal, but it is still activated after the
			// wait.
			if (aliens[nI].name != string.Empty)
			{
				// alienPortalCount is a shared ring cursor: with 4 pooled portals, the fifth
				// portal reuses slot 0.
				UiPool.alienPortal[UiPool.alienPortalCount].position = alienPos[nI];
				UiPool.alienPortal[UiPool.alienPortalCount].gameObject.SetActive(true);
				UiPool.alienPortalCount++;
				if (UiPool.alienPortalCount >= UiPool.alienPortal.Length)
					UiPool.alienPortalCount = 0;
			}
		}

		yield return new WaitForSeconds(1.5f);
		for (int nI=0; nI<aliens.Length; nI++)
		{
			UiZona.aliensToKill++;
			aliens[nI].gameObject.SetActive(true);
		}

		gameObject.SetActive(false);
	}
}
