// Stand-in for Everyplay (a screen-video recorder service): a plain recorder that says it started,
// stopped and plays the last take, and knows whether it is recording.
using UnityEngine;

public static class Everyplay
{
	static bool recording;

	public static void StartRecording ()
	{
		recording = true;
		Host.Print ("[Everyplay] recording started");
	}

	public static void StopRecording ()
	{
		recording = false;
		Host.Print ("[Everyplay] recording stopped");
	}

	public static void PlayLastRecording () { Host.Print ("[Everyplay] playing the last recording"); }

	public static bool IsRecording () { return recording; }
}
