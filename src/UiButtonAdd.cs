/*
 * Uses the held add-on: slot 5 refills both weapon energies and clears nAdd, and any other slot
 * activates the player's matching add object.
 */
using UnityEngine;

public class UiButtonAdd : MonoBehaviour {

	public void Use () {
		if (GeneralVars.nAdd == 5){
			UiBars.bars.energy[0] = 100;
			UiBars.bars.energy[1] = 100;
			UiBars.bars.SetEnergy(0);
			UiAudioFx.audioFX.PlayReload();
			GeneralVars.nAdd = -1;
			
		}else{
			PlayerMovement.pj0.add[GeneralVars.nAdd].SetActive(true);
		}
	}
}
