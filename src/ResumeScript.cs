/*
 * The first copy keeps itself across scene loads, starts a client configured with a media key, and
 * logs pause and resume. Any copy created by a later scene load destroys itself in Start.
 */
using UnityEngine;

public class ResumeScript : MonoBehaviour
{
    static bool DontDestroyEnabled = true;
    AppCCloud appCCloud;
    /// <summary>
    /// Static, so pause logging stays enabled for the process once the first copy has started.
    /// </summary>
    static bool interFlg = false;

    // Use this for initialization
    void Start()
    {
        if (DontDestroyEnabled)
        {
            appCCloud = new AppCCloud()
            .SetMK_iOS("YOUR_MEDIA_KEY")
            .Start();
		
            DontDestroyOnLoad (this);
            interFlg = true;
            DontDestroyEnabled = false;
        }
        else
        {
            Destroy(gameObject);
        }

    }


	void OnApplicationPause(bool pauseStatus){

		if (interFlg == true) {
			if (pauseStatus == true) {
				Debug.Log ("applicationWillResignActive or onPause");

			} else {
				Debug.Log ("applicationDidBecomeActive or onResume");

			}
		}

	}
}
