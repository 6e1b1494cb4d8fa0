/*
 * Shows the stored experience total and the "nakama" count as UI text, setting the total to 100
 * when it is absent or "0".
 */
using UnityEngine;
using UnityEngine.UI;

public class EXPScript : MonoBehaviour {

	private Text expSumText;
	private Text nakamaText;

	// Use this for initialization
	void Start () {

		// A missing key and a stored "0" both read as "0", so either gets the starting value.
		if (PlayerPrefs.GetString ("expSum", "0") == "0") {
			PlayerPrefs.SetString ("expSum", "100");
		}

		expSumText = GameObject.Find("exp").GetComponent<Text>();
		nakamaText = GameObject.Find("nakama").GetComponent<Text>();

		// Set once in Start, so changes to the count show only after the scene reloads.
		nakamaText.text = "仲間　"+PlayerPrefs.GetInt ("nakama", 0)+"/10";
	}
	
	// Update is called once per frame
	void Update () {

		//EXP
		expSumText.text = "経験値　"+double.Parse(PlayerPrefs.GetString("expSum", "0")).ToString("#,0")+"EXP";

	}
	void OnApplicationQuit () {
		PlayerPrefs.Save();
	}
}
