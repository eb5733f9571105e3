/*
 * Drives one draggable tile as a state machine stepped in FixedUpdate: pressing on it drags it
 * along the mouse ray, releasing sends it toward the ground's current trap, and there it either
 * matches the trap's type and scores or slides back home. The static draging field lets one tile
 * be held at a time, and firstPosition is the home that FlatListController rewrites when it cycles
 * tiles.
 */
using UnityEngine;

namespace MiniGame.GameSaveMinion
{
	public class FlatController : MonoBehaviour
	{
		private void FixedUpdate()
		{
			this.CallAnyTime();
		}

		private void CallAnyTime()
		{
			// Outside playing the tile is pinned home each step, while curStateFlat and draging
			// keep their values.
			if (Gameplay.instance.state != Gameplay.GameState.playing)
			{
				this.transform.localPosition = this.firstPosition;
				return;
			}
			if (Input.GetMouseButton(0))
			{
				this.ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				// Physics.Raycast hits only 3D colliders; the draging check stops a second tile
				// being grabbed while one is held.
				if (Physics.Raycast(this.ray, out this.hit) && this.hit.collider.gameObject == base.gameObject && FlatController.draging == null)
				{
					SoundManager.instance.play_tapBrick();
					FlatController.draging = this;
					this.curStateFlat = FlatController.StateFlat.Drag;
				}
				if (FlatController.draging == this && this.curStateFlat == FlatController.StateFlat.Drag && Physics.Raycast(this.ray, out this.hit))
				{
					this.transform.localScale = new Vector3(1.22f, 1.22f, 1.22f);
					Vector3 move = Vector3.zero;
					Vector3 point = new Vector3(this.hit.point.x, this.hit.point.y, this.transform.localPosition.z);
					// On the first drag step curPosition holds the -1000 sentinel, so the hit is
					// only recorded and the tile does not jump; later steps move it by the change,
					// e.g. a hit going from x 0.2 to 0.3 moves it 0.1 right.
					if (this.curPosition != this.POSITIONDEFAUL)
					{
						move = point - this.curPosition;
						this.curPosition = point;
					}
					else
					{
						this.curPosition = point;
					}
					this.transform.localPosition += move;
				}
			}
			else if (Vector2.Distance(this.firstPosition, this.transform.localPosition) > FlatController.distantDrag && this.curStateFlat == FlatController.StateFlat.Drag)
			{
				this.transform.localScale = Vector3.one;
				this.target = GroundController.instance.GetCurrentTrap();
				if (this.target != null)
				{
					SoundManager.instance.play_Slide();
					this.curStateFlat = FlatController.StateFlat.autoMove;
					this.mindistant = 100f;
				}
			}
			else if (this.curStateFlat == FlatController.StateFlat.autoMove)
			{
				// Moves up to MoveSpeeds local units per fixed step, not scaled by time;
				// mindistant keeps the nearest approach so far.
				this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, this.target.transform.localPosition, this.MoveSpeeds);
				float distance = Vector2.Distance(this.transform.localPosition, this.target.transform.localPosition);
				if (distance <= this.mindistant)
				{
					this.mindistant = distance;
				}
				// Arrival means coming within 0.015; a match sends the tile home, fires the trap,
				// scores and cycles the list, while a mismatch turns it back.
				if (this.mindistant < FlatController.DISTANT_DRAP)
				{
					if (this.type == this.target.type)
					{
						this.transform.localPosition = this.firstPosition;
						this.target.Active(0);
						SoundManager.instance.play_True();
						Gameplay.instance.AddScore(1);
						FlatListController.instance.Cyle();
						FlatController.draging = null;
						this.curStateFlat = FlatController.StateFlat.wait;
					}
					else
					{
						SoundManager.instance.play_Wrong();
						this.curStateFlat = FlatController.StateFlat.moveBack;
						this.mindistant = 100f;
					}
				}
			}
			else if (this.curStateFlat == FlatController.StateFlat.moveBack)
			{
				this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, this.firstPosition, 0.1f);
				float distance = Vector2.Distance(this.transform.localPosition, this.firstPosition);
				if (distance <= this.mindistant)
				{
					this.mindistant = distance;
				}
				if (this.mindistant < FlatController.DISTANT_DRAP)
				{
					this.transform.localPosition = this.firstPosition;
					FlatController.draging = null;
					this.curStateFlat = FlatController.StateFlat.wait;
					// Tiles cycle after a wrong drop only once the first point has hidden the
					// tutorial.
					if (Gameplay.instance.hideTutorial)
					{
						FlatListController.instance.Cyle();
					}
				}
			}
			else
			{
				this.curPosition = this.POSITIONDEFAUL;
			}
		}

		private void Start()
		{
			this.firstPosition = this.transform.localPosition;
		}

		private Ray ray;

		private RaycastHit hit;

		private Vector3 POSITIONDEFAUL = new Vector3(-1000f, -1000f, -1000f);

		private Vector3 curPosition = new Vector3(-1000f, -1000f, -1000f);

		[HideInInspector]
		public Vector3 firstPosition = Vector3.zero;

		[HideInInspector]
		public float MoveSpeeds = 10f;

		public int type;

		private static FlatController draging;

		private GroundFlatController target;

		private FlatController.StateFlat curStateFlat = FlatController.StateFlat.wait;

		private float speed = 0.025f;

		private float mindistant = 100f;

		private float lerp = 0.02f;

		private static float DISTANT_DRAP = 0.015f;

		public static float distantDrag = -1f;

		public enum StateFlat
		{
			Drag,
			wait,
			autoMove,
			moveBack
		}
	}
}
