/*
 * Turns clicks on named 2D colliders into scene changes and battle controls. Each click becomes a
 * world point tested with Physics2D.OverlapPoint, and the hit object's name picks the action. A
 * menu button is skipped when its scene is already loaded. Otherwise it turns grey, plays the tap
 * sound unless the bgmStop preference is non-zero, and changes scene. Start hides timeCanvas
 * outside questScene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TransitionScript : MonoBehaviour {

	/// <summary>
	/// Public and static, so it is shared by all instances; Update ignores clicks while it is
	/// false, and Start sets it back to true.
	/// </summary>
	public static bool transionFlg = true;//処理の吸収

	void Start() {
		if(Application.loadedLevelName !="questScene"){
			setVisible(false);
		}else{
			setVisible(true);
		}
		transionFlg=true;
	}

	private Vector3 aTapPoint; //タップポイント
	void Update() {

		if(transionFlg && Input.GetMouseButtonDown(0)){
			aTapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Collider2D collition2d = Physics2D.OverlapPoint(aTapPoint);
			//オブジェクトごとにタップしたかどうか判定
			if (collition2d){
				GameObject target = collition2d.transform.gameObject;
				//タップ演出(暗くする)
				if(target.name == "battle"){
					if(Application.loadedLevelName !="mainScene"){
					target.GetComponent<SpriteRenderer>().color = new Color(0.8f, 0.8f, 0.8f, 1f);
					if(PlayerPrefs.GetInt("bgmStop",0)==0){audio.PlayOneShot(audio.clip);}
					FadeManager.Instance.LoadLevel("mainScene" , 0.25f , Color.black);
					}
				}else if(target.name == "quest"){
					if(Application.loadedLevelName !="questScene"){
					target.GetComponent<SpriteRenderer>().color = new Color(0.8f, 0.8f, 0.8f, 1f);
					if(PlayerPrefs.GetInt("bgmStop",0)==0){audio.PlayOneShot(audio.clip);}
					FadeManager.Instance.LoadLevel("questScene" , 0.25f , Color.black);
					}
				}else if(target.name == "levelUp"){
					if(Application.loadedLevelName !="levelUpScene"){
					target.GetComponent<SpriteRenderer>().color = new Color(0.8f, 0.8f, 0.8f, 1f);
					if(PlayerPrefs.GetInt("bgmStop",0)==0){audio.PlayOneShot(audio.clip);}
					// levelUp and zukan skip the fade and load directly through loadlv after a
					// short delay.
					StartCoroutine(loadlv("levelUpScene"));
					}
				}else if(target.name == "zukan"){
					if(Application.loadedLevelName !="zukanScene"){
					target.GetComponent<SpriteRenderer>().color = new Color(0.8f, 0.8f, 0.8f, 1f);
					if(PlayerPrefs.GetInt("bgmStop",0)==0){audio.PlayOneShot(audio.clip);}
					StartCoroutine(loadlv("zukanScene"));
					}
                }else if(target.name == "bai"){
                    if (GameObject.Find("baiText").GetComponent<Text>().text == "通常")
                    {
                        GameObject.Find("baiText").GetComponent<Text>().text = "倍速";
                        // WaitForSeconds runs on scaled time, so at scale 2 every delay in the
                        // attack loops below takes half as long in real time.
                        Time.timeScale = 2;
                    }
                    else
                    {
                        GameObject.Find("baiText").GetComponent<Text>().text = "通常";
                        Time.timeScale = 1;
                    }
				}else if(target.name == "c"){
					// The attack loops below run only while their bossSlider is non-zero, so
					// emptying this slider ends any loop bound to it.
					GameObject.Find("BossSlider").GetComponent<Slider>().value=0;
				}
			}
		}
	}

	IEnumerator loadlv(string sceneName) {
		// The 0.15 s pause leaves the grey tint and the sound visible before LoadLevel replaces
		// the scene.
		yield return new WaitForSeconds(0.15f);
		Application.LoadLevel(sceneName);
	}

	public void setVisible(bool status){
		if (GameObject.Find("timeCanvas") != null)
		{
			GameObject.Find("timeCanvas").GetComponent<Canvas>().enabled = status;
		}
	}

}
