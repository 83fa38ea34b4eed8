using System;
using System.Collections.Generic;
using ShineEngine;
using TriPeaks.Global;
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

		/// <summary>The portrait that shows the player's Facebook picture (the lists draw a bound player with it apart).</summary>
		public const int FbPortraitId = 0;

		/// <summary>The share type (GShareConfig id) of a finished puzzle's picture; the data gives it (GGlobal.puzzleShareType).</summary>
		public static int SHARE_PUZZLE
		{
			get { return GGlobal.puzzleShareType; }
		}

		/// <summary>PlayerPrefs key of the day ConstData.TodayLoginTime counts for.</summary>
		private const string TodayLoginDayKey = "TodayLoginDay";

		/// <summary>
		/// The scope of a function as the analytics report it: "2" for an activity, "1" for an event.
		/// </summary>
		public static string EventType(int functionId)
		{
			return GActivityConfig.getIDByFunctionID(functionId) > 0 ? "2" : "1";
		}

		/// <summary>
		/// Forbids ads while the login screen shows: the ad support is told no ad may be shown.
		/// </summary>
		public static void ForbidAds()
		{
			GamePlus.manager.SdkMnager.AdsSup.SetAdsForbidden(true);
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

		/// <summary>
		/// Counts the day's logins in ConstData.TodayLoginTime: 1 on the first of a new day (the hall
		/// then shows the day's first pop-ups), one more on each later call that day.
		/// </summary>
		public static void RefLoginInfo()
		{
			long now = DateControl.getTimeMillis();
			long day;
			long.TryParse(PlayerPrefs.GetString(TodayLoginDayKey, "0"), out day);
			if (day <= 0 || !TimeUtils.isSameDay(day, now))
			{
				PlayerPrefs.SetString(TodayLoginDayKey, now.ToString());
				PlayerPrefs.SetInt(ConstData.TodayLoginTime, 1);
			}
			else
			{
				PlayerPrefs.SetInt(ConstData.TodayLoginTime, PlayerPrefs.GetInt(ConstData.TodayLoginTime, 0) + 1);
			}
		}

		/// <summary>
		/// Reads the player's Facebook news (game requests, friends who newly play, pending invites)
		/// while the player is signed in to Facebook.
		/// </summary>
		public static void RefFbData()
		{
			if (!IsPlayerExist() || !GamePlus.support.FacebookSup.IsLoggedIn)
			{
				return;
			}
			GamePlus.manager.SdkMnager.Instance.ReadAllRequest();
			GamePlus.manager.SdkMnager.Instance.CheckNewFbFriend();
			GamePlus.manager.SdkMnager.Instance.Invite();
		}

		/// <summary>
		/// The portraits a player not signed in to Facebook may choose: the list without the Facebook
		/// portrait.
		/// </summary>
		public static SList<GRoleSkinConfig> GetFbPortrait(SList<GRoleSkinConfig> list)
		{
			SList<GRoleSkinConfig> re = new SList<GRoleSkinConfig>();
			list.forEach(config =>
			{
				if (config.id != FbPortraitId)
				{
					re.add(config);
				}
			});
			return re;
		}

		/// <summary>
		/// Loads the picture of a mail (a file or an address) into the image; when it has loaded,
		/// loaded is told its path. A picture that cannot be had is logged and leaves the image as it is.
		/// </summary>
		public static void SetMailImg(ShineEngine.UIImage image, string path, Action<string> loaded)
		{
			WWW www = new WWW(path);
			int index = 0;
			index = TimeDriver.instance.setFrame(delay =>
			{
				if (!www.isDone)
				{
					return;
				}
				TimeDriver.instance.clearFrame(index);
				if (!string.IsNullOrEmpty(www.error))
				{
					Ctrl.warnLog("PlayerUtil: the mail picture could not be loaded", path, www.error);
					www.Dispose();
					return;
				}
				Texture2D texture = new Texture2D(2, 2);
				if (texture.LoadImage(www.bytes) && image != null && image.image != null)
				{
					image.image.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
					loaded?.Invoke(path);
				}
				else
				{
					Ctrl.warnLog("PlayerUtil: the mail picture could not be decoded", path);
				}
				www.Dispose();
			});
		}
	}
}
