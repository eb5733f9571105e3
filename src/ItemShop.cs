/*
 * Serializable shop data edited in the inspector: an ItemType groups ItemShop entries, and each
 * entry has an id, cost, status and model info.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class ItemType 
{
    public string nameTypeItem;
    public Sprite iconTypeItem;
    public List<ItemShop> listItems;

}

[System.Serializable]
public class ItemShop
{
    public int idItem;
    public string nameItem;
    public Sprite iconItem;
    public int cost;
    public ItemStatus status;

    public ItemModelInfo model;

}
