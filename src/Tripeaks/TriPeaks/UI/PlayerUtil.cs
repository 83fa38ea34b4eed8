using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

namespace TriPeaks.UI
{
	/// <summary>
	/// State of the player's session that several screens share (where the player came from,
	/// what was clicked, what is new), and lookups of the items of shop products.
	/// </summary>
	public static class PlayerUtil
	{
		/// <summary>
		/// Kinds of item the item logs count; the values are those of ItemLogUtils.ItemType.
		/// </summary>
		public enum ItemLogType
		{
			None,
			RedBlackWild,
			BlackHole,
			Slot,
			Wild,
			AddFive,
			Undo,
			Ticker
		}

		/// <summary>Set when a sign-in found the account bound elsewhere; the login screen then signs in again once.</summary>
		public static bool BindConflict;
		/// <summary>Why the last level was failed, as the level logs report it.</summary>
		public static string GameFailReason = "";
		/// <summary>Function ids newly opened, whose entrances the hall shows as new.</summary>
		public static readonly IntSet NewOpenFunc = new IntSet();
		/// <summary>Function ids of events newly opened, whose entrances the hall shows as new.</summary>
		public static readonly IntSet NewOpenEventFunc = new IntSet();
		/// <summary>Where the flying rewards of each kind (DayliFlyType) fly to.</summary>
		public static readonly Dictionary<string, Vector3> NodePos = new Dictionary<string, Vector3>();
		/// <summary>Gold the player had before a purchase.</summary>
		public static long PreChargeGold;
		/// <summary>Set while restoring purchases was asked for.</summary>
		public static bool RestoreClicked;
		/// <summary>The bundle id of the good being bought.</summary>
		public static int UnqueTypeId;
		/// <summary>The treasure hunt activity an ad is watched for.</summary>
		public static int adHuntAcId;
		/// <summary>The building skin the awesome screen shows.</summary>
		public static int awesomeSkinId;
		/// <summary>Set while a purchase is started and its answer is awaited.</summary>
		public static bool chargeClicked;
		/// <summary>The bundle being bought.</summary>
		public static int curBuyBundle;
		/// <summary>From which position the level was entered.</summary>
		public static int enter_level_position;
		/// <summary>Set when the last purchase failed.</summary>
		public static bool failChargeClicked;
		/// <summary>Set when the hall was entered from restoring a game.</summary>
		public static bool fromInRestoreGame;
		/// <summary>Set when a skin was bought from the limited offer.</summary>
		public static bool fromLimitedBuy;
		/// <summary>Set when the level was entered through an ad.</summary>
		public static bool isAdEnterLv;
		/// <summary>Set when an interstitial ad played in the level.</summary>
		public static bool isPlayedInters;
		/// <summary>Purchases made in the current level.</summary>
		public static int levelChargeNum;
		/// <summary>Levels failed in a row.</summary>
		public static int levelFailNum;
		/// <summary>Where a new mail appears.</summary>
		public static Vector3 mailAppearPos;
		/// <summary>From where the shop was opened.</summary>
		public static int openShopUiSource;
		/// <summary>Set when the preset prop was clicked.</summary>
		public static bool presetPropClicked;
		/// <summary>The shop activity a gold spend belongs to.</summary>
		public static string shopActivity = "";
		/// <summary>From where a skin was bought.</summary>
		public static int skinSource;
		/// <summary>The ticket kind the level was entered with.</summary>
		public static int ticketEnterLv;
		/// <summary>The kind of pop-up sequence of the hall.</summary>
		public static int winPopType;

		/// <summary>
		/// The scope of a function as the analytics report it: "2" for an activity, "1" for an event.
		/// </summary>
		public static string EventType(int functionId)
		{
			return GActivityConfig.getIDByFunctionID(functionId) > 0 ? "2" : "1";
		}

		/// <summary>
		/// Whether the player's data is there: a player whose role has been set up.
		/// </summary>
		public static bool IsPlayerExist()
		{
			return GameC.player != null && GameC.player.role != null && GameC.player.role.playerID > 0;
		}

		/// <summary>
		/// The items a real-money product (GRmbShopConfig id) gives; empty when unknown.
		/// </summary>
		public static SList<ItemData> GetItemDataByProductId(int productId)
		{
			GRmbShopConfig config = GRmbShopConfig.getG(productId);
			RewardConfig reward = config != null ? RewardConfig.get(config.rewardID) : null;
			return reward != null ? reward.getShowItems() : new SList<ItemData>();
		}

		/// <summary>
		/// The item a coin-shop product (GCoinShopConfig id) gives: the first item of its reward; null when unknown.
		/// </summary>
		public static GItemConfig GetItemConfigByProductId(int coinShopId)
		{
			GCoinShopConfig config = GCoinShopConfig.getG(coinShopId);
			RewardConfig reward = config != null ? RewardConfig.get(config.rewardID) : null;
			if (reward == null || reward.items == null || reward.items.Length == 0)
			{
				return null;
			}
			return GItemConfig.getG(reward.items[0].key);
		}
	}
}
