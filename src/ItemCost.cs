using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the name and cost of the item passed to SetData.
/// </summary>
public class ItemCost : MonoBehaviour 
{
	public Text text_NameItem;
	public Text text_costItem;
	private ItemShop m_itemInfo;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Keeps the item reference so ShowData always reads its current values.
	/// </summary>
	public void SetData(ItemShop itemInfo)
	{
		m_itemInfo = itemInfo;
		ShowData ();
	}

	private void ShowData ()
	{
		text_costItem.text = m_itemInfo.cost.ToString ();
		text_NameItem.text = m_itemInfo.nameItem;
	}
}
