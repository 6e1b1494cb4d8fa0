// Stand-in for Unity's UI (UnityEngine.UI), not Unity itself: the UI components the game's scripts use,
// kept as plain data.
using System;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
		public Font font;
		public int fontSize = 14;
		public Color color = Color.black;
		public TextAnchor alignment;

		public RectTransform rectTransform
		{
			get { return GetComponent<RectTransform>() ?? gameObject.AddComponent<RectTransform>(); }
		}
	}

	public class Outline : MonoBehaviour
	{
		public Color effectColor = new Color(0, 0, 0, 0.5f);
	}

	/// <summary>
	/// The value stays within minValue..maxValue.
	/// </summary>
	public class Slider : MonoBehaviour
	{
		public float minValue;
		float max = 1;
		float current;

		public float maxValue
		{
			get { return max; }
			set {
				max = value;
				this.value = current;
			}
		}

		public float value
		{
			get { return current; }
			set { current = Math.Max(minValue, Math.Min(max, value)); }
		}
	}
}
