/*
 * Menu button handlers: on enable it shows the shared level in txtScore, Play resets that level to
 * 1 and loads the AAGamePlay scene, and every handler plays the button sound.
 */
using SoundMiniGame;
using UnityEngine;
using UnityEngine.UI;

namespace MiniGame.AA
{
    public class ButtonController : MonoBehaviour
    {
        public Text txtScore;
        private int _selectLV;

        public void OnEnable ()
        {
            txtScore.text = Utils.level.ToString ();
        }

        public void Play ()
        {
            PlaySoundBT ();
            Utils.level = 1;
            Application.LoadLevel ("AAGamePlay");
        }

        public void UnlockAllLevel ()
        {
            PlaySoundBT ();
        }

        public void PlaySoundBT ()
        {
            SoundManager.instance.play_SoundButton ();
        }
    }
}
