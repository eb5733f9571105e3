/*
 * Shared constants: scene names, collider tags, PlayerPrefs keys for coins and item status, item
 * button labels, the starting coin count and the coin reward for a video ad.
 */
using UnityEngine;

namespace MinionTalking
{
	public class Constrains : MonoBehaviour
	{
		public const string STR_SCENE_SELECTMINIGAMES = "SelectMiniGames";
		public const string STR_SCENE_SHOP = "Shop";
		public const string STR_SCENE_GAMEPLAY = "MainGamePlay";

		public const string TAG_BODY_COLLIDER = "BodyCollider";
		public const string TAG_HEADER_COLLIDER = "HeaderCollider";
		public const string TAG_GIFTBOX_COLLIDER = "GiftBoxCollider";

		public const string PLAYERPREFS_COINS = "Coins";
		public const string PLAYERPREFS_ITEMS_STATUS = "Item_Status";

		public const string STR_ITEM_EQUIP = "Use";
		public const string STR_ITEM_UNEQUIP = "NotUse";
		/// <summary>
		/// Ends with a space, so text appended to it stays separated.
		/// </summary>
		public const string STR_ITEM_COINS = "Buy for ";
		public const int COINS_DEFAULT = 0;
		public const int Coin_VideoAds_Reward = 100;

	}
}
