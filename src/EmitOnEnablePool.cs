/*
 * Each time it is enabled, it emits one particle, waits a second, hands its transform back to pool
 * slot itemPool and deactivates.
 */
using UnityEngine;
using System.Collections;

public class EmitOnEnablePool : MonoBehaviour {

    public int itemPool;
    ParticleSystem Fire;
    Transform thisT;
    void Awake(){
        Fire = gameObject.GetComponent<ParticleSystem>();
        thisT = transform;
        gameObject.SetActive(false);
    }

	void OnEnable(){
		StartCoroutine(Play());
	}
		
	IEnumerator Play(){

        Fire.Emit(1); yield return new WaitForSeconds(1);
        UiPool.pool.AddObjPool(itemPool , thisT);
        gameObject.SetActive(false);
	}
}
