/*
 * An item's ownership and equip state, from unbought through equipped.
 */
using UnityEngine;

public enum ItemStatus
{
	NotBuying,
	Bought,
	NotUse,
	Used
}
