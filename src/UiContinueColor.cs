/*
 * On each enable, colors the button green if any diamonds were collected this level or in total,
 * and red otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiContinueColor : MonoBehaviour {

	void OnEnable () {
		Button thisB = GetComponent<Button>();
		ColorBlock cb = thisB.colors;
		
		if (GeneralVars.nDiamonds > 0){
			cb.normalColor = new Color32(135, 255, 0, 255);
		}else{
			if (GeneralVars.nDiamondsTotal > 0){
				cb.normalColor = new Color32(135, 255, 0, 255);
			}else{
				cb.normalColor = new Color32(255, 0, 0, 255);
			}
		}
		thisB.colors = cb;
	}
}
