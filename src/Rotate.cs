/*
 * Spins by Dir times Speed degrees per second; (0,1,0) at 90 gives a quarter turn per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

   public float Speed;
  public  Vector3 Dir;
  Transform thisT;

    void Awake()
    {
        thisT = transform;
    }

    void Update()
    {
        thisT.Rotate(Dir * Speed * Time.deltaTime);
    }
}
