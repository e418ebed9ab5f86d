/*
 * Pooled laser projectile that creates its own impact flash and starts inactive. Once enabled, it
 * moves forward at 50 units per second until it hits something or 1.25 seconds pass. On a hit it
 * damages enemies and destructible objects, showing blood for enemies and a flash otherwise.
 */
using UnityEngine;
using System.Collections;

public class LaserVega : MonoBehaviour {

  private Transform thisT;
  private Transform flash;

  void Awake(){

    thisT = transform;

    GameObject g = Instantiate(Resources.Load("Pet/FlashVega"),new Vector3(0, 200, 0),Quaternion.identity) as GameObject;
    flash = g.transform;

    // Starts inactive so Vega can enable it only when it fires.
    gameObject.SetActive(false);

  }

  void OnEnable(){
    StartCoroutine(Destroy());
  }

  void Update(){

    thisT.Translate(Vector3.forward * Time.deltaTime *50,Space.Self);

  }

  IEnumerator Destroy(){

    yield return new WaitForSeconds(1.25F);
    gameObject.SetActive(false);
  }

  void OnTriggerEnter(Collider other){

    GameObject objHit = other.gameObject;


    if(objHit.tag == "Enemigo"){
      objHit.GetComponent<AlienHealt>().DecrementaSalud(0.5F);
     //Blood Splesh
     UiPool.alienBlood[UiPool.alienBloodCount].position = thisT.position;
     UiPool.alienBlood[UiPool.alienBloodCount].gameObject.SetActive(true);
     // Advances the shared blood pool index and wraps it to 0, so the oldest splash is reused.
     UiPool.alienBloodCount++;
      if(UiPool.alienBloodCount>= UiPool.alienBlood.Length)
      UiPool.alienBloodCount = 0;

    }else{

          UiAudioFx.audioFX.PlayLaserImpact(thisT.position);
      flash.position = thisT.position;
      flash.gameObject.SetActive(true);
    }

    if(objHit.tag == "ObjDestroy"){

      objHit.GetComponent<ObjDestroy>().DecrementaSalud(0.5F);

    }
    gameObject.SetActive(false);
  }

}
