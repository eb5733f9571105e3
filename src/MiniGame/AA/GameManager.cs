/*
 * Starts each round and handles its end. Start marks the mini-game as playing and builds the round
 * from Utils.level. A mouse press on this object sends the player's balls upward, and CircleCenter
 * calls OnWinGame or OnLoseGame.
 */
#region

using UnityEngine;

#endregion

namespace MiniGame.AA
{
    public class GameManager : MonoBehaviour
    {
        public PlayerControl playerControl;
        public CircleCenter circleCenter;
        public NumberObj textLevel;
        private int lv;
        private int _nextMode;

        private void OnEnable ()
        {
            ChangeOrientation.set_Orientation (false);
        }

        // Use this for initialization
        private void Start ()
        {
            GlobalVariableMiniGame.isPlayMiniGame = true;
            StartGame ();
        }

        public void StartGame ()
        {
            if (!GlobalVariableMiniGame.isPlayMiniGame)
            {
                return;
            }
            // The float overload can return 0 through 3 inclusive, so the cast gives 0, 1, 2 or,
            // rarely, 3, and only 1 picks rotateRight.
            var direction = (int) Random.Range (0.0f, 3.0f);
            if (direction == 1)
            {
                circleCenter.setRotateRight = true;
            }
            else
            {
                circleCenter.setRotateRight = false;
            }
            //set level start
            lv = Utils.level;

            if (lv == 1)
            {
                Constrains.speed_rotate = 100 + lv;
                playerControl.setPlayerNumber (1);
                circleCenter.setNumberForStart (lv + 2);
            }
            else
            {
                // Example: level 7 gives speed 107, 7/2 = 3 player balls and 7/3 + 2 = 4 starting
                // pins.
                Constrains.speed_rotate = 100 + lv;
                playerControl.setPlayerNumber (lv / 2);
                circleCenter.setNumberForStart (lv / 3 + 2);
            }
            textLevel.setNumber (lv);
        }

        /// <summary>
        /// Fires only if this object has a collider.
        /// </summary>
        private void OnMouseDown ()
        {
            if (!GlobalVariableMiniGame.isPlayMiniGame)
            {
                return;
            }
            playerControl.hitShootGird ();
        }

        public void OnWinGame ()
        {
            Utils.level++;
            // GetInt returns 0 for a missing key, so the first win always stores a record.
            if (Utils.level > PlayerPrefs.GetInt ("HighLevel"))
                PlayerPrefs.SetInt ("HighLevel", Utils.level);
            Application.LoadLevel ("AAGamePlay");
        }

        public void OnLoseGame ()
        {
            SoundManager.instance.play_soundLose ();
            HandleGameOverMiniGame.instance.GameOver (Utils.level, Utils.level);
        }
    }
}
