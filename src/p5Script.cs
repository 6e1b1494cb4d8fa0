/*
 * Runs one ally's automatic attacks against a boss gauge. Start reads the ally's saved damage and
 * level, and hides the ally if the level is 0 or CommonScript.p5questFlg is set; otherwise it
 * starts the attack coroutine. Each pass spawns a charge effect, lunges one unit right and snaps
 * back, then lowers the boss slider by a randomized hit. It also adds experience to a saved total
 * and shows a floating number whose alpha ValueChange fades out.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class p5Script : MonoBehaviour
{
    public GameObject effect;
    public Slider bossSlider;
    public GameObject chargeEffect;
    public Transform areaTopLeft;
    public Transform areaBottomRight;
    public Font font;
    public GameObject canvasObject;
    private Vector2 player5def;
    private double playerDamage;
    private Text damageText;
    private Outline damageOutline;
    /// <summary>
    /// Set once an attack loop is running, so Update stops polling and no second loop starts.
    /// </summary>
    private bool saikiFlg;
    /// <summary>
    /// Starting at -1 makes the first Update increment reach 0, so polling starts the loop on the
    /// first frame, then retries every 60 frames.
    /// </summary>
    private int checkCounter = -1;

    private void Start() {
        player5def = gameObject.transform.position;
        playerDamage = double.Parse(PlayerPrefs.GetString("player5damage", "0"));
        if (PlayerPrefs.GetInt("player5lv", 0) == 0 || CommonScript.p5questFlg) {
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
        // Checked only between whole attacks; the loop ends only when the slider reads exactly 0.
        while (bossSlider.value != 0f) {
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 1.5f));
            // The charge effect appears at the ally's current position and is followed by a 0.5s
            // wind-up.
            Instantiate(chargeEffect, gameObject.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.5f);
            iTween.MoveBy(gameObject, iTween.Hash("x", 1, "time", 0.2f, "easetype", iTween.EaseType.linear));
            Instantiate(effect);
            // This wait runs slightly longer than the 0.2s lunge, so the tween is done before the
            // position is reset.
            yield return new WaitForSeconds(0.22f);
            // player5def is a Vector2, so the reset sets z to 0.
            gameObject.transform.position = player5def;
            // The hit is uniform within ±20% of the saved damage; 100 gives 80 to 120.
            double player5AttackDamage = UnityEngine.Random.Range((float) playerDamage * 0.8f, (float) playerDamage * 1.2f);
            bossSlider.value -= (float) player5AttackDamage;
            // Adds hit/20 to expSum and rounds to a whole number when saving; a hit of 9 adds 0.45
            // and changes nothing.
            PlayerPrefs.SetString("expSum", (double.Parse(PlayerPrefs.GetString("expSum", "0")) + player5AttackDamage / 20.0).ToString("0"));
            if (PlayerPrefs.GetInt("bgmStop", 0) == 0) {
                audio.PlayOneShot(audio.clip);
            }
            GameObject damage1TextObject = new GameObject();
            damage1TextObject.AddComponent<Text>();
            damage1TextObject.AddComponent<Outline>();
            // The text is parented without keeping its world position, then moved to a random
            // point inside the rectangle set by the two corner transforms.
            damage1TextObject.transform.SetParent(canvasObject.transform, false);
            damage1TextObject.transform.position = new Vector3(UnityEngine.Random.Range(areaTopLeft.position.x, areaBottomRight.position.x), UnityEngine.Random.Range(areaBottomRight.position.y, areaTopLeft.position.y), areaBottomRight.position.z);
            damageText = damage1TextObject.GetComponent<Text>();
            damageText.text = string.Empty + player5AttackDamage.ToString("0");
            damageText.font = font;
            damageText.rectTransform.sizeDelta = new Vector2(1000f, 200f);
            damageText.color = Color.white;
            damageText.fontSize = 25;
            damageText.alignment = TextAnchor.MiddleCenter;
            damageOutline = damage1TextObject.GetComponent<Outline>();
            damageOutline.effectColor = Color.black;
            iTween.MoveBy(damage1TextObject, iTween.Hash("y", 0.5f, "time", 0.5f));
            // Fades the newest text's alpha from 1 to 0 over 0.5s, which finishes before the 0.8s
            // wait ends and the text is destroyed.
            iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.5f, "onupdate", "ValueChange"));
            yield return new WaitForSeconds(0.8f);
            Destroy(damage1TextObject);
        }
    }

    /// <summary>
    /// Replaces only alpha and keeps the colour, on the text most recently assigned to damageText.
    /// </summary>
    private void ValueChange(float value) {
        damageText.color = new Color(damageText.color.r, damageText.color.g, damageText.color.b, value);
    }
}
