/*
 * When an object whose name contains "Char" enters before game over, puts the penguin into its
 * rotation state, sets the break animation flag and ends the game.
 */
using UnityEngine;

namespace MiniGame.Penguin {
	public class TrapSharpTrigger : MonoBehaviour {
		public Animator spriteAnimator;
	
		void OnTriggerEnter2D(Collider2D col) {
			if(col.gameObject.name.Contains("Char") && GameManager.instance.state != StateGames.gameover) {
				PSCharacterController.instance.Rotation ();
				Debug.Break ();
				spriteAnimator.SetBool("break", true);
				GameManager.GameOver();
			}
		}
	}
}
