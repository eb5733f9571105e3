/*
 * Routes mini-game sound through the static instances of the background and effect handlers. On
 * enable and on each toggle it applies GlobalVariableMiniGame.isMuteSound to both handlers, so the
 * static flag is the single mute state across scenes. Sound effects play once, at this object's
 * position.
 */
using UnityEngine;

namespace SoundMiniGame
{
	public class SoundManager :MonoBehaviour
	{
		public static SoundManager instance;

		void Awake() {
			instance = this;
		}

		void OnEnable () {
			set_SoundMute (GlobalVariableMiniGame.isMuteSound);
		}


		//Du dieu khien Sound!!!
		public void changeMuteSound() {
			GlobalVariableMiniGame.isMuteSound = !GlobalVariableMiniGame.isMuteSound;
			set_SoundMute (GlobalVariableMiniGame.isMuteSound);
		}

		private void set_SoundMute(bool isMute) {
			BackgroundSoundHandle.instance.setMute (isMute);
			SoundEffectHandle.instance.setMute (isMute);
		}


		public void play_SoundBackground(AudioClip soundBackground) {
			BackgroundSoundHandle.instance.Play(soundBackground,true);
		}

		public void play_SoundEffect(AudioClip soundEffect) {
			SoundEffectHandle.instance.PlayOneShot (soundEffect,transform.position,false);
		}
	}
}
