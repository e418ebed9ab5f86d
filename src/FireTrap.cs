/*
 * Cycles a flame every 8 seconds. It stays on for 4 seconds, emitting a particle each frame and
 * taking 0.5 health from a player inside on each physics step, then stays off for 4 seconds.
 */
using UnityEngine;
using System.Collections;

public class FireTrap : MonoBehaviour 
{
	public ParticleSystem particulas;
	private bool fire;
	private float nTime;
	private Vector3 pos;

	void Awake()
	{
		pos = transform.position;
	}

	void Update()
	{
		if (nTime < Time.time)
			StartCoroutine(Fire());

		if (fire) 
			particulas.Emit(1);
	}

	IEnumerator Fire()
	{
		// nTime is set before the wait, so Update starts only one coroutine per cycle.
		nTime = Time.time + 8;
		fire = true;
		UiAudioFx.audioFX.PlayFireOn(pos);
		UiAudioFx.audioFX.PlayFireLoop(4, pos);
		yield return new WaitForSeconds(4);
		UiAudioFx.audioFX.PlayFireOff(pos);
		fire = false;
	}

	void OnTriggerStay(Collider other)
	{
		if (fire && other.gameObject.tag == "Jugador")
			PlayerMovement.pj0.DecrementaSalud(0.5f);
	}
}
