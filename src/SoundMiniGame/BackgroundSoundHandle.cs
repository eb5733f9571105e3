/*
 * Wraps this object's AudioSource for background music, exposed through a static instance set in
 * Awake. Play sets the looping mode and the clip, then starts playback of that clip from its
 * beginning.
 */
using UnityEngine;

namespace SoundMiniGame
{
	public class BackgroundSoundHandle : MonoBehaviour
	{
		private AudioSource source;

		public static BackgroundSoundHandle instance;

		void Awake ()
		{
			source = GetComponent<AudioSource> ();
			instance = this;
		}

		public void Play(AudioClip clip, bool repeated) {
			if (repeated) {
				source.loop = true;
			} else {
				source.loop = false;
			}
			source.clip = clip;
			source.Play ();
		}

		public void setVolumeBackground(float fVolume) {
			source.volume = fVolume;
		}

		public void setEnable(bool enable) {
			source.enabled = enable;
		}

		public void setMute(bool mute) {
			source.mute = mute;
		}
	}
}
