using UnityEngine;

public class FlamethrowerParticle : MonoBehaviour {
	
	private ParticleSystem Particulas;
	
	void Awake () {
		Particulas = GetComponent<ParticleSystem> ();
		gameObject.SetActive(false);
	}

	void Update () {
		Comprobar();
	}

	void Comprobar () {
		// Emits one particle every frame while active; the object starts inactive until something
		// enables it.
		Particulas.Emit(1);
	}
}
