/*
 * Player-owned part that backs the side-activity gift packs. On construct it registers one
 * OperationsActivity1Tool per distinct functionType found in GOperationsActivity1Config, and the
 * later queries fetch those tools from hfunc by function ID. getGiftPackGroupFunctionList builds
 * the list of gift function IDs that can be shown now from four sources: a function-event group,
 * carousel activities, several fixed IDs and the welcome-back check. CheckNew passes that list to
 * saveLocalNewTag, which keeps an underscore-joined ID string plus per-ID flags in playerSave.
 * Other helpers filter configs by layer, country and level, turn activity end times into days, and
 * keep a small-amount pack index in the part data.
 */
using ShineEngine;
using System;
using TriPeaks.Global;

/// <summary>
/// 支线活动部件(生命周期跟随Player)
/// </summary>
public class OperationsActivity1Part:PlayerBasePart
{
	/** 角色 */
	public HPlayer hme;
	/** 数据 */
	private OperationsActivity1PartData _d;

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		// _d is the typed view of the part data, and every small-amount method dereferences it, so
		// setData must run before any of them.
		_d=(OperationsActivity1PartData)data;
	}

	/** 获取数据 */
	public OperationsActivity1PartData getHPartData()
	{
		return _d;
	}

	/** 创建部件数据(本类需要重写))(只在构造数据用) */
	protected override BaseData createPartData()
	{
		return new OperationsActivity1PartData();
	}

	/// <summary>
	/// 初始化
	/// </summary>
	public override void init()
	{
	}

	/// <summary>
	/// 析构
	/// </summary>
	public override void dispose()
	{
	}

	/// <summary>
	/// 读取完毕后
	/// </summary>
	public override void afterReadData()
	{
	}

	/// <summary>
	/// 构造
	/// </summary>
	public override void construct()
	{
		// Several configs can share one functionType. usedSet makes sure a repeated type is
		// skipped, so exactly one tool is registered per type.
		IntSet usedSet = new IntSet();
		GOperationsActivity1Config.getGDic().forEachValue(v =>
		{
			if (!usedSet.contains(v.functionType))
			{
				usedSet.add(v.functionType);
				me.func.registFuncTool(new OperationsActivity1Tool(v.functionType));
			}
		});
	}

	/** 构造数据前 */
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
	/// 传入id 是否是活动礼包id
	/// </summary>
	/// <param name="functionID"></param>
	/// <returns></returns>
	public bool isOperationsActivity(int functionID)
	{
		return GOperationsActivity1Config.isContainFunc(functionID);
	}

	/// <summary>
	/// 是否开启
	/// </summary>
	/// <param name="functionID"></param>
	/// <returns></returns>
	public bool isOpen(int functionID)
	{
		// This reads the global HGameC.player rather than hme. A missing tool means construct
		// registered no tool for that function, which counts as closed.
		OperationsActivity1Tool tool = HGameC.player.hfunc.getOperationsActivity1Tool(functionID);
		if (tool == null)
		{
			return false;
		}
		return tool.CheckTimesIsNotZero();
	}

	/// <summary>
	/// 每日
	/// </summary>
	public override void onDaily()
	{
		// GetFuncList reads adLayerType, so each daily tick also changes which layer the gift
		// configs are matched against.
		hme.advertise.updateAdLayerType();
	}

	/// <summary>
	/// 获取礼包组功能ID列表
	/// </summary>
	/// <returns></returns>
	public IntList getGiftPackGroupFunctionList()
	{
		IntList functionIDs = new IntList();
		int type = -1;
		// Function 116 lists the gift-pack group IDs. An ID is kept only when its config exists,
		// it is not shown in the lobby, its event is open and its tool still reports remaining
		// times.
		IntList funIds = GFunctionConfig.getG(116).funEventGroupIDSet;
		funIds.forEach(v => 
		{
			GFunctionConfig config = GFunctionConfig.getG(v);
			if (config != null && !config.showInLobby && hme.funEventGroup.isEventOpen(v, -1))
			{
				if (hme.operationsActivity1.isOpen(v))
				{
					functionIDs.add(v);
				}
			}
		});
		
		//支线活动（只需要检查轮播组的）
		SList<GActivityConfig> datas = GActivityConfig.getGList();
		GActivityConfig config2;
		for (int i = 0; i < datas.Count; i++)
		{
			config2 = datas[i];
			// Only activities listed in some HUILogicConfig activityIDs are considered. The
			// activity must also be joinable, have a positive functionID, and its tool must agree
			// it is shown.
			if (uiLogicContains(true, config2.id))
			{
				type = config2.functionID;
				if (hme.hactivity.checkCanJoinActivityForG(config2.id) && type > 0)
				{
					OperationsActivity1Tool tool = hme.hfunc.getOperationsActivity1Tool(type);
					if (tool != null)
					{
						if (tool.CheckOperationIsShow(config2))
						{
							functionIDs.add(type);
						}
					}
				}
			}
		}
		//周成长
		if (hme.store.isGrowthOpen())
		{
			functionIDs.add(250);
		}
		//充值失败礼包
		if (HGameC.playerSave.getStringLong("faile_bundle") - DateControl.getTimeMillis() > 1)
		{
			functionIDs.add(79);
		}
		//重连礼包
		if (BundleUtil.Instance.HaveValidBundle() && HGameC.player.func.isFunctionOpen(77))
		{
			functionIDs.add(77);
		}
		//新增唤回礼包 
		if (CheckWelcomeBackGiftPackOpen())
		{
			functionIDs.add(690);
		}
		//（非Bp会员月卡
		bool isVip = GGameC.playerUtil.IsBPVip();
		PrerogativeGiftData homePopUpData = PrerogativeGiftControl.Instance.GetOpenGift(747);
		// This applies only to players who are not BP VIP and whose gift 747 exists with a nonzero
		// state.
		if (!isVip && homePopUpData != null && homePopUpData.state != 0)
		{
			functionIDs.add(747);
		}

		return functionIDs;
	}

	/// <summary>
	/// Scans every HUILogicConfig and skips null entries. With isActivity true it matches InId
	/// against activityIDs, otherwise against functionIDs, and it returns on the first hit.
	/// </summary>
	private bool uiLogicContains(bool isActivity,int InId)
	{
		HUILogicConfig[] configs = HUILogicConfig.getHDic();
		for (int i = 0; i < configs.Length; i++)
		{
			if (configs[i] != null)
			{
				if (isActivity)
				{
					for (int j = 0; j < configs[i].activityIDs.Length; j++)
					{
						if (InId == configs[i].activityIDs[j])
						{
							return true;
						}
					}
                }
                if (!isActivity)
                {
                    for (int j = 0; j < configs[i].functionIDs.Length; j++)
                    {
                        if (InId == configs[i].functionIDs[j])
                        {
                            return true;
                        }
                    }
                }
			}
		}
		return false;
	}

	public int getNumCoefficient(GOperationsActivity1Config config, ItemData itemData)
	{
		// Only configs flagged needDynamicCoin paying currency 1's bound item get the level-based
		// coefficient. Any other item, or a level with no dynamic-coin row, yields 1 so the amount
		// is unchanged.
		if (config.needDynamicCoin && itemData.id == CurrencyConfig.get(1).bindItemID)
		{
			GOperationsActivity1DynamicCoinConfig c = GOperationsActivity1DynamicCoinConfig.getGOperationsActivity1DynamicCoinConfig(hme.hrole.getNormalLeveLevel());
			if (c != null)
			{
				return c.coefficient;
			}
		}
		return 1;
	}

	/// <summary>
	/// 保存本地新的标记
	/// </summary>
	/// <param name="functionIDs"></param>
	public void saveLocalNewTag(IntList functionIDs)
	{
		// The saved value is an underscore-joined ID list. Stored IDs missing from functionIDs are
		// dropped and both their flags cleared, and IDs not yet stored get GIFT_PACK_NEW set and
		// are appended. Example: stored "12_79" with input [79, 250] clears 12, keeps 79, flags
		// 250 and saves "79_250". Segments that fail to parse are dropped.
		string valueValue = HGameC.playerSave.getString(ConstData.GIFT_PACK_NEW_ALL);

		IntList functionIDValueList = new IntList();
		if (!valueValue.isEmpty())
		{
			string[] valueValueList = valueValue.Split('_');
			int tempFunctionID;
			for (int i = 0; i < valueValueList.Length; i++)
			{
				if (int.TryParse(valueValueList[i], out tempFunctionID))
				{
					if (functionIDs.contains(tempFunctionID))
					{
						functionIDValueList.add(tempFunctionID);
					}
					else
					{
						// Clearing both flags means a pack that comes back later is added again
						// below with GIFT_PACK_NEW true.
						HGameC.playerSave.setBool(ConstData.GIFT_PACK_NEW + tempFunctionID, false);
						HGameC.playerSave.setBool(ConstData.GIFT_PACK_NEW_SHOW + tempFunctionID, false);
					}
				}
			}
		}

		for (int i = 0; i < functionIDs.Count; i++)
		{
			if (!functionIDValueList.contains(functionIDs[i]))
			{
				// Only GIFT_PACK_NEW is set here. CheckNew looks at the GIFT_PACK_NEW_SHOW flag,
				// which this method never sets to true.
				HGameC.playerSave.setBool(ConstData.GIFT_PACK_NEW + functionIDs[i], true);
				functionIDValueList.add(functionIDs[i]);
			}
		}

		// The rebuilt order is the kept IDs in their stored order, followed by the new IDs in
		// input order.
		valueValue = string.Empty;
		for (int i = 0; i < functionIDValueList.Count; i++)
		{
			valueValue += functionIDValueList[i];
			if (i < functionIDValueList.Count - 1)
			{
				valueValue += "_";
			}
		}
		HGameC.playerSave.setString(ConstData.GIFT_PACK_NEW_ALL, valueValue);
	}

	/// <summary>
	/// 移除本地新的标记
	/// </summary>
	/// <param name="functionID"></param>
	public void removeLocalNewTag(int functionID)
	{
		// Removes every occurrence of functionID and clears both of its flags. The string is
		// rewritten only when something was removed, so an absent ID leaves the save untouched.
		string valueValue = HGameC.playerSave.getString(ConstData.GIFT_PACK_NEW_ALL);

		IntList functionIDValueList = new IntList();
		bool isChange = false;
		if (!valueValue.isEmpty())
		{
			string[] valueValueList = valueValue.Split('_');
			int tempFunctionID;
			for (int i = 0; i < valueValueList.Length; i++)
			{
				if (int.TryParse(valueValueList[i], out tempFunctionID))
				{
					if (functionID != tempFunctionID)
					{
						functionIDValueList.add(tempFunctionID);
					}
					else
					{
						isChange = true;
						HGameC.playerSave.setBool(ConstData.GIFT_PACK_NEW + tempFunctionID, false);
						HGameC.playerSave.setBool(ConstData.GIFT_PACK_NEW_SHOW + tempFunctionID, false);
					}
				}
			}
			
			if (isChange)
			{
				valueValue = string.Empty;
				for (int i = 0; i < functionIDValueList.Count; i++)
				{
					valueValue += functionIDValueList[i];
					if (i < functionIDValueList.Count - 1)
					{
						valueValue += "_";
					}
				}
				HGameC.playerSave.setString(ConstData.GIFT_PACK_NEW_ALL, valueValue);
			}
		}
	}

	/// <summary>
	/// 通过功能id获取该功能的活动礼包
	/// </summary>
	/// <param name="funcID"></param>
	/// <returns></returns>
	public SList<GOperationsActivity1Config> GetFuncList(int funcID)
	{
		// When adLayerType is 0 the layer comes from the campaign type, otherwise from
		// getAdLayerType(1, 0, 0, 0).
		int layer = hme.advertise.getHPartData().adLayerType;
		if (layer == 0)
		{
			layer = hme.hrole.getCampaignType();
		}
		else
		{
			layer = hme.advertise.getAdLayerType(1, 0, 0, 0);
		}
		int country = hme.hrole.getHPartData().countryType;
		int level = hme.hrole.getNormalLeveLevel();
		SList<GOperationsActivity1Config> configs = GOperationsActivity1Config.getFuncList(funcID);
		if (configs == null)
		{
			// Null means the function has no configs at all. An empty list means configs exist but
			// none matched, which is logged below.
			return null;
		}

		SList<GOperationsActivity1Config> newConfigs = new SList<GOperationsActivity1Config>();
		foreach (GOperationsActivity1Config config in configs)
		{
			if (config.layer == layer)
			{
				// Layers 5 and above ignore country, and lower layers need an exact countryType
				// match.
				if (layer >= 5 || config.countryType == country)
				{
					if (config.levelRange.Length > 1)
					{
						// The low bound is exclusive and the high bound inclusive: with {10, 20},
						// levels 11 to 20 match and 10 does not. A range with fewer than two
						// entries accepts every level.
						if (config.levelRange[0] < level && config.levelRange[1] >= level)
						{
							newConfigs.add(config);
						}
					}
					else
					{
						newConfigs.add(config);
					}
				}
			}
		}
		
		if (newConfigs.Count <= 0)
		{
			Ctrl.localLog($"支线礼包：分层 {layer}, 国家：{country} 没有配置");
		}
		return newConfigs;
	}

	/// <summary>
	/// 获取单个活动礼包
	/// </summary>
	/// <param name="functionId"></param>
	/// <returns></returns>
	public GOperationsActivity1Config GetSingleConfig(int functionId)
	{
		// The config is the first entry of the tool's showIDList. A missing tool, missing data, an
		// empty list or an unknown config ID all give null.
		OperationsActivity1Tool tool = hme.hfunc.getOperationsActivity1Tool(functionId);
		if (tool == null)
		{
			return null;
		}
		GOperationsActivity1Config config = null;
		OperationsActivity1ToolData _data = tool.GetActivityData();
		if (_data != null && _data.showIDList.Count > 0)
		{
			config = GOperationsActivity1Config.getG(_data.showIDList[0]);
		}

		if (config == null)
		{
			return null;
		}

		return config;
	}
	
	/// <summary>
	/// 检查单个活动礼包是否可以购买
	/// </summary>
	/// <param name="functionId"></param>
	/// <returns></returns>
	public bool CheckSingleCanBuy(int functionId)
	{
		// Resolves the same first shown config as GetSingleConfig and asks the tool whether that
		// config ID can still be bought. Any missing link returns false.
		OperationsActivity1Tool tool = hme.hfunc.getOperationsActivity1Tool(functionId);
		if (tool == null)
		{
			return false;
		}
		GOperationsActivity1Config config = null;
		OperationsActivity1ToolData _data = tool.GetActivityData();
		if (_data != null && _data.showIDList.Count > 0)
		{
			config = GOperationsActivity1Config.getG(_data.showIDList[0]);
		}

		if (config == null)
		{
			return false;
		}
		
		return tool.CheckCanBuy(config.id);
	}

	/// <summary>
	/// 获取活动剩余的天数
	/// </summary>
	/// <param name="activityId"></param>
	/// <returns></returns>
	public int GetActivityRemainDay(int activityId)
	{
		// The end time is moved to the next daily boundary before subtracting now, and the gap is
		// divided by 86400000 and truncated. For example, 2.5 days left yields 2. A gap at or
		// below zero, or an unknown activity, yields -1.
		int day = -1;
		GActivityConfig config1 = GActivityConfig.getG(activityId);
		if (config1 == null)
		{
			return day;
		}
		
		//计算剩余活动的天数
		long currentTime = DateControl.getTimeMillis();
		long subTime = TimeUtils.getNextDailyTime(config1.endTimeT.getNextTime()) - currentTime;
		if (subTime <= 0)
		{
			return -1;
		}
		day = (int)(subTime / 86400000f);
		return day;
	}

	/// <summary>
	/// 从数组中获取第几天的functionId
	/// </summary>
	/// <param name="activityId"></param>
	/// <param name="giftFunctionIds"></param>
	/// <returns></returns>
	public int GetGiftFunctionId(int activityId, int[] giftFunctionIds)
	{
		int functionId = -1;
		int day = GetActivityRemainDay(activityId);
		if (day < 0 || day > giftFunctionIds.Length - 1)
		{
			return functionId;
		}
		
		//获取数据
		if (giftFunctionIds.Length < 1)
		{
			Ctrl.log("@策划，没有配置活动礼包，活动ID:" + activityId);
			return functionId;
		}
		// The array is read from the end. With 3 entries, 2 remaining days picks index 0 and 0
		// remaining days picks index 2. A negative entry means no gift and returns -1.
		int index = giftFunctionIds.Length - 1 - day; 
		if (giftFunctionIds[index] < 0)
		{
			return functionId;
		}
		functionId = giftFunctionIds[index];
		return functionId;
	}

	/// <summary>
	/// 活动礼包每个界面剩余的时间(小于0的时候为当天第二部剩余时间，大于0为昨天的剩余时间)
	/// </summary>
	/// <param name="activityId"></param>
	/// <returns></returns>
	public long GetActivityGiftDayRemainTime(int activityId)
	{
		// Returns the time left modulo one day: with 2 days 3 hours left, subTime is 2 and 3 hours
		// in ms are returned. A negative gap comes back unchanged, because truncation toward zero
		// gives subTime 0 for gaps under a day. An unknown activity returns 0.
		GActivityConfig config1 = GActivityConfig.getG(activityId);
		if (config1 == null)
		{
			return 0;
		}
		
		long currentTime = DateControl.getTimeMillis();
		long nextTime = config1.endTimeT.getNextTime() - currentTime;
		long subTime = nextTime / 86400000L;
		if (subTime < 0)
		{
			return nextTime;
		}

		nextTime -= subTime * 86400000L;
		
		return nextTime;
	}
	
	/// <summary>
	/// 检测能量包
	/// </summary>
	/// <param name="packageActivityId"></param>
	/// <returns>-1代表全礼包已经买完</returns>
	public int GetEnableEnergyPackage(int[] packageActivityId)
	{
		// Only the first joinable activity decides the result: its ID if its gift can be bought,
		// otherwise -1. Later entries are never checked, and -2 means none of them is joinable.
		for (int i = 0; i < packageActivityId.Length; i++)
		{
			int activityId = packageActivityId[i];
			if (hme.hactivity.checkCanJoinActivityForG(activityId, false))
			{
				int functionId = GActivityConfig.getG(activityId).functionID;
				if (hme.operationsActivity1.CheckSingleCanBuy(functionId))
				{
					return activityId;
				}
				return -1;
			}
		}
		return -2;
	}

	/// <summary>
	/// 检测主界面活动礼包(完成了一定的配置就直接返回功能Id，用于打开主界面活动礼包)
	/// </summary>
	/// <param name="functionId"></param>
	/// <param name="packageFunctionId"></param>
	/// <returns>-1代表全礼包已经买完  -2 代表配置错误</returns>
	public int GetActivityPackage(int functionId, out int packageFunctionId)
	{
		packageFunctionId = -1;
		
		// As in GetEnableEnergyPackage, the first joinable activity settles the result. Its index
		// selects from finishedFunctionIds when allCompleteByFunc is true, otherwise from
		// unfinishedFunctionIds. A short array or non-positive ID returns -2. A buyable gift
		// returns the activity ID, and an unbuyable one returns -1 with packageFunctionId still
		// set.
		GActivityGiftShowConfig config = GActivityGiftShowConfig.getG(functionId);
		if (config == null)
		{
			return -2;
		}
		
		for (int i = 0; i < config.packageActivityIds.Length; i++)
		{
			int activityId = config.packageActivityIds[i];
			if (hme.hactivity.checkCanJoinActivityForG(activityId, false))
			{
				if (hme.debrisExchangeShop.allCompleteByFunc(functionId))
				{
					if (i >= config.finishedFunctionIds.Length)
					{
						return -2;
					}
					packageFunctionId = config.finishedFunctionIds[i];
					if(packageFunctionId <= 0)
					{ 
						return -2;
					}
					if (hme.operationsActivity1.CheckSingleCanBuy(packageFunctionId))
					{
						return activityId;
					}
				}
				else
				{
					if (i >= config.unfinishedFunctionIds.Length)
					{
						return -2;
					}
					packageFunctionId = config.unfinishedFunctionIds[i];
					if (packageFunctionId <= 0)
					{
						return -2;
					}
					if (hme.operationsActivity1.CheckSingleCanBuy(packageFunctionId))
					{
						return activityId;
					}
				}
				
				return -1;
			}
		}
		return -2;
	}
	
	/// <summary>
	/// 检查新标记
	/// </summary>
	public bool CheckNew()
	{
		// Calling this also rewrites the saved tag list. It returns true as soon as one listed ID
		// has its show flag false.
		IntList functionIDs = getGiftPackGroupFunctionList();
		saveLocalNewTag(functionIDs);
		for (int i = 0; i < functionIDs.Count; i++)
		{
			if (!HGameC.playerSave.getBool(ConstData.GIFT_PACK_NEW_SHOW + functionIDs[i]))
			{
				return true;
			}
		}
		return false;
	}

	//小额礼包链相关
	/// <summary>
	/// 检测小额一元礼包的一元限制
	/// </summary>
	public int CheckSmallAmountGiftPack(int functionId)
	{
		// A function with no entry reads as index 0.
		if (!_d.smallAmountOneDOMap.contains(functionId))
		{
			return 0;
		}
		return _d.smallAmountOneDOMap.get(functionId).canBuyPackIndex;
	}

	/// <summary>
	/// 更新小额一元礼包的一元限制
	/// </summary>
	/// <param name="index"></param>
	public void UpdateSmallAmountGiftPack(int functionId, int index)
	{
		// The entry is created on first use, and later calls overwrite canBuyPackIndex.
		if (_d.smallAmountOneDOMap.contains(functionId))
		{
			_d.smallAmountOneDOMap.get(functionId).canBuyPackIndex = index;
		}
		else
		{
			OperationsActivitySmallAmountOneData data = new OperationsActivitySmallAmountOneData
			{
				canBuyPackIndex = index
			};
			_d.smallAmountOneDOMap.put(functionId, data);
		}
	}

	/// <summary>
	/// 清除数据（失效的时候执行）
	/// </summary>
	public void ClearSmallAmountGiftPack()
	{
		// Removes the entries for all functions, so CheckSmallAmountGiftPack returns 0 for each
		// afterwards.
		_d.smallAmountOneDOMap.clear();
	}

	/// <summary>
	/// 检测小额礼包是否都买完（一定概率会，会直接不显示红点）
	/// </summary>
	public bool CheckSmallAmountGiftPackFinish()
	{
		// Function 577's index is compared with the number of main configs. With 5 configs, index
		// 5 counts as finished, and 6 is logged as a mismatch but still counts as finished.
		int index = CheckSmallAmountGiftPack(577);
		IntObjectMap<GSmallAmountPackMainConfig> dic = GSmallAmountPackMainConfig.getGDic();
		if (index > dic.Count)
		{
			Ctrl.errorLog("小额礼包的客户端和服务器配置不匹配！");
		}
		return index >= dic.Count;
	}

	/// <summary>
	/// 检测小额礼包的红点
	/// </summary>
	/// <returns></returns>
	public bool CheckSmallAmountGiftPackRedPoint()
	{
		GActivityConfig tempActivityConfig = GActivityConfig.getG(464);
		// The red point is off only when the saved SmallAmountGiftPackOpenTime equals activity
		// 464's next end time.
		long showStartTime = HGameC.playerSave.getStringLong(ConstData.SmallAmountGiftPackOpenTime);

		if (tempActivityConfig.endTimeT.getNextTime() == showStartTime)
		{
			return false;
		}

		return true;
	}
	
	#region 重连（唤回礼包）

    public bool CheckWelcomeBackGiftPackOpen()
    {
		bool isOpen = true;
        // The gift can open only when hasReturnReward is false and a return reward ID is set. A
        // giftStartTime of -1 keeps it closed.
        ReturnRewardData returnData = hme.hsystem.getHPartData().returnReward;

        if (!returnData.hasReturnReward && returnData.returnRewardID > 0)
        {
            if (returnData.giftStartTime == -1)
            {
                return false;
            }
            GWelcomeBackConfig config = GWelcomeBackConfig.getG(returnData.returnRewardID);
            long nowTime = DateControl.getTimeMillis();
            // giftLastTime is in seconds: with 3600 and a start time S, the gift closes once now
            // passes S + 3600000 ms. A value of 0 or less means no limit.
            if (config.giftLastTime > 0 && nowTime > (config.giftLastTime * 1000) + returnData.giftStartTime)
            {
				isOpen = false;
            }
			else
			{
				GWelcomeBackConfig returnConfig = GWelcomeBackConfig.getG(returnData.returnRewardID);
				// Every gift ID must have a tool and a first shown ID, must still be buyable, and
				// must not be caught by CheckShowInterval. The first failure closes the whole
				// gift.
				foreach (var funcId in returnConfig.giftIDs)
				{
					OperationsActivity1Tool tool = hme.hfunc.getOperationsActivity1Tool(funcId);
					if (tool == null)
					{
						isOpen = false;
						Ctrl.localLogError("没有分层数据 funcId：" + funcId);
						break;
					}
					OperationsActivity1ToolData toolData = tool.GetActivityData();
					if (toolData == null || toolData.showIDList.Count <= 0)
					{
						isOpen = false;
						break;
					}
					int showId = toolData.showIDList[0];
					if (!tool.CheckCanBuy(showId))
					{
						isOpen = false;
						break;
					}

					if (tool.CheckShowInterval(showId, returnData.giftStartTime))
					{
						isOpen = false;
						break;
					}
				}
			}
        }
        else
        {
            isOpen = false;
        }
        return isOpen;
    }
	#endregion


}
