/*
 * Armed pet that follows the player at a random offset and fires pooled lasers at enemies or
 * destructible objects inside its trigger, at most once every half second. Update turns the head
 * toward the last target while that target is within 20 units, and otherwise back toward world
 * forward. Awake creates three lasers once, and they are reused in rotation.
 */
using UnityEngine;
using System.Collections;

public class Vega : MonoBehaviour {

  public Transform head;
  public GameObject fireflash;
  public Transform firePos;

  private Transform thisT;
  private Transform alien;
  private NavMeshAgent navComponent;
  private float nTime;
  private float nTimeFire;
  public AudioClip laseraudio;
  private int laserCount;
  private Vector3 pos;
  private Transform[] laser = new Transform[3];

  void Awake() {

    thisT = transform;
    navComponent = GetComponent<NavMeshAgent>();
    navComponent.stoppingDistance = 5f;

    for(int i=0; i<laser.Length;i++){
      GameObject g = Instantiate(Resources.Load("Pet/LaserVega"),new Vector3(0, 200, 0),Quaternion.identity) as GameObject;
      laser[i] = g.transform;
    }
  }

  void FixedUpdate () {

    if(nTime<Time.time){
     nTime = Time.time + 15.0f;
     // Integer Random.Range excludes its maximum, so each offset axis runs from -7 to 6.
     pos = new Vector3(Random.Range(-7, 7), 0, Random.Range(-7,  7));
    }
    navComponent.SetDestination(PlayerMovement.pj0.thisT.position + pos);


  }

  void OnTriggerStay(Collider other){

    if(other.gameObject.tag == "Enemigo" || other.gameObject.tag == "ObjDestroy"){
      if(nTimeFire<Time.time){
        nTimeFire = Time.time + 0.5F;

        alien = other.gameObject.GetComponent<Transform>();
        StartCoroutine(Fire());
      }

    }

  }

  void Update(){

    if(alien && Vector3.Distance(thisT.position,alien.position)<20){
       // Aims from a point 4 units up toward 0.5 above the target, so the head tilts downward.
       Vector3 targetPostition = new Vector3(alien.position.x, 0.5F ,alien.position.z) - new Vector3(thisT.position.x, 4, thisT.position.z) ;
       Quaternion qua =  Quaternion.LookRotation(targetPostition);
       head.rotation = Quaternion.Slerp( head.rotation, qua, Time.deltaTime * 10F);
     }else{
       Vector3 targetPostition = Vector3.forward;
       Quaternion qua =  Quaternion.LookRotation(targetPostition);
       head.rotation = Quaternion.Slerp( head.rotation, qua, Time.deltaTime * 10F);
     }
  }

  IEnumerator Fire(){

    yield return new WaitForSeconds(0);

    fireflash.SetActive(true);
    UiAudioFx.audioFX.audio2D.PlayOneShot(laseraudio);

    laser[laserCount].position = firePos.position;
    laser[laserCount].rotation = firePos.rotation;
    laser[laserCount].gameObject.SetActive(true);

    // Wraps after the third laser. At one shot per 0.5 s, each laser is reused every 1.5 s, which
    // is longer than its 1.25 s lifetime.
    laserCount++;
    if(laserCount>=laser.Length)
     laserCount = 0;
  }

}
