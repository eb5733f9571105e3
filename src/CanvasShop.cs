/*
 * Runs the shop screen. On Start it copies saved item statuses into the item definitions, fills
 * the inventory with every item that has a saved record, and equips the items marked Used. The
 * first opening builds a row of type buttons, with the inventory first and then each ItemType,
 * reusing pooled rows, and selects the inventory row; later openings only refresh the selected
 * row's info. Opening also marks the game as in the shop, which makes PlayerControl ignore taps,
 * and closing reloads the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class CanvasShop : MonoBehaviour
{

    /// <summary>
    /// Shop categories set in the inspector; their items are matched by idItem against saved status
    /// records.
    /// </summary>
    public List<ItemType> listTypeItem;
    /// <summary>
    /// Pool of type-button rows: index 0 is the inventory row and index n is the row for
    /// listTypeItem[n - 1].
    /// </summary>
    public List<Transform> listObjectItemsType;
    public List<Transform> listItems;
    public Text textCoins;
    public Transform contentItemType;
    public Transform contentItems;
    public GameObject itemTypePre;

    public Inventor inventor;

    public GameObject contentShop;

    private Coroutine m_coroutine;

    public ItemTypeData currentItemSelected;

    void Start()
    {

        // The status data is loaded before SetStatusItemData reads listItemStatusData.
        GameTalkingManager.Instance.GetStatusItemsData();
        SetStatusItemData();
        

    }

    public void ShowShop()
    {
        contentShop.SetActive(true);
        if(currentItemSelected != null)
        {
            currentItemSelected.ShowInfo();
        }
        else
        {
            if(m_coroutine != null)
                StopCoroutine(m_coroutine);
            m_coroutine = StartCoroutine(ShowItemType());
        }
        
        GameTalkingManager.Instance.GetCoins();
        ShowCoins();
        GameTalkingManager.Instance.isInShop = true;
                
    }

    public void SetStatusItemData()
    {
        foreach(ItemType itemType in listTypeItem)
        {
            foreach(ItemShop itemShop in itemType.listItems)
            {
                // Every matching status record adds the item again, so two records with the same
                // idItem put it into the inventory twice. Items with no record keep their
                // inspector status and are not added.
                foreach(ItemStatusData itemStatus in GameTalkingManager.Instance.listItemStatusData)
                {
                    if(itemShop.idItem.Equals(itemStatus.idItem))
                    {
                        itemShop.status = itemStatus.status;
                        inventor.myItems.listItems.Add(itemShop);
                        if(itemStatus.status.Equals(ItemStatus.Used))
                        {
                            inventor.SetDataEquipedItems(itemShop);
                        }
                    }
                }
            }

            
        }
    }

    public void ShowCoins()
    {
        textCoins.text = GameTalkingManager.Instance.coins.ToString();
    }

    public void OpenInventor(ItemType itemType,int idItem = 0)
    {
        contentShop.SetActive(false);
        inventor.SetData(itemType,idItem);
        inventor.gameObject.SetActive(true);
    }

    /// <summary>
    /// Slots 0 and 1 are filled in the first frame, then one more slot per frame. For example,
    /// three types use slots 0 to 3 and leave index at 4; with six pooled rows, rows 4 and 5 are
    /// hidden.
    /// </summary>
    IEnumerator ShowItemType()
    {
        SpawnItemType(0,inventor.myItems);
        int index = 1;
        foreach (ItemType item in listTypeItem)
        {
            SpawnItemType(index,item);
            index ++;
            yield return new WaitForEndOfFrame();
        }

        if(index < listObjectItemsType.Count)
        {
            for(int i = index;i<listObjectItemsType.Count;i++)
            {
                listObjectItemsType[i].gameObject.SetActive(false);
            }
            
        }
    }

    void SpawnItemType(int index, ItemType info)
    {
        if(index >= listObjectItemsType.Count)
        {
            // Slots are filled in order, so index equals the pool size here and the new row lands
            // at listObjectItemsType[index].
            Transform obj = Instantiate(itemTypePre).transform;
            obj.SetParent(contentItemType);
            ItemTypeData itemTypeData = obj.GetComponent<ItemTypeData>();
            itemTypeData.SetData(info,contentItems,this);
            // SetParent keeps the world transform by default, which can change the local scale
            // under a scaled parent, so the scale is reset to one afterwards.
            obj.localScale = Vector3.one;
            listObjectItemsType.Add(obj);
            if(index == 0)
            {
                // Only the inventory row is auto-selected and has its items listed. Making it
                // currentItemSelected causes later ShowShop calls to skip this rebuild.
                itemTypeData.btnShowItems_OnClick();
                currentItemSelected = itemTypeData;
                itemTypeData.OnSelectedItem(true);
            }  
        }
        else
        {
            if(!listObjectItemsType[index].gameObject.activeInHierarchy)
            {
                listObjectItemsType[index].gameObject.SetActive(true);
            }
            ItemTypeData itemTypeData = listObjectItemsType[index].GetComponent<ItemTypeData>();
            itemTypeData.SetData(info,contentItems,this);

            if(index == 0)
            {
                itemTypeData.btnShowItems_OnClick();
                currentItemSelected = itemTypeData;
                itemTypeData.OnSelectedItem(true);
            }
        }
    }

    public void BtnShopClose_OnClick()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public void BtnInventorClose_OnClick()
    {
        inventor.gameObject.SetActive (false);
        // currentItemSelected is set by this point, so this call only refreshes that row's info.
        ShowShop ();
    }

    #region UPDATE ID ITEMS
    [ContextMenu("Update ID")]
    public void __UpdateID()
    {
        int max = 1;
        foreach(ItemType itemType in listTypeItem)
        {
            foreach(ItemShop item in itemType.listItems)
            {
                if(max < item.idItem)
                {
                    max = item.idItem;
                }
            }
        }
          Debug.Log("max" + max);
        
        
    }

    #endregion
}
