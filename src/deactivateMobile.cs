/*
 * Turns its GameObject off whenever it is enabled, so it stays inactive.
 */
using UnityEngine;

public class deactivateMobile : MonoBehaviour
{


    void OnEnable(){


		gameObject.SetActive(false);
	
	}


}
