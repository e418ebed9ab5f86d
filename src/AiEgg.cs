/*
 * When OpenEgg is called, shows the broken shell and places a pooled broken-egg effect. It then
 * releases 0 to 3 pooled aliens around the egg, each counted toward UiZona.aliensToKill, and
 * disables the egg object.
 */
using UnityEngine;

public class AiEgg : MonoBehaviour 
{
	public GameObject eggBreak;
	private Transform thisT;

	void Awake()
	{
		thisT = transform;
	}

	void Start() 
	{
		eggBreak.SetActive(false);
	}

	//huevo del alien8, al morir abre y salen marcianos
	public void OpenEgg()
	{
		//abre huevo
		eggBreak.SetActive(true);
		UiPool.eggBroken[UiPool.eggBrokenCount].position = thisT.position;
		UiPool.eggBroken[UiPool.eggBrokenCount].gameObject.SetActive(true);
		UiPool.eggBrokenCount++;
		if (UiPool.eggBrokenCount >= UiPool.eggBroken.Length)
			UiPool.eggBrokenCount = 0;
			//fin huevo
			
		//salen babosos	
		int nNum = Random.Range(0,4);
		// Integer Random.Range excludes its maximum, so nNum is 0 to 3. A pooled slot that is
		// already active spawns nothing and leaves the cursor in place.
		for (int nI=0; nI<nNum; nI++)
		{
			if (!UiPool.marciano6[UiPool.marciano6Count].gameObject.activeSelf)
			{
				// Integer offsets place each alien at x and z between -2 and 1, and y between 1
				// and 2 above the egg.
				UiPool.marciano6[UiPool.marciano6Count].position = new Vector3(thisT.position.x+Random.Range(-2,2), 
				                                                                thisT.position.y+Random.Range(1,3), 
				                                                                thisT.position.z+Random.Range(-2,2));
				UiZona.aliensToKill++;
				UiPool.marciano6[UiPool.marciano6Count].gameObject.SetActive(true);
				UiPool.marciano6Count++;
				if (UiPool.marciano6Count >= UiPool.marciano6.Length)
					UiPool.marciano6Count = 0;
			}
		}
		gameObject.SetActive(false);
	}
}
