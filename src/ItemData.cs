/*
 * One cell in the shop's item grid that shows an item's name, icon and, while it is unbought, its
 * price. Clicking it logs the category and item id, then asks the shop canvas to open the inventor
 * on that item.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class ItemData : MonoBehaviour,IPointerDownHandler
{
	public ItemShop itemShop;
	public Text nameItem;
	public Text cost;
	public Image iconItem;
	public GameObject itemCost;
	private CanvasShop m_canvasShop;
	private ItemTypeData m_itemTypeData;

	void Start () 
	{
		// The shop canvas is looked up once at start and reused by every click.
		m_canvasShop = FindObjectOfType<CanvasShop>();
	}
	
	void Update () 
	{
	
	}

	public void SetData(ItemShop itemShop ,ItemTypeData itemTypedata)
	{
		this.itemShop = itemShop;
		m_itemTypeData = itemTypedata;
		ShowData ();
	}

	public void ShowData()
	{
		GameObject itemGO = m_itemTypeData.itemPre;
		nameItem.text = itemShop.nameItem;
		if (itemShop.status.Equals(ItemStatus.NotBuying)) 
		{
			itemCost.SetActive(true);
			// A zero cost is shown as "Free" instead of "0".
			if(itemShop.cost==0)
			{
				cost.text = "Free";
			}
			else
			{
				cost.text = itemShop.cost.ToString();
			}

		} 
		else 
		{
			itemCost.SetActive(false);

		}
		// The icon is set whatever the status, so reused cells never keep a previous item's icon.
		iconItem.sprite = itemShop.iconItem;
	}
	public void OnPointerDown(PointerEventData eventData)
	{
		FindObjectOfType<CanvasGamePlay> ().SetLog ("m_itemTypeData.itemType,"+m_itemTypeData.itemType.nameTypeItem);
		FindObjectOfType<CanvasGamePlay> ().SetLog (".itemType,"+itemShop.idItem);
		m_canvasShop.OpenInventor (m_itemTypeData.itemType,itemShop.idItem);
	}

}
