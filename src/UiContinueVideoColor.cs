/*
 * Each time the object is enabled, this tints its button's normal color green when a rewarded
 * video ad is ready and red when one is not.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UiContinueVideoColor : MonoBehaviour {

	void OnEnable () {
        Button buttonColor = GetComponent<Button>();
        ColorBlock colorBlock = buttonColor.colors;

        if (Advertisement.IsReady("rewardedVideoZone")){
            Color32 colorButton = new Color32(135, 255, 0, 255);
            colorBlock.normalColor = colorButton;
        } else {
            Color32 colorButton = new Color32(255, 0, 0, 255);
            colorBlock.normalColor = colorButton;         

        }

        // ColorBlock is a struct copy, so the new color only applies once it is assigned back.
        buttonColor.colors = colorBlock;
	
	}
	

	
}
