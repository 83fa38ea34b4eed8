/*
 * Keeps the player's box-collection state for each function id in _d.funcMap: box slots, collected
 * box ids, claimed collect and global rewards, and the incentive end time. Request methods check
 * this local state and send a server request. The matching result methods update the data and
 * dispatch refresh events. Level results feed a daily win-streak counter kept in system save.
 * GainWinstBox and CalcPopBox write pending box ids and pop flags to player save, and
 * RefreshBoxList later reads them back. OpenBox stores its arguments in fields that OnOpenBox
 * reads when the reply arrives, so the two calls work as a pair.
 */
using System;
using System.Collections.Generic;
using TriPeaks.Global;
using UnityEngine;
using ShineEngine;
using GamePlus.Analysis;
using src.hotfix.logUtils;

/// <summary>
/// 宝箱收集部件(triply)
/// </summary>
public class BoxCollectPart:PlayerBasePart
{
	/// <summary>
	/// Typed view of the owning player, assigned in setMe; used to dispatch events and to reach
	/// hsystem, hrole and hactivity.
	/// </summary>
	public HPlayer hme;
	
	/// <summary>
	/// Assigned in setData; every method that reads funcMap relies on setData having run first.
	/// </summary>
	private BoxCollectPartData _d;

	/// <summary>
	/// 目前已开发的boxList数目
	/// </summary>
	public int BoxCollectGlobalNum = 0;

	public string BoxCollectIconPath = "uiTexture/gameInner/baoxiang_ui_icon_tongyong.png";
	
	// box种类的数量
	public int BoxTypeCount = 16;
	
	// 宝箱槽的数量
	public int BoxSlotCount = 4;

	/// <summary>
	/// _funcID, _boxIndex, BoxId and _openNow hold the arguments of the most recent OpenBox call,
	/// so they describe only the latest request when OnOpenBox runs.
	/// </summary>
	private int _funcID = 0;
	/// <summary>
	/// -1 means no slot index; in that case OnOpenBox builds a temporary box from BoxId.
	/// </summary>
	private int _boxIndex = -1;
	public int BoxId = 0;
	private bool _openNow = false;

	/// <summary>
	/// Player-save key holding the free-slot count recorded by CalcPopBox; RefreshBoxList reads it
	/// and then resets it to 0.
	/// </summary>
	private readonly string BOX_COLLECT_LAST_SLOT_COUNT = "BOX_COLLECT_LAST_SLOT_COUNT";

	public override void setMe(Player player)
	{
		base.setMe(player);

		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(BoxCollectPartData)data;
	}

	public BoxCollectPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new BoxCollectPartData();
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

	public override void onActivityOpen(int id,bool atTime)
	{
		base.onActivityOpen(id,atTime);

		// Maps the activity id to its function id; activities whose function is not in the
		// box-collect main config are ignored.
		int funcId= GActivityConfig.getG(id).functionID;
		if(!GBoxCollectMainConfig.getGDic().contains(funcId))
		{
			return;
		}

		OpenFunc(funcId);
		
		// 重置服务器连胜奖励
		HGameC.player.system.saveKeepInt(SaveType.BoxCollectFlag, 0);
		// Resets four flags, whose keys are built by adding 1 to 4 to the base save type
		// IsServeFlagTake.
		for(int i = 1;i <= 4;i++)
		{
			HGameC.player.hsystem.saveKeepInt(SaveType.IsServeFlagTake+ i,0);
		}
	}

	// 开启活动的重置
	private void OpenFunc(int funcId)
	{
		// Creates the function's data on first open and clears it on every open, so a reopened
		// activity starts with no boxes, no collected ids and no claimed rewards; incentiveEndTime
		// is left as it was.
		BoxCollectData data=_d.funcMap.get(funcId);
		if(data==null)
		{
			data=new BoxCollectData();
			data.initDefault();
			_d.funcMap.put(funcId,data);
		}

		data.boxList.clear();
		data.collectBoxIds.clear();
		data.gotGlobalRewardSet.clear();
		data.gotCollectBoxReward= false;
	}

	/// <summary>
	/// 请求打开ui
	/// </summary>
	/// <param name="funcId"></param>
	public void OnOpenUI(int funcId)
	{
		BoxCollectOpenUIRequest.create(funcId).send();
	}

	/// <summary>
	/// 刷新boxList
	/// </summary>
	/// <param name="funcId"></param>
	/// <param name="boxList"></param>
	public void RefreshBoxList(int funcId,SList<BoxCollectBoxData> boxList)
	{
		// The server's list replaces the stored one wholesale; a function id with no data is
		// ignored.
		var data = _d.funcMap.get(funcId);
		if (data == null)
		{
			return;
		}

		data.boxList = boxList;

		hme.dispatch(GameEventType.BoxCollectRefresh);

		// 本机计算免广告弹框的逻辑
		int lastSlotCount = HGameC.playerSave.getStringNum(BOX_COLLECT_LAST_SLOT_COUNT);// 登录时已有的空行数量
		// Only 1 to BoxSlotCount runs the check; 0 means CalcPopBox recorded no shortage, or the
		// value was already used.
		if (lastSlotCount > 0 && lastSlotCount <= BoxSlotCount)
		{
			int winst_box_id = HGameC.playerSave.getStringNum(ConstData.BOX_COLLECT_LEVEL_WINST_ID);
			int drop_box_id = HGameC.playerSave.getStringNum(ConstData.BOX_COLLECT_LEVEL_DROP_ID);
			int drop2_box_id = HGameC.playerSave.getStringNum(ConstData.BOX_COLLECT_LEVEL_DROP2_ID);

			for(int i = 0; i < lastSlotCount; i++)
			{
				// Walks the last lastSlotCount slots from the end, so the list must hold
				// BoxSlotCount entries; e.g. lastSlotCount 2 checks boxList[3] and boxList[2]. A
				// pending box found in those slots did get a slot, so its pop flag is cleared.
				// Because of the else-if order, a box id matching several pending ids clears only
				// the first match.
				int boxId = data.boxList[BoxSlotCount - i - 1].boxId;
				if(boxId == winst_box_id)
				{
					HGameC.playerSave.setBool(ConstData.BOX_COLLECT_WINST_BOX_POP, false);
				}
				else if(boxId == drop_box_id)
				{
					HGameC.playerSave.setBool(ConstData.BOX_COLLECT_BOX_POP, false);
				}
				else if(boxId == drop2_box_id)
				{
					HGameC.playerSave.setBool(ConstData.BOX_COLLECT_BOX2_POP, false);
				}
			}

			// 需要重置免广告计算所使用的空行数，否则下次收到宝箱列表协议时将无法计算免广告。
			HGameC.playerSave.setStringNum(BOX_COLLECT_LAST_SLOT_COUNT, 0);
		}
	}
	
	public bool IsBoxOpening(int funcId)
	{
		var data = _d.funcMap.get(funcId);
		if (data == null)
		{
			return false;
		}

		// A slot counts as opening while its countdown is set (not -1) and ends after now,
		// compared in seconds.
		long nowTime = me.getTimeSeconds();

		for (int i = 0; i < data.boxList.Count; i++)
		{
			if (data.boxList[i].cdEndTime != -1 && data.boxList[i].cdEndTime > nowTime)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// 开启有cd的box倒计时
	/// </summary>
	public void OnBoxCollectStartBoxCD(int funcId,int boxIndex, long cdEndTime)
	{
		var data = _d.funcMap.get(funcId);
		if (data == null)
		{
			return;
		}
		// The index is checked against the current list, so an index from an older list that is
		// now out of range is dropped.
		if (boxIndex < 0 || boxIndex >= data.boxList.Count)
		{
			return;
		}
		
		// Changes the stored box object in place, then tells listeners to redraw.
		data.boxList[boxIndex].cdEndTime = cdEndTime;
		hme.dispatch(GameEventType.BoxCollectRefresh);
	}

	/// <summary>
	/// 添加box
	/// </summary>
	/// <param name="boxId"></param>
	public void AddBox(int funcId,int boxId)
	{
		BoxCollectData data = _d.funcMap.get(funcId);
		if (data == null)
		{
			return;
		}
		
		// collectBoxIds is a set; a duplicate id only skips the log. The set's size is what
		// GotCollectReward compares with BoxTypeCount.
		bool isNew = data.collectBoxIds.add(boxId);
		if (isNew)
		{
			Ctrl.localLog("宝箱收集 收集一个未获得过的宝箱,funcId", funcId, "; boxId:", boxId);
		}
	}

	#region 连胜折相关
	/// <summary>
	/// 获取当日已获得连胜
	/// </summary>
	/// <returns></returns>
	public int GetTodayWinst()
    {
	    // Daily win count, stored as a keep-int in system save.
	    return hme.hsystem.getKeepInt(SaveType.TodayWinst);
    }

    /// <summary>
    /// 清零HActivity中连胜
    /// </summary>
    public void ClearTodayWinst(bool forceClear)
    {
	    // Uses the config of the fixed function id 972. A loss resets the streak only while it is
	    // still below winstNum; once reached, it survives losses unless forceClear is set.
	    // Example: with winstNum 3, count 2 plus a loss gives 0, while count 3 plus a loss stays
	    // 3.
	    var gBoxCollectMainConfig=GBoxCollectMainConfig.getG(972);
        if(GetTodayWinst() < gBoxCollectMainConfig.winstNum || forceClear)
        {
	        hme.hsystem.saveKeepIntOffLine(SaveType.TodayWinst, 0);
        }
    }

    /// <summary>
    /// 添加连胜结果
    /// </summary>
    public void AddWinst()
    {
        var count = hme.hsystem.getKeepInt(SaveType.TodayWinst);
        // Read-then-write increment of the same save entry.
        hme.hsystem.saveKeepIntOffLine(SaveType.TodayWinst, count + 1);
    }

    public override void onDaily()
    {
        base.onDaily();

        // The daily reset always clears, regardless of winstNum.
        ClearTodayWinst(true);
    }
    #endregion

    /// <summary>
    /// 关卡结算
    /// </summary>
    /// <param name="result">关卡结果 true 胜利 false 失败</param>
    public void levelResult(bool result)
    {
	    // 活动未开启
	    if (!hme.hactivity.checkCanJoinActivityForG(ActivityType.BoxCollect))
	    {
		    return;
	    }

		// Reached only while the player can join the BoxCollect activity.
		if(result)
        {
            // 当日连胜增加一次
            AddWinst();
		}
		else
        {
            // 连胜清零
            ClearTodayWinst(false);
		}
    }

    /// <summary>
    /// 获得额外连胜宝箱
    /// </summary>
    public void GainWinstBox()
    {
	    // Weighted random pick among configs with a nonzero winstWeight. Example: weights 1 and 3
	    // give a total of 4; Range(0,4) returns 0 to 3, so 0 picks the first and 1 to 3 pick the
	    // second. With no weighted configs the loop has no entries and nothing is written.
	    var items=GBoxCollectBoxConfig.getGDic().getValues();
	    List<GBoxCollectBoxConfig> winstBoxList =new List<GBoxCollectBoxConfig>(4);
	    for (int i = 0; i < items.Length; i++)
	    {
		    if (items[i] != null && items[i].winstWeight != 0)
		    {
			    winstBoxList.Add(items[i]);
		    }
	    }

	    int totalWeight = 0;
	    for (int i = 0; i < winstBoxList.Count; i++)
	    {
		    totalWeight += winstBoxList[i].winstWeight;
	    }

	    int randomWeight = UnityEngine.Random.Range(0, totalWeight);
	    int weightCount = 0;
	    for (int i = 0; i < winstBoxList.Count; i++)
	    {
		    weightCount += winstBoxList[i].winstWeight;
		    
		    if (randomWeight < weightCount)
		    {
			    // The chosen id is saved for CalcPopBox and RefreshBoxList to read.
			    HGameC.playerSave.setStringNum(ConstData.BOX_COLLECT_LEVEL_WINST_ID, winstBoxList[i].id);
			    Ctrl.localLog("宝箱收集，连胜宝箱id:" + winstBoxList[i].id);
			    return;
		    }
	    }
    }

    /// <summary>
    /// 计算免广告宝箱
    /// </summary>
    public void CalcPopBox()
    {
	    // A pending id above 0 counts as a box gained this level.
	    bool isWinstBox = HGameC.playerSave.getStringNum(ConstData.BOX_COLLECT_LEVEL_WINST_ID) > 0;
	    bool isDropBox = HGameC.playerSave.getStringNum(ConstData.BOX_COLLECT_LEVEL_DROP_ID) > 0;
	    bool isDrop2Box = HGameC.playerSave.getStringNum(ConstData.BOX_COLLECT_LEVEL_DROP2_ID) > 0;

	    int funcId = 972;
	    var data = _d.funcMap.get(funcId);

	    int getBoxNum = (isWinstBox ? 1 : 0) + (isDropBox ? 1 : 0) + (isDrop2Box ? 1 : 0);
	    if(data != null)
	    {
		    // Free slots are 4 minus the current count. When fewer slots are free than boxes were
		    // gained, the free count and a pop flag for each gained box are saved. Example: with 3
		    // boxes held and winst and drop pending, slotNum 1 < 2, so 1 is saved and both flags
		    // are set. If the last slot then holds the drop box, RefreshBoxList leaves only the
		    // winst flag set.
		    int slotNum = 4 - data.boxList.Count;
		    if(slotNum < getBoxNum)
		    {
			    HGameC.playerSave.setStringNum(BOX_COLLECT_LAST_SLOT_COUNT, slotNum);

			    HGameC.playerSave.setBool(ConstData.BOX_COLLECT_WINST_BOX_POP, isWinstBox);
			    HGameC.playerSave.setBool(ConstData.BOX_COLLECT_BOX_POP, isDropBox);
			    HGameC.playerSave.setBool(ConstData.BOX_COLLECT_BOX2_POP, isDrop2Box);
		    }
	    }

	    // The new-box flag is only written while it is false, so a true value stays true here. The
	    // red point is refreshed by hand because the flag is written directly to save.
	    if(!HGameC.playerSave.getBool(ConstData.BOX_COLLECT_NEW_BOX))
	    {
		    HGameC.playerSave.setBool(ConstData.BOX_COLLECT_NEW_BOX, getBoxNum > 0);
		    // 手动刷新小红点
		    GameC.redPoint.refreshOne(RedPointConst.BOX_COLLECT);
	    }
	    
	    // 活动下方显示的基础量
	    hme.hrole.activityDeltaNum.put(ActivityType.BoxCollect, getBoxNum);
    }

    /// <summary>
    /// 领取收集奖励
    /// </summary>
    /// <param name="funcId"></param>
    public void GotCollectReward(int funcId)
    {
	    // Checks run in order: data exists, reward not yet claimed, config exists, and at least
	    // BoxTypeCount distinct boxes collected. The claimed state changes only in
	    // GotCollectRewardResult.
	    var data = _d.funcMap.get(funcId);
	    if (data == null)
	    {
		    return;
	    }

	    if (data.gotCollectBoxReward)
	    {
		    return;
	    }

	    var mainConfig = GBoxCollectMainConfig.getG(funcId);
	    if(mainConfig == null)
	    {
		    return;
	    }

	    if(data.collectBoxIds.size() < BoxTypeCount)
	    {
		    Ctrl.localLog("宝箱收集 领取收集奖励 收集还未满 funcId:", funcId, "; boxNum: ", data.collectBoxIds.size(), BoxTypeCount);
		    return;
	    }

	    BoxCollectGotCollectRewardRequest.create(funcId).send();
	    
	    // 日志
	    var levelLevel = hme.hrole.getHPartData().levelLevel;
	    // The reward id is chosen by player level and is used only for the tracking event.
	    var rewardId = mainConfig.GetCollectReward(levelLevel);
	    EventTracker.Instance()
			.Add("reward", ItemLogUtils.GetItemArrayByReward(rewardId))
			.LogEventThinkData("claim_full_reward");
    }

    public void GotCollectRewardResult(int funcId)
    {
	    var data = _d.funcMap.get(funcId);
	    if (data == null)
	    {
		    return;
	    }
	    
	    // Marking the reward claimed makes GotCollectReward refuse later requests.
	    data.gotCollectBoxReward = true;
	    
	    hme.dispatch(GameEventType.BoxCollecDoRefresh);
    }
    
    /// <summary>
    /// 领取全服奖励
    /// </summary>
    /// <param name="funcId"></param>
    /// <param name="flag"></param>
    public void GotGlobalReward(int funcId, int flag,int rewardId)
    {
	    var data = _d.funcMap.get(funcId);
	    if (data == null)
	    {
		    return;
	    }

	    // Already claimed flags are refused, and so are flags above BoxCollectGlobalNum; e.g. at
	    // value 2, flag 3 returns without a request.
	    if (data.gotGlobalRewardSet.contains(flag))
	    {
		    return;
	    }

	    if (flag > BoxCollectGlobalNum)
	    {
		    return;
	    }

	    // rewardId is used only for logging; the request sends only funcId and flag.
	    BoxCollectGotGlobalRewardRequest.create(funcId, flag).send();
	    
	    // 日志
	    EventTracker.Instance()
	                .Add("reward", ItemLogUtils.GetItemArrayByReward(rewardId))
	                .LogEventThinkData("claim_server_reward");
    }

    public void GotGlobalRewardResult(int funcId, int flag)
    {
	    var data = _d.funcMap.get(funcId);
	    if (data == null)
	    {
		    return;
	    }
	    
	    // Recording the flag blocks repeat requests in GotGlobalReward.
	    data.gotGlobalRewardSet.add(flag);
	    
	    hme.dispatch(GameEventType.BoxCollecDoRefresh);
    }
    
    /// <summary>
    /// 请求打开box
    /// </summary>
    public void OpenBox(int funcID, int boxIndex, int boxId,bool openNow)
    {
	    // Remembered so that OnOpenBox can find the same box when the reply arrives.
	    _funcID = funcID;
	    _boxIndex = boxIndex;
	    BoxId = boxId;
	    _openNow = openNow;
	    
	    BoxCollectOpenBoxRequest.create(funcID, boxIndex, boxId, openNow).send();
    }

    /// <summary>
    /// 打开box表现
    /// </summary>
    public void OnOpenBox(SList<ItemData> list)
    {
	    hme.dispatch(GameEventType.BoxCollectOpenBoxBullet,list);

	    var data = _d.funcMap.get(_funcID);
	    if (data != null)
	    {
		    BoxCollectBoxData boxData;
		    // A valid slot index uses the stored box. Otherwise a temporary box with no countdown
		    // is built, so its cost is the full openCost.
		    if (_boxIndex >= 0 && data.boxList.Count > _boxIndex)
		    {
			    boxData = data.boxList[_boxIndex];
		    }
		    else
		    {
			    boxData = CreateBoxData(BoxId);
		    }
		    
		    // The cost is computed when the reply arrives, so it reflects the time at that point.
		    long costNum = ComputeOpenBoxCost(_funcID,boxData);
		    
		    // 日志
		    EventTracker.Instance()
				.Add("is_skip", _openNow)
				.Add("kabao_id", BoxId)
				.Add("reward", ItemLogUtils.GetItemArrayByReward(list.clone()))
				.Add("activated_kabao_num", data.collectBoxIds.Count)
				.Add("spend_coin", costNum)
				.LogEventThinkData("open_kabao");
	    }
    }
    
    private BoxCollectBoxData CreateBoxData(int boxId)
    {
	    // A cdEndTime of -1 marks a box with no countdown running.
	    var d = new BoxCollectBoxData();
	    d.boxId = boxId;
	    d.cdEndTime = -1;
	    
	    return d;
    }
    
    public long ComputeOpenBoxCost(int funcId, BoxCollectBoxData boxData)
    {
	    // The cost follows the countdown. -1 gives the full openCost and a finished countdown
	    // gives 0. Otherwise the start is end minus openCD, and each whole decayFactor.key seconds
	    // elapsed subtracts decayFactor.value. Example: openCost 100, openCD 600, key 60, value 10
	    // and an end 500 s away means 100 s have elapsed, so decayCount is 1 and the cost is 90.
	    var boxConfig = GBoxCollectBoxConfig.getG(funcId, boxData.boxId);
	    var openCost = boxConfig.openCost.value;

	    var endTime = boxData.cdEndTime;
	    if (endTime == -1)
	    {
		    return openCost;
	    }
	    
	    var nowTime = me.getTimeSeconds();
	    if (endTime <= nowTime)
	    {
		    return 0;
	    }

	    var startTime = endTime - boxConfig.openCD;
	    var costDownInterval = boxConfig.decayFactor;

	    var decayTime = nowTime - startTime;
	    // If now is before the computed start, the negative elapsed time becomes 0.
	    decayTime = Math.Max(0,decayTime);

	    var decayCount = decayTime / costDownInterval.key;
	    decayCount = Math.Max(0,decayCount);
	    
	    var costNum = openCost - decayCount * costDownInterval.value;
	    costNum = Math.Max(0,costNum);
	    // Keeps the result within 0 to openCost.
	    costNum = Math.Min(openCost,costNum);

	    return costNum;
    }
    
    /// <summary>
    /// 是否有小红点
    /// </summary>
    public bool HasRedPoint()
    {
	    // Shows a red point for the new-box flag, or for any box of function 972 whose countdown
	    // is set and has reached now.
	    if (HGameC.playerSave.getBool(ConstData.BOX_COLLECT_NEW_BOX))
	    {
		    return true;
	    }

	    int funcId = 972;
	    var data = _d.funcMap.get(funcId);
	    if (data != null)
	    {
		    long nowTime = me.getTimeSeconds();
		    for (int j = 0; j < data.boxList.Count; j++)
		    {
			    if (data.boxList[j].cdEndTime != -1
			        && data.boxList[j].cdEndTime - nowTime <= 0)
			    {
				    return true;
			    }
		    }
	    }
	    return false;
    }
    
    /// <summary>
    /// 购买激励礼包（主要是加速）
    /// </summary>
    public void BuyIncentive(int funcId)
    {
	    var data = _d.funcMap.get(funcId);
	    if (data == null)
	    {
		    return;
	    }

	    // Incentive times are in milliseconds, unlike the box countdowns. A purchase is refused
	    // while the current incentive is still running.
	    long now = me.getTimeMillis();
	    if (data.incentiveEndTime > now)
	    {
		    Ctrl.localLog("宝箱收集 购买激励礼包，上一个激励效果还未到期, 到期时间为：", data.incentiveEndTime);
		    return;
	    }

	    GBoxCollectMainConfig cfg = GBoxCollectMainConfig.getG(funcId);
	    if (cfg == null)
	    {
		    return;
	    }

	    // incentiveCost holds the currency as key and the amount as value. If the player cannot
	    // afford it, the star detail UI opens for stars and the general shop for any other
	    // currency.
	    var needCur = cfg.incentiveCost.key;
	    if (me.role.hasCurrency(needCur, cfg.incentiveCost.value))
	    {
		    BoxCollectBuyIncentiveRequest.create(funcId).send();
	    }
	    else
	    {
		    // 根据道具代替，打开不同的ui
		    if (needCur == CurrencyType.Star)
		    {
			    // 打开星星商店
			    HGameUI.starDetail.Open();
		    }
		    else
		    {
			    HGameUI.shop.Open();
		    }
	    }
    }

    /// <summary>
    /// The purchase event is logged before the null check, so it is logged even for an unknown
    /// function id.
    /// </summary>
    public void BuyIncentiveResult(int funcId, long incentiveEndTime)
    {
	   
	    //日志
	    EventTracker.Instance().LogEventThinkData("buy_motivation");
	    
	    var data = _d.funcMap.get(funcId);
	    if (data == null)
	    {
		    return;
	    }

	    // The stored end time is what IsInIncentive and BuyIncentive compare with now.
	    data.incentiveEndTime = incentiveEndTime;
	    hme.dispatch(GameEventType.BoxCollectRefreshBottom);
    }
    
    public bool IsInIncentive(int funcId)
    {
	    var data = _d.funcMap.get(funcId);
	    if (data == null)
	    {
		    return false;
	    }

	    // Strictly greater, so the incentive ends in the same millisecond as its end time.
	    long now = me.getTimeMillis();
	    if (data.incentiveEndTime > now)
	    {
		    return true;
	    }
	    return false;
    }
}
