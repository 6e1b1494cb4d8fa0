using UnityEngine;

/// <summary>
/// Holds only the ad ID constants; Start does nothing.
/// </summary>
public class nendInterScript : MonoBehaviour {
/// <summary>
/// アイモバPID[*必須]
/// </summary>
const string IMOBILE_INTERSTITIAL_PID = "YOUR_IMOBILE_PID";
/// <summary>
/// 全画面MID[*必須]
/// </summary>
const string IMOBILE_INTERSTITIAL_MID = "YOUR_IMOBILE_MID";
/// <summary>
/// 全画面SID[*必須]
/// </summary>
const string IMOBILE_INTERSTITIAL_SID = "YOUR_IMOBILE_SID";


    void Start () {
    }
}
