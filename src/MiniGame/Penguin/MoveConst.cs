using UnityEngine;

namespace MiniGame.Penguin {
	/// <summary>
	/// Scrolls its object by the static speed every physics step while the mini-game plays.
	/// </summary>
	public class MoveConst : MonoBehaviour {
		public static float speed = -0.11f;
		public static float basespeed = -0.11f;

		void Start() {
			// A fall slows speed down; a new game goes back to the speed the buttons set.
			speed = basespeed;
		}

		void FixedUpdate() {
			if(!GlobalVariableMiniGame.isPlayMiniGame)
				return;
			transform.localPosition += new Vector3(speed, 0f, 0f);
		}
	}
}
