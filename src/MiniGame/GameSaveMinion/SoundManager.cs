/*
 * Holds the minigame's audio clips and forwards each play request to the shared
 * SoundMiniGame.SoundManager. Short clips go through play_SoundEffect and background music through
 * play_SoundBackground. Other scripts reach this class through the static instance, which is set
 * in Awake.
 */
using UnityEngine;
using SoundMiniGame;

namespace MiniGame.GameSaveMinion
{
    public class SoundManager : MonoBehaviour
    {
        /// <summary>
        /// Set to the most recently awakened component.
        /// </summary>
        public static SoundManager instance;

        public AudioClip Begin_game;
        public AudioClip Fall_down;
        public AudioClip Game_over;
        public AudioClip Slide;
        public AudioClip tapBrick;
        public AudioClip True;
        public AudioClip Wrong;
        public AudioClip backgroundAudio;
        public AudioClip tapButton;

        /// <summary>
        /// Awake runs before any Start or input handler, so instance is ready when buttons such as
        /// JPUIButton play the tap sound.
        /// </summary>
        void Awake()
        {
            instance = this;
        }

        public void play_Begin_game()
        {
            // Fully qualified because, inside this namespace, the bare name SoundManager resolves
            // to this class.
            SoundMiniGame.SoundManager.instance.play_SoundEffect(Begin_game);
        }

        public void play_Fall_down()
        {
            SoundMiniGame.SoundManager.instance.play_SoundEffect(Fall_down);
        }

        public void play_Game_over()
        {
            SoundMiniGame.SoundManager.instance.play_SoundEffect(Game_over);
        }

        public void play_Slide()
        {
            SoundMiniGame.SoundManager.instance.play_SoundEffect(Slide);
        }

        public void play_tapBrick()
        {
            SoundMiniGame.SoundManager.instance.play_SoundEffect(tapBrick);
        }

        public void play_True()
        {
            SoundMiniGame.SoundManager.instance.play_SoundEffect(True);
        }

        public void play_Wrong()
        {
            SoundMiniGame.SoundManager.instance.play_SoundEffect(Wrong);
        }
        public void play_tapButton()
        {
            SoundMiniGame.SoundManager.instance.play_SoundEffect(tapButton);
        }

        public void play_backgroundAudio()
        {
            // The background clip goes through the background channel, not the effect path.
            SoundMiniGame.SoundManager.instance.play_SoundBackground(backgroundAudio);
        }

    }
}
