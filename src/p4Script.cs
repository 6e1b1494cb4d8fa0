/*
 * Runs one ally's automatic attacks against a boss gauge. Start reads the ally's saved damage and
 * level, and hides the ally if the level is 0 or CommonScript.p4questFlg is set; otherwise it
 * starts the attack coroutine at once. Each pass of the coroutine dashes the ally to a fixed
 * point, lowers the boss slider by a randomized hit and adds experience to a saved total. It then
 * shows a floating number whose alpha ValueChange fades, and snaps the ally home.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class p4Script : MonoBehaviour
{
    public GameObject effect;
    public Slider bossSlider;
    public Transform areaTopLeft;
    public Transform areaBottomRight;
    public Font font;
    public GameObject canvasObject;
    /// <summary>
    /// Fixed world point the ally dashes to on each attack; the home position is kept separately in
    /// player4def.
    /// </summary>
    private Vector2 tekiPosition;
    private Vector2 player4def;
    private double playerDamage;
    private Text damageText;
    private Outline damageOutline;
    /// <summary>
    /// Set once an attack loop is running, so Update stops polling and never starts a second loop.
    /// </summary>
    private bool saikiFlg;
    /// <summary>
    /// Starting at -1 means the first Update increment gives 0, so polling starts the loop on that
    /// first frame, then checks again every 60 frames.
    /// </summary>
    private int checkCounter = -1;

    private void Start() {
        player4def = gameObject.transform.position;
        tekiPosition = new Vector2(4.03f, 1f);
        playerDamage = double.Parse(PlayerPrefs.GetString("player4damage", "0"));
        if (PlayerPrefs.GetInt("player4lv", 0) == 0 || CommonScript.p4questFlg) {
            gameObject.SetActive(false);
        } else {
            saikiFlg = true;
            StartCoroutine(playerAttack());
        }
    }

    private void Update() {
        if (!saikiFlg) {
            checkCounter++;
            checkCounter %= 60;
            if (checkCounter == 0 && gameObject.activeSelf) {
                StartCoroutine(playerAttack());
                saikiFlg = true;
            }
        }
    }

    private System.Collections.IEnumerator playerAttack() {
        // Checked only between whole attacks, and the loop ends only when the slider reads exactly
        // 0.
        while (bossSlider.value != 0f) {
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 1.5f));
            iTween.MoveTo(gameObject, iTween.Hash("x", tekiPosition.x, "y", tekiPosition.y, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));
            yield return new WaitForSeconds(0.5f);
            Instantiate(effect);
            // The hit is uniform within ±20% of the saved damage; for example, 100 gives a value
            // between 80 and 120.
            double player4AttackDamage = UnityEngine.Random.Range((float) playerDamage * 0.8f, (float) playerDamage * 1.2f);
            bossSlider.value -= (float) player4AttackDamage;
            // Adds a twentieth of the hit to expSum and rounds to a whole number on save; a hit of
            // 9 adds 0.45, so "50" stays "50".
            PlayerPrefs.SetString("expSum", (double.Parse(PlayerPrefs.GetString("expSum", "0")) + player4AttackDamage / 20.0).ToString("0"));
            if (PlayerPrefs.GetInt("bgmStop", 0) == 0) {
                audio.PlayOneShot(audio.clip);
            }
            GameObject damage1TextObject = new GameObject();
            damage1TextObject.AddComponent<Text>();
            damage1TextObject.AddComponent<Outline>();
            // The text is parented without keeping its world position, then placed at a random
            // point between the two area corners, using the bottom-right corner's z.
            damage1TextObject.transform.SetParent(canvasObject.transform, false);
            damage1TextObject.transform.position = new Vector3(UnityEngine.Random.Range(areaTopLeft.position.x, areaBottomRight.position.x), UnityEngine.Random.Range(areaBottomRight.position.y, areaTopLeft.position.y), areaBottomRight.position.z);
            damageText = damage1TextObject.GetComponent<Text>();
            damageText.text = string.Empty + player4AttackDamage.ToString("0");
            damageText.font = font;
            damageText.rectTransform.sizeDelta = new Vector2(1000f, 200f);
            damageText.color = Color.white;
            damageText.fontSize = 25;
            damageText.alignment = TextAnchor.MiddleCenter;
            damageOutline = damage1TextObject.GetComponent<Outline>();
            damageOutline.effectColor = Color.black;
            iTween.MoveBy(damage1TextObject, iTween.Hash("y", 0.5f, "time", 0.5f));
            // Fades the newest damageText from alpha 1 to 0 over 0.5s; this ends before the 0.8s
            // wait destroys the text.
            iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.5f, "onupdate", "ValueChange"));
            yield return new WaitForSeconds(0.8f);
            Destroy(damage1TextObject);
            // player4def is a Vector2, so restoring it sets z to 0.
            gameObject.transform.position = player4def;
        }
    }

    /// <summary>
    /// Keeps the RGB values and replaces only alpha, acting on whichever text the loop created
    /// last.
    /// </summary>
    private void ValueChange(float value) {
        damageText.color = new Color(damageText.color.r, damageText.color.g, damageText.color.b, value);
    }
}
