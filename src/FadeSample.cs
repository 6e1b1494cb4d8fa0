/*
 * Public method passes Scene1, 2.0 and black to the shared FadeManager's LoadLevel.
 */
using UnityEngine;

public class FadeSample : MonoBehaviour {

	public void FadeScene()
	{
		FadeManager.Instance.LoadLevel( "Scene1" , 2.0f , Color.black );
	}
}
