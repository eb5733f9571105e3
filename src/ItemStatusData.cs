using UnityEngine;

/// <summary>
/// The stored status of one shop item, matched to it by idItem.
/// </summary>
[System.Serializable]
public class ItemStatusData
{
	public int idItem;
	public ItemStatus status;

	public ItemStatusData (int idItem, ItemStatus status)
	{
		this.idItem = idItem;
		this.status = status;
	}
}
