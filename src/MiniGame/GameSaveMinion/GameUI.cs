/*
 * Controls the menu panel, which appears and disappears by moving it rather than by deactivating
 * it. GameStart and GameOver bring the panel in after a delay, pick the play or replay button and
 * start the score coroutine; the private click handlers pass control to Gameplay and hide the
 * panel.
 */
using System.Collections;
using UnityEngine;

namespace MiniGame.GameSaveMinion
{
	public class GameUI : MonoBehaviour
	{
		/// <summary>
		/// Awake and Start both take the static instance only when it is empty, so the first GameUI
		/// to run keeps it.
		/// </summary>
		private void Awake()
		{
			if (GameUI.instance == null)
			{
				GameUI.instance = this;
			}
		}

		private void Start()
		{
			if (GameUI.instance == null)
			{
				GameUI.instance = this;
			}
		}

		private void ShowCloseSoundBtn()
		{
			this.openSoundBtn.gameObject.SetActive(false);
			this.closeSoundBtn.gameObject.SetActive(true);
		}

		private void ShowOpenSoundBtn()
		{
			this.openSoundBtn.gameObject.SetActive(true);
			this.closeSoundBtn.gameObject.SetActive(false);
		}

		private void PlayClickBtn()
		{
			Gameplay.instance.Play();
			this.HideMenu();
		}

		private void ReplayClickBtn()
		{
			this.HideMenu();
			Gameplay.instance.Replay();
		}

		public void ShowPlayBtn()
		{
			this.playBtn.gameObject.SetActive(true);
			this.HideReplayBtn();
		}

		public void HidePlayBtn()
		{
			this.playBtn.gameObject.SetActive(false);
		}

		public void ShowReplayBtn()
		{
			this.replayBtn.gameObject.SetActive(true);
			this.HidePlayBtn();
		}

		public void HideReplayBtn()
		{
			this.replayBtn.gameObject.SetActive(false);
		}

		public void HideMenu()
		{
			// Moves the panel up to y 50 instead of deactivating it, so Invoke calls and
			// coroutines on this object keep running.
			this.transform.localPosition = new Vector3(-0.48f, 50f, -5f);
		}

		public void ShowMenu(float delay = 1f)
		{
			Debug.LogWarning(delay);
			// ShowMenuAfterTime is found by name, so renaming it breaks this call without a
			// compile error.
			base.Invoke("ShowMenuAfterTime", delay);
		}

		private void ShowMenuAfterTime()
		{
			this.transform.localPosition = new Vector3(-0.3f, 0.19f, -5f);
		}

		public void ShowScore()
		{
			base.StartCoroutine(this.ViewScoreClip(Gameplay.instance.score, 1f));
		}

		public IEnumerator ViewScoreClip(int score, float duration = 1f)
		{
			if (score == 0)
			{
				yield break;
			}
			// One step per point, clamped: score 2 over 1 second gives 0.5, cut to 0.3; score 1000
			// gives 0.001, under the floor, so it also becomes 0.3.
			float deltaTime = duration / score;
			if (deltaTime > 0.3f)
			{
				deltaTime = 0.3f;
			}
			if (deltaTime < 0.0012f)
			{
				deltaTime = 0.3f;
			}
			int i = 1;
			while (i <= score)
			{
				yield return new WaitForSeconds(deltaTime);
				i++;
			}
		}

		public void GameOver()
		{
			this.ShowMenu(0.5f);
			this.ShowReplayBtn();
			this.ShowScore();
		}

		public void GameStart()
		{
			this.ShowMenu(0f);
			this.ShowPlayBtn();
			this.ShowScore();
		}

		[SerializeField]
		private Transform openSoundBtn;

		[SerializeField]
		private Transform closeSoundBtn;

		[SerializeField]
		private JPUIButton playBtn;

		[SerializeField]
		private JPUIButton replayBtn;

		public static GameUI instance;
	}
}
