using UnityEngine;

public class RandomForce : MonoBehaviour
{
    void OnEnable()
    {
        // Random.Range with int arguments never returns the upper bound, so each axis is -1 or 0.
        Vector3 ImpulsoDir = new Vector3(Random.Range(-1, 1), Random.Range(-1, 1), Random.Range(-1, 1));
        GetComponent<Rigidbody>().AddForce(ImpulsoDir);
    }
}
