/*
 * Shows the loaded scene's name and offers buttons that load build index 1 or 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewBehaviourScript : MonoBehaviour
{
    public Text _text;
	// Use this for initialization
	void Start ()
	{
	    _text.text = Application.loadedLevelName;
	}

    public void NetxScreen()
    {
        Application.LoadLevel(1);
    }

    public void Back()
    {
        Application.LoadLevel(0);
    }
}
