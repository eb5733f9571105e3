/*
 * Handles the start menu: Play hides the start canvas, and the mini-games, store and inventory
 * buttons only activate their canvases; nothing here deactivates them again. The last button opens
 * a web page through Application.OpenURL.
 */
using UnityEngine;

public class CanvasGameStart : MonoBehaviour {

	public GameObject canvasMinigames;
	public GameObject canvasStore;
	public GameObject canvasInventory;
	public GameObject canvasGameStart;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BtnPlay_Onclick()
	{
		canvasGameStart.SetActive (false);
	}

	public void BtnMiniGames_Onclick()
	{
		canvasMinigames.SetActive (true);
	}

	public void BtnStore_Onclick()
	{
		canvasStore.SetActive (true);
	}

	public void BtnInventory_Onclick()
	{
		canvasInventory.SetActive (true);
	}

	public void BtnFacebook_Onclick()
	{
		Application.OpenURL ("https://www.facebook.com/examplepage");
	}
}
