/*
 * Holds static state shared by scripts across scenes: a counter and ten boolean flags, each
 * starting at zero or false.
 */
using UnityEngine;

public class CommonScript : MonoBehaviour {
	/// <summary>
	/// Incremented on every ad script Awake, which reads it as a scene-load count.
	/// </summary>
	public static int interStitialFlg = 0;

	public static bool p1questFlg = false;
	public static bool p2questFlg = false;
	public static bool p3questFlg = false;
	public static bool p4questFlg = false;
	public static bool p5questFlg = false;
	public static bool p6questFlg = false;
	public static bool p7questFlg = false;
	public static bool p8questFlg = false;
	public static bool p9questFlg = false;
	public static bool p10questFlg = false;
}
