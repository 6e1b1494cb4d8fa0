// Stand-in for the fade package, not the package: a replacement written from the game's calls. One object
// that lives across scenes lets the fade out run, loads the scene, then lets the fade back run; there is no
// screen to colour. A call made while a fade runs is ignored.
using System.Collections;
using UnityEngine;

public class FadeManager : MonoBehaviour
{
	static FadeManager instance;

	bool isFading;

	public static FadeManager Instance
	{
		get {
			if (!instance) {
				GameObject fader = new GameObject("FadeManager");
				DontDestroyOnLoad(fader);
				instance = fader.AddComponent<FadeManager>();
			}
			return instance;
		}
	}

	/// <summary>
	/// Fades out over interval seconds, loads the scene, and fades back over interval.
	/// </summary>
	public void LoadLevel(string scene, float interval, Color color)
	{
		if (!isFading) {
			StartCoroutine(Fade(scene, interval));
		}
	}

	IEnumerator Fade(string scene, float interval)
	{
		isFading = true;
		for (float elapsed = 0; elapsed < interval; elapsed += Time.deltaTime) {
			yield return null;
		}
		Application.LoadLevel(scene);
		yield return null;
		for (float elapsed = 0; elapsed < interval; elapsed += Time.deltaTime) {
			yield return null;
		}
		isFading = false;
	}
}
