/*
 * Removes its own game object two seconds after it starts, using a coroutine.
 */
using UnityEngine;
using System.Collections;

public class EffectDeleteScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (deleteeff());
	}
	
	IEnumerator deleteeff(){
		yield return new WaitForSeconds(2);
		Destroy(gameObject);
	}
}
