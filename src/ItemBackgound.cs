/*
 * Background preview that swaps an image's sprite for a new one, caching the old sprite so
 * RestoreModel can put it back.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemBackgound : ItemModelInfo 
{
	public Image Imagebackground;
	public Sprite newBackgound;
	public Sprite cacheBackground;

	public override void SetModel ()
	{
		cacheBackground = Imagebackground.sprite;
		Imagebackground.sprite = newBackgound;
	}

	public override void RestoreModel ()
	{
		Imagebackground.sprite = cacheBackground;
	}



}
