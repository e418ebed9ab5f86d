using UnityEngine;

public class RandomForce : MonoBehaviour
{
    void OnEnable()
    {
        // Random.Range with int arguments never returns the upper bound, so each axis is -1, 0 or 1.
        Vector3 ImpulsoDir = new Vector3(Random.Range(-1, 2), Random.Range(-1, 2), Random.Range(-1, 2));
        GetComponent<Rigidbody>().AddForce(ImpulsoDir);
    }
}
