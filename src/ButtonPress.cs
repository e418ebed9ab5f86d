/*
 * From pointer down to pointer up, each physics step raises the static wFire event, so every
 * weapon subscribed to it gets a fire request.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonPress : MonoBehaviour , IPointerDownHandler, IPointerUpHandler{
	public 		delegate void weaponFire();
	public static event weaponFire wFire;
	private		bool			active;

	public void OnEnable () {
		active = false;
	}

	public void OnPointerDown(PointerEventData eventData){
		active = true;
	}
	
	public void OnPointerUp(PointerEventData eventData){
		active = false;
	}

	void FixedUpdate () {
		if (active && wFire != null){
			wFire();
		}
	}
}
