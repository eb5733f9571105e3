/*
 * A category tab in the shop that SetData binds to a category, the shared grid container and the
 * shop canvas. Pressing it stops any running fill, moves the highlight from the previous tab to
 * this one, and starts a coroutine that fills the grid. Grid cells live in the shop's shared list,
 * so they are reused across categories, created only when the list runs short, and hidden when
 * left over.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class ItemTypeData : MonoBehaviour,IPointerDownHandler
{

	public ItemType itemType;
	public Text nameType;
	public Image iconType;
	public Transform contentItems;
	public GameObject itemPre;
	private CanvasShop shop;
	private Coroutine coroutine;
	public Color selectedColor;
	public Color unSelectedColor;
	public Image background;

	void Start () 
	{

	}
	
	void Update () 
	{
	
	}

	public void SetData(ItemType itemTypeInfo , Transform contentItems, CanvasShop shop)
	{
		itemType = itemTypeInfo;
		this.contentItems = contentItems;
		this.shop = shop;
		ShowInfo ();
	}

	public void ShowInfo()
	{
		nameType.text = itemType.nameTypeItem;
		iconType.sprite = itemType.iconTypeItem;
	}

	public void btnShowItems_OnClick()
	{
		// A fill already running, this tab's or the selected tab's, is stopped so two categories
		// never write into the same cells.
		if (coroutine != null) 
		{
			StopCoroutine(coroutine);
		}
		if (shop.currentItemSelected != null)
			shop.currentItemSelected.StopAllCoroutines();
		coroutine = StartCoroutine (SpawnAllItem ());

	}

	IEnumerator SpawnAllItem ()
	{
		int index = 0;
		foreach (ItemShop item in itemType.listItems) 
		{
			// Waits a frame before each cell, spreading the work across frames.
			yield return new WaitForEndOfFrame();
			SpawnItem (index, item);
			index++;
		}

		// Hides cells left over from a longer category: with 8 cells and 5 items, cells 5 to 7 are
		// hidden.
		if (index < shop.listItems.Count) 
		{
			for (int i = index; i <  shop.listItems.Count; i++) 
			    shop.listItems [i].gameObject.SetActive (false);
		}

	}

	private void SpawnItem (int index , ItemShop itemInfo)
	{
		// An index equal to the list size means no cell exists yet, so one is created and
		// appended, keeping list index equal to item index.
		if (index >= shop.listItems.Count) 
		{
			Transform itemGO = Instantiate (itemPre).transform;
			itemGO.SetParent (contentItems);
			itemGO.GetComponent<ItemData>().SetData (itemInfo, this);
			itemGO.localScale = Vector3.one;
			shop.listItems.Add (itemGO);
		} 
		else 
		{
			shop.listItems [index].GetComponent<ItemData> ().SetData (itemInfo, this);
			if(!shop.listItems [index].gameObject.activeInHierarchy)
				shop.listItems [index].gameObject.SetActive (true);
		}
	}

	public void OnSelectedItem(bool isSelected)
	{
		if (isSelected) 
		{
			background.color = selectedColor;
		} 
		else 
		{
			background.color = unSelectedColor;
		}
	}
	public void OnPointerDown(PointerEventData eventData)
	{
		btnShowItems_OnClick ();
		shop.currentItemSelected.OnSelectedItem (false);
		shop.currentItemSelected = this;
		OnSelectedItem (true);
	}
}
