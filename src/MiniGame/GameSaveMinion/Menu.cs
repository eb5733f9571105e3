/*
 * Main menu behaviour that switches between the open and closed sound buttons and loads the
 * GamePlay scene. Its methods are private and have no callers here. They can be reached by name
 * through SendMessage, as JPUIButton does with its MethodName.
 */
using UnityEngine;

namespace MiniGame.GameSaveMinion
{
    public class Menu : MonoBehaviour
    {
        private bool _hasFriends = false;
        private bool _hasLeaderboardData = false;
        private bool _hasAchievementData = false;

        public Transform openSoundBtn;
        public Transform closeSoundBtn;

        private string FaceBookFace = "https://www.facebook.com/examplepage";

        void loadFriends()
        {
            Debug.Log("player is authenticated so we are loading friends");
        }

        void Start()
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
            }

            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WindowsPlayer)
            {
                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                }
            }
        }

        void ShowCloseSoundBtn()
        {
            // Only one of the two sound buttons is active at a time; ShowOpenSoundBtn sets the
            // opposite pair.
            openSoundBtn.gameObject.SetActive(false);
            closeSoundBtn.gameObject.SetActive(true);
        }

        void ShowOpenSoundBtn()
        {
            openSoundBtn.gameObject.SetActive(true);
            closeSoundBtn.gameObject.SetActive(false);
        }

        void Play()
        {
            // Loads the scene by name, so a scene called GamePlay must be in the build.
            Application.LoadLevel("GamePlay");
        }


    }
}
