/*
 * Forwards ShowBlood calls to the single DevilController instance.
 */
using UnityEngine;

namespace MiniGame.GameSaveMinion
{
	public class DevilBloods : MonoBehaviour
	{
		public void ShowBlood()
		{
			DevilController.instance.ShowBlood();
		}
	}
}
