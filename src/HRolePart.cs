/*
 * Keeps the client-side player role state for a card-level game: main-line level progress,
 * currencies, skins, item and discount buffs, bets and gift-pack triggers. A level runs through
 * the public enterLevel, then tryEnterLevel, the private enterLevel that charges coins or tickets
 * for each game type, and reEnterLevel, which logs game_begin and switches to the in-level scene.
 * At the end, UpdateLevelData and OutAddReward stash operations and rewards, and
 * SendLevelFinishRequest calls levelResult to pay out and advance the level. Results are queued
 * with GameC.offline as work data. Flags in HGameC.playerSave, such as game_start_state and the
 * use_pre_prop_ slots, outlive a restart, so afterReadDataSecond can settle an interrupted level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;
using Facebook.MiniJSON;
using PeltaLor;
using PeltaLor.Analysis;
using PeltaLor.manager;
using PeltaLor.utils;
using hotfix;
using Hotfix.subGame;
using ShineEngine;
using src.hotfix.component.Tripeaks.Ui.nightmare;
using src.hotfix.component.Tripeaks.Utils.events;
using src.hotfix.logUtils;
using TriPeaks.Global;
using TriPeaks.UI;
using Tripeaks.Framework.UI.TipBox;
using Tripeaks.Framework.UI.UGUI;
using Tripeaks.Framework.Utility;
using Tripeaks.Utils;
using UnityEngine;

/// <summary>
/// The role part of an HPlayer. Most methods read the typed data _d and reach sibling parts through
/// hme, so setMe and setData must both run before anything else here is used.
/// </summary>
public class HRolePart : RolePart
{
	/// <summary>
	/// Typed view of the part data, set by setData. Level, skins, buffs, discounts and counters all
	/// live here. getNormalLeveLevel is the only method that tolerates it being null.
	/// </summary>
	private HRolePartData _d;
	public HPlayer hme;

	/// <summary>
	/// Together with unlockSkinId, -1 means no unlock is waiting to be auto-selected.
	/// UnlockSkinAndChange sets both fields, and onUnlockSkin sends the select request and resets
	/// them.
	/// </summary>
	private int unlockType = -1;

	private int unlockSkinId = -1;

	/// <summary>
	/// Rebuilt on every levelLevelUp with the item configs whose limitGameLevel equals the new
	/// level and that carry an unlock reward.
	/// </summary>
	private SList<GItemConfig> unlockedItems = new SList<GItemConfig>();

	/// <summary>
	/// Skin configs unlocked outside the hall whose award popup is put off; CheckUnlockSkin opens
	/// them all and then empties the list.
	/// </summary>
	public SList<GRoleSkinConfig> roleSkinList = new SList<GRoleSkinConfig>();

	/// <summary>
	/// Skin type mapped to skin ids, mirroring the SKIN_CACHE string in playerSave, which holds
	/// "type,id_" pairs. It stays null until checkSkinRed finds a saved string or SaveCacheSkin
	/// creates it.
	/// </summary>
	public IntObjectMap<IntList> skinCache = null;

	private int boomTag = -1;

	/// <summary>
	/// Operations, target states and reward list for the level being played. UpdateLevelData fills
	/// them, and SendLevelFinishRequest passes them to levelResult and the queued result.
	/// </summary>
	private SList<GameLevelOperationData> operationList;
	private bool[] targetState;
	private SList<ItemData> _rewardList;
	private bool isSucAlmostWork;
	private bool isFailAlmostWork;

	/// <summary>
	/// Item ids picked for the level now being played, stored by a successful reEnterLevel;
	/// GetPropList drains it and sets it back to null once it is empty.
	/// </summary>
	public IntList preItemCache = null;
	/// <summary>
	/// Per pre-level item (wild color, hole, slot), a use code of 0, 1 or 2 written by
	/// savePrePropDynamicData and read by GetLevelPreItemUseType.
	/// </summary>
	private SMap<int, int> _preItemUsedTypeCache;

	/// <summary>
	/// True from a successful reEnterLevel, or a detected interrupted level, until
	/// SendLevelFinishRequest. It guards against settling a level twice and picks which buff source
	/// haveDoubleGold and haveDoubleClover read.
	/// </summary>
	private bool _inLevel = false;
	/// <summary>
	/// Gold balance kept in step by onAddCurrency, onCostCurrency and toRefreshCurrency; getCoin
	/// returns it without querying the currency store.
	/// </summary>
	private long _cachedGold;

	/// <summary>
	/// Restarted on the failure paths of levelResult and on currency way 330, so the shown coin
	/// count refreshes after a delay.
	/// </summary>
	public DelayRefreshNumData delayRefreshCoin = DelayRefreshNumData.createForOver(30000);

	public DelayRefreshNumData delayRefreshStar = DelayRefreshNumData.createForOver(30000);
	/// <summary>
	/// Gold figure logged as cost_gold and cost_coin_num in game_begin, then set back to 0 in
	/// reEnterLevel.
	/// </summary>
	public long lvCost;
	/// <summary>
	/// Together with the next two fields, game-over statistics filled during levelResult and passed
	/// to GpLogGameOver. SendLevelFinishRequest, SendFailLevel and enterLevelInit reset them.
	/// </summary>
	private int gameOverSiyecaoCount;
	private bool gameOverHaveGoldBuff;
	private long gameOverGetCoin = 0;
	public bool ClickRetry;
	/// <summary>
	/// Keys built as type shifted left 32 bits OR skin id, so one long holds both halves; filled by
	/// onUnlockSkin and queried by hasUnlockCache.
	/// </summary>
	private LongSet _unlockCache = new LongSet();
	public int rewardStreakRankPoints = 0;
	public int rewardSmashTicket = 0;
	public int rewardDotsBoxesTicket = 0;
	public int EnterLevelUseCoin = 0;
	public int EnterLevelUseTicker = 0;
	public bool EnterLevelHasTicketBuff = false;
	/// <summary>
	/// Bet multiplier chosen for the next entry. checkBet and CheckResetBet clamp it to 1 to 3, or
	/// to 1 to 4 while the FourMultipleLvUp buff is active. It is an ObscuredInt, so the value is
	/// kept encoded in memory.
	/// </summary>
	public ObscuredInt mainEnterRate = 0;
	/// <summary>
	/// Random success multiplier drawn between levelSuccessMin and levelSuccessMax when a level
	/// starts; getLevelSuccessCoin scales the win coin by it.
	/// </summary>
	public float levelSuccessRandom = 1;
	public ObscuredInt rewardStreakClover = 0;
	/// <summary>
	/// Level id announced by preEnterLevel; -1 means none. While set, getCurLevelLevel2 returns it
	/// ahead of the stored entered level.
	/// </summary>
	private int _preCurEnterLevelLevel = -1;
	private List<string> activityIds = new List<string>();
	/// <summary>
	/// With _cacheFirstPass, a snapshot of the level and its first-pass flag taken at entry and at
	/// finish, so IsFirstPass can still answer after levelResult has flipped _d.isFirstPass.
	/// </summary>
	private int _cacheEnterLevelLevel = 0;
	private bool _cacheFirstPass = false;

	private bool _isTriggerStreakFeed = false;

	public bool IsTriggerStreakFeed
	{
		get => _isTriggerStreakFeed;
	}

	public int rewardStreakFeed = 0;
	public bool HasAddCardNumPortal;
	public int AddCardNumPortalCardNum;
	public int AddCardNumTriggerClickNum;
	/// <summary>
	/// Activity id mapped to the amount gathered this level for the out-of-level fly-in activities.
	/// levelResult fills it on a win, and afterReadDataSecond resets it.
	/// </summary>
	public IntIntMap activityDeltaNum = new IntIntMap();
	/// <summary>
	/// Gift-pack trigger id mapped to its RankOrder condition row, laid out as type, activity id,
	/// function id and rank limit; CheckGiftPack fills it and OnRankRefresh evaluates it.
	/// </summary>
	private Dictionary<int, int[]> rankArgs = new Dictionary<int, int[]>();
	private List<string> activityRankIds = new List<string>();
	public int AddCardConnectRopeFunctionId;
	/// <summary>
	/// Running total of gold spent to enter levels, added to by AddDynamicGameCost; nothing in this
	/// class resets it.
	/// </summary>
	public ObscuredInt DynamicGameCost = 0;
	/// <summary>
	/// Skin type mapped to a temporary "experience" skin that is shown without changing the saved
	/// selection in _d.selectRoleSkinMap.
	/// </summary>
	private IntIntMap _experienceRoleSkinMap = new IntIntMap();
	private int _preEnterLevelFunctionId = -1;
	/// <summary>
	/// Values captured at level start that GetCacheLogData hands to later log calls; it is cleared
	/// and refilled by each reEnterLevel.
	/// </summary>
	private Dictionary<string, object> _logDataCache = new Dictionary<string, object>();
	/// <summary>
	/// Nightmare config carried from EnterNightmareLevel into the entryMiniGame load callback,
	/// which clears it.
	/// </summary>
	private GGameNightmareConfig _tempNightmareConfig;
	/// <summary>
	/// Next daily reset time seen by onSecond; -1 until the first tick stores the current value.
	/// </summary>
	private long _nextDailyTime = -1;
	/// <summary>
	/// Set when checkLevelState settles a level that was interrupted by a restart; cleared by
	/// enterLevelInit.
	/// </summary>
	public bool levelReconnect;

	public int GetPreEnterLevelFunctionId()
	{
		return _preEnterLevelFunctionId;
	}

	public void SetPreEnterLevelFunctionId(int id)
	{
		_preEnterLevelFunctionId = id;
	}

	public void ClearPreEnterLevelFunctionId()
	{
		_preEnterLevelFunctionId = -1;
	}

	public SList<GameLevelOperationData> GetOperationDatas()
	{
		return operationList;
	}

	/// <summary>
	/// The cast makes hme the game-specific player; a Player of any other type throws
	/// InvalidCastException here.
	/// </summary>
	public override void setMe(Player player)
	{
		base.setMe(player);
		hme = (HPlayer) player;
	}

	/// <summary>
	/// Casts the generic data to HRolePartData so the rest of the class can use the typed fields.
	/// </summary>
	public override void setData(BaseData data)
	{
		base.setData(data);
		_d = (HRolePartData) data;
	}

	public bool[] getTargetState()
	{
		return targetState;
	}

	/// <summary>
	/// Both rank events route to OnRankRefresh, which expects an int array whose first element is
	/// the function id whose rank changed.
	/// </summary>
	public override void construct()
	{
		base.construct();
		hme.addListener((int) GameEvent.RankNewTaskRefreshData, OnRankRefresh);
		hme.addListener((int) GameEvent.RankInitData, OnRankRefresh);
	}

	protected override void beforeMakeData()
	{
		base.beforeMakeData();
	}

	public override void init()
	{
		base.init();
	}

	public override void dispose()
	{
		base.dispose();
	}

	/// <summary>
	/// Sets up the starting state for a player created on this client.
	/// </summary>
	public override void onNewCreate()
	{
		base.onNewCreate();
		// A new player starts at the first level.
		_d.levelLevel = 1;
		// and owns and wears the skins its vocation's initCreate row names, as the server creates it.
		var init = GInitCreateConfig.getG(vocation);
		if (init != null)
		{
			foreach (var skin in init.roleSkins)
			{
				if (_d.roleSkinListMap[skin.key] == null)
				{
					_d.roleSkinListMap[skin.key] = new IntObjectMap<RoleSkinData>();
				}
				var roleSkinData = new RoleSkinData();
				roleSkinData.id = skin.value;
				roleSkinData.useEndTime = -1;
				_d.roleSkinListMap[skin.key].put(skin.value, roleSkinData);
				_d.selectRoleSkinMap[skin.key] = skin.value;
			}
		}
		// Push topic 0 is subscribed by default when its config row exists.
		var topic0 = PushTopicTypeConfig.get(0);
		if (topic0 != null)
		{
			_d.pushTopics.add(topic0.id);
		}
	}

	public override void afterReadData()
	{
		base.afterReadData();
	}

	/// <summary>
	/// Runs after saved data is loaded. It caches gold, rebuilds the skin cache and clamps the bet
	/// before the restore checks. The restore checks sit in a try block, so an exception there is
	/// logged and the visitor flag, the daily rate check and the experience skins still run.
	/// </summary>
	public override void afterReadDataSecond()
	{
		base.afterReadDataSecond();

		//玩家进度依赖这个记录，所以这里需要记录
		PlayerPrefs.SetInt(ConstData.MainLevel, _d.levelLevel);

		_cachedGold = getCurrency(CurrencyType.Gold);
		KiteFlyActivityManager.Instance.RefreshActivityStatus();
		checkSkinRed();
		checkBet();

		#region Klondike
		try
		{
			HGameC.cardRestore.CheckNeedCardRestore();
			checkLevelState();
			Singleton<Klondike.KlondikeRestoreControl>.Instance.CheckNeedRestore();
		}
		catch (Exception e)
		{
			Debug.LogError(e);
		}

		#endregion

		if ("visitor".Equals(_d.platform))
		{
			PeltaLor.utils.DeviceUtils.saveData(TriPeaks.Global.ConstData.HaveVisitor, "1");
		}

		checkDailyRateActive();
		activityIds = new List<string>();
		activityDeltaNum = new IntIntMap();
		hme.hrole.AddExperienceRoleSkinId();
	}

	/// <summary>
	/// Restores and clamps the bet. A nonzero mainEnterRate from this session wins and is written
	/// back to _d.enterRate; otherwise it is loaded from _d. For example, a stored 3 on a level
	/// between enterRate2Open and enterRate3Open becomes 1, and a stored 4 on a later level becomes
	/// 3. Any other value outside 1 to 3, including 0, becomes 1.
	/// </summary>
	private void checkBet()
	{
		if (0 != mainEnterRate)
		{
			_d.enterRate = mainEnterRate;
			return;
		}

		mainEnterRate = _d.enterRate;
		var curLevelLevel = getCurRealLevelLevel2();
		var mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), curLevelLevel);
		if (mapLevelConfig == null)
		{
			Ctrl.errorLog("checkBet:" + curLevelLevel);
			return;
		}

		// NewTower gets its own rate copy before the clamp below, with a stored 0 or negative
		// value mapped to 1.
		if (mapLevelConfig.useType == (int) GameType.NewTower)
		{
			if (mainEnterRate <= 0)
			{
				hme.newTower.towerEnterRate = 1;
			}
			else
			{
				hme.newTower.towerEnterRate = mainEnterRate;
			}
		}

		if (mapLevelConfig.level < GGlobal.enterRate2Open)
		{
			mainEnterRate = 1;
		}
		else if (mapLevelConfig.level < GGlobal.enterRate3Open)
		{
			if (mainEnterRate >= 3)
			{
				mainEnterRate = 1;
			}
		}

		var maxRate = 3;

		//必须介于 1-3倍之间
		if (mainEnterRate < 1 || mainEnterRate > maxRate)
		{
			if (mainEnterRate == 4)
			{
				mainEnterRate = 3;
			}
			else
			{
				mainEnterRate = 1;
			}
		}
	}

	/// <summary>
	/// Re-clamps the bet against the current level and the four-times buff. With the buff, anything
	/// outside 1 to 4, such as 0, becomes 4. Without it, a 4 drops to 3 and any other out-of-range
	/// value becomes 1.
	/// </summary>
	public void CheckResetBet()
	{
		var curLevelLevel = getCurRealLevelLevel2();
		var mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), curLevelLevel);
		if (mapLevelConfig == null)
		{
			Ctrl.errorLog("checkBet:" + curLevelLevel);
			return;
		}

		if (mapLevelConfig.level < GGlobal.enterRate2Open)
		{
			mainEnterRate = 1;
		}
		else if (mapLevelConfig.level < GGlobal.enterRate3Open)
		{
			if (mainEnterRate >= 3)
			{
				mainEnterRate = 1;
			}
		}

		if (hme.buffActivity.GetBuffLastTimeByType((int) BuffId.FourMultipleLvUp) > 0)
		{
			if (mainEnterRate < 1 || mainEnterRate > 4)
			{
				mainEnterRate = 4;
			}
		}
		else
		{
			if (mainEnterRate < 1 || mainEnterRate > 3)
			{
				if (mainEnterRate == 4)
				{
					mainEnterRate = 3;
				}
				else
				{
					mainEnterRate = 1;
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds skinCache from the saved "type,id_" string. Split on '_' leaves an empty piece
	/// after the last pair, and pieces of two characters or fewer are skipped. A part that fails to
	/// parse becomes 0.
	/// </summary>
	private void checkSkinRed()
	{
		var skinCacheStr = HGameC.playerSave.getString(TriPeaks.Global.ConstData.SKIN_CACHE);
		if (!string.Empty.Equals(skinCacheStr))
		{
			var cacheArr = skinCacheStr.Split('_');
			skinCache = new IntObjectMap<IntList>();
			for (var i = 0; i < cacheArr.Length; i++)
			{
				if (cacheArr[i].Length > 2)
				{
					var oneCacheArr = cacheArr[i].Split(',');
					int.TryParse(oneCacheArr[0], out var type);
					int.TryParse(oneCacheArr[1], out var skinId);
					if (skinCache.contains(type))
					{
						skinCache[type].add(skinId);
					}
					else
					{
						var idList = new IntList();
						idList.add(skinId);
						skinCache.put(type, idList);
					}
				}
			}
		}
	}

	/// <summary>
	/// Detects a level that was left without being settled: the saved start flag is set, the
	/// current scene is not scene 3, and a start time is recorded. The flag is cleared first so the
	/// check cannot fire twice. _inLevel is raised so that SendLevelFinishRequest accepts the fail
	/// or pass result sent below.
	/// </summary>
	private void checkLevelState()
	{
		if (HGameC.playerSave.getBool("game_start_state")
		    && !HGameC.scene.isSceneID(3) && HGameC.playerSave.getStringLong("game_start_time") != -1)
		{
			hme.log(2, "局内没有任何操作清除游戏进程直接算关卡失败，且消耗预设道具");
			_inLevel = true;
			levelReconnect = true;
			HGameC.playerSave.setBool("game_start_state", false);
			var curLevelLevel = getCurRealLevelLevel2();
			var mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), curLevelLevel);
			// ConstellChallenge keeps progress per stage: any reached stage is completed, a stage
			// above 2 is settled as a pass, and stage 0 counts as a failure.
			if (mapLevelConfig.useType == (int) GameType.ConstellChallenge)
			{
				var stage = HGameC.playerSave.getStringNum("daily_challenge_stage");
				if (stage > 0)
				{
					hme.constellChallenge.completeStage(mapLevelConfig.level, stage);
					if (stage > 2)
					{
						SendLevelFinishRequest(true, false, 0, 0);
					}
				}
				else
				{
					SendFailLevel();
				}
			}
			else if (HGameC.cardRestore.IsRestored)
			{
				_inLevel = false;
			}
			else
			{
				if (mapLevelConfig.useType == (int) GameType.Nightmare)
				{
					PeltaLorLog.Instance.logNightmareFinishFail(mapLevelConfig.level);
				}

				if (mapLevelConfig.useType == (int) GameType.NightmareSheep)
				{
					PeltaLorLog.Instance.logNightmareSheepEnd(0);
				}

				if (mapLevelConfig.useType == (int) GameType.NightmareChoose)
				{
					PeltaLorLog.Instance.logNightmareChooseEnd(0);
				}

				if (mapLevelConfig.useType == (int) GameType.NightmareNormalVideo)
				{
					PeltaLorLog.Instance.logNightmareNormalVideoEnd(0);
				}

				if (mapLevelConfig.useType == (int) GameType.NightmarePlane)
				{
					PeltaLorLog.Instance.logNightmareFinishFail(mapLevelConfig.level);
				}

				SendFailLevel();
			}

			// Consumes the items saved in the use_pre_prop_ slots, since the interrupted level had
			// already claimed them.
			if (!HGameC.cardRestore.IsRestored)
			{
				usePrePropOffline();
			}
		}
	}

	/// <summary>
	/// A value of -1, set by DailyRefresh, asks for a recount. Below dailyRateAddOpen the count
	/// stays 0; above dailyRateAddDivisionLv it is dailyRateBigLvNum; otherwise it scales with the
	/// level. For example, with a division level of 100 and a coefficient of 5, level 40 gives
	/// ceil(0.4 * 5) = 2. The new count is queued as offline work.
	/// </summary>
	private void checkDailyRateActive()
	{
		if (_d.dailyRateActiveCount == -1)
		{
			_d.dailyRateActiveCount = 0;
			var curActualMainLevel = HGameC.player.hrole.getNormalLeveLevel();
			if (curActualMainLevel >= GGlobal.dailyRateAddOpen)
			{
				if (curActualMainLevel > GGlobal.dailyRateAddDivisionLv)
				{
					_d.dailyRateActiveCount = GGlobal.dailyRateBigLvNum;
				}
				else
				{
					_d.dailyRateActiveCount = Mathf.CeilToInt(
						(float) curActualMainLevel / (float) GGlobal.dailyRateAddDivisionLv *
						GGlobal.dailyRateSmallLvCoefficient);
				}

				hme.log(1, "============ 每日首次登陆重新计算 当前主线关卡进度:" + curActualMainLevel + " ============");
			}

			var changeCWData = new DailyRateChangeCWData();
			changeCWData.dailyRateActiveCount = _d.dailyRateActiveCount;
			GameC.offline.addOfflineWork(changeCWData);
		}

		hme.log(1, "============ 每日算法 剩余生效关卡数:" + _d.dailyRateActiveCount + " ============");
	}

	/// <summary>
	/// Settles the current level as a failure. It clears the game-over stats, computes the
	/// consolation gold with GetLevelFailedCoin and sends it with spareNum -1. When the level
	/// config is missing it returns before anything is sent.
	/// </summary>
	public void SendFailLevel()
	{
		gameOverSiyecaoCount = 0;
		gameOverHaveGoldBuff = false;
		gameOverGetCoin = 0;
		var curRealLevelLevel = getCurRealLevelLevel2();
		var mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), curRealLevelLevel);
		if (mapLevelConfig == null)
		{
			return;
		}

		int failedCoin = hme.hrole.GetLevelFailedCoin(getCurLevelLevel2());
		SendLevelFinishRequest(false, false, failedCoin, -1);
		HGameC.card.treasureFirstPass = false;
		failPlayerLocalData(mapLevelConfig);
		if (HGameC.card.GetGameInnerBase().GetMoreCardTool() != null)
		{
			HGameC.card.GetGameInnerBase().GetMoreCardTool()
				.addFiveActionLog(HGameInnerBottomUILogic.AddFiveActionType.Quit, false);
		}
	}

	/// <summary>
	/// Updates the playerSave counters that later drive level generation and gift packs. Both fail
	/// counters always go up by 1 and the success streak always resets. The gold-card counter
	/// resets only when gold cards were generated and the config's second random rate is not
	/// negative. The extra-card counter resets only when extra cards were generated.
	/// </summary>
	private void failPlayerLocalData(GMapLevelConfig levelConfig)
	{
		HGameC.playerSave.addStringValue(ConstData.LEVEL_FAIL_TIMES, 1);
		HGameC.playerSave.addStringValue(ConstData.TODAY_LEVEL_FAIL_TIMES, 1);
		if (HGameC.playerSave.getBool(ConstData.LEVEL_GEN_GOLD))
		{
			if (levelConfig.goldCardRandomRate.Length > 1 && levelConfig.goldCardRandomRate[1] < 0)
			{
				HGameC.playerSave.addStringValue(ConstData.GOLD_LEVEL_FAIL_TIMES, 1);
			}
			else
			{
				HGameC.playerSave.setString(ConstData.GOLD_LEVEL_FAIL_TIMES, "0");
			}
		}
		else
		{
			HGameC.playerSave.addStringValue(ConstData.GOLD_LEVEL_FAIL_TIMES, 1);
		}

		if (HGameC.playerSave.getBool(ConstData.LEVEL_GEN_EXTRA_CARD))
		{
			HGameC.playerSave.setString(ConstData.EXTRA_CARD_FAIL_TIMES, "0");
		}
		else
		{
			HGameC.playerSave.addStringValue(ConstData.EXTRA_CARD_FAIL_TIMES, 1);
		}

		HGameC.playerSave.setString(ConstData.CUMULATIVE_LEVEL_SUC_TIMES, "0");
	}

	public override void onFunctionOpen(int id)
	{
		base.onFunctionOpen(id);
	}

	public override void onFunctionClose(int id)
	{
		base.onFunctionClose(id);
	}

	/// <summary>
	/// Runs after any currency is added. It always logs and, for gold and type 10, keeps the cached
	/// balance and clover analytics properties current. The two product ways return early, so those
	/// grants skip building prosperity, quests and the activity hooks below.
	/// </summary>
	protected override void onAddCurrency(int type, long value, int way)
	{
		var allCurrency = getCurrency(type);
		hme.log(8, "获得货币,类型", type, "值", value, "剩余", allCurrency, way);

		// Running totals are kept only when the client is not driving the logic and the currency
		// config asks for a record.
		if (!CommonSetting.isClientDriveLogic &&
		    CurrencyConfig.get(type).needAddRecord)
		{
			_d.totalAddCurrencies[type] += value;
		}

		if (type == (int) CurrencyType.Gold)
		{
			_cachedGold += value;
			HGameC.playerUtil.ThinkDataUpdateProperty("remain_gold_num");
			hme.hsystem.UpdateActiveTime();
			HGameC.playerUtil.GetGold(value, allCurrency, way);
		}
		else if (type == 10)
		{
			HGameC.playerUtil.ThinkDataUpdateProperty("remain_clover_num");
			if (GGlobal.thinkDataHistoryEvent)
			{
				SdkMnager.thinkData.UserSet("history_clover_get", HGameC.playerUtil.GetHistoryCloverGet());
			}

			HGameC.playerUtil.GetClover(value, allCurrency, way);
		}

		if (way == 330)
		{
			hme.hrole.delayRefreshCoin.reStart();
		}

		if (way == AddFiveActionType.ProductGetBox)
		{
			return;
		}

		if (way == AddFiveActionType.ProductGetSlot)
		{
			return;
		}

		hme.building.OnAddProsperityCurrency(type, value);

		me.quest.taskEvent((int) TaskType.GetCurrency, type, (int) value);
		if (type == (int) CurrencyType.Star)
		{
			//star
			hme.luckSpin.levelResult(value);
		}

		if (type == 23)
		{
			//繁荣度
			hme.decorate.onProsperityChange();
		}

		hme.olympic.onAddCurrency(type, value, way);
		hme.pk.onAddCurrency(type, value, way);
		hme.fishing.onAddCurrency(type, value, way);
		hme.monopolyNew.onAddCurrency(type, value, way);
		hme.debrisExchangeShop.onAddToken(type, value, way);
	}

	/// <summary>
	/// Runs after any currency is spent. The gold cache is floored at 0, so an out-of-order cost
	/// cannot leave a negative cached balance.
	/// </summary>
	protected override void onCostCurrency(int type, long value, int way)
	{
		var allCurrency = getCurrency(type);
		hme.log(8, "消耗货币,类型", type, "值", value, "剩余", allCurrency, way);
		//所有货币消耗
		if (type == (int) CurrencyType.Gold)
		{
			_cachedGold -= value;
			if (_cachedGold < 0)
			{
				_cachedGold = 0;
			}

			HGameC.playerUtil.ThinkDataUpdateProperty("remain_gold_num");
			hme.hsystem.UpdateActiveTime();
			HGameC.playerUtil.UseGold(value, allCurrency, way);
		}
		else if (type == 10)
		{
			HGameC.playerUtil.ThinkDataUpdateProperty("remain_clover_num");
			HGameC.playerUtil.ThinkDataUpdateProperty("history_clover_use");
			HGameC.playerUtil.UseClover(value, allCurrency, way);
		}

		// a player made on this client starts with empty counters, grown per currency like the currencies themselves
		if (_d.costCurrenciesTimes.Length <= type)
		{
			Array.Resize(ref _d.costCurrenciesTimes, type + 1);
		}

		if (_d.todayCostCurrencies.Length <= type)
		{
			Array.Resize(ref _d.todayCostCurrencies, type + 1);
		}

		// costCurrenciesTimes counts spend calls and todayCostCurrencies sums amounts;
		// DailyRefresh clears only the daily sums. The amount is cast to int for the quest event.
		_d.costCurrenciesTimes[type]++;
		_d.todayCostCurrencies[type] += value;
		me.quest.taskEvent((int) TaskType.CostCurrency, type, _d.costCurrenciesTimes[type]);
		me.quest.taskEvent((int) TaskType.CostCurrencyNum, type, (int) value);
	}

	/// <summary>
	/// Fills the public profile with the selected frame and avatar skins and the stored main-line
	/// level; floor is always 1.
	/// </summary>
	public override void makeRoleShowData(RoleShowData data)
	{
		base.makeRoleShowData(data);

		var data2 = (HRoleShowData) data;

		data2.floor = 1;

		data2.frameID = _d.selectRoleSkinMap[GRoleSkinType.Frame];
		data2.levelLevel = _d.levelLevel;
		data2.portraitID = _d.selectRoleSkinMap[GRoleSkinType.Avatar];
		data2.platformAvatar = _d.platformAvatar;
	}

	/// <summary>
	/// Remembers the pair, so that onUnlockSkin, run once the server confirms, also sends a select
	/// request for the new skin.
	/// </summary>
	public void UnlockSkinAndChange(int type, int skinId)
	{
		unlockType = type;
		unlockSkinId = skinId;
		UnLockRoleSkinRequest.create(type, skinId).send();
	}

	/// <summary>
	/// An experience skin only overrides the display and leaves the saved selection alone. A real
	/// change drops any experience override for that type and updates the saved selection. Types 1
	/// to 4 map to profile event names; any other type logs under an empty event id.
	/// </summary>
	public void onChangeSkin(int type, int skinId, bool experienceSkin = false)
	{
		if (experienceSkin)
		{
			_experienceRoleSkinMap[type] = skinId;
			hme.dispatch((int) GameEvent.TempRoleSkinSingleChange, type);
		}
		else
		{
			_experienceRoleSkinMap.remove(type);
			_d.selectRoleSkinMap[type] = skinId;
			hme.dispatch((int) GameEvent.RoleSkinSingleChange, type);
		}

		var eventId = "";
		switch (type)
		{
			case 3:
				eventId = "profile_cardfront";
				break;
			case 4:
				eventId = "profile_cardback";
				break;
			case 1:
				eventId = "profile_portrait";
				break;
			case 2:
				eventId = "profile_frame";
				break;
		}

		EventTracker.Instance().Add("Id", skinId + "").LogEvent(eventId);
	}

	/// <summary>
	/// Records a skin the server unlocked and refreshes the matching red point. In the hall, or for
	/// unlock condition 1, the award popup shows now and waits for an open item popup to close
	/// first. Otherwise it is queued in roleSkinList for CheckUnlockSkin, except for conditions 10
	/// and 11.
	/// </summary>
	public void onUnlockSkin(int type, RoleSkinData roleSkinData)
	{
		_unlockCache.add(((long) type << 32) | roleSkinData.id);
		if (_d.roleSkinListMap[type] == null)
		{
			_d.roleSkinListMap[type] = new IntObjectMap<RoleSkinData>();
		}

		_d.roleSkinListMap[type].put(roleSkinData.id, roleSkinData);
		SaveCacheSkin(type, roleSkinData.id);
		if (type == (int) GRoleSkinType.Avatar || type == (int) GRoleSkinType.Frame)
		{
			GameC.redPoint.refreshOne((int) GameReddot.ProfileAvatarFrame);
		}
		else
		{
			GameC.redPoint.refreshOne((int) GameReddot.ProfileCard);
		}
		var config = GRoleSkinConfig.getG(type, roleSkinData.id);
		if (HGameC.scene.isSceneID(SceneId.Hall) || config.unlockCondition[0] == 1)
		{
			if (HGameUI.awesomeItem.isShow)
			{
				HGameUI.awesomeItem.setHideOverCall(() =>
				{
					HGameUI.awesomeSkin.show(type, roleSkinData.id);
					HGameUI.awesomeSkin.setHideOverCall(() =>
					{
						if (HGameUI.gameInner.isShow)
						{
							HGameUI.gameInner.AddDynamicGold(null);
						}
					});
				});
			}
			else
			{
				HGameUI.awesomeSkin.show(type, roleSkinData.id);
				HGameUI.awesomeSkin.setHideOverCall(() =>
				{
					if (HGameUI.gameInner.isShow)
					{
						HGameUI.gameInner.AddDynamicGold(null);
					}
				});
			}
		}
		else if (config.unlockCondition[0] != 10 && config.unlockCondition[0] != 11) //Vip头像众筹上线后，解锁弹窗太多了，自动解锁的皮肤先静默解锁
		{
			roleSkinList.add(config);
		}

		// Only an unlock started by UnlockSkinAndChange reaches here with both fields set; the new
		// skin is selected and the pending pair is cleared.
		if (unlockType != -1 && unlockSkinId != -1)
		{
			SelectRoleSkinRequest.create(type, roleSkinData.id).send();
			unlockType = -1;
			unlockSkinId = -1;
		}
	}

	/// <summary>
	/// Rebuilds the same type and id key as onUnlockSkin.
	/// </summary>
	public bool hasUnlockCache(int type, int id)
	{
		var key = ((long) type << 32) | id;
		return _unlockCache.contains(key);
	}

	public void clearUnlockCache()
	{
		_unlockCache.clear();
	}

	/// <summary>
	/// Adds the pair to both skinCache and the saved string. Duplicates are not filtered, so saving
	/// the same pair twice stores it twice.
	/// </summary>
	public void SaveCacheSkin(int type, int skinId)
	{
		if (skinCache == null)
		{
			skinCache = new IntObjectMap<IntList>();
		}

		if (skinCache.contains(type))
		{
			skinCache[type].add(skinId);
		}
		else
		{
			var idList = new IntList();
			idList.add(skinId);
			skinCache.put(type, idList);
		}

		var str = HGameC.playerSave.getString(TriPeaks.Global.ConstData.SKIN_CACHE);
		str = str + type + "," + skinId + "_";
		HGameC.playerSave.setString(TriPeaks.Global.ConstData.SKIN_CACHE, str);
	}

	/// <summary>
	/// Removes the first occurrence of the id, then rewrites the whole saved string from the map in
	/// its iteration order. Nothing is written when the pair is absent.
	/// </summary>
	public void RemoveCacheSkin(int type, int skinId)
	{
		if (this.skinCache != null)
		{
			if (this.skinCache.contains(type))
			{
				var idx = this.skinCache[type].indexOf(skinId);
				if (idx != -1)
				{
					skinCache[type].remove(idx);
					var skinCacheSave = new StringBuilder();
					this.skinCache.forEach((k, v) =>
					{
						for (int i = 0; i < v.length(); i++)
						{
							skinCacheSave.Append(k + "," + v[i] + "_");
						}
					});
					HGameC.playerSave.setString(TriPeaks.Global.ConstData.SKIN_CACHE, skinCacheSave.ToString());
				}
			}
		}
	}

	public bool CacheSkinContains(int type, int skinId)
	{
		return skinCache != null && skinCache.contains(type) && skinCache[type].contains(skinId);
	}

	public void onChangeName(string InName, int changeTimes)
	{
		_d.changeNameTimes = changeTimes;
		base.onChangeName(InName);
	}

	public void onRefreshLevelLastWinTimes(int lastTimes)
	{
		_d.nowLastWinTimes = lastTimes;
	}

	/// <summary>
	/// Applies a level sent by the server. Each step up runs levelLevelUp once: going from 10 to 12
	/// runs it twice and fires its events twice. The final assignment also covers a drop. Above
	/// levelLevelMax, a drop of two levels lowers loopLevelIndex by 2, not below 0. Any pre-entry
	/// is cleared afterwards.
	/// </summary>
	public void onLevelLevelUp(int level)
	{
		//5.20 需要进行多次等级提升事件的派发
		var oldLevel = _d.levelLevel;
		for (var i = _d.levelLevel; i < level; i++)
		{
			if (_d.levelLevel == GGlobal.levelLevelMax)
			{
				_d.loopLevelIndex = 0;
			}

			if (_d.levelLevel > GGlobal.levelLevelMax)
			{
				_d.loopLevelIndex++;
			}

			levelLevelUp();
		}

		_d.levelLevel = level;
		if (level <= oldLevel)
		{
			if (level == GGlobal.levelLevelMax)
			{
				_d.loopLevelIndex = 0;
			}
			else if (level > GGlobal.levelLevelMax)
			{
				var reduceLevel = oldLevel - level;
				var subIndex = _d.loopLevelIndex - reduceLevel;
				if (subIndex < 0)
				{
					subIndex = 0;
				}

				_d.loopLevelIndex = subIndex;
			}
		}

		_preCurEnterLevelLevel = -1;
		_d.curEnterLevelLevel = -1;
		hme.dispatch((int) GameEvent.LevelLevelChangeFromServer, level);
	}

	/// <summary>
	/// Called when a level ends, before SendLevelFinishRequest. Operation list, target state and
	/// the almost-win flags are always replaced.
	/// </summary>
	public void UpdateLevelData(SList<GameLevelOperationData> InOperationList, bool[] InTargetState,
		SList<ItemData> rewardList = null, bool InIsSucAlmostWork = false, bool InIsFailAlmostWork = false)
	{
		operationList = InOperationList;
		targetState = InTargetState;
		// A call without a reward list keeps the rewards that OutAddReward gathered in the level.
		_rewardList = rewardList ?? _rewardList;
		isSucAlmostWork = InIsSucAlmostWork;
		isFailAlmostWork = InIsFailAlmostWork;
	}

	/// <summary>
	/// Any level other than the cached one counts as a first pass; for the cached level the flag
	/// saved at entry or at finish is returned.
	/// </summary>
	public bool IsFirstPass(int level)
	{
		if (_cacheEnterLevelLevel != level)
		{
			return true;
		}

		return _cacheFirstPass;
	}

	/// <summary>
	/// Settles the current level once. The first-pass flag is cached before levelResult can change
	/// it. A second call, or a call with no level open, only logs. The result is queued as offline
	/// work only when levelResult applied it locally; afterwards the per-level state is cleared.
	/// </summary>
	public void SendLevelFinishRequest(bool pass, bool forceExit, long extraCoin, int spareNum)
	{
		_cacheFirstPass = getHPartData().isFirstPass;
		_cacheEnterLevelLevel = hme.hrole.getCurLevelLevel2();

		gameOverSiyecaoCount = 0;
		gameOverHaveGoldBuff = false;
		gameOverGetCoin = 0;
		if (_inLevel == false)
		{
			me.warnLog("不在关卡中");
			return;
		}

		_inLevel = false;

		if (operationList == null)
		{
			operationList = new SList<GameLevelOperationData>();
		}

		var curLevel = getCurLevelLevel2();
		// levelResult returns false for a missing config, a level that does not match progress, or
		// an unknown game type; in those cases nothing is queued and game_start_state stays set.
		var singleClientOffline = levelResult(pass, forceExit, operationList, extraCoin, _rewardList);
		if (singleClientOffline)
		{
			var levelResultCwData = new LevelResultCWData();
			levelResultCwData.level = curLevel;
			levelResultCwData.pass = pass;
			levelResultCwData.forceExit = forceExit;
			levelResultCwData.operationList = operationList;
			levelResultCwData.extraCoin = extraCoin;
			levelResultCwData.rewardList = _rewardList;
			levelResultCwData.rewardStreakClover = rewardStreakClover;
			LevelResultAdditionalData levelResultAdditionalData = new LevelResultAdditionalData();
			levelResultAdditionalData.spareCardNum = spareNum;
			levelResultCwData.levelResultAdditional = levelResultAdditionalData;

			if (levelResultCwData.rewardList == null)
			{
				levelResultCwData.rewardList = new SList<ItemData>();
			}

			GameC.offline.addOfflineWork(levelResultCwData);
			HGameC.playerSave.setBool("game_start_state", false);
			GameC.redPoint.refreshOne((int) GameReddot.BP);
			GameC.redPoint.refreshOne((int) GameReddot.BPNew);
			GameC.redPoint.refreshOne((int) GameReddot.BPPro);
			hme.newPveCommitProps.LevelResultCommitProp();
		}

		var curRealLevelLevel = getRealMapLevelLevel(curLevel);
		var mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), curRealLevelLevel);
		// A non-nightmare failure logs the game-over event, while wins and nightmare levels add to
		// the fly-pig trigger rate.
		if (!pass && mapLevelConfig.useType != (int) GameType.Nightmare)
		{
			logGameOver(false, curLevel);
		}
		else
		{
			Singleton<FlyPigController>.Instance.addTriggerRate();
		}

		HGameC.playerSave.setString(ConstData.SPECIAL_SIGN_TIME, "");

		_rewardList = null;

		isSucAlmostWork = false;
		isFailAlmostWork = false;
		_d.curEnterLevelLevel = -1;

		hme.hscene.setGuideModel(false);
	}

	public void logGameOver(bool pass, int Inlevel, bool triggerFlyPig = false, bool buyPigSuccess = false)
	{
		PeltaLorLog.Instance.GpLogGameOver(pass, Inlevel, gameOverSiyecaoCount,
			gameOverHaveGoldBuff, gameOverGetCoin, triggerFlyPig, buyPigSuccess);
	}


	/// <summary>
	/// Maps the current level's game type to the id logged as ActivityType in game_begin. NewTower
	/// asks its part for the active activity, and other types or a missing config give -1.
	/// </summary>
	public int getCurActivityType()
	{
		var curLevelLevel = getCurRealLevelLevel2();
		var mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), curLevelLevel);
		if (mapLevelConfig == null)
		{
			return -1;
		}

		switch (mapLevelConfig.useType)
		{
			case (int) GameType.Cake:
				return 11;
			case (int) GameType.DailyChallenge:
				return 12;
			case (int) GameType.GuideBaldLevel:
				return 100;
			case (int) GameType.DiceStore:
				return 200;
			case (int) GameType.Vip:
				return 201;
			case (int) GameType.NewTower:
				return hme.newTower.getActiveActivityID();
			case (int) GameType.ConstellChallenge:
				return 438;
			case (int) GameType.Nightmare:
				return 663;
			case (int) GameType.BoardGame:
				return 473;
		}

		return -1;
	}


	/// <summary>
	/// Resolution order: a pre-entry level, then the stored entered level unless it is -1 or 0,
	/// then the next playable main-line level.
	/// </summary>
	public int getCurLevelLevel2()
	{
		if (_preCurEnterLevelLevel != -1)
		{
			return _preCurEnterLevelLevel;
		}

		if (_d.curEnterLevelLevel == -1 || _d.curEnterLevelLevel == 0)
		{
			return getNormalLeveLevel();
		}

		return _d.curEnterLevelLevel;
	}

	/// <summary>
	/// Free pre-level items granted for the next level as item id and count pairs; cleared by
	/// clearFreeProp and by GetPropList when it clears the cache.
	/// </summary>
	private DIntData[] m_freeProp = null;
	public void SetFreeProp(DIntData[] freeItems)
	{
		m_freeProp = freeItems;
	}
	public void clearFreeProp()
	{
		m_freeProp = null;
	}

	/// <summary>
	/// Collects the item ids of one display type: free items first, then chosen items that are not
	/// already listed and are not held by the kite activity. After an add, i is stepped back. With
	/// clearCache the removal shifts the next item into index i; without it the same index is read
	/// again and skipped as already listed.
	/// </summary>
	public SList<int> GetPropList(int type, bool clearCache)
	{
		var result = new SList<int>(0);
		if (m_freeProp != null)
		{
			for (var i = 0; i < m_freeProp.Length; i++)
			{
				var itemConfig = GItemConfig.getG(m_freeProp[i].key);
				if (itemConfig != null && itemConfig.prePropShowType == type)
				{
					result.add(m_freeProp[i].key);
				}
			}
		}
		if (preItemCache != null)
		{
			for (var i = 0; i < preItemCache.Count; i++)
			{
				var itemConfig = GItemConfig.getG(preItemCache[i]);
				if (itemConfig != null && itemConfig.prePropShowType == type && !result.Contains(preItemCache[i]) && KiteFlyActivityManager.Instance.IsContainItem(preItemCache[i]) <= 0)
				{
					result.add(preItemCache[i]);
					if (clearCache)
					{
						preItemCache.remove(i);
					}

					i--;
				}
			}

			if (preItemCache.Count == 0)
			{
				preItemCache = null;
			}
		}
		if (clearCache)
		{
			clearFreeProp();
		}
		return result;
	}

	public HRolePartData getHPartData()
	{
		return _d;
	}

	/// <summary>
	/// Opens the award popup for every skin put off by onUnlockSkin, then forgets them.
	/// </summary>
	public void CheckUnlockSkin()
	{
		if (roleSkinList.length() == 0)
		{
			return;
		}

		for (var i = 0; i < roleSkinList.length(); i++)
		{
			HGameUI.awesomeSkin.Open(false, roleSkinList[i].type, roleSkinList[i].id);
		}

		roleSkinList.clear();
	}

	protected override BaseData createPartData()
	{
		return new HRolePartData();
	}

	/// <summary>
	/// Prepares per-level fields for a level restored after a restart. Unlike enterLevelInit, it
	/// takes the streak clover from the restore memento and the ticket count from playerSave, so
	/// the restored level reports what was really spent.
	/// </summary>
	private void restoreLevelInit()
	{
		rewardStreakRankPoints = 0;
		rewardSmashTicket = 0;
		rewardDotsBoxesTicket = 0;
		rewardStreakClover = HGameC.cardRestore.GetMemento.rewardStreakClover;
		EnterLevelUseCoin = 0;
		EnterLevelUseTicker = HGameC.playerSave.getStringNum("EnterLevelUseTicker");
		EnterLevelHasTicketBuff = false;
		_isTriggerStreakFeed = false;
		rewardStreakFeed = 0;
		HasAddCardNumPortal = Singleton<AddCardNumPortalActivityManager>.Instance.CheckHasAddNumPortal();
		AddCardNumPortalCardNum = Singleton<AddCardNumPortalActivityManager>.Instance.GetCurrentAddNum();
		AddCardConnectRopeFunctionId = Singleton<AddCardConnectNodeManager>.Instance.GetFunctionId();
		AddCardNumTriggerClickNum = 0;
		levelSuccessRandom = UnityEngine.Random.Range(GGlobal.levelSuccessMin, GGlobal.levelSuccessMax); //成功随机倍数
		var levelFailedRandom = UnityEngine.Random.Range(GGlobal.levelFailedMin, GGlobal.levelFailedMax); //失败随机倍率
		HGameC.playerSave.setString(ConstData.failSuccessRandom,
			levelFailedRandom.ToString()); //保存失败随机倍率，为了失败的时候再次拉起登录界面计算失败的奖励金币能和正常随机一样
	}

	/// <summary>
	/// Resets every per-level field before a fresh entry and saves the ticket count as 0, so a
	/// restart before payment does not report tickets.
	/// </summary>
	private void enterLevelInit()
	{
		gameOverSiyecaoCount = 0;
		gameOverHaveGoldBuff = false;
		gameOverGetCoin = 0;
		levelReconnect = false;
		rewardStreakRankPoints = 0;
		rewardSmashTicket = 0;
		rewardDotsBoxesTicket = 0;
		rewardStreakClover = 0;
		EnterLevelUseCoin = 0;
		EnterLevelUseTicker = 0;
		HGameC.playerSave.setStringNum("EnterLevelUseTicker", EnterLevelUseTicker);
		EnterLevelHasTicketBuff = false;
		_isTriggerStreakFeed = false;
		rewardStreakFeed = 0;
		HasAddCardNumPortal = Singleton<AddCardNumPortalActivityManager>.Instance.CheckHasAddNumPortal();
		AddCardNumPortalCardNum = Singleton<AddCardNumPortalActivityManager>.Instance.GetCurrentAddNum();
		AddCardConnectRopeFunctionId = Singleton<AddCardConnectNodeManager>.Instance.GetFunctionId();
		AddCardNumTriggerClickNum = 0;
		levelSuccessRandom = UnityEngine.Random.Range(GGlobal.levelSuccessMin, GGlobal.levelSuccessMax); //成功随机倍数
		var levelFailedRandom = UnityEngine.Random.Range(GGlobal.levelFailedMin, GGlobal.levelFailedMax); //失败随机倍率
		HGameC.playerSave.setString(ConstData.failSuccessRandom,
			levelFailedRandom.ToString()); //保存失败随机倍率，为了失败的时候再次拉起登录界面计算失败的奖励金币能和正常随机一样
		operationList = null;
	}

	/// <summary>
	/// The default of -1 clears the pre-entry, and getCurLevelLevel2 then falls back to the stored
	/// or main-line level.
	/// </summary>
	public void preEnterLevel(int levelLevel = -1)
	{
		_preCurEnterLevelLevel = levelLevel;

		if (levelLevel == 0)
		{
			Ctrl.errorLog("设置预进入关卡0");
		}
	}

	/// <summary>
	/// Entry point from the level UI. It checks that each chosen item not covered by a buff or a
	/// pre-purchase is held in enough copies (the bet when propUseBet, else 1). The four
	/// use_pre_prop_ slots are written before charging, and buff-covered slots are left empty so
	/// usePrePropOffline never consumes them.
	/// </summary>
	public void enterLevel(IntList selectItemList, int rate = 1)
	{
		var curLevelLevel = getCurRealLevelLevel2();
		var mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), curLevelLevel);
		if (mapLevelConfig == null)
		{
			me.warnLog("不存在的关卡ID", curLevelLevel);
			return;
		}

		if (HGameC.scene.isSceneID(3))
		{
			HGameUI.gameInner.backtWallParent();
		}

		var buffItem = new IntSet();
		var items = mapLevelConfig.levelItems;
		for (var i = 0; i < items.Length; ++i)
		{
			var itemId = items[i];
			var levelConfig = GItemConfig.getG(itemId);
			// An item buff counts only once the player's level has reached the item's
			// limitGameLevel.
			if (getNormalLeveLevel() >= levelConfig.limitGameLevel)
			{
				if (hasItemBuff(itemId) || hme.winningCard.HasBuffByItemId(itemId))
				{
					buffItem.add(itemId);
				}
			}
		}

		if (selectItemList != null && selectItemList.length() > 0)
		{
			for (int i = 0; i < selectItemList.length(); ++i)
			{
				if (buffItem.contains(selectItemList[i]) ||
				    hme.store.hasBuyPreProp(selectItemList[i]))
				{
					continue;
				}

				var badNum = hme.hbag.getBagNumByItemId(selectItemList[i]);
				if (badNum < (GGlobal.propUseBet ? rate : 1))
				{
					me.warnLog("进入关卡时,选择的预制道具数量不足");
					// With a null config, reEnterLevel only logs the lackPreProp attempt and
					// leaves the scene as it is.
					reEnterLevel("lackPreProp", null, null);
					return;
				}
			}

			for (int i = 0; i < 4; i++)
			{
				if (selectItemList.length() > i)
				{
					if (buffItem.contains(selectItemList[i]))
					{
						HGameC.playerSave.setString("use_pre_prop_" + i, String.Empty);
					}
					else
					{
						HGameC.playerSave.setString("use_pre_prop_" + i, selectItemList[i].ToString());
					}
				}
				else
				{
					HGameC.playerSave.setString("use_pre_prop_" + i, String.Empty);
				}
			}
		}

		// On any refusal the challenge stage is reset and the player is shown the hall: the
		// loading cover is lifted, or the game returns from the level.
		if (!tryEnterLevel(getCurLevelLevel2(), selectItemList, rate))
		{
			HGameC.playerSave.setString("daily_challenge_stage", "0");
			Ctrl.print("进入关卡条件不满足，拉开帘子:" + getCurLevelLevel2());
			if (HGameUI.loadScene.isShow)
			{
				HGameUI.loadScene.hideLoad();
			}
			else
			{
				HGameC.scene.FromGameToHall(null, 7);
			}
		}
	}

	/// <summary>
	/// Re-enters a level after a restart without charging again: no cost switch, no entry queued as
	/// offline work, no pre-level items consumed. The config is looked up from the main-line level,
	/// not from the level argument.
	/// </summary>
	public void restoreEnterLevel(int level, IntList selectItemList, int enterRate = 1)
	{
		restoreLevelInit();
		preEnterLevel(level);
		var curActualMainLevelLevelId = hme.hrole.getNormalRealLevelLevel();
		var mapLevelConfig =
			GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), curActualMainLevelLevelId);
		if (mapLevelConfig == null)
		{
			me.warnLog("不存在的关卡ID", level, "realLevelId", curActualMainLevelLevelId);
			return;
		}

		if (!HGameC.player.hsystem.checkOnline(false) || mapLevelConfig.useType != (int) GameType.MainLevel)
		{
			HasAddCardNumPortal = false;
		}

		reEnterLevel("success", mapLevelConfig, selectItemList, enterRate);
		_d.curEnterLevelLevel = level;
		_d.enterRate = enterRate;
		me.quest.taskEvent((int) TaskType.GetDayAchievement, 1);
		if (HGameC.playerSave.getData() != null)
		{
			var mapLevelConfig1 = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), curActualMainLevelLevelId);
			HGameC.playerSave.setStringLong("game_start_time", GameC.player.getTimeMillis());
			if (mapLevelConfig1.useType != (int) GameType.StoreLevel)
			{
				HGameC.playerSave.setBool("game_start_state", true);
			}

			HGameC.playerSave.setString("daily_challenge_stage", "0");
		}
	}

	/// <summary>
	/// The order matters. enterLevelInit clears state, and preEnterLevel makes getCurLevelLevel2
	/// return this level. The charge runs next, and the entry is queued and the pre-level items
	/// consumed only after it succeeds. On false nothing has been queued.
	/// </summary>
	public bool tryEnterLevel(int level, IntList selectItemList, int enterRate = 1)
	{
		enterLevelInit();
		preEnterLevel(level);
		if (enterLevel(level, selectItemList, enterRate))
		{
			var enterLevelCWData = new EnterLevelCWData();
			enterLevelCWData.level = level;
			enterLevelCWData.selectItemList = selectItemList;
			enterLevelCWData.enterRate = enterRate;
			GameC.offline.addOfflineWork(enterLevelCWData);
			_d.enterRate = enterRate;
			me.quest.taskEvent((int) TaskType.GetDayAchievement, 1);
			if (HGameC.playerSave.getData() != null)
			{
				var curActualMainLevelLevel = getRealMapLevelLevel(level);
				var mapLevelConfig1 = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), curActualMainLevelLevel);
				HGameC.playerSave.setStringLong("game_start_time", GameC.player.getTimeMillis());
				// Store levels do not set game_start_state, so a restart during one is not settled
				// as a failure by checkLevelState.
				if (mapLevelConfig1.useType != (int) GameType.StoreLevel)
				{
					HGameC.playerSave.setBool("game_start_state", true);
				}

				HGameC.playerSave.setString("daily_challenge_stage", "0");
			}

			usePrePropOffline();
			return true;
		}

		return false;
	}

	/// <summary>
	/// Validates and pays for one level by game type, then calls reEnterLevel. Every early return
	/// leaves the player uncharged, since the cost is taken only after the balance check.
	/// </summary>
	private bool enterLevel(int level,
		IntList selectItemList, int enterRate = 1)
	{
		var curActualMainLevelLevelId = getRealMapLevelLevel(level);
		var mapLevelConfig =
			GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), curActualMainLevelLevelId);
		if (mapLevelConfig == null)
		{
			me.warnLog("不存在的关卡ID", level, "realLevelId", curActualMainLevelLevelId);
			return false;
		}

		// The add-card portal and rope bonuses apply only to online main-line levels.
		if (!HGameC.player.hsystem.checkOnline(false) || mapLevelConfig.useType != (int) GameType.MainLevel)
		{
			HasAddCardNumPortal = false;
			AddCardConnectRopeFunctionId = -1;
		}

		switch (mapLevelConfig.useType)
		{
			case (int) GameType.MainLevel:
			case (int) GameType.Adventure:
			{
				//1.检测关卡是否正确
				if (level != getNormalLeveLevel())
				{
					me.warnLog("进入关卡时,当前关卡不正确,", _d.levelLevel, level);
					reEnterLevel("levelWrong", mapLevelConfig, null);
					return false;
				}

				if (level > GGlobal.loopLevelMax)
				{
					me.warnLog("错误的关卡,超出最大关卡", me.role.uid, _d.levelLevel, level);
					reEnterLevel("levelOverMax", mapLevelConfig, null);
					return false;
				}

				var str = hme.hsystem.getKeepString("GuideEnterLevelFree");
				// The guide makes the matching level free, logged as a zero-gold spend.
				if (!string.IsNullOrEmpty(str) && int.Parse(str) == mapLevelConfig.level)
				{
					me.warnLog(string.Format("有引导，免费进关, {0}", mapLevelConfig.level));
					PeltaLorLog.Instance.GpLogGoldSpend("gold_buy_prop", 0, mapLevelConfig.level.ToString(),
						"MainLine");
				}
				else if (!hasBuffDiscount((int) DiscountType.Prop, true))
				{
					EnterLevelHasTicketBuff = false;
					//没有折扣buff
					var ticket = hme.hbag.getAllStuffNum(101);
					// With the single-ticket switch on, at most one ticket counts toward the bet.
					var costTicket = IsSingleTicketSwitch() ? 1 : ticket;
					if (ticket == 0)
					{
						//没有门票,直接消耗金币
						var propDiscount = getDiscount((int) DiscountType.Coin);
						var costCoin = mapLevelConfig.enterCostCoin;
						costCoin = (int) (costCoin * propDiscount);
						costCoin = costCoin * enterRate; //现在按照下注倍数计算消耗
						var levelDiscount = hme.buffActivity.GetDiscount(enterRate);
						costCoin = (int) (costCoin * levelDiscount);
						if (!me.role.hasCurrency((int) CurrencyType.Gold, costCoin))
						{
							me.warnLog("进入关卡时,金币不足", me.role.getCurrency(CurrencyType.Gold));
							reEnterLevel("lackCoin", mapLevelConfig, null);
							return false;
						}

						//关卡道具权益buff
						EnterLevelUseCoin = costCoin;
						me.role.costCurrency((int) CurrencyType.Gold, costCoin, AddFiveActionType.LevelGame);
						costBuffDiscount((int) DiscountType.Coin);
						PlayerUtil.ticketEnterLv = 1;
						PeltaLorLog.Instance.GpLogGoldSpend("gold_buy_prop", costCoin, mapLevelConfig.level.ToString(),
							"MainLine");
						AddDynamicGameCost(costCoin);
					}
					else
					{
						// Enough tickets cover the whole bet. Otherwise the missing units are paid
						// in gold at the discounted unit price without the level discount: one
						// ticket at bet 3 and 800 per unit costs the ticket plus 1600 gold.
						if (costTicket >= enterRate)
						{
							hme.hbag.removeTicket(enterRate);
							EnterLevelUseTicker = enterRate;
							PlayerUtil.ticketEnterLv = 2;
						}
						else
						{
							var needCoins = enterRate - costTicket;

							//继续消耗金币，如果能消耗成功，关卡里面就会打印相关日志
							var propDiscount = getDiscount((int) DiscountType.Coin);
							var costCoin = mapLevelConfig.enterCostCoin;
							costCoin = (int) (costCoin * propDiscount);
							costCoin = costCoin * needCoins; //现在按照下注倍数计算消耗
							if (!me.role.hasCurrency((int) CurrencyType.Gold, costCoin))
							{
								me.warnLog("进入关卡时,金币不足", me.role.getCurrency(CurrencyType.Gold));
								reEnterLevel("lackCoin", mapLevelConfig, null);
								return false;
							}

							EnterLevelUseTicker = costTicket;
							hme.hbag.removeTicket(costTicket);
							//关卡道具权益buff
							EnterLevelUseCoin = costCoin;
							me.role.costCurrency((int) CurrencyType.Gold, costCoin, AddFiveActionType.LevelGame);
							costBuffDiscount((int) DiscountType.Coin);
							PeltaLorLog.Instance.GpLogGoldSpend("gold_buy_prop", costCoin, mapLevelConfig.level.ToString(),
								"MainLine");
							PlayerUtil.ticketEnterLv = 4;
							AddDynamicGameCost(costCoin);
						}
					}
				}
				else
				{
					//有buff，不消耗道具，不消耗金币
					EnterLevelHasTicketBuff = true;
					PlayerUtil.ticketEnterLv = 5;
				}

				hme.treasureHunt2.enterLevel();

				if (mapLevelConfig.useType == (int) GameType.MainLevel)
				{
					// Only the latest 30 bets are kept, oldest removed first.
					if (_d.enterRateList.size() >= 30)
					{
						//一般只有30次，到30那么自动循环替换，保证永远是最新的30个数据
						_d.enterRateList.remove(0);
					}

					_d.enterRateList.add(enterRate);
					_d.enterLevelNum++;
					HGameC.playerUtil.ThinkDataUpdateProperty("last_multiple");
					HGameC.playerUtil.ThinkDataUpdateProperty("last_multiple_average_5");
					HGameC.playerUtil.ThinkDataUpdateProperty("last_multiple_average_10");
					HGameC.playerUtil.ThinkDataUpdateProperty("last_multiple_average_30");
					HGameC.playerUtil.ThinkDataUpdateProperty("history_enter_level");
				}
			}
				break;
			case (int) GameType.Nightmare:
			case (int) GameType.NightmareSheep:
			case (int) GameType.NightmareNormalVideo:
			case (int) GameType.NightmarePlane:
				// Nightmare entries depend only on a pending nightmare level; no cost is taken
				// here.
				if (!Singleton<CardConditionUtil>.Instance.hasNightmareLevel())
				{
					return false;
				}

				break;
			case (int) GameType.Cake:
				if (!hme.tower.enterLevel(level))
				{
					return false;
				}

				break;
			case (int) GameType.DailyChallenge:
				if (!hme.dailyChallenge.startDailyChallenge(level))
				{
					return false;
				}

				break;
			case (int) GameType.ConstellChallenge:
				if (!hme.constellChallenge.startDailyChallenge(level))
				{
					return false;
				}

				break;
			case (int) GameType.GuideBaldLevel:
			case (int) GameType.Vip:
			{
				// Guide and VIP levels ignore the bet: they take one ticket when any are held,
				// otherwise the discounted gold price once.
				if (!hasBuffDiscount((int) DiscountType.Prop, true))
				{
					EnterLevelHasTicketBuff = false;
					int ticket = hme.hbag.getAllStuffNum(101);
					if (ticket == 0)
					{
						//没有门票,直接消耗金币
						var propDiscount = getDiscount((int) DiscountType.Coin);
						var costCoin = mapLevelConfig.enterCostCoin;
						costCoin = (int) (costCoin * propDiscount);
						if (!me.role.hasCurrency((int) CurrencyType.Gold, costCoin))
						{
							me.warnLog("进入关卡时,金币不足", me.role.getCurrency(CurrencyType.Gold));
							reEnterLevel("lackCoin", mapLevelConfig, null);
							return false;
						}

						//关卡道具权益buff
						me.role.costCurrency((int) CurrencyType.Gold, costCoin, AddFiveActionType.LevelGame);
						costBuffDiscount((int) DiscountType.Coin);
						PlayerUtil.ticketEnterLv = 1;
						switch (mapLevelConfig.useType)
						{
							case (int) GameType.GuideBaldLevel:
								PeltaLorLog.Instance.GpLogGoldSpend("gold_buy_prop", costCoin,
									mapLevelConfig.level.ToString(), "BuildingBranchTask");
								break;
							case (int) GameType.Vip:
								PeltaLorLog.Instance.GpLogGoldSpend("gold_buy_prop", costCoin,
									mapLevelConfig.level.ToString(), "VIPLV");
								break;
						}
					}
					else
					{
						//有门票，消耗门票
						hme.hbag.removeTicket(1);
						EnterLevelUseTicker = 1;
						PlayerUtil.ticketEnterLv = 2;
					}
				}
				else
				{
					//有buff，不消耗道具，不消耗金币
					EnterLevelHasTicketBuff = true;
				}

				break;
			}
			case (int) GameType.NewTower:
			{
				if (!hasBuffDiscount((int) DiscountType.Prop, true))
				{
					EnterLevelHasTicketBuff = false;
					int ticket = 0;
					int costCoin = 0;
					if (ticket == 0)
					{
						//没有门票,直接消耗金币
						var propDiscount = getDiscount((int) DiscountType.Coin);
						costCoin = mapLevelConfig.enterCostCoin;
						costCoin = (int) (costCoin * propDiscount);
						costCoin = costCoin * enterRate; //现在按照下注倍数计算消耗
						if (!me.role.hasCurrency((int) CurrencyType.Gold, costCoin))
						{
							me.warnLog("进入关卡时,金币不足", me.role.getCurrency(CurrencyType.Gold));
							reEnterLevel("lackCoin", mapLevelConfig, null);
							return false;
						}

						//关卡道具权益buff
						me.role.costCurrency((int) CurrencyType.Gold, costCoin, AddFiveActionType.LevelGame);
						costBuffDiscount((int) DiscountType.Coin);
						PlayerUtil.ticketEnterLv = 1;
						PeltaLorLog.Instance.GpLogGoldSpend("gold_buy_prop", costCoin, mapLevelConfig.level.ToString(),
							"MainLine");
					}
					else
					{
						//有门票，消耗门票
						if (ticket >= enterRate)
						{
							hme.hbag.removeTicket(enterRate);
							EnterLevelUseTicker = enterRate;
							PlayerUtil.ticketEnterLv = 2;
						}
						else
						{
							EnterLevelUseTicker = ticket;
							hme.hbag.removeTicket(ticket);
							var needCoins = enterRate - ticket;

							//继续消耗金币，如果能消耗成功，关卡里面就会打印相关日志
							var propDiscount = getDiscount((int) DiscountType.Coin);
							costCoin = mapLevelConfig.enterCostCoin;
							costCoin = (int) (costCoin * propDiscount);
							costCoin = costCoin * needCoins; //现在按照下注倍数计算消耗
							if (!me.role.hasCurrency((int) CurrencyType.Gold, costCoin))
							{
								me.warnLog("进入关卡时,金币不足", me.role.getCurrency(CurrencyType.Gold));
								reEnterLevel("lackCoin", mapLevelConfig, null);
								return false;
							}

							//关卡道具权益buff
							me.role.costCurrency((int) CurrencyType.Gold, costCoin, AddFiveActionType.LevelGame);
							costBuffDiscount((int) DiscountType.Coin);
							PeltaLorLog.Instance.GpLogGoldSpend("gold_buy_prop", costCoin, mapLevelConfig.level.ToString(),
								"MainLine");
							PlayerUtil.ticketEnterLv = 4;
						}
					}
				}
				else
				{
					//有buff，不消耗道具，不消耗金币
					EnterLevelHasTicketBuff = true;
					PlayerUtil.ticketEnterLv = 5;
				}

				break;
			}
			case (int) GameType.BoardGame:
			{
				if (!hme.boardGame.enterLevel(level))
				{
					return false;
				}

				// The first entry of a board-game level skips all costs.
				if (hme.boardGame.isFirstFree(level))
				{
					break;
				}

				if (!hasBuffDiscount((int) DiscountType.Prop, true))
				{
					EnterLevelHasTicketBuff = false;
					var ticket = hme.hbag.getAllStuffNum(101);
					var costTicket = IsSingleTicketSwitch() ? 1 : ticket;
					if (ticket == 0)
					{
						//没有门票,直接消耗金币
						var propDiscount = getDiscount((int) DiscountType.Coin);
						var costCoin = mapLevelConfig.enterCostCoin;
						costCoin = (int) (costCoin * propDiscount);
						costCoin = costCoin * enterRate; //现在按照下注倍数计算消耗
						if (!me.role.hasCurrency((int) CurrencyType.Gold, costCoin))
						{
							me.warnLog("进入关卡时,金币不足", me.role.getCurrency(CurrencyType.Gold));
							reEnterLevel("lackCoin", mapLevelConfig, null);
							return false;
						}

						//关卡道具权益buff
						me.role.costCurrency((int) CurrencyType.Gold, costCoin, AddFiveActionType.LevelGame);
						costBuffDiscount((int) DiscountType.Coin);
						PlayerUtil.ticketEnterLv = 1;
						PeltaLorLog.Instance.GpLogGoldSpend("gold_buy_prop", costCoin, mapLevelConfig.level.ToString(),
							"MainLine");
					}
					else
					{
						//有门票，消耗门票
						if (costTicket >= enterRate)
						{
							hme.hbag.removeTicket(enterRate);
							EnterLevelUseTicker = enterRate;
							PlayerUtil.ticketEnterLv = 2;
						}
						else
						{
							var needCoins = enterRate - costTicket;

							//继续消耗金币，如果能消耗成功，关卡里面就会打印相关日志
							var propDiscount = getDiscount((int) DiscountType.Coin);
							var costCoin = mapLevelConfig.enterCostCoin;
							costCoin = (int) (costCoin * propDiscount);
							costCoin = costCoin * needCoins; //现在按照下注倍数计算消耗
							if (!me.role.hasCurrency((int) CurrencyType.Gold, costCoin))
							{
								me.warnLog("进入关卡时,金币不足", me.role.getCurrency(CurrencyType.Gold));
								reEnterLevel("lackCoin", mapLevelConfig, null);
								return false;
							}

							EnterLevelUseTicker = costTicket;
							hme.hbag.removeTicket(costTicket);
							//关卡道具权益buff
							me.role.costCurrency((int) CurrencyType.Gold, costCoin, AddFiveActionType.LevelGame);
							costBuffDiscount((int) DiscountType.Coin);
							PeltaLorLog.Instance.GpLogGoldSpend("gold_buy_prop", costCoin, mapLevelConfig.level.ToString(),
								"MainLine");
							PlayerUtil.ticketEnterLv = 4;
						}
					}
				}
				else
				{
					//有buff，不消耗道具，不消耗金币
					EnterLevelHasTicketBuff = true;
					PlayerUtil.ticketEnterLv = 5;
				}

				break;
			}
			case (int) GameType.OlympicLevel:
				if (!hme.olympic.EnterLevel(level))
				{
					return false;
				}

				break;
			// These game types enter without any charge or extra check.
			case (int) GameType.StoreLevel:
			case (int) GameType.BigManGame:
			case (int) GameType.DiceStore:
			case (int) GameType.Monopoly:
			case (int) GameType.PersonalAdventure:
				break;
			// Unknown game types are refused.
			default:
				return false;
		}

		//门票消耗在此添加
		HGameC.playerSave.setStringNum("EnterLevelUseTicker", EnterLevelUseTicker);
		reEnterLevel("success", mapLevelConfig, selectItemList, enterRate);
		_d.curEnterLevelLevel = level;
		return true;
	}

	/// <summary>
	/// Marks a nightmare mini-game as started and queues its entry; no cost is taken and no scene
	/// changes here.
	/// </summary>
	public void EnterNightmare(int levelId)
	{
		var enterLevelCWData = new EnterLevelCWData();
		enterLevelCWData.level = levelId;
		enterLevelCWData.selectItemList = new IntList();
		HGameC.playerSave.setStringLong("game_start_time", GameC.player.getTimeMillis());
		HGameC.playerSave.setBool("game_start_state", true);
		GameC.offline.addOfflineWork(enterLevelCWData);
	}

	/// <summary>
	/// Settles a flop-card nightmare. Only a pass grants the reward and clears the pending
	/// nightmare, while the result is queued either way. The logged gold is the balance plus the
	/// gold in the reward, or just the balance when there is none.
	/// </summary>
	public void FinishNightmareFlopCard(bool isPass, SList<ItemData> reward = null)
	{
		var nightmareId = Singleton<CardConditionUtil>.Instance.getNightmareId();
		if (isPass)
		{
			me.bag.addItems(reward, AddFiveActionType.LevelGetItem);
			Singleton<CardConditionUtil>.Instance.clearNightmare(false);
			hme.dispatch((int) GameEvent.LevelLevelChangeFromServer,
				HGameC.player.hrole.getNormalLeveLevel());
		}

		var levelResultCwData = new LevelResultCWData();
		levelResultCwData.level = getCurLevelLevel2();
		levelResultCwData.pass = isPass;
		levelResultCwData.rewardList = reward == null ? new SList<ItemData>() : reward;
		levelResultCwData.operationList = new SList<GameLevelOperationData>();
		HGameC.playerSave.setBool("game_start_state", false);
		GameC.offline.addOfflineWork(levelResultCwData);
		var nightmarePlaneConfig = GGameNightmareConfig.getG(nightmareId);
		EventTracker.Instance().Add("nightmare_level_id", getCurLevelLevel2()).Add("result", isPass ? 1 : 0)
			.Add("nightmare_reward_num", 0).Add("nightmare_pair_reward_num", isPass ? 1 : -1)
			.Add("gold_after_finish", reward != null ? getRewardCoin(reward) : hme.hrole.getCurrency(1))
			.Add("nightmare_level_type", nightmarePlaneConfig.nightmareType.ToString())
			.Add("nightmare_level_time", GetNightmarePlayTime().ToString())
			.Add("reward_content", GetNightmareRewardContent(reward))
			.LogEvent("nightmare_finish");
	}

	/// <summary>
	/// Unlike FinishNightmareFlopCard, this clears the pending nightmare and refreshes the level
	/// display on failure as well; rewards are still granted only on a pass.
	/// </summary>
	public void FinishNightmareLevel(bool isPass, SList<ItemData> rewardItems = null)
	{
		var LevelLevelId = getCurLevelLevel2();

		if (isPass)
		{
			me.bag.addItems(rewardItems, AddFiveActionType.LevelGetItem);
		}

		var nightmareId = Singleton<CardConditionUtil>.Instance.getNightmareId();
		Singleton<CardConditionUtil>.Instance.clearNightmare(false);
		hme.dispatch((int) GameEvent.LevelLevelChangeFromServer,
			HGameC.player.hrole.getNormalLeveLevel());
		var levelResultCwData = new LevelResultCWData
		{
			level = LevelLevelId, pass = isPass, rewardList = rewardItems == null ? new SList<ItemData>() : rewardItems,
			operationList = new SList<GameLevelOperationData>()
		};
		HGameC.playerSave.setBool("game_start_state", false);
		GameC.offline.addOfflineWork(levelResultCwData);

		var nightmarePlaneConfig = GGameNightmareConfig.getG(nightmareId);
		EventTracker.Instance().Add("nightmare_level_id", LevelLevelId).Add("result", isPass ? 1 : 0)
			.Add("nightmare_reward_num", 0).Add("nightmare_pair_reward_num", isPass ? 1 : -1)
			.Add("gold_after_finish", rewardItems != null ? getRewardCoin(rewardItems) : hme.hrole.getCurrency(1))
			.Add("nightmare_level_type", nightmarePlaneConfig.nightmareType.ToString())
			.Add("nightmare_level_time", GetNightmarePlayTime().ToString())
			.Add("reward_content", GetNightmareRewardContent(rewardItems))
			.LogEvent("nightmare_finish");
	}

	/// <summary>
	/// Seconds since the nightmare start time saved by entryScene or entryMiniGame.
	/// </summary>
	public long GetNightmarePlayTime()
	{
		var now = DateControl.getTimeMillis();
		var time = HGameC.playerSave.getStringLong(ConstData.NIGHTMARE_START_PLAYTIME);
		return (now - time) / 1000;
	}

	/// <summary>
	/// Formats rewards as "id:count" joined by "、", for example "5:10、7:1"; it returns an empty
	/// string for null or empty lists.
	/// </summary>
	public string GetNightmareRewardContent(SList<ItemData> rewardItems)
	{
		if (rewardItems == null || rewardItems.Count == 0)
		{
			return "";
		}

		var data = new StringBuilder();
		for (var i = 0; i < rewardItems.Count; i++)
		{
			data.Append(string.Format("{0}:{1}", rewardItems.get(i).id, rewardItems.get(i).num));
			if (i < rewardItems.Count - 1)
			{
				data.Append("、");
			}
		}

		return data.ToString();
	}

	public void Log_nightmare_click(int levelId)
	{
		EventTracker.Instance().Add("nightmare_level_id", levelId).LogEvent("nightmare_click");
	}

	/// <summary>
	/// Current gold plus the first reward entry whose item id is the gold currency's bound item.
	/// </summary>
	public long getRewardCoin(SList<ItemData> rewardItems)
	{
		var coinCount = hme.hrole.getCurrency(1);
		for (var i = 0; i < rewardItems.Count; i++)
		{
			if (rewardItems[i].id == GCurrencyConfig.getG(1).bindItemID)
			{
				coinCount += rewardItems[i].num;
				break;
			}
		}

		return coinCount;
	}

	/// <summary>
	/// Snapshots the item buffs that are still running at level start. While the level runs, the
	/// double checks read this snapshot, so a buff that expires mid-level still applies to its
	/// payout.
	/// </summary>
	private void makeItemBuffCache(IntSet itemBuffCache)
	{
		itemBuffCache.clear();
		_d.itemBuffDic.forEach((k, v) =>
		{
			if (v > me.getTimeMillis())
			{
				itemBuffCache.add(k);
			}
		});
	}

	/// <summary>
	/// Consumes the saved pre-level slots. An empty slot fails to parse and is skipped. Free or
	/// kite-held items only clear their slot. Others go through the purchase check, move to the
	/// matching use_pre_prop_suc_ slot for usePrePropInfo, and are consumed offline.
	/// </summary>
	public void usePrePropOffline()
	{
		for (int i = 0; i < 4; i++)
		{
			if (Int32.TryParse(HGameC.playerSave.getString("use_pre_prop_" + i), out int itemId))
			{
				if (CheckFreePreItems(itemId) > 0 || KiteFlyActivityManager.Instance.IsContainItem(itemId) > 0)
				{
					HGameC.playerSave.setString("use_pre_prop_" + i, String.Empty);
					hme.store.checkBuyPreProp(itemId, true);
				}
				else
				{
					hme.store.checkBuyPreProp(itemId);
					HGameC.playerSave.setString("use_pre_prop_" + i, String.Empty);
					HGameC.playerSave.setString("use_pre_prop_suc_" + i, itemId.ToString());
					useItemOffline(itemId);
				}
			}
		}
	}

	/// <summary>
	/// Items whose first use action holds a value are consumed under that id instead; the count is
	/// getPropCostNum, which is the entered bet when propUseBet is on.
	/// </summary>
	public void useItemOffline(int itemId)
	{
		int[][] useActions = GItemConfig.getG(itemId).useActions;
		if (useActions == null || useActions.Length == 0 || useActions[0].Length == 0)
		{
			hme.hbag.UserItemOffline(itemId, true, getPropCostNum());
		}
		else
		{
			hme.hbag.UserItemOffline(new int[] { useActions[0][0] }, true, getPropCostNum());
		}
	}

	//不管你能否消耗这些道具把，把你选择的道具占位置
	public string usePrePropInfo()
	{
		// Reads each success slot once and clears it, so repeated calls return an empty JSON
		// array.
		var list = new List<int>();
		for (int i = 0; i < 4; i++)
		{
			Int32.TryParse(HGameC.playerSave.getString("use_pre_prop_suc_" + i), out int itemID);
			if (itemID > 0)
			{
				list.Add(itemID);
				HGameC.playerSave.setString("use_pre_prop_suc_" + i, String.Empty);
			}
		}

		return Json.Serialize(list);
	}

	/// <summary>
	/// Returns the count granted for the first matching free item, or 0 when there are no free
	/// items or no match.
	/// </summary>
	public int CheckFreePreItems(int itemId)
	{
		int count = 0;
		if (m_freeProp == null)
		{
			count = 0;
		}
		else
		{
			foreach (var itemData in m_freeProp)
			{
				if (itemId == itemData.key)
				{
					count = itemData.value;
					break;
				}
			}
		}

		return count;
	}

	/// <summary>
	/// Only main-line levels double clovers. In a level the entry snapshot decides, outside it the
	/// live item buff. A star currency buff or a first pass on a double-clover level also counts.
	/// </summary>
	public bool haveDoubleClover(GMapLevelConfig mapLevelConfig)
	{
		if (mapLevelConfig == null)
		{
			return false;
		}

		if (mapLevelConfig.useType == (int) GameType.MainLevel)
		{
			if (_inLevel && _d.itemBuffCache.contains(GGlobal.itemDoubleClover))
			{
				return true;
			}

			if (!_inLevel && hme.hrole.hasItemBuff(GGlobal.itemDoubleClover))
			{
				return true;
			}

			if (isCurrencyBuffActive((int) CurrencyType.Star))
			{
				return true;
			}

			//成功奖励双倍（星星）
			return firstPassDoubleClover(mapLevelConfig.doubleClover);
		}

		return false;
	}

	/// <summary>
	/// Same source rules as haveDoubleClover, for main-line and guide levels.
	/// </summary>
	public bool haveDoubleGold(GMapLevelConfig mapLevelConfig)
	{
		if (mapLevelConfig == null)
		{
			return false;
		}

		if (mapLevelConfig.useType == (int) GameType.MainLevel ||
		    mapLevelConfig.useType == (int) GameType.GuideBaldLevel)
		{
			if (_inLevel && _d.itemBuffCache.contains(GGlobal.itemDoubleGold))
			{
				return true;
			}

			if (!_inLevel && hme.hrole.hasItemBuff(GGlobal.itemDoubleGold))
			{
				return true;
			}

			if (isCurrencyBuffActive((int) CurrencyType.Gold))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Codes each of the three pre-level items: 0 when not chosen, 2 when chosen, and 1 when a
	/// saved paid slot or a free grant names it. A free grant sets 1 even for an unchosen item. The
	/// codes are kept in _preItemUsedTypeCache and playerSave.
	/// </summary>
	private void savePrePropDynamicData(IntList itemList)
	{
		int conunt1 = itemList != null && itemList.contains(ConstData.item_wildColor) ? 2 : 0;
		int conunt2 = itemList != null && itemList.contains(ConstData.item_hole) ? 2 : 0;
		int conunt3 = itemList != null && itemList.contains(ConstData.item_slot) ? 2 : 0;
		for (int i = 0; i < 4; i++)
		{
			if(int.TryParse(HGameC.playerSave.getString("use_pre_prop_" + i), out int itemId)){
				if(CheckFreePreItems(itemId) <= 0 && KiteFlyActivityManager.Instance.IsContainItem(itemId) <= 0){
					if(itemId == ConstData.item_wildColor){
						conunt1 = 1;
					}
					else if(itemId == ConstData.item_hole){
						conunt2 = 1;
					}
					else if(itemId == ConstData.item_slot){
						conunt3 = 1;
					}
				}
			}
		}
		if(m_freeProp != null){
			for(int i = 0;i < m_freeProp.Length;i++){
				if(m_freeProp[i].key == ConstData.item_wildColor){
					conunt1 = 1;
				}
				else if(m_freeProp[i].key == ConstData.item_hole){
					conunt2 = 1;
				}
				else if(m_freeProp[i].key == ConstData.item_slot){
					conunt3 = 1;
				}
			}
		}
		_preItemUsedTypeCache = new SMap<int, int>();
		_preItemUsedTypeCache.put(ConstData.item_wildColor, conunt1);
		_preItemUsedTypeCache.put(ConstData.item_hole, conunt2);
		_preItemUsedTypeCache.put(ConstData.item_slot, conunt3);

		HGameC.playerSave.setString("dynamic_pre_prop_" + ConstData.item_wildColor, conunt1 + "");
		HGameC.playerSave.setString("dynamic_pre_prop_" + ConstData.item_hole, conunt2 + "");
		HGameC.playerSave.setString("dynamic_pre_prop_" + ConstData.item_slot, conunt3 + "");
	}

	/// <summary>
	/// Runs for every entry attempt, failed ones included: it logs game_begin with reasonType. Only
	/// "success" with a config changes game state and switches to the level scene. Saved pre-level
	/// codes and the reward list are reset first, so nothing from a previous level leaks in.
	/// </summary>
	private void reEnterLevel(string reasonType,
		GMapLevelConfig levelConfig, IntList itemList, int enterRate = 1)
	{
		savePrePropDynamicData(itemList);

		_rewardList = null;

		var campaignAd = hme.store.getHPartData().accCharge;
		int bagNum = hme.hbag.getAllToolPropNum(new[] { 100 });
		var nowTsl = TimeUtil.GetLocalTsl().ToString();
		HGameC.playerSave.setString(ConstData.SPECIAL_SIGN_TIME, nowTsl);


		int enterSrc;
		if (HGameC.scene.isSceneID(SceneId.Inner))
		{
			enterSrc = 2; //break
		}
		else
		{
			enterSrc = 1; //home level
		}

		int enterTypeTicker;
		if (PlayerUtil.isAdEnterLv == true)
		{
			enterTypeTicker = 3; //广告进关
		}
		else
		{
			// ticketEnterLv was set by the cost branch of enterLevel: 1 gold only, 2 tickets only,
			// 4 tickets plus gold, 5 covered by a buff.
			enterTypeTicker = PlayerUtil.ticketEnterLv; //按钮进关
		}

		bool pressWild = itemList != null && itemList.contains(ConstData.item_wildColor);
		bool pressBlack = itemList != null && itemList.contains(ConstData.item_hole);
		bool pressCat = itemList != null && itemList.contains(ConstData.item_slot);
		bool diffTicket = hasBuffDiscount((int) DiscountType.Prop, true);
		var winStreak = hme.phasedAward.getLastWinAddHandWinTimes();
		string bagData = HGameC.playerUtil.GetBagData();

		if (levelConfig != null && levelConfig.useType == (int) GameType.MainLevel)
		{
			// The attempt number is the current losing streak plus one; a fresh level is attempt
			// 1.
			var playNumber = 1;
			if (_d.nowLastLoseTimes > 0)
			{
				playNumber = _d.nowLastLoseTimes;
				playNumber = playNumber + 1;
			}

			HGameC.playerSave.setString(ConstData.MainLinePlayNumber, playNumber.ToString());
		}

		// Logged as the portal card count minus five while the portal is active, otherwise 0.
		int yuezhanAddFiveUpEndGame =
			HasAddCardNumPortal ? (AddCardNumPortalCardNum - 5) : 0;
		int doublecredit = hme.treasureHunt2.CheckHasEnterLevelBeforeDoubleBuff() ? 1 : 0;

		EventTracker.Instance().Add("Result", reasonType)
			.Add("ActivityId", (getCurLevelLevel2()).ToString())
			.Add("ActivityType", getCurActivityType().ToString())
			.Add("cost_gold", lvCost.ToString())
			.Add("CampaignType", HGameC.playerUtil.campaignType)
			.Add("player_gold_num", HGameC.playerUtil.GetGoldNum())
			.Add("enter_position", PlayerUtil.enter_level_position.ToString())
			.Add("totalCharge", campaignAd + "")
			.Add("gold_total_num", ((HPlayer) me).role.getCurrency(CurrencyType.Gold))
			.Add("Wild_total_num", bagNum + "")
			.Add("first_enter", getHPartData().isFirstPass + "")
			.Add("play_number", HGameC.playerSave.getString(ConstData.MainLinePlayNumber))
			.Add("clover_buff", haveDoubleClover(levelConfig))
			.Add("if_coin_buff", haveDoubleGold(levelConfig))
			.Add("enter_from", enterSrc)
			.Add("enter_type", enterTypeTicker)
			.Add("multiNum", enterRate)
			.Add("if_dis_ticket", diffTicket)
			.Add("if_use_wild2", pressWild)
			.Add("if_use_black_hole", pressBlack)
			.Add("if_use_cat", pressCat)
			.Add("cost_coin_num", lvCost.ToString())
			.Add("streak_card", winStreak)
			.Add("bagItems", bagData)
			.Add("kite_card", hme.hactivity.checkCanJoinActivityForG(10, false)
				? KiteFlyActivityManager.Instance.m_currentStep
				: -1)
			.Add("gameLevelDrop", PeltaLorLog.Instance.GetGameLevelDropLog())
			.Add("ticketNum", hme.hbag.getAllStuffNum(101))
			.Add("conSucCount", _d.nowLastWinTimes)
			.Add("cost_ticket", EnterLevelUseTicker)
			.Add("add_five_up_buff", yuezhanAddFiveUpEndGame.ToString())
			.Add("doublecredit", doublecredit.ToString())
			.LogEvent("game_begin");

		bool curHasStreakSlot = hme.winningCard.HasStreakSlotBuff();
		_logDataCache.Clear();
		_logDataCache.Add("level_gold_num", lvCost);
		_logDataCache.Add("scene", PlayerUtil.enter_level_position);
		_logDataCache.Add("gold_slot", hme.store.GetBuyPrePropCost(ConstData.item_slot));
		_logDataCache.Add("gold_blackhole", hme.store.GetBuyPrePropCost(ConstData.item_hole));
		_logDataCache.Add("gold_red_black_wild", hme.store.GetBuyPrePropCost(ConstData.item_wildColor));
		_logDataCache.Add("enter_from", enterSrc);
		_logDataCache.Add("remain_red_black_wild_num_before", HGameC.playerUtil.GetRemainItemNum((int) PlayerUtil.ItemLogType.RedBlackWild));
		_logDataCache.Add("remain_blackhole_num_before", HGameC.playerUtil.GetRemainItemNum((int) PlayerUtil.ItemLogType.BlackHole));
		_logDataCache.Add("remain_slot_num_before", HGameC.playerUtil.GetRemainItemNum((int) PlayerUtil.ItemLogType.Slot));
		_logDataCache.Add("remain_ticket_num_before", HGameC.playerUtil.GetRemainItemNum((int) PlayerUtil.ItemLogType.Ticker));
		_logDataCache.Add("remain_limit_red_black_wild_num_before", HGameC.playerUtil.GetRemainLimitItemNum((int) PlayerUtil.ItemLogType.RedBlackWild));
		_logDataCache.Add("remain_limit_blackhole_num_before", HGameC.playerUtil.GetRemainLimitItemNum((int) PlayerUtil.ItemLogType.BlackHole));
		_logDataCache.Add("remain_limit_slot_num_before", HGameC.playerUtil.GetRemainLimitItemNum((int) PlayerUtil.ItemLogType.Slot));
		_logDataCache.Add("remain_limit_ticket_num_before", HGameC.playerUtil.GetRemainLimitItemNum((int) PlayerUtil.ItemLogType.Ticker));
		_logDataCache.Add("streak_slot_buff", curHasStreakSlot);
		HGameC.playerSave.setBool("streak_slot_buff", curHasStreakSlot);

		FbEventLog.Instance.Log_fb_event(0, "", "");
		PeltaLorLog.Instance.clearTotalAdsNum();
		PeltaLorLog.Instance.setOrderMount(0);
		PeltaLorLog.Instance.setTotalCostCoin(0);
		var now = me.getTimeSeconds();
		PeltaLorLog.Instance.setGameLevelStartTime(now);
		NextDayRetention.Instance.GameBeginTimes();

		int todayGameMainLevel = HGameC.playerSave.getInt(ConstData.today_enter_lv_num) + 1;
		HGameC.playerSave.setInt(ConstData.today_enter_lv_num, todayGameMainLevel);
		PlayerPrefs.SetString("game_level_start_pause_time", now + "");

		// lvCost has been logged above and is cleared for the next entry.
		lvCost = 0;

		if (levelConfig != null && levelConfig.useType == (int) GameType.BoardGame)
		{
			BoardGameGameBegin(itemList);
		}

		// Snapshots taken here, before levelResult can flip _d.isFirstPass, feed IsFirstPass.
		_cacheFirstPass = getHPartData().isFirstPass;
		_cacheEnterLevelLevel = hme.hrole.getCurLevelLevel2();
		if (levelConfig == null)
		{
			return;
		}
		// Only a successful entry opens the level: state machine, item-buff snapshot for main and
		// guide levels, cleared in-level tasks, _inLevel, preItemCache and the scene switch, in
		// that order.
		if (reasonType == "success")
		{
			Singleton<GameStateMachine>.Instance.ChangeState(GameState.InLevel);
			if (levelConfig.useType == (int) GameType.MainLevel ||
			    levelConfig.useType == (int) GameType.GuideBaldLevel)
			{
				makeItemBuffCache(_d.itemBuffCache);
			}

			PeltaLorLog.Instance.initInLevel();
			hme.hquest.clearGameTask();
			var kiteRewards = KiteFlyActivityManager.Instance.GetCurrentRewardItem();
			if (kiteRewards != null && kiteRewards.Length > 0)
			{
				EventTracker.Instance().Add("ActivityId", getCurLevelLevel2())
					.Add("activity_config_id", 0)
					.Add("activity_scope", "2").LogEvent("kite_has_reward");
			}

			hme.hscene.setGuideModel(false);
			_inLevel = true;
			preItemCache = itemList;
			HGameC.scene.applyEnterScene(SceneId.Inner);
		}
	}

	/// <summary>
	/// Missing keys return an empty string, not null.
	/// </summary>
	public object GetCacheLogData(string key)
	{
		object value;
		if (_logDataCache.TryGetValue(key, out value))
		{
			return value;
		}

		return "";
	}

	private void BoardGameGameBegin(IntList itemList)
	{
		var cardNum = HGameC.player.boardGame.GetHandCardNum(HGameC.player.boardGame.CurFunctionId);
		HGameC.playerSave.setString(ConstData.BOARDGAME_ENTER_HANDCARDNUM, cardNum.ToString());
		EventTracker.Instance()
			.Add("card_num", cardNum)
			.Add("color_wild_use", GetBoardGameGameBeginItemUseType(itemList, ConstData.item_wildColor))
			.Add("black_hole_use", GetBoardGameGameBeginItemUseType(itemList, ConstData.item_hole))
			.Add("cat_use", GetBoardGameGameBeginItemUseType(itemList, ConstData.item_slot))
			.LogEvent("boardGame_game_begin");
	}

	/// <summary>
	/// Returns 0 when the item was not chosen, 2 when chosen and covered by an unlocked item buff,
	/// and 1 when chosen and paid.
	/// </summary>
	private int GetBoardGameGameBeginItemUseType(IntList itemList, int itemId)
	{
		if (itemList != null && itemList.contains(itemId))
		{
			var config = GItemConfig.getG(itemId);
			if (hasItemBuff(itemId) && getNormalLeveLevel() >= config.limitGameLevel)
			{
				return 2;
			}

			return 1;
		}

		return 0;
	}

	/// <summary>
	/// Returns the next level to play. passMaxLevel means the stored level has been beaten, so the
	/// next is one higher, except at loopLevelMax, where it stays. With a max of 1000, stored 999
	/// with the flag gives 1000, and stored 1000 with the flag gives 1000.
	/// </summary>
	public int getNormalLeveLevel()
	{
		if (_d == null)
		{
			return 1;
		}

		if (!_d.passMaxLevel)
		{
			return _d.levelLevel;
		}
		else
		{
			if (GGlobal.loopLevelMax == _d.levelLevel)
			{
				return _d.levelLevel;
			}
			else
			{
				return _d.levelLevel + 1;
			}
		}
	}

	/// <summary>
	/// True once the stored level is beaten and one more would exceed loopLevelMax.
	/// </summary>
	public bool isRealMaxLevel()
	{
		if (!_d.passMaxLevel)
		{
			return false;
		}

		return _d.levelLevel + 1 > GGlobal.loopLevelMax;
	}

	/// <summary>
	/// Pays a won level's gold and items. For example, win 500 plus extra 100 makes 600, doubled to
	/// 1200 on main or guide levels while the entry snapshot or a gold currency buff is active.
	/// Only main-line levels feed the income quest. The gold total becomes gameOverGetCoin.
	/// </summary>
	private long passLevelNormalReward(GMapLevelConfig levelConfig,
		long winCoin, long extraCoin, SList<ItemData> rewardList)
	{
		var gameBack = 0L;
		gameBack = winCoin + extraCoin;
		if (levelConfig.useType == (int) GameType.MainLevel ||
		    levelConfig.useType == (int) GameType.GuideBaldLevel)
		{
			if (_d.itemBuffCache.contains(GGlobal.itemDoubleGold) ||
			    isCurrencyBuffActive((int) CurrencyType.Gold))
			{
				gameBack *= 2;
			}
		}

		me.role.addCurrency((int) CurrencyType.Gold, gameBack, AddFiveActionType.LevelGetCurrency);
		if (levelConfig.useType == (int) GameType.MainLevel)
		{
			me.quest.taskEvent((int) TaskType.IncomeSum, (int) CurrencyType.Gold, (int) gameBack);
		}

		gameOverGetCoin = gameBack;
		me.role.getCurrency((int) CurrencyType.Gold);
		if (rewardList != null)
		{
			me.bag.addItems(rewardList, AddFiveActionType.LevelGetItem);
		}

		return gameBack;
	}

	/// <summary>
	/// Applies a finished level locally by game type and returns whether it was applied. Non-main
	/// types largely pay through passLevelNormalReward or the extra coin alone. The main-line
	/// branch also updates streaks, level progress, currency buffs and many activity parts. Only
	/// branches that assign allCoin feed the collect-coin task and the piggy bank at the end.
	/// </summary>
	public bool levelResult(bool pass, bool forceExit,
		SList<GameLevelOperationData> operationList, long extraCoin, SList<ItemData> rewardList)
	{
		var curLevel = getCurLevelLevel2();
		var curRealLevelLevel = getRealMapLevelLevel(curLevel);
		var mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), curRealLevelLevel);
		if (mapLevelConfig == null)
		{
			me.warnLog("不存在的关卡ID", curLevel, "realLevelId", curRealLevelLevel);
			return false;
		}

		if (mapLevelConfig.useType == (int) GameType.MainLevel)
		{
			KiteFlyActivityManager.Instance.ReflashStep(pass);
			if (hme.activityBox.IsActivityShow((int) OperationsActivityType.ACTIVITY_BOX))
			{
				if (pass)
				{
					hme.activityBox.AddWinst();
				}
				else
				{
					hme.activityBox.ClearTodayWinst();
				}
			}

			if (pass)
			{
				hme.boxCollect.CalcPopBox();
			}
		}

		hme.golf.UpdateTaskData(curLevel, pass, operationList);

		var allCoin = 0L;

		if (mapLevelConfig.useType != (int) GameType.MainLevel && pass)
		{
			me.quest.taskEvent((int) TaskType.CAIIncomeGet);
		}

		var abnTestType = hme.hrole.getAbnTestType();

		var rewardCoin = mapLevelConfig.GetWinCoin(abnTestType);

		switch (mapLevelConfig.useType)
		{
			case (int) GameType.StoreLevel:
				if (pass)
				{
					passLevelNormalReward(mapLevelConfig, rewardCoin, extraCoin, rewardList);
				}

				hme.hquest.checkGameLevelTask(operationList, pass);
				break;
			case (int) GameType.Cake:
				if (pass)
				{
					allCoin = passLevelNormalReward(mapLevelConfig, rewardCoin, extraCoin, rewardList);
				}

				hme.hquest.checkGameLevelTask(operationList, pass);
				hme.tower.onLevelFinish(curLevel, pass);
				break;
			case (int) GameType.DailyChallenge:
				me.quest.taskEvent((int) TaskType.DailyChallengeLevelGameBegin);
				hme.hquest.checkGameLevelTask(operationList, pass);
				hme.dailyChallenge.onLevelFinish(curLevel, pass);
				break;
			case (int) GameType.ConstellChallenge:
				me.quest.taskEvent((int) TaskType.DailyChallengeLevelGameBegin);
				hme.hquest.checkGameLevelTask(operationList, pass);
				hme.constellChallenge.levelResult(curLevel, pass);
				break;
			// Guide levels pay win plus extra, doubled by an active gold buff, on a pass and only
			// the extra on a failure. A gold currency buff is used up only when the item buff is
			// not covering it.
			case (int) GameType.GuideBaldLevel:
			{
				if (pass)
				{
					long coin = 0;
					coin = rewardCoin + extraCoin;
					if (_d.itemBuffCache.contains(GGlobal.itemDoubleGold) ||
					    isCurrencyBuffActive((int) CurrencyType.Gold))
					{
						coin *= 2;
					}

					gameOverGetCoin = coin;
					me.role.addCurrency((int) CurrencyType.Gold, coin, AddFiveActionType.FreeLevelGetGold);
					allCoin = coin;
				}
				else
				{
					hme.hrole.delayRefreshCoin.reStart();

					me.role.addCurrency((int) CurrencyType.Gold, extraCoin, AddFiveActionType.FreeLevelGetGold);
				}

				if (_d.itemBuffCache.contains(GGlobal.itemDoubleGold) ||
				    isCurrencyBuffActive((int) CurrencyType.Gold))
				{
					gameOverHaveGoldBuff = true;
				}

				if (!_d.itemBuffCache.contains(GGlobal.itemDoubleGold))
				{
					if (isCurrencyBuffActive((int) CurrencyType.Gold))
					{
						cutCurrencyBuff((int) CurrencyType.Gold, 1);
					}
				}

				hme.hquest.checkGameLevelTask(operationList, pass);
			}
				break;
			case (int) GameType.MainLevel:
			{
				// Results for a level that does not match progress, or that exceeds the loop
				// maximum, are refused before any reward is paid.
				if (getNormalLeveLevel() != curLevel)
				{
					me.debugLog("错误的关卡", me.role.uid, _d.levelLevel, curLevel, _d.passMaxLevel);
					return false;
				}

				if (curLevel > GGlobal.loopLevelMax)
				{
					me.debugLog("错误的关卡,超出最大关卡", me.role.uid, _d.levelLevel, curLevel, _d.passMaxLevel);
					return false;
				}

				if (HGameC.card.spareNum > 0)
				{
					me.quest.taskEvent((int) TaskType.AddCardTotalTimes, HGameC.card.spareNum * _d.enterRate);
				}

				if (rewardStreakClover > 0 & pass)
				{
					me.quest.taskEvent((int) TaskType.GetStreakRankClover, (int) rewardStreakClover);
					hme.treasureHunt2.StreakBonusTimesBet((int) rewardStreakClover);
				}

				me.quest.taskEvent((int) TaskType.LevelLevelFirstWin, pass ? 1 : 0, _d.isFirstPass ? 1 : 0);
				hme.blackJack.levelResult(_d.enterRate, pass);
				hme.goldenFlower.levelResult(_d.enterRate, pass);
				hme.lastWin.levelResult(pass);
				hme.buildItemPreSale.levelResult(_d.enterRate, pass);
				hme.winningStreakRank.levelResult(pass, _d.enterRate);
				hme.escape.levelResult(pass, _d.enterRate, _d.levelLevel);
				hme.airBalloon.levelResult(_d.enterRate, pass);
				hme.boxCollect.levelResult(pass);
				if (pass)
				{
					foreach (var activityId in GGlobal.gameOuterFlyActivityId)
					{
						GActivityConfig activityConfig = GActivityConfig.getG(activityId);
						if (activityConfig != null)
						{
							int num = 0;
							if (!hme.subsectionRank.isOnlySubSectionActivityAndWinning(activityId))
							{
								num = hme.collectExchange.getFunctionNum(activityConfig.functionID);
							}

							if (num > 0)
							{
								activityDeltaNum.put(activityId, num);
							}
						}
					}

					hme.activityBox.LogLevelResult();
				}

				hme.buildingGroupSkin.levelResult(pass, _d.enterRate);

				if (_d.levelResultList.size() >= 30)
				{
					//一般只有30次，到30那么自动循环替换，保证永远是最新的30个数据
					_d.levelResultList.remove(0);
				}

				if (pass)
				{
					hme.hsystem.recordIntInt(1, 1);
					if (_d.enterRate < 1)
					{
						_d.enterRate = 1;
					}

					// Stars come from the streak clover reward when present, otherwise successStar
					// times the bet; a bet below 1 counts as 1.
					gameOverSiyecaoCount = (int) hme.hrole.rewardStreakClover;
					if (gameOverSiyecaoCount == 0)
					{
						gameOverSiyecaoCount = mapLevelConfig.successStar * hme.hrole.getHPartData().enterRate;
					}

					me.role.addCurrency((int) CurrencyType.Star, gameOverSiyecaoCount,
						AddFiveActionType.LevelGetCurrency);
					me.debugLog("过关成功，level", curLevel, "realLevelId", curRealLevelLevel, me.role.uid,
						me.role.getCurrency(CurrencyType.Star));
					me.quest.taskEvent((int) TaskType.IncomeSum, (int) CurrencyType.Star, gameOverSiyecaoCount);
					allCoin = passLevelNormalReward(mapLevelConfig, rewardCoin, extraCoin, rewardList);
					me.quest.taskEvent((int) TaskType.OneHandGetRewardGold,
						(int) allCoin);
					hme.vipLevel.FinishMainLevel(_d.nowLastWinTimes >= 1, curLevel);
					if (_d.nowLastWinTimes > 0 || _d.isFirstPass)
					{
						me.quest.taskEvent((int) TaskType.FirstWin);
						me.quest.taskEvent((int) TaskType.GameSuccessTimes);
						hme.treasureHunt2.MainFirstWinBet();
					}

					// The losing streak is archived into levelResultList before it is reset; that
					// list keeps the latest 30 entries.
					var lastLoseTimes = _d.nowLastLoseTimes;
					_d.nowLastWinTimes++;
					_d.nowLastLoseTimes = 0;
					_d.levelResultList.add(lastLoseTimes);
					me.quest.taskEvent((int) TaskType.MaxStreakSuccessDay, lastLoseTimes, _d.nowLastWinTimes,
						_d.enterRate);
					var oldPassMax = _d.passMaxLevel;
					//先升级等级,然后判断是否有通关奖励
					if (_d.levelLevel == GGlobal.levelLevelMax)
					{
						_d.loopLevelIndex = 0;
					}

					if (_d.levelLevel > GGlobal.levelLevelMax)
					{
						//大于最大值后，需要每次过去后继续算
						_d.loopLevelIndex++;
					}

					// Advances progress. At loopLevelMax the pass only sets passMaxLevel. When the
					// flag was already set, one step consumes it and a second moves on. For
					// example, stored 1000 with the flag after the maximum rises to 1200:
					// levelLevelUp goes to 1001, then 1002.
					if (_d.passMaxLevel)
					{
						levelLevelUp();

						if (_d.levelLevel == GGlobal.loopLevelMax)
						{
							_d.passMaxLevel = true;
						}
						else
						{
							levelLevelUp();
						}
					}
					else
					{
						if (_d.levelLevel == GGlobal.loopLevelMax)
						{
							_d.passMaxLevel = true;
						}
						else
						{
							levelLevelUp();
						}
					}

					if (oldPassMax != _d.passMaxLevel)
					{
						me.dispatch((int) GameEvent.LevelLevelChangeFromServer, curLevel);
					}

					hme.hrole.refreshUnlockRoleSkin();
					onPassLevelLevel(_d.isFirstPass, _d.enterRate);
					// After a win the next attempt counts as a first pass; a loss below sets it
					// false.
					_d.isFirstPass = true;

					HGameC.playerSave.setLevelInfo(curLevel, true);
					HGameC.playerSave.checkLevelInfoMap();

					Singleton<DifficultyDynamic>.Instance.checkDynamic3AfterSuccess(curLevel);
					hme.npcBranch.checkUnlockNpc();
					hme.npcBranch.RefreshBranchTaskTip();
					hme.fruitSlots.levelResult(mapLevelConfig, pass);
					hme.gashapon.levelResult(mapLevelConfig, pass);
					hme.dotsBoxes.levelResult((int) rewardStreakClover);
					hme.dlc.checkDlcUnlock();
					hme.buildItemPreSale.checkJoinActivity();
					hme.golf.OnLevelResult();
					hme.battlePassSeason.OnLevelResult();
					hme.battlePassNewSeason.OnLevelResult();
					hme.newPveCommitProps.levelResult(pass);
					hme.dinnerParty.OnLevelResult();
					hme.beatBoss.OnLevelResult();
					hme.battlePassPro.levelLevelUp();
					hme.buffActivity.LevelLevelUp();
					hme.continuousLevel.levelLevelUp();
				}
				else
				{
					hme.hsystem.recordIntInt(2, 1);
					me.debugLog("过关失败，level", curLevel, "realLevelId", curRealLevelLevel, me.role.uid,
						me.role.getCurrency(CurrencyType.Star));
					_d.nowLastWinTimes = 0;
					_d.nowLastLoseTimes++;
					_d.todayFailLevelNum++;
					_d.isFirstPass = false;
					hme.hrole.delayRefreshCoin.reStart();

					gameOverGetCoin = extraCoin;
					me.role.addCurrency((int) CurrencyType.Gold, extraCoin,
						AddFiveActionType.LevelGetCurrency);
					allCoin = extraCoin;
					me.quest.taskEvent((int) TaskType.OneHandGetRewardGold,
						(int) allCoin);
					HGameC.playerSave.setLevelInfo(curLevel, false);
					Singleton<DifficultyDynamic>.Instance.checkFailJump(curLevel);
				}

				hme.hsystem.levelResult();
				hme.luckSpin.levelResult(mapLevelConfig, pass);
				hme.phasedAward.levelResult(pass);
				hme.emigratedCompetition.levelResult(pass, _d.enterRate);
				hme.eatChicken.levelResult(pass, _d.enterRate);
				hme.dreamFlorist.levelResult(pass, _d.enterRate, rewardList);
				hme.winningCard.onLevelResult(pass);
				Singleton<AddCardNumPortalActivityManager>.Instance.levelResult(pass, _d.enterRate);

				// One use of a star currency buff is spent unless this was a first pass on a
				// double-clover level or the item buff covered the doubling.
				if (!_d.isFirstPass || mapLevelConfig.doubleClover == 0)
				{
					if (!_d.itemBuffCache.contains(GGlobal.itemDoubleClover) &&
					    isCurrencyBuffActive((int) CurrencyType.Star))
					{
						cutCurrencyBuff((int) CurrencyType.Star, 1);
					}
				}

				if (_d.itemBuffCache.contains(GGlobal.itemDoubleGold) ||
				    isCurrencyBuffActive((int) CurrencyType.Gold))
				{
					gameOverHaveGoldBuff = true;
				}

				// One use of a gold currency buff is spent only when the item buff did not cover
				// the doubling.
				if (!_d.itemBuffCache.contains(GGlobal.itemDoubleGold))
				{
					if (isCurrencyBuffActive((int) CurrencyType.Gold))
					{
						cutCurrencyBuff((int) CurrencyType.Gold, 1);
					}
				}

				me.quest.taskEvent((int) TaskType.GameBeginTimes, _d.nowLastWinTimes);
				me.quest.taskEvent((int) TaskType.MaxStreakSuccess, _d.nowLastWinTimes);

				hme.hrole.onRefreshLevelLastWinTimes(_d.nowLastWinTimes);
				hme.hquest.checkGameLevelTask(operationList, pass);
				hme.hactivity.getHPartData().openIDsSet.clear();
			}
				break;
			case (int) GameType.BigManGame:
			{
				if (pass)
				{
					long coin = 0;
					coin = rewardCoin + extraCoin;
					gameOverGetCoin = coin;
					me.role.addCurrency((int) CurrencyType.Gold, coin, AddFiveActionType.SpecialLevelAddToGold);
					allCoin = coin;
				}
				else
				{
					hme.hrole.delayRefreshCoin.reStart();

					gameOverGetCoin = extraCoin;
					me.role.addCurrency((int) CurrencyType.Gold, extraCoin,
						AddFiveActionType.LevelGetCurrency);
					allCoin = extraCoin;
				}

				if (_d.itemBuffCache.contains(GGlobal.itemDoubleGold) ||
				    isCurrencyBuffActive((int) CurrencyType.Gold))
				{
					gameOverHaveGoldBuff = true;
				}

				hme.hquest.checkGameLevelTask(operationList, pass);
			}
				break;
			// Dice store levels pay like main levels (stars, then gold and items) but do not
			// advance main-line progress.
			case (int) GameType.DiceStore:
			{
				if (pass)
				{
					if (_d.enterRate < 1)
					{
						_d.enterRate = 1;
					}

					gameOverSiyecaoCount = (int) hme.hrole.rewardStreakClover;
					if (gameOverSiyecaoCount == 0)
					{
						gameOverSiyecaoCount = mapLevelConfig.successStar * hme.hrole.getHPartData().enterRate;
					}

					me.role.addCurrency((int) CurrencyType.Star, gameOverSiyecaoCount,
						AddFiveActionType.LevelGetCurrency);
					me.debugLog("过关成功，level", mapLevelConfig.level, me.role.uid,
						me.role.getCurrency(CurrencyType.Star));
					allCoin = passLevelNormalReward(mapLevelConfig, rewardCoin, extraCoin, rewardList);
				}
				else
				{
					hme.hrole.delayRefreshCoin.reStart();

					gameOverGetCoin = extraCoin;
					me.role.addCurrency((int) CurrencyType.Gold, extraCoin, AddFiveActionType.LevelGetCurrency);
					allCoin = extraCoin;
				}

				if (!_d.isFirstPass || mapLevelConfig.doubleClover == 0)
				{
					if (!_d.itemBuffCache.contains(GGlobal.itemDoubleClover) &&
					    isCurrencyBuffActive((int) CurrencyType.Star))
					{
						cutCurrencyBuff((int) CurrencyType.Star, 1);
					}
				}

				if (_d.itemBuffCache.contains(GGlobal.itemDoubleGold) ||
				    isCurrencyBuffActive((int) CurrencyType.Gold))
				{
					gameOverHaveGoldBuff = true;
				}

				if (!_d.itemBuffCache.contains(GGlobal.itemDoubleGold) &&
				    isCurrencyBuffActive((int) CurrencyType.Gold))
				{
					cutCurrencyBuff((int) CurrencyType.Gold, 1);
				}

				hme.dlc.finishLevel(curLevel, pass);
				hme.hquest.checkGameLevelTask(operationList, pass);
				break;
			}
			case (int) GameType.Vip:
				hme.vipLevel.FinishVipLevel(pass, curLevel);
				hme.hquest.checkGameLevelTask(operationList, pass);
				if (pass)
					allCoin = passLevelNormalReward(mapLevelConfig, rewardCoin, extraCoin, rewardList);
				else
				{
					hme.hrole.delayRefreshCoin.reStart();
					me.role.addCurrency((int) CurrencyType.Gold, extraCoin,
						AddFiveActionType.LevelGetCurrency);
					allCoin = extraCoin;
				}

				break;
			case (int) GameType.Monopoly:
				hme.monoply.finishVipLevel(pass, curLevel);
				hme.hquest.checkGameLevelTask(operationList, pass);
				if (pass)
					passLevelNormalReward(mapLevelConfig, rewardCoin, extraCoin, rewardList);
				else
				{
					hme.hrole.delayRefreshCoin.reStart();
					me.role.addCurrency((int) CurrencyType.Gold, extraCoin,
						AddFiveActionType.LevelGetCurrency);
					allCoin = extraCoin;
				}

				break;
			// New tower levels pay like main levels and also advance the tower; the star buff is
			// spent only on levels without double clover.
			case (int) GameType.NewTower:
			{
				if (pass)
				{
					if (_d.enterRate < 1)
					{
						_d.enterRate = 1;
					}

					gameOverSiyecaoCount = (int) hme.hrole.rewardStreakClover;
					if (gameOverSiyecaoCount == 0)
					{
						gameOverSiyecaoCount = mapLevelConfig.successStar * hme.hrole.getHPartData().enterRate;
					}

					me.role.addCurrency((int) CurrencyType.Star, gameOverSiyecaoCount,
						AddFiveActionType.LevelGetCurrency);
					me.debugLog("过关成功，level", mapLevelConfig.level, me.role.uid,
						me.role.getCurrency(CurrencyType.Star));
					allCoin = passLevelNormalReward(mapLevelConfig, rewardCoin, extraCoin, rewardList);
					hme.fruitSlots.levelResult(mapLevelConfig, pass);
					hme.gashapon.levelResult(mapLevelConfig, pass);
					hme.newTower.levelResult();
				}
				else
				{
					hme.hrole.delayRefreshCoin.reStart();

					gameOverGetCoin = extraCoin;
					me.role.addCurrency((int) CurrencyType.Gold, extraCoin, AddFiveActionType.LevelGetCurrency);
					allCoin = extraCoin;
				}

				hme.luckSpin.levelResult(mapLevelConfig, pass);
				if (mapLevelConfig.doubleClover == 0 && !_d.itemBuffCache.contains(GGlobal.itemDoubleClover) &&
				    isCurrencyBuffActive((int) CurrencyType.Star))
				{
					cutCurrencyBuff((int) CurrencyType.Star, 1);
				}

				if (_d.itemBuffCache.contains(GGlobal.itemDoubleGold) ||
				    isCurrencyBuffActive((int) CurrencyType.Gold))
				{
					gameOverHaveGoldBuff = true;
				}

				if (!_d.itemBuffCache.contains(GGlobal.itemDoubleGold) &&
				    isCurrencyBuffActive((int) CurrencyType.Gold))
				{
					cutCurrencyBuff((int) CurrencyType.Gold, 1);
				}

				hme.hquest.checkGameLevelTask(operationList, pass);
				break;
			}
			case (int) GameType.PersonalAdventure:
			{
				if (pass)
				{
					me.debugLog("过关成功，level", mapLevelConfig.level, me.role.uid,
						me.role.getCurrency(CurrencyType.Star));
					allCoin = passLevelNormalReward(mapLevelConfig, rewardCoin, extraCoin, rewardList);
				}
				else
				{
					hme.hrole.delayRefreshCoin.reStart();

					gameOverGetCoin = extraCoin;
					me.role.addCurrency((int) CurrencyType.Gold, extraCoin,
						AddFiveActionType.LevelGetCurrency);
					allCoin = extraCoin;
				}

				if (_d.itemBuffCache.contains(GGlobal.itemDoubleGold) ||
				    isCurrencyBuffActive((int) CurrencyType.Gold))
				{
					gameOverHaveGoldBuff = true;
				}

				if (!_d.itemBuffCache.contains(GGlobal.itemDoubleGold) &&
				    isCurrencyBuffActive((int) CurrencyType.Gold))
				{
					cutCurrencyBuff((int) CurrencyType.Gold, 1);
				}

				hme.hquest.checkGameLevelTask(operationList, pass);
				hme.personalAdventure.levelResult(pass, (int) rewardStreakClover);
				break;
			}
			// Nightmare results only clear the pending nightmare here; rewards go through
			// FinishNightmareLevel or FinishNightmareFlopCard.
			case (int) GameType.Nightmare:
			case (int) GameType.NightmareWhack:
			case (int) GameType.NightmareSheep:
			case (int) GameType.NightmareNormalVideo:
			case (int) GameType.NightmarePlane:
				Singleton<CardConditionUtil>.Instance.clearNightmare(false);
				break;
			case (int) GameType.BoardGame:
			{
				hme.boardGame.levelResult(curLevel, pass);
				hme.hquest.checkGameLevelTask(operationList, pass);
				if (pass)
				{
					passLevelNormalReward(mapLevelConfig, rewardCoin, extraCoin, rewardList);
				}
				else
				{
					hme.hrole.delayRefreshCoin.reStart();

					me.role.addCurrency((int) CurrencyType.Gold, extraCoin, AddFiveActionType.BoardGame);
					allCoin = extraCoin;
				}
			}
				break;
			case (int) GameType.OlympicLevel:
				hme.olympic.levelResult(operationList);
				passLevelNormalReward(mapLevelConfig, rewardCoin, extraCoin, rewardList);
				break;
			// Unknown game types are logged and refused, so SendLevelFinishRequest queues nothing
			// for them.
			default:
				me.errorLog("未知类型需要处理", mapLevelConfig.level, mapLevelConfig.useType);
				return false;
		}

		if (allCoin > 0)
		{
			me.quest.taskEvent((int) TaskType.CollectCoin, (int) allCoin);
			hme.piggyBank.levelPass(allCoin);
		}

		return true;
	}

	/// <summary>
	/// Records a fly-in amount for an out-of-level activity. Non-positive amounts, activities
	/// already recorded, ids not in gameOuterFlyActivityId and ids without config are ignored, so
	/// the first amount for an activity wins.
	/// </summary>
	public void AddActivityDeltaNum(int activityId, int num)
	{
		if (num <= 0)
		{
			return;
		}

		if (activityDeltaNum.contains(activityId))
		{
			return;
		}

		foreach (var v in GGlobal.gameOuterFlyActivityId)
		{
			if (activityId == v)
			{
				var activityConfig = GActivityConfig.getG(v);
				if (activityConfig == null)
				{
					return;
				}

				activityDeltaNum.put(v, num);
				return;
			}
		}
	}

	/// <summary>
	/// Raises the stored level by exactly one and runs every per-level side effect. Activities
	/// opening at the new level that need a login are blocked in funcTempObstructSet, and items
	/// unlocking at it grant their reward. passMaxLevel is cleared, so getNormalLeveLevel below
	/// equals the new level.
	/// </summary>
	private void levelLevelUp()
	{
		_d.levelLevel++;
		PlayerPrefs.SetInt(ConstData.MainLevel, _d.levelLevel);
		GActivityConfig.getGDic()
			.forEachValue(v =>
			{
				if (v.openLevel == _d.levelLevel &&
				    hme.hactivity.checkCanJoinActivityForG(v.id))
				{
					var funcConfig = GFunctionConfig.getG(v.functionID);
					if (funcConfig != null && funcConfig.needLoginOpen)
					{
						hme.hfunc.funcTempObstructSet.add(funcConfig.id);
					}
				}
			});
		_d.todayPassLevelNum++;
		_d.curEnterLevelLevel = -1;
		_d.passMaxLevel = false;
		me.quest.taskEvent((int) TaskType.LevelLevelChange, _d.levelLevel);
		//等级变化刷新皮肤数据
		base.refreshPartRoleShowData((int) PlayerShowDataType.levelLevel, _d.levelLevel);

		me.quest.taskEvent((int) TaskType.LevelPassOnceMaxIncome, _d.enterRate);
		foreach (var itemConfig in GItemConfig.getGDic().getValues())
		{
			if (itemConfig != null && itemConfig.limitGameLevel == _d.levelLevel && itemConfig.unlockRewardNum > 0)
			{
				me.bag.addItem(itemConfig.id, itemConfig.unlockRewardNum, AddFiveActionType.LevelLevelUpGetItem);
			}
		}

		me.dispatch((int) GameEvent.LevelLevelChangeFromServer, base.level);
		unlockedItems.clear();
		//检查任务是否有需要解锁的道具
		var itemValues = GItemConfig.getGDic().getValueList();
		var level = hme.hrole.getNormalLeveLevel();
		foreach (var itemConfig in itemValues)
		{
			if (itemConfig.limitGameLevel == level && itemConfig.unlockRewardNum > 0)
			{
				unlockedItems.add(itemConfig);
			}
		}

		hme.activityLimitTimePassLevel.levelLevelUp();
		hme.dinnerParty.OnLevelResult();
		pushNotifyCheck();
		me.func.checkFunctionsForCondition(FuncConditionType.MainLevelLevel);
		
		SdkMnager.FirebasePush.CheckLv(_d.levelLevel);
		FbEventLog.Instance.Log_fb_finish_lv(_d.levelLevel);
		FbEventLog.Instance.Log_fb_finish_register(_d.levelLevel);
		hme.beatBoss.OnLevelResult();
		hme.pigSavingPot.levelLevelUp();
		SdkMnager.thinkData.UserSet("last_level_pass_d1", HGameC.playerUtil.GetLastLevelPassAverage(1));
		SdkMnager.thinkData.UserSet("last_level_pass_d7", HGameC.playerUtil.GetLastLevelPassAverage(7));
		SdkMnager.thinkData.UserSet("last_level_pass_d14", HGameC.playerUtil.GetLastLevelPassAverage(14));
	}

	/// <summary>
	/// Walks every skin config: owned skins whose lock condition now holds are taken away, then any
	/// skin whose unlock condition holds is added. doUnlockRoleSkin skips skins already owned.
	/// </summary>
	public void refreshUnlockRoleSkin()
	{
		GRoleSkinConfig.getGDic().forEachValue(v =>
		{
			if (_d.roleSkinListMap.contains(v.type) &&
			    _d.roleSkinListMap[v.type].contains(v.id) &&
			    checkLock(v.unlockCondition))
			{
				doLockRoleSkin(v.type, v.id);
			}

			if (checkUnlock(v.unlockCondition))
			{
				doUnlockRoleSkin(v.type, v.id);
			}
		});
	}

	/// <summary>
	/// When the removed skin was selected, the first remaining skin of that type in map order is
	/// selected and the change event fires.
	/// </summary>
	public void doLockRoleSkin(int type, int id)
	{
		var subMap = _d.roleSkinListMap.get(type);
		if (subMap != null)
		{
			if (subMap.contains(id))
			{
				subMap.remove(id);
				if (_d.selectRoleSkinMap.get(type) == id)
				{
					var firstId = subMap.getValueList().get(0).id;
					_d.selectRoleSkinMap.put(type, firstId);
					onChangeSkin(type, firstId);
				}
			}
		}
	}

	/// <summary>
	/// Adds a skin locally and runs onUnlockSkin; an owned skin is skipped. For re-unlockable
	/// skins, oneQuestSkinList remembers each id, so the upper-limit quest fires only the first
	/// time even if the skin is locked and unlocked again.
	/// </summary>
	private void doUnlockRoleSkin(int type, int id)
	{
		var subMap = _d.roleSkinListMap.get(type);
		if (subMap == null)
		{
			subMap = new IntObjectMap<RoleSkinData>();
			_d.roleSkinListMap[type] = subMap;
		}

		if (subMap.contains(id))
		{
			return;
		}

		var roleSkinData = new RoleSkinData();
		roleSkinData.id = id;
		roleSkinData.useEndTime = -1;
		subMap.put(id, roleSkinData);
		onUnlockSkin(type, roleSkinData);

		//解锁特殊的皮肤上限计算
		var config = GRoleSkinConfig.getG(type, roleSkinData.id);
		var oneQuestData = _d.oneQuestSkinList[type];
		if (config.isReUnlock)
		{
			if (oneQuestData == null)
			{
				oneQuestData = new IntObjectMap<RoleSkinData>();
				_d.oneQuestSkinList.put(type, oneQuestData);
			}
			
			if (!oneQuestData.contains(id))
			{
				me.quest.taskEvent((int)TaskType.UnlockRoleSkinUpperLimit, type, subMap.size());
				oneQuestData.put(id, roleSkinData);
			}
		}
		else
		{
			me.quest.taskEvent((int)TaskType.UnlockRoleSkinUpperLimit, type, subMap.size());
		}
	}

	//API
	public bool IsRoleSkinUnlocked(int skinType, int skinID)
	{
		// Unlocked means the skin sits in the owned map for its type.
		return _d.roleSkinListMap.contains(skinType) && _d.roleSkinListMap[skinType].contains(skinID);
	}

	public RoleSkinData GetSkinData(int skinType, int skinID)
	{
		if (!_d.roleSkinListMap.contains(skinType))
		{
			return null;
		}

		IntObjectMap<RoleSkinData> skinList = _d.roleSkinListMap[skinType];
		if (skinList.contains(skinID))
		{
			return skinList[skinID];
		}

		return null;
	}

	/// <summary>
	/// A skin is relocked only for condition type 10 while the ads VIP subscription is inactive.
	/// Rows shorter than two entries are logged and never lock.
	/// </summary>
	public bool checkLock(int[] condition)
	{
		var ret = false;
		if (condition.Length < 2)
		{
			me.warnLog("检测皮肤是否已经解锁时,参数不正确");
			return ret;
		}

		if (condition[0] == 10 && !hme.subscribe.isSubActive2(GGlobal.adsVipId))
		{
			ret = true;
		}

		return ret;
	}

	/// <summary>
	/// Evaluates a skin unlock condition row: type first, then its argument. Only
	/// LevelLevelCompleteEnterRate uses args, needing the level gained since args[0]. SeverRegister
	/// compares the creation time in milliseconds against the argument in seconds. LevelLevel and
	/// LessCurrency are "below" checks. Unknown types return false.
	/// </summary>
	public bool checkUnlock(int[] condition, params int[] args)
	{
		var ret = false;
		if (condition.Length < 2)
		{
			me.warnLog("检测皮肤是否已经解锁时,参数不正确");
			return ret;
		}

		int arg = condition[1];
		switch (condition[0])
		{
			case (int) GRoleSkinUnlockConditionType.TextbookDone:
				if (hme.hachievement.getHPartData().completeDatas.contains(arg))
				{
					ret = true;
				}

				break;
			case (int) GRoleSkinUnlockConditionType.LevelLevelComplete:
				if (_d.levelLevel >= arg)
				{
					ret = true;
				}

				break;
			case (int) GRoleSkinUnlockConditionType.PerCheckInNum:
				if (hme.dailyReward.getHPartData().allSignTimes >= arg)
				{
					ret = true;
				}

				break;
			case (int) GRoleSkinUnlockConditionType.PlayerLevel:
				if (_d.level >= arg)
				{
					ret = true;
				}

				break;
			case (int) GRoleSkinUnlockConditionType.ProsperyLv:
				if (hme.building.getHPartData().curProsperityLv >= arg)
				{
					ret = true;
				}

				break;
			case (int) GRoleSkinUnlockConditionType.TotalPlayDay:
				if (hme.hsystem.getHPartData().totalLogin >= arg)
				{
					ret = true;
				}

				break;
			case (int) GRoleSkinUnlockConditionType.First:
				ret = true;
				break;
			case (int) GRoleSkinUnlockConditionType.GetBuildUnLockStyle:
				if (hme.building.isBuildOneBuilding(arg))
				{
					ret = true;
				}

				break;
			case (int) GRoleSkinUnlockConditionType.SubsribeOneCampaignType:
				if (hme.subscribe.isSubActive2(GGlobal.adsVipId))
				{
					ret = true;
				}

				break;
			case (int) GRoleSkinUnlockConditionType.OneMainTaskComplete:
				if (hme.building.hasMainTask(arg))
				{
					ret = true;
				}

				break;
			case (int) GRoleSkinUnlockConditionType.LevelLevelCompleteEnterRate:
				if (args != null && args.Length != 0 && hme.hrole.getHPartData().levelLevel - args[0] >= arg)
				{
					ret = true;
				}

				break;
			case (int) GRoleSkinUnlockConditionType.WinStreakForceBack:
			{
				if (args != null && args.Length != 0)
				{
				}

				break;
			}
			case (int) GRoleSkinUnlockConditionType.SeverRegister:
				return me.system.getPartData().createDate.getTimeMillis() >= arg * 1000L;
			case (int) GRoleSkinUnlockConditionType.DinnerPartyTask:
				if (condition.Length < 3)
				{
					me.warnLog("检测DinnerPartyTask时,参数异常", condition[0]);
					return false;
				}

				var activityId = condition[1];
				var taskId = condition[2];
				if (hme.dinnerParty.hasTask(activityId, taskId))
				{
					ret = true;
				}

				break;
			case (int) GRoleSkinUnlockConditionType.LevelLevel:
				if (_d.levelLevel < arg)
				{
					ret = true;
				}

				break;
			case (int) GRoleSkinUnlockConditionType.LessCurrency:
				if (condition.Length < 3)
				{
					me.warnLog("检测LessCurrency时,参数异常", condition[0]);
					return false;
				}

				var currencyType = condition[1];
				var currencyNum = condition[2];
				ret = hme.hrole.getCurrency(currencyType) < currencyNum;
				break;
			case (int) GRoleSkinUnlockConditionType.MaxStreakSuccess:
				ret = _d.nowLastWinTimes >= arg;
				break;
			case (int) GRoleSkinUnlockConditionType.GetStyleByBuildGroupUnLockInAssignTime:
				if (hme.building.isMainTaskFinsih(arg))
				{
					ret = true;
				}

				break;
		}

		return ret;
	}

	/// <summary>
	/// Sets the absolute end time given by the server, replacing any local extension.
	/// </summary>
	public void refreshItemBuff(int itemID, long time)
	{
		_d.itemBuffDic.put(itemID, time);
		me.dispatch((int) GameEvent.ItemBuffChange);
		RefreshBuffThinkDataLog(itemID);
	}

	/// <summary>
	/// Expired entries are removed on read, and the analytics properties are refreshed for the
	/// removal.
	/// </summary>
	public bool hasItemBuff(int itemID)
	{
		if (!_d.itemBuffDic.contains(itemID))
		{
			return false;
		}

		var curTime = me.getTimeMillis();
		if (_d.itemBuffDic.get(itemID) > curTime)
		{
			return true;
		}
		else
		{
			_d.itemBuffDic.remove(itemID);
			RefreshBuffThinkDataLog(itemID);
			return false;
		}
	}

	/// <summary>
	/// Milliseconds left, floored at 0 and cast to int.
	/// </summary>
	public int getItemBUffLastTime(int itemID)
	{
		var lastTime = (int) (_d.itemBuffDic.get(itemID) - me.getTimeMillis());
		if (lastTime < 0)
		{
			lastTime = 0;
		}

		return lastTime;
	}

	/// <summary>
	/// Resyncs the gold cache to the authoritative value, and refreshes decoration for currency 23.
	/// </summary>
	protected override void toRefreshCurrency(int type, long value)
	{
		base.toRefreshCurrency(type, value);

		switch (type)
		{
			case (int) CurrencyType.Gold:
				_cachedGold = value;
				break;
			case 23:
				hme.decorate.onProsperityChange();
				break;
		}
	}

	/// <summary>
	/// A Facebook bind requests unlock and selection of skin type 1 id 0. Each platform records its
	/// first bind time once, and the platform is saved locally.
	/// </summary>
	public override void onBindPlatform(string uid, string platform)
	{
		base.onBindPlatform(uid, platform);

		if (platform.Equals("facebook"))
		{
			hme.hrole.UnlockSkinAndChange(1, 0);
			SdkMnager.thinkData.UserSetOnce("fb_bind_time", TimeUtil.GetUtcTsl());
			HGameC.playerUtil.ThinkDataUpdateProperty("is_bind_fb");
		}
		else if (platform.Equals("apple"))
		{
			SdkMnager.thinkData.UserSetOnce("ap_bind_time", TimeUtil.GetUtcTsl());
			HGameC.playerUtil.ThinkDataUpdateProperty("is_bind_ap");
		}
		else if (platform.Equals("google"))
		{
			SdkMnager.thinkData.UserSetOnce("google_bind_time", TimeUtil.GetUtcTsl());
			HGameC.playerUtil.ThinkDataUpdateProperty("is_bind_google");
		}

		HGameC.loginController.saveLocalPlatform(uid, platform, false);
	}

	/// <summary>
	/// Double clover needs both a level flagged for it and a first pass.
	/// </summary>
	private bool firstPassDoubleClover(int doubleClover)
	{
		return doubleClover > 0 && getHPartData().isFirstPass;
	}

	/// <summary>
	/// Pass false when the failure has already been sent. Touch is re-enabled with a 30000 timeout
	/// before routing.
	/// </summary>
	public void onLevelFail(bool sendFailLevel = true)
	{
		if (sendFailLevel)
		{
			SendFailLevel();
		}

		GUIControl.setTouchEnabled(true, 30000);
		afterLevelFailed();
	}

	/// <summary>
	/// Routes the player after a failure by game type: back to the hall, or reopen the entry window
	/// for another try. DLC dice levels reopen only while a DLC ticket remains. Main-line levels
	/// may show a retry interstitial first, with touch disabled until its callback reopens the
	/// window.
	/// </summary>
	private void afterLevelFailed()
	{
		GUIControl.setTouchEnabled(true, 30000);
		//失败后非常规情况处理
		var curLevelLevel = getCurRealLevelLevel2();
		var mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), curLevelLevel);
		switch (mapLevelConfig.useType)
		{
			case (int) GameType.Cake:
				break;
			case (int) GameType.DailyChallenge:
			case (int) GameType.GuideBaldLevel:
			case (int) GameType.BigManGame:
			case (int) GameType.Monopoly:
			case (int) GameType.ConstellChallenge:
			case (int) GameType.Nightmare:
			case (int) GameType.NightmareSheep:
			case (int) GameType.NightmareChoose:
			case (int) GameType.NightmareNormalVideo:
				HGameC.scene.FromGameToHall(null, -1);
				HGameC.playerUtil.isSpecialLvFail = true;
				break;
			case (int) GameType.DiceStore:
				if (Singleton<DlcControl>.Instance.isInDlc)
				{
					if (HGameC.player.dlc.getDlcData(Singleton<DlcControl>.Instance.currentDlcId).ticket > 0)
					{
						HGameUI.enterLevel.Open2(false, mapLevelConfig.useType, true);
					}
					else
					{
						Singleton<DlcControl>.Instance.needOpenBuyTicket = true;
						HGameC.scene.FromGameToHall(null, -1);
					}
				}
				else
				{
					HGameC.scene.FromGameToHall(null, -1);
				}

				break;
			case (int) GameType.Adventure:
				if (Singleton<AdventureControl>.Instance.IsInAdventure)
				{
					HGameUI.enterLevel.Open2(false, mapLevelConfig.useType, true);
				}
				else
				{
					HGameC.scene.FromGameToHall(null, -1);
				}

				break;
			case (int) GameType.PersonalAdventure:
				var data = Singleton<PersonalAdventureControl>.Instance.CurrentData;
				if (Singleton<PersonalAdventureControl>.Instance.IsInPersonalAdventure)
				{
					HGameC.player.hrole.preEnterLevel(data.levelLevel);
				}

				HGameUI.enterLevel.Open2(false, mapLevelConfig.useType, true);
				break;
			case (int) GameType.MainLevel:
				if (HGameC.playerUtil.IsShowRetryInters())
				{
					GUIControl.setTouchEnabled(false, 40000);
					HGameC.playerUtil.ShowRetryInters(() =>
					{
						HGameUI.enterLevel.Open2(false, mapLevelConfig.useType, true);
						GUIControl.setTouchEnabled(true, 30000);
					});
				}
				else
				{
					HGameUI.enterLevel.Open2(false, mapLevelConfig.useType, true);
				}

				break;
			default:
				HGameC.scene.FromGameToHall(null, -1);
				break;
		}
	}

	/// <summary>
	/// A pending nightmare takes priority over the main line, and at the real maximum only the tip
	/// and maxLevelCallback run.
	/// </summary>
	public void enterMainLevel(Action maxLevelCallback = null, Action enterLevelCallback = null)
	{
		if (Singleton<CardConditionUtil>.Instance.hasNightmareLevel())
		{
			HGameUI.nightmareEnterLevel.Open(false);
		}
		else
		{
			if (hme.hrole.isRealMaxLevel())
			{
				HGameUI.getTips().showText(GTextEnum.Level_max_tips, default(Vector3), 1200);
				if (maxLevelCallback != null)
				{
					maxLevelCallback();
				}
			}
			else
			{
				if (enterLevelCallback != null)
				{
					enterLevelCallback();
				}

				HGameUI.enterLevel.Open(false);
			}
		}
	}

	public void enterSpecialLevel(int levelId)
	{
		HGameC.player.hrole.preEnterLevel(levelId);
		HGameUI.enterLevel.Open2(true);
	}

	/// <summary>
	/// Currency buffs are counted in uses, not time; a new type starts at count.
	/// </summary>
	public void addCurrencyBuff(int currencyType, int count)
	{
		if (_d.currencyBuffDic.contains(currencyType))
		{
			_d.currencyBuffDic.put(currencyType, _d.currencyBuffDic.get(currencyType) + count);
		}
		else
		{
			_d.currencyBuffDic.addValue(currencyType, count);
		}

		Ctrl.localLog(string.Format("刷新buff buff类型: {0} buff数量:{1}", currencyType,
			_d.currencyBuffDic.get(currencyType)));
		me.dispatch((int) GameEvent.ChangeCurrencyBuff, currencyType);
	}

	/// <summary>
	/// Lowers the use count, not below 0. The change event fires even when the type has no entry.
	/// </summary>
	public void cutCurrencyBuff(int currencyType, int count)
	{
		if (_d.currencyBuffDic.contains(currencyType))
		{
			_d.currencyBuffDic.put(currencyType, _d.currencyBuffDic.get(currencyType) - count);
			if (_d.currencyBuffDic.get(currencyType) < 0)
			{
				_d.currencyBuffDic.put(currencyType, 0);
			}
		}

		me.dispatch((int) GameEvent.ChangeCurrencyBuff, currencyType);
	}

	public bool isCurrencyBuffActive(int currencyType)
	{
		return _d.currencyBuffDic.contains(currencyType) && _d.currencyBuffDic.get(currencyType) > 0;
	}

	public int getCurrencyBuffCount(int currencyType)
	{
		if (_d.currencyBuffDic.contains(currencyType))
		{
			return _d.currencyBuffDic.get(currencyType);
		}

		return 0;
	}

	public void clearSkinCache()
	{
		if (skinCache != null)
		{
			skinCache.clear();
		}
	}

	public void onZoneDaily()
	{
		_d.shareTimes.clear();
	}

	/// <summary>
	/// Only types shared at least once today are checked against the daily limit; onZoneDaily
	/// clears the counts.
	/// </summary>
	public bool isReachMaxShare(int type)
	{
		if (_d.shareTimes.contains(type))
		{
			var shareConfig = GShareConfig.getG(type);
			return _d.shareTimes.get(type) >= shareConfig.shareNum;
		}

		return false;
	}

	//每日刷新

	public override void onSecond(int delay)
	{
		var nextDailyTime = DateControl.getNextDailyTime();
		if (_nextDailyTime <= 0)
		{
			_nextDailyTime = nextDailyTime;
			return;
		}

		if (nextDailyTime > _nextDailyTime)
		{
			_nextDailyTime = nextDailyTime;
			DailyRefresh();
		}
	}

	/// <summary>
	/// Archives today's passed-level count (keeping the latest 20 days), clears today's counters
	/// and cost sums, and sets the daily rate count to -1 so checkDailyRateActive recounts it.
	/// </summary>
	private void DailyRefresh()
	{
		_d.dailyRateActiveCount = -1;
		_d.passLevelNumList.add(_d.todayPassLevelNum);
		_d.todayPassLevelNum = 0;
		_d.todayFailLevelNum = 0;
		if (_d.passLevelNumList.length() > 20)
		{
			_d.passLevelNumList.remove(0);
		}

		Array.Clear(_d.todayCostCurrencies, 0, _d.todayCostCurrencies.Length);
		SdkMnager.thinkData.UserSet("last_level_pass_d1", HGameC.playerUtil.GetLastLevelPassAverage(1));
		SdkMnager.thinkData.UserSet("last_level_pass_d7", HGameC.playerUtil.GetLastLevelPassAverage(7));
		SdkMnager.thinkData.UserSet("last_level_pass_d14", HGameC.playerUtil.GetLastLevelPassAverage(14));
	}

	/// <summary>
	/// Nightmare levels price extra cards from the current main-line level. The store price for the
	/// nth purchase uses discount type 4 and is multiplied by the bet when propPriceBet is on.
	/// </summary>
	public int getAddCardCost(GMapLevelConfig levelData, int addCardTimes)
	{
		if (levelData.useType == (int) GameType.Nightmare)
		{
			var curLevelLevelId = getNormalRealLevelLevel();
			levelData = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), curLevelLevelId);
		}

		var abnTestType = hme.hrole.getAbnTestType();
		return hme.store.getMapLevelCost1(levelData.GetExtraCardCostId(abnTestType), addCardTimes, hme.hrole.getDiscount(4)) *
		       hme.hrole.getPropPriceBet();
	}

	/// <summary>
	/// Same price as getAddCardCost with a discount of 1, giving the undiscounted total.
	/// </summary>
	public int GetTotalCost(GMapLevelConfig levelData, int addCardTimes)
	{
		if (levelData.useType == (int) GameType.Nightmare)
		{
			var curLevelLevelId = getNormalRealLevelLevel();
			levelData = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), curLevelLevelId);
		}

		var abnTestType = hme.hrole.getAbnTestType();
		return hme.store.getMapLevelCost1(levelData.GetExtraCardCostId(abnTestType), addCardTimes, 1) *
		       hme.hrole.getPropPriceBet();
	}

	public void ChangeCampaignFromServer(string campaign, string mediasource)
	{
		_d.adCampaign = campaign;
		_d.mediaSource = mediasource;
		Debug.LogWarning("来自服务器的campaign刷新");
		EventTracker.Instance().Add("campaign", campaign).Add("mediasource", mediasource)
			.LogEvent("ServerCampaign");
	}

	/// <summary>
	/// Queues the gold as offline work first, then adds it locally and logs it.
	/// </summary>
	public void offlineAddGold(int gold, string reason)
	{
		//离线奖励金币. 如果第二次进入游戏后缓存数据没有收到,则计算这个临时缓存
		var createWorkData = new GameRewardCoinCWData();
		createWorkData.coin = gold;
		createWorkData.fromReason = reason;

		GameC.offline.addOfflineWork(createWorkData);

		//汇报数数
		PeltaLorLog.Instance.LogGoldReward(gold, reason);

		hme.hrole.addCurrency((int) CurrencyType.Gold, gold, AddFiveActionType.OfflineAddGold);
	}

	/// <summary>
	/// Collects rewards earned inside the level; null is ignored. The list is sent by
	/// SendLevelFinishRequest and cleared there and on each entry.
	/// </summary>
	public void OutAddReward(ItemData add)
	{
		if (add == null)
		{
			return;
		}

		if (_rewardList == null)
		{
			_rewardList = new SList<ItemData>();
		}

		_rewardList.add(add);
	}

	public bool fbLikeRewarded()
	{
		return _d.fbLinkRewarded;
	}

	/// <summary>
	/// True while today's shares of this type are below shareRewardNum, and only for types with a
	/// reward configured.
	/// </summary>
	public bool haveShareReward(int type)
	{
		var shareCfgModel = GShareConfig.getG(type);
		if (shareCfgModel == null)
		{
			me.warnLog("不存在的分享类型", type);
			return false;
		}

		if (shareCfgModel.rewardId < 1)
		{
			me.warnLog("没有配置分享奖励", type);
			return false;
		}

		return _d.shareTimes.get(type) < shareCfgModel.shareRewardNum;
	}

	/// <summary>
	/// The share is queued and counted for the quest before any checks, and the counter stops at
	/// shareNum. A reward is given only while the count stays within shareRewardNum; with a limit
	/// of 2, the third share is counted but unrewarded.
	/// </summary>
	public void shareFinish(int type)
	{
		var shareCWData = new ShareCWData();
		shareCWData.type = type;
		GameC.offline.addOfflineWork(shareCWData);
		var shareCfgModel = GShareConfig.getG(type);
		if (shareCfgModel == null)
		{
			me.warnLog("不存在的分享类型", type);
			return;
		}

		me.quest.taskEvent((int) TaskType.ShareSuccessTimes);
		var oldTime = _d.shareTimes.get(type);
		if (_d.shareTimes.contains(type))
		{
			if (oldTime >= shareCfgModel.shareNum)
			{
				me.warnLog("已经达到最大分享次数", type);
				return;
			}
		}

		_d.shareTimes.remove(type);
		var curTime = oldTime + 1;
		_d.shareTimes.addValue(type, curTime);
		if (shareCfgModel.rewardId > 0)
		{
			if (curTime > shareCfgModel.shareRewardNum)
			{
				me.warnLog("今日分享奖励次数已耗尽", type);
				return;
			}

			me.bag.addRewardAbs(shareCfgModel.rewardId, AddFiveActionType.ZoneGetReward);
			var rewardConfig = RewardConfig.get(shareCfgModel.rewardId);
			PeltaLorLog.Instance.LogReward(rewardConfig.getShowItems(), "share", 0);
			HGameUI.awesomeItem.Open(true, rewardConfig.getShowItems());
			Debug.LogWarning("完成分享成功 " + type);
		}
	}

	/// <summary>
	/// The like is always queued; the reward is granted only once, guarded by fbLinkRewarded.
	/// </summary>
	public void rewardFbLike()
	{
		var fbLinkCWData = new FbLikeCWData();
		GameC.offline.addOfflineWork(fbLinkCWData);
		if (!_d.fbLinkRewarded)
		{
			me.bag.addReward(GGlobal.fbLinkReward, AddFiveActionType.FBLikeGetReward);
			_d.fbLinkRewarded = true;
			var rewardConfig = RewardConfig.get(GGlobal.fbLinkReward);
			PeltaLorLog.Instance.LogReward(rewardConfig.getShowItems(), "fbLinkLike", 0);
			HGameUI.awesomeItem.Open(true, rewardConfig.getShowItems());
		}
		else
		{
			me.warnLog("粉丝页奖励已领取过");
		}
	}

	/// <summary>
	/// Clears both entry sources, so getCurLevelLevel2 falls back to the main-line level.
	/// </summary>
	public void clearPreEnterLevel()
	{
		_preCurEnterLevelLevel = -1;
		_d.curEnterLevelLevel = -1;
	}

	/// <summary>
	/// Types handled here ignore the base result, and rows shorter than two entries fail. AdLayer
	/// matches the current ad layer against any listed value. AnyFunEventOpen returns false as soon
	/// as one listed event is open.
	/// </summary>
	public override bool checkOneRoleCondition(int[] args, bool needNotice)
	{
		var result = base.checkOneRoleCondition(args, needNotice);

		var type = args[0];

		switch (type)
		{
			case (int) GRoleConditionType.LevelLevel:
				if (args.Length < 2)
				{
					return false;
				}
	
				return hme.hrole.getHPartData().levelLevel >= args[1];
			case (int) GRoleConditionType.PictureBookCollect:
				if (args.Length < 2)
				{
					return false;
				}
	
				return hme.building.getHPartData().completeSets.contains(args[1]);
			case (int) GRoleConditionType.FriendMoments:
				if (args.Length < 2)
				{
					return false;
				}
	
				return hme.friendMoments.hasMomentsMsg(args[1]);
			case (int) GRoleConditionType.NoAbnTest:
				if (args.Length < 2)
				{
					return false;
				}
	
				return !(hme.hrole.getHPartData().abnTest == args[1]);
			case (int) GRoleConditionType.IsAbnTest:
				if (args.Length < 2)
				{
					return false;
				}
	
				return hme.hrole.getHPartData().abnTest == args[1];
			case (int) GRoleConditionType.AdLayer:
				if (args.Length < 2)
				{
					return false;
				}

				var match = false;
				var curLayer = hme.advertise.noAdsLayerType();
				for (int i = 1; i < args.Length; i++)
				{
					if (args[i] == curLayer)
					{
						match = true;
						break;
					}
				}

				return match;
			case (int) GRoleConditionType.RegisterTimeFromToday:
				if (args.Length < 2)
				{
					return false;
				}

				var createTime = me.system.getPartData().createDate.getTimeMillis();
				// Whole days between account creation and now must reach args[1].
				int days = TimeUtils.getDisBetweenDay(createTime, me.getTimeMillis());
				return days >= args[1];
			case (int) GRoleConditionType.LessMainLevel:
				if (args.Length < 2)
				{
					return false;
				}

				return _d.levelLevel < args[1];
			case (int) GRoleConditionType.IsNewAbnTest:
				if (args.Length < 2)
				{
					return false;
				}

				return hme.hrole.getHPartData().newAbnTest == args[1];
			case (int) GRoleConditionType.NoNewAbnTest:
				if (args.Length < 2)
				{
					return false;
				}

				return !(hme.hrole.getHPartData().newAbnTest == args[1]);
			case (int) GRoleConditionType.AnyFunEventOpen:
				if (args.Length < 2)
				{
					return false;
				}

				for (int i = 1; i < args.Length; i++)
				{
					var eventId = args[i];
					if (hme.funEventGroup.isEventOpen(eventId, -1, true))
					{
						return false;
					}
				}

				return true;
			default:
				return result;
		}
	}

	/// <summary>
	/// Applies the stored test group to the configs that have group variants before login proceeds.
	/// </summary>
	public override void beforeLogin()
	{
		var activeAB = _d.abnTest;
		GMonoplyMapConfig.afterReadConfigAllABNTest(activeAB);
		GActivityTiggerSlotsConfig.afterReadConfigAllABNTest(activeAB);
		GSubsectionRankConfig.afterReadConfigAllABNTest(activeAB);
		GWinningStreakMainConfig.afterReadConfigAllABNTest(activeAB);
		GActivityAnniversaryMainConfig.afterReadConfigAllABNTest(activeAB);
	}

	/// <summary>
	/// Checks run in order and later matches override earlier ones, so "roas" or "other" wins over
	/// "install", which wins over "organic" and "aeo". For example, "install_aeo" gives 0. No match
	/// keeps 2.
	/// </summary>
	public int getCampaignType()
	{
		var cam = _d.adCampaign.ToLowerInvariant();
		int campaignType = 2; //"roas"
		// 0安装量 1自然量 2非安装量 3aeo
		if (cam.Contains("aeo"))
		{
			campaignType = 3;
		}

		if (cam.Contains("organic"))
		{
			campaignType = 1;
		}

		if (cam.Contains("install"))
		{
			campaignType = 0;
		}

		if (cam.Contains("roas") || cam.Contains("other"))
		{
			campaignType = 2;
		}

		return campaignType;
	}

	/// <summary>
	/// The last keyword config found in the campaign string wins; no match gives 0.
	/// </summary>
	public int getCampaignKeyWorldType()
	{
		var cam = HGameC.playerUtil.GetPlayerCampaign();
		cam = cam.ToLowerInvariant();
		var campaignType = 0;
		var confs = GAdCampaignKeywordConfig.getGDic();
		for (int i = 0; i < confs.Length; i++)
		{
			if (confs[i] == null)
			{
				continue;
			}

			if (cam.Contains(confs[i].keyword.ToLowerInvariant()))
			{
				campaignType = confs[i].id;
			}
		}

		return campaignType;
	}

	/// <summary>
	/// Runs item or reward role actions on top of the base. Rows with the wrong length are ignored.
	/// num scales the effect: discount buffs are added num times, and item buff duration is args[2]
	/// seconds times 1000 times num in milliseconds.
	/// </summary>
	public override void doOneRoleAction(int[] args, int num, int way)
	{
		base.doOneRoleAction(args, num, way);

		var argsActionType = args[0];

		switch (argsActionType)
		{
			case (int) GRoleActionType.AddRoleSkin:
				if (args.Length != 3)
				{
					me.warnLog("GRoleActionType.AddRoleSkin参数错误", args.Length);
					return;
				}

				hme.hrole.unLockRoleSkin(args[1], args[2], true, true);
				break;
			case (int) GRoleActionType.GetBuildingSkinAppear:
				if (args.Length != 2)
				{
					return;
				}

				hme.building.unlockBuildingItemWithGroup(args[1], true);
				break;
			case (int) GRoleActionType.AddBuildingSkinLaterChange:
				if (args.Length != 2)
				{
					me.warnLog("GRoleActionType.AddBuildingSkinLaterChange", args.Length);
					return;
				}

				hme.building.unlockBuildingItemWithGroup(args[1], true, false, 0);
				break;
			case (int) GRoleActionType.GetDecorateAppear:
				if (args.Length != 2)
				{
					return;
				}

				hme.building.unlockBuildingItem(args[1], true);
				break;

			case (int) GRoleActionType.AddBuffDiscountTimeLimit:
				if (args.Length != 4)
				{
					return;
				}

				for (var i = 0; i < num; i++)
				{
					addDiscountBuffTimeLimit(args[1], args[2], args[3]);
				}

				break;
			case (int) GRoleActionType.AddBuffDiscountLimitedTimes:
				if (args.Length != 4)
				{
					return;
				}

				for (var i = 0; i < num; i++)
				{
					addDiscountBuffLimitedTimes(args[1], args[2], args[3]);
				}

				break;
			case (int) GRoleActionType.AddItemBuff:
				if (args.Length != 3)
				{
					me.warnLog("GItemToolUseActionType.AddItemBuff参数错误", args.Length);
					return;
				}

				hme.hrole.addItemBuff(args[1], args[2] * 1000 * num);
				break;
			case (int) GRoleActionType.DecorateItem:
				if (args.Length != 2)
				{
					me.warnLog("GRoleActionType.AddDecorateItem", args.Length);
					return;
				}

				if (!hme.decorate.checkItemCanGain(args[1], num, false))
				{
					break;
				}

				hme.decorate.addItem(args[1], num, false, true);
				break;
			case (int) GRoleActionType.AnniversaryScore:
				if (args.Length != 3)
				{
					me.warnLog("GItemToolUseActionType.AddItemBuff参数错误", args.Length);
					return;
				}

				var id = args[1];
				var add = args[2] * num;
				hme.anniversary.addScore(id, add);
				break;
			case (int) GRoleActionType.BoardGame:
			{
				if (args.Length != 3)
				{
					me.warnLog("GItemToolUseActionType.AddItemBuff参数错误", args.Length);
					return;
				}

				var boardCardType = args[1];
				var cardNum = args[2] * num;
				hme.boardGame.addHandCard(boardCardType, cardNum);
				break;
			}
			case (int) GRoleActionType.ActivityBoxKey:
			{
				if (args.Length != 3)
				{
					me.warnLog("GRoleActionType.ActivityBoxKey", args.Length);
					return;
				}

				hme.activityBox.onAddKey(args[1], args[2], num);
				break;
			}
			case (int) GRoleActionType.GridTaskAddScore:
				if (args.Length != 3)
				{
					me.warnLog("GItemToolUseActionType.AddItemBuff参数错误", args.Length);
					return;
				}

				var funcId = args[1];
				var score = args[2] * num;
				hme.gridTask.addScore(funcId, score);
				break;
			case (int) GRoleActionType.BoxCollectBox:
				if (args.Length != 3)
				{
					me.warnLog("GRoleActionType.BoxCollectBox", args.Length);
					return;
				}

				hme.boxCollect.AddBox(args[1], args[2]);
				break;
		}
	}

	/// <summary>
	/// Unlocks a skin on the client. An already owned skin is only converted into its sell gold
	/// when it came from an item. Without force, only gold-buy skins unlock here: the currency type
	/// and amount come from unlockCondition[1] and [2], and are checked and then spent.
	/// </summary>
	private void unLockRoleSkin(int type, int id, bool force, bool fromItem)
	{
		var roleSkinConfig = GRoleSkinConfig.getG(type, id);
		if (roleSkinConfig == null)
		{
			me.debugLog("客户端解锁皮肤时,id不存在", id);
			return;
		}

		var roleSkinRoleMap = _d.roleSkinListMap.get(type);
		if (roleSkinRoleMap != null && roleSkinRoleMap.contains(id))
		{
			if (fromItem)
			{
				addCurrency((int) CurrencyType.Gold, roleSkinConfig.sellCoin,
					AddFiveActionType.RoleSkinSell);
			}

			hme.log(8, "客户端解锁皮肤时,此皮肤已经解锁过,转化为金币", id, fromItem);
			return;
		}

		if (!force)
		{
			var unlockCondition = roleSkinConfig.unlockCondition;
			if (unlockCondition[0] != (int) GRoleSkinUnlockConditionType.MoneyBuy)
			{
				//除了金币解锁，金币自动解锁皮肤类型外，其他全部在服务端监听
				me.debugLog("客户端解锁皮肤时,类型为被动类型", type);
				return;
			}

			if (!me.role.hasCurrency(unlockCondition[1], unlockCondition[2]))
			{
				me.debugLog("客户端解锁皮肤时,货币不足");
				return;
			}

			me.role.costCurrency(unlockCondition[1], unlockCondition[2], AddFiveActionType.RoleSkinSelectBuy);
		}

		doUnlockRoleSkin(type, id);
		me.debugLog("解锁了一个皮肤", type, id);
	}

	//判断是不是当前类型的关卡
	public bool isLevelType(int useType)
	{
		var curLevelLevel = getCurRealLevelLevel2();
		return GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), curLevelLevel).useType == useType;
	}

	/// <summary>
	/// Only rateNum 1 grants the configured rate reward and shows it.
	/// </summary>
	public void sendRateReward(int rateNum)
	{
		if (rateNum == 1)
		{
			var reward = HGameC.playerUtil.GetRateConf("rateReward");
			me.bag.addReward(reward, (int) PopType.POP_TYPE_RATE);
			var rewardConfig = RewardConfig.get(reward);
			if (rewardConfig != null)
			{
				HGameUI.awesomeItem.Open(false, rewardConfig.getShowItems());
			}
		}
	}

	//Buff折扣部分API
	public void onRefreshBuffDiscount(BuffDiscountOneData oneData)
	{
		#region 寻找对应折扣数据

		SList<BuffDiscountOneData> listData;
		if (!_d.buffDiscountMap.contains(oneData.buffType))
		{
			_d.buffDiscountMap.put(oneData.buffType, listData = new SList<BuffDiscountOneData>());
		}
		else
		{
			listData = _d.buffDiscountMap.get(oneData.buffType);
		}

		BuffDiscountOneData oldData = null;
		for (var i = 0; i < listData.length(); i++)
		{
			if (listData.get(i).discount == oneData.discount
			    && listData.get(i).isLimitTime == oneData.isLimitTime)
			{
				oldData = listData.get(i);
				break;
			}
		}

		#endregion

		#region 刷新比较数据

		if (oldData == null)
		{
			listData.add(oneData);
		}
		else
		{
			oldData.endTime = oneData.endTime;
			oldData.lastTimes = oneData.lastTimes;
			oldData.getTime = oneData.getTime;
		}

		#endregion

		me.dispatch((int) GameEvent.PhoneDiscountChange);
	}

	/// <summary>
	/// Extends a time-limited discount by lastTime seconds. getAppointBuffData first moves an
	/// expired end time to now, so a buff that lapsed yesterday given 3600 ends one hour from now.
	/// </summary>
	public void addDiscountBuffTimeLimit(int type, int discount, int lastTime)
	{
		var oneData = getAppointBuffData(type, discount, true);
		oneData.endTime += lastTime * 1000;
		me.dispatch((int) GameEvent.PhoneDiscountChange);
		me.debugLog("添加了一个折扣限时buff", type, discount, lastTime);
	}

	/// <summary>
	/// Adds uses to a counted discount; an exhausted entry has its times reset to now first.
	/// </summary>
	public void addDiscountBuffLimitedTimes(int type, int discount, int times)
	{
		var oneData = getAppointBuffData(type, discount, false);
		oneData.lastTimes += times;
		me.dispatch((int) GameEvent.PhoneDiscountChange);
		me.debugLog("添加了一个折扣限次buff", type, discount, times);
	}

	//自动创建Buff相关数据
	private BuffDiscountOneData getAppointBuffData(int type, int discount, bool isLimitTime)
	{
		#region 获取对应类型的折扣列表

		SList<BuffDiscountOneData> listData;
		if (!_d.buffDiscountMap.contains(type))
		{
			_d.buffDiscountMap.put(type, listData = new SList<BuffDiscountOneData>());
		}
		else
		{
			listData = _d.buffDiscountMap.get(type);
		}

		#endregion

		//寻找指定折扣
		BuffDiscountOneData curData = null;
		for (var i = 0; i < listData.length(); i++)
		{
			//查看下限时的还是计次的
			if (listData.get(i).discount == discount
			    && listData.get(i).isLimitTime == isLimitTime)
			{
				curData = listData.get(i);
				break;
			}
		}

		//如果没有找到创建一个
		if (curData == null)
		{
			curData = new BuffDiscountOneData();
			listData.add(curData);
			curData.buffType = type;
			curData.discount = discount;
			curData.getTime = me.getTimeMillis();
			curData.endTime = me.getTimeMillis();
			curData.isLimitTime = isLimitTime;
		}
		else
		{
			if (curData.isLimitTime)
			{
				if (curData.endTime < me.getTimeMillis())
				{
					curData.endTime = me.getTimeMillis();
					curData.getTime = me.getTimeMillis();
				}
			}
			else
			{
				if (curData.lastTimes == 0)
				{
					curData.endTime = me.getTimeMillis();
					curData.getTime = me.getTimeMillis();
				}
			}
		}

		return curData;
	}

	/// <summary>
	/// Time-limited discounts take precedence; the counted ones are used only when the time-limited
	/// product is exactly 1.
	/// </summary>
	public decimal getDiscount(int type)
	{
		var disconunt = getDiscount(type, true);
		if (disconunt == 1)
		{
			disconunt = getDiscount(type, false);
		}

		return disconunt;
	}

	//获取对应类型的最低折扣,summury:最低为1
	public decimal getDiscount(int type, bool isLimitTime)
	{
		var discount = (decimal) 1;

		if (_d.buffDiscountMap.contains(type))
		{
			var buffDiscountList = _d.buffDiscountMap.get(type);
			var cur = (decimal) 1;
			var curTime = me.getTimeMillis();
			BuffDiscountOneData oldestOne = null;
			for (var i = 0; i < buffDiscountList.length(); i++)
			{
				var oneData = buffDiscountList.get(i);
				if (oneData.isLimitTime == isLimitTime)
				{
					if (isLimitTime)
					{
						if (oneData.endTime > curTime)
						{
							cur *= (decimal) (oneData.discount / 1000.0d);
						}
					}
					else
					{
						if (oneData.lastTimes > 0)
						{
							if (oldestOne == null)
							{
								oldestOne = oneData;
								cur = (decimal) (oneData.discount / 1000.0d);
							}
							else
							{
								if (oneData.getTime < oldestOne.getTime)
								{
									oldestOne = oneData;
									cur = (decimal) (oneData.discount / 1000.0d);
								}
							}
						}
					}
				}
			}

			discount = cur;
		}

		return discount;
	}

	/// <summary>
	/// True when any entry of the given kind is still running or still has uses.
	/// </summary>
	public bool hasBuffDiscount(int type, bool isLimitTime = false)
	{
		if (!_d.buffDiscountMap.contains(type))
		{
			return false;
		}

		var curTime = me.getTimeMillis();
		var buffDiscountList = _d.buffDiscountMap.get(type);
		for (var i = 0; i < buffDiscountList.length(); i++)
		{
			var oneData = buffDiscountList.get(i);
			if (oneData.isLimitTime == isLimitTime)
			{
				if (isLimitTime && oneData.endTime > curTime)
				{
					return true;
				}

				if (!isLimitTime && oneData.lastTimes > 0)
				{
					return true;
				}
			}
		}

		return false;
	}

	//消耗一次Buff
	public void costBuffDiscount(int type)
	{
		if (!_d.buffDiscountMap.contains(type))
		{
			return;
		}

		var buffDiscountList = _d.buffDiscountMap.get(type);
		BuffDiscountOneData bestOne = null;
		for (var i = 0; i < buffDiscountList.length(); i++)
		{
			if (buffDiscountList.get(i).isLimitTime && buffDiscountList.get(i).endTime > me.getTimeMillis())
			{
				//消耗了一个限时的,直接返回,不改变次数
				return;
			}

			if (buffDiscountList.get(i).lastTimes > 0)
			{
				if (bestOne == null)
				{
					bestOne = buffDiscountList.get(i);
				}
				else
				{
					if (buffDiscountList.get(i).getTime < bestOne.getTime)
					{
						bestOne = buffDiscountList.get(i);
					}
				}
			}
		}

		if (bestOne != null)
		{
			bestOne.lastTimes--;
			me.dispatch((int) GameEvent.PhoneDiscountChange);
		}
	}

	/// <summary>
	/// Milliseconds left on the first running time-limited entry, or 0.
	/// </summary>
	public int getBuffDiscountLastTime(int type)
	{
		//默认时间过期了
		var time = 0;
		if (!_d.buffDiscountMap.contains(type))
		{
			return time;
		}

		var buffDiscountList = _d.buffDiscountMap.get(type);
		for (var i = 0; i < buffDiscountList.length(); i++)
		{
			if (buffDiscountList.get(i).isLimitTime)
			{
				//找到一个有效的正在持续中的
				if (buffDiscountList.get(i).endTime > me.getTimeMillis())
				{
					return (int) (buffDiscountList.get(i).endTime - me.getTimeMillis());
				}
			}
		}

		return time;
	}

	public long getCoin()
	{
		return _cachedGold;
	}

	//等级升级时额外操作

	public void onPassLevelLevel(bool isFirstPass, int enterRate)
	{
		if (isFirstPass)
		{
			hme.limitTimePassLevel.LevelLevelUp(enterRate);
		}
	}

	/// <summary>
	/// Lists the game types whose levels award clovers.
	/// </summary>
	public bool levelUseClover(int useType)
	{
		if (useType == (int) GameType.MainLevel
		    || useType == (int) GameType.DiceStore
		    || useType == (int) GameType.NewTower
		    || useType == (int) GameType.Adventure
		    || useType == (int) GameType.PersonalAdventure
		    || useType == (int) GameType.ConstellChallenge)
		{
			return true;
		}

		return false;
	}

	public bool levelUseEnterRate(int useType)
	{
		return true;//目前改成了全关卡都可以用
	}

	/// <summary>
	/// The bet selected for the next entry prices items when propPriceBet is on; levelUseEnterRate
	/// is true for every type, so only the flag matters.
	/// </summary>
	public int getPropPriceBet(int useType)
	{
		if (!GGlobal.propPriceBet || !hme.hrole.levelUseEnterRate(useType))
		{
			return 1;
		}

		return mainEnterRate;
	}

	/// <summary>
	/// Unlike the overload above, this uses the bet the current level was entered with.
	/// </summary>
	public int getPropPriceBet()
	{
		if (!GGlobal.propPriceBet)
		{
			return 1;
		}

		return _d.enterRate;
	}

	/// <summary>
	/// Items consumed per use: the selected bet when propUseBet is on, otherwise 1.
	/// </summary>
	public int getPropCostNum(int useType)
	{
		if (!GGlobal.propUseBet || !hme.hrole.levelUseEnterRate(useType))
		{
			return 1;
		}

		return mainEnterRate;
	}

	/// <summary>
	/// Like the overload above, but uses the bet the current level was entered with.
	/// </summary>
	public int getPropCostNum()
	{
		if (!GGlobal.propUseBet)
		{
			return 1;
		}

		return _d.enterRate;
	}

	/// <summary>
	/// Bag count minus the needed count; negative means a shortfall, for example 1 held at bet 3
	/// gives -2.
	/// </summary>
	public int getNeedBuyNum(int itemId, int useType)
	{
		var costNum = getPropCostNum(useType);
		return hme.hbag.getBagNumByItemId(itemId) - costNum;
	}

	public bool hasEnoughItem(int itemId, int useType)
	{
		return getNeedBuyNum(itemId, useType) >= 0;
	}

	/// <summary>
	/// Never less than 1, so callers always buy at least one.
	/// </summary>
	public int needBuyCount(int[] useParams)
	{
		var result = needBuyCount1(useParams);
		if (result < 1)
		{
			result = 1;
		}

		return result;
	}

	/// <summary>
	/// Needed count (the entered bet when propUseBet, else 1) minus the matching tool items in the
	/// bag.
	/// </summary>
	public int needBuyCount1(int[] useParams)
	{
		var needNum = 1;
		if (GGlobal.propUseBet)
		{
			needNum = hme.hrole.getHPartData().enterRate;
		}

		return needNum - hme.hbag.getAllToolPropNum(useParams);
	}

	/// <summary>
	/// Builds the title shown for a level by game type. Cake, new tower, board game and
	/// constellation titles show a stage index plus one. DLC dice levels count from the DLC start,
	/// so level 105 with start 101 shows 5. Main-line levels show the playable level rather than
	/// the config level.
	/// </summary>
	public string getLevelLevelName(GMapLevelConfig mapLevelConfig)
	{
		var levelLevelName = "";
		switch (mapLevelConfig.useType)
		{
			case (int) GameType.Cake:
			{
				//分裂蛋糕，不是关卡关数。文案读的是配置表levelName，但玩家看到的是分裂蛋糕的关卡，最大到5
				var index = hme.tower.getHPartData().towerDO.curIndex;
				levelLevelName = GTextEnum.Cake_level_name + (index + 1);
			}
				break;
			case (int) GameType.GuideBaldLevel:
			{
				var branchId = HGameC.player.building.GetBranchId();
				if (hme.building.getHPartData().branchAcceptTasks != null)
				{
					var branchConfig =
						GBuildingBranchTaskConfig.getG(branchId,
							hme.building.getHPartData().branchAcceptTasks.get(branchId));
					if (branchConfig != null)
					{
						levelLevelName = string.Format(GTextEnum.BrenchTask_leveltip, branchConfig.levelName);
					}
				}
			}
				break;
			case (int) GameType.DiceStore:
				if (Singleton<DlcControl>.Instance.isInDlc)
				{
					levelLevelName = string.Format(GTextEnum.Level_title,
						(mapLevelConfig.level - Singleton<DlcControl>.Instance.currentDlcBuildConfig.startLv + 1).ToString());
				}
				else
				{
					levelLevelName = string.Format(GTextEnum.Level_title,
						(mapLevelConfig.level - Singleton<DlcControl>.Instance.currentDlcBuildConfig.startLv + 1).ToString());
				}

				break;
			case (int) GameType.Adventure:
				levelLevelName = GTextEnum.Adventure_levelTitle;
				break;
			case (int) GameType.Vip:
			{
				var level = HGameC.playerSave.getInt(ConstData.vipShowLvId);
				var rank = GVipLevelConfig.getG(HGameC.playerSave.getInt(ConstData.vipRankId));
				levelLevelName = string.Format("{0} {1}", rank.desc, level);
			}
				break;
			case (int) GameType.NewTower:
			{
				var acID = hme.newTower.getActiveActivityID();
				var acCfg = GActivityConfig.getG(acID);
				var funcCfg = GActivityNewTowerConfig.getG(acCfg.functionID);
				var funcData = hme.newTower.getHPartData().funcDataMap.get(acCfg.functionID);
				var s = funcCfg.levelPreTips + (funcData.newTowerIndex + 1);
				levelLevelName = s;
			}
				break;
			case (int) GameType.ConstellChallenge:
			{
				var challengeData = GConstellChallengeConfig.getG(hme.constellChallenge.ChallengeId);
				levelLevelName = string.Format("{0} {1}", challengeData.name, hme.constellChallenge.ChallengeDayId + 1);
			}
				break;
			case (int) GameType.BigManGame:
				levelLevelName = GTextEnum.BigManGameinner;
				break;
			case (int) GameType.Monopoly:
				levelLevelName = GTextEnum.Monopoly_level_title;
				break;
			case (int) GameType.PersonalAdventure:
				levelLevelName = GTextEnum.Lte_level_title;
				break;
			case (int) GameType.BoardGame:
				var boardGameState = hme.boardGame.GetCurIndex(hme.boardGame.CurFunctionId);
				levelLevelName = string.Format(GTextEnum.BoardGameLevel_title, boardGameState + 1);
				break;
			case (int) GameType.MainLevel:
				var realLv = HGameC.player.hrole.getNormalLeveLevel();
				levelLevelName = string.Format(GTextEnum.Level_title, realLv);
				break;
			default:
				levelLevelName = string.Format(GTextEnum.Level_title, mapLevelConfig.level);
				break;
		}

		return levelLevelName;
	}

	/// <summary>
	/// Adds push topics whose unlock rule now holds: total charge, level reached or main task
	/// finished. Topics are only added, never removed, and each new one fires PushTopicAdd.
	/// </summary>
	public void pushNotifyCheck()
	{
		var confs = GPushTopicTypeConfig.getGDic();
		foreach (var conf in confs)
		{
			if (conf != null)
			{
				var isOpen = false;
				if (conf.unlockType == (int) PushTopicUnlockType.Campaign)
				{
					var price = hme.store.getHPartData().accCharge;
					isOpen = conf.arg.Length != 0 && price >= conf.arg[0];
				}

				if (conf.unlockType == (int) PushTopicUnlockType.LevelLevelStart)
				{
					isOpen = conf.arg.Length != 0 && _d.levelLevel >= conf.arg[0];
				}

				if (conf.unlockType == (int) PushTopicUnlockType.OneMainTaskComplete)
				{
					isOpen = conf.arg.Length != 0 && hme.building.isMainTaskFinsih(conf.arg[0]);
				}

				if (isOpen && !_d.pushTopics.contains(conf.id))
				{
					_d.pushTopics.add(conf.id);
					hme.dispatch((int) GameEvent.PushTopicAdd, conf.id);
				}
			}
		}
	}

	/// <summary>
	/// Fires gift packs whose conditions all hold. A trigger needs at least two condition rows to
	/// fire here. RankOrder rows go to rankArgs for OnRankRefresh instead. Each pack fires once per
	/// trigger, or per activity and trigger for activity packs, guarded by playerSave flags.
	/// </summary>
	public void CheckGiftPack()
	{
		var confs = GGiftPackTriggerConfig.getGDic().getValues();
		activityIds.Clear();
		rankArgs.Clear();
		foreach (var conf in confs)
		{
			if (conf != null)
			{
				bool checkArgs = conf.condition.Length > 1;
				bool hasActivity = false;
				bool checkMainLevel = false;
				bool checkRank = false;
				int acId = 0;
				int rank = 0;
				foreach (var args in conf.condition)
				{
					if (args.Length < 1)
					{
						continue;
					}

					checkArgs = checkArgs && CheckOnePack(args);
					//对应特殊的主线检测，需要清理
					if (args.Length > 1)
					{
						if (args[0] == (int) GGiftPackConditionType.MainTaskFinish)
						{
							checkMainLevel = true;
						}

						if (args[0] == (int) GGiftPackConditionType.RankOrder)
						{
							checkRank = true;
							rank = args[2];
							rankArgs.Add(conf.id, args);
						}
					}

					if (args.Length > 2 && conf.isActivity)
					{
						GActivityConfig activityConfig = GActivityConfig.getG(args[1]);
						hasActivity = hasActivity || activityConfig != null;
						var activeCheck = hme.hactivity.checkCanJoinActivityForG(args[1]);
						if (hasActivity && activeCheck)
						{
							acId = args[1];
						}
					}
				}

				if (checkRank)
				{
					CheckRank(rank);
				}
				else if (checkArgs)
				{
					var layer = hme.advertise.noAdsLayerType();
					var pack = GOperationsActivity1Config.getConfigByTypeId(conf.packFuncId, conf.packTypeId, layer);
					if (pack != null)
					{
						if (hasActivity)
						{
							var lvId = $"{acId}_{conf.id}";
							if (HGameC.playerSave.getBool("gift_pack_trigger_" + lvId))
							{
								continue;
							}

							activityIds.Add(lvId);
							HGameC.playerSave.setBool("gift_pack_trigger_" + lvId, true);
						}
						else
						{
							if (HGameC.playerSave.getBool($"gift_pack_trigger_{conf.id}"))
							{
								continue;
							}

							HGameC.playerSave.setBool($"gift_pack_trigger_{conf.id}", true);
						}

						hme.log(2, $"弹出一个条件礼包 {conf.id}");
						if (checkMainLevel)
						{
							HGameC.playerSave.setString("main_task_finish_num", "0");
						}

						ShowWin(pack.functionType);
					}
				}
			}
		}

		SetAcPackStatus(activityIds);
	}

	/// <summary>
	/// Opens the pack window for the function unless it is already open.
	/// </summary>
	private void ShowWin(int funcId)
	{
		var ui = HGameC.ui.getUIByID(UIConfig.functionIDToUIIDdic.get(funcId));
		if (!WinManager.Instance.isInWins(ui.id))
		{
			WinManager.Instance.OpenWin(ui, false, -1, new object[] {funcId, 1});
		}
	}

	/// <summary>
	/// Evaluates one gift-pack condition row, returning false for short rows. FromLastPack needs
	/// latestChargeTime of at least 10 before counting days. NewPlayer and EnterMainLevel always
	/// return false.
	/// </summary>
	public bool CheckOnePack(int[] args)
	{
		bool res = false;
		switch (args[0])
		{
			case (int) GGiftPackConditionType.ActivityTime:
				if (args.Length >= 3)
				{
					bool checkActivity = hme.hactivity.checkCanJoinActivityForG(args[1]);
					if (checkActivity)
					{
						var ac = GActivityConfig.getG(args[1]);
						res = TimeUtils.getDisBetweenDay(ac.startTimeT.getPrevTime(), DateControl.getTimeMillis()) >=
						      args[2];
					}
				}

				break;
			case (int) GGiftPackConditionType.LevelLevelComplete:
				if (args.Length >= 2)
				{
					res = _d.levelLevel >= args[1];
				}

				break;
			case (int) GGiftPackConditionType.BranchEvent:
				if (args.Length >= 3)
				{
					res = hme.npcBranch.IsChapterUnlock(args[1], args[2]);
				}

				break;
			case (int) GGiftPackConditionType.Clover:
				if (args.Length >= 2)
				{
					res = getCurrency((int) CurrencyType.Clover) >= args[1];
				}

				break;
			case (int) GGiftPackConditionType.LevelFail:
				if (args.Length >= 2)
				{
					res = HGameC.playerSave.getStringNum(ConstData.LEVEL_FAIL_TIMES) >= args[1];
				}

				break;
			case (int) GGiftPackConditionType.FromLastPack:
				if (args.Length >= 2)
				{
					long lastTime = hme.store.getHPartData().latestChargeTime;
					if (lastTime >= 10)
					{
						res = TimeUtils.getDisBetweenDay(lastTime, DateControl.getTimeMillis()) >= args[1];
					}
				}

				break;
			case (int) GGiftPackConditionType.MainTaskFinish:
				if (args.Length >= 2)
				{
					var num = HGameC.playerSave.getStringNum("main_task_finish_num");
					var y = hme.building.buildingTaskAvaliable();
					res = num >= args[1] && !y;
				}

				break;
			case (int) GGiftPackConditionType.NewPlayer:
				break;
			case (int) GGiftPackConditionType.EnterMainLevel:
				break;
		}

		return res;
	}

	/// <summary>
	/// Clears the fired flag of activity packs whose activity can no longer be joined, so the same
	/// key can fire again later.
	/// </summary>
	public void CheckAcPackStatus()
	{
		var savedIds = Json.Deserialize(HGameC.playerSave.getString("gift_pack_activity")) as List<object>;
		if (savedIds == null)
		{
			return;
		}

		List<string> ids = savedIds
			.ConvertAll(input => (string) input);
		foreach (var id in ids)
		{
			int acId = int.Parse(id.Split('_')[0]);
			if (!hme.hactivity.checkCanJoinActivityForG(acId))
			{
				HGameC.playerSave.setBool("gift_pack_trigger_" + id, false);
			}
		}
	}

	/// <summary>
	/// Merges the new ids with the saved list, removes duplicates and saves them. A saved value of
	/// three characters or fewer, such as "[]" or an empty string, is not merged. The caller's list
	/// is extended in place.
	/// </summary>
	public void SetAcPackStatus(List<string> newIds)
	{
		string ids = HGameC.playerSave.getString("gift_pack_activity");
		if (ids.Length > 3)
		{
			List<string> oldIds = ((List<object>) Json.Deserialize(ids))
				.ConvertAll(input => (string) input);
			newIds.AddRange(oldIds);
		}

		var distinctIds = newIds.Distinct().ToList();
		HGameC.playerSave.setString("gift_pack_activity", Json.Serialize(distinctIds));
	}


	public void CheckRank(int functionId)
	{
	}

	/// <summary>
	/// Rechecks the stored rank conditions for the function whose rank changed. Matching activity
	/// packs fire once each, and their ids are saved right away.
	/// </summary>
	public void OnRankRefresh(object args)
	{
		var selfUpdateRankfunctionId = ((int[]) args)[0];
		activityRankIds.Clear();
		foreach (var kv in rankArgs)
		{
			var argRankData = kv.Value;
			var packActivityId = argRankData[1];
			GGiftPackTriggerConfig triggerConfig = GGiftPackTriggerConfig.getG(kv.Key);
			if (selfUpdateRankfunctionId == argRankData[2] && CheckRankResult(argRankData))
			{
				var layer = hme.advertise.noAdsLayerType();
				var pack = GOperationsActivity1Config.getConfigByTypeId(triggerConfig.packFuncId, triggerConfig.packTypeId, layer);

				if (pack != null && triggerConfig.isActivity)
				{
					string lvId = $"{packActivityId}_{triggerConfig.id}";
					if (HGameC.playerSave.getBool("gift_pack_trigger_" + lvId))
					{
						continue;
					}

					activityRankIds.Add(lvId);
					HGameC.playerSave.setBool("gift_pack_trigger_" + lvId, true);
					hme.log(2, $"弹出一个条件礼包 {triggerConfig.id}");
					ShowWin(pack.functionType);
					SetAcPackStatus(activityRankIds);
				}
			}
		}
	}

	/// <summary>
	/// Needs a four-entry row and a joinable activity. The subsection rank tool is preferred over
	/// the plain one, and a rank of 1 up to the limit passes; 0 or no tool fails.
	/// </summary>
	private bool CheckRankResult(int[] args)
	{
		bool result = false;
		bool checkActivity = hme.hactivity.checkCanJoinActivityForG(args[1]);
		if (args.Length < 4 || !checkActivity)
		{
			return false;
		}

		PlayerSubsectionRankTool tool = hme.hfunc.getSubsectionRankTool(args[2]);
		if (tool == null)
		{
			PlayerRankTool Tool = hme.hfunc.getRankTool(args[2]);
			if (Tool != null)
			{
				var rank = Tool.getRank();
				result = rank > 0 && rank <= args[3];
			}
		}
		else
		{
			var rank = tool.getRank();
			result = rank > 0 && rank <= args[3];
		}

		return result;
	}

	/// <summary>
	/// Returns true, meaning the placement is withheld, only on iOS or in the editor, when tracking
	/// is not authorized and the placement is not flagged for that case.
	/// </summary>
	public bool CheckAdLayerCondition(AdPlacementData data)
	{
		if (OsUtil.IsIos() || OsUtil.IsEditor())
		{
			bool haveIdfa = AppTrackingAuthorization.Instance.AttStatus();
			//以前是 没有idfa,且不允许运营设置为有idfa依然分层,则禁止显示. 现在不需要这个判断了，而是正常依靠运营进行分层
			var result = !haveIdfa && !data.isIdfaOpen; //haveIdfa 在att情况下，yes 允许分层，no,不分层
			Ctrl.localLog($"ATT分层检测 haveIdfa:{haveIdfa} data.isIdfaOpen:{data.isIdfaOpen} " +
			              $"layer:{data.campaignType} adId:{data.id} forbid:{result}");
			return result;
		}

		return false;
	}

	public void OnAdlayerChange()
	{
	}

	//检测玩家是否能够进入主线关卡(给某些新手消除参与者用)
	public bool canEnterMainLevel()
	{
		var curActualMainLevel = hme.hrole.getRealMapLevelLevel(_d.levelLevel);
		var mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), curActualMainLevel);
		return me.role.hasCurrency(CurrencyType.Gold, mapLevelConfig.enterCostCoin);
	}

	public void OnRefCountryType(int type)
	{
		_d.countryType = type;
	}

	/// <summary>
	/// Bets of 2 to 4 map to configured gold multipliers; any other bet is used as its own
	/// multiplier.
	/// </summary>
	public float getCurCoinEnterRate()
	{
		switch (_d.enterRate)
		{
			case 2:
				return GGlobal.levelLevelEnterRate2;
			case 3:
				return GGlobal.levelLevelEnterRate3;
			case 4:
				return GGlobal.levelLevelEnterRate4;
			default:
				return _d.enterRate;
		}
	}

	/// <summary>
	/// Lists skins of a type, without constellation skins that are not open yet. For card backs,
	/// the entry of the current experience back shows the level background's normal back icon when
	/// the two differ.
	/// </summary>
	public SList<GRoleSkinConfig> GetRoleSkinList(int type)
	{
		var list = GRoleSkinConfig.getListByType(type);
		RemoveUnopenedConstellId(list);
		if (type == GRoleSkinType.Back)
		{
			var curLevelLevel = getCurLevelLevel2();
			var curRealLevelLevel = getRealMapLevelLevel(curLevelLevel);
			var configId = GMapLevelConfig.getG(HGameC.player.hrole.getNewAbnTestType(), curRealLevelLevel).bgResource;
			var normalSkinBackId = GMapLevelBgConfig.getG(configId).normalSkinBackId;
			var skinId = GetExperienceRoleSkinId(GRoleSkinType.Back);
			if (normalSkinBackId != skinId)
			{
				for (var i = 0; i < list.Count; i++)
				{
					if (list[i].id == skinId)
					{
						list[i].iconPath = GRoleSkinConfig.getG(GRoleSkinType.Back, normalSkinBackId).iconPath;
						break;
					}
				}
			}
		}

		return list;
	}

	private void RemoveUnopenedConstellId(SList<GRoleSkinConfig> list)
	{
		var ids = hme.constellChallenge.GetUnopenedId();
		var removeConfigs = new List<GRoleSkinConfig>();
		list.forEach(config =>
		{
			if (ids.Contains(config.id))
			{
				removeConfigs.Add(config);
			}
		});
		for (var i = 0; i < removeConfigs.Count; i++)
		{
			var config = removeConfigs[i];
			list.removeObj(config);
		}
	}

	public bool CheckMapLevelUseTypeX4Rate(int useType)
	{
		return useType == (int) GameType.MainLevel || useType == (int) GameType.PersonalAdventure;
	}

	//关卡播放开始动画使用
	public int GetGameStartAnimationId()
	{
		var dic = GGameStartAnimationConfig.GetAllFunctionDic();
		var allConfigs = new List<GGameStartAnimationConfig>();
		dic.forEach((functionId, aniIds) =>
		{
			var activityId = GActivityConfig.getIDByFunctionID(functionId);
			var checkActivity = false;
			if (activityId != 0)
			{
				checkActivity = HGameC.player.hactivity.checkCanJoinActivityForG(activityId, false);
			}

			if (checkActivity && aniIds.Count > 0)
			{
				if (functionId == 229)
				{
					//付费通碰钱桌子通关动画兼容
					var config = GPveSubmitPropConfig.getG(functionId);
					if (aniIds.contains(config.gameStartAniId))
					{
						allConfigs.Add(GGameStartAnimationConfig.getG(config.gameStartAniId));
					}
				}
				else
				{
					allConfigs.Add(GGameStartAnimationConfig.getG(aniIds[0]));
				}
			}
		});
		allConfigs.Sort(OnGameStartAniSort);

		int curAniId = 0;
		for (var i = 0; i < allConfigs.Count; i++)
		{
			var config = allConfigs[i];
			var actId = GActivityConfig.getIDByFunctionID(config.functionId);
			var sKey = GetGameStartAnimationKey(config.functionId);
			string sValue = HGameC.playerSave.getString(sKey);
			var times = 0;
			if (!string.IsNullOrEmpty(sValue))
			{
				var strArray = sValue.Split('|');
				if (strArray.Length >= 2)
				{
					long.TryParse(strArray[0], out long activityStartTime);
					var activityData = hme.hactivity.getActivity(actId);
					// A count saved before the activity's current turn began starts again from 0.
					if (activityStartTime < activityData.lastTurnTime)
					{
						times = 0;
					}
					else
					{
						int.TryParse(strArray[1], out times);
					}
				}
			}

			if (times < config.times)
			{
				times++;
				long sTime = (me as Player).getTimeMillis();
				HGameC.playerSave.setString(sKey, sTime + "|" + times);
				curAniId = config.id;
				break;
			}
		}

		return curAniId;
	}

	/// <summary>
	/// Orders higher priority first, then lower function id first.
	/// </summary>
	private int OnGameStartAniSort(GGameStartAnimationConfig a, GGameStartAnimationConfig b)
	{
		if (a.priority < b.priority)
		{
			return 1;
		}

		if (a.priority > b.priority)
		{
			return -1;
		}

		if (a.functionId < b.functionId)
		{
			return -1;
		}

		if (a.functionId > b.functionId)
		{
			return 1;
		}

		return 0;
	}

	/// <summary>
	/// Deleting the saved "time|count" lets the function's start animation play again from zero.
	/// </summary>
	public void ClearGameStartAnimationId(int functionId)
	{
		var key = GetGameStartAnimationKey(functionId);
		if (HGameC.playerSave.hasString(key))
		{
			HGameC.playerSave.removeString(key);
		}
	}

	private string GetGameStartAnimationKey(int functionId)
	{
		return "GameStartAnimationTimes_" + functionId;
	}

	/// <summary>
	/// Consolation gold for a lost level. bastRate is the remaining share as a percentage: 3 left
	/// of 10 gives 70, and the first rate row in descending key order with maxRate up to 70
	/// applies. Targets, double gold, bet multiplier, the saved random factor and the gold discount
	/// then scale it in turn.
	/// </summary>
	public int GetLevelFailedCoin(int level, bool isRandom = true)
	{
		var realLevelId = getRealMapLevelLevel(level);
		var mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), realLevelId);
		var haveDoubleGold = gameOverHaveGoldBuff ||
		                     hme.hrole.haveDoubleGold(mapLevelConfig);
		var nowCount = GetNowCount();
		var allCount = GetAllCount();
		var bastRate = (int) ((1 - ((nowCount * 1f) / (allCount * 1f))) * 100);
		var coinRate = 0f;

		var confDic = GLevelFailedRateConfig.getGDic();
		var yKeyList = new List<int>(confDic.getKeys());
		yKeyList.Sort((a, b) =>
		{
			if (a < b)
			{
				return 1;
			}

			if (a > b)
			{
				return -1;
			}

			return 0;
		});
		
		for (var i = 0; i < yKeyList.Count; i++)
		{
			var data = confDic.get(yKeyList[i]);
			if (data != null)
			{
				if (data.maxRate <= bastRate)
				{
					coinRate = data.rate * 0.01f;
					break;
				}
			}
		}

		var bb = GetTargetStage();
		var abnTestType = getAbnTestType();
		var failedCoin = mapLevelConfig.GetFailedCoin(abnTestType);
		var allCount1 = 0;
		// With two targets and the second reached, level_failed_rate percent is guaranteed and the
		// rest is scaled. For example, 1000 coins at 20 percent and rate 0.5 give 200 + 800 * 0.5
		// = 600. With the second missed only the scaled 400 is paid; no targets pay 0.
		if (bb.Length == 1)
		{
			allCount1 = Mathf.RoundToInt(failedCoin * coinRate);
		}
		else if (bb.Length >= 2)
		{
			if (bb[1])
			{
				allCount1 = Mathf.RoundToInt(failedCoin * GGlobal.level_failed_rate * 0.01f +
				                             failedCoin * (1 - GGlobal.level_failed_rate * 0.01f) * coinRate);
			}
			else
			{
				allCount1 = Mathf.RoundToInt(failedCoin * (1 - GGlobal.level_failed_rate * 0.01f) * coinRate);
			}
		}

		var allCount2 = haveDoubleGold ? allCount1 * 2 : allCount1;
		var allCount3 = (int) (allCount2 * hme.hrole.getCurCoinEnterRate());
		if (hme.hrole.getCurCoinEnterRate() >= 10.0f)
		{
			Ctrl.errorLog("失败金币大于10W：all:" + allCount2 + ",rate:" + hme.hrole.getCurCoinEnterRate());
		}
		
		var levelFailedRandom = 1f;
		var allCount4 = allCount3;
		// Reuses the factor saved at entry, so a failure settled after a restart pays the same. A
		// value above the maximum is drawn again.
		if (isRandom)
		{
			float.TryParse(HGameC.playerSave.getString(ConstData.failSuccessRandom), out levelFailedRandom);
			if (levelFailedRandom > GGlobal.levelFailedMax)
			{
				levelFailedRandom = UnityEngine.Random.Range(GGlobal.levelFailedMin, GGlobal.levelFailedMax);
			}

			allCount4 = (int) (allCount3 * levelFailedRandom);
		}

		allCount2 = (int) ((decimal) allCount4 *
		                   getLevelGoldDiscount(mapLevelConfig.goldDiscount));
		if (allCount2 >= 100000)
		{
			Ctrl.errorLog("失败金币大于10W：all:" + allCount2 + ",level:" + level + ",haveDouble:" + haveDoubleGold +
			              ",failedCoin:" + failedCoin + ",coinRate:" + coinRate + ",allCount:" + allCount1 + ",result:"
			              + levelFailedRandom + ",all1:" + allCount3 + ",all2:" + allCount4);
		}

		return allCount2;
	}

	/// <summary>
	/// Win gold before doubling. A ticket-free buff entry pays random times bet times gold
	/// discount. Ticket-return mode adds back the gold spent on entry. Otherwise tickets pay at the
	/// discount share: 3000 coins, discount 50, bet 3, one ticket gives 3000 * (0.5 + 2) / 3 =
	/// 2500.
	/// </summary>
	public long getLevelSuccessCoin(GMapLevelConfig mapConfig)
	{
		var abnTestType = hme.hrole.getAbnTestType();
		var successCoin = mapConfig.GetWinCoin(abnTestType);
		if (EnterLevelHasTicketBuff)
		{
			return (long) ((decimal) (long) ((long) (successCoin * hme.hrole.levelSuccessRandom) *
			                                 hme.hrole.getCurCoinEnterRate()) *
			               hme.hrole.getLevelGoldDiscount(mapConfig.goldDiscount));
		}

		if (IsEndGameReturnTicket())
		{
			return (long) ((long) (successCoin * hme.hrole.levelSuccessRandom) *
			               hme.hrole.getCurCoinEnterRate()) + EnterLevelUseCoin;
		}

		var coin = (long) (successCoin * hme.hrole.levelSuccessRandom);
		coin = (long) (coin * hme.hrole.getCurCoinEnterRate());
		decimal dis = mapConfig.goldDiscount / 100m;
		var allCount3 = (int) hme.hrole.mainEnterRate;
		var totalReward = (long) (coin * (dis * EnterLevelUseTicker + allCount3 - EnterLevelUseTicker) /
		                          (decimal) allCount3); //用一个公式推导出来的
		// A negative result is logged and replaced by the undiscounted coin.
		if (totalReward < 0)
		{
			Ctrl.errorLog(string.Format("getLevelSuccessCoin < 0,{0},{1},{2}", EnterLevelUseTicker, allCount3, coin));
			totalReward = coin;
		}


		return totalReward;
	}

	/// <summary>
	/// Discounts level gold by goldDiscount percent only while the saved flag is on; otherwise
	/// returns 1.
	/// </summary>
	public decimal getLevelGoldDiscount(int goldDiscount)
	{
		if (HGameC.playerSave.getBool(ConstData.levelRewardGoldDiscount))
		{
			return goldDiscount / 100m;
		}

		return 1;
	}

	/// <summary>
	/// A missing or unparsable value yields 0, since TryParse writes 0 to its out argument on
	/// failure.
	/// </summary>
	private int GetAllCount()
	{
		var allCountStr = HGameC.playerSave.getString(ConstData.levelFaild);
		var allCount = 1;
		int.TryParse(allCountStr, out allCount);
		return allCount;
	}

	private int GetNowCount()
	{
		var nowCountStr = HGameC.playerSave.getString(ConstData.levelFaildNow);
		var nowCount = 0;
		int.TryParse(nowCountStr, out nowCount);
		return nowCount;
	}

	/// <summary>
	/// Rebuilds the target states saved by SetTargetStage: none, one, or the first two.
	/// </summary>
	public bool[] GetTargetStage()
	{
		var countStr = HGameC.playerSave.getString(ConstData.levelTargetCount);
		var count = 0;
		int.TryParse(countStr, out count);
		if (count == 0)
		{
			return new bool[] { };
		}
		else if (count == 1)
		{
			return new bool[] {HGameC.playerSave.getBool(ConstData.levelTarget1)};
		}
		else
		{
			return new bool[]
			{
				HGameC.playerSave.getBool(ConstData.levelTarget1), HGameC.playerSave.getBool(ConstData.levelTarget2)
			};
		}
	}

	/// <summary>
	/// Sets the total and restarts the remaining count at the same value.
	/// </summary>
	public void SetAllCount(int count)
	{
		HGameC.playerSave.setString(ConstData.levelFaild, count.ToString());
		SetNowCount(count);
	}

	public void SetNowCount(int count)
	{
		HGameC.playerSave.setString(ConstData.levelFaildNow, count.ToString());
	}

	/// <summary>
	/// Saves the length and up to two flags; for a single target the second flag is saved as false.
	/// </summary>
	public void SetTargetStage(bool[] stage)
	{
		HGameC.playerSave.setString(ConstData.levelTargetCount, stage.Length.ToString());
		if (stage.Length == 0)
		{
			return;
		}

		if (stage.Length == 1)
		{
			HGameC.playerSave.setBool(ConstData.levelTarget1, stage[0]);
			HGameC.playerSave.setBool(ConstData.levelTarget2, false);
		}
		else
		{
			HGameC.playerSave.setBool(ConstData.levelTarget1, stage[0]);
			HGameC.playerSave.setBool(ConstData.levelTarget2, stage[1]);
		}
	}

	/// <summary>
	/// The shop is skipped while fruit slots are unfinished or an item popup shows, and opened at
	/// most once, floating if another float window is open.
	/// </summary>
	public void openShop()
	{
		if (HGameUI.fruitSlots.isShow && !HGameUI.fruitSlots.passData.isOver())
		{
			return;
		}

		if (HGameUI.awesomeItem.isShow)
		{
			return;
		}

		if (!WinManager.Instance.isInWins(HGameUI.shop.id))
		{
			var isFloat = WinManager.Instance.HaveFloatWindow();
			HGameUI.shop.Open(isFloat, PageTypeEnum.Shop);
		}
	}

	public void AddActivityScore(int functionId, int count)
	{
	}

	/// <summary>
	/// Seeds front and back experience skins from the vocation's starting skins.
	/// </summary>
	public void AddExperienceRoleSkinId()
	{
		var config = GInitCreateConfig.getG(hme.hrole.vocation);
		if (config != null)
		{
			foreach (var skin in config.roleSkins)
			{
				if (skin.key == GRoleSkinType.Front)
				{
					hme.hrole.AddExperienceRoleSkinId(GRoleSkinType.Front, skin.value);
				}
				else if (skin.key == GRoleSkinType.Back)
				{
					hme.hrole.AddExperienceRoleSkinId(GRoleSkinType.Back, skin.value);
				}
			}
		}
	}

	//体验类型的SkinId
	public void AddExperienceRoleSkinId(int type, int skinId)
	{
		_experienceRoleSkinMap[type] = skinId;
	}

	public int GetExperienceRoleSkinId(int type)
	{
		return _experienceRoleSkinMap[type];
	}

	/// <summary>
	/// The first row for the player's test group decides; a group without a row gets true.
	/// IsEndGameReturnTicket follows the same rule.
	/// </summary>
	public bool IsSingleTicketSwitch()
	{
		for (int i = 0; i < GGlobal.singleTicketSwitch.Length; i++)
		{
			int[] args = GGlobal.singleTicketSwitch[i];
			if (args[0] == _d.abnTest)
			{
				return args[1] == 1;
			}
		}

		return true;
	}

	public bool IsEndGameReturnTicket()
	{
		for (int i = 0; i < GGlobal.endGameReturnTicket.Length; i++)
		{
			int[] args = GGlobal.endGameReturnTicket[i];
			if (args[0] == _d.abnTest)
			{
				return args[1] == 1;
			}
		}

		return true;
	}

	public int getAbnTestType()
	{
		return _d.abnTest;
	}

	public bool isAbnTest(int type)
	{
		return getAbnTestType() == type;
	}

	public SList<ItemData> getAllRewardItems(int rewardLen = -1)
	{
		if (rewardLen == -1)
		{
			rewardLen = GGlobal.nightmareRewards.Length;
		}

		return getNightmareAllRewardItemsByConfig(rewardLen);
	}

	/// <summary>
	/// Reward for a nightmare by its type. Flop cards use the first three reward configs merged,
	/// most other types all of them, and sheep the first flop-card reward. Other types return null.
	/// </summary>
	public SList<ItemData> getNightmareRewardById(int nightMareId)
	{
		var data = GGameNightmareConfig.getG(nightMareId);
		SList<ItemData> reward = null;
		switch (data.nightmareType)
		{
			case (int) MiniGameType.NightmareFlopCards:
				reward = hme.hrole.getAllRewardItems(3);
				break;
			case (int) MiniGameType.NightmarePlane:
			case (int) MiniGameType.NightmareWhack:
			case (int) MiniGameType.NightmareOdd:
			case (int) MiniGameType.NightmareNormalVideo:
				reward = hme.hrole.getNightmareAllRewardItems();
				break;
			case (int) MiniGameType.NightmareSheep:
				reward = GGlobal.nightmareFlopCardRewards.Length != 0
					? RewardConfig.get(GGlobal.nightmareFlopCardRewards[0]).getShowItems()
					: null;
				break;
		}

		return reward;
	}

	public SList<ItemData> getNightmareAllRewardItems(int rewardLen = -1)
	{
		if (rewardLen == -1)
		{
			rewardLen = GGlobal.nightmareRewards.Length;
		}

		return getNightmareAllRewardItemsByConfig(rewardLen);
	}


	/// <summary>
	/// Merges the first rewardLen nightmare rewards, summing counts per item id. For example, two
	/// rewards each giving item 5 x10 become one item 5 x20. Items are cloned, so the sums never
	/// touch config data.
	/// </summary>
	public SList<ItemData> getNightmareAllRewardItemsByConfig(int rewardLen)
	{
		var itemList = new SList<ItemData>();
		var allRewards = new IntObjectMap<ItemData>();
		for (var i = 0; i < rewardLen; i++)
		{
			if (GGlobal.nightmareRewards.Length > i)
			{
				RewardConfig.get(GGlobal.nightmareRewards[i]).getShowItems().forEach(data =>
				{
					if (allRewards.contains(data.id))
					{
						allRewards.get(data.id).num += data.num;
					}
					else
					{
						allRewards.put(data.id, (ItemData) data.clone());
					}
				});
			}
		}

		itemList.addAll(allRewards.getValueList());
		return itemList;
	}

	/// <summary>
	/// Extends an item buff from its current end when that is still ahead, otherwise from now. A
	/// buff ending in 60 seconds given 300000 ms ends in 360 seconds.
	/// </summary>
	public void addItemBuff(int itemID, long time)
	{
		var curTime = me.getTimeMillis();
		var totalTime = curTime;
		if (_d.itemBuffDic.contains(itemID))
		{
			totalTime = _d.itemBuffDic.get(itemID);
			if (totalTime < curTime)
			{
				totalTime = curTime;
			}
		}

		totalTime = totalTime + time;
		_d.itemBuffDic.put(itemID, totalTime);
		me.dispatch((int) GameEvent.ItemBuffChange);
		RefreshBuffThinkDataLog(itemID);
	}

	/// <summary>
	/// Failures in the analytics lookup are caught and logged, so buff changes never break on them.
	/// </summary>
	private void RefreshBuffThinkDataLog(int itemId)
	{
		try
		{
			var itemType = Singleton<ItemLogUtils>.Instance.GetItemTypeByItemId(itemId, out ItemLogUtils.TimeType timeType);
			switch (itemType)
			{
				case ItemLogUtils.ItemType.RedBlackWild:
				{
					HGameC.playerUtil.ThinkDataUpdateProperty("remain_limitless_red_black");
					break;
				}
				case ItemLogUtils.ItemType.BlackHole:
				{
					HGameC.playerUtil.ThinkDataUpdateProperty("remain_limitless_blackhole");
					break;
				}
				case ItemLogUtils.ItemType.Slot:
				{
					HGameC.playerUtil.ThinkDataUpdateProperty("remain_limitless_slot");
					break;
				}
			}

			HGameC.playerUtil.ThinkDataUpdateProperty("remain_limitless_item_num");
		}
		catch (Exception e)
		{
			Ctrl.errorLog("数数道具打点错误", e);
		}
	}

	//通过主线的level，找到对应的关卡id
	public int getRealMapLevelLevel(int level)
	{
		var compareMaxLevel = _d.passMaxLevel ? GGlobal.loopLevelMax + 1 : GGlobal.loopLevelMax;
		if (level > compareMaxLevel)
		{
			return level;
		}

		if (level <= GGlobal.levelLevelMax)
		{
			return level;
		}
		else
		{
			var loopNum = GGlobal.loopLevelEnd - GGlobal.loopLevelStart + 1;
			var safeIndex = _d.loopLevelIndex % loopNum;
			//计算循环索引
			return GGlobal.loopLevelStart + safeIndex;
		}
	}

	public int getNormalRealLevelLevel()
	{
		var level = getNormalLeveLevel();
		return getRealMapLevelLevel(level);
	}

	public int getCurRealLevelLevel2()
	{
		var level = getCurLevelLevel2();
		return getRealMapLevelLevel(level);
	}

	/// <summary>
	/// Map level of the pending nightmare, or -1 with an error log when the nightmare or its map
	/// level is not configured.
	/// </summary>
	public int getNightmareLevelLevel()
	{
		var nightmareId = Singleton<CardConditionUtil>.Instance.getNightmareId();
		var nightmareConfig = GGameNightmareConfig.getG(nightmareId);
		if (nightmareConfig == null)
		{
			Ctrl.errorLog("找不到噩梦关卡:", nightmareId);
			return -1;
		}

		var realLevelId = nightmareConfig.levelId;
		if (GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), realLevelId) == null)
		{
			Ctrl.errorLog("找不到关卡，噩梦关卡，主线关卡：", nightmareId, realLevelId);
			return -1;
		}

		return realLevelId;
	}

	/// <summary>
	/// Charges the nightmare cost and queues it only when affordable; the callback always receives
	/// whether it was.
	/// </summary>
	public void EnterNightmare(int type, long value, Action<bool> cb)
	{
		var enough = hasCurrency(type, value);
		if (enough)
		{
			costCurrency(type, value, AddFiveActionType.Nightmare);
			var enterLevelCWData = new EnterNightmareCWData();
			enterLevelCWData.type = type;
			enterLevelCWData.value = value;
			GameC.offline.addOfflineWork(enterLevelCWData);
		}

		cb?.Invoke(enough);
	}

	public void CloverCostLog(string from, int cost_num, long remain_num)
	{
		EventTracker.Instance().Add("from", from).Add("cost_num", cost_num).Add("remain_num", remain_num)
			.LogEvent("clover_cost");
	}

	/// <summary>
	/// Passes once the main guide reaches the map entry button, or while the nightmare campaign's
	/// first trigger is active.
	/// </summary>
	public bool CheckGuideMainStep()
	{
		if (NightmareAdCampaignUtil.Instance.CheckIsFirstTriggerStatus())
		{
			return true;
		}

		return me.guide.getMainStep() >= (int) MainStepType.MapEnterBtn;
	}

	/// <summary>
	/// Starts a nightmare behind a loading cover. Sheep, whack and video types open a mini-game
	/// through entryMiniGame. Other types enter as a card level through entryScene. The config is
	/// held in _tempNightmareConfig for the callback.
	/// </summary>
	public void EnterNightmareLevel(int nightmareId, bool isRetry = false, bool isScreenAll = false)
	{
		var data = GGameNightmareConfig.getG(nightmareId);
		if (data == null)
		{
			return;
		}

		_tempNightmareConfig = data;

		EventTracker.Instance().Add("nightmare_level_id", data.levelId)
			.Add("nightmare_level_action", 0)
			.Add("nightmare_level_type", data.nightmareType).LogEvent("nightmare_action");
		switch (data.nightmareType)
		{
			// 小游戏中
			case (int) MiniGameType.NightmareSheep:
			case (int) MiniGameType.NightmareWhack:
			case (int) MiniGameType.NightmareNormalVideo:
			{
				if (isRetry)
				{
					Log_nightmare_again(data.levelId);
				}

				WinManager.Instance.CloseAll();
				HGameUI.loadScene.showLoad(TypeFlag.AlphaTransition, entryMiniGame);
				break;
			}
			// 卡牌关卡中
			default:
			{
				HGameUI.gameOuter.IsShowEnterLevelScreen = true;
				WinManager.Instance.CloseAll();
				HGameC.player.hscene.clearSwitchActions();

				HGameUI.loadScene.showLoad(TypeFlag.AlphaTransition, entryScene);
				break;
			}
		}
	}

	private void Log_nightmare_again(int levelId)
	{
		EventTracker.Instance().Add("nightmare_level_id", levelId).LogEvent("nightmare_again");
	}

	/// <summary>
	/// Enters the card level with no pre-level items and records the start time read by
	/// GetNightmarePlayTime.
	/// </summary>
	private void entryScene()
	{
		HGameUI.gameOuter.IsShowEnterLevelScreen = false;
		var idList = new IntList();
		hme.hrole.enterLevel(idList);

		var nowTsl = DateControl.getTimeMillis();
		HGameC.playerSave.setStringLong(ConstData.NIGHTMARE_START_PLAYTIME, nowTsl);
	}

	/// <summary>
	/// Opens the UI for the mini-game type, queues the nightmare entry, lifts the cover and records
	/// the start time. The held config is cleared, so a repeated callback does nothing.
	/// </summary>
	private void entryMiniGame()
	{
		if (_tempNightmareConfig == null)
		{
			return;
		}

		var mapLevelId = _tempNightmareConfig.id;

		if (_tempNightmareConfig.nightmareType == (int) MiniGameType.NightmareNormalVideo)
		{
			HGameUI.claspsRing.Open(false, new SubGameUIData { Id = mapLevelId, GameType = SubGameType.NightMare });
		}
		else if (_tempNightmareConfig.nightmareType == (int) MiniGameType.NightmareSheep)
		{
			if (HGameUI.nightmare.isShow)
			{
				HGameUI.nightmare.hide();
			}

			HGameUI.nightmare.Open(false, mapLevelId);
		}
		else if (_tempNightmareConfig.nightmareType == (int) MiniGameType.NightmareWhack)
		{
			HGameUI.nightmareChoose.Open(false, mapLevelId);
		}

		hme.hrole.EnterNightmare(_tempNightmareConfig.levelId);
		HGameUI.loadScene.hideLoad();
		_tempNightmareConfig = null;

		var nowTsl = DateControl.getTimeMillis();
		HGameC.playerSave.setStringLong(ConstData.NIGHTMARE_START_PLAYTIME, nowTsl);
	}

	/// <summary>
	/// Shown only when a rope function was kept at entry (enterLevel sets -1 otherwise) and the
	/// manager wants it shown.
	/// </summary>
	public bool CheckAddConnectRopeShow()
	{
		return AddCardConnectRopeFunctionId > 0 &&
		       Singleton<AddCardConnectNodeManager>.Instance.CheckNeedShowRope(AddCardConnectRopeFunctionId);
	}

	public void AddDynamicGameCost(int costGold)
	{
		DynamicGameCost += costGold;
		Ctrl.localLog($"跃迁3 金币消耗累计{DynamicGameCost}");
	}

	/// <summary>
	/// Returns the 0, 1 or 2 code from savePrePropDynamicData, or 0 before any entry.
	/// </summary>
	public int GetLevelPreItemUseType(int itemId)
	{
		if (_preItemUsedTypeCache != null)
		{
			return _preItemUsedTypeCache.@get(itemId);
		}

		return 0;
	}

	/// <summary>
	/// Returns 2 when a ticket buff covers entry, 1 when tickets were spent, otherwise 0 for gold.
	/// </summary>
	public int GetTicketUseType()
	{
		if (hasBuffDiscount((int) DiscountType.Prop, true)) //有buff，不消耗道具，不消耗金币
			return 2;
		if (hme.hrole.EnterLevelUseTicker > 0) //要消耗的门票
			return 1;
		return 0; //消耗的金币
	}

	public bool GetGameOverHaveGoldBuff()
	{
		return gameOverHaveGoldBuff;
	}

	public long GetGameOverGetCoin()
	{
		return gameOverGetCoin;
	}

	public override void onChangeName(string name)
	{
		base.onChangeName(name);
		SdkMnager.thinkData.UserSet("nick_name", name);
	}

	public int getNewAbnTestType()
	{
		return _d.newAbnTest;
	}

	/// <summary>
	/// True when the new test group appears in newDiaAb.
	/// </summary>
	public bool IsUseNewRole()
	{
		var res = false;
		for (var i = 0; i < GGlobal.newDiaAb.Length; i++)
		{
			var id = GGlobal.newDiaAb[i];
			if (id == getNewAbnTestType())
			{
				res = true;
			}
		}

		return res;
	}

	public void refreshNewAbnTestType(int abnTestType)
	{
		_d.newAbnTest = abnTestType;
		HGameC.playerUtil.ThinkDataUpdateProperty("new_abtest_type");
	}

	/// <summary>
	/// True when either the entry snapshot of item buffs or a gold currency buff doubles gold.
	/// </summary>
	public bool HasCoinBuff()
	{
		if (_d.itemBuffCache.contains(GGlobal.itemDoubleGold) ||
		    isCurrencyBuffActive((int) CurrencyType.Gold))
		{
			return true;
		}

		return false;
	}
}
