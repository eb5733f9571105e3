using UnityEngine;
using UnityEngine.UI;

namespace MiniGame.Penguin {
	/// <summary>
	/// Score and state of the penguin game; the game-over dialog shows the score and pays it as
	/// coins.
	/// </summary>
	public class GameManager : MonoBehaviour {
		public static GameManager instance;

		public StateGames state;
		public int score;
		public Text txtScore;

		void Awake() {
			instance = this;
		}

		void Start() {
			state = StateGames.playing;
			score = 0;
			txtScore.text = score.ToString();
		}

		/// <summary>
		/// A fall and a trap can both end the game; only the first ends it.
		/// </summary>
		public static void GameOver() {
			if(instance.state == StateGames.gameover)
				return;

			instance.state = StateGames.gameover;
			HandleGameOverMiniGame.instance.GameOver(instance.score, instance.score);
		}

		public static void _AddScore(int add) {
			instance.score += add;
			instance.txtScore.text = instance.score.ToString();
		}
	}
}
