/*
 * Runs one boss fight. Start derives tap damage from ten saved player damage values and boss HP
 * from the saved enemy index, then restores any saved HP into the slider. Update turns taps on
 * this object's collider into slider damage, experience gain, a sound, a floating number and a
 * throttled shake, and writes HP to PlayerPrefs periodically. Once HP reaches zero, tekiDead
 * advances the enemy index, clears the saved HP, fades the sprite, slides p1 to p10 away and loads
 * mainScene. ValueChange and ValueChange2 are iTween onupdate callbacks that set the alpha of the
 * sprite and of the label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;//←追記

public class sliderScript : MonoBehaviour
{
	public GameObject hanafubukiEfffect;

	private GameObject canvasObject;
	private Transform areaTopLeft;
	private Transform areaBottomRight;
	private Slider _slider; //コンポーネント
	/// <summary>
	/// Lets the zero-HP branch in Update start tekiDead only once.
	/// </summary>
	private bool endFlg = false;
	private SpriteRenderer hana;
	private SpriteRenderer _spriteRender;
	private Vector3 aTapPoint;     // 2Dスクリーン上のタッチ座標
	/// <summary>
	/// Slider value at the last shake; any difference from it triggers the next shake.
	/// </summary>
	private float valueOld;
	private Text damageText;
	/// <summary>
	/// Blocks further shakes until damageFlgChange clears it 0.5 seconds later.
	/// </summary>
	private bool damageFlg = false;
	private double tapdamage = 0;
	private int checkCounter = -1;

	void Start ()
	{
		// The bai object stays visible only after tekiDead has stored bai as 1 on reaching enemy
		// 68.
		if(PlayerPrefs.GetInt ("bai",0)!=1){
			GameObject.Find ("bai").SetActive(false);
		}
		else{
			GameObject.Find ("baiText").GetComponent<Text>().text="倍速" ;
		}

		for (int a=0; a < 10; a++) {
			tapdamage += double.Parse (PlayerPrefs.GetString ("player" + (a+1).ToString () + "damage", "0"));
		}
		// The sum is divided by 20 and rounded by the "0" format, so a sum of 455 gives 22.75 and
		// then 23. A sum of 8 gives 0.4, which rounds to 0 and is raised to 1.
		tapdamage = double.Parse ((tapdamage / 20).ToString ("0"));
		if (tapdamage == 0) {
			tapdamage = 1;
		}
		print ("tapdamage=" + tapdamage);

		areaTopLeft = GameObject.Find("TopLeft").transform;
		areaBottomRight = GameObject.Find("BottomLeft").transform;
		canvasObject = GameObject.Find ("DamageCanvas");
		_slider = GameObject.Find ("BossSlider").GetComponent<Slider> ();
		_spriteRender = gameObject.GetComponent<SpriteRenderer>();

		float hp = 1000;

		// HP compounds once per earlier index, with a factor set by that index. With tekiNum 0 it
		// stays 1000, tekiNum 2 gives 1000×2×2 = 4000, and indexes 65 and up each multiply by 6.
		for (int num=0; num < PlayerPrefs.GetInt("tekiNum",0); num++)
		{
			if(num >= 65)
			{
				hp *= 6;
			}
			else if (num >= 60) {
				hp *= 4;
			} else if (num >= 50) {
				hp *= 2.5f;
			} else if (num >= 40) {
				hp *= 2.1f;
			} else if (num >= 30) {
				hp *= 2.0f;
			} else if (num >= 20) {
				hp *= 1.8f;
			} else if (num >= 10) {
				hp *= 1.7f;
			} else {
				hp *= 2;
			}
		}

		// A long chain overflows float; its text then reads Infinity and HP falls back to 1.
		if(hp.ToString("0") == "Infinity"){
			hp = 1;
		}
		print ("HP:" + hp);
		print ("敵No." + PlayerPrefs.GetInt("tekiNum",0));

		_slider.maxValue = hp;

		// A saved "0" marks a fresh enemy, because tekiDead writes it, so the slider starts full;
		// any other text is HP saved earlier.
		if(PlayerPrefs.GetString ("slider", "0")=="0"){
			_slider.value = hp;
		}
		else{
			_slider.value = float.Parse(PlayerPrefs.GetString ("slider", "0"));
		}

		valueOld = _slider.value;
	}

	void Update()
	{

		// At zero HP, taps are ignored.
		if(_slider.value==0){
			
		}
		else if(Input.GetMouseButtonDown(0))
		{
			// タップ座標をスクリーン上に置き換える
			aTapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			Collider2D col = Physics2D.OverlapPoint(aTapPoint);
			if(col)
			{
				GameObject hitObject = col.transform.gameObject;


				// The match is by name, so any collider sharing this object's name also takes
				// damage.
				if(hitObject.name == gameObject.name)
				{

					// The slider clamps the result to its range.
					_slider.value -= (float)tapdamage;
					
					if(PlayerPrefs.GetInt("bgmStop",0)==0){
						audio.PlayOneShot(audio.clip);
					}

					// Experience grows by tapdamage/20 rounded, with a minimum of 1: tapdamage 45
					// adds 2, and tapdamage 15 adds 1.
					if((ulong)(tapdamage/20)==0){
						PlayerPrefs.SetString ("expSum", (double.Parse ( PlayerPrefs.GetString ("expSum", "0"))+1).ToString ("0"));
					}
					else{
						PlayerPrefs.SetString ("expSum", (double.Parse ( PlayerPrefs.GetString ("expSum", "0"))+double.Parse((tapdamage/20).ToString ("0"))).ToString ("0"));
					}
					StartCoroutine(damageTextRender());
				}
			}
		}
		// valueOld is updated only here, so HP lost during the 0.5 s lockout still triggers one
		// shake after the lockout ends.
		if ((valueOld != _slider.value) && !damageFlg) {
			damageFlg = true;
			StartCoroutine (damageFlgChange());
			if(PlayerPrefs.GetInt("tekiNum",0)==6 || PlayerPrefs.GetInt("tekiNum",0)==14){

			}
			else{
				iTween.ShakeScale(gameObject , iTween.Hash(
					"x", 1,
					"y", 1,
					"time", 0.5f)); //シェイクする
			}
			valueOld = _slider.value;
		}

		// HP is saved every 60th frame; "R" keeps every digit, so 123456 comes back as 123456.
		checkCounter++;
		// Starting from -1 makes the very first frame save as well.
		checkCounter %= 60;
		if(checkCounter==0){
			PlayerPrefs.SetString ("slider", _slider.value.ToString ("R"));
		}
			

		if ((_slider.value == 0) && !endFlg) {
			TransitionScript.transionFlg = false;
			StartCoroutine (tekiDead());
			endFlg = true;
		}
	}

	IEnumerator damageFlgChange()
	{
		yield return new WaitForSeconds(0.5f);
		damageFlg = false;
	}

	IEnumerator damageTextRender()
	{
		// Each tap builds its own label under DamageCanvas at a random point inside the
		// TopLeft/BottomLeft rectangle, then floats it up 0.5 and fades it over 0.5 s.
		GameObject damage1TextObject = new GameObject ();
		damage1TextObject.AddComponent<Text>();
		damage1TextObject.AddComponent<Outline> ();
		damage1TextObject.transform.SetParent (canvasObject.transform,false);

		damage1TextObject.transform.position = new Vector3(Random.Range (areaTopLeft.position.x, areaBottomRight.position.x),Random.Range (areaBottomRight.position.y, areaTopLeft.position.y),areaBottomRight.position.z);
		// damageText points to the newest label, and ValueChange2 always writes through this
		// field.
		damageText = damage1TextObject.GetComponent<Text>();

		damageText.text = string.Empty+tapdamage.ToString("0") ;
		damageText.font = font;
		damageText.rectTransform .sizeDelta = new Vector2 (1000, 200);
		damageText.color = Color.white;
		damageText.fontSize = 25;
		damageText.alignment = TextAnchor.MiddleCenter;

		Outline damageOutline = damage1TextObject.GetComponent <Outline>();
		//damageTextの縁取りを行うOutlineを取得

		damageOutline.effectColor = Color.black;

		iTween.MoveBy( damage1TextObject , iTween.Hash(
			"y", 0.5f, 
			"time", 0.5f));

		iTween.ValueTo (gameObject, iTween.Hash (
			"from", 1,
			"to", 0,
			"time", 0.5f,
			"onupdate", "ValueChange2")); 


		// The 0.55 s wait outlasts the 0.5 s tweens before the label is destroyed.
		yield return new WaitForSeconds(0.55f);
		Destroy (damage1TextObject);

	}

	IEnumerator tekiDead()
	{
		// Index 7 is never stored: 6 becomes 7 and is bumped straight to 8.
		PlayerPrefs.SetInt ("tekiNum", PlayerPrefs.GetInt ("tekiNum", 0) + 1);
		if (PlayerPrefs.GetInt ("tekiNum", 0) == 7) {
			PlayerPrefs.SetInt ("tekiNum", PlayerPrefs.GetInt ("tekiNum", 0) + 1);
		}

		// Reaching 68 sets the bai flag that Start reads.
		if (PlayerPrefs.GetInt ("tekiNum", 0) == 68) {
			PlayerPrefs.SetInt ("bai", 1);
		}

		GameObject.Find("BossHPFrame").SetActive(false);
		// Clearing the saved HP makes the next Start fill the slider for the new enemy.
		PlayerPrefs.SetString ("slider", "0");

		iTween.ShakePosition (gameObject, iTween.Hash (
			"x", -2,
			"time", 2f));
		iTween.ValueTo(gameObject, iTween.Hash (
			"from", 1,
			"to", 0,
			"time", 2f,
			"onupdate", "ValueChange")); 

		BGMFadeoutScript.endFlg = true;

		// Waits for the 2 s shake and fade to finish.
		yield return new WaitForSeconds (2.05f);

		if(PlayerPrefs.GetInt("bgmStop",0)==0){
			audio.volume = 1.0f;
			audio.pitch = 1.2f;
			audio.PlayOneShot (clearSe);
		}

		Instantiate (hanafubukiEfffect);
		// Each of p1 to p10 that is present slides to x = 11 over 2 s with its own easing; absent
		// ones are skipped.
		if(GameObject.Find("p1")!=null){
			iTween.MoveTo (GameObject.Find("p1"), iTween.Hash(
				"x",11,
				"time",2,
				"easetype",iTween.EaseType.linear
				));
		}
		if(GameObject.Find("p2")!=null){
			iTween.MoveTo (GameObject.Find("p2"), iTween.Hash(
				"x",11,
				"time",2,
				"easetype",iTween.EaseType.easeOutBack
				));
		}
		if(GameObject.Find("p3")!=null){
			iTween.MoveTo (GameObject.Find("p3"), iTween.Hash(
				"x",11,
				"time",2,
				"easetype",iTween.EaseType.easeInCirc
				));
		}
		if(GameObject.Find("p4")!=null){
			iTween.MoveTo (GameObject.Find("p4"), iTween.Hash(
				"x",11,
				"time",2,
				"easetype",iTween.EaseType.easeOutQuart
				));
		}
		if(GameObject.Find("p5")!=null){
			iTween.MoveTo (GameObject.Find("p5"), iTween.Hash(
				"x",11,
				"time",2,
				"easetype",iTween.EaseType.easeInCubic
				));
		}
		if(GameObject.Find("p6")!=null){
			iTween.MoveTo (GameObject.Find("p6"), iTween.Hash(
				"x",11,
				"time",2,
				"easetype",iTween.EaseType.easeOutSine
				));
		}
		if(GameObject.Find("p7")!=null){
			iTween.MoveTo (GameObject.Find("p7"), iTween.Hash(
				"x",11,
				"time",2,
				"easetype",iTween.EaseType.easeOutExpo
				));
		}
		if(GameObject.Find("p8")!=null){
			iTween.MoveTo (GameObject.Find("p8"), iTween.Hash(
				"x",11,
				"time",2,
				"easetype",iTween.EaseType.easeInQuad
				));
		}
		if(GameObject.Find("p9")!=null){
			iTween.MoveTo (GameObject.Find("p9"), iTween.Hash(
				"x",11,
				"time",2,
				"easetype",iTween.EaseType.easeOutQuad
				));
		}
		if(GameObject.Find("p10")!=null){
			iTween.MoveTo (GameObject.Find("p10"), iTween.Hash(
				"x",11,
				"time",2,
				"easetype",iTween.EaseType.easeInOutBounce
				));
		}

		// The 3 s wait lets those 2 s moves complete before mainScene loads.
		yield return new WaitForSeconds (3f);
		FadeManager.Instance.LoadLevel ("mainScene", 1.0f, Color.black);

	}

	public Font font;
	public AudioClip clearSe;

	/// <summary>
	/// Called each frame by the 2 s death tween as alpha runs from 1 to 0; the colour channels are
	/// kept.
	/// </summary>
	void ValueChange(float value)
	{
		
		//透明度を変える
			_spriteRender.color = new Color(
				_spriteRender.color.r,
				_spriteRender.color.g,
				_spriteRender.color.b,
				value
			);
	}

	/// <summary>
	/// Does the same for the damage label during the 0.5 s tap tween.
	/// </summary>
	void ValueChange2(float value)
	{
		//透明度を変える
		damageText.color = new Color(
			damageText.color.r,
			damageText.color.g,
			damageText.color.b,
			value
		);
	}
}
