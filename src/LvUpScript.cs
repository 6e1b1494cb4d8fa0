/*
 * Runs a ten-slot unlock and level-up screen in Unity, keeping all progress in PlayerPrefs. Start
 * finds each slot's labels by name and fills them from saved keys: a slot whose saved level is 0
 * is shown as locked with its unlock cost. Update re-tints every "lvupN" button each frame by
 * whether the shared "expSum" pool exceeds that slot's cost. On a click it runs the matching slot
 * branch: the branch pays the cost, then either unlocks the slot or raises its level, damage and
 * next cost. `buttonObject` holds the pressed button from mouse down to mouse up, and the
 * per-frame tinting is skipped while it is set.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Relies on the `audio` shortcut, so an AudioSource with a clip must sit on this GameObject. Each
/// "lvup1" to "lvup10" object needs a SpriteRenderer and a 2D collider so taps can hit it.
/// </summary>
public class LvUpScript : MonoBehaviour {
	/// <summary>
	/// Prefab spawned at a slot's sprite on every unlock and every level-up. Spawned copies are
	/// never destroyed here.
	/// </summary>
	public GameObject kaihouEffect;
	/// <summary>
	/// Set in the Inspector. Slot N uses index N-1, so at least ten entries are needed. Tinted
	/// black while a slot is locked and white once it is unlocked.
	/// </summary>
	public SpriteRenderer[] charas;
	/// <summary>
	/// These five label arrays are filled in Start from objects named with the slot number, for
	/// example "lv3" goes to index 2.
	/// </summary>
	private Text[] lvText;
	private Text[] expText;
	private Text[] attackText;
	private Text[] kaihouText;
	private Text[] nameText;
	/// <summary>
	/// Damage a slot starts with on unlock. It is written to the "playerNdamage" key as a
	/// whole-number string.
	/// </summary>
	private ulong[] power;
	/// <summary>
	/// Unlock cost per slot. It also becomes the first next-level cost, and Update falls back to it
	/// when a slot has no "playerNexp" key yet.
	/// </summary>
	private ulong[] kaihou;
	/// <summary>
	/// Slot numbers from 1 to 10. Each click branch uses one of them to build its object name, its
	/// PlayerPrefs keys and its array index (number minus 1).
	/// </summary>
	int PLAYER1 = 1;
	int PLAYER2 = 2;
	int PLAYER3 = 3;
	int PLAYER4 = 4;
	int PLAYER5 = 5;
	int PLAYER6 = 6;
	int PLAYER7 = 7;	
	int PLAYER8 = 8;
	int PLAYER9 = 9;	
	int PLAYER10 = 10;

	/// <summary>
	/// World-space point of the latest mouse-down, kept only between the conversion and the overlap
	/// test.
	/// </summary>
	Vector3 aTapPoint;
	/// <summary>
	/// Button tinted as pressed during the current click. While it is non-null, Update leaves every
	/// button's tint alone. It is cleared on mouse-up.
	/// </summary>
	GameObject buttonObject;

	/// <summary>
	/// Builds the label arrays and cost tables, then draws each slot from saved state. Update and
	/// the click branches index these arrays, so this must run first.
	/// </summary>
	void Start () {
		lvText = new Text[10];
		expText = new Text[10];
		attackText = new Text[10];
		kaihouText = new Text[10];
		nameText = new Text[10];
		// Values are ulong because the later entries exceed int range. Each slot costs far more
		// than the one before it.
		kaihou = new ulong [10]{ 15, 124, 580, 5900, 70500, 1150000, 21920000, 483500000, 17713050000 ,993595630000 };
		power = new ulong [10]{ 40 , 132, 936, 6993, 67751, 917341, 13834895, 325957500, 9283650000, 542450000000  };
		// Every one of the fifty labels ("lv1" to "name10" across five prefixes) must exist and
		// carry a Text component. A missing object makes GetComponent fail and stops Start before
		// any slot is drawn.
		for(int i = 1 ; i <= lvText.Length ; i ++ ){
			lvText[i - 1]= GameObject.Find("lv" + i).GetComponent<Text>();
			expText[i - 1] =GameObject.Find("exp" + i).GetComponent<Text>();
			attackText[i - 1] =GameObject.Find("attack" + i).GetComponent<Text>();
			kaihouText[i - 1] =GameObject.Find("kaihou" + i).GetComponent<Text>();
			nameText[i - 1] =GameObject.Find("name" + i).GetComponent<Text>();
		}

		// Second pass, so that every label exists before any is written.
		for(int i = 1 ; i <= lvText.Length ; i ++ ){
			// A saved level of 0, or no key at all, means locked.
			if(PlayerPrefs.GetInt ("player" + i + "lv", 0) == 0){
				// Opaque black leaves only the sprite's silhouette visible until the slot is
				// unlocked.
				charas[i - 1].color = new Color(0,0,0,1);
				lvText[i - 1].text = string.Empty; 
				// "#,0" adds group separators. In a culture that groups with commas, 17713050000
				// prints as 17,713,050,000.
				expText[i - 1].text = "開放に必要なEXP：" + kaihou[i - 1].ToString( "#,0" ); 
				attackText[i - 1].text = string.Empty; 
				kaihouText[i - 1].text = "開放";
				// An empty name label is what the click handler later reads as "not yet unlocked".
				nameText[i - 1].text = string.Empty; 		
			}else{
				// Unlocked branch: it writes level, damage and next cost only. The name label and
				// the unlock/level-up button label keep whatever text the scene already holds.
				lvText[i - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + i + "lv", 0);
				// Both the damage key and the exp key must hold numeric strings here. An empty
				// default would make double.Parse throw.
				attackText[i - 1].text = "攻撃力："  + double.Parse(PlayerPrefs.GetString ("player" + i + "damage", ""))
					.ToString( "#,0" );
				expText[i - 1].text = "次のLvまで："  + double.Parse(PlayerPrefs.GetString ("player" + i + "exp", "")).ToString( "#,0" );
			}
		}

	}
	// Update is called once per frame
	void Update () {
		// Pool of spendable EXP, stored as a whole-number string. If the key is absent it counts
		// as 0, so every button shows dimmed.
		double expSum = double.Parse( PlayerPrefs.GetString ("expSum", "0"));

		// Skipped while a button is held, so its pressed tint survives until release.
		if(buttonObject == null){
			for (int i = 1; i <= 10 ; i ++) {
				// A locked slot has no exp key, so its cost falls back to the unlock price. For
				// slot 1 with no key, the string "15" parses to 15.
				double exp = double.Parse(PlayerPrefs.GetString ("player" + i + "exp", kaihou [i - 1]
					.ToString ("0")));
				
				// The button dims unless the pool is larger than the cost, as a purchase needs, so an
				// exact match is dimmed too.
				if(exp >= expSum){
					// Dark grey marks a button that cannot be afforded. Each lookup is a scene
					// search every frame.
					GameObject.Find("lvup" + i).GetComponent<SpriteRenderer>().color = new Color(0.2f,0.2f,0.2f,1);
				}else{
					// Full white marks a button that can be afforded.
					GameObject.Find("lvup" + i).GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
				}
			}
		}
		// Only the frame the button goes down triggers a purchase, so holding it buys nothing
		// extra.
		if (Input.GetMouseButtonDown (0)) {
			// Mouse position has z = 0. The result is used only as a 2D point, because
			// OverlapPoint takes x and y.
			aTapPoint = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			
			// Returns one collider under the point, or null when the tap hits nothing.
			Collider2D aCollider2d = Physics2D.OverlapPoint (aTapPoint);
			if (aCollider2d) {
				// Matches by object name only, so any collider named "lvupN" triggers slot N.
				GameObject obj = aCollider2d.transform.gameObject; 			

				// Slot 1 branch. The other nine repeat these steps, changing only the slot number,
				// the display name and the two per-level constants.
				if(obj.name == "lvup" + PLAYER1){//咲夜
					// The pool and the cost are read again here rather than taken from the tint
					// loop, so the purchase uses current values.
					double expSum2 = double.Parse( PlayerPrefs.GetString ("expSum", "0") );
					double exp2 = double.Parse(PlayerPrefs.GetString ("player" + PLAYER1 + "exp", kaihou [PLAYER1 - 1]
						.ToString ("0")));
	
					// Strictly less than, matching the dimming rule: with a pool of 15 and a cost
					// of 15, nothing happens.
					if(exp2 < expSum2){
						// Light grey shows the press. Mouse-up sets it back to white.
						obj.GetComponent<SpriteRenderer>().color = new Color(0.8f,0.8f,0.8f,1);
						buttonObject = obj;
						// The new pool is stored with format "0", so it is rounded to a whole
						// number. For example 100 minus 15 is stored as "85".
						PlayerPrefs.SetString ("expSum", (expSum2 - exp2).ToString ("0"));
						// A nonzero "bgmStop" flag mutes this click sound as well.
						if(PlayerPrefs.GetInt ("bgmStop", 0) == 0){
							audio.PlayOneShot(audio.clip);
						}
	
				 		
						 
						// An empty name label means unlock. Anything else means a level-up.
						if(nameText[PLAYER1 - 1].text == string.Empty){
							Instantiate(kaihouEffect,charas[PLAYER1 - 1].transform.position,Quaternion.identity);
							// Global count of unlocked slots, shown with a fixed "/10". It goes up
							// once per unlock.
							PlayerPrefs.SetInt ("nakama", PlayerPrefs.GetInt ("nakama", 0)+1);
							Text nakama = GameObject.Find("nakama").GetComponent<Text>(); 
							nakama.text = "仲間　" + PlayerPrefs.GetInt ("nakama", 0)+ "/10";
							// Damage starts at the table value, 40 for this slot.
							PlayerPrefs.SetString ("player"+PLAYER1+"damage", power [PLAYER1 - 1].ToString("0"));
							// Setting the next-level cost equal to the unlock price means the
							// first level-up costs the same 15 just paid.
							PlayerPrefs.SetString ("player" + PLAYER1 + "exp", kaihou [PLAYER1 - 1].ToString ("0"));
							// The saved level becoming nonzero is what makes Start show this slot
							// as unlocked on the next load.
							PlayerPrefs.SetInt ("player" + PLAYER1 + "lv", 1);
							charas[PLAYER1 - 1].color = new Color(1,1,1,1);
							lvText[PLAYER1 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER1 + "lv", 0);
						attackText[PLAYER1 - 1].text = "攻撃力："  +  double.Parse(PlayerPrefs.GetString ("player"+PLAYER1+"damage", ""))
								.ToString( "#,0" );
							expText[PLAYER1 - 1].text =  "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER1 + "exp", ""))
								.ToString( "#,0" );
							// The button label switches from the unlock text to the level-up text.
							kaihouText[PLAYER1 - 1].text = "レベルアップ";
							// Setting the name also makes every later click on this slot take the
							// level-up path.
							nameText[PLAYER1 - 1].text = "咲夜"; 						
						}else{
							// Level-up path: the cost has already been deducted above.
							Instantiate(kaihouEffect,charas[PLAYER1 - 1].transform.position,Quaternion.identity);
							// The level is raised before the loop, so the loop includes the new
							// level.
							PlayerPrefs.SetInt ("player" + PLAYER1 + "lv", PlayerPrefs.GetInt ("player" + PLAYER1 + "lv", 0)+1);
							// Rebuilt from zero on every level-up. It is the damage gained by this
							// one level, not a running total.
							double ninzu = 0;
							for(int i = 1; i <= PlayerPrefs.GetInt ("player" + PLAYER1 + "lv", 0) ; i ++){
								// The checks run in this order: 300 first, then 200, then 100,
								// then 10. So 600 multiplies by 1,000, 400 multiplies by 10,000,
								// and 100 multiplies by 100,000. At new level 100 for this slot,
								// the 5,130 gathered from levels 1 to 99 becomes 513,000,000.
								if(i % 300 == 0){
								  	ninzu *= 10*100;
								}else if(i % 200 == 0){
									ninzu *= 10*1000;
								}else if(i % 100 == 0){
									ninzu *= 10*10000;
								}else if(i % 10 == 0){
									// Every tenth level adds i plus a bonus. Reaching level 10
									// gives 1+…+9 = 45, plus 10+20 = 30, for a gain of 75.
									ninzu += i+20;           
								}else{
									// Other levels add their own number. Reaching level 2 gives
									// 1+2 = 3 damage.
									ninzu += i;           
								}
							}
							// Adds this level's gain to the stored damage. The sum is written back
							// with format "0".
							PlayerPrefs.SetString ("player"+PLAYER1+"damage", 
							                       (double.Parse(PlayerPrefs.GetString ("player"+PLAYER1+"damage","")) +  ninzu  )
							                       .ToString ("0"));
							// The 1.15f float widens to about 1.14999998. So 15 becomes
							// 17.2499996, which is saved as "17", and the next step 17 gives
							// 19.55, saved as "20".
							PlayerPrefs.SetString ("player" + PLAYER1 + "exp", 
							                       (double.Parse(PlayerPrefs.GetString ("player" + PLAYER1 + "exp", ""))*1.15f)
							                       .ToString ("0"));
							// Labels are redrawn from the keys just saved, so the screen shows
							// exactly what was stored.
							lvText[PLAYER1 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER1 + "lv", 0);
						attackText[PLAYER1 - 1].text = "攻撃力："  +  double.Parse(PlayerPrefs.GetString ("player"+PLAYER1+"damage", ""))
								.ToString( "#,0" );
							expText[PLAYER1 - 1].text = "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER1 + "exp", ""))
								.ToString( "#,0" );
						}	
					}
							
				}else if(obj.name == "lvup" + PLAYER2){//ルーミア
					// Slot 2 branch: the unlock cost is 124, and so is the first level-up cost.
					// The next cost after that is 124 × 1.15f ≈ 142.6, saved as 143.
					double expSum2 = double.Parse( PlayerPrefs.GetString ("expSum", "0") );
					double exp2 = double.Parse(PlayerPrefs.GetString ("player" + PLAYER2 + "exp", kaihou [PLAYER2 - 1]
						.ToString ("0")));
					
					if(exp2 < expSum2){
						obj.GetComponent<SpriteRenderer>().color = new Color(0.8f,0.8f,0.8f,1);
						// Here the click sound plays before the pool is reduced. The order of
						// these two steps does not affect the result.
						buttonObject = obj;
						
						if(PlayerPrefs.GetInt ("bgmStop", 0) == 0){
					 		audio.PlayOneShot(audio.clip);
						}
	
						PlayerPrefs.SetString ("expSum", (expSum2 - exp2).ToString ("0"));
						// Same unlock test as slot 1: an empty name label means unlock.
						if(nameText[PLAYER2 - 1].text == string.Empty){
							Instantiate(kaihouEffect,charas[PLAYER2 - 1].transform.position,Quaternion.identity);							
							PlayerPrefs.SetInt ("nakama", PlayerPrefs.GetInt ("nakama", 0)+1);
							Text nakama = GameObject.Find("nakama").GetComponent<Text>(); 
							nakama.text = "仲間　" + PlayerPrefs.GetInt ("nakama", 0)+ "/10";
							PlayerPrefs.SetString ("player" + PLAYER2+"damage", power [PLAYER2 - 1].ToString("0"));
							PlayerPrefs.SetString ("player" +PLAYER2+ "exp", kaihou [PLAYER2 - 1].ToString ("0"));
							PlayerPrefs.SetInt ("player" + PLAYER2 + "lv", 1);
							charas[PLAYER2 - 1].color = new Color(1,1,1,1);
							lvText[PLAYER2 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER2 + "lv", 0);
						attackText[PLAYER2 - 1].text = "攻撃力："  +  double.Parse(PlayerPrefs.GetString ("player"+PLAYER2+"damage", ""))
								.ToString( "#,0" );
							expText[PLAYER2 - 1].text =  "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER2 + "exp", ""))
								.ToString( "#,0" );
							kaihouText[PLAYER2 - 1].text = "レベルアップ";
							nameText[PLAYER2 - 1].text = "ルーミア"; 
						}else{
							Instantiate(kaihouEffect,charas[PLAYER2 - 1].transform.position,Quaternion.identity);
							PlayerPrefs.SetInt ("player" + PLAYER2 + "lv", PlayerPrefs.GetInt ("player" + PLAYER2 + "lv", 0)+1);
							double ninzu = 0;
							for(int i = 1; i <= PlayerPrefs.GetInt ("player" + PLAYER2 + "lv", 0) ; i ++){
								if(i % 300 == 0){
									ninzu *= 10*100;
								}else if(i % 200 == 0){
									ninzu *= 10*1000;
								}else if(i % 100 == 0){
									ninzu *= 10*10000;
								}else if(i % 10 == 0){
									// Tenth levels add i+275. Reaching level 10 gives 45 + 9 × 30
									// = 315, then adds 285, for 600.
									ninzu += i+275;           
								}else{
									// Reaching level 2 adds (1+30)+(2+30) = 63 damage.
									ninzu += i+30;           
								}
							}
							PlayerPrefs.SetString ("player"+PLAYER2+"damage", 
							                       (double.Parse(PlayerPrefs.GetString ("player"+PLAYER2+"damage","")) +  ninzu  )
							                       .ToString ("0"));
							PlayerPrefs.SetString ("player" + PLAYER2 + "exp", 
							                       (double.Parse(PlayerPrefs.GetString ("player" + PLAYER2 + "exp", ""))*1.15f)
							                       .ToString ("0"));
							lvText[PLAYER2 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER2 + "lv", 0);
						attackText[PLAYER2 - 1].text = "攻撃力："  +  double.Parse(PlayerPrefs.GetString ("player"+PLAYER2+"damage", ""))
								.ToString( "#,0" );
							expText[PLAYER2 - 1].text = "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER2 + "exp", ""))
								.ToString( "#,0" );
						}	
					}
					
				}else if(obj.name == "lvup" + PLAYER3){//大妖精
					// Slot 3 branch. The cost runs 580, then 580, then 580 × 1.15f ≈ 666.99998,
					// saved as 667.
					double expSum2 = double.Parse( PlayerPrefs.GetString ("expSum", "0") );
					double exp2 = double.Parse(PlayerPrefs.GetString ("player" + PLAYER3 + "exp", kaihou [PLAYER3 - 1]
						.ToString ("0")));
					
					if(exp2 < expSum2){
						obj.GetComponent<SpriteRenderer>().color = new Color(0.8f,0.8f,0.8f,1);
						buttonObject = obj;
						
						PlayerPrefs.SetString ("expSum", (expSum2 - exp2).ToString ("0"));
						if(PlayerPrefs.GetInt ("bgmStop", 0) == 0){
							audio.PlayOneShot(audio.clip);
						}
	
						// The name label drives the unlock test here as in the other branches.
						if(nameText[PLAYER3 - 1].text == string.Empty){
							Instantiate(kaihouEffect,charas[PLAYER3 - 1].transform.position,Quaternion.identity);
							PlayerPrefs.SetInt ("nakama", PlayerPrefs.GetInt ("nakama", 0)+1);
							Text nakama = GameObject.Find("nakama").GetComponent<Text>(); 
							nakama.text = "仲間　" + PlayerPrefs.GetInt ("nakama", 0)+ "/10";
							PlayerPrefs.SetString ("player" + PLAYER3 +"damage", power [PLAYER3 - 1].ToString("0"));
							PlayerPrefs.SetString ("player" + PLAYER3 + "exp", kaihou [PLAYER3 - 1].ToString ("0"));
							PlayerPrefs.SetInt ("player" + PLAYER3 + "lv", 1);
							charas[PLAYER3 - 1].color = new Color(1,1,1,1);
							lvText[PLAYER3 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER3 + "lv", 0);
						attackText[PLAYER3 - 1].text = "攻撃力："  +  double.Parse(PlayerPrefs.GetString ("player"+PLAYER3+"damage", ""))
								.ToString( "#,0" );
							expText[PLAYER3 - 1].text =  "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER3 + "exp", ""))
								.ToString( "#,0" );
							kaihouText[PLAYER3 - 1].text = "レベルアップ";
							nameText[PLAYER3 - 1].text = "大妖精"; 
						}else{
							Instantiate(kaihouEffect,charas[PLAYER3 - 1].transform.position,Quaternion.identity);
							PlayerPrefs.SetInt ("player" + PLAYER3 + "lv", PlayerPrefs.GetInt ("player" + PLAYER3 + "lv", 0)+1);
							double ninzu = 0;
							for(int i = 1; i <= PlayerPrefs.GetInt ("player" + PLAYER3 + "lv", 0) ; i ++){
								if(i % 300 == 0){
									ninzu *= 10*100;
								}else if(i % 200 == 0){
									ninzu *= 10*1000;
								}else if(i % 100 == 0){
									ninzu *= 10*10000;
								}else if(i % 10 == 0){
									ninzu += i+2050;           
								}else{
									// Reaching level 2 adds (1+342)+(2+342) = 687 damage.
									ninzu += i+342;           
								}
							}
							PlayerPrefs.SetString ("player"+PLAYER3+"damage", 
							                       (double.Parse(PlayerPrefs.GetString ("player"+PLAYER3+"damage","")) +  ninzu  )
							                       .ToString ("0"));
							PlayerPrefs.SetString ("player" + PLAYER3 + "exp", 
							                       (double.Parse(PlayerPrefs.GetString ("player" + PLAYER3 + "exp", ""))*1.15f)
							                       .ToString ("0"));
							lvText[PLAYER3 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER3 + "lv", 0);
						attackText[PLAYER3 - 1].text = "攻撃力："  +  double.Parse(PlayerPrefs.GetString ("player"+PLAYER3+"damage", ""))
								.ToString( "#,0" );
							expText[PLAYER3 - 1].text = "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER3 + "exp", ""))
								.ToString( "#,0" );
						}	
					}
						
				}else if(obj.name == "lvup" + PLAYER4){ //美鈴
					// Slot 4 branch. The cost grows from 5,900 to 6,785 after the first level-up.
					double expSum2 = double.Parse( PlayerPrefs.GetString ("expSum", "0") );
					double exp2 = double.Parse(PlayerPrefs.GetString ("player" + PLAYER4 + "exp", kaihou [PLAYER4 - 1]
						.ToString ("0")));
					
					if(exp2 < expSum2){
						obj.GetComponent<SpriteRenderer>().color = new Color(0.8f,0.8f,0.8f,1);
						buttonObject = obj;
						PlayerPrefs.SetString ("expSum", (expSum2 - exp2).ToString ("0"));
						if(PlayerPrefs.GetInt ("bgmStop", 0) == 0){
							audio.PlayOneShot(audio.clip);
						}
	
						// Unlock when the name label is empty, otherwise level up.
						if(nameText[PLAYER4 - 1].text == string.Empty){
							Instantiate(kaihouEffect,charas[PLAYER4 - 1].transform.position,Quaternion.identity);
							PlayerPrefs.SetInt ("nakama", PlayerPrefs.GetInt ("nakama", 0)+1);
							Text nakama = GameObject.Find("nakama").GetComponent<Text>(); 
							nakama.text = "仲間　" + PlayerPrefs.GetInt ("nakama", 0)+ "/10";
							PlayerPrefs.SetString ("player" + PLAYER4 +"damage", power [PLAYER4 - 1].ToString("0"));
							PlayerPrefs.SetString ("player" + PLAYER4 + "exp", kaihou [PLAYER4 - 1].ToString ("0"));
							PlayerPrefs.SetInt ("player" + PLAYER4 + "lv", 1);
							charas[PLAYER4 - 1].color = new Color(1,1,1,1);
							lvText[PLAYER4 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER4 + "lv", 0);
						attackText[PLAYER4 - 1].text = "攻撃力："  +  double.Parse(PlayerPrefs.GetString ("player"+PLAYER4+"damage", ""))
								.ToString( "#,0" );
							expText[PLAYER4 - 1].text =  "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER4 + "exp", ""))
								.ToString( "#,0" );
							kaihouText[PLAYER4 - 1].text = "レベルアップ";
							nameText[PLAYER4 - 1].text = "美鈴"; 
						}else{
							Instantiate(kaihouEffect,charas[PLAYER4 - 1].transform.position,Quaternion.identity);
							PlayerPrefs.SetInt ("player" + PLAYER4 + "lv", PlayerPrefs.GetInt ("player" + PLAYER4 + "lv", 0)+1);
							double ninzu = 0;
							for(int i = 1; i <= PlayerPrefs.GetInt ("player" + PLAYER4 + "lv", 0) ; i ++){
								if(i % 300 == 0){
									ninzu *= 10*100;
								}else if(i % 200 == 0){
									ninzu *= 10*1000;
								}else if(i % 100 == 0){
									ninzu *= 10*10000;
								}else if(i % 10 == 0){
									ninzu += i+13585;           
								}else{
									// Reaching level 2 adds (1+2015)+(2+2015) = 4,033 damage.
									ninzu += i+2015;           
								}
							}
							PlayerPrefs.SetString ("player"+PLAYER4+"damage", 
							                       (double.Parse(PlayerPrefs.GetString ("player"+PLAYER4+"damage","")) +  ninzu  )
							                       .ToString ("0"));
							PlayerPrefs.SetString ("player" + PLAYER4 + "exp", 
							                       (double.Parse(PlayerPrefs.GetString ("player" + PLAYER4 + "exp", ""))*1.15f)
							                       .ToString ("0"));
							lvText[PLAYER4 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER4 + "lv", 0);
						attackText[PLAYER4 - 1].text = "攻撃力："  +  double.Parse(PlayerPrefs.GetString ("player"+PLAYER4+"damage", ""))
								.ToString( "#,0" );
							expText[PLAYER4 - 1].text = "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER4 + "exp", ""))
								.ToString( "#,0" );
						}	
					}
							
				}else if(obj.name == "lvup" + PLAYER5){//小悪魔
					// Slot 5 branch. It unlocks at 70,500 EXP with 67,751 damage.
					double expSum2 = double.Parse( PlayerPrefs.GetString ("expSum", "0") );
					double exp2 = double.Parse(PlayerPrefs.GetString ("player" + PLAYER5 + "exp", kaihou [PLAYER5 - 1]
						.ToString ("0")));
					
					if(exp2 < expSum2){
						obj.GetComponent<SpriteRenderer>().color = new Color(0.8f,0.8f,0.8f,1);
						buttonObject = obj;
						PlayerPrefs.SetString ("expSum", (expSum2 - exp2).ToString ("0"));
						if(PlayerPrefs.GetInt ("bgmStop", 0) == 0){
							audio.PlayOneShot(audio.clip);
						}

						// Unlock when the name label is empty, otherwise level up.
						if(nameText[PLAYER5 - 1].text == string.Empty){
							Instantiate(kaihouEffect,charas[PLAYER5 - 1].transform.position,Quaternion.identity);
							PlayerPrefs.SetInt ("nakama", PlayerPrefs.GetInt ("nakama", 0)+1);
							Text nakama = GameObject.Find("nakama").GetComponent<Text>(); 
							nakama.text = "仲間　" + PlayerPrefs.GetInt ("nakama", 0)+ "/10";
							PlayerPrefs.SetString ("player" + PLAYER5 +"damage", power [PLAYER5 - 1].ToString("0"));
							PlayerPrefs.SetString ("player" + PLAYER5 + "exp", kaihou [PLAYER5 - 1].ToString ("0"));
							PlayerPrefs.SetInt ("player" + PLAYER5 + "lv", 1);
							charas[PLAYER5 - 1].color = new Color(1,1,1,1);
							lvText[PLAYER5 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER5 + "lv", 0);
						attackText[PLAYER5 - 1].text = "攻撃力："  +  double.Parse(PlayerPrefs.GetString ("player"+PLAYER5+"damage", ""))
								.ToString( "#,0" );
							expText[PLAYER5 - 1].text =  "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER5 + "exp", ""))
								.ToString( "#,0" );
							kaihouText[PLAYER5 - 1].text = "レベルアップ";
							nameText[PLAYER5 - 1].text = "小悪魔"; 
						}else{
							Instantiate(kaihouEffect,charas[PLAYER5 - 1].transform.position,Quaternion.identity);
							PlayerPrefs.SetInt ("player" + PLAYER5 + "lv", PlayerPrefs.GetInt ("player" + PLAYER5 + "lv", 0)+1);
							double ninzu = 0;
							for(int i = 1; i <= PlayerPrefs.GetInt ("player" + PLAYER5 + "lv", 0) ; i ++){
								if(i % 300 == 0){
									ninzu *= 10*100;
								}else if(i % 200 == 0){
									ninzu *= 10*1000;
								}else if(i % 100 == 0){
									ninzu *= 10*10000;
								}else if(i % 10 == 0){
									ninzu += i+110000;           
								}else{
									// Reaching level 2 adds (1+23045)+(2+23045) = 46,093 damage.
									ninzu += i+23045;           
								}
							}
							PlayerPrefs.SetString ("player"+PLAYER5+"damage", 
							                       (double.Parse(PlayerPrefs.GetString ("player"+PLAYER5+"damage","")) +  ninzu  )
							                       .ToString ("0"));
							PlayerPrefs.SetString ("player" + PLAYER5 + "exp", 
							                       (double.Parse(PlayerPrefs.GetString ("player" + PLAYER5 + "exp", ""))*1.15f)
							                       .ToString ("0"));
							lvText[PLAYER5 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER5 + "lv", 0);
							attackText[PLAYER5 - 1].text = "攻撃力："  +  double.Parse(PlayerPrefs.GetString ("player"+PLAYER5+"damage", "")).ToString( "#,0" );
							expText[PLAYER5 - 1].text = "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER5 + "exp", ""))
								.ToString( "#,0" );
						}	
					}
						
				}else if(obj.name == "lvup" + PLAYER6){	//パチュリー				
					// Slot 6 branch. It unlocks at 1,150,000 EXP with 917,341 damage.
					double expSum2 = double.Parse( PlayerPrefs.GetString ("expSum", "0") );
					double exp2 = double.Parse(PlayerPrefs.GetString ("player" + PLAYER6 + "exp", kaihou [PLAYER6 - 1]
						.ToString ("0")));
					
					if(exp2 < expSum2){
						obj.GetComponent<SpriteRenderer>().color = new Color(0.8f,0.8f,0.8f,1);
						buttonObject = obj;
						PlayerPrefs.SetString ("expSum", (expSum2 - exp2).ToString ("0"));
						if(PlayerPrefs.GetInt ("bgmStop", 0) == 0){
							audio.PlayOneShot(audio.clip);
						}

						// Unlock when the name label is empty, otherwise level up.
						if(nameText[PLAYER6 - 1].text == string.Empty){
							Instantiate(kaihouEffect,charas[PLAYER6 - 1].transform.position,Quaternion.identity);
							PlayerPrefs.SetInt ("nakama", PlayerPrefs.GetInt ("nakama", 0)+1);
							Text nakama = GameObject.Find("nakama").GetComponent<Text>(); 
							nakama.text = "仲間　" + PlayerPrefs.GetInt ("nakama", 0)+ "/10";
							PlayerPrefs.SetString ("player" + PLAYER6 +"damage", power [PLAYER6 - 1].ToString("0"));
							PlayerPrefs.SetString ("player" + PLAYER6 + "exp", kaihou [PLAYER6 - 1].ToString ("0"));
							PlayerPrefs.SetInt ("player" + PLAYER6 + "lv", 1);
							charas[PLAYER6 - 1].color = new Color(1,1,1,1);
							lvText[PLAYER6 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER6 + "lv", 0);
						attackText[PLAYER6 - 1].text = "攻撃力："  +  double.Parse(PlayerPrefs.GetString ("player"+PLAYER6+"damage", ""))
								.ToString( "#,0" );
							expText[PLAYER6 - 1].text =  "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER6 + "exp", ""))
								.ToString( "#,0" );
							kaihouText[PLAYER6 - 1].text = "レベルアップ";
							nameText[PLAYER6 - 1].text = "パチュリー"; 
						}else{
							Instantiate(kaihouEffect,charas[PLAYER6 - 1].transform.position,Quaternion.identity);
							PlayerPrefs.SetInt ("player" + PLAYER6 + "lv", PlayerPrefs.GetInt ("player" + PLAYER6 + "lv", 0)+1);
							double ninzu = 0;
							for(int i = 1; i <= PlayerPrefs.GetInt ("player" + PLAYER6 + "lv", 0) ; i ++){
								if(i % 300 == 0){
									ninzu *= 10*100;
								}else if(i % 200 == 0){
									ninzu *= 10*1000;
								}else if(i % 100 == 0){
									ninzu *= 10*10000;
								}else if(i % 10 == 0){
									ninzu += i+1705698;           
								}else{
									// Reaching level 2 adds 2 × 315,789 + 3 = 631,581 damage.
									ninzu += i+315789;           
								}
							}
							PlayerPrefs.SetString ("player"+PLAYER6+"damage", 
							                       (double.Parse(PlayerPrefs.GetString ("player"+PLAYER6+"damage","")) +  ninzu  )
							                       .ToString ("0"));
							PlayerPrefs.SetString ("player" + PLAYER6 + "exp", 
							                       (double.Parse(PlayerPrefs.GetString ("player" + PLAYER6 + "exp", ""))*1.15f)
							                       .ToString ("0"));
							lvText[PLAYER6 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER6 + "lv", 0);
						attackText[PLAYER6 - 1].text = "攻撃力：" + double.Parse(PlayerPrefs.GetString ("player"+PLAYER6+"damage", ""))
								.ToString( "#,0" );
							expText[PLAYER6 - 1].text = "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER6 + "exp", ""))
								.ToString( "#,0" );
						}	
					}
						
				}else if(obj.name == "lvup" + PLAYER7){  //レミリア
					// Slot 7 branch. Here the float factor shows: 21,920,000 × 1.15f ≈
					// 25,207,999.48, which is saved as 25,207,999 rather than 25,208,000.
					double expSum2 = double.Parse( PlayerPrefs.GetString ("expSum", "0") );
					double exp2 = double.Parse(PlayerPrefs.GetString ("player" + PLAYER7 + "exp", kaihou [PLAYER7 - 1]
						.ToString ("0")));
					
					if(exp2 < expSum2){
						obj.GetComponent<SpriteRenderer>().color = new Color(0.8f,0.8f,0.8f,1);
						buttonObject = obj;
						
						PlayerPrefs.SetString ("expSum", (expSum2 - exp2).ToString ("0"));
						if(PlayerPrefs.GetInt ("bgmStop", 0) == 0){
						 	audio.PlayOneShot(audio.clip);
						}
	
						// Unlock when the name label is empty, otherwise level up.
						if(nameText[PLAYER7 - 1].text == string.Empty){
							Instantiate(kaihouEffect,charas[PLAYER7 - 1].transform.position,Quaternion.identity);
							PlayerPrefs.SetInt ("nakama", PlayerPrefs.GetInt ("nakama", 0)+1);
							Text nakama = GameObject.Find("nakama").GetComponent<Text>(); 
							nakama.text = "仲間　" + PlayerPrefs.GetInt ("nakama", 0)+ "/10";
							PlayerPrefs.SetString ("player" + PLAYER7 +"damage", power [PLAYER7 - 1].ToString("0"));
							PlayerPrefs.SetString ("player" + PLAYER7 + "exp", kaihou [PLAYER7 - 1].ToString ("0"));
							PlayerPrefs.SetInt ("player" + PLAYER7 + "lv", 1);
							charas[PLAYER7 - 1].color = new Color(1,1,1,1);
							lvText[PLAYER7 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER7 + "lv", 0);
						attackText[PLAYER7 - 1].text = "攻撃力："  +  double.Parse(PlayerPrefs.GetString ("player"+PLAYER7+"damage", ""))
								.ToString( "#,0" );
							expText[PLAYER7 - 1].text =  "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER7 + "exp", ""))
								.ToString( "#,0" );
							kaihouText[PLAYER7 - 1].text = "レベルアップ";
							nameText[PLAYER7 - 1].text = "レミリア"; 
						}else{
							Instantiate(kaihouEffect,charas[PLAYER7 - 1].transform.position,Quaternion.identity);
							PlayerPrefs.SetInt ("player" + PLAYER7 + "lv", PlayerPrefs.GetInt ("player" + PLAYER7 + "lv", 0)+1);
							double ninzu = 0;
							for(int i = 1; i <= PlayerPrefs.GetInt ("player" + PLAYER7 + "lv", 0) ; i ++){
								if(i % 300 == 0){
									ninzu *= 10*100;
								}else if(i % 200 == 0){
									ninzu *= 10*1000;
								}else if(i % 100 == 0){
									ninzu *= 10*10000;
								}else if(i % 10 == 0){
									ninzu += i+20568745;           
								}else{
									// Reaching level 2 adds 2 × 4,587,456 + 3 = 9,174,915 damage.
									ninzu += i+4587456;           
								}
							}
							PlayerPrefs.SetString ("player"+PLAYER7+"damage", 
							                       (double.Parse(PlayerPrefs.GetString ("player"+PLAYER7+"damage","")) +  ninzu  )
							                       .ToString ("0"));
							PlayerPrefs.SetString ("player" + PLAYER7 + "exp", 
							                       (double.Parse(PlayerPrefs.GetString ("player" + PLAYER7 + "exp", ""))*1.15f)
							                       .ToString ("0"));
							lvText[PLAYER7 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER7 + "lv", 0);
						attackText[PLAYER7 - 1].text = "攻撃力："  + double.Parse(PlayerPrefs.GetString ("player"+PLAYER7+"damage", ""))
								.ToString( "#,0" );
							expText[PLAYER7 - 1].text =  "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER7 + "exp", ""))
								.ToString( "#,0" );
						}	
					}
							
				}else if(obj.name == "lvup" + PLAYER8){ //フランドール
					// Slot 8 branch. It unlocks at 483,500,000 EXP with 325,957,500 damage.
					double expSum2 = double.Parse( PlayerPrefs.GetString ("expSum", "0") );
					double exp2 = double.Parse(PlayerPrefs.GetString ("player" + PLAYER8 + "exp", kaihou [PLAYER8 - 1]
						.ToString ("0")));
					
					if(exp2 < expSum2){
						obj.GetComponent<SpriteRenderer>().color = new Color(0.8f,0.8f,0.8f,1);
						buttonObject = obj;
						
						PlayerPrefs.SetString ("expSum", (expSum2 - exp2).ToString ("0"));
						if(PlayerPrefs.GetInt ("bgmStop", 0) == 0){
							audio.PlayOneShot(audio.clip);
						}
	
						// Unlock when the name label is empty, otherwise level up.
						if(nameText[PLAYER8 - 1].text == string.Empty){
							Instantiate(kaihouEffect,charas[PLAYER8 - 1].transform.position,Quaternion.identity);
							PlayerPrefs.SetInt ("nakama", PlayerPrefs.GetInt ("nakama", 0)+1);
							Text nakama = GameObject.Find("nakama").GetComponent<Text>(); 
							nakama.text = "仲間　" + PlayerPrefs.GetInt ("nakama", 0)+ "/10";
							PlayerPrefs.SetString ("player" + PLAYER8 +"damage", power [PLAYER8 - 1].ToString("0"));
							PlayerPrefs.SetString ("player" + PLAYER8 + "exp", kaihou [PLAYER8 - 1].ToString ("0"));
							PlayerPrefs.SetInt ("player" + PLAYER8 + "lv", 1);
							charas[PLAYER8 - 1].color = new Color(1,1,1,1);
							lvText[PLAYER8 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER8 + "lv", 0);
						attackText[PLAYER8 - 1].text = "攻撃力："  + double.Parse(PlayerPrefs.GetString ("player"+PLAYER8+"damage", ""))
								.ToString( "#,0" );
							expText[PLAYER8 - 1].text =  "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER8 + "exp", ""))
								.ToString( "#,0" );
							kaihouText[PLAYER8 - 1].text = "レベルアップ";
							nameText[PLAYER8 - 1].text = "フランドール"; 
						}else{
							Instantiate(kaihouEffect,charas[PLAYER8 - 1].transform.position,Quaternion.identity);
							PlayerPrefs.SetInt ("player" + PLAYER8 + "lv", PlayerPrefs.GetInt ("player" + PLAYER8 + "lv", 0)+1);
							double ninzu = 0;
							for(int i = 1; i <= PlayerPrefs.GetInt ("player" + PLAYER8 + "lv", 0) ; i ++){
								if(i % 300 == 0){
									ninzu *= 10*100;
								}else if(i % 200 == 0){
									ninzu *= 10*1000;
								}else if(i % 100 == 0){
									ninzu *= 10*10000;
								}else if(i % 10 == 0){
									ninzu += i+401547896;           
								}else{
									// Reaching level 2 adds 2 × 105,478,965 + 3 = 210,957,933
									// damage.
									ninzu += i+105478965;           
								}
							}
							PlayerPrefs.SetString ("player"+PLAYER8+"damage", 
							                       (double.Parse(PlayerPrefs.GetString ("player"+PLAYER8+"damage","")) +  ninzu  )
							                       .ToString ("0"));
							PlayerPrefs.SetString ("player" + PLAYER8 + "exp", 
							                       (double.Parse(PlayerPrefs.GetString ("player" + PLAYER8 + "exp", ""))*1.15f)
							                       .ToString ("0"));
							lvText[PLAYER8 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER8 + "lv", 0);
						attackText[PLAYER8 - 1].text = "攻撃力："  +  double.Parse(PlayerPrefs.GetString ("player"+PLAYER8+"damage", ""))
								.ToString( "#,0" );
							expText[PLAYER8 - 1].text = "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER8 + "exp", ""))
								.ToString( "#,0" );
						}	
					}
						
				}else if(obj.name == "lvup" + PLAYER9){ //魔理沙
					// Slot 9 branch. It unlocks at 17,713,050,000 EXP. That value is beyond int
					// range, which is why the tables are ulong.
					double expSum2 = double.Parse( PlayerPrefs.GetString ("expSum", "0") );
					double exp2 = double.Parse(PlayerPrefs.GetString ("player" + PLAYER9 + "exp", kaihou [PLAYER9 - 1]
						.ToString ("0")));
					
					if(exp2 < expSum2){
						obj.GetComponent<SpriteRenderer>().color = new Color(0.8f,0.8f,0.8f,1);
						buttonObject = obj;
						
						PlayerPrefs.SetString ("expSum", (expSum2 - exp2).ToString ("0"));
						if(PlayerPrefs.GetInt ("bgmStop", 0) == 0){
							audio.PlayOneShot(audio.clip);
						}
	
						// Unlock when the name label is empty, otherwise level up.
						if(nameText[PLAYER9 - 1].text == string.Empty){
							Instantiate(kaihouEffect,charas[PLAYER9 - 1].transform.position,Quaternion.identity);
							PlayerPrefs.SetInt ("nakama", PlayerPrefs.GetInt ("nakama", 0)+1);
							Text nakama = GameObject.Find("nakama").GetComponent<Text>(); 
							nakama.text = "仲間　" + PlayerPrefs.GetInt ("nakama", 0)+ "/10";
							PlayerPrefs.SetString ("player" + PLAYER9+"damage", power [PLAYER9 - 1].ToString("0"));
							PlayerPrefs.SetString ("player" + PLAYER9 + "exp", kaihou [PLAYER9 - 1].ToString ("0"));
							PlayerPrefs.SetInt ("player" + PLAYER9 + "lv", 1);
							charas[PLAYER9 - 1].color = new Color(1,1,1,1);
							lvText[PLAYER9 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER9 + "lv", 0);
						attackText[PLAYER9 - 1].text = "攻撃力："  +  double.Parse(PlayerPrefs.GetString ("player"+PLAYER9+"damage", ""))
								.ToString( "#,0" );
							expText[PLAYER9 - 1].text =  "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER9 + "exp", ""))
								.ToString( "#,0" );
							kaihouText[PLAYER9 - 1].text = "レベルアップ";
							nameText[PLAYER9 - 1].text = "魔理沙"; 
						}else{
							Instantiate(kaihouEffect,charas[PLAYER9 - 1].transform.position,Quaternion.identity);
							PlayerPrefs.SetInt ("player" + PLAYER9 + "lv", PlayerPrefs.GetInt ("player" + PLAYER9 + "lv", 0)+1);
							double ninzu = 0;
							for(int i = 1; i <= PlayerPrefs.GetInt ("player" + PLAYER9 + "lv", 0) ; i ++){
								if(i % 300 == 0){
									ninzu *= 10*100;
								}else if(i % 200 == 0){
									ninzu *= 10*1000;
								}else if(i % 100 == 0){
									ninzu *= 10*10000;
								}else if(i % 10 == 0){
									// These literals exceed int range, so they are long, and i
									// plus the literal is added in long before it is converted to
									// double.
									ninzu += i+14054789254;           
								}else{
									// Reaching level 2 adds 2 × 3,583,652,547 + 3 = 7,167,305,097
									// damage.
									ninzu += i+3583652547;           
								}
							}
							PlayerPrefs.SetString ("player"+PLAYER9+"damage", 
							                       (double.Parse(PlayerPrefs.GetString ("player"+PLAYER9+"damage","")) +  ninzu  )
							                       .ToString ("0"));
							PlayerPrefs.SetString ("player" + PLAYER9 + "exp", 
							                       (double.Parse(PlayerPrefs.GetString ("player" + PLAYER9 + "exp", ""))*1.15f)
							                       .ToString ("0"));
							lvText[PLAYER9 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER9 + "lv", 0);
						attackText[PLAYER9 - 1].text = "攻撃力：" + double.Parse(PlayerPrefs.GetString ("player"+PLAYER9+"damage", ""))
								.ToString( "#,0" );
							expText[PLAYER9 - 1].text = "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER9 + "exp", ""))
								.ToString( "#,0" );
						}	
					}
						
				}else if(obj.name == "lvup" + PLAYER10){ //霊夢
					// Slot 10 branch, the most expensive. Its first scaled cost falls about 23,689
					// short of an exact 15 percent rise on 993,595,630,000, because of the float
					// factor.
					double expSum2 = double.Parse( PlayerPrefs.GetString ("expSum", "0") );
					double exp2 = double.Parse(PlayerPrefs.GetString ("player" + PLAYER10 + "exp", kaihou [PLAYER10 - 1]
						.ToString ("0")));
					
					if(exp2 < expSum2){
						obj.GetComponent<SpriteRenderer>().color = new Color(0.8f,0.8f,0.8f,1);
						buttonObject = obj;
						
						PlayerPrefs.SetString ("expSum", (expSum2 - exp2).ToString ("0"));
						if(PlayerPrefs.GetInt ("bgmStop", 0) == 0){
							audio.PlayOneShot(audio.clip);
						}

						// Unlock when the name label is empty, otherwise level up.
						if(nameText[PLAYER10 - 1].text == string.Empty){
							Instantiate(kaihouEffect,charas[PLAYER10 - 1].transform.position,Quaternion.identity);
							PlayerPrefs.SetInt ("nakama", PlayerPrefs.GetInt ("nakama", 0)+1);
							Text nakama = GameObject.Find("nakama").GetComponent<Text>(); 
							nakama.text = "仲間　" + PlayerPrefs.GetInt ("nakama", 0)+ "/10";
							PlayerPrefs.SetString ("player" + PLAYER10 +"damage", power [PLAYER10 - 1].ToString("0"));
							PlayerPrefs.SetString ("player" + PLAYER10 + "exp", kaihou [PLAYER10 - 1].ToString ("0"));
							PlayerPrefs.SetInt ("player" + PLAYER10 + "lv", 1);
							charas[PLAYER10 - 1].color = new Color(1,1,1,1);
							lvText[PLAYER10 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER10 + "lv", 0);
						attackText[PLAYER10 - 1].text = "攻撃力："  + double.Parse(PlayerPrefs.GetString ("player"+PLAYER10+"damage", ""))
								.ToString( "#,0" );
							expText[PLAYER10 - 1].text =  "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER10 + "exp", ""))
								.ToString( "#,0" );
							kaihouText[PLAYER10 - 1].text = "レベルアップ";
							nameText[PLAYER10 - 1].text = "霊夢"; 
						}else{
							Instantiate(kaihouEffect,charas[PLAYER10 - 1].transform.position,Quaternion.identity);
							PlayerPrefs.SetInt ("player" + PLAYER10 + "lv", PlayerPrefs.GetInt ("player" + PLAYER10 + "lv", 0)+1);
							double ninzu = 0;
							for(int i = 1; i <= PlayerPrefs.GetInt ("player" + PLAYER10 + "lv", 0) ; i ++){
								if(i % 300 == 0){
									ninzu *= 10*100;
								}else if(i % 200 == 0){
									ninzu *= 10*1000;
								}else if(i % 100 == 0){
									ninzu *= 10*10000;
								}else if(i % 10 == 0){
									// Long literal again, as in slot 9.
									ninzu += i+708746985412;           
								}else{
									// Reaching level 2 adds 2 × 143,573,654,712 + 3 =
									// 287,147,309,427 damage.
									ninzu += i+143573654712;          
								}
							}

							PlayerPrefs.SetString ("player"+PLAYER10+"damage", 
							                       (double.Parse(PlayerPrefs.GetString ("player"+PLAYER10+"damage","")) +  ninzu  )
							                       .ToString ("0"));
							PlayerPrefs.SetString ("player" + PLAYER10 + "exp", 
							                       (double.Parse(PlayerPrefs.GetString ("player" + PLAYER10 + "exp", ""))*1.15f)
							                       .ToString ("0"));
							lvText[PLAYER10 - 1].text = "Lv" +  PlayerPrefs.GetInt ("player" + PLAYER10 + "lv", 0);
						attackText[PLAYER10 - 1].text = "攻撃力："  +double.Parse(PlayerPrefs.GetString ("player"+PLAYER10+"damage", ""))
								.ToString( "#,0" );
							expText[PLAYER10 - 1].text = "次のLvまで：" + double.Parse(PlayerPrefs.GetString ("player" + PLAYER10 + "exp", ""))
								.ToString( "#,0" );
						}	
					}

				}
			}
		}
		// Releasing the mouse ends the press, wherever the pointer is.
		if (Input.GetMouseButtonUp (0)) {
			if(buttonObject != null){
				// The button is reset to white even if the pool can no longer afford it. The next
				// frame's tint loop dims it again if needed.
				buttonObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
				// Clearing this lets Update resume re-tinting all ten buttons.
				buttonObject = null;
			}

		}
	}
}
