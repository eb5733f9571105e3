// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems):
// texts, images, buttons, toggles, sliders, grid layout and pointer-down handlers.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();
	public delegate void UnityAction<T0> (T0 arg0);

	/// <summary>Listeners added in code, and calls wired in the scene (target and method name), which Instantiate remaps.</summary>
	public abstract class UnityEventBase
	{
		internal List<KeyValuePair<Object, string>> calls = new List<KeyValuePair<Object, string>> ();

		/// <summary>Host: wires a call as the scene would, to a method of a script by name.</summary>
		public void AddListener (Object target, string method) { calls.Add (new KeyValuePair<Object, string> (target, method)); }

		internal UnityEventBase Copy (Dictionary<Object, Object> map)
		{
			var copy = (UnityEventBase)MemberwiseClone ();
			copy.calls = new List<KeyValuePair<Object, string>> ();
			foreach (var c in calls) {
				Object target;
				copy.calls.Add (new KeyValuePair<Object, string> (map.TryGetValue (c.Key, out target) ? target : c.Key, c.Value));
			}
			return copy;
		}

		internal void InvokeCalls (params object[] args)
		{
			foreach (var c in calls.ToArray ()) {
				var target = c.Key as Component;
				if (target != null && !Host.Send (target, c.Value, args))
					Host.Send (target, c.Value);
			}
		}
	}

	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> actions = new List<UnityAction> ();
		public void AddListener (UnityAction call) { actions.Add (call); }

		public void Invoke ()
		{
			foreach (UnityAction a in actions.ToArray ())
				a ();
			InvokeCalls ();
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> actions = new List<UnityAction<T0>> ();
		public void AddListener (UnityAction<T0> call) { actions.Add (call); }

		public void Invoke (T0 arg0)
		{
			foreach (UnityAction<T0> a in actions.ToArray ())
				a (arg0);
			InvokeCalls (arg0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public Image image { get { return GetComponent<Image> (); } }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();
	}

	/// <summary>A click flips isOn; a change of isOn calls onValueChanged, as in Unity.</summary>
	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent ();
		bool m_isOn;

		public bool isOn {
			get { return m_isOn; }
			set {
				if (m_isOn == value)
					return;
				m_isOn = value;
				onValueChanged.Invoke (value);
			}
		}
	}

	public class Slider : Selectable
	{
		public float maxValue = 1f;
		public float value;
	}

	/// <summary>Lays its active children out in constraintCount columns of cellSize while enabled.</summary>
	public class GridLayoutGroup : Behaviour
	{
		public int constraintCount = 1;
		public Vector2 cellSize = new Vector2 (100, 100);

		internal void Layout ()
		{
			int i = 0;
			foreach (Transform child in transform)
				if (child.gameObject.activeSelf) {
					int col = i % constraintCount, row = i / constraintCount;
					child.localPosition = new Vector3 (col * cellSize.x, -row * cellSize.y, child.localPosition.z);
					i++;
				}
		}
	}
}
