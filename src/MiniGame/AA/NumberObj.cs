/*
 * Shows an integer in the Text on the same object, and fetches that component lazily, so setNumber
 * and setDisableNum work even when called right after Instantiate, before Start.
 */
#region

using UnityEngine;
using UnityEngine.UI;

#endregion

namespace MiniGame.AA
{
    public class NumberObj : MonoBehaviour
    {
        private Text mytext;

        // Use this for initialization

        private void Start ()
        {
            initcomponent ();
        }

        public void setNumber (int number)
        {
            initcomponent ();
            mytext.text = "" + number;
        }

        public void setDisableNum (bool enable)
        {
            initcomponent ();
            // Passing true leaves the label as it is; it never re-activates a label already
            // hidden.
            if (!enable)
            {
                mytext.gameObject.SetActive (false);
            }
        }

        private void initcomponent ()
        {
            if (mytext == null)
            {
                mytext = gameObject.GetComponent <Text> ();
            }
        }
    }
}
