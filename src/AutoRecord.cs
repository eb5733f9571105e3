/*
 * Records the first microphone into a looping 200-second, 44100 Hz clip and plays that clip
 * through a muted, looping source whose timeSamples serves as the sample clock. A coroutine wakes
 * every timeCheck seconds and averages the absolute amplitude written since its previous wake.
 * Rising above sensitivityHigh marks a take's start and enters Recording; falling below
 * sensitivityLow stops the microphone and enters PlayRecord, which ends the coroutine.
 * ReplayRecord is started from outside; it copies the take into a new clip, plays it on
 * replaySource, then calls StartRecord again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class AutoRecord : MonoBehaviour
{
	private string device;
	public AudioClip cacheClip;
	public MicControl mic;
	public AudioSource source;
	public AudioSource replaySource;
	public RecordState currentState;
	public Coroutine coroutine;

	public float timeCheck = 1f;
	public float sensitivityLow = 0.05f;
	public float sensitivityHigh = 0.1f;

	private int startStamp;
	private int currentStamp;
	private int cacheStamp;

	public Text log;
	public Text log1;
	public PlayerControl playerControl;

	void Start ()
	{
		StartRecord ();
	}

	void Update ()
	{
	}

	public void StartRecord ()
	{
		try {
			currentState = RecordState.Waiting;
			// Only the first call picks a device; later restarts reuse it.
			if (device == null)
				device = Microphone.devices [0];
			this.cacheClip = Microphone.Start (device, true, 200, 44100);

			this.source.clip = this.cacheClip;
			// Muted so the microphone is not heard, but it still plays, which keeps timeSamples
			// advancing for currentSample.
			this.source.mute = true;
			this.source.loop = true;

			// A restart from ReplayRecord stops the previous checker, so only one coroutine reads
			// and writes the stamps.
			if (coroutine != null)
				StopCoroutine (coroutine);
			coroutine = StartCoroutine (this.CheckRecord ());
		} catch (System.Exception e) {
			Debug.LogError (e.Message);
		}
	}

	public void StopRecord ()
	{
		Microphone.End (device);
		playerControl.PlayAnimEndListen ();
	}

	IEnumerator CheckRecord ()
	{
		// Waits a frame at a time until the microphone has written its first sample, so the
		// source does not start ahead of any data and the game does not freeze.
		while (!(Microphone.GetPosition (device) > 0)) {
			yield return null;
		}
		this.source.Play ();
		while (currentState != RecordState.PlayRecord) {
			yield return new WaitForSeconds (this.timeCheck);
			this.currentStamp = currentSample ();
			var averagedVolume = GetAveragedVolume (cacheStamp, currentStamp);
			if (!MinionSoundManager.Instance.isPlayingSound) {
				switch (currentState) {
				case RecordState.Waiting:
					if (averagedVolume > sensitivityHigh) {
						// Steps back one full check window from the window that crossed the
						// threshold, e.g. cacheStamp 44100 and currentStamp 88200 give startStamp
						// 0.
						this.startStamp = cacheStamp - (currentStamp - cacheStamp);
						currentState = RecordState.Recording;
						playerControl.PlayAnimStartListen ();
					}
					break;
				case RecordState.Recording:
					if (averagedVolume < this.sensitivityLow) {
						this.StopRecord ();
						currentState = RecordState.PlayRecord;
					}
					break;
				case RecordState.PlayRecord:
					break;
				}
			}
			// This advances even while the sound manager is busy, so each check measures only the
			// latest window.
			this.cacheStamp = currentStamp;
		}
	}

	public void SetCacheClipData ()
	{
		float[] samples = new float[this.source.clip.samples];
		this.source.clip.GetData (samples, 0);

		this.cacheClip.SetData (samples, 0);
	}

	private int currentSample ()
	{
		return this.source.timeSamples;
	}

	private float GetAveragedVolume (int cacheStamp, int currentStamp)
	{
		var samplesRecorded = currentStamp - cacheStamp;
		// A negative gap means the looping clip wrapped since the last check; in Recording the
		// returned 0 counts as silence and ends the take.
		if (samplesRecorded < 0)
			return 0;
		float[] clipData = new float[samplesRecorded];
		float sum = 0;
		cacheClip.GetData (clipData, cacheStamp);
		foreach (float s in clipData) {
			sum += Mathf.Abs (s);
		}
		return sum / samplesRecorded;
	}

	private float GetAveragedVolume (int sizeFrame = 256)
	{
		float[] clipData = new float[sizeFrame];
		float sum = 0;
		cacheClip.GetData (clipData, 0);
		foreach (float s in clipData) {
			sum += Mathf.Abs (s);
		}
		return sum / sizeFrame;
	}

	public IEnumerator ReplayRecord ()
	{
		// cacheStamp holds the last check's position, the window in which silence was detected.
		int lengthSample = (cacheStamp - startStamp);
		// A take that runs past the clip's end has wrapped to its start; GetData wraps the same way.
		if (lengthSample < 0)
			lengthSample += cacheClip.samples;
		float[] samples = new float[lengthSample];
		AudioClip newAudioClip = AudioClip.Create (string.Empty, lengthSample, cacheClip.channels, 44100, false);
		cacheClip.GetData (samples, startStamp);
		for (int i = 0; i < samples.Length; i++) {
			// Gates out quiet noise by zeroing every sample below the start threshold.
			if (Mathf.Abs (samples [i]) < sensitivityHigh)
				samples [i] = 0;
		}
		yield return new WaitForEndOfFrame ();
		newAudioClip.SetData (samples, 0);
		this.replaySource.clip = newAudioClip;
		this.replaySource.Play ();
		playerControl.PlayAnimLipsync ();
		// Waits the replay's full length before restarting capture.
		yield return new WaitForSeconds (this.replaySource.clip.length);
		this.StartRecord ();
		playerControl.PlayAnimIdle ();
	}

	public void EndMicrophone ()
	{
		Microphone.End (device);
	}
}
