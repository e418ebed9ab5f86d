/*
 * Tracks an alien's health and how its damage looks. Each activation resets Salud to Health plus
 * GeneralVars.nPantalla and restores the texture tile, glow and collider. DecrementaSalud flashes
 * a hit for 0.1 seconds. On the killing blow it runs the normal death (sound, kill counts, puddle,
 * then a drop and deactivation after 5 seconds), or, when egg is set, EggDead, which hands off to
 * AiEgg.OpenEgg.
 */
using UnityEngine;
using System.Collections;

public class AlienHealt : MonoBehaviour
{
	public Renderer floorR;
	public Renderer glowR;
	public float Health; 
	public float Salud; 
	private Transform thisT; //transform
	private Vector2[] offset = new Vector2[2];
	public bool egg;

	void Awake()
	{
		thisT = transform;
		Vector2 size = new Vector2(0.125f, 0.125f);
	
		// The floor texture is an 8x8 atlas of 0.125 tiles: offset[0] is (0.75, 0), shown while
		// alive, and offset[1] is (0.875, 0.875), shown on hits and death.
		offset[0] = new Vector2(6 * size.x, 1f - size.y - (7 * size.y));
		offset[1] = new Vector2(7 * size.x, 1f - size.y - (0 * size.y));

		floorR.material.SetTextureScale("_MainTex", size);
	}

	void OnEnable()
	{
		tag = "Enemigo";
		Salud = Health + GeneralVars.nPantalla;

		floorR.material.SetTextureOffset ("_MainTex", offset[0]);
		glowR.enabled = true;
		glowR.material.SetColor("_Color", new Color32(145, 255, 0, 60));
		GetComponent<Collider>().enabled = true;
	}

	public void DecrementaSalud(float damage)
	{
		// The comparison is strict, so damage equal to the remaining health kills: Salud 5 with
		// damage 5 takes the death branch. Once Salud is 0, later hits do nothing, so death runs
		// once.
		if (Salud > damage)
		{
			Salud -= damage;
			StartCoroutine(SetColor());
		}
		else if (Salud > 0)
		{
			tag = "Untagged";
			Salud = 0;
			if (!egg)
			{
				StartCoroutine(AlienDead());
			}
			else
			{
				EggDead();
			}
		}
	}

	IEnumerator AlienDead()
	{
		GetComponent<Collider>().enabled = false;
		UiAudioFx.audioFX.PlayAlienDead(thisT.position);
		floorR.material.SetTextureOffset ("_MainTex", offset[1]);
		glowR.material.SetColor("_Color", new Color32(170, 0, 0, 200));
		glowR.enabled = false;

		UiZona.aliensKilled++;
		GeneralVars.nAliensKilled++;
		yield return new WaitForSeconds(0.2f);

		// The puddle is dropped at floor height y=0, directly below the alien.
		UiPool.babasCharco[UiPool.babasCharcoCount].position = new Vector3(thisT.position.x,0,thisT.position.z);
		UiPool.babasCharco[UiPool.babasCharcoCount].gameObject.SetActive(true);
		UiPool.babasCharcoCount++;
		if (UiPool.babasCharcoCount >= UiPool.babasCharco.Length)
			UiPool.babasCharcoCount = 0;

		yield return new WaitForSeconds(5);
		UiPool.InstantiateDrop(thisT.position);
		gameObject.SetActive(false);
	}

	void EggDead()
	{
		UiAudioFx.audioFX.PlayAlienBabas(thisT.position);

		UiPool.babasCharco[UiPool.babasCharcoCount].position = new Vector3(thisT.position.x, 0, thisT.position.z);
		UiPool.babasCharco[UiPool.babasCharcoCount].gameObject.SetActive(true);
		UiPool.babasCharcoCount++;
		if (UiPool.babasCharcoCount >= UiPool.babasCharco.Length)
			UiPool.babasCharcoCount = 0;
		floorR.material.SetTextureOffset ("_MainTex", offset[0]);
		glowR.material.SetColor("_Color", new Color32(145, 255, 0, 60));

		gameObject.GetComponent<AiEgg>().OpenEgg();
	}

	IEnumerator SetColor()
	{
		floorR.material.SetTextureOffset ("_MainTex", offset[1]);
		glowR.material.SetColor("_Color", new Color32(170, 0, 0, 200));
		yield return new WaitForSeconds(0.1f);
		
		floorR.material.SetTextureOffset ("_MainTex", offset[0]);
		glowR.material.SetColor("_Color", new Color32(145, 255, 0, 60));
	}
}
