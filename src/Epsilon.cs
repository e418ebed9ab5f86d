/*
 * Pet that heals the player by one point per second up to a cap, and follows the player at a
 * random offset using its NavMeshAgent.
 */
using UnityEngine;

public class Epsilon : MonoBehaviour {

  private NavMeshAgent navComponent;
  private float nTime;
  private float nTimeHealt;
  private Vector3 pos;

  // Use this for initialization

  void Awake() {

    navComponent = GetComponent<NavMeshAgent>();
    navComponent.stoppingDistance = 5f;

  }

  void FixedUpdate () {

    if(nTimeHealt<Time.time){
     nTimeHealt = Time.time + 1.0f;
      // The cap is nHealth*10+100, so nHealth 3 stops healing at 130.
      if(PlayerMovement.pj0.health<(((GeneralVars.nHealth * 10) + 100))){
        PlayerMovement.pj0.health++;
        UiBars.bars.SetHealth(PlayerMovement.pj0.health);
      }
    }

    if(nTime<Time.time){
     nTime = Time.time + 15.0f;
     pos = new Vector3(Random.Range(-7, 7), 0, Random.Range(-7,  7));
    }
    navComponent.SetDestination(PlayerMovement.pj0.thisT.position + pos);


  }

}
