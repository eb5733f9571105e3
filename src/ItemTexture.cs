/*
 * Texture preview that swaps a material's main texture, caching the old one for RestoreModel.
 */
using UnityEngine;

public class ItemTexture : ItemModelInfo
{
	public Material material;
	public Texture texture;
	public Texture cacheTexture;

	public override void SetModel()
	{
		cacheTexture = material.mainTexture;
		material.mainTexture = texture;
	}

	public override void RestoreModel()
	{
		material.mainTexture = cacheTexture;
	}
}
