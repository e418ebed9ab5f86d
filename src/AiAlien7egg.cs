/*
 * Turns an egg into its broken form and releases a random number of aliens around it.
 */
using UnityEngine;

public class AiAlien7egg : MonoBehaviour {

    public GameObject eggBreak;

    Transform thisT;

    void Awake ()
    {
        thisT = transform;
    }

	void Start () {
        eggBreak.SetActive (false);
    }
	
	public void OpenEgg () {
        eggBreak.SetActive (true);
        UiPool.pool.ActiveObjPool(20, thisT);

        // The integer Random.Range excludes its maximum, so 0 to 3 aliens spawn, each offset -2 to
        // 1 units in x and z.
        for (int count = Random.Range (0,4), i = 0; i < count; i++)
        {
            Instantiate (UiPool.pool.alien[9], new Vector3( thisT.position.x + Random.Range (-2,2), 0 , thisT.position.z + Random.Range (-2,2)), Quaternion.identity);
        }
        this.gameObject.SetActive (false);
    }
}
