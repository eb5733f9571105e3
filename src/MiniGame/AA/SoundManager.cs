/*
 * Holds the four clips for this mini-game. Awake stores the component in the static instance, and
 * the last one to wake wins. Each play method passes its clip to SoundMiniGame.SoundManager, named
 * in full because this class has the same short name.
 */
#region

using UnityEngine;
using SoundMiniGame;

#endregion

namespace MiniGame.AA
{
    public class SoundManager : MonoBehaviour
    {
        public static SoundManager instance;
        public AudioClip soundButton;
        public AudioClip soundClick;
        public AudioClip soundWin;
        public AudioClip soundLose;

        private void Awake ()
        {
            instance = this;
        }

        public void play_SoundButton ()
        {
            SoundMiniGame.SoundManager.instance.play_SoundEffect (soundButton);
        }

        public void play_soundClick ()
        {
            SoundMiniGame.SoundManager.instance.play_SoundEffect (soundClick);
        }

        public void play_soundWin ()
        {
            SoundMiniGame.SoundManager.instance.play_SoundEffect (soundWin);
        }
        public void play_soundLose ()
        {
            SoundMiniGame.SoundManager.instance.play_SoundEffect (soundLose);
        }
    }
}
