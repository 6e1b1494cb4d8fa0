/*
 * Runs a tutorial dialogue driven by taps. Start launches a coroutine that waits two seconds,
 * builds the speech bubble and the menu, finds the tutorialText label and shows the greeting. Only
 * after that does it set kaisiFlg, so Update never touches tText before it is assigned. Each later
 * click steps count through the switch, which shows the next line, plays the tap sound and moves a
 * highlight across the menu objects, ending with a fade to mainScene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TutorialScript : MonoBehaviour {
	
	public GameObject fukidasi;
	public GameObject menu;

	
	private Text tText;
    /// <summary>
    /// Starts at 1, so the first tap after the greeting shows the line from case 1.
    /// </summary>
    private int count = 1;	
	private bool kaisiFlg=false;//処理の吸収
	private Vector3 aTapPoint; //タップポイント
	
	void Start(){
		StartCoroutine(tutorial());
	}

	void Update(){
		if(kaisiFlg && Input.GetMouseButtonDown(0)){
			aTapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Collider2D collition2d = Physics2D.OverlapPoint(aTapPoint);
			//オブジェクトごとにタップしたかどうか判定
			if (collition2d){
				GameObject target = collition2d.transform.gameObject;
				if(target.name == "BGMbutton"){
				}
			}

            // The switch sits outside the collider check, so a click anywhere on screen advances
            // the dialogue, whether or not it hits a collider.
            switch (count)
            {
                case (0):
                    count++;
                    audio.PlayOneShot(audio.clip);
                    break;
                case (1):
                    count++;
                    tText.text = "突然だけど、紅魔館に\n侵入者がたくさん来たのよ。";
                    audio.PlayOneShot(audio.clip);
                    break;
                case (2):
                    count++;
                    tText.text = "珍しい事もあるものね。\n全員返り討ちにしましょう。";
                    audio.PlayOneShot(audio.clip);
                    break;
                case (3):
                    count++;
                    tText.text = "じゃぁ、さっそくだけど\n簡単に操作説明をするわ。";
                    audio.PlayOneShot(audio.clip);
                    break;
                case (4):
                    count++;
                    // Cases 4 to 11 tint one menu object red and reset the previous one to white.
                    // Case 5 also tints 1(Clone) cyan. GameObject.Find needs each named object to
                    // be active in the scene by the time its tap arrives.
                    GameObject.Find("battle").GetComponent<SpriteRenderer>().color = Color.red;
                    tText.text = "今見ているのは戦闘画面。\n今は戦っていないけれど。";
                    audio.PlayOneShot(audio.clip);
                    break;
                case (5):
                    count++;
                    GameObject.Find("1(Clone)").GetComponent<SpriteRenderer>().color = Color.cyan;
                    tText.text = "敵をタップするとダメージを\n与えられ、経験値が入るのよ。";
                    audio.PlayOneShot(audio.clip);
                    break;
                case (6):
                    GameObject.Find("battle").GetComponent<SpriteRenderer>().color = Color.white;
                    GameObject.Find("1(Clone)").GetComponent<SpriteRenderer>().color = Color.white;
                    GameObject.Find("levelUp").GetComponent<SpriteRenderer>().color = Color.red;
                    count++;
                    tText.text = "タップしなくても、\nレベルアップ画面から住民を\nレベルアップすれば";
                    audio.PlayOneShot(audio.clip);
                    break;
                case (7):
                    count++;
                    tText.text = "住民が自動的に\n戦いだしてくれるわ。";
                    audio.PlayOneShot(audio.clip);
                    break;
                case (8):
                    count++;
                    tText.text = "放っておいても経験値が溜まっていくからね。";
                    audio.PlayOneShot(audio.clip);
                    break;
                case (9):
                    GameObject.Find("levelUp").GetComponent<SpriteRenderer>().color = Color.white;
                    GameObject.Find("quest").GetComponent<SpriteRenderer>().color = Color.red;
                    count++;
                    tText.text = "修行をすればもっと効率よく\n経験値が手に入る…かも。";
                    audio.PlayOneShot(audio.clip);
                    break;
                case (10):
                    GameObject.Find("quest").GetComponent<SpriteRenderer>().color = Color.white;
                    GameObject.Find("zukan").GetComponent<SpriteRenderer>().color = Color.red;
                    count++;
                    tText.text = "詳しい説明はオプション→ヘルプから見れるわ。";
                    audio.PlayOneShot(audio.clip);
                    break;
                case (11):
                    count++;
                    GameObject.Find("zukan").GetComponent<SpriteRenderer>().color = Color.white;
                    tText.text = "それじゃ、今日も紅魔館の平和の為に頑張りましょう。";
                    audio.PlayOneShot(audio.clip);
                    break;
                case (12):
                    // The last step fades to mainScene over two seconds; count is not incremented,
                    // so it stays at 12.
                    FadeManager.Instance.LoadLevel("mainScene", 2f, Color.black);
                    break;
            }
		}
    }
		
	IEnumerator tutorial() {
        yield return new WaitForSeconds(2);
		GameObject fukidasiObject =(GameObject)Instantiate(fukidasi);
		// Passing false keeps the prefab's local layout, so the bubble is placed relative to
		// Canvas instead of keeping its world position.
		fukidasiObject.transform.SetParent(GameObject.Find("Canvas").transform, false);
		Instantiate(menu);
        tText = GameObject.Find("tutorialText").GetComponent<Text>();
        tText.text = "やっと来たわね。";
        // Tap handling in Update begins only here, once tText and the first line are in place.
        kaisiFlg = true;
	}
}
