// Stand-in for the iTween tweening library, not the library: a replacement written from the game's calls.
// Each tween is a component on its target that runs on the engine's frames in scaled time, reaches its end
// value exactly at "time" (1 s unless given), then goes. Keys: x, y, z, time, easetype, from, to, onupdate.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInQuad,
		easeOutQuad,
		easeInCubic,
		easeOutQuart,
		easeOutSine,
		easeInOutSine,
		easeOutExpo,
		easeInCirc,
		easeInBack,
		easeOutBack,
		easeInOutBounce
	}

	enum Property { Position, Scale, Rotation, Value }

	Property property;
	bool shake;
	Vector3 from;
	Vector3 to;
	float time;
	float elapsed;
	EaseType easeType;
	string onupdate;

	/// <summary>
	/// The arguments as key and value pairs.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	/// <summary>
	/// To an absolute position; an axis not given stays.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Property.Position, false, target.transform.position, Axes(args, target.transform.position));
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		Launch(target, args, Property.Position, false, target.transform.position, target.transform.position + Axes(args, new Vector3()));
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Property.Rotation, false, target.transform.eulerAngles, Axes(args, target.transform.eulerAngles));
	}

	/// <summary>
	/// Random offsets of at most the given amount on each axis, shrinking to nothing.
	/// </summary>
	public static void ShakePosition(GameObject target, Hashtable args)
	{
		Launch(target, args, Property.Position, true, target.transform.position, Axes(args, new Vector3()));
	}

	public static void ShakeScale(GameObject target, Hashtable args)
	{
		Launch(target, args, Property.Scale, true, target.transform.localScale, Axes(args, new Vector3()));
	}

	public static void ShakeRotation(GameObject target, Hashtable args)
	{
		Launch(target, args, Property.Rotation, true, target.transform.eulerAngles, Axes(args, new Vector3()));
	}

	/// <summary>
	/// Sends each frame's value between from and to to the target's onupdate method.
	/// </summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Property.Value, false, new Vector3(System.Convert.ToSingle(args["from"]), 0), new Vector3(System.Convert.ToSingle(args["to"]), 0));
	}

	static Vector3 Axes(Hashtable args, Vector3 vector)
	{
		if (args.Contains("x")) {
			vector.x = System.Convert.ToSingle(args["x"]);
		}
		if (args.Contains("y")) {
			vector.y = System.Convert.ToSingle(args["y"]);
		}
		if (args.Contains("z")) {
			vector.z = System.Convert.ToSingle(args["z"]);
		}
		return vector;
	}

	static void Launch(GameObject target, Hashtable args, Property property, bool shake, Vector3 from, Vector3 to)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.property = property;
		tween.shake = shake;
		tween.from = from;
		tween.to = to;
		tween.time = args.Contains("time") ? System.Convert.ToSingle(args["time"]) : 1;
		tween.easeType = args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo;
		tween.onupdate = args["onupdate"] as string;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = elapsed >= time - 1e-4f ? 1 : elapsed / time;
		Vector3 value;
		if (shake) {
			value = from + new Vector3(to.x * Random.Range(-1f, 1f), to.y * Random.Range(-1f, 1f), to.z * Random.Range(-1f, 1f)) * (1 - t);
		} else {
			value = from + (to - from) * Ease(easeType, t);
		}
		if (property == Property.Position) {
			transform.position = value;
		} else if (property == Property.Scale) {
			transform.localScale = value;
		} else if (property == Property.Rotation) {
			transform.eulerAngles = value;
		} else {
			gameObject.SendMessage(onupdate, value.x);
		}
		if (t >= 1) {
			Destroy(this);
		}
	}

	/// <summary>
	/// The share of the way done at t, the share of the time gone, on each curve.
	/// </summary>
	static float Ease(EaseType easeType, float t)
	{
		const float back = 1.70158f;
		switch (easeType) {
		case EaseType.easeInQuad:
			return t * t;
		case EaseType.easeOutQuad:
			return 1 - (1 - t) * (1 - t);
		case EaseType.easeInCubic:
			return t * t * t;
		case EaseType.easeOutQuart:
			return 1 - System.MathF.Pow(1 - t, 4);
		case EaseType.easeOutSine:
			return System.MathF.Sin(t * System.MathF.PI / 2);
		case EaseType.easeInOutSine:
			return (1 - System.MathF.Cos(t * System.MathF.PI)) / 2;
		case EaseType.easeOutExpo:
			return t >= 1 ? 1 : 1 - System.MathF.Pow(2, -10 * t);
		case EaseType.easeInCirc:
			return 1 - System.MathF.Sqrt(1 - t * t);
		case EaseType.easeInBack:
			return t * t * ((back + 1) * t - back);
		case EaseType.easeOutBack:
			return 1 + (back + 1) * System.MathF.Pow(t - 1, 3) + back * (t - 1) * (t - 1);
		case EaseType.easeInOutBounce:
			return t < 0.5f ? (1 - BounceOut(1 - 2 * t)) / 2 : (1 + BounceOut(2 * t - 1)) / 2;
		default:
			return t;
		}
	}

	static float BounceOut(float t)
	{
		if (t < 1 / 2.75f) {
			return 7.5625f * t * t;
		} else if (t < 2 / 2.75f) {
			t -= 1.5f / 2.75f;
			return 7.5625f * t * t + 0.75f;
		} else if (t < 2.5f / 2.75f) {
			t -= 2.25f / 2.75f;
			return 7.5625f * t * t + 0.9375f;
		}
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
