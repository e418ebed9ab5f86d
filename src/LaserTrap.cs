/*
 * Moves a laser beam up and down between heights 0 and 5 at 5 units per second, jittering its
 * texture each frame. It takes 5 health from the player on contact. Visibility switches the script
 * on and off, so it moves only while seen.
 */
using UnityEngine;

public class LaserTrap : MonoBehaviour 
{
	private Transform thisT;
	private Renderer thisR; 
	private float vel = 5;
	private Vector2 offset = new Vector2(0,0);

	void Awake()
	{
		thisT = transform;
		thisR = GetComponent<Renderer>();
		offset.y=0.5f;
		thisR.material.mainTextureScale = new Vector2(1, 0.5f);
		vel = 5;
	}

	void Update()
	{
		offset.y=0.5f;
		// A random x offset each frame, on a (1, 0.5) scale, makes the beam texture flicker.
		offset.x = Random.Range(0f, 1f);
		thisR.material.mainTextureScale = new Vector2(1, 0.5f);

		if (thisR.enabled) 
			thisR.material.mainTextureOffset = offset;

		if (thisT.position.y>5)
			vel = -5;
		if ( thisT.position.y<0)
			vel = 5;

		thisT.Translate(Vector3.up*Time.deltaTime*vel);
	}

	//choque con el player le quita salud
	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.tag == "Jugador")
		{
			PlayerMovement.pj0.DecrementaSalud(5);
			UiAudioFx.audioFX.PlayLaserTrap();
			// Blood is placed at the player's x, but at the beam's height and z.
			UiPool.blood[UiPool.bloodCount].position = new Vector3(PlayerMovement.pj0.thisT.position.x, 
			                                                       thisT.position.y, 
			                                                       thisT.position.z);
			UiPool.blood[UiPool.bloodCount].gameObject.SetActive(true);
			UiPool.bloodCount++;
			if (UiPool.bloodCount >= UiPool.blood.Length)
				UiPool.bloodCount = 0;
		}
	}

	void OnBecameVisible() 
	{
		enabled = true;
	}

	void OnBecameInvisible() 
	{
		enabled = false;
	}
}
