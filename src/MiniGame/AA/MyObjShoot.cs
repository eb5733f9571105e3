/*
 * When this object's 2D trigger meets a collider tagged Constrains.triggerColliderMoveGrid, it
 * stops the parent PlayerControl from rising and has it place its next ball on the centre.
 */
#region

using UnityEngine;

#endregion

namespace MiniGame.AA
{
    public class MyObjShoot : MonoBehaviour
    {
        private bool hitShoot = false;
        private PlayerControl playerControl;

        // Use this for initialization

        private void Start ()
        {
            playerControl = transform.GetComponentInParent <PlayerControl> ();
        }

        private void OnTriggerEnter2D (Collider2D other)
        {
            if (other.tag == Constrains.triggerColliderMoveGrid)
            {
                playerControl.setGridMove = false;
                playerControl.setShootObject ();
            }
        }
    }
}
