/*
 * Detects speech on the default microphone each frame and plays it back. A looping 5-second clip
 * plays through a muted source, and the mean absolute level of the source's latest output is
 * compared with two thresholds. In defauls, a level above sensitivityHigh marks a start one
 * sampleSize back and enters recording. There, every 0.3 seconds the level is checked, and
 * timesOut consecutive quiet checks stop the microphone and start ReplayRecord. ReplayRecord
 * copies the take into a new clip, plays it on audiorePlay, then returns to defauls and restarts
 * capture.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class JPAudioRecord : MonoBehaviour
{
	[SerializeField]
	private AudioSource audio;

	[SerializeField]
	private AudioSource audiorePlay;

	[SerializeField]
	private MicControl micControl;

	/// <summary>
	/// Assigned in Start to the running component.
	/// </summary>
	public static JPAudioRecord jPAudioRecord;

	private string device;

	public float Volume;

	private bool isBusy;

	private bool isRecording;

	private int timesMinsound;

	private int startStamp_;

	public Text log;

	public State state;

	private float timecountCheckRecord;

	int FREQUENCY = 44100;

	public float sensitivityHigh = 0.04f;
	public float sensitivityLow = 0.003f;

	int sampleSize = 756;

	List<float> recordList = new List<float> ();

	int timesOut = 4;

	public int startStamp {
		get { return startStamp_; }
		set {
			// Clamps a start computed before the clip's beginning to zero, e.g. currentSample 500
			// minus 756 gives 0.
			if (value > 0) {
				startStamp_ = value;
			} else {
				startStamp_ = 0;
			}
		}
	}

	void Start ()
	{
		jPAudioRecord = this;
		StartCoroutine (StartGetSoundFromMicrophone ());
	}

	// Update is called once per frame
	void Update ()
	{
		CheckMicrophoneInput ();
	}

	#region MicrophoneInput

	IEnumerator StartGetSoundFromMicrophone ()
	{
		// The 5-second clip loops, like the source that plays it, so positions wrap back to zero.
		audio.clip = Microphone.Start (null, true, 5, FREQUENCY);
		audio.mute = true;
		audio.loop = true;

		// Waits a frame at a time for the microphone's first sample, so the game does not freeze.
		while (!(Microphone.GetPosition (device) > 0)) {
			yield return null;
		}

		audio.Play ();
	}

	void CheckMicrophoneInput ()
	{
		if (state == JPAudioRecord.State.defauls) {
			log.text = "State.defauls";
			Volume = GetAveragedVolume (sampleSize);
			if (Volume > sensitivityHigh) {
				startStamp = currentSample () - sampleSize;
				timesMinsound = 0;
				state = JPAudioRecord.State.recording;
				timecountCheckRecord = 0.3f;
			}
		} else if (state == JPAudioRecord.State.recording) {
			log.text = "State.recording";
			Volume = GetAveragedVolume (sampleSize);
			// Counts down per frame so the quiet check below runs about every 0.3 seconds.
			timecountCheckRecord -= Time.deltaTime;
			if (timecountCheckRecord < 0) {
				timecountCheckRecord = 0.3f;
				if (Volume < sensitivityLow) {
					timesMinsound++;
					// With timesOut 4 and a 0.3-second interval, about 1.2 seconds of continuous
					// quiet ends the take.
					if (timesMinsound >= timesOut) {
						state = JPAudioRecord.State.playing;
						audio.Pause ();
						Microphone.End (device);
						StartCoroutine (ReplayRecord ());
					}
				} else {
					// Any louder check resets the count, so the quiet must be unbroken.
					timesMinsound = 0;
				}
				Debug.Log (timesMinsound);
			}
		}
	}

	public void QuickStopRecord ()
	{
		state = JPAudioRecord.State.defauls;
		log.text = "QuickStopRecord";
		StartCoroutine (StartGetSoundFromMicrophone ());
	}

	private int currentSample ()
	{
		return this.audio.timeSamples;
	}

	private float GetAveragedVolume (int sizeFrame = 256)
	{
		float[] clipData = new float[sizeFrame];
		float sum = 0;
		// Reads the source's most recent output on channel 0, not the clip at the recording
		// position.
		audio.GetOutputData (clipData, 0);
		foreach (float s in clipData) {
			sum += Mathf.Abs (s);
		}
		return sum / sizeFrame;
	}

	IEnumerator ReplayRecord ()
	{
		// The source was paused when the take ended, so its position marks the take's end.
		int samplesCount = currentSample () - startStamp;
		// A take that runs past the clip's end has wrapped to its start; GetData wraps the same way.
		if (samplesCount < 0)
			samplesCount += audio.clip.samples;
		float[] samples = new float[samplesCount];
		audio.clip.GetData (samples, startStamp);
		AudioClip newAudioClip = AudioClip.Create (string.Empty, samplesCount, audio.clip.channels, FREQUENCY, true, false);
		newAudioClip.SetData (samples, 0);
		Talk (newAudioClip);
		yield return new WaitForSeconds (newAudioClip.length);
		state = JPAudioRecord.State.defauls;
		StartCoroutine (StartGetSoundFromMicrophone ());
	}

	void Talk (AudioClip newAudioClip)
	{
		audiorePlay.clip = newAudioClip;
		audiorePlay.Play ();
	}

	#endregion

	public enum State
	{
		defauls,
		recording,
		playing,
	}
}
