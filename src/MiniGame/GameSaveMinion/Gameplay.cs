/*
 * Runs a round of the minion game. The state property keeps MoveConst.activeGlobal and the hit
 * collider on only while playing; Start and Play begin a round, AddScore counts points, and
 * GameOver times the round and reports the score. The tutorial coroutine halts global movement
 * until the first point sets hideTutorial, and PlayerPrefs keeps how often it has been shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

namespace MiniGame.GameSaveMinion
{
	public class Gameplay : MonoBehaviour
	{
		private void OnEnable()
		{
			ChangeOrientation.set_Orientation(true);
		}

		public Gameplay.GameState state
		{
			get
			{
				return this._state;
			}
			// Every state change, including the first one in Start, passes through here, so
			// ColliderHit must be assigned before Start runs.
			set
			{
				this._state = value;
				if (value == Gameplay.GameState.playing)
				{
					MoveConst.activeGlobal = true;
					this.ColliderHit.SetActive(true);
				}
				else
				{
					MoveConst.activeGlobal = false;
					this.ColliderHit.SetActive(false);
				}
			}
		}

		private void RandomShowAdmob()
		{
			int num = UnityEngine.Random.Range(0, 10);
		}

		private void Start()
		{
			Gameplay.instance = this;
			this.state = Gameplay.GameState.playing;
			this.StartTime = DateTime.Now;
			SoundManager.instance.play_Begin_game();
			this.score = 0;
			this.txtScore.text = this.score.ToString();
			GlobalVariableMiniGame.isPlayMiniGame = true;
		}

		public void Play()
		{
			SoundManager.instance.play_Begin_game();
			this.state = Gameplay.GameState.playing;
			GameUI.instance.HideMenu();
			this.StartTime = DateTime.Now;
		}

		public void Pause()
		{
			this.state = Gameplay.GameState.pause;
		}

		public void Replay()
		{
			Gameplay.isReplay = true;
			// Reloads the scene by name, restarting its objects; the static isReplay keeps its
			// value across the load.
			Application.LoadLevel("GameSaveMinion");
		}

		public void AddScore(int add)
		{
			// The first point, even one scored while the tutorial is up, sets hideTutorial, which
			// ends the tutorial coroutine.
			if (!this.hideTutorial)
			{
				this.hideTutorial = true;
			}
			this.score += add;
			this.txtScore.text = this.score.ToString();
		}

		public void GameOver()
		{
			this.state = Gameplay.GameState.gameover;
			// Measured from the most recent Start or Play.
			this.durationGame = DateTime.Now - this.StartTime;
			SoundManager.instance.play_Game_over();
			HandleGameOverMiniGame.instance.GameOver(this.score, this.score);
		}

		public void AddTutorialTimesShow()
		{
			int times = this.GetTutorialTimesShow();
			times++;
			PlayerPrefs.SetInt(this.strshowTutorial, times);
		}

		public int GetTutorialTimesShow()
		{
			// PlayerPrefs.GetInt returns 0 for a missing key, so a first run counts as never
			// shown.
			return PlayerPrefs.GetInt(this.strshowTutorial);
		}

		public bool IsShowTutoria(int DefaultTime = 2)
		{
			// With the default 2, this holds after 0 or 1 showings while isShowedTutorial is
			// false.
			return this.GetTutorialTimesShow() < DefaultTime && !this.isShowedTutorial;
		}

		public void ShowTutorial()
		{
			base.StartCoroutine(this._ShowTutorial());
			this.AddTutorialTimesShow();
		}

		public IEnumerator _ShowTutorial()
		{
			MoveConst.activeGlobal = false;
			this.Tutorial.gameObject.SetActive(true);
			while (!this.hideTutorial)
			{
				yield return null;
			}
			MoveConst.activeGlobal = true;
			this.Tutorial.gameObject.SetActive(false);
		}

		public static Gameplay instance = null;

		[HideInInspector]
		public bool isShowedTutorial;

		public int score;

		public GUIStyle mainStyle;

		private string IOSLeaderBoardID = "save_the_princess";

		[HideInInspector]
		public string strHighScore = "WalkHighScore";

		[HideInInspector]
		public string strshowTutorial = "ShowTutorial";

		[SerializeField]
		private GameObject ColliderHit;

		public Transform Tutorial;

		public bool activeAPI = true;

		public bool activeGameCenter = true;

		public bool activeGoogleAdmob = true;

		public static bool isReplay;

		[HideInInspector]
		public bool hideTutorial;

		public DateTime StartTime;

		public TimeSpan durationGame;

		public Text txtScore;

		private Gameplay.GameState _state;

		public enum GameState
		{
			wait,
			playing,
			gameover,
			pause
		}
	}
}
