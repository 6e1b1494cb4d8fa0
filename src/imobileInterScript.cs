/*
 * On the first Awake of any instance, registers the full-screen ad, adds this object's name as the
 * observer and starts it. Every later instance's Awake shows the ad instead.
 */
using UnityEngine;

public class imobileInterScript : MonoBehaviour {



    //アイモバPID[*必須]
    private string IMOBILE_INTERSTITIAL_PID = "YOUR_IMOBILE_PID";
//全画面MID[*必須]
    private string IMOBILE_INTERSTITIAL_MID = "YOUR_IMOBILE_MID";
//全画面SID[*必須]
    private string IMOBILE_INTERSTITIAL_SID = "YOUR_IMOBILE_SID";


	/// <summary>
	/// Static, so the count is shared by all instances and survives scene loads.
	/// </summary>
	private static int count=0;

	private void Awake () {

		if(count==0){
           IMobileSdkAdsUnityPlugin.registerFullScreen (IMOBILE_INTERSTITIAL_PID, IMOBILE_INTERSTITIAL_MID, IMOBILE_INTERSTITIAL_SID);
			IMobileSdkAdsUnityPlugin.addObserver (gameObject.name);
           IMobileSdkAdsUnityPlugin.start (IMOBILE_INTERSTITIAL_SID);
		++count;
	}else{
        IMobileSdkAdsUnityPlugin.show (IMOBILE_INTERSTITIAL_SID);
		}
	}
}
