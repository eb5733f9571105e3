/*
 * Colours this Image by the tens digit of the saved HighLevel record that GameManager.OnWinGame
 * writes: 0 to 9 black, 10 to 19 green, the 20s yellow, the 30s magenta, and 40 or more red.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MiniGame.AA
{
    public class Medal : MonoBehaviour
    {
        private int tens = 0;

        private void Awake ()
        {
            tens = PlayerPrefs.GetInt ("HighLevel") / 10;
            switch (tens)
            {
                case 0:
                    GetComponent <Image> ().color = Color.black;
                    break;
                case 1:
                    GetComponent <Image> ().color = Color.green;
                    break;
                case 2:
                    GetComponent <Image> ().color = Color.yellow;
                    break;
                case 3:
                    GetComponent <Image> ().color = Color.magenta;
                    break;
                default:
                    GetComponent <Image> ().color = Color.red;
                    break;
            }
        }
    }
}
