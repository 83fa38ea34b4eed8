/*
 * Keeps one player's state for a purchasable operations activity. That state is made of per-config
 * buy counts and last-buy times in _data.datDic, plus the config IDs currently shown in
 * _data.showIDList. buyOnce repeats the CheckCanBuy limit and cooldown rules, checks the coin cost
 * for currency type 1, then sends the buy request. Server results come back through refresh, reset
 * and refreshShowIDs, which update the records; refresh and reset also dispatch event 450. The
 * display-frequency methods combine stored first-login times with the first shown config's
 * showInterval into a countdown. _data is assigned only in toSetData, and most methods dereference
 * it without a null check.
 */
using System;
using ShineEngine;
using UnityEngine;
using PeltaLor.Analysis;
using TriPeaks.UI;
using TriPeaks.Global;

/// <summary>
/// 玩家数据 - 运营活动
/// </summary>
public class OperationsActivity1Tool:PlayerFuncTool
{
	/// <summary>
	/// Assigned in toSetData and null before that.
	/// </summary>
	private OperationsActivity1ToolData _data;

	public OperationsActivity1Tool(int funcID):base(101,funcID)
	{

	}
	
	public IntObjectMap<OperationsActivity1ChildToolData> getDataDic()
	{
		return _data.datDic;
	}

	protected override void toSetData(FuncToolData data)
	{
		base.toSetData(data);
		// The cast throws if any other FuncToolData type arrives, so it must match what
		// createToolData builds.
		_data = (OperationsActivity1ToolData)data;
	}

	protected override FuncToolData createToolData()
	{
		return new OperationsActivity1ToolData();
	}

	public OperationsActivity1ToolData GetActivityData()
	{
		return _data;
	}
	
	/// <summary>
	/// Returns null for an ID with no record, whereas GetActivityInfoById creates one.
	/// </summary>
	public OperationsActivity1ChildToolData GetActivityToolData(int id)
	{
		if (_data.datDic.contains(id))
		{
			return _data.datDic.get(id);
		}
		return null;
	}
	
	/// <summary>
	/// 根据product检查是否能购买
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public bool CheckCanBuy(int id)
	{
		//检测网络状态
		if(!HGameC.player.hsystem.checkOnline(true))
		{
			return false;
		}
		
		// A limitTimes or buyCD of -1 turns that check off, and the config is only read when a
		// record exists.
		GOperationsActivity1Config gOperationsActivity1Config = GOperationsActivity1Config.getG(id);
		
		if(_data.datDic.contains(id))//如果是第一次购买,仅检查cd,暂时不用生效
		{
			var data = _data.datDic.get(id);
			
			//购买次数限制
			if (gOperationsActivity1Config.limitTimes != -1 && data.buyTimes >= gOperationsActivity1Config.limitTimes)
			{
				//buyTimesout.
				return false;
			}
            //购买CD
            if (gOperationsActivity1Config.buyCD != -1 && (data.lastBuyTime + TimeUtils.secondToMillisecond(gOperationsActivity1Config.buyCD) > DateControl.getTimeMillis()))
            {
                // Example: buyCD 60 and lastBuyTime 1,000,000 block buying until the clock passes
                // 1,060,000 ms; with limitTimes 3, a buyTimes of 3 already fails the check above.
                return false;
            }
        }
		
		return true;
	}

	/// <summary>
	/// 购买,每日,每活动
	/// </summary>
	/// <param name="id"></param>
	/// <param name="callback"></param>
	public void buyOnce(int id,Action callback=null)
	{
		if(!HGameC.player.hsystem.checkOnline(true))
		{
			return;
		}
		
		// Repeats the CheckCanBuy rules and returns silently on failure, so nothing is sent.
		GOperationsActivity1Config gOperationsActivity1Config = GOperationsActivity1Config.getG(id);
		
		if(_data.datDic.contains(id))//如果是第一次购买,仅检查cd,暂时不用生效
		{
			var data = _data.datDic.get(id);
			
			//购买次数限制
			if (gOperationsActivity1Config.limitTimes != -1 && data.buyTimes >= gOperationsActivity1Config.limitTimes)
			{
				//buyTimesout.
				return;
			}
			
            //购买CD
            if (gOperationsActivity1Config.buyCD != -1 && (data.lastBuyTime + TimeUtils.secondToMillisecond(gOperationsActivity1Config.buyCD) > DateControl.getTimeMillis()))
            {
                return;
            }
        }
		
		//如果为货币,检查
		if (gOperationsActivity1Config.shopCurrencyType == 1)
		{
			// Only currency type 1 is checked locally; costCurrency holds the currency at [0] and
			// the base amount at [1].
			GCoinShopConfig gCoinShopConfig = GCoinShopConfig.getG(gOperationsActivity1Config.productId);
			
			// costCurrency
			int costCurrency = gCoinShopConfig.costCurrency[0];
			int costNum = gCoinShopConfig.costCurrency[1];
			
			//门票折后
			if (gCoinShopConfig.ticketFactor > 0f)
			{
				int cur_level = HGameC.player.hrole.getCurRealLevelLevel2();
				GMapLevelConfig mapLevelConfig = GMapLevelConfig.getG(HGameC.player.hrole.getNewAbnTestType(), cur_level);
				var giftPackageReward = RewardConfig.get(gCoinShopConfig.rewardID).items[0].value;
				// With a positive ticketFactor, the price follows the current level's entry cost.
				// Example: enterCostCoin 100, reward item value 3 and factor 0.8 give 240 after
				// GGameUtils.ChinaRound.
				costNum = (int)GGameUtils.ChinaRound(mapLevelConfig.enterCostCoin * giftPackageReward * gCoinShopConfig.ticketFactor);
			}
			
			if (!me.role.hasCurrency(costCurrency, costNum))
			{
				//打开金币商店
				HGameUI.shop.Open(false);
				
				// Too little currency opens the coin shop and aborts before the source tag, log or
				// request happen.
				return;
			}else{
				//设置来源
				PlayerUtil.shopActivity = $"shop_activity_{gOperationsActivity1Config.id}";
				
				//gold_buy_prop
				PeltaLor.utils.PeltaLorLog.Instance.GpLogGoldSpend("gold_buy_prop", costNum, gOperationsActivity1Config.id.ToString(), PlayerUtil.shopActivity);
			}
		}
		
		////防止交易过多,刷新不及时
		HGameC.player.hrole.delayRefreshCoin.reStart();
		HGameC.player.hrole.delayRefreshStar.reStart();
		
		if(callback!=null)
		{
			// The callback runs before the request is sent, so it cannot rely on the server having
			// accepted the purchase.
			callback();
		}
		
		me.send(FuncBuyOperationsActivity1Request.create(id));
	}
	
	/// <summary>
	/// 在列表now1IDs里面判断剩余次数,是否还有
	/// </summary>
	/// <param name="list"></param>
	/// <returns></returns>
	public bool CheckTimesIsZero(SList<GOperationsActivity1Config> list)
	{
		// Despite the name, this returns true at the first non-null config that has purchases left
		// or has no record. It returns false only when every config is exhausted, or when the list
		// is empty or holds only nulls. A null _data counts as having no record, so the first
		// non-null entry then yields true.
		var array = list.toArray();
		var result = false;
		for (int i = 0; i < array.Length; i++)
		{
			var index = array[i];
			if (index != null)
			{
				//如果有数据
				if (_data != null && _data.datDic != null && _data.datDic.contains(index.id))
				{
					var data = _data.datDic.get(index.id);
					//购买次数限制----还有次数
					if (index.limitTimes != -1 && data.buyTimes >= index.limitTimes)
					{
						continue;
					}
					result = true;
					break;
				}else{
					//没数据,未购买,为满足条件
					result = true;
					break;
				}
			}
		}

		return result;
	}
	
	/// <summary>
	/// 在列表now1IDs里面判断剩余次数,有剩余次数
	/// </summary>
	/// <returns></returns>
	public bool CheckTimesIsNotZero()
	{
		if (_data == null)
		{
			return false;
		}
		var result = false;
		// Scans showIDList from the end and returns true for the first ID that is unlimited (-1),
		// under its limit, or without a record; it returns false if none qualify or the list is
		// empty.
		for (int i = _data.showIDList.length() - 1; i >= 0; i--)
		{
			var index = GOperationsActivity1Config.getG(_data.showIDList[i]);
			//如果有数据
			if (_data.datDic.contains(index.id))
			{
				var data = _data.datDic.get(index.id);
                if (index.limitTimes == -1)//无限购买
                {
                    result = true;
                    break;
                }
                //购买次数限制,没用完
                if (index.limitTimes != -1 && data.buyTimes < index.limitTimes)
				{
					result = true;
					break;
				}
			}else{
				//没数据,未购买,为满足条件
				result = true;
				break;
			}
		}

		return result;
	}
	public void refresh(int id,int buyTimes,long lastBuyTime)
	{
		// GetActivityInfoById creates the record when the server reports an ID not yet stored, so
		// the update always has an entry to write.
		var info = GetActivityInfoById(id);
		info.buyTimes=buyTimes;
		info.lastBuyTime=lastBuyTime;
		
		// Event 450 carries _funcID and fires before the logging below.
		me.dispatch(450, _funcID);
		
		var gOperationsActivity1Config = GOperationsActivity1Config.getG(id);
		//活动商品购买
		EventLog eventLog = EventTracker.Instance().Add("ItemId", id).Add("PurchaseType",gOperationsActivity1Config.shopCurrencyType);
		eventLog.LogEvent("buy_libao");
		
		#region NPC故事里面的特殊礼包--日志
		// Only the activity with function ID 548 also saves the purchase time and adds one to a
		// saved counter.
		if (_funcID == 548)
		{
			// 礼包购买--埋点--begin
			long timeMsStart = DateControl.getTimeMillis();
			// 礼包购买--每天记录
			HGameC.playerSave.setStringLong(ConstData.NpcStoryGiftPackBuyLastTime, timeMsStart);
			// 礼包购买--总次数--累加
			long value = HGameC.playerSave.getStringNum(ConstData.NpcStoryGiftPackTodayBuyTimes);
			HGameC.playerSave.addStringValue(ConstData.NpcStoryGiftPackTodayBuyTimes, 1);
		}
		#endregion
	}
	
	
	/// <summary>
	/// Get-or-create: a missing ID gets a new record holding only its id, stored in datDic before
	/// returning, so callers never receive null.
	/// </summary>
	public OperationsActivity1ChildToolData GetActivityInfoById(int id)
	{
		OperationsActivity1ChildToolData childData;
		if (!_data.datDic.contains(id))
		{
			childData = new OperationsActivity1ChildToolData();
			childData.id = id;
			_data.datDic.put(id, childData);
		}else{
			childData = _data.datDic.get(id);
		}

		return childData;
	}

	public void reset(IntSet resetIDs)
	{
		// Each ID, known or not, ends with buyTimes 0 and lastBuyTime -1, which places any buy
		// cooldown in the past; the event fires once after the loop.
		resetIDs.forEach((v)=>{
			var childData = GetActivityInfoById(v);
			childData.buyTimes = 0;
			childData.lastBuyTime = -1;
		});
		me.dispatch(450, _funcID);
	}

	public void refreshShowIDs(IntList showIDs, bool needClearDic)
	{
		if (needClearDic)
		{
			// Clearing drops every buy record, so all shown configs count as unbought until
			// refresh fills them again.
			_data.datDic.clear();
		}
		
		_data.showIDList = showIDs;
		
		//记录当天首次登录时间
		long timeMsStart = DateControl.getTimeMillis();
		string strACTIVITY_TODAY_FIRST_LOGIN = String.Format(ConstData.ACTIVITY_TODAY_FIRST_LOGIN, _funcID);
		// The time stored here, under a key formatted with _funcID, is the activity login value
		// that GetTodayFirstLoginTime reads back.
		HGameC.playerSave.setStringLong(strACTIVITY_TODAY_FIRST_LOGIN, timeMsStart);//设置活动当日登录时间
	}

	#region 活动首次登录时间

	/// <summary>
	/// 获取当日首次登录时间(活动当日时间与全局登录时间同一天取活动时间,否则全局时间较晚时取全局时间)
	/// </summary>
	/// <returns></returns>
	private long GetTodayFirstLoginTime()
	{
		string strACTIVITY_TODAY_FIRST_LOGIN = String.Format(ConstData.ACTIVITY_TODAY_FIRST_LOGIN, _funcID);
		long activityLogin = HGameC.playerSave.getStringLong(strACTIVITY_TODAY_FIRST_LOGIN);
		long todayFirstLogin = HGameC.playerSave.getStringLong(ConstData.TODAY_FIRST_LOGIN);
		// Example: an activity login from yesterday with a global login today picks the global
		// time. Different days with the activity time not older than the global time leave -1.
		long result = -1;
		
		if (TimeUtils.isSameDay(activityLogin, todayFirstLogin))
		{
			result = activityLogin;
		}
		else if (todayFirstLogin > activityLogin)
		{
			result = todayFirstLogin;
		}
		
		return result;
	}
	#endregion
	
	#region 判断是否展示以及频率
	/// <summary>
	/// 如果需要,检查该标签是否展示
	/// </summary>
	/// <param name="gActivity"></param>
	/// <returns></returns>
	public bool CheckOperationIsShow(GActivityConfig gActivity)
	{
		//检查是否需要展示--和展示频率
		var showIntervalItem = CheckOperationShowInterval(gActivity);
		//是否有展示频率控制
		if(!showIntervalItem.IsHasShowInterval)
		{
			// With no frequency rule the tab always shows; otherwise it shows only while the
			// countdown is positive, so 0 (window over) hides it.
			return true;
		}

		//频率倒计时》0，可以显示
		if(showIntervalItem.CountDownTime>0)
		{
			return true;
		}

		return false;
	}
	
	public OperationShowIntervalItem CheckOperationShowInterval(GActivityConfig gActivity)
	{
		// Only the first shown config drives the result; a missing config or a negative
		// showInterval means no frequency control, with CountDownTime left at 0.
		var gOperationsActivity1Config = GetOperationConfig();
		OperationShowIntervalItem operationShowIntervalItem = new OperationShowIntervalItem();
		if (gOperationsActivity1Config == null)
		{
			operationShowIntervalItem.IsHasShowInterval = false;
			return operationShowIntervalItem;
		}

		//无需展示频率
		if(gOperationsActivity1Config.showInterval<0)
		{
			operationShowIntervalItem.IsHasShowInterval = false;
			return operationShowIntervalItem;
		}

		operationShowIntervalItem.IsHasShowInterval = true;

		// The window closes at the first login plus the interval. Example: login 09:00, interval
		// 3600, now 09:30 gives 30 minutes; if endTime is 09:45 the later deadline is capped,
		// giving 15. A first-login time of -1 puts the deadline long past, giving 0.
		long todayFirstLoginTime = GetTodayFirstLoginTime();
		long timeMsNow = DateControl.getTimeMillis();
		long showIntervalTime = gOperationsActivity1Config.showInterval * 1000;
		long todayEndTime = TimeUtils.getNextDailyTime(timeMsNow);//今日结束时间
		// endTime is the earlier of the activity's next end and the next daily boundary, so a
		// countdown never runs past today.
		long endTime = gActivity.endTimeT.getNextTime() > todayEndTime ? todayEndTime : gActivity.endTimeT.getNextTime();//活动结束或当日结束时间
		
		//是否时分档礼包
		if (CheckIsSubsectionGift())
		{
			//是否符合时分档特性
			if(CheckSubsectionShowInterval())
			{
				//时分档是否满足展示
				if(todayFirstLoginTime + showIntervalTime < timeMsNow)
				{
					operationShowIntervalItem.CountDownTime = 0;
					return operationShowIntervalItem;
				}	
				
				//展示频率大于今天结束时间,以结束时间为减数
				if(todayFirstLoginTime + showIntervalTime > endTime)
				{
					operationShowIntervalItem.CountDownTime = endTime - timeMsNow;
				}
				else
				{
					operationShowIntervalItem.CountDownTime = (todayFirstLoginTime + showIntervalTime) - timeMsNow;
				}
			}else{
				// A multi-ID gift that fails CheckSubsectionShowInterval ignores the login window
				// and counts down straight to endTime.
				operationShowIntervalItem.CountDownTime = endTime - timeMsNow ;
			}
		}else{
			//满足展示
			if(todayFirstLoginTime + showIntervalTime < timeMsNow)
			{
				operationShowIntervalItem.CountDownTime = 0;
				return operationShowIntervalItem;
			}
			
			//展示频率大于今天结束时间,以结束时间为减数
			if(todayFirstLoginTime + showIntervalTime > endTime)
			{
				operationShowIntervalItem.CountDownTime = endTime - timeMsNow;
			}
			else
			{
				operationShowIntervalItem.CountDownTime = (todayFirstLoginTime + showIntervalTime) - timeMsNow;
			}
		}
		
		return operationShowIntervalItem;
	}

	public bool CheckIsSubsectionGift()
	{
		// More than one shown config marks a subsection gift.
		if (_data.showIDList.length() > 1)
		{
			return true;
		}
		return false;
	}
	
	private bool CheckSubsectionShowInterval()
	{
		// n2 records whether any currency-type-2 config is still buyable (unlimited, under its
		// limit, or with no record); nOther records the same for every other type. The result is
		// true if a type-2 config remains or if nothing remains at all. It is false only when just
		// non-type-2 configs remain.
		var result = false;
		var n2 = false;
		var nOther = false;
		
		for (int i = _data.showIDList.length() - 1; i >= 0; i--)
		{
			var index = GOperationsActivity1Config.getG(_data.showIDList[i]);
			//如果有数据
			if (_data.datDic.contains(index.id))
			{
				var data = _data.datDic.get(index.id);
				if (index.shopCurrencyType == 2)
				{
					if (index.limitTimes == -1)//无限购买
					{
						n2 = true;
					}
					else
					{
						//购买次数限制,没用完
						if (index.limitTimes != -1 && data.buyTimes < index.limitTimes)
						{
							n2 = true;
						}
					}
				}else
				{
					if (index.limitTimes == -1)//无限购买
					{
						nOther = true;
					}
					else
					{
						//购买次数限制,没用完
						if (index.limitTimes != -1 && data.buyTimes < index.limitTimes)
						{
							nOther = true;
						}
					}
				}
			}else{
				//没数据,未购买,为满足条件
				if (index.shopCurrencyType == 2)
				{
					n2 = true;
				}else
				{
					nOther = true;
				}
			}
		}
		
		if (n2)
		{
			result = true;
		}else
		{
			result = !nOther;
		}

		return result;
	}
	
	private GOperationsActivity1Config GetOperationConfig()
	{
		var activityData = GetActivityData();
		if (activityData == null)
		{
			Ctrl.errorLog("找不到GiftPackage1数据1", _funcID);
			return null;
		}
		GOperationsActivity1Config gOperationsActivity1Config = null;
		// Builds configs for every shown ID but uses only the first. An empty list, or a first ID
		// missing from the table, logs an error and returns null.
		SList<GOperationsActivity1Config> listTemp = new SList<GOperationsActivity1Config>(activityData.showIDList.Count);
		for (int i = 0; i < activityData.showIDList.Count; i++)
		{
			listTemp.add(GOperationsActivity1Config.getG(activityData.showIDList[i]));
		}
		if (listTemp.Count > 0)
		{
			gOperationsActivity1Config = listTemp[0];
		}
		if (gOperationsActivity1Config == null)
		{
			Ctrl.errorLog("找不到GiftPackage1数据2", _funcID);
			return null;
		}

		return gOperationsActivity1Config;
	}
	
	/// <summary>
	/// 刷新当前是否还属于时分礼包(活动结束后,无当前活动的礼包,执行刷新,通知abtest)
	/// </summary>
	public void OnCheckSubsectionAndRefreshShowInterval()
	{
		if (!CheckIsSubsectionGift())
		{
			return;
		}
		var gOperationsActivity1Config = GetOperationConfig();
		if (gOperationsActivity1Config == null)
		{
			return;
		}
		
		if (gOperationsActivity1Config.showInterval < 0)
		{
			return;
		}

		// Event 559 goes out with the config's functionType only for a subsection gift that has a
		// config and a non-negative showInterval.
		me.dispatch(559, gOperationsActivity1Config.functionType);
	}
	#endregion

	/// <summary>
	/// 检查是否为购买cd
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public bool CheckIsBuyCD(int id)
	{
		var config = GOperationsActivity1Config.getG(id);
		// GetActivityInfoById creates a record as a side effect, so info is never null here and
		// asking about an unknown ID adds an entry.
		var info = GetActivityInfoById(id);
		if (config == null || info == null)
		{
			Ctrl.errorLog($"无效的运营活动Id ：{id}");
			return false;
		}

		//非cd礼包,不显示
		if (config.buyCD == -1)
		{
			return false;
		}

		//购买cd已结束,不显示
		if (info.lastBuyTime + TimeUtils.secondToMillisecond(config.buyCD) < DateControl.getTimeMillis())
		{
			// When lastBuyTime plus buyCD exactly equals now, this still returns true.
			return false;
		}

		return true;
	}

	/// <summary>
	/// 检查展示频率,是否满足
	/// </summary>
	/// <param name="id"></param>
	/// <param name="lastShowTime"></param>
	/// <returns></returns>
	public bool CheckShowInterval(int id, long lastShowTime)
	{
		var config = GOperationsActivity1Config.getG(id);
		if (config.showInterval == -1)
		{
			return false;
		}
		var showIntervalTime = config.showInterval * 1000;
		var timeMsNow = DateControl.getTimeMillis();
		// Only -1 disables the check. Example: lastShowTime 1,000,000 and showInterval 60 return
		// true from 1,060,000 ms on.
		if (timeMsNow >= lastShowTime + showIntervalTime)
		{
			return true;
		}

		return false;
	}
}

//自定义倒计时临时类
public class OperationShowIntervalItem
{
	/// <summary>
	/// False means no frequency rule applies, and CountDownTime is then left unset.
	/// </summary>
	public bool IsHasShowInterval;

	/// <summary>
	/// Milliseconds remaining, or 0 once the display window has passed.
	/// </summary>
	public long CountDownTime;
}
