/*
 * Debug on-screen controls that show MoveConst.speed and a button that pauses or resumes Gameplay.
 * On game over, the button becomes a replay button.
 */
using UnityEngine;

namespace MiniGame.GameSaveMinion
{
    public class TestEventMove : MonoBehaviour
    {
        string str1 = "Start";
        void OnGUI()
        {
            GUI.Label(new Rect(322f, 0f, 160f, 30f), MoveConst.speed.ToString());
            if (Gameplay.instance.state == Gameplay.GameState.gameover)
            {
                str1 = "replay";
                if (GUI.Button(new Rect(0f, 0f, 160f, 80f), str1))
                {
                    Gameplay.instance.Replay();

                }
                // Returns early so the pause/play button is not drawn during game over.
                return;
            }
            if (GUI.Button(new Rect(0f, 0f, 160f, 80f), str1))
            {
                // activeGlobal serves as the playing flag. The label is set to the action the next
                // click will perform.
                if (MoveConst.activeGlobal)
                {
                    str1 = "Play";
                    Gameplay.instance.Pause();
                }
                else
                {
                    str1 = "Pause";
                    Gameplay.instance.Play();
                }
            }
        }
    }
}
