/*
 * Only logs a fixed debug message when the component awakes.
 */
using UnityEngine;

public class VideoAds : MonoBehaviour
{

	 void Awake(){
		Debug.Log ("Volver a poner Anucios Unity");
	}
}
