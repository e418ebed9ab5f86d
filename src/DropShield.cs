using UnityEngine;
using System.Collections;

public class DropShield : MonoBehaviour {

	public Renderer thisR;
	private int i = 0;
	private Vector2[] offset = new Vector2[8];

	void Awake () {
		Vector2 size=new Vector2(0.25f,0.25f);
		// Each frame is a quarter of the texture, and offsets count rows from the top: frame 5 is
		// column 1 of the second row, at offset (0.25, 0.5).
		offset[0] = new Vector2(0*size.x,1-size.y-(0*size.y));
		offset[1] = new Vector2(1*size.x,1-size.y-(0*size.y));
		offset[2] = new Vector2(2*size.x,1-size.y-(0*size.y));
		offset[3] = new Vector2(3*size.x,1-size.y-(0*size.y));
		offset[4] = new Vector2(0*size.x,1-size.y-(1*size.y));
		offset[5] = new Vector2(1*size.x,1-size.y-(1*size.y));
		offset[6] = new Vector2(2*size.x,1-size.y-(1*size.y));
		offset[7] = new Vector2(3*size.x,1-size.y-(1*size.y));
		
		thisR.material.SetTextureScale("_MainTex",size);
		thisR.material.SetTextureOffset("_MainTex",offset[0]);

		gameObject.SetActive(false);

	}

	void OnEnable () {
		GeneralVars.nAdd = -1;
		StartCoroutine(Play());
		UiAudioFx.audioFX.PlayShield();
		i=0;
	}
	
	IEnumerator Play () {
		GeneralVars.nPompa = true;
		yield return new WaitForSeconds(10);
		GeneralVars.nPompa = false;
		gameObject.SetActive(false);
	}

	void OnTriggerEnter (Collider other) {
		// The i==0 check ignores hits while a flash is already running, because i stays nonzero
		// until the sequence resets it to 0.
		if(i==0 && other.gameObject.tag == "AlienFire"){
			StartCoroutine(PlayShield());
		}
	}

	IEnumerator PlayShield () {
		UiAudioFx.audioFX.PlayShield();
		i++;
		thisR.material.SetTextureOffset("_MainTex",offset[i]);
		yield return new WaitForSeconds(0.025f);
		i++;
		thisR.material.SetTextureOffset("_MainTex",offset[i]);
		yield return new WaitForSeconds(0.025f);
		i++;
		thisR.material.SetTextureOffset("_MainTex",offset[i]);
		yield return new WaitForSeconds(0.025f);
		i++;
		thisR.material.SetTextureOffset("_MainTex",offset[i]);
		yield return new WaitForSeconds(0.025f);
		i++;
		thisR.material.SetTextureOffset("_MainTex",offset[i]);
		yield return new WaitForSeconds(0.025f);
		i++;
		thisR.material.SetTextureOffset("_MainTex",offset[i]);
		yield return new WaitForSeconds(0.025f);
		i++;
		thisR.material.SetTextureOffset("_MainTex",offset[i]);
		yield return new WaitForSeconds(0.025f);
		i=0;
		thisR.material.SetTextureOffset("_MainTex",offset[i]);
	}
}
