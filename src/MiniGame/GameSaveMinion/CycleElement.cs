/*
 * Each frame lets the controller wrap this element once past the stop point.
 */
using UnityEngine;

namespace MiniGame.GameSaveMinion
{
	public class CycleElement : MonoBehaviour
	{
		private void Update()
		{
			this.controller.CheckResetPosition(this.transform);
		}

		[SerializeField]
		private CycleController controller;
	}
}
