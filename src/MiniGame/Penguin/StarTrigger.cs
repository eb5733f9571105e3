/*
 * Awards scoreWillAdd (2) points once, when an object whose name contains "Char" touches the star
 * before game over. It then destroys the star and plays the collect sound.
 */
using UnityEngine;

namespace MiniGame.Penguin {
	public class StarTrigger : MonoBehaviour {
		bool addedScore = false;
		int scoreWillAdd = 2;

		void OnTriggerEnter2D(Collider2D col) {
			if(addedScore)
				return;

			if(col.gameObject.name.Contains("Char") && GameManager.instance.state != StateGames.gameover) {
				addedScore = true;
				
				GameManager._AddScore(scoreWillAdd);
				
				Destroy(gameObject);
				SoundManager.instance.play_collectStar();
			}

		}
	}
}
