/*
 * Attaches a star to an ice piece, randomly hides it, and otherwise picks pos1 or pos2 from the
 * ice type and a second roll.
 */
using UnityEngine;

namespace MiniGame.Penguin {
	public class StarController : MonoBehaviour {
		public Vector3 pos1;
		public Vector3 pos2;

		public void SetStar(IceController perent, int percentShow = 40, int percentTrap = 70) {
			transform.parent = perent.transform;
			transform.localScale = Vector3.one;
			int random = Random.Range(0, 100);
			
			// Random.Range(0, 100) yields 0 to 99, so with the default 40 the star stays for 41 of
			// the 100 values.
			if(random > percentShow) {
				gameObject.SetActive(false);
				return;
			}
			
			if(perent.iceType == IceController.IceTypes.single1) {
				transform.localPosition = pos1;
				return;
			}
			else {
				int random2 = Random.Range(0, 100);
				
				// With percentTrap odds, duble1 ice gets pos2 and other non-single1 types get
				// pos1; the else branch swaps them.
				if(random2 < percentTrap) {
					if(perent.iceType == IceController.IceTypes.duble1)
						transform.localPosition = pos2;
					else
						transform.localPosition = pos1;
					
					return;
				}
				else {
					if(perent.iceType == IceController.IceTypes.duble1)
						transform.localPosition = pos1;
					else
						transform.localPosition = pos2;
						
					return;
				}
			}
		}
	}
}
