/*
 * Holds the penguin mini-game's audio clips, assigned in the inspector. It exposes one method per
 * clip, each forwarding that clip to the shared SoundMiniGame.SoundManager instance.
 */
using UnityEngine;
using MiniGame.Penguin;

namespace MiniGame.Penguin {
	public class SoundManager : MonoBehaviour {
		/// <summary>
		/// Set in Awake; PSCharacterController and StarTrigger reach the clips through it, so it is
		/// null until this component has awoken.
		/// </summary>
		public static SoundManager instance;

		public AudioClip breakIce;
		public AudioClip fallPenguin;
		public AudioClip buttonPenguinSki;
		public AudioClip tapIce;
		public AudioClip collectStar;
		public AudioClip backgroundPenguinSki;

		void Awake() {
			instance = this;
		}

		public void play_breakIce() {
			SoundMiniGame.SoundManager.instance.play_SoundEffect(breakIce);
		}

		public void play_fallPenguin() {
			SoundMiniGame.SoundManager.instance.play_SoundEffect(fallPenguin);
		}

		public void play_buttonPenguinSki() {
			SoundMiniGame.SoundManager.instance.play_SoundEffect(buttonPenguinSki);
		}

		public void play_tapIce() {
			SoundMiniGame.SoundManager.instance.play_SoundEffect(tapIce);
		}

		public void play_collectStar() {
			SoundMiniGame.SoundManager.instance.play_SoundEffect(collectStar);
		}

		public void play_backgroundPenguinSki() {
			// The only method here that routes to play_SoundBackground instead of
			// play_SoundEffect.
			SoundMiniGame.SoundManager.instance.play_SoundBackground(backgroundPenguinSki);
		}
	}
}
