/*
 * Spins the centre while the mini-game is playing, and spawns pinned balls as its own children so
 * they turn with it. GameManager sets the direction and the starting pins, PlayerControl calls
 * SetHitFinish for each shot ball, and a ball collision calls LoseGame. Placing ball number 1
 * starts the win sequence, which ends in GameManager.OnWinGame; the lose sequence ends in
 * GameManager.OnLoseGame.
 */
#region

using System.Collections;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace MiniGame.AA
{
    public class CircleCenter : MonoBehaviour
    {
        public GameManager gameManager;
        public GameObject circle_player;

        /// <summary>
        /// Built once in Start from Constrains.speed_rotate, so later changes to that static don't
        /// reach this instance.
        /// </summary>
        private Vector3 v_speed_rotate;
        /// <summary>
        /// Each spawned ball appears at this world point, whatever angle the centre has reached.
        /// </summary>
        private Vector3 pos_initCreateHitShoot;

        private bool rotateRight = true;

        // Use this for initialization

        private void Start ()
        {
            //ren circle
            v_speed_rotate = new Vector3 (0.0f, 0.0f, Constrains.speed_rotate);
            pos_initCreateHitShoot = circle_player.transform.position;
        }

        // Update is called once per frame
        private void Update ()
        {
            if (!GlobalVariableMiniGame.isPlayMiniGame)
            {
                return;
            }
            if (rotateRight)
            {
                // Negative z turns clockwise for a camera looking along +z; Time.deltaTime makes
                // the rate degrees per second.
                transform.Rotate (-v_speed_rotate * Time.deltaTime);
            }
            else
            {
                transform.Rotate (v_speed_rotate * Time.deltaTime);
            }
        }

        public bool setRotateRight
        {
            get { return rotateRight; }
            set { rotateRight = value; }
        }

        public void setNumberForStart (int number)
        {
            if (number > 0)
            {
                // Example: number 4 gives a step of 90 and passes 0, 90, 180 and 270, so four
                // pins; number 7 gives a step of 51 and seven passes, from 0 to 306.
                var step = 360 / number;
                for (var i = 0; i <= 360 - step; i += step)
                {
                    // Rotating first and then spawning at the fixed point spreads the pins around
                    // the centre; they carry number 0 with a hidden label, so none of them starts
                    // the win.
                    gameObject.transform.eulerAngles = new Vector3 (0, 0,
                                                                    gameObject.transform.eulerAngles.z + step);
                    SetHitFinish (0, false);
                }
            }
        }

        [ContextMenu ("hit finish")]
        public void SetHitFinish (int number, bool enableNumber = true)
        {
            var ball = Instantiate (circle_player, pos_initCreateHitShoot, circle_player.transform.rotation);
            ball.transform.SetParent (transform);
            ball.transform.localScale = Vector3.one;
            ball.SetActive (true);
            var lineHit = ball.GetComponentInChildren <LineHitShoot> ();
            lineHit.setHitLine = true;
            var textnum = ball.GetComponentInChildren <NumberObj> ();
            textnum.setNumber (number);
            textnum.setDisableNum (enableNumber);

            // Player balls count down, so number 1 is the last one placed.
            if (number == 1)
            {
                StartCoroutine (wingame ());
            }
            if (!GlobalVariableMiniGame.isPlayMiniGame)
            {
                return;
            }
            // Reached only while playing; the ball takes the colour that CameraRandomColor stored.
            var imageMy = ball.GetComponent <Image> ();
            imageMy.color = Utils.colorMyCircle;
        }

        private IEnumerator wingame ()
        {
            yield return new WaitForSeconds (0.5f);
            SoundManager.instance.play_soundWin ();
            // Twenty steps 0.02 s apart, each turning ten times the current frame's amount and
            // growing the scale by 0.1, so x and y end 2 larger.
            for (var i = 0; i < 20; i++)
            {
                if (rotateRight)
                {
                    transform.Rotate (-v_speed_rotate * Time.deltaTime * 10);
                }
                else
                {
                    transform.Rotate (v_speed_rotate * Time.deltaTime * 10);
                }
                transform.localScale += new Vector3 (0.1f, 0.1f, 0.0f);
                yield return new WaitForSeconds (0.02f);
            }
            StartCoroutine (wait ());
        }

        private IEnumerator wait ()
        {
            yield return new WaitForSeconds (0.1f);
            // Polls every 0.1 s until isPlayMiniGame is true, then reports the win.
            if (!GlobalVariableMiniGame.isPlayMiniGame)
            {
                StartCoroutine (wait ());
            }
            else
            {
                gameManager.OnWinGame ();
            }
        }

        public void LoseGame ()
        {
            Camera.main.backgroundColor = Color.black;
            StartCoroutine (effectLoseGame ());
        }

        private IEnumerator effectLoseGame ()
        {
            yield return new WaitForSeconds (0.5f);
            for (var i = 0; i < 20; i++)
            {
                if (rotateRight)
                {
                    transform.Rotate (-v_speed_rotate * Time.deltaTime * 10);
                }
                else
                {
                    transform.Rotate (v_speed_rotate * Time.deltaTime * 10);
                }
                yield return new WaitForSeconds (0.02f);
            }
            gameManager.OnLoseGame ();
        }
    }
}
