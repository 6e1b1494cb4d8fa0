/*
 * Scales this object by the stored player1lv, then moves it with iTween to x 4.63, y 0.05 over 0.3
 * seconds.
 */
using UnityEngine;

public class KnifeScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The checks run in ascending order, so the last matching threshold wins; for example,
		// level 250 ends at 0.15. Below 100, the object's existing scale stays.
		if (PlayerPrefs.GetInt("player1lv",0) >= 100) {
			gameObject.transform.localScale = new Vector2(0.1f,0.1f);
		}
		if (PlayerPrefs.GetInt("player1lv",0) >= 200) {
			gameObject.transform.localScale = new Vector2(0.15f,0.15f);
		}
		if (PlayerPrefs.GetInt("player1lv",0) >= 300) {
			gameObject.transform.localScale = new Vector2(0.2f,0.2f);
		}
		if (PlayerPrefs.GetInt("player1lv",0) >= 400) {
			gameObject.transform.localScale = new Vector2(0.3f,0.3f);
		}
		if (PlayerPrefs.GetInt("player1lv",0) >= 500) {
			gameObject.transform.localScale = new Vector2(0.4f,0.4f);
		}

		iTween.MoveTo(gameObject,iTween.Hash("x",4.63f,"y",0.05f,"time",0.3f));
	}
}
