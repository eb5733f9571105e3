/*
 * Equipment slots, and the base for previews that apply and undo an item's look.
 */
using UnityEngine;

public enum SlotItem
{
	Hat,
	Clothes,
	Gloves,
	Shoes,
	Eyes,
	Glasses,
	Background
}

public abstract class ItemModelInfo : MonoBehaviour 
{
	public SlotItem type;
	public abstract void SetModel();
	public abstract void RestoreModel();
}
