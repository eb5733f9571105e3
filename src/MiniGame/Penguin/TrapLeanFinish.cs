/*
 * Freezes the animator on its current frame by zeroing its playback speed.
 */
using UnityEngine;

namespace MiniGame.Penguin {
	public class TrapLeanFinish : MonoBehaviour {
		[SerializeField] Animator myAnimator;
	
		void Finished() {
			myAnimator.speed = 0;
		}
	}
}
