/*
 * Tracks the player's progress through constellation challenges. Each constellation has a
 * ConstellChallengeData in _d.challengeDOMap with a current day index, accumulated points, claimed
 * point rewards and per-day ConstellClgLvData entries (stage, attempts per stage, granted stage
 * rewards, pass flag). A level maps to its constellation through the config whose
 * startLv..finishLv range contains it, and level minus startLv is the day key. startDailyChallenge
 * creates or updates the day entry and charges stars unless the attempt is free. completeStage
 * adds points and stage rewards, levelResult marks a pass, and receiveGift claims point rewards.
 * Local changes are queued with GameC.offline.addOfflineWork, while OnRefreshData and OnGetReward
 * apply incoming data.
 */
using GamePlus.Analysis;
using hotfix;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 星座挑战 角色部件
/// </summary>
public class constellChallengePart : PlayerBasePart
{
	/// <summary>
	/// Read with setMe, which casts the player to HPlayer.
	/// </summary>
	public HPlayer hme;
	private ConstellChallengePartData _d;
	
	/** 当前星座Id */
	public int ChallengeId;
	
	/** 当前星座第几天 */
	public int ChallengeDayId;

	/** 表格进入管理类，外部调用，进入关卡前 */
	private ConstellChallengeUtil.EnterGameBeforeData _beforeData = null;
	
	/** 翻牌后是否提示 */
	public bool IsNeedViewTips = false;
	
	/** 是否从游戏内部进入挑战界面 */
	public bool IsEnterFromGame = false;
	
	/** 缓存星座挑战初始关卡 */
	public int cacheStartStage = 1;
	
	public override void setMe(Player player)
	{
		base.setMe(player);

		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);

		_d=(ConstellChallengePartData)data;
	}

	public ConstellChallengePartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new ConstellChallengePartData();
	}

	public override void init()
	{
	}

	public override void dispose()
	{
        _beforeData = null;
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

	public void OnRefreshData(int constellation, ConstellChallengeData constellChallengeDo, IntObjectMap<ConstellChallengeData> challengeDOMap)
	{
		// Replaces the whole map. lastConstellation is what GetChallengeId returns as the current
		// constellation.
		_d.challengeDOMap = challengeDOMap;
		_d.lastConstellation = constellation;
		hme.dispatch(GameEventType.ConstellChallengePointRefresh, constellation);
	}
	
	public void GetReward(int constellation, int rewardIndex)
	{
		// The offline work is queued only after the local claim succeeded, so a refused claim
		// sends nothing.
		if (receiveGift(constellation, rewardIndex))
		{
			ReceiveConstellRewardCWData data = new ReceiveConstellRewardCWData();
			data.constellation = constellation;
			data.rewardIndex = rewardIndex;
			GameC.offline.addOfflineWork(data);
		}
	}

	public bool receiveGift(int constellation, int rewardIndex)
	{
		GConstellChallengeConfig challengeConfig = GConstellChallengeConfig.getG(constellation);
		// Valid indexes run from 0 to Length-1; with three point rewards that is 0, 1 or 2.
		if (challengeConfig == null || rewardIndex < 0 || rewardIndex > challengeConfig.pointReward.Length - 1)
		{
			hme.warnLog("星座挑战,进入关卡,参数错误", constellation, rewardIndex);
			return false;
		}

		ConstellChallengeData challengeDO = _d.challengeDOMap.get(constellation);
		if (challengeDO.pointsRewarded.contains(rewardIndex))
		{
			hme.warnLog("星座挑战,进入关卡,奖励已领取过", constellation, rewardIndex);
			return false;
		}
		// key is the point total required and value the reward id. For example, key 100 against
		// accPoints 80 is refused.
		DIntData config = challengeConfig.pointReward[rewardIndex];
		if (config.key > challengeDO.accPoints)
		{
			hme.warnLog("星座挑战,进入关卡,积分不够", constellation, rewardIndex);
			return false;
		}

		// A failed bag add returns before the index is recorded, so the reward stays claimable.
		if (!hme.hbag.addReward(config.value, ResourceLogType.ConstellChallenge))
		{
			hme.warnLog("星座挑战,进入关卡,添加背包失败", constellation, rewardIndex);
			return false;
		}

		// The claim is recorded only after the items were added; the popup then shows the reward's
		// display items.
		challengeDO.pointsRewarded.add(rewardIndex);
		hme.debugLog("星座挑战,领取积分奖励", constellation, rewardIndex);
		RewardConfig rewardConfig = RewardConfig.get(config.value);
		GamePlus.utils.GamePlusLog.Instance.LogReward(rewardConfig.getShowItems(), "dailyChallenge");
		EventTracker.Instance().Add("rewardIndex", rewardIndex).Add("constellation", constellation).LogEvent("daily_game_gift_reward");
		HGameUI.awesomeItem.Open2(true, rewardConfig.getShowItems());
		return true;
	}

	public void completeStage(int level, int stage)
	{
		int constellation = constellIdFromLv(level);
		if (constellation < 0)
		{
			hme.errorLog("星座挑战阶段结算失败,配置错误", level);
			return;
		}

		GConstellChallengeConfig challengeConfig = GConstellChallengeConfig.getG(constellation);
		ConstellChallengeData challengeDO = _d.challengeDOMap.get(constellation);
		// Day key example: startLv 1001 and level 1003 give day 2.
		int indexDay = level - challengeConfig.startLv;
		ConstellClgLvData challengeLvDO = challengeDO.lvDOMap.get(indexDay);

		int increasePoints = 0;
		// Points come only from stages newly reached. From an old stage of 0 to a new stage of 2,
		// levelReward[0] and levelReward[1] are expanded into display items. Each item whose id
		// equals the config's itemId adds its num. Stage indexes with no levelReward row are
		// skipped, and a stage that is not higher adds nothing.
		if (stage > challengeLvDO.stage)
		{
			SList<ItemData> items = new SList<ItemData>();
			for (int i = challengeLvDO.stage; i < stage; i++)
			{
				if (challengeConfig.levelReward.Length > i)
				{
					for (int j = 0; j < challengeConfig.levelReward[i].Length; j++)
					{
						items.addAll(RewardConfig.get(challengeConfig.levelReward[i][j]).getShowItems());
					}
				}
			}

			for (int k = 0; k < items.Count; k++)
			{
				if (items[k].id == challengeConfig.itemId)
				{
					increasePoints += items[k].num;
				}
			}
		}

		// The stored stage takes the reported value in every case; accPoints grows only by the
		// points counted above.
		challengeLvDO.stage = stage;
		challengeDO.accPoints += increasePoints;
		CompleteConstellStageCWData data = new CompleteConstellStageCWData();
		data.level = level;
		data.stage = stage;
		data.points = increasePoints;
		// The queued work carries the points computed here.
		GameC.offline.addOfflineWork(data);
		
		// This grants the actual bag items; the point count above only read display items.
		addStageReward(stage, challengeConfig, challengeLvDO);
	}
	
	private void addStageReward(int stage, GConstellChallengeConfig challengeConfig, ConstellClgLvData lvData)
	{
		// The stage is clamped to 1..3, so reward indexes 0 up to 2 are considered at most.
		if (stage < 1)
		{
			stage = 1;
		}

		if (stage > 3)
		{
			stage = 3;
		}
		
		for (int i = 0; i < challengeConfig.levelReward.Length; ++i)
		{
			// Each index at or below stage-1 that is not yet in stageReward is granted once.
			// Example: stage 2 with stageReward {0} grants only index 1.
			if (!lvData.stageReward.contains(i) && i <= stage - 1)
			{

				int[] rewards = challengeConfig.levelReward[i];
				string rewardStr = "";
				for (int j = 0; j < rewards.Length; j++)
				{
					hme.hbag.addReward(rewards[j], ResourceLogType.ConstellChallenge);
					SList<ItemData> items = RewardConfig.get(rewards[j]).getShowItems();
					for (int k = 0; k < items.Count; k++)
					{
						// Builds "id:num" pairs joined by commas across all display items of every
						// reward in this row, for the tracking event below.
						rewardStr += items[k].id.ToString() + ":" + items[k].num.ToString();
						if (k < items.Count - 1)
						{
							rewardStr += ",";
						}
					}

					if (j < rewards.Length - 1)
					{
						rewardStr += ",";
					}
				}

				// Recording the index stops a repeated completion of the same day from granting
				// this row again.
				lvData.stageReward.add(i);
				EventTracker.Instance().Add("reward", rewardStr)
					.Add("level_num", lvData.stage).LogEvent("daily_game_reward");
			}
		}
	}

	public int constellIdFromLv(int lvId)
	{
		// Stays -1 when no config range holds the level; the first matching config in getGDic
		// order wins.
		int constellation = -1;
		GConstellChallengeConfig[] configs = GConstellChallengeConfig.getGDic();
		foreach (GConstellChallengeConfig config in configs)
		{
			if (lvId >= config.startLv && lvId <= config.finishLv)
			{
				constellation = config.id;
				break;
			}
		}

		return constellation;
	}

	public void OnGetReward(int constellation, int rewardIndex)
	{
		// Marks the reward claimed without adding items, then dispatches the constellation and
		// index as a two-element array.
		ConstellChallengeData challengeDO = _d.challengeDOMap.get(constellation);
		challengeDO.pointsRewarded.add(rewardIndex);
		hme.dispatch(GameEventType.ConstellChallengeRewardGot, new int[]{constellation, rewardIndex});
	}

	///开始关卡
	public bool startDailyChallenge(int level)
	{
		// Checks run in order: the level maps to a constellation, its config exists, the
		// constellation has data, and the day is not past challengeDO.indexDay.
		int constellation = constellIdFromLv(level);
		if (constellation < 0)
		{
			hme.errorLog("星座挑战,进入关卡,配置错误", level);
			return false;
		}

		GConstellChallengeConfig challengeConfig = GConstellChallengeConfig.getG(constellation);
		if (challengeConfig == null)
		{
			hme.errorLog("星座挑战,进入关卡,不存在的配置", level, constellation);
			return false;
		}

		if (!_d.challengeDOMap.contains(constellation))
		{
			hme.errorLog("星座挑战,进入关卡,星座未开启", level);
			return false;
		}

		ConstellChallengeData challengeDO = _d.challengeDOMap.get(constellation);
		int indexDay = level - challengeConfig.startLv;
		if (indexDay > challengeDO.indexDay)
		{
			hme.errorLog("星座挑战,进入关卡,星座关卡未开启", level);
			return false;
		}

		var challengeLvDO = challengeDO.lvDOMap.get(indexDay);
		// A first attempt creates the day entry and records one attempt at its current stage.
		// Later attempts are refused once the day is passed, otherwise one more attempt is counted
		// at the current stage.
		if (challengeLvDO == null)
		{
			ConstellClgLvData challengeLvDO1 = new ConstellClgLvData();
			challengeLvDO1.stageNum.put(challengeLvDO1.stage, 1);
			challengeDO.lvDOMap.put(indexDay, challengeLvDO1);
			challengeLvDO = challengeLvDO1;
		}
		else
		{
			if (challengeLvDO.isPass)
			{
				hme.errorLog("星座挑战,进入关卡,关卡已通过", level);
				return false;
			}
			challengeLvDO.stageNum.addValue(challengeLvDO.stage, 1);
		}

		// Free only for the very first attempt on today's day: stageNum has a single key, which is
		// stage 0 with a count of 1, and the day is the current indexDay. A second try, or a
		// replay of an earlier day, costs starCost stars.
		bool isFreeStart = challengeLvDO.stageNum.get(0) == 1 && indexDay == challengeDO.indexDay && challengeLvDO.stageNum.length() == 1;
		if (!isFreeStart)
		{
			if(!hme.hrole.hasCurrency(CurrencyType.Star,challengeConfig.starCost))
				return false;
			
			hme.hrole.costCurrency(CurrencyType.Star, challengeConfig.starCost, ResourceLogType.ConstellChallenge);
		}

		// Stores the current local timestamp as text in player save under SPECIAL_SIGN_TIME.
		string curTime = Tripeaks.Framework.Utility.TimeUtil.GetLocalTsl().ToString();

		HGameC.playerSave.setString((TriPeaks.Global.ConstData.SPECIAL_SIGN_TIME), curTime);

		int allToolPropNum = hme.hbag.getAllToolPropNum(BagType.Wild);
		float curAccCharge = hme.store.getHPartData().accCharge;

		// level_num is the stage plus one, level_fail_times is the attempts at this stage minus
		// the current one, and cost is "currency,amount" with 0 for a free start.
		EventTracker.Instance().Add("Gold_total_num", hme.role.getCurrency(CurrencyType.Coin))
			.Add("Wild_total_num", allToolPropNum)
			.Add("totalCharge", curAccCharge)
			.Add("cost", (int)CurrencyType.Star + "," + (isFreeStart?0:challengeConfig.starCost))
			.Add("level_num", (challengeLvDO.stage+1))
			.Add("level_fail_times", (challengeLvDO.stageNum.get(challengeLvDO.stage)-1))
			.Add("enter_type", isFreeStart? StartType.Free:StartType.Normal)
			.LogEvent("daily_game_begin");

		// The experience skin is applied only when the global switch is on.
		if (GGlobal.constellChallengeExperienceSkin)
		{
			InitConstellChallengeExperienceSkin(level, challengeConfig);
		}
		return true;
	}

	public void levelResult(int level, bool pass)
	{
		// A failed result leaves the day entry unchanged.
		if (!pass)
		{
			return;
		}
		int constellation = constellIdFromLv(level);
		if (constellation < 0)
		{
			hme.errorLog("星座挑战结算失败,配置错误", level);
			return;
		}

		GConstellChallengeConfig challengeConfig = GConstellChallengeConfig.getG(constellation);
		if (challengeConfig == null)
		{
			hme.errorLog("星座挑战结算失败,配置错误", level, constellation, pass);
			return;
		}
		ConstellChallengeData challengeDO = _d.challengeDOMap.get(constellation);
		int indexDay = level - challengeConfig.startLv;
		ConstellClgLvData challengeLvDO = challengeDO.lvDOMap.get(indexDay);

		challengeLvDO.isPass = true;
		// A pass sets stage to 2 along with the pass flag.
		challengeLvDO.stage = 2;
	}

	public bool isPassOneStage(int curLayer)
	{
		// The level comes from the role's current real level through GMapLevelConfig rather than
		// from a parameter.
		int curLevel = hme.hrole.getCurRealLevelLevel2();
		GMapLevelConfig levelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), curLevel);
		int constellation = hme.constellChallenge.constellIdFromLv(levelConfig.level);
		if (!_d.challengeDOMap.contains(constellation))
		{
			hme.errorLog("星座挑战,结束关卡,星座未开启", levelConfig.level);
			return false;
		}
		GConstellChallengeConfig challengeConfig = GConstellChallengeConfig.getG(constellation);
		if (challengeConfig == null)
		{
			hme.errorLog("星座挑战,结束关卡,配置错误", levelConfig.level, constellation);
			return false;
		}
		ConstellChallengeData challengeDO = _d.challengeDOMap.get(constellation);
		int indexDay = levelConfig.level - challengeConfig.startLv;
		ConstellClgLvData challengeLvDO = challengeDO.lvDOMap.get(indexDay);

		// True when the layer just reached is past the stored stage, for example layer 2 against
		// stage 1.
		return curLayer > challengeLvDO.stage;
	}

	/** 获取该关卡的阶段值 */
	public int getLevelStage(int level)
	{
		// Goes through HGameC.player.constellChallenge instead of this instance. It returns 0 when
		// the constellation data, the config or the day entry is missing.
		int constellId = HGameC.player.constellChallenge.constellIdFromLv(level);
		ConstellChallengeData constellChallengeDo = HGameC.player.constellChallenge.getHPartData().challengeDOMap.get(constellId);
		if (constellChallengeDo == null)
			return 0;
		GConstellChallengeConfig challengeConfig = GConstellChallengeConfig.getG(constellId);
		if (challengeConfig == null)
			return 0;
		ConstellClgLvData constellClgLvData = constellChallengeDo.lvDOMap.get(level - challengeConfig.startLv);
		if (constellClgLvData != null)
			return constellClgLvData.stage;
		return 0;
	}
	
	public void SetChallengeId(int challengeId, int dayId)
	{
		ChallengeId = challengeId;
		ChallengeDayId = dayId;
	}

	public ConstellChallengeData GetConstellChallengeData(int challengeId)
	{
		if (_d.challengeDOMap.contains(challengeId))
		{
			return _d.challengeDOMap.get(challengeId);
		}

		return null;
	}

	/** 指定星座是否已经开启了 */
	public bool CheckConstellOpen(int challengeId)
	{
		// A constellation counts as open when it has data, or when it equals lastConstellation
		// even before its data arrives.
		if (_d.challengeDOMap.contains(challengeId))
		{
			return true;
		}
		else
		{
			int cId = GetChallengeId();
			/* 如果星座id相等，说明表格刚好接上 */
			if (challengeId == cId)
			{
				return true;
			}
		}

		return false;
	}

	/** 获取对应关卡的进度 */
	public int GetLevelStage(int challengeId, int levelId)
	{
		int num = 0;
		// levelId here is a day key within the constellation, not a level id; 0 is returned when
		// either key is absent.
		if (_d.challengeDOMap.contains(challengeId) && _d.challengeDOMap.get(challengeId).lvDOMap.contains(levelId))
		{
			num = _d.challengeDOMap.get(challengeId).lvDOMap.get(levelId).stage;
		}

		return num;
	}

	/** 当前关卡是否是首次进行挑战 */
	public bool GetFirstChallengeLevel()
	{
		int challengeId = hme.constellChallenge.ChallengeId;
		int levelId = hme.constellChallenge.ChallengeDayId;
		return GetFirstChallengeLevel(challengeId, levelId);
	}

	public bool GetFirstChallengeLevel(int challengeId, int levelId)
	{
		// A constellation with no data counts as a first attempt. Otherwise only the current day
		// with no entry yet does.
		bool isFirst = true;
		if (_d.challengeDOMap.contains(challengeId))
		{
			ConstellChallengeData data = _d.challengeDOMap.get(challengeId);
			if (levelId == data.indexDay && data.lvDOMap.get(levelId) == null)
			{
				isFirst = true;
			}
			else
			{
				isFirst = false;
			}
		}

		return isFirst;
	}

	/** 获取对应星座下最先没通关的关卡 */
	public int GetFirstNotClearedId(int challengeId)
	{
		int levelId = 0;
		
		// Returns 0 for the current or a later constellation and for one without data. Otherwise
		// returns the first day from 0 to the total minus one with no entry or not passed, or 0
		// when all are passed.
		int curChallengeId = GetChallengeId();
		if (challengeId >= curChallengeId)
		{
			return levelId;
		}

		if (!_d.challengeDOMap.contains(challengeId))
		{
			return levelId;
		}
		
		ConstellChallengeData data = _d.challengeDOMap.get(challengeId);
		int days = GetTotalDays(challengeId);
		for (int i = 0; i < days; i++)
		{
			if (data.lvDOMap.contains(i))
			{
				if (!data.lvDOMap.get(i).isPass)
				{
					levelId = i;
					break;
				}
			}
			else
			{
				levelId = i;
				break;
			}
		}

		return levelId;
	}

	public int GetTotalDays(int challengeId)
	{
		GConstellChallengeConfig challengeConfig = GConstellChallengeConfig.getG(challengeId);
		// Each timeRange row is read as a month and a day. The start month's length in the current
		// year minus the start day plus one, plus the end day, gives the total. Example: start
		// {3,21} and end {4,19} give 31-21+1+19 = 30. Only the day of the end row is used.
		int[] startDate = challengeConfig.timeRange[0];
		int[] endDate = challengeConfig.timeRange[1];
        
		long curTime = hme.getTimeMillis();
		DateData data = new DateData();
		data.initByTimeMillis(curTime);
        
		int totalDays = System.DateTime.DaysInMonth(data.getYear(), startDate[0]) - startDate[1] + 1 + endDate[1];

		return totalDays;
	}

	public int GetChallengeId()
	{
		return _d.lastConstellation;
	}

	public int GetChallengeDay()
	{
		int challengeId = GetChallengeId();
		int challengeDay = 0;
		// Gives the current constellation's indexDay, or 0 when it has no data.
		if (_d.challengeDOMap.contains(challengeId))
		{
			challengeDay = _d.challengeDOMap.get(challengeId).indexDay;
		}

		return challengeDay;
	}

	public System.Collections.Generic.List<int> GetUnopenedId()
	{
		// Despite the variable name, this collects the skin ids of configured constellations that
		// have no data yet.
		System.Collections.Generic.List<int> unlockedSkinId = new System.Collections.Generic.List<int>();
		var constellArr = GConstellChallengeConfig.getGDic();
		for (int i = 0; i < constellArr.Length; i++)
		{
			int constellId = constellArr[i].id;
			if (!_d.challengeDOMap.contains(constellId))
			{
				unlockedSkinId.Add(constellArr[i].skinId);
			}
		}

		return unlockedSkinId;
	}

	public bool CheckInitData()
	{
		// True once data for at least one constellation has been received.
		return _d.challengeDOMap.Count > 0;
	}
	
	/** 获取数据管理类 */
	public ConstellChallengeUtil.EnterGameBeforeData GetEnterGameBeforeData()
	{
		if (_beforeData == null)
		{
			_beforeData = new ConstellChallengeUtil.EnterGameBeforeData();
		}
		return _beforeData;
	}
	
	/** 保存进入关卡过程中，非表格类的一些参数 */
	public void SaveEnterGameBeforeData(ConstellChallengeUtil.EnterGameBeforeData beforeData)
	{
		_beforeData = beforeData;
	}
	
	/** 清除数据管理类 */
	public void ClearEnterGameBeforeData()
	{
		_beforeData = null;
	}

	// 获取关卡是否通关，还原之前玩家的进度
	public bool GetPassState(int level)
	{
		int constellId = constellIdFromLv(level);
		// Returns false for a level outside every constellation range or without a config.
		if (constellId < 0)
		{
			return false;
		}

		GConstellChallengeConfig challengeConfig = GConstellChallengeConfig.getG(constellId);
		if (challengeConfig == null)
		{
			return false;
		}

		ConstellChallengeData challengeDO = _d.challengeDOMap.get(constellId);
		int indexDay = level - challengeConfig.startLv;

		return challengeDO.lvDOMap.get(indexDay).isPass;
	}
	
	private void InitConstellChallengeExperienceSkin(int level, GConstellChallengeConfig challengeConfig)
	{
		// The constellation's skin is added for both daily challenge queues.
		hme.hrole.AddExperienceRoleSkinId(QueueID.DailyChallenge1, challengeConfig.skinId);
		hme.hrole.AddExperienceRoleSkinId(QueueID.DailyChallenge2, challengeConfig.skinId);
	}
}
