/*
 * Shows one of two random phrases, with a font size that grows with the stored "player2lv", then
 * slides the text to a fixed point.
 */
using UnityEngine;
using UnityEngine.UI;

public class SounanokaScript : MonoBehaviour {

    // Use this for initialization
    void Start () {
	    Text text = gameObject.GetComponent<Text>();
        string[] str = { "そーなのかー", "わはー" };
        // Random.Range(0, 2) gives 0 or 1.
        text.text = str[Random.Range(0, 2)];
        //フォントサイズ
        if (PlayerPrefs.GetInt("player2lv", 0) >= 100)
        {
            text.fontSize = 42;
        }
        if (PlayerPrefs.GetInt("player2lv", 0) >= 200)
        {
            text.fontSize = 56;
        }
        if (PlayerPrefs.GetInt("player2lv", 0) >= 300)
        {
            text.fontSize = 70;
        }
        if (PlayerPrefs.GetInt("player2lv", 0) >= 400)
        {
            text.fontSize = 100;
        }
        iTween.MoveTo(gameObject, iTween.Hash("x", 4.63f, "y", -0.55f, "time", 0.3f));
    }
}
