/*
 * Lets the player tap one of ten characters on the scene and send it on a timed training quest for
 * experience points. Update detects a tap on a 2D collider, picks that character's duration and
 * reward from the object name, and asks for confirmation in a dialog. Accepting sets questFlg and
 * the matching CommonScript flag, shows a random speech line, and animates the character.
 * deleteObject then hides it and starts questStart, which runs the countdown and clears the flag.
 * Finally questStart rolls success and adds the reward to the stored "expSum" total. One instance
 * persists across scene loads.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class QuestScript : MonoBehaviour
{
    public Font font;
    /// <summary>
    /// Prefab created once for each accepted quest. It must contain an object named "kaiwa", and
    /// deleteObject finds its instance again by the name "iyadaCanvas(Clone)" to destroy it.
    /// </summary>
    public GameObject iyadaCanvas;
    /// <summary>
    /// Parent for the countdown labels, kept alive across scenes so that running countdowns survive
    /// a scene change.
    /// </summary>
    GameObject canvasObject;
    GameObject kaiwaText;
    /// <summary>
    /// World-space point of the last tap, reused only within the same Update call.
    /// </summary>
    Vector3 aTapPoint;
    /// <summary>
    /// Character chosen by the last tap. deleteObject and questStart still read it after the
    /// confirmation dialog closes, so a later tap while no quest is running replaces it.
    /// </summary>
    GameObject playerObj;
    /// <summary>
    /// True from acceptance until deleteObject runs. While it is set, taps are ignored and Update
    /// only keeps the speech text above the character.
    /// </summary>
    bool questFlg = false;
    /// <summary>
    /// Quest length in seconds, 30 for p1 up to 300 for p10. The reward is the stored damage value
    /// times a factor rising from 10 to 31.
    /// </summary>
    int questTime = 0;
    double questExp = 0;
    string questPlayerName = null;
    /// <summary>
    /// Where the character stood before the tween moved it. questStart places the countdown label
    /// at this spot.
    /// </summary>
    Vector2 questPlayerVecter;
    /// <summary>
    /// Five lines per character, picked at random when a quest is accepted.
    /// </summary>
    string[] p1kaiwaIn;
    string[] p2kaiwaIn;
    string[] p3kaiwaIn;
    string[] p4kaiwaIn;
    string[] p5kaiwaIn;
    string[] p6kaiwaIn;
    string[] p7kaiwaIn;
    string[] p8kaiwaIn;
    string[] p9kaiwaIn;
    string[] p10kaiwaIn;
    /// <summary>
    /// Static, so it is shared by every copy of this script created when a scene reloads. Only the
    /// first copy to run Start sees false and survives.
    /// </summary>
    static bool create = false;

    // Use this for initialization
    void Start()
    {
        p1kaiwaIn = new string[] { "＼また、お掃除の邪魔する～／", "＼時間を止めれば一瞬よ／", "＼私に命令するなんて何様のつもり...／", "＼これも仕事...／", "＼道に迷う筈がないじゃない／" };
        p2kaiwaIn = new string[] { "＼お化けも出るし、たまんないわ／", "＼あんた、もしかして鳥目？／", "＼そーなのかー／", "＼変な奴って誰のことよ／", "＼それはまぁ、当然成功するよ／" };
        p3kaiwaIn = new string[] { "＼うー。覚えてろよ／", "＼おっと、私は忙しいんだ／", "＼ブーブー／", "＼まぁしょうがない／", "＼どうなっても知らないぜ／" };
        p4kaiwaIn = new string[] { "＼くそ、背水の陣だ！／", "＼くそ、とりあえず逃げたい！／", "＼ついてくるなよ～／", "＼あんた、どういう教育を受けたのよ／", "＼こっちには何もなくてよ？／" };
        p5kaiwaIn = new string[] { "＼分かった、分かった／", "＼後で怖いぜ？／", "＼どうなっても知らないぜ。／", "＼後で後悔する羽目になるぜ？／", "＼いい度胸してるじゃあないか！／" };
        p6kaiwaIn = new string[] { "＼・・・ところで、あんた、誰？／", "＼持ってかないでー／", "＼うーん、最近、目が悪くなったわ／", "＼今それどころじゃないのよー／", "＼しくしく...／" };
        p7kaiwaIn = new string[] { "＼やっぱり、人間って使えないわね／", "＼で？／", "＼私、病弱っ娘なのよ／", "＼暑い夜になりそうね／", "＼能ある鷹は尻尾隠さず...よ／" };
        p8kaiwaIn = new string[] { "＼甘いわ！／", "＼なんかお呼びかしら？／", "＼私は４９５年間一回も、お外に出てないのに...／", "＼だましたりしてない？／", "＼一緒に遊んでくれるのかしら？／" };
        p9kaiwaIn = new string[] { "＼きのこあるかなぁ／", "＼いつもの事だな／", "＼異変起きねぇかな／", "＼わぁ、敵がいっぱいだぁ／", "＼霊夢に勝つ為だ・・・／" };
        p10kaiwaIn = new string[] { "＼お金落ちてるかしら／", "＼めんどくさいわねぇ／", "＼わかったわよ、行けばいいんでしょ／", "＼なんで私お手伝いしてるんだろ...／", "＼私のお賽銭とったの誰だああ／" };

        if (!create)
        {
            DontDestroyOnLoad(gameObject);
            create = true;
        }
        else
        {
            // Destroy takes effect at the end of the frame, so the doomed copy returns here and
            // leaves the new scene's timeCanvas alone.
            Destroy(gameObject);
            return;
        }
        // Runs only in the surviving instance. A found canvas is also kept across loads so that
        // countdown labels parented to it live on.
        canvasObject = GameObject.Find("timeCanvas");
        DontDestroyOnLoad(canvasObject);
    }

    // Update is called once per frame
    void Update()
    {
        // Tap handling runs only while no quest animation is playing. A second quest can start
        // once deleteObject clears the flag, even while earlier countdowns still run.
        if (!questFlg)
        {
            //Touch 1点push
            if (Input.GetMouseButtonDown(0))
            {

                // Converts the mouse position to world space so that Physics2D can test it against
                // 2D colliders. OverlapPoint returns one collider at that point, or null, which
                // skips the rest.
                aTapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Collider2D col = Physics2D.OverlapPoint(aTapPoint);
                //キャラをpush
                if (col)
                {
                    GameObject game = col.transform.gameObject;

                    playerObj = game;

                    // Sets the three button captions used by the confirmation dialog shown next.
                    DialogManager.Instance.SetLabel("OK", "NO", "Close");

                    //瀟洒 = 0
                    if (game.name == "p1")
                    {
                        // For example, a stored "player1damage" of "150" gives questExp 1500,
                        // shown as "1,500" by the "#,0" format.
                        questTime = 30;
                        questExp = double.Parse(PlayerPrefs.GetString("player1damage", string.Empty)) * 10;
                        questPlayerName = "咲夜";

                        // The lambda runs after the player answers. It reads game, playerObj and
                        // the per-quest fields at that time, not when the dialog opened.
                        DialogManager.Instance.ShowSelectDialog(questPlayerName + "でよろしいですか？\n修行時間：30秒\n獲得経験値：" + questExp.ToString("#,0") + "\n成功率：80％", (bool result) =>
                        {
                            if (result)
                            {
                                questFlg = true;
                                // The position is saved before MoveTo starts moving the character.
                                questPlayerVecter = game.transform.position;
                                CommonScript.p1questFlg = true;
                                // The new canvas has to exist before the Find on the next line can
                                // locate its "kaiwa" object.
                                Instantiate(iyadaCanvas);
                                kaiwaText = GameObject.Find("kaiwa");
                                // Puts the speech text one world unit above the character. Update
                                // repeats this every frame while questFlg is set so that the text
                                // follows the tween.
                                kaiwaText.transform.position = new Vector2(playerObj.transform.position.x,playerObj.transform.position.y + 1f);
                                // Cleared while the 2-second animation plays and set back to true
                                // in deleteObject.
                                TransitionScript.transionFlg = false;
                                // The integer Range excludes its upper bound, so the index is 0 to
                                // 4 for the five lines.
                                kaiwaText.GetComponent<Text>().text = p1kaiwaIn [UnityEngine.Random.Range(0,p1kaiwaIn.Length)];
                                // Moves the character to a fixed point with a bouncing ease and
                                // spins it four full turns (1440 degrees) over the same 2 seconds.
                                iTween.MoveTo(playerObj, iTween.Hash("x", -0.43f, "y", -0.49f, "time", 2.0f, "easetype", iTween.EaseType.easeInOutBounce));
                                iTween.RotateTo(playerObj, iTween.Hash("z", 1440, "time", 2.0f, "easetype", iTween.EaseType.linear));
                                // deleteObject waits out the animation and then hands over to the
                                // countdown.
                                StartCoroutine(deleteObject());
                            }
                        });
                    }
                    //ルーミア = 1
                    else if (game.name == "p2")
                    {
                        // Each branch follows the same pattern as p1, with a longer duration and a
                        // larger multiplier, and sets its own CommonScript flag.
                        questTime = 60;
                        questExp = double.Parse(PlayerPrefs.GetString("player2damage", string.Empty)) * 13;
                        questPlayerName = "ルーミア";

                        DialogManager.Instance.ShowSelectDialog(questPlayerName + "でよろしいですか？\n修行時間：1分\n獲得経験値：" + questExp.ToString("#,0") + "\n成功率：80％", (bool result) =>
                        {
                            //はい
                            if (result)
                            {
                                questFlg = true;
                                questPlayerVecter = game.transform.position;
                                CommonScript.p2questFlg = true;
                                Instantiate(iyadaCanvas);
                                kaiwaText = GameObject.Find("kaiwa");
                                kaiwaText.transform.position = new Vector2(playerObj.transform.position.x, playerObj.transform.position.y + 1f);
                                TransitionScript.transionFlg = false;
                                kaiwaText.GetComponent<Text>().text = p2kaiwaIn[UnityEngine.Random.Range(0, p2kaiwaIn.Length)];
                                iTween.MoveTo(playerObj, iTween.Hash("x", -0.43f, "y", -0.49f, "time", 2.0f, "easetype", iTween.EaseType.easeInOutBounce));
                                iTween.RotateTo(playerObj, iTween.Hash("z", 1440, "time", 2.0f, "easetype", iTween.EaseType.linear));
                                StartCoroutine(deleteObject());
                            }
                        });
                    }
                    //大妖精 = 2
                    else if (game.name == "p3")
                    {
                        questTime = 90;
                        questExp = double.Parse(PlayerPrefs.GetString("player3damage", string.Empty)) * 16;
                        questPlayerName = "大妖精";

                        DialogManager.Instance.ShowSelectDialog(questPlayerName + "でよろしいですか？\n修行時間：1分30秒\n獲得経験値：" + questExp.ToString("#,0") + "\n成功率：80％", (bool result) =>
                        {
                            //はい
                            if (result)
                            {
                                questFlg = true;
                                questPlayerVecter = game.transform.position;
                                CommonScript.p3questFlg = true;
                                Instantiate(iyadaCanvas);
                                kaiwaText = GameObject.Find("kaiwa");
                                kaiwaText.transform.position = new Vector2(playerObj.transform.position.x, playerObj.transform.position.y + 1f);
                                TransitionScript.transionFlg = false;
                                kaiwaText.GetComponent<Text>().text = p3kaiwaIn[UnityEngine.Random.Range(0, p3kaiwaIn.Length)];
                                iTween.MoveTo(playerObj, iTween.Hash("x", -0.43f, "y", -0.49f, "time", 2.0f, "easetype", iTween.EaseType.easeInOutBounce));
                                iTween.RotateTo(playerObj, iTween.Hash("z", 1440, "time", 2.0f, "easetype", iTween.EaseType.linear));
                                StartCoroutine(deleteObject());
                            }
                        });
                    }
                    //美鈴 = 3
                    else if (game.name == "p4")
                    {
                        questTime = 120;
                        questExp = double.Parse(PlayerPrefs.GetString("player4damage", string.Empty)) * 18;
                        questPlayerName = "美鈴";

                        DialogManager.Instance.ShowSelectDialog(questPlayerName + "でよろしいですか？\n修行時間：2分\n獲得経験値：" + questExp.ToString("#,0") + "\n成功率：80％", (bool result) =>
                        {
                            //はい
                            if (result)
                            {
                                // From this branch on, the same steps run with questFlg and the
                                // saved position set later. They are still set before the tweens
                                // and the coroutine start.
                                CommonScript.p4questFlg = true;
                                Instantiate(iyadaCanvas);
                                kaiwaText = GameObject.Find("kaiwa");
                                kaiwaText.transform.position = new Vector2(playerObj.transform.position.x, playerObj.transform.position.y + 1f);
                                TransitionScript.transionFlg = false;
                                kaiwaText.GetComponent<Text>().text = p4kaiwaIn[UnityEngine.Random.Range(0, p4kaiwaIn.Length)];
                                questFlg = true;
                                questPlayerVecter = game.transform.position;
                                iTween.MoveTo(playerObj, iTween.Hash("x", -0.43f, "y", -0.49f, "time", 2.0f, "easetype", iTween.EaseType.easeInOutBounce));
                                iTween.RotateTo(playerObj, iTween.Hash("z", 1440, "time", 2.0f, "easetype", iTween.EaseType.linear));
                                StartCoroutine(deleteObject());
                            }
                        });
                    }
                    //小悪魔 = 4
                    else if (game.name == "p5")
                    {
                        questTime = 150;
                        questExp = double.Parse(PlayerPrefs.GetString("player5damage", string.Empty)) * 20;
                        questPlayerName = "小悪魔";

                        DialogManager.Instance.ShowSelectDialog(questPlayerName + "でよろしいですか？\n修行時間：2分30秒\n獲得経験値：" + questExp.ToString("#,0") + "\n成功率：80％", (bool result) =>
                        {
                            //はい
                            if (result)
                            {
                                CommonScript.p5questFlg = true;
                                Instantiate(iyadaCanvas);
                                kaiwaText = GameObject.Find("kaiwa");
                                kaiwaText.transform.position = new Vector2(playerObj.transform.position.x, playerObj.transform.position.y + 1f);
                                TransitionScript.transionFlg = false;
                                kaiwaText.GetComponent<Text>().text = p5kaiwaIn[UnityEngine.Random.Range(0, p5kaiwaIn.Length)];
                                questFlg = true;
                                questPlayerVecter = game.transform.position;
                                iTween.MoveTo(playerObj, iTween.Hash("x", -0.43f, "y", -0.49f, "time", 2.0f, "easetype", iTween.EaseType.easeInOutBounce));
                                iTween.RotateTo(playerObj, iTween.Hash("z", 1440, "time", 2.0f, "easetype", iTween.EaseType.linear));
                                StartCoroutine(deleteObject());
                            }
                        });
                    }
                    //パチュリー = 5
                    else if (game.name == "p6")
                    {
                        questTime = 180;
                        questExp = double.Parse(PlayerPrefs.GetString("player6damage", string.Empty)) * 22;
                        questPlayerName = "パチュリー";

                        DialogManager.Instance.ShowSelectDialog(questPlayerName + "でよろしいですか？\n修行時間：3分\n獲得経験値：" + questExp.ToString("#,0") + "\n成功率：80％", (bool result) =>
                        {
                            //はい
                            if (result)
                            {
                                CommonScript.p6questFlg = true;
                                Instantiate(iyadaCanvas);
                                kaiwaText = GameObject.Find("kaiwa");
                                kaiwaText.transform.position = new Vector2(playerObj.transform.position.x, playerObj.transform.position.y + 1f);
                                TransitionScript.transionFlg = false;
                                kaiwaText.GetComponent<Text>().text = p6kaiwaIn[UnityEngine.Random.Range(0, p6kaiwaIn.Length)];
                                questFlg = true;
                                questPlayerVecter = game.transform.position;
                                iTween.MoveTo(playerObj, iTween.Hash("x", -0.43f, "y", -0.49f, "time", 2.0f, "easetype", iTween.EaseType.easeInOutBounce));
                                iTween.RotateTo(playerObj, iTween.Hash("z", 1440, "time", 2.0f, "easetype", iTween.EaseType.linear));
                                StartCoroutine(deleteObject());
                            }
                        });
                    }
                    //レミリア = 6
                    else if (game.name == "p7")
                    {
                        questTime = 210;
                        questExp = double.Parse(PlayerPrefs.GetString("player7damage", string.Empty)) * 24;
                        questPlayerName = "レミリア";

                        DialogManager.Instance.ShowSelectDialog(questPlayerName + "でよろしいですか？\n修行時間：3分30秒\n獲得経験値：" + questExp.ToString("#,0") + "\n成功率：80％", (bool result) =>
                        {
                            //はい
                            if (result)
                            {
                                CommonScript.p7questFlg = true;
                                Instantiate(iyadaCanvas);
                                kaiwaText = GameObject.Find("kaiwa");
                                kaiwaText.transform.position = new Vector2(playerObj.transform.position.x, playerObj.transform.position.y + 1f);
                                TransitionScript.transionFlg = false;
                                kaiwaText.GetComponent<Text>().text = p7kaiwaIn[UnityEngine.Random.Range(0, p7kaiwaIn.Length)];
                                questFlg = true;
                                questPlayerVecter = game.transform.position;
                                iTween.MoveTo(playerObj, iTween.Hash("x", -0.43f, "y", -0.49f, "time", 2.0f, "easetype", iTween.EaseType.easeInOutBounce));
                                iTween.RotateTo(playerObj, iTween.Hash("z", 1440, "time", 2.0f, "easetype", iTween.EaseType.linear));
                                StartCoroutine(deleteObject());
                            }
                        });
                    }
                    //フランドール = 7
                    else if (game.name == "p8")
                    {
                        questTime = 240;
                        questExp = double.Parse(PlayerPrefs.GetString("player8damage", string.Empty)) * 26;
                        questPlayerName = "フランドール";

                        DialogManager.Instance.ShowSelectDialog(questPlayerName + "でよろしいですか？\n修行時間：4分\n獲得経験値：" + questExp.ToString("#,0") + "\n成功率：80％", (bool result) =>
                        {
                            //はい
                            if (result)
                            {
                                CommonScript.p8questFlg = true;
                                Instantiate(iyadaCanvas);
                                kaiwaText = GameObject.Find("kaiwa");
                                kaiwaText.transform.position = new Vector2(playerObj.transform.position.x, playerObj.transform.position.y + 1f);
                                TransitionScript.transionFlg = false;
                                kaiwaText.GetComponent<Text>().text = p8kaiwaIn[UnityEngine.Random.Range(0, p8kaiwaIn.Length)];
                                questFlg = true;
                                questPlayerVecter = game.transform.position;
                                iTween.MoveTo(playerObj, iTween.Hash("x", -0.43f, "y", -0.49f, "time", 2.0f, "easetype", iTween.EaseType.easeInOutBounce));
                                iTween.RotateTo(playerObj, iTween.Hash("z", 1440, "time", 2.0f, "easetype", iTween.EaseType.linear));
                                StartCoroutine(deleteObject());
                            }
                        });
                    }
                    //魔理沙 = 8
                    else if (game.name == "p9")
                    {
                        questTime = 270;
                        questExp = double.Parse(PlayerPrefs.GetString("player9damage", string.Empty)) * 28;
                        questPlayerName = "魔理沙";

                        DialogManager.Instance.ShowSelectDialog(questPlayerName + "でよろしいですか？\n修行時間：4分30秒\n獲得経験値：" + questExp.ToString("#,0") + "\n成功率：80％", (bool result) =>
                        {
                            //はい
                            if (result)
                            {
                                CommonScript.p9questFlg = true;
                                Instantiate(iyadaCanvas);
                                kaiwaText = GameObject.Find("kaiwa");
                                kaiwaText.transform.position = new Vector2(playerObj.transform.position.x, playerObj.transform.position.y + 1f);
                                TransitionScript.transionFlg = false;
                                kaiwaText.GetComponent<Text>().text = p9kaiwaIn[UnityEngine.Random.Range(0, p9kaiwaIn.Length)];
                                questFlg = true;
                                questPlayerVecter = game.transform.position;
                                iTween.MoveTo(playerObj, iTween.Hash("x", -0.43f, "y", -0.49f, "time", 2.0f, "easetype", iTween.EaseType.easeInOutBounce));
                                iTween.RotateTo(playerObj, iTween.Hash("z", 1440, "time", 2.0f, "easetype", iTween.EaseType.linear));
                                StartCoroutine(deleteObject());
                            }
                        });
                    }
                        //霊夢 = 9
                    else if (game.name == "p10")
                    {
                        questTime = 300;
                        questExp = double.Parse(PlayerPrefs.GetString("player10damage", string.Empty)) * 31;
                        questPlayerName = "霊夢";

                        DialogManager.Instance.ShowSelectDialog(questPlayerName + "でよろしいですか？\n修行時間：5分\n獲得経験値：" + questExp.ToString("#,0") + "\n成功率：80％", (bool result) =>
                        {
                            //はい
                            if (result)
                            {
                                CommonScript.p10questFlg = true;
                                Instantiate(iyadaCanvas);
                                kaiwaText = GameObject.Find("kaiwa");
                                kaiwaText.transform.position = new Vector2(playerObj.transform.position.x, playerObj.transform.position.y + 1f);
                                TransitionScript.transionFlg = false;
                                kaiwaText.GetComponent<Text>().text = p10kaiwaIn[UnityEngine.Random.Range(0, p10kaiwaIn.Length)];
                                questFlg = true;
                                questPlayerVecter = game.transform.position;
                                iTween.MoveTo(playerObj, iTween.Hash("x", -0.43f, "y", -0.49f, "time", 2.0f, "easetype", iTween.EaseType.easeInOutBounce));
                                iTween.RotateTo(playerObj, iTween.Hash("z", 1440, "time", 2.0f, "easetype", iTween.EaseType.linear));
                                StartCoroutine(deleteObject());
                            }
                        });
                    }
                }
            }
        }
        //クエスト中
        else
        {
            // While a quest is being accepted, the speech text is kept one unit above the moving
            // character.
            kaiwaText.transform.position = new Vector2(playerObj.transform.position.x, playerObj.transform.position.y + 1f);
        }
    }

    /// <summary>
    /// Runs after an accepted quest's animation, tears down the speech canvas, hides the character
    /// and starts its countdown.
    /// </summary>
    IEnumerator deleteObject()
    {

        // Slightly longer than the 2.0-second tweens, so the character has stopped before it is
        // hidden.
        yield return new WaitForSeconds(2.05f);
        questFlg = false;
        // A sound plays unless the "bgmStop" preference is set to a nonzero value.
        if (PlayerPrefs.GetInt("bgmStop", 0) == 0)
        {
            audio.PlayOneShot(audio.clip);
        }
        Destroy(GameObject.Find("iyadaCanvas(Clone)"));
        TransitionScript.transionFlg = true;
        playerObj.SetActive(false);

        // The current field values are passed as arguments. questStart therefore keeps its own
        // copies even if a new tap later overwrites the fields.
        StartCoroutine(questStart(playerObj, questTime, questExp, questPlayerName, questPlayerVecter));
    }

    /// <summary>
    /// Shows a ticking mm:ss label where the character stood, clears the character's quest flag
    /// when time runs out, then rolls the result. Several can run at once, one per quest.
    /// </summary>
    IEnumerator questStart(GameObject player, int qTime, double qExp, string qName, Vector2 pVecter)
    {
        //カウントダウンゲームオブジェクト作成
        GameObject countDownTextObject = new GameObject();
		// The label and the character both persist across scene loads, so the countdown keeps
		// going after the scene changes.
		DontDestroyOnLoad(countDownTextObject);
		DontDestroyOnLoad(player);
        countDownTextObject.AddComponent<Text>();
        countDownTextObject.AddComponent<Outline>();
        // Passing false keeps the new object's local values instead of adjusting them to the
        // canvas. The world position is then set directly to the saved spot.
        countDownTextObject.transform.SetParent(canvasObject.transform, false);
        //カウントダウンテキスト座標設定
        countDownTextObject.transform.position = pVecter;
        Text countDownText = countDownTextObject.GetComponent<Text>();
        //Fontを設定
        countDownText.font = font;
        //幅と高さを決める
        countDownText.rectTransform.sizeDelta = new Vector2(1000, 200);
        //テキストの色を白に
        countDownText.color = Color.white;
        //フォントサイズを設定
        countDownText.fontSize = 25;
        //中央揃え
        countDownText.alignment = TextAnchor.MiddleCenter;

        Outline damageOutline = countDownTextObject.GetComponent<Outline>();
        damageOutline.effectColor = Color.black;

        // One second comes off each pass, so the last text shown is "0:01". The loop ends at 0
        // without displaying "0:00".
        while (qTime > 0)
        {
            // The label text is only updated while "questScene" is loaded, but the time keeps
            // counting down in other scenes.
            if (Application.loadedLevelName == "questScene")
            {
                // Pads seconds below 10. For example, 125 gives "2:05" and 70 gives "1:10".
                if (qTime % 60 >= 10)
                {
                    countDownText.text = qTime / 60 + ":" + qTime % 60;
                }
                else
                {
                    countDownText.text = qTime / 60 + ":0" + qTime % 60;
                }
            }
            yield return new WaitForSeconds(1);
            qTime--;
        }
        // The label is destroyed before the result dialog appears.
        Destroy(countDownTextObject);

        // The character name is mapped back to its CommonScript flag. The names must match those
        // set in Update exactly.
        switch (qName)
        {
            case "咲夜":
                CommonScript.p1questFlg = false;
                break;
            case "ルーミア":
                CommonScript.p2questFlg = false;
                break;
            case "大妖精":
                CommonScript.p3questFlg = false;
                break;
            case "美鈴":
                CommonScript.p4questFlg = false;
                break;
            case "小悪魔":
                CommonScript.p5questFlg = false;
                break;
            case "パチュリー":
                CommonScript.p6questFlg = false;
                break;
            case "レミリア":
                CommonScript.p7questFlg = false;
                break;
            case "フランドール":
                CommonScript.p8questFlg = false;
                break;
            case "魔理沙":
                CommonScript.p9questFlg = false;
                break;
            case "霊夢":
                CommonScript.p10questFlg = false;
                break;
        }

        //結果告知
        DialogManager.Instance.SetLabel("了解", "No", "Close");
        // The float Range gives a success chance of about 85 percent.
        if (UnityEngine.Random.Range(0f, 100f) < 85f)
        {
            // The total is stored as a string. It is parsed, the reward is added, and the result
            // is rounded to a whole number by the "0" format. For example, "1200" plus 1500 is
            // stored as "2700".
            PlayerPrefs.SetString("expSum", (double.Parse(PlayerPrefs.GetString("expSum", "0")) + qExp).ToString("0"));
            // The result dialog needs no action, so its callback is empty.
            DialogManager.Instance.ShowSubmitDialog(
            qName + "の修行成功！\n" + qExp.ToString("#,0") + "EXP手に入れた！", (bool result) =>
            {
            });
        }
        else
        {
            DialogManager.Instance.ShowSubmitDialog(
            qName + "の修行失敗...もう一度挑戦しましょう！", (bool result) =>
            {
            });
        }
    }
}
