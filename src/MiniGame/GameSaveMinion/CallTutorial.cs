/*
 * Watches this object's local x each frame and, once it goes below Xshow while activeShowTutorial
 * is set, asks Gameplay to show the tutorial a single time.
 */
using UnityEngine;

namespace MiniGame.GameSaveMinion
{
	public class CallTutorial : MonoBehaviour
	{
		private void Start()
		{
			CallTutorial.instance = this;
		}

		private void Update()
		{
			if (this.transform.localPosition.x < this.Xshow && !this.isShowed && this.activeShowTutorial)
			{
				this.activeShowTutorial = false;
				this.isShowed = true;
				this.ShowTutorial();
			}
		}

		private void ShowTutorial()
		{
			Gameplay.instance.ShowTutorial();
		}

		public bool activeShowTutorial;

		public float Xshow = 1.17f;

		public static CallTutorial instance;

		private bool isShowed;
	}
}
