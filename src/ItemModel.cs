/*
 * Mesh preview: SetModel hides every active child of the parent, remembering the last one and its
 * texture, then shows this model with an optional texture. RestoreModel hides the model and turns
 * the cached one back on with its texture.
 */
using UnityEngine;

public class ItemModel : ItemModelInfo 
{

	public Transform parrent;
	public GameObject model;
	public Texture texture;
	public GameObject cacheModel;
	public Texture cacheTexture;


	public override void SetModel ()
	{
		foreach (Transform item in parrent) 
		{
			if(item.gameObject.activeInHierarchy)
			{
				cacheModel = item.gameObject;
				cacheTexture = item.GetComponent<Renderer>().material.mainTexture;
				item.gameObject.SetActive(false);
			}
		}
		if (model!= null) 
		{
			model.SetActive(true);
		}
		if (texture != null) 
		{
			model.GetComponent<Renderer>().material.mainTexture = texture;
		}
	
	}

	public override void RestoreModel ()
	{
		model.SetActive (false);
		if (cacheModel!= null) 
		{
			cacheModel.SetActive (true);
			cacheModel.GetComponent<Renderer>().material.mainTexture = cacheTexture;
		}
	}

}
