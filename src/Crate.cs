/*
 * Starts inactive; when enabled, plays the crate sound and spawns a drop.
 */
using UnityEngine;

public class Crate : MonoBehaviour
{
	private Vector3 pos;

	void Awake()
	{
		pos = transform.position;
		gameObject.SetActive(false);
	}

	void OnEnable()
	{
		UiAudioFx.audioFX.PlayCrate(pos);
		UiPool.InstantiateDrop(pos);
	}
}
