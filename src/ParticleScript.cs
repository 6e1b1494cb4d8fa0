/*
 * Destroys its own GameObject three seconds after Start runs.
 */
using UnityEngine;
using System.Collections;

public class ParticleScript : MonoBehaviour {
	
	void Start () {
		StartCoroutine(des());
	}

	IEnumerator des(){
		yield return new WaitForSeconds(3);
		Destroy(gameObject);
	}
}
