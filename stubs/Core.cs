// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and transforms.
// A plain version of what Unity does for the members the scripts call; Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage (AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage (AttributeTargets.Method)] public class ContextMenu : Attribute { public ContextMenu (string name) { } }

	/// <summary>Unity's null rule: a destroyed object compares equal to null.</summary>
	public class Object
	{
		internal bool destroyed;
		string m_name = "";
		public virtual string name { get { return m_name; } set { m_name = value; } }

		internal virtual bool IsDead { get { return destroyed; } }

		public static bool operator == (Object a, Object b)
		{
			bool an = a is null || a.IsDead, bn = b is null || b.IsDead;
			if (an || bn)
				return an && bn;
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !(o == null); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this); }
		public override string ToString () { return name; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object obj) { if (!(obj is null)) Host.destroyQueue.Add (obj); }

		public static T Instantiate<T> (T original) where T : Object { return (T)Host.Clone (original); }

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Instantiate (original);
			Transform t = copy is GameObject ? (copy as GameObject).transform : (copy as Component).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			foreach (GameObject go in Host.objects.ToArray ())
				if (go.activeInHierarchy) {
					T c = go.GetComponent<T> ();
					if (c != null)
						return c;
				}
			return null;
		}

		internal Object RawCopy () { return (Object)MemberwiseClone (); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfValue = true;
		internal bool isPrefab;
		readonly Transform m_transform;

		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws when a tag that
		/// is not defined is set.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name)
		{
			this.name = name;
			// Every object gets a RectTransform in this stub. In Unity a new GameObject has a
			// plain Transform.
			m_transform = new RectTransform ();
			m_transform.go = this;
			components.Add (m_transform);
			Host.objects.Add (this);
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy {
			get { return !destroyed && activeSelfValue && (m_transform.parent is null || m_transform.parent.go.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (value == activeSelfValue)
				return;
			bool was = activeInHierarchy;
			if (!value && was)
				Host.Disable (this);
			activeSelfValue = value;
			if (value && activeInHierarchy)
				Host.Wake (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.go = this;
			components.Add (c);
			if (activeInHierarchy && !isPrefab && !Host.building)
				Host.Wake (this);
			return c;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					return (T)(object)c;
			return default (T);
		}

		public T[] GetComponents<T> ()
		{
			var list = new List<T> ();
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					list.Add ((T)(object)c);
			return list.ToArray ();
		}

		public T GetComponentInChildren<T> (bool includeInactive = false)
		{
			T[] all = GetComponentsInChildren<T> (includeInactive);
			return all.Length > 0 ? all [0] : default (T);
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			var list = new List<T> ();
			Collect (this, list, includeInactive);
			return list.ToArray ();
		}

		static void Collect<T> (GameObject go, List<T> list, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy)
				return;
			list.AddRange (go.GetComponents<T> ());
			foreach (Transform child in go.transform.children)
				Collect (child.go, list, includeInactive);
		}

		public void SendMessage (string methodName)
		{
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour)
					Host.Send (c, methodName);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (GameObject go in Host.objects)
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		internal override bool IsDead { get { return destroyed || go.destroyed; } }

		public T GetComponent<T> () { return go.GetComponent<T> (); }
		public T GetComponentInChildren<T> () { return go.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () { return go.GetComponentsInChildren<T> (); }

		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.go.activeInHierarchy && t.go.GetComponent<T> () != null)
					return t.go.GetComponent<T> ();
			return default (T);
		}

		public void SendMessage (string methodName) { go.SendMessage (methodName); }
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;
		internal bool awoken, started;

		public bool enabled {
			get { return m_enabled; }
			set {
				if (m_enabled == value)
					return;
				m_enabled = value;
				if (awoken && go.activeInHierarchy)
					Host.Send (this, value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled { get { return m_enabled && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine (IEnumerator routine) { return Host.StartCoroutine (this, routine); }

		public void StopCoroutine (Coroutine routine)
		{
			if (routine != null)
				routine.done = true;
		}

		public void StopAllCoroutines ()
		{
			foreach (Coroutine co in Host.coroutines)
				if (co.owner == this)
					co.done = true;
		}

		/// <summary>Calls the method by name after delay seconds of scaled time.</summary>
		public void Invoke (string methodName, float time)
		{
			Host.invokes.Add (new Host.Pending { owner = this, method = methodName, at = Time.time + time });
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal int frame;
		internal float until;
		internal bool done, atEndOfFrame;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	/// <summary>Parent and children, local and world position, rotation and scale.</summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return m_parent; }
			set { SetParent (value, true); }
		}

		public void SetParent (Transform p) { SetParent (p, true); }

		/// <summary>With worldPositionStays the world position, rotation and scale are kept.</summary>
		public void SetParent (Transform p, bool worldPositionStays)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			bool was = go.activeInHierarchy;
			if (!(m_parent is null))
				m_parent.children.Remove (this);
			m_parent = p;
			if (!(p is null))
				p.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 ps = p is null ? Vector3.one : p.lossyScale;
				localScale = new Vector3 (scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
			}
			if (was && !go.activeInHierarchy)
				Host.Disable (go, true);
			else if (!was && go.activeInHierarchy && !Host.building)
				Host.Wake (go);
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public IEnumerator GetEnumerator () { return children.ToArray ().GetEnumerator (); }

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 v = localPosition + localRotation * Vector3.Scale (localScale, p);
			return m_parent is null ? v : m_parent.TransformPoint (v);
		}

		public Vector3 InverseTransformPoint (Vector3 w)
		{
			Vector3 v = (m_parent is null ? w : m_parent.InverseTransformPoint (w)) - localPosition;
			v = Quaternion.Inverse (localRotation) * v;
			return new Vector3 (v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public Vector3 position {
			get { return m_parent is null ? localPosition : m_parent.TransformPoint (localPosition); }
			set { localPosition = m_parent is null ? value : m_parent.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return m_parent is null ? localRotation : m_parent.rotation * localRotation; }
			set { localRotation = m_parent is null ? value : Quaternion.Inverse (m_parent.rotation) * value; }
		}

		public Vector3 lossyScale {
			get { return m_parent is null ? localScale : Vector3.Scale (m_parent.lossyScale, localScale); }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public void Rotate (Vector3 eulers) { localRotation = localRotation * Quaternion.Euler (eulers); }

		public void Translate (Vector3 translation) { position = position + rotation * translation; }
	}

	/// <summary>Every object here has one, so UI code finds it with GetComponent.</summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2 (100, 100);
	}
}
