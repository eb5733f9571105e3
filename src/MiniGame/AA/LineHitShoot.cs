/*
 * Once setHitLine is switched on, grows the second point of this object's LineRenderer upward
 * until it reaches Constrains.lineHeight, then holds it there.
 */
#region

using UnityEngine;

#endregion

namespace MiniGame.AA
{
    public class LineHitShoot : MonoBehaviour
    {
        private bool bHitShoot = false;
        private LineRenderer lineHit;
        private int valueline = 1;

        // Use this for initialization

        private void Start ()
        {
            init_component ();
        }

        // Update is called once per frame
        private void Update ()
        {
            // Example: starting at 1, the end moves to 21 and then 41; on the third frame it jumps
            // to 61, and the second check clamps it to 42.72 in the same frame.
            if (bHitShoot && valueline <= Constrains.lineHeight)
            {
                valueline += 20;
                lineHit.SetPosition (1, new Vector3 (0, valueline, 0));
            }
            if (bHitShoot && valueline >= Constrains.lineHeight)
            {
                lineHit.SetPosition (1, new Vector3 (0, Constrains.lineHeight, 0));
            }
        }

        private void init_component ()
        {
            if (lineHit == null)
            {
                lineHit = gameObject.GetComponent <LineRenderer> ();
            }
        }

        public bool setHitLine
        {
            get { return bHitShoot; }
            set { bHitShoot = value; }
        }
    }
}
