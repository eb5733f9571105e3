using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BackgroundRandomChange : MonoBehaviour
{
	public Image imageBackground;
	public List<Sprite> listBG;
	// Use this for initialization

	void Start ()
	{
		RandomBackground ();
	}

	// Update is called once per frame
	void Update ()
	{
	
	}


	public void RandomBackground ()
	{
		// The integer max is exclusive, so every index from 0 to Count-1 can be chosen. An empty
		// list makes the indexer throw.
		var random = Random.Range (0, listBG.Count);
		imageBackground.sprite = listBG [random];
	}
}
