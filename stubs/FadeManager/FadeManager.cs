// Stand-in for the fade package, not the package: a replacement written from the game's calls. One object
// that lives across scenes fades the screen to a colour, loads the scene, then fades back; a call made
// while a fade runs is ignored.
using System.Collections;
using UnityEngine;

public class FadeManager : MonoBehaviour
{
	static FadeManager instance;

	Color fadeColor;
	float fadeAlpha;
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
	/// Fades to the colour over interval seconds, loads the scene, and fades back over interval.
	/// </summary>
	public void LoadLevel(string scene, float interval, Color color)
	{
		if (!isFading) {
			fadeColor = color;
			StartCoroutine(Fade(scene, interval));
		}
	}

	IEnumerator Fade(string scene, float interval)
	{
		isFading = true;
		for (float elapsed = 0; elapsed < interval; elapsed += Time.deltaTime) {
			fadeAlpha = elapsed / interval;
			yield return null;
		}
		fadeAlpha = 1;
		Application.LoadLevel(scene);
		yield return null;
		for (float elapsed = 0; elapsed < interval; elapsed += Time.deltaTime) {
			fadeAlpha = 1 - elapsed / interval;
			yield return null;
		}
		fadeAlpha = 0;
		isFading = false;
	}
}
