// Stand-in of the Unity engine: its plain types and services (vectors, time, input, application, resources,
// sound, device, achievements). Written from the game's calls; art and sound are blank placeholders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator -(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x - b.x, a.y - b.y);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0f, 0f, 0f); }
		}

		public static Vector3 one
		{
			get { return new Vector3(1f, 1f, 1f); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			// Unlike Unity's Lerp, t is not clamped to 0..1, so a t of 1.5 overshoots b.
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}
	}

	public struct Color
	{
		public float r;

		public float g;

		public float b;

		public float a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Color32
	{
		public byte r;

		public byte g;

		public byte b;

		public byte a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x;

		public float y;

		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Vector2 size
		{
			get { return new Vector2(this.width, this.height); }
		}
	}

	public static class Mathf
	{
		public static int Max(int a, int b)
		{
			return Math.Max(a, b);
		}

		public static int Min(int a, int b)
		{
			return Math.Min(a, b);
		}
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return Random.random.Next(min, max);
		}
	}

	// Host frames are fixed steps of real time; timeScale is kept for the game to read and does not slow them.
	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }

		public static float timeScale = 1f;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480, where Unity reports the device's real screen size.
		/// </summary>
		public static int width
		{
			get { return 800; }
		}

		public static int height
		{
			get { return 480; }
		}
	}

	// Each message is printed and kept, so that the host and tests can see what the game logged.
	public static class Debug
	{
		public static List<string> messages = new List<string>();

		public static void Log(object message)
		{
			Debug.messages.Add(string.Empty + message);
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Debug.Log("error: " + message);
		}

		public static void LogException(Exception e)
		{
			// Only the first line of the stack trace is kept, where Unity logs the whole trace.
			Debug.Log("error: " + e.GetType().Name + ": " + e.Message + e.StackTrace.Split('\n')[0]);
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor,
		WindowsEditor,
		IPhonePlayer,
		Android,
		WP8Player
	}

	public static class Application
	{
		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.Android; }
		}

		public static bool isEditor
		{
			get { return false; }
		}

		public static string loadedLevelName { get; internal set; }

		public static string persistentDataPath
		{
			get { return Host.saveFolder; }
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Host.quit = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL " + url);
		}

		// The scene loads at the end of the frame.
		public static void LoadLevel(string name)
		{
			Host.nextScene = name;
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			return Host.Asset(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Host.Asset(path, typeof(T));
		}
	}

	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			Host.guiLabels.Add(text);
			return text == Host.guiClick;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static int touchCount
		{
			// Always 0, since no touches are simulated.
			get { return 0; }
		}

		// The back key of an Android device is Escape.
		public static bool GetKeyDown(KeyCode key)
		{
			return key == KeyCode.Escape && Host.backKey;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && EventSystems.EventSystem.current.currentSelectedGameObject != null;
		}
	}

	public static class Handheld
	{
		public static void StartActivityIndicator()
		{
		}

		public static void StopActivityIndicator()
		{
		}
	}

	public enum DeviceType
	{
		Unknown,
		Handheld,
		Console,
		Desktop
	}

	public enum NPOTSupport
	{
		None,
		Restricted,
		Full
	}

	// A plain mid-range phone.
	public static class SystemInfo
	{
		public static string graphicsDeviceName = "Adreno 330";

		public static string graphicsDeviceVendor = "Qualcomm";

		public static string graphicsDeviceVersion = "OpenGL ES 3.0";

		public static DeviceType deviceType = DeviceType.Handheld;

		public static int systemMemorySize = 2048;

		public static int processorCount = 4;

		public static bool supportsShadows = true;

		public static NPOTSupport npotSupport = NPOTSupport.Full;

		public static int maxTextureSize = 4096;

		public static int graphicsShaderLevel = 30;
	}

	// Achievements: the report is logged and accepted.
	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("Social.ReportProgress " + achievementID + " " + progress);
			callback(true);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float until;

		public WaitForSeconds(float seconds)
		{
			this.until = Time.time + seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	// An orthographic camera, one unit to the pixel, centred on the screen.
	public class Camera : Behaviour
	{
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = position - this.transform.position;
			return new Vector3(p.x + Screen.width / 2f, p.y + Screen.height / 2f, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return this.transform.position + new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, position.z);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool loop;

		public float volume = 1f;

		/// <summary>
		/// Stays true until Stop, since nothing plays; in Unity it turns false when a clip that
		/// does not loop ends.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play()
		{
			this.isPlaying = true;
		}

		public void Stop()
		{
			this.isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class CanvasGroup : Component
	{
		public bool interactable = true;
	}
}
