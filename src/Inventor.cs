/*
 * Drives a shop preview panel that steps through one item category at a time, previewing each item
 * on the character and offering buy or equip. SetData picks the category and a starting item id,
 * and ShowData finds that id's position. NextItem and PrevItem wrap that position around the list.
 * Before moving on, the current preview is undone unless the item is equipped, and then the next
 * item's look, cost and buttons are shown. Buying takes coins through the shared game manager and
 * equipping changes the item status, and both save the new status through that manager.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class Inventor : MonoBehaviour 
{
	public ItemType itemType;
	public Text text_currentItem;
	public ItemCost itemCost;
	public ItemType myItems;
	public Texture defaultTexture;
	public GameObject canvasGetCoinsFree;
	public MinionItems minionItems;

	/// <summary>
	/// 1-based position of the shown item in itemType.listItems; every list read subtracts one.
	/// </summary>
	[SerializeField]
	private int m_currentItem;

	[SerializeField]
	private int m_numItems;

	/// <summary>
	/// Id of the shown item; SetData seeds it and ShowCurrentItem keeps it in step with the
	/// position.
	/// </summary>
	[SerializeField]
	private int m_currentIDItem;


	public Button btnBuy;
	public Toggle btnEquip;
	public Text textCoins;
	public Text textBtnEquip;
	public Text textItemCost;
	void Start () 
	{
		GameTalkingManager.Instance.GetCoins ();
		ShowCoins ();
	}

	// Update is called once per frame
	void Update () 
	{

	}

	public void SetData(ItemType _itemType , int IDItem = 0)
	{
		itemType = _itemType;
		m_currentIDItem = IDItem;
		m_numItems = itemType.listItems.Count;
		ShowData ();
	}

	/// <summary>
	/// Searches the list for m_currentIDItem; if no item matches, m_currentItem keeps its previous
	/// value and only the counter text is rewritten.
	/// </summary>
	private void ShowData()
	{
		int index = 0;
		foreach (ItemShop item in itemType.listItems) 
		{
			if (item.idItem.Equals (m_currentIDItem)) 
			{
				// Stored 1-based, so the first item reads as "1 / count".
				m_currentItem = index + 1 ;
				itemCost.SetData(item);
				textItemCost.text = item.cost.ToString();
				SetItemModel(item);
				SetStatusItem(item);
				break;
			}
			index++;
		
		}

		text_currentItem.text = string.Format ("{0} / {1}", m_currentItem.ToString (), m_numItems.ToString ());
	}

	private void ShowCurrentItem()
	{
		// Reads by position and records the id, so NextItem and PrevItem must update m_currentItem
		// before calling this.
		ItemShop item = itemType.listItems[m_currentItem - 1];
		m_currentIDItem = item.idItem;
		itemCost.SetData(item);
		textItemCost.text = item.cost.ToString();
		text_currentItem.text = string.Format ("{0} / {1}", m_currentItem.ToString (), m_numItems.ToString ());
		SetItemModel(item);
		SetStatusItem(item);
	}

	/// <summary>
	/// Dispatches to the concrete preview type; anything that is neither a model nor a texture is
	/// treated as a background.
	/// </summary>
	public void SetItemModel(ItemShop item)
	{
		if (item.model is ItemModel) 
		{
			(item.model as ItemModel).SetModel();
		} 
		else if (item.model is ItemTexture) 
		{
			(item.model as ItemTexture).SetModel();
		}
		else
		{
			(item.model as ItemBackgound).SetModel();
		}
	}

	public void RestoreModel(ItemShop item)
	{
		if (item.model is ItemModel) 
		{
			(item.model as ItemModel).RestoreModel();
		} 
		else if (item.model is ItemTexture) 
		{
			(item.model as ItemTexture).RestoreModel();
		}
		else
		{
			(item.model as ItemBackgound).RestoreModel();
		}
	}

	/// <summary>
	/// Reverts the preview of the item being left unless it is equipped, so only equipped items
	/// stay applied.
	/// </summary>
	private void CheckCurrentItem()
	{
		ItemShop item = itemType.listItems[m_currentItem - 1];
		if (!item.status.Equals (ItemStatus.Used))
			RestoreModel (item);
	}

	public void ShowCoins()
	{
		textCoins.text = GameTalkingManager.Instance.coins.ToString();

	}
	/// <summary>
	/// Unbought items show only Buy; Bought, NotUse and Used show the equip toggle, switched on
	/// only for Used.
	/// </summary>
	private void SetStatusItem(ItemShop item)
	{
		switch (item.status) 
		{
			case ItemStatus.NotBuying:
				btnEquip.gameObject.SetActive(false);
				btnBuy.gameObject.SetActive(true);
				break;
			case ItemStatus.Bought:
				btnEquip.gameObject.SetActive(true);
				btnBuy.gameObject.SetActive(false);
				btnEquip.isOn = false;
			    break;
			case ItemStatus.NotUse:
				btnEquip.gameObject.SetActive(true);
				btnBuy.gameObject.SetActive(false);
				btnEquip.isOn = false;
			    break;
			case ItemStatus.Used:
				btnEquip.gameObject.SetActive(true);
				btnBuy.gameObject.SetActive(false);
				btnEquip.isOn = true;
				break;
			default:
				break;
		}
	}
	public void SetDataEquipedItems(ItemShop item)
	{
		minionItems.Equip (item);
	}

	/// <summary>
	/// Buys the shown item when coins cover its cost, and equal is enough: 50 coins buys a 50-coin
	/// item. Otherwise the free-coins canvas opens.
	/// </summary>
	public void BuyItems()
	{
		ItemShop item = itemType.listItems[m_currentItem - 1];
		if (GameTalkingManager.Instance.coins >= item.cost) 
		{
			GameTalkingManager.Instance.UpdateCoin(item.cost);
			ShowCoins();
			item.status = ItemStatus.Bought;
			SetStatusItem(item);
		    GameTalkingManager.Instance.UpdateStatusItemsData(new ItemStatusData(item.idItem,item.status));
			// The Contains check stops a repeat purchase from listing the item twice in the owned
			// category.
			if(!myItems.listItems.Contains(item))
				myItems.listItems.Add(item);
		}
		else
		{
		    	canvasGetCoinsFree.SetActive(true);
		}

	}

	/// <summary>
	/// Reads the toggle's new state: on equips the item and marks it Used, off unequips its slot
	/// and marks it NotUse.
	/// </summary>
	public void EventBtnEquipOnClick()
	{
		ItemShop item = itemType.listItems[m_currentItem - 1];
		if (btnEquip.isOn) 
		{
			textBtnEquip.text = MinionTalking.Constrains.STR_ITEM_UNEQUIP;
			minionItems.Equip(item);
			item.status = ItemStatus.Used;
			GameTalkingManager.Instance.UpdateStatusItemsData(new ItemStatusData(item.idItem,item.status));
		}
		else
		{
			textBtnEquip.text = MinionTalking.Constrains.STR_ITEM_EQUIP;
		    // Unequipping only acts on an item marked Used.
		    if (item.status.Equals(ItemStatus.Used))
		    {
				minionItems.UnEquip(item.model.type);
			    item.status = ItemStatus.NotUse;
				GameTalkingManager.Instance.UpdateStatusItemsData(new ItemStatusData(item.idItem,item.status));
		    }
		}
	}

	public void NextItem()
	{

		CheckCurrentItem ();
		// Wraps forward: with 5 items, position 5 goes to 1.
		m_currentItem = m_currentItem==m_numItems?1: m_currentItem + 1;
		ShowCurrentItem ();
	}

	public void PrevItem ()
	{
		CheckCurrentItem ();
		// Wraps back: position 1 goes to the last, e.g. 5 of 5.
		m_currentItem = m_currentItem==1?m_numItems: m_currentItem - 1;
		ShowCurrentItem ();
	}

}
