using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The shop items the minion wears, one per slot.
/// </summary>
public class MinionItems : MonoBehaviour
{
	private Dictionary<SlotItem, ItemShop> m_equipedItems = new Dictionary<SlotItem, ItemShop> ();

	/// <summary>
	/// The item page has already previewed the look with SetModel; a second SetModel would cache
	/// the item's own look as the one to restore, so it is only called when the look is not on.
	/// </summary>
	public void Equip (ItemShop item)
	{
		if (!IsLookOn (item.model))
			item.model.SetModel ();
		m_equipedItems [item.model.type] = item;
	}

	public void UnEquip (SlotItem slot)
	{
		m_equipedItems [slot].model.RestoreModel ();
		m_equipedItems.Remove (slot);
	}

	private bool IsLookOn (ItemModelInfo model)
	{
		if (model is ItemModel)
		{
			return (model as ItemModel).model.activeSelf;
		}
		else if (model is ItemTexture)
		{
			return (model as ItemTexture).material.mainTexture == (model as ItemTexture).texture;
		}
		else
		{
			return (model as ItemBackgound).Imagebackground.sprite == (model as ItemBackgound).newBackgound;
		}
	}
}
