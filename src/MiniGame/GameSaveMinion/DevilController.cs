/*
 * Switches the devil between three child objects: Normal shows only the normal pose, Eating shows
 * only the eating pose, and ShowBlood adds the blood without hiding anything. Start registers the
 * static instance and begins in Normal.
 */
using UnityEngine;

namespace MiniGame.GameSaveMinion
{
	public class DevilController : MonoBehaviour
	{
		private void Start()
		{
			DevilController.instance = this;
			this.Normal();
		}

		public void Normal()
		{
			this.devilNomal.SetActive(true);
			this.blood.SetActive(false);
			this.devilEating.SetActive(false);
		}

		public void Eating()
		{
			this.devilNomal.SetActive(false);
			this.blood.SetActive(false);
			this.devilEating.SetActive(true);
		}

		public void ShowBlood()
		{
			this.blood.SetActive(true);
		}

		public void GameOver()
		{
		}

		[SerializeField]
		private GameObject devilNomal;

		[SerializeField]
		private GameObject devilEating;

		[SerializeField]
		private GameObject blood;

		public static DevilController instance;
	}
}
