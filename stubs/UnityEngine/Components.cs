// Stand-in for the Unity engine, not Unity itself: the built-in components the game's scripts use, kept as
// plain data. There is no renderer and no sound device.
using System;

namespace UnityEngine
{
	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;

		public bool isPlaying { get; private set; }

		/// <summary>
		/// Host side: how many one-shots were played, as there is nothing to hear.
		/// </summary>
		public int oneShots { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void PlayOneShot(AudioClip clip)
		{
			oneShots++;
		}
	}

	public sealed class AudioClip : Object
	{
		/// <summary>
		/// A silent clip, the placeholder for a sound.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name };
		}
	}

	public sealed class Font : Object
	{
		public Font(string name)
		{
			this.name = name;
		}
	}

	public class Canvas : Behaviour
	{
	}

	public class RectTransform : Component
	{
		public Vector2 sizeDelta;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The first active camera of the scene.
		/// </summary>
		public static Camera main { get { return Engine.FindComponent<Camera>(); } }

		/// <summary>
		/// Screen and world units are the same here.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
