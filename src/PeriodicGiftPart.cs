/*
 * Keeps periodic gift data per function ID in funcDataMap and times one current gift against its
 * main config. A server refresh stores the gift and makes it current. onSecond then checks whether
 * startTime plus giftTime has passed, and if so requests a reset whose reply runs ResetGift. A
 * successful charge of shop type 36 logs a purchase, resets the gift and shows its rewards.
 * Appear, open and purchase events go to EventTracker.
 */
using GamePlus.Analysis;
using ShineEngine;

/// <summary>
/// 周期性礼包
/// </summary>
public class PeriodicGiftPart : PlayerBasePart
{
	/** 角色 */
	public HPlayer hme;
	/** 数据 */
	private PeriodicGiftPartData _d;

	/// <summary>
	/// This is the gift being timed by onSecond and is null when none is current. It is always set
	/// and cleared together with curGiftConfig.
	/// </summary>
	private PeriodicGiftData curGift;
	private GPeriodicGiftMainConfig curGiftConfig;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(PeriodicGiftPartData)data;
	}

	/** 获取数据 */
	public PeriodicGiftPartData getHPartData()
	{
		return _d;
	}

	/** 创建部件数据(本类需要重写))(只在构造数据用) */
	protected override BaseData createPartData()
	{
		return new PeriodicGiftPartData();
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

	public void endCharge(ChargeResultData resultData)
	{
		if (resultData == null)
		{
			return;
		}
		GRmbShopConfig shopConfig = GRmbShopConfig.getG(resultData.goodId);
		// Only shop type 36 is handled as a periodic gift, and other charges are ignored.
		if (shopConfig.type == 36)
		{
			GPeriodicGiftShopConfig config = GPeriodicGiftShopConfig.getFuncIdByShopId(resultData.goodId);
			if (config == null)
			{
				me.warnLog("周期性礼包 购买礼包成功，但是没找到对应的配置？？shopId:", resultData.goodId);
				return;
			}
			PeriodicGiftData giftData = _d.funcDataMap.get(config.funcId);
			if (giftData == null)
			{
				me.warnLog("周期性礼包 购买礼包成功，但是没找到对应的功能数据？？ funcId：" ,config.funcId, ";shopId:", resultData.goodId);
				return;
			}
			// The purchase event is logged before configId is zeroed, because GiftBuyPoint looks
			// up the shop config by configId.
			GiftBuyPoint(giftData, config.funcId);
			//重置礼包
			giftData.configId = 0;
			ResetGift(config.funcId);
			
			
			RewardConfig rewardConfig = RewardConfig.get(shopConfig.rewardID);
			HGameUI.awesomeItem.show(rewardConfig.getShowItems());
			me.dispatch(741);
		}
	}

	
	//请求
	public void SendPeriodicGiftResetGift(int funcId , int version)
    {
	    hme.send(PeriodicGiftResetGiftRequest.create(funcId, version));
    }
	public void OnPeriodicGiftResetGiftResult(int funcId)
    {
	    ResetGift(funcId);
	    me.dispatch(743);
    }
	
	public void OnPeriodicGiftRefreshGift(int funcId, PeriodicGiftData periodicGift)
	{
		// Replaces the stored gift and zeroes this function's cycleGift_ save key. It then makes
		// the gift current so onSecond starts timing it.
		_d.funcDataMap[funcId] = periodicGift;
		HGameC.playerSave.setStringNum(string.Format("cycleGift_{0}",funcId),0);
		SetCurGift(funcId);
		GiftRefreshPoint(periodicGift, funcId);
		me.dispatch(742);
	}


	/// <summary>
	/// 重置礼包数据
	/// </summary>
	private void ResetGift(int funcId)
	{
		PeriodicGiftData giftData = _d.funcDataMap.get(funcId);
		if (giftData == null)
		{
			return;
		}
		// lastRecordLoginTime is the base for LogInDays in the appear event. startTime 0 stops
		// GetOpenGift from returning this gift.
		giftData.lastRecordLoginTime = hme.getTimeMillis();
		giftData.enterLevelNum = 0;
		giftData.startTime = 0;
		
		// Timing stops only when the reset gift is the current one.
		if (curGift != null && curGift.funcId == funcId)
		{
			curGift = null;
			curGiftConfig = null;
		}
	}

	public PeriodicGiftData GetOpenGift()
	{
		PeriodicGiftData giftData = null;
		// Keeps the last started and open entry in iteration order and writes its funcId into the
		// data. Returns null when no entry qualifies.
		_d.funcDataMap.forEach((funcId, data) =>
		{
			if (data.startTime > 0 && IsOpen(funcId))
			{
				giftData = data;
				giftData.funcId = funcId;
			}
		});
		return giftData;
	}

	public bool IsOpen(int funcId)
	{
		GPeriodicGiftMainConfig config = GPeriodicGiftMainConfig.getG(funcId);
		if (config == null)
		{
			return false;
		}
		return config.isOpen;
	}

	public void SetCurGift(int funcId)
	{
		PeriodicGiftData giftData = _d.funcDataMap.get(funcId);
		if (giftData == null)
		{
			return;
		}
		giftData.funcId = funcId;
		GPeriodicGiftMainConfig config = GPeriodicGiftMainConfig.getG(funcId);
		if (config == null)
		{
			return;
		}
		curGift = giftData;
		curGiftConfig = config;
	}
	
	public override void onSecond(int delay)
	{
		base.onSecond(delay);

		// The gift expires once startTime plus giftTime units of TimeUtils.secondTime is at or
		// before now. Clearing curGift right after sending means the reset request goes out once
		// rather than every second.
		if (curGift != null
			    && curGift.startTime + TimeUtils.secondTime * curGiftConfig.giftTime - DateControl.getTimeMillis() <=0)
		{
			SendPeriodicGiftResetGift(curGiftConfig.funcId, curGift.version);
			curGift = null;
			curGiftConfig = null;
		}
	}

	/// <summary>
	/// 礼包刷新埋点
	/// </summary>
	/// <param name="data"></param>
	private void GiftRefreshPoint(PeriodicGiftData data, int funcId)
	{
		// data.index picks the giftShopId entry that is reported, and LogInDays counts days since
		// the time set in ResetGift.
		GPeriodicGiftShopConfig config = GPeriodicGiftShopConfig.getG(funcId, data.configId);
		int disDay = TimeUtils.getDisBetweenDay(data.lastRecordLoginTime, hme.getTimeMillis());
		//周期性礼包出现
		EventTracker.Instance().Add("PeriodicGiftId", data.configId)
			.Add("PeriodicGiftPrice", config.price)
			.Add("Function_id", funcId)
			.Add("GiftShopId", config.giftShopId[data.index])
			//玩家历史最高充值
			.Add("Max_pay", hme.store.getGPartData().totalMaxCharge)
			//登录天数
			.Add("LogInDays", disDay)
			//关卡次数
			.Add("LevelNums", data.enterLevelNum)
			.LogEvent("periodic_gift_appear");
	}

	/// <summary>
	/// 打开礼包界面埋点
	/// </summary>
	/// <param name="openType">1 主动打开（活动界面） 2被动打开（弹出）</param>
	public void OpenGiftPoint(int openType)
	{
		EventTracker.Instance().Add("open_type", openType)
			.LogEvent("periodic_gift_open");
	}

	/// <summary>
	/// 礼包购买成功的埋点
	/// </summary>
	/// <param name="data"></param>
	private void GiftBuyPoint(PeriodicGiftData data, int funcId)
	{
		GPeriodicGiftShopConfig config = GPeriodicGiftShopConfig.getG(funcId,data.configId);
		//周期性礼包成功购买
		EventTracker.Instance().Add("PeriodicGiftId", data.configId)
			.Add("PeriodicGiftPrice", config.price)
			.Add("Function_id", funcId)
			.Add("GiftShopId", config.giftShopId[data.index])
			.LogEvent("periodic_gift_purchase");
	}
}
