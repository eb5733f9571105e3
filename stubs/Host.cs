// Stand-in for the Unity engine's player loop: scenes, messages, coroutines, frames and input.
// The example host registers a builder per scene and drives frames and input through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Where what a person would see or hear is printed, one line at a time.</summary>
		public static Action<string> Output = Console.WriteLine;
		public static int Errors;
		/// <summary>How many scenes have been loaded in this run.</summary>
		public static int Loads;
		public const float FrameTime = 1f / 30f;

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> destroyQueue = new List<Object> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Pending> invokes = new List<Pending> ();
		/// <summary>Sources started this frame, printed once the frame's scripts are done, muted or not as they left them.</summary>
		internal static readonly List<AudioSource> played = new List<AudioSource> ();
		internal static bool building;
		internal static int frame;
		static bool inEndOfFrame;
		static float fixedTime;
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo> ();
		static int current = -1, pending = -1;

		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public float at;
		}

		public static void Print (string line) { Output (line); }

		/// <summary>Registers a scene builder; the order of registration is the build index.</summary>
		public static void AddScene (string name, Action build)
		{
			scenes.RemoveAll (s => s.Key == name);
			scenes.Add (new KeyValuePair<string, Action> (name, build));
		}

		public static string SceneName { get { return current < 0 ? "" : scenes [current].Key; } }
		public static int SceneIndex { get { return current; } }
		public static IEnumerable<string> SceneNames { get { return scenes.Select (s => s.Key); } }

		/// <summary>A new run: no objects, time at zero, preferences read again from their file.</summary>
		public static void Reset ()
		{
			objects.Clear ();
			destroyQueue.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			played.Clear ();
			current = pending = -1;
			frame = 0;
			fixedTime = 0;
			Errors = 0;
			Time.timeScale = 1;
			Time.time = 0;
			Time.fixedDeltaTime = 0.02f;
			Input.Clear ();
			GUI.pressed = null;
			Microphone.Reset ();
			PlayerPrefs.Reload ();
			Physics2D.touching.Clear ();
		}

		/// <summary>Loads a scene at once (the start of a run).</summary>
		public static void LoadScene (string name)
		{
			RequestLoad (scenes.FindIndex (s => s.Key == name), name);
			DoLoad ();
		}

		internal static void RequestLoad (int index, string name)
		{
			if (index < 0 || index >= scenes.Count) {
				Debug.LogError ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			pending = index;
		}

		static void DoLoad ()
		{
			int index = pending;
			pending = -1;
			// A scene load only disables the old objects and marks them destroyed. Unity also
			// calls OnDestroy on their awake scripts when the scene unloads, which this stub
			// skips.
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent is null && go.activeInHierarchy)
					Disable (go);
			foreach (GameObject go in objects)
				go.destroyed = true;
			objects.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			destroyQueue.Clear ();
			Physics2D.touching.Clear ();
			GUI.lines.Clear ();
			current = index;
			Loads++;
			building = true;
			try {
				scenes [index].Value ();
			} finally {
				building = false;
			}
			Print ("[scene] " + scenes [index].Key + " loaded");
			Wake (objects.ToArray ());
		}

		/// <summary>Takes an object built in the scene out of it as a prefab: it gets no messages.</summary>
		public static GameObject Prefab (GameObject go)
		{
			foreach (GameObject g in Tree (go)) {
				g.isPrefab = true;
				objects.Remove (g);
			}
			return go;
		}

		static List<GameObject> Tree (GameObject root)
		{
			var list = new List<GameObject> { root };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform t in list [i].transform.children)
					list.Add (t.gameObject);
			return list;
		}

		internal static void Wake (GameObject root) { Wake (Tree (root)); }

		/// <summary>Awake for scripts not yet awake, then OnEnable, on objects now active.</summary>
		static void Wake (IEnumerable<GameObject> gos)
		{
			var list = new List<Behaviour> ();
			foreach (GameObject g in gos)
				if (g.activeInHierarchy && !g.isPrefab)
					list.AddRange (g.components.OfType<Behaviour> ());
			foreach (Behaviour b in list)
				if (!b.awoken && b.go.activeInHierarchy) {
					b.awoken = true;
					Send (b, "Awake");
				}
			foreach (Behaviour b in list)
				if (b.enabled && b.go.activeInHierarchy)
					Send (b, "OnEnable");
		}

		/// <summary>OnDisable on the enabled scripts of an object tree that goes inactive; its coroutines stop.</summary>
		internal static void Disable (GameObject root, bool alreadyChanged = false)
		{
			if (root.isPrefab || (!alreadyChanged && !root.activeSelf))
				return;
			foreach (Component c in root.components.ToArray ()) {
				var b = c as Behaviour;
				if (b != null && b.awoken && b.enabled)
					Send (b, "OnDisable");
				if (c is MonoBehaviour)
					((MonoBehaviour)c).StopAllCoroutines ();
			}
			foreach (Transform t in root.transform.children.ToArray ())
				if (t.gameObject.activeSelf)
					Disable (t.gameObject);
		}

		/// <summary>Calls a message by name on one script, private methods too; an error is printed, as Unity logs it.</summary>
		internal static bool Send (Component c, string method, params object[] args)
		{
			var key = Tuple.Create (c.GetType (), method, args.Length);
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (Type t = c.GetType (); t != null && m == null; t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == args.Length);
				methods [key] = m;
			}
			if (m == null)
				return false;
			try {
				var result = m.Invoke (c, args) as IEnumerator;
				if (result != null && c is MonoBehaviour)
					StartCoroutine ((MonoBehaviour)c, result);
			} catch (TargetInvocationException e) {
				Error (c.GetType ().Name + "." + method, e.InnerException);
			}
			return true;
		}

		static void Error (string where, Exception e)
		{
			Errors++;
			Print ("[error] " + where + ": " + e.GetType ().Name + ": " + e.Message);
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add (co);
			Step (co);
			return co;
		}

		static void Step (Coroutine co)
		{
			try {
				if (!co.routine.MoveNext ()) {
					co.done = true;
					return;
				}
			} catch (Exception e) {
				co.done = true;
				Error (co.owner.GetType ().Name + " coroutine", e);
				return;
			}
			co.wait = co.routine.Current;
			co.frame = frame;
			co.atEndOfFrame = inEndOfFrame;
			var w = co.wait as WaitForSeconds;
			if (w != null)
				co.until = Time.time + w.seconds;
		}

		static void RunCoroutines (bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray ()) {
				if (co.done || co.owner == null)
					continue;
				bool ready;
				if (co.wait is WaitForEndOfFrame)
					ready = endOfFrame && (frame > co.frame || !co.atEndOfFrame);
				else if (endOfFrame)
					ready = false;
				else if (co.wait is WaitForSeconds)
					ready = frame > co.frame && Time.time >= co.until - 1e-5f;
				else if (co.wait is Coroutine)
					ready = ((Coroutine)co.wait).done;
				else
					ready = frame > co.frame;
				if (ready)
					Step (co);
			}
			coroutines.RemoveAll (co => co.done || co.owner == null);
		}

		internal static List<T> Active<T> () where T : Component
		{
			var list = new List<T> ();
			foreach (GameObject go in objects.ToArray ())
				if (go.activeInHierarchy)
					list.AddRange (go.GetComponents<T> ());
			return list;
		}

		static void Broadcast (string method, Func<MonoBehaviour, bool> which)
		{
			foreach (MonoBehaviour b in Active<MonoBehaviour> ())
				if (b.enabled && b.go.activeInHierarchy && !b.IsDead && which (b))
					Send (b, method);
		}

		/// <summary>Start for the scripts awake and not yet started.</summary>
		static void StartScripts ()
		{
			Broadcast ("Start", b => b.awoken && !b.started && (b.started = true));
		}

		/// <summary>One frame of dt seconds (scaled by Time.timeScale), in Unity's order.</summary>
		public static void Frame (float dt = FrameTime)
		{
			frame++;
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Microphone.Tick (dt);
			foreach (AudioSource s in Active<AudioSource> ())
				s.Tick (dt);
			StartScripts ();
			float step = Time.deltaTime;
			fixedTime += step;
			while (fixedTime >= Time.fixedDeltaTime - 1e-6f) {
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast ("FixedUpdate", b => b.started);
				Physics2D.Step (Time.fixedDeltaTime);
			}
			Time.deltaTime = step;
			if (Input.downFrame == frame) {
				// Only OnMouseDown is sent, and only on the frame of the press. Unity also sends
				// OnMouseDrag while the press is held, and OnMouseUp and OnMouseUpAsButton when it
				// ends, so scripts that wait for those messages never receive them here.
				Component hit = Physics.Hit (Input.mousePosition, ~0, true);
				if (hit != null)
					hit.gameObject.SendMessage ("OnMouseDown");
			}
			Broadcast ("Update", b => b.started);
			RunCoroutines (false);
			foreach (Pending p in invokes.ToArray ())
				if (Time.time >= p.at - 1e-5f) {
					invokes.Remove (p);
					if (p.owner != null)
						Send (p.owner, p.method);
				}
			foreach (Animator a in Active<Animator> ())
				if (a.enabled)
					a.Tick (Time.deltaTime);
			foreach (GridLayoutGroup g in Active<GridLayoutGroup> ())
				if (g.enabled)
					g.Layout ();
			// OnGUI runs once per frame here. Unity calls it several times a frame, once per GUI
			// event such as layout, repaint and input, so a script that counts its OnGUI calls
			// sees fewer in this stub.
			GUI.lines.Clear ();
			Broadcast ("OnGUI", b => b.started);
			GUI.pressed = null;
			inEndOfFrame = true;
			RunCoroutines (true);
			inEndOfFrame = false;
			foreach (AudioSource s in played)
				Print ("[sound] " + s.gameObject.name + ": " + s.clip.name + (s.mute ? " (muted)" : ""));
			played.Clear ();
			Input.EndFrame ();
			foreach (Object o in destroyQueue.ToArray ())
				DestroyNow (o);
			destroyQueue.Clear ();
			if (pending >= 0)
				DoLoad ();
		}

		/// <summary>Runs frames for that much game time.</summary>
		public static void Wait (float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f; t += FrameTime)
				Frame ();
		}

		static void DestroyNow (Object o)
		{
			var go = o as GameObject;
			if (go == null) {
				var c = o as Component;
				if (c != null && !c.destroyed) {
					c.destroyed = true;
					c.go.components.Remove (c);
					if (c is MonoBehaviour)
						((MonoBehaviour)c).StopAllCoroutines ();
				}
				return;
			}
			// A destroyed object's scripts get OnDisable but never OnDestroy. Unity calls
			// OnDestroy on each awake script of a destroyed object, so cleanup placed in OnDestroy
			// does not run in this stub.
			if (go.activeInHierarchy)
				Disable (go);
			foreach (GameObject g in Tree (go)) {
				g.destroyed = true;
				objects.Remove (g);
			}
			if (!(go.transform.parent is null))
				go.transform.parent.children.Remove (go.transform);
		}

		internal static Object Clone (Object original)
		{
			var map = new Dictionary<Object, Object> ();
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = CloneTree (src, null, map);
			foreach (Object o in map.Values.ToArray ())
				if (o is Component && !(o is Transform))
					Remap (o, map);
			// A clone of a prefab always starts active here. Unity keeps the prefab root's own
			// active state, so an inactive prefab gives an inactive instance that wakes only when
			// it is activated.
			copy.activeSelfValue = src.isPrefab || src.activeSelf;
			if (!building && copy.activeInHierarchy)
				Wake (copy);
			return map [original];
		}

		static GameObject CloneTree (GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject (src.name) { tag = src.tag, layer = src.layer };
			g.activeSelfValue = src.activeSelf;
			map [src] = g;
			map [src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			((RectTransform)g.transform).sizeDelta = ((RectTransform)src.transform).sizeDelta;
			if (parent != null) {
				g.transform.m_parent = parent;
				parent.children.Add (g.transform);
			}
			foreach (Component c in src.components)
				if (!(c is Transform)) {
					var copy = (Component)c.RawCopy ();
					copy.go = g;
					var b = copy as Behaviour;
					if (b != null)
						b.awoken = b.started = false;
					g.components.Add (copy);
					map [c] = copy;
				}
			foreach (Transform t in src.transform.children)
				CloneTree (t.gameObject, g.transform, map);
			return g;
		}

		/// <summary>Points references inside the copied tree at the copies, as Unity does.</summary>
		static void Remap (object target, Dictionary<Object, Object> map)
		{
			for (Type t = target.GetType (); t != typeof (Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue (target);
					Object o = v as Object;
					Object n;
					if (!(o is null) && map.TryGetValue (o, out n))
						f.SetValue (target, n);
					else if (v is Events.UnityEventBase)
						f.SetValue (target, ((Events.UnityEventBase)v).Copy (map));
					else if (v is IList && typeof (Object).IsAssignableFrom (f.FieldType.IsArray ? f.FieldType.GetElementType () : f.FieldType.GetGenericArguments ().FirstOrDefault () ?? typeof (object))) {
						var list = (IList)v;
						IList copy = f.FieldType.IsArray ? (IList)Array.CreateInstance (f.FieldType.GetElementType (), list.Count) : (IList)Activator.CreateInstance (f.FieldType);
						for (int i = 0; i < list.Count; i++) {
							object e = list [i];
							if (e != null && map.TryGetValue ((Object)e, out n))
								e = n;
							if (f.FieldType.IsArray)
								copy [i] = e;
							else
								copy.Add (e);
						}
						f.SetValue (target, copy);
					}
				}
		}

		/// <summary>Finds an object by name or path ("Shop/Items/2" is the third child of Items); active ones first.</summary>
		public static GameObject Find (string path)
		{
			string[] parts = path.Split ('/');
			var roots = objects.Where (g => g.name == parts [0]).OrderBy (g => g.transform.parent is null ? 0 : 1).ThenBy (g => g.activeInHierarchy ? 0 : 1);
			GameObject cur = roots.FirstOrDefault ();
			for (int i = 1; i < parts.Length && cur != null; i++) {
				int index;
				var kids = cur.transform.children;
				if (int.TryParse (parts [i], out index))
					cur = index < kids.Count ? kids [index].gameObject : null;
				else
					cur = kids.Select (k => k.gameObject).Where (g => g.name == parts [i]).OrderBy (g => g.activeInHierarchy ? 0 : 1).FirstOrDefault ();
			}
			return cur;
		}

		/// <summary>The active objects of the scene, in the order they were made.</summary>
		public static IEnumerable<GameObject> ActiveObjects { get { return objects.Where (g => g.activeInHierarchy).ToArray (); } }

		/// <summary>The path Find takes; a child that shares its name with a sibling goes by its index.</summary>
		public static string PathOf (GameObject go)
		{
			Transform parent = go.transform.parent;
			if (parent is null)
				return go.name;
			bool shared = parent.children.Count (t => t.name == go.name) > 1;
			return PathOf (parent.gameObject) + "/" + (shared ? parent.children.IndexOf (go.transform).ToString () : go.name);
		}

		/// <summary>A click on a UI element: a toggle flips, a button fires, a pointer-down handler is called.</summary>
		public static bool Click (GameObject go)
		{
			if (!go.activeInHierarchy)
				return false;
			StartScripts ();
			var toggle = go.GetComponent<Toggle> ();
			var button = go.GetComponent<Button> ();
			var handlers = go.GetComponents<IPointerDownHandler> ();
			// Only one of these reacts, in this order, and only on the clicked object itself. In
			// Unity a press reaches every pointer-down handler on the object, alongside a button
			// or toggle there. It also passes up to the nearest parent that handles it when the
			// object has no handler.
			if (toggle != null && toggle.enabled && toggle.interactable)
				toggle.isOn = !toggle.isOn;
			else if (button != null && button.enabled && button.interactable)
				button.onClick.Invoke ();
			else if (handlers.Length > 0)
				foreach (IPointerDownHandler h in handlers)
					Send ((Component)h, "OnPointerDown", new PointerEventData ());
			else
				return false;
			Frame ();
			return true;
		}

		/// <summary>The screen point over an object: its collider's centre, else its position.</summary>
		public static Vector3 ScreenPoint (GameObject go)
		{
			var shape = go.GetComponent<ColliderShape> ();
			return shape != null ? shape.WorldCenter () : go.transform.position;
		}

		public static void Press (Vector3 point)
		{
			Input.mousePosition = point;
			Input.held = true;
			Input.downFrame = frame + 1;
			Frame ();
		}

		public static void Release ()
		{
			Input.held = false;
			Frame ();
		}

		/// <summary>A mouse press and release on an object.</summary>
		public static void Tap (GameObject go)
		{
			Press (ScreenPoint (go));
			Release ();
		}

		/// <summary>A touch put down on an object and moved by (dx, dy).</summary>
		public static void Swipe (GameObject go, float dx, float dy)
		{
			Vector3 p = ScreenPoint (go);
			Input.touches.Add (new Touch { phase = TouchPhase.Began, position = p });
			Press (p);
			Input.touches.Add (new Touch { phase = TouchPhase.Moved, position = p + new Vector3 (dx, dy), deltaPosition = new Vector2 (dx, dy) });
			Frame ();
			Input.touches.Add (new Touch { phase = TouchPhase.Ended, position = p + new Vector3 (dx, dy) });
			Release ();
		}

		/// <summary>Presses the OnGUI button with this label in the next pass.</summary>
		public static void Gui (string label)
		{
			GUI.pressed = label;
			Frame ();
		}
	}
}
