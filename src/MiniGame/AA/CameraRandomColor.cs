/*
 * Picks one of seven fixed colour pairs at start. The first colour fills the main camera
 * background. The second tints three images and is stored in Utils.colorMyCircle, from which
 * CircleCenter colours each ball it places. Channels are byte values divided by 255 because
 * Unity's Color takes components from 0 to 1.
 */
#region

using UnityEngine;
using UnityEngine.UI;

#endregion

namespace MiniGame.AA
{
    public class CameraRandomColor : MonoBehaviour
    {
        /// <summary>
        /// setColorCircle writes indexes 0, 1 and 2, so this needs at least three entries.
        /// </summary>
        public Image[] lstImage;

        // Use this for initialization
        private void Start ()
        {
            // The int overload of Random.Range excludes the upper bound, so the result is 1 to 7
            // and each value has a case below.
            var random = Random.Range (1, 8);
            switch (random)
            {
                // Example: case 1 gives a background of about (0.16, 0.61, 0.28), from 41, 156 and
                // 72 over 255.
                case 1:
                {
                    //xanh la cay - dau
                    setColorCamera (new Color (41.0f / 255.0f, 156.0f / 255.0f, 72.0f / 255.0f));
                    setColorCircle (new Color (208.0f / 255.0f, 33.0f / 255.0f, 41.0f / 255.0f));
                    break;
                }
                case 2:
                {
                    //xanh duong - vang 
                    setColorCamera (new Color (50.0f / 255.0f, 78.0f / 255.0f, 161.0f / 255.0f));
                    setColorCircle (new Color (248.0f / 255.0f, 153.0f / 255.0f, 33.0f / 255.0f));
                    break;
                }
                case 3:
                {
                    //vang - xanh duong
                    setColorCamera (new Color (240.0f / 255.0f, 234.0f / 255.0f, 29.0f / 255.0f));
                    setColorCircle (new Color (59.0f / 255.0f, 50.0f / 255.0f, 143.0f / 255.0f));
                    break;
                }
                case 4:
                {
                    //dau  - vang 
                    setColorCamera (new Color (147.0f / 255.0f, 41.0f / 255.0f, 142.0f / 255.0f));
                    setColorCircle (new Color (240.0f / 255.0f, 234.0f / 255.0f, 29.0f / 255.0f));
                    break;
                }
                case 5:
                {
                    //cam - vang 
                    setColorCamera (new Color (241.0f / 255.0f, 103.0f / 255.0f, 37.0f / 255.0f));
                    setColorCircle (new Color (241.0f / 255.0f, 235.0f / 255.0f, 33.0f / 255.0f));
                    break;
                }
                case 6:
                {
                    //xanh duong - de
                    setColorCamera (new Color (42.0f / 255.0f, 51.0f / 255.0f, 126.0f / 255.0f));
                    setColorCircle (new Color (238.0f / 255.0f, 60.0f / 255.0f, 36.0f / 255.0f));
                    break;
                }
                case 7:
                {
                    //xanh la - dao
                    setColorCamera (new Color (111.0f / 255.0f, 190.0f / 255.0f, 69.0f / 255.0f));
                    setColorCircle (new Color (157.0f / 255.0f, 33.0f / 255.0f, 104.0f / 255.0f));
                    break;
                }
            }
        }

        private void setColorCamera (Color color)
        {
            Camera.main.backgroundColor = color;
        }

        public void setColorCircle (Color color)
        {
            // An empty array only logs an error and leaves the images and the shared colour
            // unchanged.
            if (lstImage.Length == 0)
            {
                Debug.LogError ("image sprite null");
                return;
            }
            lstImage [0].color = color;
            lstImage [1].color = color;
            // Saved to the static so that CircleCenter.SetHitFinish paints later balls in the same
            // colour.
            Utils.colorMyCircle = color;
            lstImage [2].color = Utils.colorMyCircle;
        }

        private Color getRandomColor (float mincolor, float maxcolor)
        {
            // Red, green and blue are each drawn separately from mincolor to maxcolor; this
            // constructor sets alpha to 1.
            return new Color (Random.Range (mincolor, maxcolor), Random.Range (mincolor, maxcolor), Random.Range (mincolor, maxcolor));
        }
    }
}
