/*
 * Drives the AOE button. Awake picks the sprite for the selected character, and AOElaunch starts
 * that character's attack on sf, then refills the button image over 50 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class PlayerAOE : MonoBehaviour
{

    public Sprite pomyAOE, jouAOE, galaAOE;
    public SmothFollow sf;
    Image aoeButton;
    float nTime;

    void Awake(){

        aoeButton = GetComponent<Image>();

        if(GeneralVars.nPersonaje == "POMY" ){
            aoeButton.sprite = pomyAOE;
        }else if (GeneralVars.nPersonaje == "JOU" ){ 
            aoeButton.sprite = jouAOE;
        }else if (GeneralVars.nPersonaje == "GALA" ){
            aoeButton.sprite = galaAOE;
        }
    }

    public void AOElaunch(){
        
       if(PlayerMovement.pj0 != null && nTime < Time.time){
            // The 50 s cooldown matches the refill loop: 50 steps of 0.02 per second take
            // fillAmount from 0 to 1.
            nTime = Time.time + 50f;
            StartCoroutine(Launch());
        }
    }

    IEnumerator Launch(){

        aoeButton.fillAmount = 0;

        if (GeneralVars.nPersonaje == "POMY" ){
           sf.StartCoroutine("LaunchPomy");
        }else if (GeneralVars.nPersonaje == "JOU" ){ 
            sf.StartCoroutine("LaunchJou");
        }else if (GeneralVars.nPersonaje == "GALA" ){
            sf.LaunchGala();
        }

        for(int i = 0; i < 50 ; i++){ 

            aoeButton.fillAmount += 0.02f;
            yield return new WaitForSeconds(1);    
        }

        // Forces exactly 1 in case the summed float steps fall just short.
        aoeButton.fillAmount = 1;   
    }
}
