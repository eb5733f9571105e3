/*
 * Sets the animator's hit flag when an object whose name contains "Char" enters, unless the game
 * is over.
 */
using UnityEngine;

namespace MiniGame.Penguin {
	public class TrapLeanTrigger : MonoBehaviour {
		[SerializeField] Animator myAnimator;
		
		void OnTriggerEnter2D(Collider2D col) {
			if(col.gameObject.name.Contains("Char") && GameManager.instance.state != StateGames.gameover) {
				myAnimator.SetBool("hit", true);
			}
		}
	}
}
