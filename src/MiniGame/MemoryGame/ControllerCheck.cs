/*
 * Handles a click on one memory tile: a tile flagged stt is a hit that counts toward
 * ControllerPanel.find and disables its button, and any other tile loses the round. Static
 * counters let the panel and every tile share progress, and both the win and the loss act after a
 * one-second coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace MiniGame.MemoryGame
{
	public class ControllerCheck : MonoBehaviour
	{
		public void OnClick()
		{
			// A round already won takes no more clicks.
			if (ControllerPanel.wait && ControllerCheck.found < ControllerPanel.find)
			{
				ControllerCheck.checkTips = true;
				if (this.stt)
				{
					ControllerCheck.found++;
					Button button = base.transform.GetComponent<Button>();
					button.image.sprite = this.mtSoi;
					button.enabled = false;
					SoundManager.instance.play_soundClick();
				}
				else
				{
					// A wrong pick stops the countdown and the clicks at once; game over follows
					// one second later.
					ControllerPanel.checkStt = false;
					ControllerPanel.wait = false;
					Button button = base.transform.GetComponent<Button>();
					button.image.sprite = this.sFail;
					SoundManager.instance.play_soundLose();
					base.StartCoroutine(this.waitFail());
				}
				// Checked right after a hit, so the last correct tile wins; clearing checkStt
				// freezes the timer during the wait.
				if (ControllerCheck.found == ControllerPanel.find)
				{
					ControllerPanel.checkStt = false;
					SoundManager.instance.play_soundWin();
					base.StartCoroutine(this.waitNext());
				}
			}
		}

		private IEnumerator waitNext()
		{
			yield return new WaitForSeconds(1f);
			base.transform.parent.GetComponent<ControllerPanel>().loadNext();
			ControllerMenu.instance.UpdateScore();
		}

		private IEnumerator waitFail()
		{
			yield return new WaitForSeconds(1f);
			ControllerMenu.instance.GameOver();
		}

		public static int found;

		public static bool checkTips;

		public bool stt;

		public Sprite mtCuu;

		public Sprite mtSoi;

		public Sprite sFail;
	}
}
