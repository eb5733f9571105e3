/*
 * Each frame while the mini-game runs, reads the penguin's local height. Below -0.66 it plays the
 * fall sound once. Below -0.78 it sets MoveConst.speed, shows the fall sprite, halts the
 * Rigidbody2D and calls GameManager.GameOver. Rotation halts the body the same way and shows the
 * rotation sprite. Fall and Rotation both set falled, which stops the fall sound from playing.
 */
using UnityEngine;
using MiniGame.Penguin;

namespace MiniGame.Penguin {
	public class PSCharacterController : MonoBehaviour {
		[SerializeField] Transform runSprite;
		[SerializeField] Transform fallSprite;
		[SerializeField] Transform rotationSprite;
		
		/// <summary>
		/// Set in Awake to the most recently awoken controller; TrapSharpTrigger calls Rotation
		/// through it.
		/// </summary>
		public static PSCharacterController instance;
		bool falled = false;
		
		void Awake() {
			instance = this;
		}
		
		void Start() {
			GlobalVariableMiniGame.isPlayMiniGame = true;
		}
		
		void Update() {
			if(!GlobalVariableMiniGame.isPlayMiniGame)
				return;
			
			// Plays the fall sound once below -0.66, unless falled was already set by Fall() or
			// Rotation().
			if(transform.localPosition.y < -0.66f && !falled) {
				SoundManager.instance.play_fallPenguin();
				falled = true;
			}
				
			// The state check skips this block once GameManager reports gameover, so the sprites
			// and body are not reset again on later frames.
			if(transform.localPosition.y < -0.78f && GameManager.instance.state != StateGames.gameover) {
				MoveConst.speed = -0.001f;
				
				Fall();
				GameOver();
			}
		}
		
		void Fall() {
			falled = true;
			runSprite.gameObject.SetActive(false);
			fallSprite.gameObject.SetActive(true);
			rotationSprite.gameObject.SetActive(false);
		}
		
		public void Rotation() {
			falled = true;
			GetComponent<Rigidbody2D>().gravityScale = 0;
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			rotationSprite.gameObject.SetActive(true);
			Debug.Log("Rotation");
			runSprite.gameObject.SetActive(false);
			fallSprite.gameObject.SetActive(false);
		}
		
		void GameOver() {
			GetComponent<Rigidbody2D>().gravityScale = 0;
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			GameManager.GameOver();
		}
	}
}
