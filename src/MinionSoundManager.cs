using UnityEngine;

/// <summary>
/// The minion's own sounds, one clip each, played on the AudioSource of this object. A new sound
/// replaces the one playing.
/// </summary>
public class MinionSoundManager : MonoBehaviour
{
	public static MinionSoundManager Instance;

	public AudioClip eat;
	public AudioClip takeBox;
	public AudioClip gift;
	public AudioClip sing;
	public AudioClip hit;
	public AudioClip laught;
	public AudioClip fall;

	private AudioSource m_source;

	/// <summary>
	/// True while a sound of the minion plays, so AutoRecord does not take it for the player.
	/// </summary>
	public bool isPlayingSound {
		get { return m_source.isPlaying; }
	}

	void Awake ()
	{
		Instance = this;
		m_source = GetComponent<AudioSource> ();
	}

	public void PlaySoundEat ()
	{
		PlaySound (eat);
	}

	public void PlaySoundTakeBox ()
	{
		PlaySound (takeBox);
	}

	public void PlaySoundGift ()
	{
		PlaySound (gift);
	}

	public void PlaySoundSing ()
	{
		PlaySound (sing);
	}

	public void PlaySoundHit ()
	{
		PlaySound (hit);
	}

	public void PlaySoundLaught ()
	{
		PlaySound (laught);
	}

	public void PlaySoundFall ()
	{
		PlaySound (fall);
	}

	public void StopCurrentAudio ()
	{
		m_source.Stop ();
	}

	/// <summary>
	/// Length in seconds of the clip last played, e.g. the song right after PlaySoundSing.
	/// </summary>
	public float GetCurrentAudioLenght ()
	{
		return m_source.clip.length;
	}

	private void PlaySound (AudioClip clip)
	{
		m_source.clip = clip;
		m_source.Play ();
	}
}
