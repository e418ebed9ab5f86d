/*
 * Opens the door while an Oclusion-tagged collider is inside and closes it when that collider
 * leaves.
 */
using UnityEngine;

public class Gate2H : MonoBehaviour
{
	public Animator anim;
	private Vector3 pos;
	private float nTime;
	private bool open;
	private bool status;

	void Awake()
	{
		pos = transform.position;
	}

	void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.tag == "Oclusion")
		{
			open = true;
		}
	}

	void OnTriggerExit(Collider hit)
	{
		if (hit.gameObject.tag == "Oclusion")
		{
			open = false;
		}
	}

	void Update()
	{
		// status is the state last animated. Changes apply at most every 1.5 seconds, so an exit
		// and return within that window plays nothing.
		if ((nTime < Time.time) && (status != open))
		{
			status = open;
			nTime = Time.time + 1.5f;
			anim.SetBool ("Open", open);
			UiAudioFx.audioFX.PlayDoor(pos);
		}
	}
}
