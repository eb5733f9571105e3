/*
 * Hides its game object after about one second of accumulated frame time and resets the counter,
 * so each later activation shows it for another second.
 */
using UnityEngine;

namespace MiniGame.AA
{
    public class ShowLevel : MonoBehaviour
    {
        private float _count;

        private void Awake ()
        {
            _count = 0;
        }

        // Update is called once per frame
        private void Update ()
        {
            _count += Time.deltaTime;
            if (_count >= 1)
            {
                gameObject.SetActive (false);
                _count = 0;
            }
        }
    }
}
