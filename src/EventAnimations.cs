/*
 * Parameterless relays into PlayerControl, AutoRecord and the MinionSoundManager singleton, each
 * doing one small step.
 */
using UnityEngine;

public class EventAnimations : MonoBehaviour
{
	public PlayerControl playerControl;

	public AutoRecord autoRecord;

	public void PlaySoundHit ()
	{
		MinionSoundManager.Instance.PlaySoundHit ();
		// The hit flag is cleared when the hit sound plays and set again, with numHit reset, by
		// SetFallAnimation.
		playerControl.isEndHit = false;
	}

	public void PlaySoundLaught ()
	{
		MinionSoundManager.Instance.PlaySoundLaught ();
	}

	public void EndAnimTakeBox ()
	{
		playerControl.PlayAnimIdleTakeBox ();
		
	}

	public void EndAnimTakeMicro ()
	{
		playerControl.PlayAnimSinging ();
	}

	public void PlayRecord ()
	{
		// The replay coroutine runs on this component rather than on AutoRecord.
		StartCoroutine (autoRecord.ReplayRecord ());
	}

	public void SetFallAnimation ()
	{
		playerControl.numHit = 0;
		playerControl.isEndHit = true;
	}

	public void EndAnimFall ()
	{
		playerControl.isStartFall = false;
	}

	public void PlaySoundFall ()
	{
		MinionSoundManager.Instance.PlaySoundFall ();
	}
}
