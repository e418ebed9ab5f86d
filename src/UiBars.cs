/*
 * Level HUD, reachable through the static bars. Awake picks the fire button or the joystick from
 * GeneralVars.nAiming, resets the level's coins and diamonds, fills the texts and hands levelTime
 * to UiZona. FixedUpdate regenerates both weapon energies and counts the level clock down. Weapons
 * read energy by PlayerMovement.pj0.weapon and spend it through SetEnergy; WeaponChange toggles
 * that index and raises wChange.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UiBars : MonoBehaviour {
    public 		static		UiBars 				bars;
	public		delegate	void 	weaponChange ();
    public		static		event		weaponChange 		wChange;

    public		float     	levelTime;
    public		Text		lives;
    public		Text		coins;
	public 		Text		cristals;
	public 		Text		time;
    public 		Slider    	health;
    public 		Slider    	munition;
    public 		Image     	imageBar;
    public 		Button    	changeButton;
    public		Image     	spriteAdd;
	public		bool		fire = false;
	public		Image		fireJoysticImage;
	public 		GameObject	joystick;
	public 		Image		fireButtonImage;
	public 		Image		munitionIcon;
    public		Sprite[]	fireButton = new Sprite[2];          
    public		Sprite[]	munitionImages = new Sprite[2];
    public		Color[]		colorBar = new Color[2];	
    public		Sprite[]	imageAdd = new Sprite[6];
    /// <summary>
    /// Energy per weapon slot 0 and 1, filled to 100 in Awake.
    /// </summary>
    public		float[]     energy = new float[2];   
   
    private		float 		nTime1;
    private		float 		nTime2;

	void Awake () {	
		if (GeneralVars.nAiming == 1){
			fireButtonImage.gameObject.SetActive(true);
			joystick.SetActive(false);
		}else{
			fireButtonImage.gameObject.SetActive(false);
			joystick.SetActive(true);
		}
		
		GeneralVars.nCoins = 0;
		GeneralVars.nDiamonds = 0;
		bars = this;
		lives.text = GeneralVars.nVidas.ToString();
		coins.text = GeneralVars.nCoins.ToString();
		cristals.text = GeneralVars.nDiamonds.ToString();

		UiZona.timeStart = levelTime;
		time.color = Color.white;
		time.text = levelTime.ToString();

		// An empty nWeapon1 disables the change button.
		if (GeneralVars.nWeapon1 == string.Empty){
			changeButton.interactable = false;
		}
		
		// nAdd -1 means no add-on; any other value shows its sprite.
		if (GeneralVars.nAdd == -1){
			spriteAdd.gameObject.SetActive(false);
		}else{
			ActiveDropButton(GeneralVars.nAdd);
		}
	
		energy[0] = 100;
		energy[1] = 100; 
    }
	
	void Start () {
		health.value = 1;
		munition.value = 100;
	}

	public void SetHealth (float num){
		// Normalizes by the maximum health nHealth * 10 + 100: nHealth 2 and num 60 give 60 / 120
		// = 0.5.
		health.value = num / (GeneralVars.nHealth * 10 + 100) ; 
	}
	
	public void SetEnergy (float num){
		// Subtracts from the current weapon only and mirrors the result on the slider;
		// SetEnergy(0) just refreshes the slider.
		energy[PlayerMovement.pj0.weapon] -= num;
		munition.value = energy[PlayerMovement.pj0.weapon]; 
	}

	public void SetLives() {
		lives.text = GeneralVars.nVidas.ToString();
	}

	public void SetCoins() {
		coins.text = GeneralVars.nCoins.ToString();
	}
	
	public void SetDiamonds() {
		cristals.text = GeneralVars.nDiamonds.ToString();
	}
	
	void FixedUpdate () {
		// Every 0.1 seconds, each slot below 100 gains 0.5, about 5 per second. A slot at 99.9
		// ends at 100.4, so energy can settle slightly above 100.
		if (nTime1 < Time.time){
			nTime1 = Time.time + 0.1f;
		
			if (energy[0] < 100){
				energy[0] += 0.5f;
			}
			if (energy[1] < 100){
				energy[1] += 0.5f;
			}   

			SetEnergy(0);
		}

		if (nTime2 < Time.time){
			nTime2 = Time.time + 1;
			
			// Counts down once per second and keeps going past zero, turning the text red once it
			// is negative.
			levelTime --;
			
			if (levelTime < 0){
				time.color = Color.red;
			}
			
			time.text = levelTime.ToString();
		}
	}
	
	/// <summary>
	/// Shows the slot 0 icons and bar color without changing the weapon index.
	/// </summary>
	public void SelectWeapon () {
		if (GeneralVars.nAiming == 1){
			fireButtonImage.sprite = fireButton[0];
		}else{
			fireJoysticImage.sprite = fireButton[0];
		}
		munitionIcon.sprite = munitionImages[0];
		imageBar.color = colorBar [0];
	}
	
	public void WeaponChange () { 
		if (PlayerMovement.pj0.health > 0){
			UiAudioFx.audioFX.PlayReload();
			
			// Toggles between slots 0 and 1; the icons and bar color then follow the new index.
			if (PlayerMovement.pj0.weapon == 0) {
				PlayerMovement.pj0.weapon = 1;
			}else{
				PlayerMovement.pj0.weapon = 0;
			}
			if (GeneralVars.nAiming == 1){
				fireButtonImage.sprite = fireButton[PlayerMovement.pj0.weapon];
			}else{
				fireJoysticImage.sprite = fireButton[PlayerMovement.pj0.weapon];
			}
			munitionIcon.sprite = munitionImages[PlayerMovement.pj0.weapon];
			imageBar.color = colorBar [PlayerMovement.pj0.weapon];
			if (wChange != null){
				wChange();
			}
		}
	}

	/// <summary>
	/// Holds fire true for 0.1 seconds. Overlapping calls each start a timer, and the first one to
	/// expire clears it.
	/// </summary>
	public void Fire () { 
		fire = true;
		StartCoroutine(FireOff());
	}

	IEnumerator FireOff () {
		yield return new WaitForSeconds(0.1f);
		fire = false;
	}
	
	public void ActiveDropButton (int num) { 
		spriteAdd.gameObject.SetActive(true);
		spriteAdd.sprite = imageAdd[num];
	}	
}
