/*
 * Keeps the ordered tile list and rotates their home slots: Cyle moves each tile to the next
 * tile's home and the last tile to the first one's, so tiles at A, B, C end at B, C, A. GetFlat
 * returns the first tile of a given type, or null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MiniGame.GameSaveMinion
{
	public class FlatListController : MonoBehaviour
	{
		private void Start()
		{
			FlatListController.instance = this;
		}

		public void Cyle()
		{
			Vector3 firstPosition = this.listFlat[0].firstPosition;
			for (int i = 0; i < this.listFlat.Count; i++)
			{
				if (i == this.listFlat.Count - 1)
				{
					this.listFlat[i].transform.localPosition = firstPosition;
					this.listFlat[i].firstPosition = firstPosition;
				}
				else
				{
					this.listFlat[i].transform.localPosition = this.listFlat[i + 1].firstPosition;
					this.listFlat[i].firstPosition = this.listFlat[i + 1].firstPosition;
				}
			}
		}

		public FlatController GetFlat(int type)
		{
			foreach (var current in this.listFlat)
			{
				if (current.type == type)
				{
					return current;
				}
			}
			return null;
		}

		[SerializeField]
		private List<FlatController> listFlat;

		public static FlatListController instance;
	}
}
