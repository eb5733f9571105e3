/*
 * Maps the memory game's four sound events to its own clips and plays them through
 * SoundMiniGame.SoundManager, with effects and the background clip going through separate methods
 * there. Awake registers the static instance.
 */
using UnityEngine;

namespace MiniGame.MemoryGame
{
	public class SoundManager : MonoBehaviour
	{
		private void Awake()
		{
			SoundManager.instance = this;
		}

		public void play_soundClick()
		{
			SoundMiniGame.SoundManager.instance.play_SoundEffect(this.soundClick);
		}

		public void play_soundWin()
		{
			SoundMiniGame.SoundManager.instance.play_SoundEffect(this.soundWin);
		}

		public void play_soundLose()
		{
			SoundMiniGame.SoundManager.instance.play_SoundEffect(this.soundLose);
		}

		public void play_soundBackground()
		{
			SoundMiniGame.SoundManager.instance.play_SoundBackground(this.soundBackground);
		}

		public static SoundManager instance;

		public AudioClip soundBackground;

		public AudioClip soundClick;

		public AudioClip soundWin;

		public AudioClip soundLose;
	}
}
