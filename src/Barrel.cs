/*
 * Starts inactive. Each activation plays the explosion sound and places a pooled explosion one
 * unit above where the barrel stood at load.
 */
using UnityEngine;

public class Barrel : MonoBehaviour 
{
	private Vector3 pos;

	void Awake()
	{
		pos =  new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
		gameObject.SetActive(false);
	}

	void OnEnable()
	{
		UiAudioFx.audioFX.PlayExplosion(pos);
		UiPool.explosion[UiPool.explosionCount].position = pos;
		UiPool.explosion[UiPool.explosionCount].gameObject.SetActive(true);
		UiPool.explosionCount++;
		if (UiPool.explosionCount >= UiPool.explosion.Length)
			UiPool.explosionCount = 0;			
	}
}
