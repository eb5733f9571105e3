// Stand-in for the Unity engine (UnityEngine): time, input, application, screen, preferences,
// immediate-mode GUI, logging, rendering placeholders and the Android bridge types.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>One mouse button and one touch, set by the host.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool held;
		internal static int downFrame = -1;
		internal static readonly List<Touch> touches = new List<Touch> ();

		/// <summary>
		/// Only button 0 is modelled: any other button always gives false, unlike Unity, which
		/// reports the right and middle buttons too.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && downFrame == Host.frame; }
		public static bool GetMouseButton (int button) { return button == 0 && held; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches [index]; }

		internal static void EndFrame () { touches.Clear (); }

		internal static void Clear ()
		{
			held = false;
			downFrame = -1;
			touches.Clear ();
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Host.Print ("[log] " + message); }
		public static void LogWarning (object message) { Host.Print ("[warning] " + message); }
		public static void LogError (object message) { Host.Errors++; Host.Print ("[error] " + message); }
		/// <summary>
		/// Only prints here; in Unity it pauses the editor.
		/// </summary>
		public static void Break () { Host.Print ("[log] Debug.Break"); }
	}

	public enum RuntimePlatform { OSXEditor, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		/// <summary>
		/// A fixed answer here, whatever the network, unlike Unity, which reports the device's real
		/// reachability.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }
		public static int loadedLevel { get { return Host.SceneIndex; } }
		public static string loadedLevelName { get { return Host.SceneName; } }

		/// <summary>Replaces the scene at the end of the frame.</summary>
		public static void LoadLevel (string name) { Host.RequestLoad (Host.SceneNames.ToList ().IndexOf (name), name); }
		public static void LoadLevel (int index) { Host.RequestLoad (index, index.ToString ()); }
		public static void OpenURL (string url) { Host.Print ("[url] " + url); }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen
	{
		static ScreenOrientation m_orientation = ScreenOrientation.Portrait;
		public static ScreenOrientation orientation {
			get { return m_orientation; }
			set {
				if (m_orientation != value)
					Host.Print ("[screen] " + value);
				m_orientation = value;
			}
		}
	}

	/// <summary>Kept in a small file (path), so values last from one run to the next once saved.</summary>
	public static class PlayerPrefs
	{
		public static string path = "minion.prefs";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string> ();
					if (File.Exists (path))
						foreach (string line in File.ReadAllLines (path)) {
							int tab = line.IndexOf ('\t');
							if (tab > 0)
								values [line.Substring (0, tab)] = line.Substring (tab + 1);
						}
				}
				return values;
			}
		}

		internal static void Reload () { values = null; }

		public static int GetInt (string key, int defaultValue = 0)
		{
			string v;
			return Values.TryGetValue (key, out v) ? int.Parse (v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetInt (string key, int value) { Values [key] = value.ToString (CultureInfo.InvariantCulture); }

		public static string GetString (string key, string defaultValue = "")
		{
			string v;
			return Values.TryGetValue (key, out v) ? v : defaultValue;
		}

		public static void SetString (string key, string value) { Values [key] = value; }

		/// <summary>
		/// Nothing reaches the file until Save; values set without it are lost once Reload clears
		/// the cache, unlike Unity, which also writes preferences when the application quits.
		/// </summary>
		public static void Save () { File.WriteAllLines (path, Values.Select (kv => kv.Key + "\t" + kv.Value)); }
	}

	public class GUIStyle { }

	/// <summary>Immediate-mode buttons: Button returns true for the label the host pressed in this pass.</summary>
	public static class GUI
	{
		internal static string pressed;
		internal static readonly List<string> lines = new List<string> ();

		/// <summary>What the last OnGUI pass drew, for the host's screen.</summary>
		public static IEnumerable<string> Drawn { get { return lines.ToArray (); } }

		public static bool Button (Rect position, string text)
		{
			lines.Add ("[" + text + "]");
			return pressed != null && pressed == text;
		}

		public static void Label (Rect position, string text) { lines.Add (text); }
	}

	public class Texture : Object
	{
		public Texture (string name) { this.name = name; }
	}

	public class Sprite : Object
	{
		public Sprite (string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Material (string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public Material material = new Material ("Default");
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class LineRenderer : Renderer
	{
		public readonly Vector3[] positions = new Vector3[2];
		public void SetPosition (int index, Vector3 position) { positions [index] = position; }
	}

	public class AndroidJavaObject { }

	public class AndroidJavaProxy
	{
		public AndroidJavaProxy (string javaInterface) { }
	}
}
