/*
 * Drives one automatic attacker against the boss. Start reads player 2's stored damage. It hides
 * the object when the level is 0 or the p2 quest flag is set; otherwise it starts playerAttack.
 * Each pass of that loop dashes left, shows an effect inside the Canvas, snaps back and subtracts
 * random damage from the boss slider. It also adds experience to the saved expSum and shows a
 * white number that rises and fades.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class p2Script : MonoBehaviour {
	
	public GameObject effect;
	public Slider bossSlider;

	public Transform areaTopLeft;//攻撃範囲の左上
	public Transform areaBottomRight;//攻撃範囲の右下
	public Font font;
	public GameObject canvasObject;

    private Vector2 tekiPosition;
	/// <summary>
	/// Stored as a Vector2, so the z coordinate is dropped and each snap back puts the object at z
	/// = 0.
	/// </summary>
	private Vector2 player2def;
	private double playerDamage;
	private Text damageText;
	private Outline damageOutline;
    /// <summary>
    /// If Start hid the object and it later becomes active, its first Update moves this from -1 to
    /// 0 and starts the attack at once; saikiFlg then keeps Update idle.
    /// </summary>
    int checkCounter=-1;
    private bool saikiFlg;

	void Start () {

		player2def=gameObject.transform.position;
        
		playerDamage=double.Parse(PlayerPrefs.GetString("player2damage","0"));
		if(PlayerPrefs.GetInt("player2lv",0)==0||CommonScript.p2questFlg==true){
			gameObject.SetActive(false);
		}else{
			StartCoroutine(playerAttack());
			saikiFlg=true;
		}
	}
    void Update()
    {
        if (!saikiFlg)
        {
            checkCounter++;
            checkCounter %= 60;
            if (checkCounter == 0)
            {
                if (gameObject.activeSelf)
                {
                    StartCoroutine(playerAttack());
                    saikiFlg = true;
                }
            }
        }
    }
	
	IEnumerator playerAttack(){

        // Ends only when the value is exactly 0, which Slider's clamping yields when minValue is 0
        // and a hit exceeds what remains.
        while (bossSlider.value != 0)
        {

            // One pass takes a random 0.1 to 1.5 s wait, plus 0.21 s of dash and 0.8 s of display:
            // about 1.11 to 2.51 s per attack.
            yield return new WaitForSeconds(Random.Range(0.1f, 1.5f));
            iTween.MoveBy(gameObject, iTween.Hash("x", -1, "time", 0.2f, "easetype", iTween.EaseType.linear));
            GameObject sounanoka=(GameObject)Instantiate(effect);
            // The effect is a UI object; parenting it with false keeps the prefab's local layout
            // inside the Canvas.
            sounanoka.transform.SetParent(GameObject.Find("Canvas").transform, false);
            yield return new WaitForSeconds(0.21f);
            gameObject.transform.position = player2def;
            // Damage is uniform between 80% and 120% of the stored value; for example, 200 gives
            // anything from 160 to 240.
            double player2AttackDamage = Random.Range((float)playerDamage * 0.8f, (float)playerDamage * 1.2f);
            bossSlider.value -= (float)player2AttackDamage;
            // Experience gained is damage / 20, stored rounded to a whole number: 200 damage adds
            // 10, turning "5" into "15".
            PlayerPrefs.SetString("expSum", (double.Parse(PlayerPrefs.GetString("expSum", "0")) + (player2AttackDamage / 20)).ToString("0"));

            if (PlayerPrefs.GetInt("bgmStop", 0) == 0)
            {
                audio.PlayOneShot(audio.clip);
            }

            GameObject damage1TextObject = new GameObject();
            damage1TextObject.AddComponent<Text>();
            damage1TextObject.AddComponent<Outline>();
            damage1TextObject.transform.SetParent(canvasObject.transform, false);
            damage1TextObject.transform.position = new Vector3(Random.Range(areaTopLeft.position.x, areaBottomRight.position.x),//ｘのランダム
                                                                Random.Range(areaBottomRight.position.y, areaTopLeft.position.y),//ｙのランダム
                                                                areaBottomRight.position.z);//zは右下のｚ

            damageText = damage1TextObject.GetComponent<Text>();
            damageText.text = "" + player2AttackDamage.ToString("0");
            damageText.font = font;
            damageText.rectTransform.sizeDelta = new Vector2(1000, 200);
            damageText.color = Color.white;
            damageText.fontSize = 25;
            damageText.alignment = TextAnchor.MiddleCenter;
            damageOutline = damage1TextObject.GetComponent<Outline>();
            damageOutline.effectColor = Color.black;

            iTween.MoveBy(damage1TextObject, iTween.Hash("y", 0.5f, "time", 0.5f));
            // iTween calls ValueChange by name on this object for 0.5 s with values from 1 down to
            // 0, and that fades the newest damage number.
            iTween.ValueTo(gameObject, iTween.Hash("from", 1,
                                                   "to", 0,
                                                   "time", 0.5f,
                                                   "onupdate", "ValueChange"));

            yield return new WaitForSeconds(0.8f);
            Destroy(damage1TextObject);
            Destroy(sounanoka);
        }
	}
	
    void ValueChange(float value)
    {
        damageText.color = new Color(damageText.color.r,
                                     damageText.color.g,
                                     damageText.color.b,value);                      
    }

}
