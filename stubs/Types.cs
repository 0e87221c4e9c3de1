// Stand-in for the Unity engine (not Unity): values, assets, renderers, audio, colliders, input,
// time, random numbers and saved settings, with only the members that src/ and the player call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0f)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			// Prints only x and y, while Unity's Vector3 also prints z.
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }

		public static implicit operator Color(Color32 c)
		{
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	/// <summary>A named blank placeholder picture.</summary>
	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	/// <summary>A named blank placeholder sound.</summary>
	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }

		public TextAsset(string text)
		{
			this.text = text;
		}
	}

	public struct Keyframe
	{
		public float time, value;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	/// <summary>Straight lines between its keys; flat before the first and after the last.</summary>
	public class AnimationCurve
	{
		Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		public float Evaluate(float time)
		{
			if (time <= keys[0].time)
				return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time)
					return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
			return keys[keys.Length - 1].value;
		}
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		float level = 1f;

		public float volume
		{
			get { return level; }
			set { level = Math.Clamp(value, 0f, 1f); }
		}

		/// <summary>
		/// Playback never ends here: isPlaying stays true until Stop, while in Unity a clip that
		/// does not loop stops by itself at its end.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector3 size = new Vector3(1, 1);

		internal bool Overlaps(BoxCollider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			float halfWidth = (Math.Abs(size.x * transform.localScale.x) + Math.Abs(other.size.x * other.transform.localScale.x)) / 2;
			float halfHeight = (Math.Abs(size.y * transform.localScale.y) + Math.Abs(other.size.y * other.transform.localScale.y)) / 2;
			return Math.Abs(a.x - b.x) < halfWidth && Math.Abs(a.y - b.y) < halfHeight;
		}
	}

	/// <summary>Screen and world units are the same.</summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			// Takes the first active object with a Camera, enabled or not. Unity's Camera.main is
			// the first enabled camera tagged MainCamera.
			get {
				foreach (GameObject go in Engine.Objects())
					if (go.activeInHierarchy && go.GetComponent<Camera>() != null)
						return go.GetComponent<Camera>();
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}

	public enum KeyCode
	{
		Return,
		Escape
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static Vector3 mousePosition;

		/// <summary>A key pressed now reads as down during the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			pressed.Add(key);
		}

		internal static void NextFrame()
		{
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime
		{
			// A fixed sixtieth of a second scaled by timeScale, so 0 while paused. Unity measures
			// the real length of the last frame.
			get { return timeScale / 60f; }
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}
	}

	/// <summary>Saved settings in memory; a value reads back only as the type it was saved as.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			object value;
			return values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Screen
	{
		public static int height = 600;
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Engine.log("[url] " + url);
		}

		public static void Quit()
		{
			Engine.log("[quit] Application.Quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.log(message == null ? "Null" : message.ToString());
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForFixedUpdate
	{
	}
}
