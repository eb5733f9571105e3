/*
 * Recycles a row of CycleElement objects. Each element asks every frame whether its x has reached
 * stopPositon's x, and if so it is placed Distant to the right of whichever listed element has the
 * largest x, so the row repeats without end.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MiniGame.GameSaveMinion
{
	public class CycleController : MonoBehaviour
	{
		private void ResetPosition(Transform trans)
		{
			trans.localPosition = this.GetCurrentEndFlat().transform.localPosition + new Vector3(this.Distant, 0f, 0f);
		}

		private bool IsEndPositon(Transform trans)
		{
			return trans.localPosition.x <= this.stopPositon.x;
		}

		public bool CheckResetPosition(Transform trans)
		{
			if (this.IsEndPositon(trans))
			{
				this.ResetPosition(trans);
				return true;
			}
			return false;
		}

		private CycleElement GetCurrentFistFlat()
		{
			float minX = 1000f;
			CycleElement result = null;
			foreach (var current in this.listElement)
			{
				if (current.transform.localPosition.x < minX)
				{
					minX = current.transform.localPosition.x;
					result = current;
				}
			}
			return result;
		}

		/// <summary>
		/// Starts from -1000 and uses &gt;=, so on equal x the later listed element wins; an empty
		/// list returns null.
		/// </summary>
		private CycleElement GetCurrentEndFlat()
		{
			float maxX = -1000f;
			CycleElement result = null;
			foreach (var current in this.listElement)
			{
				if (current.transform.localPosition.x >= maxX)
				{
					maxX = current.transform.localPosition.x;
					result = current;
				}
			}
			return result;
		}

		public List<CycleElement> listElement;

		public float Distant;

		public Vector3 stopPositon;
	}
}
