using UnityEngine;

/// <summary>
/// Records the screen through Everyplay. It sits on CanvasGamePlay's object and runs that
/// canvas's "Recording" text while a video records.
/// </summary>
public class RecordVidEveryPlay : MonoBehaviour
{
	public bool isRecordingFinished;

	public bool isRecording {
		get { return Everyplay.IsRecording (); }
	}

	public void StartRecording ()
	{
		Everyplay.StartRecording ();
		isRecordingFinished = false;
		GetComponent<CanvasGamePlay> ().EffectTextRecording ();
	}

	/// <summary>
	/// The text effect is the only coroutine of CanvasGamePlay, so stopping its coroutines ends it.
	/// </summary>
	public void StopRecording ()
	{
		Everyplay.StopRecording ();
		isRecordingFinished = true;
		CanvasGamePlay canvasGamePlay = GetComponent<CanvasGamePlay> ();
		canvasGamePlay.StopAllCoroutines ();
		canvasGamePlay.textRecording.text = string.Empty;
	}

	public void PlayLastRecord ()
	{
		Everyplay.PlayLastRecording ();
	}
}
