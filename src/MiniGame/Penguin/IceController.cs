using UnityEngine;

namespace MiniGame.Penguin {
	/// <summary>
	/// One piece of ice; it places its star, if it has one, when it starts.
	/// </summary>
	public class IceController : MonoBehaviour {
		public IceTypes iceType;
		public StarController star;

		public enum IceTypes {
			single1,
			duble1,
			duble2
		}

		void Start() {
			if(star != null)
				star.SetStar(this);
		}
	}
}
