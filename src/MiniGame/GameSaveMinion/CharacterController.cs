/*
 * Checks the character's local height each frame against two thresholds: below FALL_HIGH it plays
 * the fall sound and switches the devil to eating, and below DEAD_HIGH it hides the sprite and
 * ends the game, each only once.
 */
using UnityEngine;

namespace MiniGame.GameSaveMinion
{
	public class CharacterController : MonoBehaviour
	{
		private void Update()
		{
			if (!this.falling && this.transform.localPosition.y < this.FALL_HIGH)
			{
				this.falling = true;
				SoundManager.instance.play_Fall_down();
				DevilController.instance.Eating();
			}
			if (this.transform.localPosition.y < this.DEAD_HIGH && this.alive)
			{
				this.alive = false;
				this.sprite.gameObject.SetActive(false);
				Gameplay.instance.GameOver();
			}
		}

		[SerializeField]
		private SpriteRenderer sprite;

		public float DEAD_HIGH = 0.18f;

		public float FALL_HIGH = 1.071235f;

		private bool alive = true;

		private bool falling;
	}
}
