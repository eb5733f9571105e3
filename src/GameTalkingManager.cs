using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's coins and shop item statuses, kept in PlayerPrefs. A plain object made on first
/// use, so it lives across scene loads and the mini-games pay their coins into it.
/// </summary>
public class GameTalkingManager
{
	private static GameTalkingManager instance;

	public static GameTalkingManager Instance {
		get {
			if (instance == null)
				instance = new GameTalkingManager ();
			return instance;
		}
	}

	public int coins;
	public bool isInShop;
	public List<ItemStatusData> listItemStatusData = new List<ItemStatusData> ();

	public int GetCoins ()
	{
		coins = PlayerPrefs.GetInt (MinionTalking.Constrains.PLAYERPREFS_COINS, MinionTalking.Constrains.COINS_DEFAULT);
		return coins;
	}

	/// <summary>
	/// Subtracts value from the stored coins, so a price is passed as it is and a reward negated.
	/// </summary>
	public void UpdateCoin (int value)
	{
		coins = GetCoins () - value;
		PlayerPrefs.SetInt (MinionTalking.Constrains.PLAYERPREFS_COINS, coins);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Stored as "id:status;id:status", the status by its number. CanvasShop calls this as the
	/// shop starts, and a shop that starts is closed, so isInShop is cleared here; otherwise it
	/// would stay true across the reload that closing the shop does.
	/// </summary>
	public void GetStatusItemsData ()
	{
		isInShop = false;
		listItemStatusData = new List<ItemStatusData> ();
		string data = PlayerPrefs.GetString (MinionTalking.Constrains.PLAYERPREFS_ITEMS_STATUS);
		foreach (string entry in data.Split (new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries)) {
			string[] values = entry.Split (':');
			listItemStatusData.Add (new ItemStatusData (int.Parse (values [0]), (ItemStatus)int.Parse (values [1])));
		}
	}

	public void UpdateStatusItemsData (ItemStatusData data)
	{
		int index = listItemStatusData.FindIndex (item => item.idItem == data.idItem);
		if (index >= 0)
			listItemStatusData [index] = data;
		else
			listItemStatusData.Add (data);

		List<string> entries = new List<string> ();
		foreach (ItemStatusData item in listItemStatusData) {
			entries.Add (item.idItem + ":" + (int)item.status);
		}
		PlayerPrefs.SetString (MinionTalking.Constrains.PLAYERPREFS_ITEMS_STATUS, string.Join (";", entries.ToArray ()));
		PlayerPrefs.Save ();
	}
}
