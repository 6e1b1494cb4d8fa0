using UnityEngine;
using System.Collections;

public class BGMFadeoutScript : MonoBehaviour
{

	//フェードイン・フェードアウトする|BGM
	public AudioClip[] bgm;

	//変動する音量
	private int volume;

	//Started:true Unstarted:false
	private static bool create;

	//フェードアウト開始要求
	public static bool endFlg = false;

	void Awake()
	{
		// Only the first instance persists across scene loads; later copies destroy themselves, so
		// a single BGM object carries over.
		if (!create) {
			//シーンが変わっても破壊されない
			DontDestroyOnLoad(gameObject);
			create = true;
		} else {
			Destroy(gameObject);
			return;
		}

		//BGMを敵番号に応じて変える
		audio.clip = bgm[PlayerPrefs.GetInt("tekiNum", 0)%5];

		if (PlayerPrefs.GetInt("bgmStop", 0) == 0) {
			//BGM再生
			audio.Play ();
			//フェードイン開始
			StartCoroutine (Fadein ());
		}
	}

	void Update ()
	{
		if (endFlg){
			// A fade-in still running would raise the volume against the fade-out, so it stops here.
			StopAllCoroutines ();
			//フェードアウト開始
			StartCoroutine (Fadeout ());
			// Cleared at once so a single request starts only one fade-out.
			endFlg = false;
		}
	}
	//フェードイン
	IEnumerator Fadein ()
	{
		//AudioSourceを作動
		audio.enabled = true;

		// Volume rises 1% per frame, so a fade-in from silence takes 80 frames.
		for (; volume < 80; volume++){
			//毎フレーム80%になるまで音量を1ずつ上昇
			audio.volume = volume / 100f;
			yield return null;
		}
		audio.volume = 0.8f;
	}

	//フェードアウト
	IEnumerator Fadeout ()
	{
		// Counts down from wherever the fade-in reached.
		for(;volume > 0;volume--){
			//毎フレーム0%になるまで音量を1ずつ減少
			audio.volume = volume / 100f;
			yield return null;
		}
		//AudioSourceを停止
		audio.volume = 0;
		audio.enabled = false;
		// Reset so the next scene's BGM object can become the persistent one.
		create = false;
		Destroy (gameObject);
	}
}
