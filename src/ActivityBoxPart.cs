/*
 * Keeps per-function box-activity state in the part data's funcMap, where each entry holds box
 * items, key counts, a day flag and an open flag. Local checks built on BoxCanOpen decide whether
 * a key drop or an open/merge request is worthwhile. The server's answers arrive through ResetBox,
 * OnRefreshKey and onAddKey, which replace or add to that state. CacheBoxKey fills the cached
 * fields before a request. The remaining methods send analytics events for opened boxes, gained
 * keys, level results and key purchases, and a counter is kept in the system part's keep-int
 * storage.
 */
using System;
using System.Linq;
using ShineEngine;
using src.hotfix.logUtils;
using Tripeaks;
using Tripeaks.Config;
using Tripeaks.Utils;

/// <summary>
/// 任务宝箱
/// </summary>
public class ActivityBoxPart : PlayerBasePart
{
	public HPlayer hme;
	private ActivityBoxPartData _d;

	/// <summary>
	/// Filled by CacheBoxKey and left null until its first call.
	/// </summary>
	public ShineEngine.IntIntMap CachedKeyNumMap;   // Cache key before request

	/// <summary>
	/// Holds 0 when CacheBoxKey found no openable box.
	/// </summary>
	public int CachedMinBoxId;                      // Cache Min box id before request

	/// <summary>
	/// LogLevelResult logs this id only when it is positive and appears in the key list.
	/// </summary>
	public int GameBigTicketId;                     // Game return big ticket id

	/// <summary>
	/// Maps a drop source to a count; LogLevelResult logs one key event for each source whose count
	/// is positive.
	/// </summary>
	public ShineEngine.IntIntMap LevelDropKeyFromMap = new ShineEngine.IntIntMap();  // Level return (from, num)

	public override void setMe(Player player)
	{
		base.setMe(player);
		this.hme = (HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		this._d = (ActivityBoxPartData)data;
	}

	public ActivityBoxPartData getHPartData()
	{
		return this._d;
	}

	protected override BaseData createPartData()
	{
		return new ActivityBoxPartData();
	}

	public override void init()
	{
	}

	public override void dispose()
	{
	}

	public override void afterReadData()
	{
	}

	public override void construct()
	{
	}

	protected override void beforeMakeData()
	{
	}

	public override void onFunctionOpen(int id)
	{
	}

	public override void onFunctionClose(int id)
	{
	}

	/// <summary>
	/// Only functions that have a box main config are reset; other activities are ignored.
	/// </summary>
	public override void onActivityReset(int id, bool atTime)
	{
		int funcId = GActivityConfig.getG(id).functionID;
		if (!GActivityBoxMainConfig.getGDic().contains(funcId))
		{
			return;
		}
		this.ResetFunc(funcId);
	}

	/// <summary>
	/// isOpen is cleared only when the stored day flag equals the current day index. For example,
	/// with a start 2.5 days ago, today is 2: a stored flag of 2 closes the entry, while a flag of
	/// 1 leaves it untouched.
	/// </summary>
	private void ResetFunc(int funcId)
	{
		ActivityBoxData data;
		if ((data = this._d.funcMap.get(funcId)) == null)
		{
			return;
		}
		int dayFlag = data.dayFlag;
		int todayFlag = this.TodayFlag(funcId);
		if (dayFlag != todayFlag)
		{
			return;
		}
		data.isOpen = false;
	}

	/// <summary>
	/// Counts whole days since the entry's startTime by integer division by TimeUtils.dayTime, so
	/// 36 hours elapsed gives 1. A start in the future gives 0. The entry is read without a null
	/// check, so it must exist; ResetFunc checks this before calling.
	/// </summary>
	private int TodayFlag(int funcId)
	{
		long startTime = this._d.funcMap.get(funcId).startTime;
		int dayFlag = (int)((DateControl.getTimeMillis() - startTime) / TimeUtils.dayTime);
		if (dayFlag < 0)
		{
			dayFlag = 0;
		}
		return dayFlag;
	}

	public bool IsActivityShow(int funcId)
	{
		// A non-positive id means no activity is bound to this function, so the box is hidden.
		int activityID = GActivityConfig.getIDByFunctionID(funcId);
		if (activityID <= 0)
		{
			return false;
		}
		return this.hme.hactivity.checkCanJoinActivityForG(activityID);
	}

	/// <summary>
	/// A box can open only when it exists, is not yet opened and the current time is strictly
	/// before entTime; at entTime exactly it is already closed.
	/// </summary>
	private bool BoxCanOpen(ActivityBoxItemData boxItemData)
	{
		if (boxItemData == null)
		{
			return false;
		}
		if (boxItemData.isOpen)
		{
			return false;
		}
		return this.hme.getTimeMillis() < boxItemData.entTime;
	}

	public bool AnyBoxCanOpen(int funcId)
	{
		ActivityBoxData data = this._d.funcMap.get(funcId);
		if (data == null)
		{
			return false;
		}
		// Tests every item in the box map, not just the three boxes named in the main config.
		return data.boxItemMap.Any(new Func<ActivityBoxItemData, bool>(this.BoxCanOpen));
	}

	/// <summary>
	/// Walks box1, box2 and box3 in config order and returns the first openable one. For example,
	/// if box1 is opened and box2 is openable, box2 is returned. Returns null when nothing is
	/// openable or the data or config is missing.
	/// </summary>
	public ActivityBoxItemData GetMinBox(int funcId)
	{
		GActivityBoxMainConfig mainConfig = GActivityBoxMainConfig.getG(funcId);
		ActivityBoxData data = this._d.funcMap.get(funcId);
		if (data == null || mainConfig == null)
		{
			return null;
		}
		int[] array = new int[]
		{
			mainConfig.box1,
			mainConfig.box2,
			mainConfig.box3
		};
		for (int i = 0; i < array.Length; i++)
		{
			int box = array[i];
			ActivityBoxItemData boxItemData = data.boxItemMap.get(box);
			if (this.BoxCanOpen(boxItemData))
			{
				return boxItemData;
			}
		}
		return null;
	}

	public bool CanDropKey(int funcId)
	{
		return this.IsActivityShow(funcId) && this.AnyBoxCanOpen(funcId);
	}

	/// <summary>
	/// Stores the server's entry in place of the old one. When either side is null or the day flag
	/// moved forward, it is a new day and the counter is zeroed; otherwise the old and new entries
	/// are compared for logging. Event 751 is dispatched in both cases with the old and new
	/// entries.
	/// </summary>
	public void ResetBox(int funcId, ActivityBoxData boxData)
	{
		ActivityBoxData source = this._d.funcMap[funcId];
		this._d.funcMap[funcId] = boxData;
		if (source == null || boxData == null || boxData.dayFlag > source.dayFlag)
		{
			this.ClearTodayWinst();
		}
		else
		{
			// Exceptions from logging are caught and logged, so a logging failure still lets event
			// 751 be dispatched.
			try
			{
				this.LogOpenBoxAndMergeKey(funcId, source, boxData);
			}
			catch (Exception ex)
			{
				Ctrl.localLogError(new object[]
				{
					ex
				});
			}
		}
		this.me.dispatch(751, new object[]
		{
			funcId,
			source,
			boxData
		});
	}

	/// <summary>
	/// Keys are dropped when there is no entry or the activity is not visible; otherwise the count
	/// is added to the current count.
	/// </summary>
	public void onAddKey(int funcId, int itemId, int num)
	{
		ActivityBoxData data = this._d.funcMap.get(funcId);
		if (data == null)
		{
			return;
		}
		if (!this.IsActivityShow(funcId))
		{
			return;
		}
		data.keyNumMap.addValue(itemId, num);
		this.hme.debugLog(new object[]
		{
			"任务宝箱活动 获得钥匙，funcId：",
			funcId,
			"; 钥匙Id：",
			itemId,
			"; 数量：",
			num,
			"; 当前拥有：",
			data.keyNumMap.get(itemId)
		});
	}

	/// <summary>
	/// Replaces the whole key map with the given one instead of merging counts.
	/// </summary>
	public void OnRefreshKey(int funcId, ShineEngine.IntIntMap keyNumMap)
	{
		ActivityBoxData data = this._d.funcMap.get(funcId);
		if (data == null)
		{
			return;
		}
		data.keyNumMap = keyNumMap;
	}

	/// <summary>
	/// Recursively checks whether needNum of targetKey can be built from the ingredient key named
	/// by its merge config, at mergeNeedNum ingredients each. It gives up when there is no config,
	/// the ingredient id is not positive, the ingredient is itself needed by an openable box, or
	/// the config points to itself. keyNumMap is never changed here, so each loop pass compares the
	/// same held count. For example, with needNum 2, mergeNeedNum 3 and 3 held, there is no
	/// recursion and the result is true. With 1 held, it recurses to make 2 more of the ingredient.
	/// flag is shared by every level and set to 1 on each successful pass.
	/// </summary>
	private bool MergeKey(int funcId, ActivityBoxData data, int targetKey, int needNum, DIntData flag)
	{
		GActivityBoxKeyMergeConfig mergeKeyConfig = GActivityBoxKeyMergeConfig.getG(targetKey);
		if (mergeKeyConfig == null)
		{
			return false;
		}
		int mergeTargetKey = mergeKeyConfig.mergeNeedKey;
		if (mergeTargetKey <= 0)
		{
			return false;
		}
		if (this.KeyIsNeed(funcId, mergeTargetKey))
		{
			return false;
		}
		if (mergeTargetKey == targetKey)
		{
			this.hme.warnLog(new object[]
			{
				"任务宝箱活动 合成钥匙，合成配置所需为自身？？？？？？严重错误啊，仔细检查配表GActivityBoxKeyMergeConfig，钥匙Id：",
				targetKey
			});
			return false;
		}
		long mergeTargetNum = (long)mergeKeyConfig.mergeNeedNum;
		for (int i = 0; i < needNum; i++)
		{
			if (data.keyNumMap.get(mergeTargetKey) < mergeTargetNum)
			{
				if (!this.MergeKey(funcId, data, mergeTargetKey, (int)(mergeTargetNum - (long)data.keyNumMap.get(mergeTargetKey)), flag))
				{
					return false;
				}
			}
			flag.key = 1;
		}
		return true;
	}

	/// <summary>
	/// Scans all box item configs of this function for boxes opened by keyId and returns true if
	/// any of them can still open. The entry is read without a null check.
	/// </summary>
	private bool KeyIsNeed(int funcId, int keyId)
	{
		ActivityBoxData data = this._d.funcMap.get(funcId);
		foreach (GActivityBoxItemConfig boxItemConfig in GActivityBoxItemConfig.getGDic())
		{
			if (boxItemConfig.funcId == funcId && boxItemConfig.openKeyId == keyId)
			{
				ActivityBoxItemData boxItemData = data.boxItemMap.get(boxItemConfig.id);
				if (this.BoxCanOpen(boxItemData))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Requires a visible activity, an openable box and an entry whose isOpen is true. Boxes are
	/// tried in config order, and the first openable box whose key need is met from held keys or
	/// through MergeKey returns true. For example, a box needing 3 of key A with 1 held calls
	/// MergeKey for 2. Otherwise the result is the shared flag, which a MergeKey pass may have set
	/// even when that call then returned false.
	/// </summary>
	public bool CheckOpenBoxOrMergeKey(int funcId)
	{
		if (!this.CanDropKey(funcId))
		{
			return false;
		}
		ActivityBoxData data = this._d.funcMap.get(funcId);
		GActivityBoxMainConfig mainConfig = GActivityBoxMainConfig.getG(funcId);
		if (data == null || mainConfig == null)
		{
			return false;
		}
		if (!data.isOpen)
		{
			return false;
		}
		int[] array = new int[]
		{
			mainConfig.box1,
			mainConfig.box2,
			mainConfig.box3
		};
		DIntData flag = new DIntData();
		for (int i = 0; i < array.Length; i++)
		{
			int box = array[i];
			ActivityBoxItemData boxItemData = data.boxItemMap.get(box);
			if (this.BoxCanOpen(boxItemData))
			{
				GActivityBoxItemConfig config = GActivityBoxItemConfig.getG(funcId, box);
				int targetKey = config.openKeyId;
				int needNum = config.openKeyNum;
				if (data.keyNumMap.get(targetKey) >= needNum || this.MergeKey(funcId, data, targetKey, needNum - data.keyNumMap.get(targetKey), flag))
				{
					flag.key = 1;
					return true;
				}
			}
		}
		return flag.key == 1;
	}

	public int GetBoxReward(int funcId, int boxId)
	{
		// The reward depends on the player's normal level, so the same box can give different
		// rewards at different levels.
		return GActivityBoxItemConfig.getRewardId(funcId, boxId, this.hme.hrole.getNormalLeveLevel());
	}

	/// <summary>
	/// Only sends the request and changes no local state.
	/// </summary>
	public void OpenBoxOrMergeKey(int funcId)
	{
		this.hme.send(ActivityBoxOpenBoxRequest.create(funcId), false);
	}

	/// <summary>
	/// Records the first openable box id, or 0 if none, and the current key map before a request.
	/// </summary>
	public void CacheBoxKey(int funcId)
	{
		ActivityBoxData data = this._d.funcMap.get(funcId);
		if (data == null)
		{
			return;
		}
		ActivityBoxItemData min = this.GetMinBox(funcId);
		this.CachedMinBoxId = ((min != null) ? min.id : 0);
		this.CachedKeyNumMap = data.keyNumMap.clone();
	}

	/// <summary>
	/// The counter lives in keep-int slot 921001. ResetBox zeroes it on a new day, and AddWinst
	/// increments it with a read followed by a save.
	/// </summary>
	public int GetTodayWinst()
	{
		return this.hme.hsystem.getKeepInt(921001);
	}

	public void ClearTodayWinst()
	{
		this.hme.hsystem.saveKeepIntOffLine(921001, 0);
	}

	public void AddWinst()
	{
		int v = this.hme.hsystem.getKeepInt(921001);
		this.hme.hsystem.saveKeepIntOffLine(921001, ++v);
	}

	/// <summary>
	/// Returns the open-key ids in box1, box2, box3 order. The logging methods use a key's index
	/// plus 1 as key_type, so box2's key becomes type 2.
	/// </summary>
	public int[] GetKeyList(int funcId)
	{
		GActivityBoxMainConfig mainConfig = GActivityBoxMainConfig.getG(funcId);
		return (new int[]
		{
			mainConfig.box1,
			mainConfig.box2,
			mainConfig.box3
		}).Select((int box) =>
		{
			GActivityBoxItemConfig config = GActivityBoxItemConfig.getG(funcId, box);
			return config.openKeyId;
		}).ToArray<int>();
	}

	public void LogUiOpen(int openType)
	{
		GamePlus.Analysis.EventTracker.Instance().Add("open_type", openType).LogEvent("treasure_open");
		GamePlus.Analysis.EventTracker.Instance().Add("open_type", openType).LogEventThinkData("treasure_open");
	}

	/// <summary>
	/// A box counts as newly opened when the old item is missing or unopened and the new one is
	/// opened; its reward items are then logged as "id:count" pairs. For key gains, the key cost of
	/// a box just opened is added back to the new count before comparing with the old count. For
	/// example, 2 keys held before, a box opened at a cost of 3 and 1 key left gives 4 &gt; 2, so a
	/// gain is logged with source 8. The key index is looked up in function 921's key list.
	/// </summary>
	public void LogOpenBoxAndMergeKey(int funcId, ActivityBoxData source, ActivityBoxData boxData)
	{
		GActivityBoxMainConfig mainConfig = GActivityBoxMainConfig.getG(funcId);
		int[] array = new int[]
		{
			mainConfig.box1,
			mainConfig.box2,
			mainConfig.box3
		};
		for (int i = 0; i < array.Length; i++)
		{
			int box = array[i];
			GActivityBoxItemConfig config = GActivityBoxItemConfig.getG(funcId, box);
			ActivityBoxItemData sourceItem = source.boxItemMap[box];
			ActivityBoxItemData boxItem = boxData.boxItemMap[box];
			bool isOpenBox = false;
			if ((sourceItem == null || !sourceItem.isOpen) && boxItem.isOpen)
			{
				isOpenBox = true;
				SList<string> list = new SList<string>();
				int rewardId = this.GetBoxReward(funcId, box);
				RewardConfig rewardConfig = RewardConfig.get(rewardId);
				foreach (DIntData item in rewardConfig.items)
				{
					list.add(string.Format("{0}:{1}", item.key, item.value));
				}
				GamePlus.utils.GamePlusLog.Instance.LogReward(rewardConfig.getShowItems(), "treasure_reward", 0);
				string rewards = string.Join(",", list);
				GamePlus.Analysis.EventTracker.Instance().Add("treasure_rewards", rewards).Add("treasure_type", box).LogEvent("treasure_get");
				GamePlus.Analysis.EventTracker.Instance().Add("reward_array", ItemLogUtils.GetItemArrayByReward(rewardId)).Add("treasure_type", box).LogEventThinkData("treasure_get");
			}
			int keyId = config.openKeyId;
			int keyNum = source.keyNumMap[keyId];
			int keyUpdateNum = boxData.keyNumMap[keyId];
			if (isOpenBox)
			{
				keyUpdateNum += config.openKeyNum;
			}
			if (keyUpdateNum > keyNum)
			{
				int keyIndex = Array.IndexOf<int>(this.GetKeyList(921), keyId);
				if (keyIndex >= 0)
				{
					this.LogGetKey(8, keyIndex + 1);
				}
			}
		}
	}

	/// <summary>
	/// The same source value goes to "from" in one tracker and to "key_scene" in the other.
	/// </summary>
	public void LogGetKey(int from, int type)
	{
		GamePlus.Analysis.EventTracker.Instance().Add("from", from).Add("key_type", type).LogEvent("treasure_key");
		GamePlus.Analysis.EventTracker.Instance().Add("key_scene", from).Add("key_type", type).LogEventThinkData("treasure_key");
	}

	public void LogLevelResult()
	{
		// Each source whose count is positive logs key_type 1, whatever key was dropped.
		this.LevelDropKeyFromMap.forEach(delegate(int from, int num)
		{
			if (num > 0)
			{
				this.LogGetKey(from, 1);
			}
		});
		if (this.GameBigTicketId > 0)
		{
			int index = Array.IndexOf<int>(this.GetKeyList(921), this.GameBigTicketId);
			if (index >= 0)
			{
				this.LogGetKey(5, index + 1);
			}
		}
	}

	/// <summary>
	/// A currency type of 1 takes the reward from the coin shop with payment 0; any other type uses
	/// the RMB shop reward and its price from OsUtil. Each reward item found in this function's key
	/// list also logs a key gain at its position.
	/// </summary>
	public void LogBuyKey(int funcId, GOperationsActivity1Config opConfig, int from)
	{
		int[] keyList = this.GetKeyList(funcId);
		int rewardId;
		float payment = 0f;
		if (opConfig.shopCurrencyType == 1)
		{
			rewardId = GCoinShopConfig.getG(opConfig.productId).rewardID;
		}
		else
		{
			GRmbShopConfig rmbShopConfig = GRmbShopConfig.getG(opConfig.productId);
			rewardId = rmbShopConfig.rewardID;
			payment = OsUtil.Price(rmbShopConfig.id);
		}
		DIntData[] items = RewardConfig.get(rewardId).items;
		SList<string> list = new SList<string>();
		foreach (DIntData item in items)
		{
			list.add(string.Format("{0}:{1}", item.key, item.value));
			if (keyList.Contains(item.key))
			{
				int keyIndex = Array.IndexOf<int>(keyList, item.key);
				this.LogGetKey(from, keyIndex + 1);
			}
		}
		string rewards = string.Join(",", list);
		GamePlus.Analysis.EventTracker.Instance().Add("treasure_keyBuy", rewards).Add("key_payment", payment).LogEvent("treasure_keyBuy");
		GamePlus.Analysis.EventTracker.Instance().Add("reward_array", ItemLogUtils.GetItemArrayByReward(rewardId)).Add("key_payment", payment).LogEventThinkData("treasure_keybuy");
	}
}
