/*
 * Starts inactive; when enabled, plays an explosion sound at its spot and shows exp.
 */
using UnityEngine;

public class BarrelPoison : MonoBehaviour
{
	public GameObject exp;
	private Vector3 pos;

	void Awake()
	{
		gameObject.SetActive(false);
		pos = transform.position;
	}

	void OnEnable()
	{
		UiAudioFx.audioFX.PlayExplosion(pos);
		exp.SetActive(true);
	}
}
