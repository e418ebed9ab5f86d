using UnityEngine;

/// <summary>
/// Continuous alien beam whose visible length is trimmed to the first thing it hits, up to 50
/// units.
/// </summary>
public class BeamAlien : MonoBehaviour 
{
	public Transform impact;

	private Transform thisT; //transform
	private LineRenderer thisLR; //LineRenderer
	private Renderer thisR; //Renderer
	private float moveT;
	private float nTime;

	void Awake()
	{
		thisT = transform;
		thisR = GetComponent<Renderer>();
		thisLR = GetComponent<LineRenderer>();
		thisLR.SetPosition(1, new Vector3(0,0,0));
		gameObject.SetActive(false);
	}

	void FixedUpdate() 
	{
		Comprobar();
	}

	//lanza un raycast y comprueba que ha impactado con y que distancia hay entre el alien y el objetivo
	void Comprobar()
	{
		float nPos = 0;
		RaycastHit hit;
		if (Physics.SphereCast(thisT.position, 0.3f, thisT.forward, out hit, 50, UiZona.alienRayLM))
		{
			nPos = Vector3.Distance(thisT.position, hit.point);

			//si el player recibe impacto activa salpicadura de sangre
			if (nTime < Time.time)
			{
				// Damage ticks at most every 0.2 s, about 25 health per second while the player
				// stays in the beam.
				nTime = Time.time + 0.2f;
				if (hit.collider.tag == "Jugador")
				{
					PlayerMovement.pj0.DecrementaSalud(5);
					UiPool.blood[UiPool.bloodCount].position = hit.point;
					UiPool.blood[UiPool.bloodCount].gameObject.SetActive(true);
					UiPool.bloodCount++;
					if (UiPool.bloodCount >= UiPool.blood.Length)
						UiPool.bloodCount = 0;
				}
			}
		}
		else
		{	
			// A miss draws the beam at full range.
			nPos = 50;
		}
		
		moveT += 10 * Time.deltaTime;
		thisLR.SetPosition(1, new Vector3(0,0,nPos));
		impact.localPosition = new Vector3(0, 0.08f, nPos);
		thisR.material.SetTextureOffset("_MainTex",new Vector2(moveT,0));
		// Texture tiling grows with beam length (one repeat per 5 units), so a longer beam is not
		// stretched; the rising offset scrolls it.
		thisR.material.SetTextureScale("_MainTex",new Vector2(nPos/5,0.5f));
	}
}
