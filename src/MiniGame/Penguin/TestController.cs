/*
 * Draws an on-screen speed tuner. "<" adds 0.001 and ">" subtracts 0.001 from both
 * MoveConst.basespeed and speed. Two label buttons show the current speed and lastspeed, which is
 * saved on disable.
 */
using UnityEngine;

namespace MiniGame.Penguin {
	public class TestController : MonoBehaviour {
		public static float lastspeed = -0.11f;

		void OnGUI() {
			if(GUI.Button(new Rect(0, 0, 60, 60), "<")) {
				MoveConst.basespeed += 0.001f;
				MoveConst.speed += 0.001f;
			}

			GUI.Button(new Rect(70, 0, 120, 60), MoveConst.speed.ToString());

			if(GUI.Button(new Rect(200, 0, 60, 60), ">")) {
				MoveConst.basespeed += -0.001f;
				MoveConst.speed += -0.001f;
			}

			GUI.Button(new Rect(265, 0, 120, 60), lastspeed.ToString());
		}

		void OnDisable() {
			lastspeed = MoveConst.speed;
		}
	}
}
