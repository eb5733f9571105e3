/*
 * Ends the round when this ball's 2D trigger touches a collider tagged
 * Constrains.triggerColliderNumberHit, by calling LoseGame on the CircleCenter found at Start; any
 * exception from that call is caught and logged.
 */
#region

using UnityEngine;

#endregion

namespace MiniGame.AA
{
    public class CircleObjectCollider : MonoBehaviour
    {
        private GameManager gameManager;
        private CircleCenter circleCenter;

        // Use this for initialization

        private void Start ()
        {
            gameManager = FindObjectOfType <GameManager> ();
            circleCenter = FindObjectOfType <CircleCenter> ();
        }

        private void OnTriggerEnter2D (Collider2D other)
        {
            if (other.tag == Constrains.triggerColliderNumberHit)
            {
                //lose game
                try
                {
                    circleCenter.LoseGame ();
                }
                catch
                {
                    Debug.LogError ("2 qua bong va cham nhau");
                }
            }
        }
    }
}
