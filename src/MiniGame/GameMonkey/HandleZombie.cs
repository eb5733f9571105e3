/*
 * Moves an object upward while the mini-game plays, at a speed set by the score, and places it
 * back below the player when it drops far below the camera. Start caches the transform, so
 * resetPosition must not run before Start.
 */
using UnityEngine;
using UnityEngine.UI;
using MiniGame.GameMonkey;

namespace MiniGame.GameMonkey
{
    public class HandleZombie : MonoBehaviour
    {
        private Transform tf;

        public float speed;

        public Transform player;

        // Use this for initialization
        void Start()
        {
            tf = transform;
            string strDifficult = PlayerPrefs.GetString(GlobalVariable.strItemKey + (0).ToString());

        }

        // Update is called once per frame
        void Update()
        {
            if (GlobalVariableMiniGame.isPlayMiniGame == false)
                return;


            // Speed doubles from 3 to 6 units per second at score 100.
            if (GV.iScore < 100)
                speed = 3;
            else
                speed = 6;

            if (GV.iScore > 13)
                tf.position =
                    new Vector3(
                        tf.position.x,
                        tf.position.y +
                        (Time.deltaTime * speed),
                        tf.position.z);

            // Example: camera y 10 and fCameraPosTop 4 reset below y 2.
            if (transform.position.y < Camera.main.transform.position.y - GV.fCameraPosTop * 2.0f)
                resetPosition();
        }

        public void resetPosition()
        {
            tf.position =
                    new Vector3(
                        tf.position.x,
                        player.position.y - GV.fCameraPosTop * 3.0f / 2.0f,
                        tf.position.z);
        }
    }
}
