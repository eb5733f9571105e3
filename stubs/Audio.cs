// Stand-in for the Unity engine (UnityEngine): the Animator with clip data given by the host,
// audio clips and sources that play by time, and the microphone as a device the host feeds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Plays named states. The clips are scene data: the host gives each state a length, the event
	/// methods it calls at given times (sent by name to the animator's object) and the state that follows.
	/// </summary>
	public class Animator : Behaviour
	{
		class State
		{
			public float length;
			public string next;
			public List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>> ();
		}

		Dictionary<string, State> states = new Dictionary<string, State> ();
		List<Tuple<string, int, string>> transitions = new List<Tuple<string, int, string>> ();
		Dictionary<string, int> parameters = new Dictionary<string, int> ();
		float time;
		public float speed = 1f;

		/// <summary>The state playing now.</summary>
		public string state { get; private set; }

		/// <summary>Host: clip data of a state; events are (time, method) pairs; with no next state it loops.</summary>
		public void AddState (string name, float length, string next = null, params (float time, string method)[] events)
		{
			var s = new State { length = length, next = next };
			foreach (var e in events)
				s.events.Add (new KeyValuePair<float, string> (e.time, e.method));
			states [name] = s;
		}

		/// <summary>Host: a parameter set to this value (a bool as 1 or 0) plays the state.</summary>
		public void AddTransition (string parameter, int value, string toState)
		{
			transitions.Add (Tuple.Create (parameter, value, toState));
		}

		public void Play (string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			if (stateName == state && float.IsNegativeInfinity (normalizedTime))
				return;
			state = stateName;
			State s;
			time = states.TryGetValue (stateName, out s) && !float.IsNegativeInfinity (normalizedTime) ? normalizedTime * s.length : 0f;
			Host.Print ("[anim] " + gameObject.name + ": " + stateName);
		}

		public void SetInteger (string name, int value) { SetParameter (name, value); }
		public void SetBool (string name, bool value) { SetParameter (name, value ? 1 : 0); }

		void SetParameter (string name, int value)
		{
			parameters [name] = value;
			foreach (var t in transitions)
				if (t.Item1 == name && t.Item2 == value)
					Play (t.Item3);
		}

		internal void Tick (float dt)
		{
			State s;
			if (state == null || !states.TryGetValue (state, out s))
				return;
			string playing = state;
			float from = time;
			time += dt * speed;
			foreach (var e in s.events.ToArray ())
				if (e.Key >= from && e.Key < time || (e.Key >= s.length && from < s.length && time >= s.length && e.Key == s.length)) {
					gameObject.SendMessage (e.Value);
					if (state != playing)
						return;
				}
			if (time < s.length || s.length <= 0)
				return;
			if (s.next != null)
				Play (s.next);
			else
				time -= s.length;
		}
	}

	public sealed class AudioClip : Object
	{
		float[] data;
		public int samples { get; private set; }
		public int channels { get; private set; }
		public int frequency { get; private set; }
		public float length { get { return samples / (float)frequency; } }

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, data = new float[Math.Max (0, lengthSamples) * channels], samples = lengthSamples, channels = channels, frequency = frequency };
		}

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			return Create (name, lengthSamples, channels, frequency, stream);
		}

		int Wrap (int i) { return data.Length == 0 ? 0 : (i % data.Length + data.Length) % data.Length; }

		/// <summary>Reads from offsetSamples on, wrapping past the end.</summary>
		public bool GetData (float[] buffer, int offsetSamples)
		{
			for (int i = 0; i < buffer.Length && data.Length > 0; i++)
				buffer [i] = data [Wrap (offsetSamples + i)];
			return true;
		}

		public bool SetData (float[] buffer, int offsetSamples)
		{
			for (int i = 0; i < buffer.Length && data.Length > 0; i++)
				data [Wrap (offsetSamples + i)] = buffer [i];
			return true;
		}
	}

	/// <summary>Plays its clip by time: isPlaying until the clip's length has passed unless looping.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public float volume = 1f;
		bool playing, paused;
		float position;

		public bool isPlaying { get { return playing && !paused && isActiveAndEnabled; } }

		public int timeSamples {
			get { return clip == null ? 0 : Math.Min (clip.samples, (int)(position * clip.frequency)); }
		}

		public void Play ()
		{
			playing = true;
			paused = false;
			position = 0;
			if (clip != null)
				Host.played.Add (this);
		}

		public void Stop () { playing = false; }
		public void Pause () { paused = true; }

		/// <summary>The latest samples played, as many as the buffer holds.</summary>
		public void GetOutputData (float[] samples, int channel)
		{
			if (!isPlaying || clip == null) {
				Array.Clear (samples, 0, samples.Length);
				return;
			}
			clip.GetData (samples, timeSamples - samples.Length);
		}

		internal void Tick (float dt)
		{
			if (!isPlaying || clip == null)
				return;
			position += dt;
			if (position < clip.length)
				return;
			if (loop && clip.length > 0)
				position %= clip.length;
			else
				playing = false;
		}
	}

	/// <summary>
	/// A plain stand-in for the device: the host sets the level (amplitude) it hears, and the
	/// recording clip is filled with it as time passes.
	/// </summary>
	public static class Microphone
	{
		public static float level;
		public static string[] devices { get { return new[] { "Microphone" }; } }
		static AudioClip clip;
		static bool recording, looping;
		static int position, sign = 1;
		static float pending;

		public static AudioClip Start (string deviceName, bool loop, int lengthSec, int frequency)
		{
			clip = AudioClip.Create ("Microphone", lengthSec * frequency, 1, frequency, false);
			recording = true;
			looping = loop;
			position = 0;
			pending = 0;
			Write (1);
			Host.Print ("[mic] listening");
			return clip;
		}

		public static void End (string deviceName)
		{
			if (recording)
				Host.Print ("[mic] stopped");
			recording = false;
		}

		public static int GetPosition (string deviceName) { return position; }

		internal static void Reset ()
		{
			recording = false;
			level = 0;
		}

		internal static void Tick (float dt)
		{
			if (!recording)
				return;
			pending += dt * clip.frequency;
			int n = (int)pending;
			pending -= n;
			Write (n);
		}

		static void Write (int n)
		{
			var buffer = new float[1];
			for (int i = 0; i < n && recording; i++) {
				sign = -sign;
				buffer [0] = level * sign;
				clip.SetData (buffer, position);
				position++;
				if (position >= clip.samples) {
					position = 0;
					recording = looping;
				}
			}
		}
	}
}
