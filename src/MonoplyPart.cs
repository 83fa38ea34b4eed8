/*
 * Keeps the client-side state of a dice board activity, including the board cells, the player's
 * position, points and collector-task progress. It sends requests to generate the board, throw
 * dice, walk with a joker and claim point rewards, then applies the server replies. ThrowDice and
 * UseJokerResponse store the dice mode in fields that ThrowDiceFinish reads later, so a request
 * has to come before its reply for the logged mode and doubling to match. ThrowDiceFinish copies
 * the reply into the data, walks the rolled steps over the board to total the items passed, logs
 * analytics and passes the move to the board view when it is open. Collector progress is held in
 * currTaskId and the collectorAllFinish flag; afterReadData rebuilds the flag, and CheckLvUp and
 * CheckCollectorReward advance both.
 */
using System;
using System.Text;
using GamePlus.Analysis;
using GamePlus.utils;
using ShineEngine;
using UnityEngine;

public class MonoplyPart:PlayerBasePart {
	/// <summary>
	/// Function id used to fetch the subsection rank tool in both MonopolyGoPoint and ViewRankList,
	/// and passed to ActivityReward.
	/// </summary>
	private const int MonopolyFunctionId = 256;

	/// <summary>
	/// The player given to setMe, cast once so the hrole, hactivity and hbag subsystems can be
	/// reached without repeated casts.
	/// </summary>
	public HPlayer hme;
	/**私有数据*/
	private MonoplyPartData _d;

	public bool isBundleShown;
	//当前dice的类型  0普通 1收费 2道具
	private int userDiceType;
	
	// 扔色子倍数
	public int bet = 1;
	
	//是否双倍色子
	private bool isDiceDouble;

	//获得的物品数据
	private SList<ItemData> allItemDatas;
	/// <summary>
	/// Not stored with the part data. resetData clears it, afterReadData rebuilds it, and CheckLvUp
	/// sets it once the current task's targets are met. While it is set, CollectorRewardPoint and
	/// CheckLvUp do not grant the last task again.
	/// </summary>
	private bool collectorAllFinish;
	
	public override void setMe(Player player) {
		base.setMe(player);
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		// The cast throws if a different data type is passed; createPartData supplies the matching
		// type.
		_d=(MonoplyPartData)data;
	}
	
	public MonoplyPartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		return new MonoplyPartData();
	}
	
	public override void init()
	{

	}

	public override void dispose()
	{

	}

	public override void afterReadData()
	{
		// The collector finish flag is not saved with the data, so it has to be rebuilt once the
		// saved data has been read.
		InitCollectorFinish();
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
	
	public override void beforeLogin()
	{
		// The open level is recorded here only while no level is stored yet (zero or below). A
		// stored value is left as it is until onActivityOpen or ThrowDiceFinish overwrites it.
		if (hme.hactivity.checkCanJoinActivity(ActivityType.Monopoly, false) && _d.activityOpenLv <= 0)
		{
			_d.activityOpenLv = hme.hrole.getHPartData().levelLevel;
		}
	}

	public override void onActivityOpen(int id,bool atTime)
	{
		if(id!=ActivityType.Monopoly)
			return;
		
		// Each opening of the activity starts with an empty board and cleared progress, then
		// stores the player's current level as the open level.
		resetData();
		_d.activityOpenLv = hme.hrole.getHPartData().levelLevel;
	}

	public override void onActivityClose(int id,bool atTime)
	{
	}

	void resetData() {
		_d.cubeList=new SList<MillionaireCubeData>();
		// Setting mapId back to 0 lets GeneratePath ask for a new board again.
		_d.position = 0;
		_d.mapId = 0;
		_d.accPoints = 0;
		_d.stepPoints = 0;
		_d.loopNum = 0;
		_d.loopAccNum = 0;
		_d.lvIndex = 0;
		_d.pointsRewarded.clear();
		
		// 收集活动
		_d.currTaskId = 1;
		// 收集活动
		_d.collectorItemMap.clear();
		collectorAllFinish = false;
	}

	public bool isDataEmpty()
	{
		// True when the data, its board or the board's cells are absent, meaning no generated
		// board is held.
		return _d == null || _d.cubeList == null || _d.cubeList.Count == 0;
	}
	
	#region 色子部分

	/// <summary>
	/// 生成客户端的色子盘模拟
	/// </summary>
	public void GeneratePath() {
		// A nonzero mapId means a board has already been received.
		if (_d.mapId > 0) {
			me.errorLog("大富翁活动地图已经生成过");
			return;
		}
		if (!hme.hactivity.checkCanJoinActivityForG(ActivityType.Monopoly)) {
			Debug.LogError("大富翁活动没有开始");
			return;
		}
		// The board is built on the server side; GeneratePathFinish applies the board that comes
		// back.
		MakeMonoplyPathRequest.create().send();
	}
	
	/// <summary>
	/// 生成色子盘的回复
	/// </summary>
	/// <param name="cubeList"></param>
	/// <param name="pathId"></param>
	public void GeneratePathFinish(SList<MillionaireCubeData> cubeList, int pathId) {
		// The board is replaced and the player is put back on cell 0 before listeners are
		// notified, so views read the new board from its start.
		_d.cubeList = cubeList;
		_d.position = 0;
		_d.mapId = pathId;
		hme.dispatch(HEvenType.monoplyMapUpdate);
	}

	/// <summary>
	/// 扔色子请求
	/// </summary>
	/// <param name="bet">扔色子的倍数</param>
	/// <param name="isAuto">是否自动摇</param>
	/// <param name="isDouble">是否双倍摇</param>
	/// <returns></returns>
	public bool ThrowDice(int bet,bool isAuto=false,bool isDouble=false) {
		if (!hme.hactivity.checkCanJoinActivityForG(ActivityType.Monopoly)) {
			Debug.LogError("大富翁活动没有开始");
			return false;
		}
		// The cost grows with the bet; for example, bet 3 with a base token cost of 10 needs 30
		// tokens. This method only checks the balance.
		long costToken = bet * GGlobal.monoplyBaseToken;
		bool hasCost = hme.hrole.hasCurrency((int) CurrencyType.TOKEN, costToken);
		if (!hasCost) {
			Debug.Log("大富翁扔骰子失败,代币不足");
			return false;
		}

		if (isAuto)
		{
			// Auto throws are logged as type 0 and are never doubled, and the auto request carries
			// no bet.
			userDiceType = 0;
			isDiceDouble = false;
			//随机骰子 
			AutoThrowBetDiceRequest.create().send();
			
		}
		else
		{
			// Manual throws are logged as type 1 and keep the doubling choice, which
			// ThrowDiceFinish uses to rebuild the step list.
			userDiceType = 1;
			isDiceDouble = isDouble;
			ThrowBetDiceRequest.create(bet).send();
		}

		return true;
	}


	/// <summary>
	/// 道具步行请求
	/// </summary>
	/// <param name="index">道具的index 0倍数道具,1固定点数道具</param>
	public void UseJokerResponse(int index) {

		// Joker walks are logged as type 2 and are never treated as doubled.
		isDiceDouble = false;
		userDiceType = 2;
		MonoplyWalkJokerDiceRequest.create(index).send();
	}
	#region 收集活动

	/// <summary>
	/// Only logs reward analytics; it grants nothing and leaves currTaskId unchanged. It logs every
	/// task id from the stored currTaskId up to but not including lv. It also logs lv itself when
	/// lv is the last level, the finish flag is clear and all targets are met. Example: a stored
	/// task 2 with lv 4 logs tasks 2 and 3.
	/// </summary>
	private void CollectorRewardPoint(int lv)
	{
		if (_d.currTaskId < lv)
		{
			for (int i = _d.currTaskId; i < lv; i++)
			{
				GMonoplyTaskConfig gTaskConfig = GMonoplyTaskConfig.getG(i);
				if (gTaskConfig != null)
				{
					RewardPoint(GetMonopolyTaskReward(gTaskConfig));
				}
			}
		}

		GMonoplyTaskConfig taskConfig = GMonoplyTaskConfig.getG(lv);
		if (lv == taskConfig.maxLv && !collectorAllFinish && CheckTaskFinish(lv))
		{
			RewardPoint(GetMonopolyTaskReward(taskConfig));
		}
	}

	private void RewardPoint(int rewardId)
	{
		EventTracker.Instance().Add("reward_id", rewardId)
			.LogEvent("monopoly_reward");
        GamePlusLog.Instance.GpLogActivityReward(GGlobal.monoplyMapId, rewardId);
    }

	/// <summary>
	/// Tiers are scanned in order and the first tier whose key is at or above the player's level
	/// wins, so keys must be ascending. For example, tiers {10:A, 20:B} give A at level 7 and B at
	/// level 15. The result is 0 for a null config or a level above every key.
	/// </summary>
	public int GetMonopolyTaskReward(GMonoplyTaskConfig config)
	{
		if (config != null)
		{
			int lv = hme.hrole.getCurLevelLevel2();
			for (int i = 0; i < config.rewardLevelLayeredId.Length; i++)
			{
				if (lv <= config.rewardLevelLayeredId[i].key)
				{
					return config.rewardLevelLayeredId[i].value;
				}
			}
		}
		return 0;
	}
	#endregion
	
    /// <summary>
    /// 得到一个格子上奖励的物品
    /// </summary>
    private SList<ItemData> GetStepReward(int pos, MonoplyData currentDiceData)
    {
        // Only ADD_ITEM cells give items. A BLANK cell landed on gives nothing here, because its
        // random rewards come from randRewards, which are added once at the end of
        // MonopolyGetTypePoint.
        SList<ItemData> rewards = new SList<ItemData>();
        MillionaireCubeData data = _d.cubeList[pos];
        if (data.funcType == MonoplyFuncType.ADD_ITEM) {
            ItemData item;
            switch (data.modelType) {
                case MonoplyGridType.BLANK1:
                case MonoplyGridType.BLANK2:
                {
                    break;
                }
                // A model 14 cell pays out its two neighbours, resolving the left and right cells
                // as if each had been landed on.
                case 14:
                {
                    // 决斗福利,中间的会+2
                    int ringIndex = 0;
                    MillionaireCubeData leftCubeData = _d.cubeList[pos - 1];
                    MillionaireCubeData rightCubeData = _d.cubeList[pos + 1];
                    if (GetCubeItem(leftCubeData, ringIndex, out item, currentDiceData)) {
                        // ringIndex moves on only when the left neighbour is a BLANK cell that
                        // used randRewards[0]. A BLANK right neighbour then takes randRewards[1].
                        ringIndex++;
                    } 
                    if (item != null) {
                        // Cloning keeps the stored item separate from the object GetCubeItem
                        // returned, which can be an element of randRewards or of a reward config's
                        // show items.
                        rewards.add(item.clone() as ItemData);
                    }

                    
                    GetCubeItem(rightCubeData, ringIndex, out item, currentDiceData);
                    if (item != null) {
                        rewards.add(item.clone() as ItemData);
                    }
                    break;
                }
                // 普通情况下都只有一个物品
                default:
                {
                    GetCubeItem(data, 0, out item, currentDiceData);
                    if (item != null) {
                        rewards.add(item.clone() as ItemData);
                    }
                    break;
                }
            }
        }

        return rewards;
    }

    /// <summary>
    /// Resolves the single item a cell gives. It returns true only for BLANK cells, which take
    /// their item from randRewards at index, and the caller uses that to know a random slot was
    /// used. Other handled types build coins, tokens or a reward's first show item and return
    /// false. Types that are not handled leave item null.
    /// </summary>
    private bool GetCubeItem(MillionaireCubeData data, int index, out ItemData item, MonoplyData currentDiceData) {
        item = null;
        GMillionaireTypeConfig typeConfig = GMillionaireTypeConfig.getG(data.modelType);
        // The level row is looked up by the A/B test type and the open level sent with the roll.
        // When no row exists for that level, the top level's row is used.
        GMapLevelConfig gMapLevel = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), currentDiceData.activityOpenLv) ;
        if (gMapLevel == null) {
            gMapLevel = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), GGlobal.levelLevelMax) ;
        }
        if (data.funcType == MonoplyFuncType.ADD_ITEM) {
            switch (data.modelType) {
                case MonoplyGridType.BLANK1: //决斗福利
                case MonoplyGridType.BLANK2: {
                    item = currentDiceData.randRewards[index];
                    return true;
                }

                case 10:
                case 25: {
                    // Coins are the level's entry cost times the type's first float argument,
                    // truncated; for example, cost 1000 with factor 1.5 gives 1500.
                    int coin = (int)(gMapLevel.enterCostCoin * typeConfig.floatArgs[0]);
                    item = hme.hbag.createItem(CurrencyConfig.get((int) CurrencyType.COIN).bindItemID, coin);
                    break;
                }

                case 13: {
                    // Token cells give the base token cost times the token cube multiplier,
                    // whatever the bet.
                    int coin = (int)(GGlobal.monoplyBaseToken * GGlobal.monoplyTokenCubeBet);
                    item = hme.hbag.createItem(CurrencyConfig.get((int)CurrencyType.TOKEN).bindItemID, coin);
                    break;
                }
                case 29:
                case 30:
                case 31:
                case 32:
                case 33:
                case 34:
                case 35:
                {
                    // Types 29 to 35 show the first item of the reward config named by the type's
                    // first int argument.
                    item = GetItemDataByFunType(typeConfig);
                    break;
                }
                    
            }
        }
        return false;
    }

    private ItemData GetItemDataByFunType(GMillionaireTypeConfig config) {
        if (config.args != null && config.args.Length > 0 )
        {
            return RewardConfig.get(config.args[0]).getShowItems()[0];
        }

        // Null when the type config has no int arguments.
        return null;
    }

    
    /// <summary>
    /// Walks one dice value per call. Each value moves forward from lastPoint, wrapping round the
    /// board; the landed cell's items are collected, a type point is logged, and the method
    /// recurses with the next index. For example, on a board of 20 cells, starting at 18 with dice
    /// [3,4] lands on 1 and then 5. A null cell ends the walk at once and leaves allItemDatas
    /// unchanged.
    /// </summary>
    private void MonopolyGetTypePoint(int lastPoint, IntList dicePoints,int index,MonoplyData monoplyData,SList<ItemData> itemDatas, IntObjectMap<ItemData> map) {
        if (index >= dicePoints.Count) {
            if (monoplyData.randRewards != null && monoplyData.randRewards.Count > 0)
            {
                itemDatas.addAll(monoplyData.randRewards);
            }
            
            // Once all values are used, items are merged by id with their num summed, and the
            // merged list becomes allItemDatas for MonopolyGoPoint.
            if (itemDatas.Count > 0)
            {
                for (int j = 0; j < itemDatas.Count; j++)
                {
                    int itemId = itemDatas[j].id;
                    if (map.contains(itemId))
                    {
                        // Adding into the map's clone leaves the entries in itemDatas untouched.
                        map.get(itemId).num += itemDatas[j].num;
                    }
                    else
                    {
                        map.put(itemDatas[j].id,itemDatas[j].clone() as ItemData);
                    }
                }
                
            }

            allItemDatas = map.getValueList();

            return;
        }
        
        int i=dicePoints[index];
        int newPosition = (lastPoint + i) % _d.cubeList.size();
        MillionaireCubeData data = _d.cubeList.get(newPosition);
        if(data!=null) {
            itemDatas.addAll(GetStepReward(newPosition,monoplyData ));
            int point = 0;
            // Cell models 26 to 35 map to logged values 1 to 9, with 34 and 35 both giving 9. Any
            // other model logs 0.
            switch(data.modelType)
            {
                case 26:
                    point = 1;
                    break;
                case 27:
                    point = 2;
                    break;
                case 28:
                    point = 3;
                    break;
                case 29:
                    point = 4;
                    break;
                case 30:
                    point = 5;
                    break;
                case 31:
                    point = 6;
                    break;
                case 32:
                    point = 7;
                    break;
                case 33:
                    point = 8;
                    break;
                
                case 34:
                case 35:
                    point = 9;
                    break;
                
            }
            
            MonopolyDiceTypePoint(point);
            // The recursion goes exactly as deep as the dice list is long.
            MonopolyGetTypePoint(newPosition,dicePoints, ++index, monoplyData, itemDatas,map);
        }
    }

    /**打点*/
    private void MonopolyDiceTypePoint(int type) {
        EventTracker.Instance().Add("dice_typpe",type)
            .LogEvent("monopoly_gettyppe");
    }
    
    public void ThrowDiceFinish(IntList dicePoints, MonoplyData monoplyData) {
        // The old position is kept before it is overwritten, because both the item walk and the
        // board animation start from it.
        int lastPosition = _d.position;

        // The server's values replace the local state. currTaskId is not copied here;
        // CheckCollectorReward advances it.
        _d.position = monoplyData.position;
        _d.mapId = monoplyData.mapId;
        _d.accPoints = monoplyData.accPoints;
        _d.stepPoints = monoplyData.stepPoints;
        _d.loopNum = monoplyData.loopNum;
        _d.activityOpenLv =monoplyData.activityOpenLv;

        _d.loopReward = monoplyData.loopReward;
        _d.loopAccNum = monoplyData.loopAccNum;
        _d.lvIndex = monoplyData.lvIndex;
        
        // 收集活动
        _d.collectorItemMap = monoplyData.collectorItemMap;

        /*------------- 增加领取奖励打点埋点------------------*/
        SList<ItemData> itemDatas=new SList<ItemData>();
        IntObjectMap<ItemData> map=new IntObjectMap<ItemData>();
        // For a doubled throw the first die counts twice, the second value is dropped and any
        // later values are kept; for example, [3,5,2] walks as [6,2].
        if (isDiceDouble)
        {
            int lastPoint = dicePoints[0];
            IntList newPoints = new IntList();
            newPoints.add(lastPoint*2);
            if (dicePoints.Count>2)
            {
                for (int i = 2; i < dicePoints.Count; i++)
                {
                    newPoints.add(dicePoints[i]);
                }
            }
            MonopolyGetTypePoint(lastPosition, newPoints, 0, monoplyData, itemDatas, map);
        }
        else
        {
            MonopolyGetTypePoint(lastPosition, dicePoints, 0, monoplyData, itemDatas, map);
        }

        // 收集活动
        CollectorRewardPoint(monoplyData.currTaskId);
        // The board animation runs only when the view is open and at least one die was rolled.
        if (HGameUI.monopoly.isShow&&dicePoints.Count > 0) {
            HGameUI.monopoly.ReceivePlayer(lastPosition, dicePoints, monoplyData);
        }
 
        // The type of the landing cell decides one extra logged amount, scaled by the bet field.
        // Coin cells use the level's entry cost, while points cells and wallet cells use fixed
        // multipliers. Only logging happens here.
        switch (_d.cubeList.get(_d.position).modelType)
        {
            case MonoplyGridType.COST_COIN:
            {
                GMapLevelConfig gMapLevel = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), _d.activityOpenLv);
                // Open levels above the maximum use the top level's row.
                if (_d.activityOpenLv > GGlobal.levelLevelMax)
                {
                    gMapLevel = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), GGlobal.levelLevelMax);
                }
                if (gMapLevel != null)
                {
                    // For example, an entry cost of 200, a coin cube multiplier of 2 and bet 3
                    // give 1200 coins.
                    int coin = (int)(gMapLevel.enterCostCoin * GGlobal.monoplyCoinCubeBet * bet);
                    SList<ItemData> coinDatas =new SList<ItemData>();
                    coinDatas.add(hme.hbag.createItem(GCurrencyConfig.getG((int)CurrencyType.COIN).bindItemID,coin));
                    GamePlusLog.Instance.LogReward(coinDatas, "monoply_reward");
                }
                break;
            }
            case MonoplyGridType.CLEAN_ALLPOINTS:
            {
                int points = GGlobal.monoplyPointsCubeBet * bet;
                SList<ItemData> pointDatas =new SList<ItemData>();
                pointDatas.add(hme.hbag.createItem(GCurrencyConfig.getG((int)CurrencyType.MONOPOLY_POINTS).bindItemID,points));
                GamePlusLog.Instance.LogReward(pointDatas, "monoply_reward");
                break;
            }
            case MonoplyGridType.CLEAN_ALLWALLET:
            {
                int costCurrency = (int) (GGlobal.monoplyBaseToken * GGlobal.monoplyTokenCubeBet* bet);
                SList<ItemData> tokenDatas =new SList<ItemData>();
                tokenDatas.add(hme.hbag.createItem(GCurrencyConfig.getG((int)CurrencyType.TOKEN).bindItemID, costCurrency));
                GamePlusLog.Instance.LogReward(tokenDatas, "monoply_reward");
                break;
            }
        }
        
        /*---------------增加打点埋点-------------*/
        MonopolyGoPoint(dicePoints);
    }

    /// <summary>
    /// Sends one monopoly_go event with the step total, dice mode, doubling, rank data, the merged
    /// items as text and the token cost. It then reports allItemDatas as the activity reward.
    /// </summary>
    private void MonopolyGoPoint(IntList dicePoints)
    {
        PlayerSubsectionRankTool subsectionRankTool = hme.func.getSubsectionRankTool(MonopolyFunctionId);
        EventTracker.Instance()
            .Add("steps_num",GetStepsNum(dicePoints))
            .Add("type",userDiceType)
            .Add("dice_state",isDiceDouble)
            .Add("rank_num",subsectionRankTool.getSubsectionIndex())
            .Add("new_bet",GetAllStepReward())
            .Add("go",GGlobal.monoplyBaseToken*bet)
            .Add("remain_token",me.role.getCurrency(21))
            .Add("rank",subsectionRankTool.getRank())
            .LogEvent("monopoly_go");
        HGameC.playerUtil.ActivityReward(MonopolyFunctionId, allItemDatas);
    }

    /// <summary>
    /// Formats each item as id,num followed by a semicolon; for example, items 101×2 and 205×1 give
    /// 101,2;205,1;. The result is an empty string when nothing was collected.
    /// </summary>
    private string GetAllStepReward() {
        if (allItemDatas != null &&allItemDatas.size()>0)
        {
            StringBuilder stringBuilder =new StringBuilder();
            for (int i = 0; i < allItemDatas.size(); i++)
            {
                int itemid = allItemDatas[i].id;
                int itemNum = allItemDatas[i].num;
                string append = string.Format("{0},{1};", itemid, itemNum);
                stringBuilder.Append(append);
            }
            return stringBuilder.ToString();
        }

        return string.Empty;
    }

    private int GetStepsNum(IntList dicePoints)
    {
        // Sums the raw dice values; for example, [3,5] gives 8, and a null or empty list gives 0.
        int stepsNum = 0;
        if (dicePoints != null && dicePoints.Count > 0)
        {
            for (int i = 0; i < dicePoints.Count; i++)
            {
                stepsNum += dicePoints[i];
            }
        }

        return stepsNum;
    }

    #endregion

    #region 排行榜

    /// <summary>
    /// 检查排行榜
    /// </summary>
    public void ViewRankList() {
        // Resets the page tool to its first page and logs each entry. Robot entries take their
        // name from the robot config by id, player entries take it from the role show data, and
        // other entries are skipped.
        PlayerSubsectionPageShowTool subsectionPage =hme.func.getSubsectionRankTool(MonopolyFunctionId).getPageShowTool();
        subsectionPage.closePage();
        subsectionPage.setCurrentPage(0);
        SList<KeyData> rankList = subsectionPage.getList();
        foreach (var keyData in rankList)
        {
            RobotPlayerRankData robotRankData = keyData as RobotPlayerRankData;
            if (robotRankData is not null)
            {
                GRobotRankConfig robotRankConfig = GRobotRankConfig.getG(robotRankData.id);
                Debug.Log(string.Format("robot name:{0} rank:{1}", robotRankConfig.name, robotRankData.rank));
            }
            else
            {
                PlayerRankData PlayerRankData = keyData as PlayerRankData;
                if (PlayerRankData is not null)
                {
                    HRoleShowData roleData = PlayerRankData.showData as HRoleShowData;
                    if (roleData is not null)
                    {
                        Debug.Log(string.Format("robot name:{0} rank:{1}", roleData.name, PlayerRankData.rank));
                    }
                }
            }
        }
    }
    #endregion
    
    public void finishVipLevel(bool pass, int lv) {
        // Only a pass moves the pending step points into the total, together with the fixed pass
        // bonus, and then clears them. For example, a bonus of 50 with 30 step points adds 80.
        if (pass) {
            int i = GGlobal.monoplyPassLvPoints;
            _d.accPoints += i + _d.stepPoints;
            _d.stepPoints = 0;
        }
    }
    #region 积分奖励
    
    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <param name="rewardIndex">第几节奖励</param>
    public void receiveGift(int rewardIndex) {
        // Every check runs locally before the request: the config exists, the index is in range,
        // the reward is not already claimed and enough points have been gathered. Any failed check
        // logs and sends nothing.
        if (GMonoplyMapConfig.getG(GGlobal.monoplyMapId) == null) {
            me.warnLog("大富翁活动,领奖,functionId错误,functionId", GGlobal.monoplyMapId);
            return;
        }

        SList<int> scoreDic = GMonoplyMapConfig.scoreSectionTool.needScoreDic.get(GGlobal.monoplyMapId);
        if (rewardIndex < 0 || scoreDic.Count <= rewardIndex) {
            me.warnLog("大富翁活动,领奖,奖励index不合法,monoplyMapId,rewardIndex", GGlobal.monoplyMapId, rewardIndex);
            return;
        }
        // The score needed to unlock this reward index.
        int state = scoreDic.get(rewardIndex);
        if (_d.pointsRewarded.contains(rewardIndex)) {
            hme.errorLog("大富翁活动,领奖,奖励已领取无需重复领取,monoplyMapId,rewardIndex", GGlobal.monoplyMapId, rewardIndex);
            return;
        }
        if (state > _d.accPoints) {
            me.warnLog("大富翁活动,领奖,积分要求不满足,monoplyMapId,rewardIndex,totalScore,needScore", GGlobal.monoplyMapId, rewardIndex, _d.accPoints, state);
            return;
        }
        hme.send(ReceiveMonoplyRewardRequest.create(rewardIndex), false);
    }

    /// <summary>
    /// 领取奖励回复
    /// </summary>
    /// <param name="rewardIndex"></param>
    public void OnReceiveGift(int rewardIndex) {
        // The index is marked as claimed first, so receiveGift rejects a repeat. The reward id is
        // then resolved for the current level to log and display it.
        _d.pointsRewarded.add(rewardIndex);
        hme.dispatch(HEvenType.monoplyPointsRewardUpdate, rewardIndex);
        int reward = GetRewardByIndex(GGlobal.monoplyMapId, rewardIndex);
        GamePlusLog.Instance.GpLogActivityReward(GGlobal.monoplyMapId, reward);
        RewardConfig rewardC = RewardConfig.get(reward);
        HGameUI.awesomeItem.show(rewardC.getShowItems());
    }

    public int GetRewardByIndex(int functionId, int index)
    {
        int lv = hme.hrole.getHPartData().levelLevel;
        // The reward for an index depends on the player's current level, so the same index can
        // give different rewards at different levels.
        return GMonoplyMapConfig.scoreSectionTool.GetRewardIDByIndex(functionId, index, lv);
    }
    #endregion

    /// <summary>
    /// 检查红点
    /// </summary>
    /// <returns></returns>
    public bool HasRedPoint() {
        // A red point shows when the player can afford one throw at bet 1, or when the activity
        // check reports it still needs joining.
        return HGameC.player.hrole.hasCurrency((int) CurrencyType.TOKEN, GGlobal.monoplyBaseToken) ||
               hme.hactivity.checkCanJoinActivityForNeedJoin(ActivityType.Monopoly);
    }

    /// <summary>
    /// 打点：积分奖励
    /// </summary>
    private void LogScorePhaseFinish(int mapId, int functionId, long lastAccPoints) {
        // Logs each threshold crossed between lastAccPoints (exclusive) and the current total
        // (inclusive). For example, thresholds 100, 200 and 300 with a move from 150 to 320 log
        // 200 and 300.
        GMonoplyMapConfig.scoreSectionTool.needScoreDic.get(mapId).forEach(stateScore => {
            if (stateScore > lastAccPoints && stateScore <= _d.accPoints) {
                GamePlusLog.Instance.GpLogActivityScorePhaseFinish(functionId, stateScore);
            }
        });
    }

    #region 收集活动
    public int GetCurTaskId()
    {
        return _d.currTaskId;
    }

    /// <summary>
    /// True only when every target item count is met. A missing config gives false, and a config
    /// with no targets gives true.
    /// </summary>
    public bool CheckTaskFinish(int id)
    {
        GMonoplyTaskConfig taskCg = GMonoplyTaskConfig.getG(id);
        if (taskCg == null)
        {
            return false;
        }
        bool flag = true;
        for (int i = 0; i < taskCg.taskTargets.Length; i++)
        {
            DIntData dIntData = taskCg.taskTargets[i];
            int itemId = dIntData.key;
            int itemNeedNum = dIntData.value;
            if (GetTaskItemNum(itemId) < itemNeedNum)
            {
                flag = false;
                break;
            }
        }

        return flag;
    }

    public int GetTaskItemNum(int itemId)
    {
        // A missing map or a missing item counts as 0.
        if (_d.collectorItemMap != null && _d.collectorItemMap.contains(itemId))
        {
            return _d.collectorItemMap.get(itemId);
        }

        return 0;
    }

    private void InitCollectorFinish()
    {
        // Only a task at or beyond maxLv can be marked all finished; for earlier tasks the flag is
        // cleared.
        GMonoplyTaskConfig gconfig = GMonoplyTaskConfig.getG(_d.currTaskId);
        if (gconfig != null && _d.currTaskId >= gconfig.maxLv)
        {
            collectorAllFinish = CheckTaskFinish(_d.currTaskId);
        }
        else
        {
            collectorAllFinish = false;
        }
    }

    public bool GetCollectorAllFinish()
    {
        return collectorAllFinish;
    }

    /// <summary>
    /// 检验是否达到升级的条件
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public bool CheckLvUp(int lv)
    {
        // Any level past the stored task counts as a level-up without checking targets.
        if (lv > _d.currTaskId)
        {
            return true;
        }

        // The stored level counts only while the flag is clear and its targets are met. Setting
        // the flag makes a second call for the same level return false.
        if (lv == _d.currTaskId && !collectorAllFinish && CheckTaskFinish(_d.currTaskId))
        {
            collectorAllFinish = true;
            return true;
        }
        
        return false;
    }
    /// <summary>
    /// 检验奖励
    /// </summary>
    /// <param name="lv"></param>
    public void CheckCollectorReward(int lv, Action closeAction = null)
    {
        // On a level-up the rewards of the stored task are shown, and currTaskId then moves on by
        // one unless it is already at maxLv.
        if (CheckLvUp(lv))
        {
            IntObjectMap<ItemData> items = new IntObjectMap<ItemData>();
            // The loop covers exactly one id, the current currTaskId.
            for (int i = _d.currTaskId; i < _d.currTaskId + 1; i++)
            {
                GMonoplyTaskConfig gTaskConfig = GMonoplyTaskConfig.getG(i);
                if (gTaskConfig != null)
                {
                    RewardConfig.get(GetMonopolyTaskReward(gTaskConfig)).getShowItems().forEach(data =>
                    {
                        if (items.contains(data.id))
                        {
                            items.get(data.id).num += data.num;
                        }
                        else
                        {
                            items.put(data.id, data);
                        }
                    });
                }
            }
            
            GMonoplyTaskConfig taskConfig = GMonoplyTaskConfig.getG(_d.currTaskId);
            if (_d.currTaskId < taskConfig.maxLv)
            {
                _d.currTaskId = _d.currTaskId + 1;
            }
            
            var list = items.getValueList();
            if (list.size() > 0)
            {
                HGameUI.awesomeItem.show(list);
                // closeAction runs after the reward popup hides, or right away when there is
                // nothing to show or no level-up.
                HGameUI.awesomeItem.setHideOverCall(() =>
                {
                    closeAction?.Invoke();
                });
            }
            else
            {
                closeAction?.Invoke();
            }
        }
        else
        {
            closeAction?.Invoke();
        }
    }

    #endregion
}
