/*
 * Holds the player's numbered balls and feeds them to the centre one at a time. setPlayerNumber
 * builds the group, and a tap sets the move flag so Update slides the group upward. When
 * MyObjShoot's trigger fires, it stops the movement and calls setShootObject, which places the
 * highest-numbered remaining ball on CircleCenter and destroys it here.
 */
#region

using System.Collections;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace MiniGame.AA
{
    public class PlayerControl : MonoBehaviour
    {
        public GameObject objCenter;
        /// <summary>
        /// Serves as the template and also stays as the top ball itself, renamed and relabelled
        /// with the highest number.
        /// </summary>
        public GameObject num_circle; //prefab

        private int numPlayer;
        private bool gridMoveUp = false;
        private Vector3 vSpeedMoveUp;

        // Use this for initialization

        private void Start ()
        {
            // Units per second upward, read once from Constrains.speed_moveUp.
            vSpeedMoveUp = new Vector3 (0.0f, Constrains.speed_moveUp, 0.0f);
        }

        // Update is called once per frame
        private void Update ()
        {
            if (gridMoveUp)
            {
                transform.Translate (vSpeedMoveUp * Time.deltaTime);
            }
        }

        [ContextMenu ("move gird")]
        public void hitShootGird ()
        {
            gridMoveUp = true;
        }

        public void setPlayerNumber (int number)
        {
            numPlayer = number;

            //set gameobject name so can disable before or after
            var txtnum = num_circle.GetComponentInChildren <NumberObj> ();
            txtnum.setNumber (number);
            num_circle.name = Constrains.numberNameHardCode + number;

            // Example: number 3 names the template Number3 and clones Number2, then Number1, as
            // children; number 1 makes no clones.
            for (var i = number - 1; i >= 1; i--)
            {
                var ball = Instantiate (num_circle, transform.position, Quaternion.identity);
                ball.transform.SetParent (transform);
                ball.transform.localScale = Vector3.one;
                ball.name = Constrains.numberNameHardCode + i;

                var ballNumber = ball.GetComponentInChildren <NumberObj> ();
                ballNumber.setNumber (i);
            }
            StartCoroutine (disableGrid ());
        }

        private IEnumerator disableGrid ()
        {
            // Waiting for the end of the frame lets the GridLayoutGroup lay the balls out once;
            // disabling it afterwards stops it from moving the rest when one is destroyed.
            yield return new WaitForEndOfFrame ();
            var grid = gameObject.GetComponent <GridLayoutGroup> ();
            grid.enabled = false;
        }

        [ContextMenu ("tru di")]
        public void setShootObject ()
        {
            SoundManager.instance.play_soundClick ();

            //xu li obj circle vao cai o giua
            var children = gameObject.GetComponentsInChildren <Transform> ();
            // Searches from numPlayer downward for a child whose name contains that number, hands
            // it to the centre and returns on the first match, so each call places at most one
            // ball.
            for (var i = numPlayer; i >= 1; i--)
            {
                foreach (var t in children)
                {
                    if (t.gameObject.name.Contains ("" + i))
                    {
                        var circle = objCenter.GetComponent <CircleCenter> ();
                        circle.SetHitFinish (i);
                        Destroy (t.gameObject);
                        numPlayer--;
                        return;
                    }
                }
            }
        }

        private float checkDistance (Transform t)
        {
            if (t != null)
            {
                return Vector3.Distance (t.position, objCenter.transform.position);
            }
            return 0;
        }

        public bool setGridMove
        {
            get { return gridMoveUp; }
            set { gridMoveUp = value; }
        }
    }
}
