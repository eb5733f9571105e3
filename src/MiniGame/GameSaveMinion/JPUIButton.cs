/*
 * Clickable sprite button. A mouse press sends MethodName to ControllerOBJ via SendMessage and
 * plays the tap sound. It can also shrink briefly, and it ignores further presses until it is
 * restored.
 */
using UnityEngine;
using System.Collections;

namespace MiniGame.GameSaveMinion
{
    public class JPUIButton : MonoBehaviour
    {
        [SerializeField]
        GameObject ControllerOBJ;
        [SerializeField]
        string MethodName;

        bool clicked = false;

        [SerializeField]
        bool changeScaleWhenClick = true;

        Vector3 scale = Vector3.one;

        void Start()
        {
            scale = transform.localScale;
        }

        void OnMouseDown()
        {
            // This flag blocks repeated presses while the shrink coroutine runs; without the
            // shrink it is cleared at once.
            if (clicked)
                return;
            clicked = true;
            if (ControllerOBJ != null && MethodName != null)
            {
                ControllerOBJ.SendMessage(MethodName);
            }
            SoundManager.instance.play_tapButton();

            if (changeScaleWhenClick)
            {
                StartCoroutine(WhiteClick());
            }
            else
            {
                clicked = false;
            }
        }

        IEnumerator WhiteClick()
        {
            // For example, a scale of 1 becomes about 0.87 for 0.6 seconds before being restored
            // from the value saved in Start.
            transform.localScale = scale / 1.15f;
            yield return new WaitForSeconds(0.6f);
            transform.localScale = scale;
            clicked = false;
        }
    }
}
