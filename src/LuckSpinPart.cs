/*
 * Client-side player part that keeps lucky-spin wheel state: a spin record per function id in
 * functionDataMap (created on demand by getLuckSpinOneData), daily and total free and paid spin
 * counters, and the star total used by the main-line star wheel. Server results arrive through
 * refreshSpinLotterySpinNum, onRefreshSpinLotterySpinScore and refreshMainLuckyStar, which update
 * local data, analytics properties and red points. The star wheel runs from CheckMainStarSpin,
 * which caches a config in starConfig, to ClearMainStarSpin, which deducts spinStarCost and clears
 * the flag. Small counters and flags are kept in saved int slots 1 to 6 under kMainLuckyStar.
 */
using Game;
using ShineEngine;
using TriPeaks.Global;

public class LuckSpinPart : PlayerBasePart
{
	public HPlayer hme;
	
	private LuckSpinPartData _d;
	
	/// <summary>
	/// Star-wheel config chosen for the player's level and layer by getStarConfigNum; null means no
	/// star spin is pending. refreshSpinLotterySpinNum sets it back to null after clearing the star
	/// spin.
	/// </summary>
	private GLuckSpinMainStarConfig starConfig;
	
	/// <summary>
	/// Star amount gained and still to be shown. addStarNum adds to it, while refreshMainLuckyStar
	/// overwrites it with the server delta, e.g. 3 stored and 7 reported gives 4.
	/// </summary>
	public long CloverToShow;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		_d=(LuckSpinPartData)data;
	}
	
	public LuckSpinPartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		return new LuckSpinPartData();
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

	public override void afterReadDataSecond()
	{
	}
	
	/// <summary>
	/// Resets only the aggregate free and paid daily counters; the per-function todaySpinNum values
	/// are reset separately by onZoneDaily.
	/// </summary>
	public override void onDaily()
	{
		base.onDaily();
		_d.freeTodaySpinNum = 0;
		_d.rmbTodaySpinNum = 0;
	}
	
	public void onZoneDaily()
	{
		_d.functionDataMap.forEachValue(v=>{
			v.todaySpinNum = 0;
		});
	}
	
	/// <summary>
	/// Creates an empty record only when none exists, so later reads through getLuckSpinOneData get
	/// a record; an existing record is left as it is.
	/// </summary>
	public void initOtherSpin(int funcId)
	{
		if(!_d.functionDataMap.contains(funcId))
		{
			LuckSpinOneData data = new LuckSpinOneData();
			data.prizeIndexSet = new IntSet();
			data.todaySpinNum = 0;
			_d.functionDataMap.put(funcId,data);
		}
	}

	/// <summary>
	/// Applies a server-confirmed spin: stores the spin count, counts it as paid when the config's
	/// rmbId is positive and as free otherwise, records the prize index, then notifies the
	/// building, listeners and the red point.
	/// </summary>
	public void refreshSpinLotterySpinNum(int functionID, int spinNum, int prizeIndex)
	{
		if(functionID == 82)
		{
			HGameC.playerSave.setBool(ConstData.SubscribeSpin, false);
		}

		LuckSpinOneData oneData = getLuckSpinOneData(functionID);
		GLuckSpinConfig config = GLuckSpinConfig.getG(functionID);
		bool isRepeated = false;
		
		// For a wheel with a one-time prize (prizeIndex > -1), isRepeated is true when this prize
		// index was won before; in that case the config's prize index is also added, and that is
		// the entry hasRed and CheckComplete test.
		if(config.prizeIndex > -1)
		{
			isRepeated = oneData.prizeIndexSet.contains(prizeIndex);
			if(isRepeated)
			{
				oneData.prizeIndexSet.add(config.prizeIndex);
			}
		}
		
		// The count is overwritten with the server value, not incremented locally.
		oneData.todaySpinNum = spinNum;

		if (GLuckSpinConfig.getG(functionID).rmbId > 0)
		{
			_d.rmbTodaySpinNum++;
			_d.rmbTotalSpinNum++;
			HGameC.playerUtil.ThinkDataUpdateProperty("history_turnable_buy_num");
		}
		else
		{
			_d.freeTodaySpinNum++;
			_d.freeTotalSpinNum++;
			HGameC.playerUtil.ThinkDataUpdateProperty("history_turnable_free_num");
		}
		
		oneData.prizeIndexSet.add(prizeIndex);

		hme.building.RefLocalSpinNum();
		
		// Listeners receive the prize index first and the repeat flag second.
		dispatch(GameEventType.GainMinigameReward,new object[]{prizeIndex,isRepeated});
		GameC.redPoint.refreshOne(RedPointType.LuckyWheelOneStrip);
		
		//清除主线转盘星星快照
		if (starConfig != null && starConfig.spinFuncId.Length>0 && GLuckSpinMainStarConfig.isStarFuncId(functionID) && GLuckSpinConfig.getG(functionID).freeTimes>0)
		{
			// Runs only when a star config is cached, it lists spin functions, this function is a
			// star-wheel id and the wheel has free times. Passing false keeps the clear local,
			// with no request sent.
			hme.luckSpin.ClearMainStarSpin(false, functionID);
			starConfig = null;
		}
	}
	
	public void initSpinLotteryData(int functionID,LuckSpinOneData oneData)
	{
		_d.functionDataMap.put(functionID,oneData);
	}
	
	/// <summary>
	/// Checks in order: false once a one-time prize is taken; true while today's spins are below
	/// freeTimes; otherwise compares getCost with coins for RES-priced wheels, or with the wheel's
	/// own score for any other currency type.
	/// </summary>
	public bool hasRed(int functionID)
	{
		GLuckSpinConfig config = GLuckSpinConfig.getG(functionID);
		LuckSpinOneData oneData=hme.luckSpin.getLuckSpinOneData(functionID);
		
		//单服整服免费 且已经抽完的 不亮红点
		if (config.prizeIndex > -1 &&  oneData.prizeIndexSet.contains(config.prizeIndex)) return false;
		
		//有抽取次数的情况下，不需要考虑星星
		if(config.freeTimes > oneData.todaySpinNum)
		{
			return true;
		}
		
		int cost = getCost(functionID);
		if (config.shopCurrencyType == ShopCurrencyType.RES)
		{
			return me.role.hasCurrency((int)ResType.Coin, cost);
		}
		
		//防止汽水瓶错亮，客户端在消耗的时候不扣玩家的钱，由服务端在抽的时候来扣
		return oneData.score >= cost;
	}
	
	/// <summary>
	/// getLuckSpinOneData creates a missing record before the null test, so the result comes from
	/// the one-time prize check: true once config.prizeIndex is in the set.
	/// </summary>
	public bool CheckComplete(int functionID)
	{
		GLuckSpinConfig config = GLuckSpinConfig.getG(functionID);
		LuckSpinOneData oneData = getLuckSpinOneData(functionID);
		
		if (oneData == null) return true;
		
		if (config.prizeIndex > -1 && oneData.prizeIndexSet.contains(config.prizeIndex)) return true;
		
		return false;
	}

	/// <summary>
	/// A score for a function with no record is dropped instead of creating one.
	/// </summary>
	public void onRefreshSpinLotterySpinScore(int functionID,int score)
	{
		if(!_d.functionDataMap.contains(functionID))
		{
			return;
		}
		getLuckSpinOneData(functionID).score = score;
	}
	
	/// <summary>
	/// On a pass, each function in the kGuaKaLe group that has a record, an open event and event
	/// data gets level score through doRefreshFun. Pass or not, the full-star level count grows
	/// while starAccNum is at starSpinMax and is reset otherwise.
	/// </summary>
	public void levelResult(GMapLevelConfig levelConfig,bool pass)
	{
		//多种刮刮卡处理
		if (pass)
		{
			GFunctionConfig.getG(FunctionType.kGuaKaLe).funEventGroupIDSet.forEach(functionID =>
			{
				if (_d.functionDataMap.contains(functionID))
				{
					if (hme.funEventGroup.isEventOpen(functionID))
					{
						FunEventGroupItemData data = hme.funEventGroup.getFunData(functionID);
						if(data != null)
						{
							doRefreshFun(levelConfig.difficultyType, functionID);
						}
					}
				}
			});
		}
		
		//满星星后，增加过关次数
		if (getHPartData().starAccNum >= GGlobal.starSpinMax)
		{
			AddMaxCloverLevelCount();
        }
		else
		{
			ClearMaxCloverLevelCount();
        }
    }
	/// <summary>
	/// Adds to both the display amount and starAccNum but caps only starAccNum at starSpinMax; e.g.
	/// with max 10, 8 stored plus 5 gives 10 while CloverToShow still grows by 5.
	/// </summary>
	private void addStarNum(long star)
	{
		CloverToShow += star;
		_d.starAccNum = (int)star + _d.starAccNum;
		if (_d.starAccNum >= GGlobal.starSpinMax)
		{
			_d.starAccNum = GGlobal.starSpinMax;
		}

		HGameC.playerUtil.ThinkDataUpdateProperty("remain_turnable_clover_num");
	}
	
	public void levelResult(long star)
	{
		addStarNum(star);
	}
	
	public void purchaseSuccess(int goodId)
	{
	}
	
	/// <summary>
	/// Only Star-priced wheels collect level score; other currency types return without change.
	/// </summary>
	private void doRefreshFun(int difficultyType,int functionID)
	{
		if (GLuckSpinConfig.getG(functionID).shopCurrencyType != ShopCurrencyType.Star)
		{
			return;
		}
		
		LuckSpinOneData oneData = getLuckSpinOneData(functionID);
		oneData.score += getRewardScoreNum(difficultyType, functionID);
	}
	
	/// <summary>
	/// Picks the config reward for the difficulty; any other difficulty type gives 0.
	/// </summary>
	public int getRewardScoreNum(int difficultyType,int functionID)
	{
		GLuckSpinConfig config = GLuckSpinConfig.getG(functionID);
		
		int score = 0;
		
		switch (difficultyType)
		{
			case DifficultyType.Normal:
			{
				score = config.normalReward;
			}
				break;
			case DifficultyType.Hard:
			{
				score = config.hardReward;
			}
				break;
			case DifficultyType.SuperHard:
			{
				score = config.superHardReward;
			}
				break;
		}
		
		return score;
	}

	/// <summary>
	/// cost = costCoin + (todaySpinNum − freeTimes) × costInterval, capped at costThreshold; e.g.
	/// costCoin 100, interval 50, freeTimes 1 and 3 spins today gives 200. While free spins remain
	/// the difference is negative, so the value is below costCoin.
	/// </summary>
	public int getCost(int functionID)
	{
		GLuckSpinConfig config = GLuckSpinConfig.getG(functionID);
		LuckSpinOneData oneData = getLuckSpinOneData(functionID);
		
		int cost = config.costCoin + (oneData.todaySpinNum - config.freeTimes) * config.costInterval;
		if (cost > config.costThreshold)
		{
			cost = config.costThreshold;
		}
		
		return cost;
	}
	
	public void ResetPropsSpinNum()
	{
		getLuckSpinOneData(FunctionType.PropsRail).todaySpinNum = 0;
	}
	
	/// <summary>
	/// The layer key is the ad layer in cycle mode and the campaign type otherwise. Sorting by id
	/// descending makes the first config with id ≤ player level and a matching layer the highest
	/// tier reached. The list holds its spin function ids followed by mainLvSpinEnterNum as the
	/// last element.
	/// </summary>
	public IntList mainSpinInfo()
	{
		//根据玩家等级，找到对应的转盘ids
		int layer = hme.advertise.getHPartData().adLayerType;
		int camplevelType = hme.hrole.getCampaignType();
		int type = hme.advertise.isCycle() ? layer : camplevelType ;
		int lv = hme.hrole.getHPartData().levelLevel;
		
		IntList data = new IntList();
		SList<GLuckSpinMainLvConfig> values = GLuckSpinMainLvConfig.getGDic().getValueList();
		values.sort((x, y) =>
		{
			return y.id - x.id;
		});
		foreach (var temp in values)
		{
			if (temp != null && lv >= temp.id && type == temp.layer)
			{
				data.addArr(temp.spinFuncId);
				data.add(temp.mainLvSpinEnterNum);
				Ctrl.log(string.Format("主线转盘关卡,adType:{0} lv:{1} GLuckSpinMainLvConfig:{2}", layer, lv, temp.id));
				break;
			}
		}

		//容错处理
		if (data.length() < 1)
		{
			// With no match, the first entry after sorting, the highest-id config, is used
			// whatever its layer.
			Ctrl.errorLog(string.Format("GLuckSpinMainLvConfig 取不到适配的转盘配置 adType:{0} lv:{1}", layer, lv));
			GLuckSpinMainLvConfig one = values.get(0);
			data.addArr(one.spinFuncId);
			data.add(one.mainLvSpinEnterNum);
		}
		return data;
	}

	/// <summary>
	/// Reads the map directly so no record is created; a missing record or config counts as not
	/// maxed.
	/// </summary>
	public bool isMaxSpin(int funcId)
	{
		LuckSpinOneData oneData = _d.functionDataMap.get(funcId);
		if (oneData == null)
		{
			return false;
		}

		int useTimes = oneData.todaySpinNum;
		GLuckSpinConfig cfg = GLuckSpinConfig.getG(funcId);
		if (cfg == null)
		{
			return false;
		}

		if (useTimes >= cfg.maxTimes)
		{
			return true;
		}
		return false;
	}
	
	//结算完成，是否弹出转盘界面
	public void CheckMainStarSpin()
	{
		bool isOpen = HGameC.player.hfunc.isFunctionOpen(FunctionType.kMainLuckyStar);
		// The config is looked up before the open check, so starConfig is refreshed even when the
		// function is closed; the wheel UI opens only when the function is open and a config
		// matched.
		starConfig = getStarConfigNum();
		
		if (!isOpen)
		{
			me.warnLog("功能未开启");
			return;
		}
		
		if (starConfig == null)
		{
			return;
		}
		
		IntList spinIds = new IntList();
		spinIds.addArr(starConfig.spinFuncId);
		HGameUI.luckSpinClover.Open2(false, spinIds);
	}
	
	/// <summary>
	/// Same level and layer selection as mainSpinInfo, but the match is also stored in starConfig,
	/// which is cleared first so a miss leaves it null.
	/// </summary>
	public GLuckSpinMainStarConfig getStarConfigNum()
	{
		starConfig = null;
		
		//根据玩家等级，找到对应的转盘ids
		int layer = hme.advertise.getHPartData().adLayerType;
		int camplevelType = hme.hrole.getCampaignType();
		int type = hme.advertise.isCycle() ? layer : camplevelType ;

		int lv = hme.hrole.getHPartData().levelLevel;
		
		SList<GLuckSpinMainStarConfig> values = GLuckSpinMainStarConfig.getGDic().getValueList();
		values.sort((x, y) =>
		{
			return y.id - x.id;
		});

		foreach (var temp in values)
		{
			if (temp != null && lv >= temp.id && type == temp.layer)
			{
				starConfig = temp;
				break;
			}
		}
		
		return starConfig;
	}
	
	/// <summary>
	/// Does nothing unless a star config is cached. Stars are deducted only when no free count
	/// remains, then clamped at 0, e.g. 5 stars and a cost of 8 leaves 0. Slot 3 (the spin flag) is
	/// then cleared.
	/// </summary>
	public void ClearMainStarSpin(bool sendServer, int functionID)
	{
		if (starConfig == null)
		{
			return;
		}
		
		//免费次数用完时才扣星星
		if (hme.luckSpin.GetFreeAdCount(functionID) <= 0)
		{
			_d.starAccNum -= spinStarCost();
		}
		
		_d.starAccNum = _d.starAccNum < 0 ? 0 : _d.starAccNum;
		if (sendServer)
		{
			hme.send(ClearMainStarSpinRequest.create(), false);
		}
		//客户端清除转盘标记
		ClearCloverSpinFlag();
		HGameC.playerUtil.ThinkDataUpdateProperty("remain_turnable_clover_num");
	}

	/// <summary>
	/// Slots under kMainLuckyStar: 1 today's clover spins, 2 total spins, 3 the spin flag, 4 and 5
	/// the trigger markers, 6 levels passed at full stars. The trigger getters return true while
	/// their slot is still 0.
	/// </summary>
	public int GetTodayCloverSpinTime()
	{
		return HGameC.player.hsystem.getFuncSaveKeepIntInt(FunctionType.kMainLuckyStar, 1);
	}

	public void ClearTodayCloverSpinTime()
	{
		HGameC.player.hsystem.setFuncSaveKeepIntInt(FunctionType.kMainLuckyStar, 1, 0);
	}
	
	public void AddTodayCloverSpinTime()
	{
		int today = HGameC.player.hsystem.getFuncSaveKeepIntInt(FunctionType.kMainLuckyStar, 1);
		HGameC.player.hsystem.setFuncSaveKeepIntInt(FunctionType.kMainLuckyStar, 1, today + 1);
	}
	
	public int GetTotalCloverSpinTime()
	{
		return HGameC.player.hsystem.getFuncSaveKeepIntInt(FunctionType.kMainLuckyStar, 2);
	}
	
	public void AddTotalCloverSpinTime()
	{
		int total = HGameC.player.hsystem.getFuncSaveKeepIntInt(FunctionType.kMainLuckyStar, 2);
		HGameC.player.hsystem.setFuncSaveKeepIntInt(FunctionType.kMainLuckyStar, 2, total + 1);
	}
	
	public int GetCloverSpinFlag()
	{
		return HGameC.player.hsystem.getFuncSaveKeepIntInt(FunctionType.kMainLuckyStar, 3);
	}
	
	//过关是否触发银河转盘
	public void ClearCloverSpinFlag()
	{
		HGameC.player.hsystem.setFuncSaveKeepIntInt(FunctionType.kMainLuckyStar, 3, 0);
	}

	//银河转盘和大回馈同时触发，满足条件才弹
	public void SetCloverSpinFlag()
	{
		HGameC.player.hsystem.setFuncSaveKeepIntInt(FunctionType.kMainLuckyStar, 3, 1);
	}
	
	//每个等级首次触发，银河领奖入口闪烁
	public bool GetCloverSpinTrigger()
	{
		return HGameC.player.hsystem.getFuncSaveKeepIntInt(FunctionType.kMainLuckyStar,4) == 0 ;
	}
	
	//每个等级首次触发，银河领奖入口闪烁
	public void SetCloverSpinTrigger()
	{
		HGameC.player.hsystem.setFuncSaveKeepIntInt(FunctionType.kMainLuckyStar, 4, 1);
	}
	
	//处理等级礼包触发，银河领奖入口闪烁逻辑
	public bool GetCloverSpinEnterTrigger()
	{
		return HGameC.player.hsystem.getFuncSaveKeepIntInt(FunctionType.kMainLuckyStar, 5) == 0 ;
    }
	
	//处理等级礼包触发，银河领奖入口闪烁逻辑
	public void SetCloverSpinEnterTrigger()
	{
		HGameC.player.hsystem.setFuncSaveKeepIntInt(FunctionType.kMainLuckyStar, 5, 1);
    }

	//获得满星星后过关次数
	public int GetMaxCloverLevelCount()
	{
		return HGameC.player.hsystem.getFuncSaveKeepIntInt(FunctionType.kMainLuckyStar, 6);
    }
	
	public void ClearMaxCloverLevelCount()
	{
		HGameC.player.hsystem.setFuncSaveKeepIntInt(FunctionType.kMainLuckyStar, 6, 0);
    }

	public void AddMaxCloverLevelCount()
	{
		int count = HGameC.player.hsystem.getFuncSaveKeepIntInt(FunctionType.kMainLuckyStar, 6);
		HGameC.player.hsystem.setFuncSaveKeepIntInt(FunctionType.kMainLuckyStar, 6, count+1);
    }
	
	/// <summary>
	/// Fills starConfig first if it is empty. The cost switches from mainLvStarAccNum to
	/// mainActivityLvStarAccNum while the player can join the main-level star accumulation
	/// activity.
	/// </summary>
	public int spinStarCost()
	{
		if (starConfig == null)
		{
			starConfig = getStarConfigNum();
		}
		
		bool jionFlag = hme.hactivity.checkCanJoinActivityForG(ActivityType.kMainLevelStarAccActivity, false);
		if (!jionFlag)
		{
			//等价“主线连胜正常”
			return starConfig.mainLvStarAccNum;
		}
		else
		{
			//等价“主线连胜加速”
			return starConfig.mainActivityLvStarAccNum;
		}
	}

	/// <summary>
	/// Creates the record first when it is missing, then returns the stored one.
	/// </summary>
	public LuckSpinOneData getLuckSpinOneData(int functionID)
	{
		initOtherSpin(functionID);
		return _d.functionDataMap.get(functionID);
	}

	/// <summary>
	/// Server star total: no-op when unchanged; otherwise CloverToShow becomes the difference,
	/// which is negative when the server total is lower.
	/// </summary>
	public void refreshMainLuckyStar(int star)
	{
		if (star == _d.starAccNum)
		{
			return;
		}

		CloverToShow = star - _d.starAccNum;
		_d.starAccNum = star;
		HGameC.playerUtil.ThinkDataUpdateProperty("remain_turnable_clover_num");
	}

	//获取每日免费转动次数
	public int GetFreeAdCount(int functionID)
	{
		// The free count is the prerogative part's remaining count for this function id.
		return hme.prerogative.getPrerogativeLastCount(functionID);
	}
}
