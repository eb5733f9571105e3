/*
 * Holds the memory game's score and its end: UpdateScore adds one per cleared board, and GameOver
 * moves the game object far off to 9999, freezes time with timeScale 0, stops the countdown and
 * reports the score to HandleGameOverMiniGame.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MiniGame.MemoryGame
{
	public class ControllerMenu : MonoBehaviour
	{
		private void Awake()
		{
			ControllerMenu.instance = this;
		}

		private void OnEnable()
		{
			// Passes false here, where the minion game passes true on enable.
			ChangeOrientation.set_Orientation(false);
		}

		private void Start()
		{
			this.iScore = 0;
			this.textScore.text = this.iScore.ToString();
			SoundManager.instance.play_soundBackground();
		}

		public void UpdateScore()
		{
			this.iScore++;
			this.textScore.text = this.iScore.ToString();
		}

		public void GameOver()
		{
			this.goGame.transform.localPosition = new Vector3(9999f, 9999f, 9999f);
			Time.timeScale = 0f;
			ControllerMenu.checkClickSet = true;
			ControllerPanel.checkStt = false;
			HandleGameOverMiniGame.instance.GameOver(this.iScore, this.iScore);
		}

		public static ControllerMenu instance;

		public GameObject goGame;

		public static bool checkPause;

		public Sprite sMenu;

		public Sprite sGame;

		public Text textScore;

		private int iScore;

		private float fX;

		public Animator animScaleTip;

		public GameObject objTip;

		public static bool checkClickSet;

		public Transform trGame;

		public static bool checkGO;
	}
}
