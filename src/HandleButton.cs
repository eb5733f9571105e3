/*
 * Drives a pause button: Start finds the object tagged CanvasPause, which must be active at that
 * point, and a click opens its HandlePauseMiniGame dialog.
 */
using UnityEngine;

public class HandleButton : MonoBehaviour {

    GameObject objCanvasPause;

	// Use this for initialization
	void Start () {
        objCanvasPause = GameObject.FindGameObjectWithTag("CanvasPause");
	}
	
	public void OnClick_Pause() {
        objCanvasPause.GetComponent<HandlePauseMiniGame>().show_DialogPause();
    }
}
