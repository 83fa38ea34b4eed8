/*
 * Tracks a player's building-group skin progress as a map from function ID to
 * BuildingGroupSkinData (score, win streak, unlock index and related fields), plus a second map of
 * post-event purchase offers. A level result adds a streak-scaled score from GetSuccessScore.
 * unlockSkin spends the accumulated score on the configured building items in order, and each
 * refresh method writes one field and dispatches a numbered event for listeners. The post-offer
 * methods check offer membership, ownership and currency before sending a buy request. setData and
 * onInitBuildingGroupSkin must supply the data first, because most methods look up the map by
 * function ID.
 */
using System;
using System.Linq;
using GamePlus.Analysis;
using ShineEngine;
using TriPeaks.Global;
using Tripeaks.Utils;
using TriPeaks.World;
using UnityEngine;

/// <summary>
/// 翻新礼包功能part
/// </summary>
public class BuildingGroupSkinPart:PlayerBasePart
{
    /** 玩家my */
    public HPlayer hme;

    /** 玩家数据 */
    private BuildingGroupSkinPartData _d;
	/** 是否购买解锁 */
	public bool isPurchaseUnlock;
	/** 是否需弹出获得新物品的动画 */
	public bool IsNeedItemUnlockAni;

    /// <summary>
    /// Keeps a typed HPlayer reference beside the base player; every method here reaches other
    /// player parts through hme, so this must run before them.
    /// </summary>
    public override void setMe(Player player)
    {
        base.setMe(player);
		 hme=(HPlayer)player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        // The cast assumes the data came from createPartData; any other BaseData type throws
        // InvalidCastException here.
        _d = (BuildingGroupSkinPartData)data;
    }

    public BuildingGroupSkinPartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new BuildingGroupSkinPartData();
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
	/// Stores the remaining-key count for the function and dispatches event 473 carrying addCount,
	/// the number of items just unlocked; an unknown function ID returns without dispatching.
	/// </summary>
	public void refreshBuildingGroupSkinCurrUnlock(int functionID, int addCount, int currUnlockLastKeys)
	{
		if(!_d.buildingGroupSkinMap.contains(functionID))
		{
			return;
		}
		_d.buildingGroupSkinMap.get(functionID).currUnlockLastKeys = currUnlockLastKeys;
		hme.dispatch(473, addCount);
	}
	
	/// <summary>
	/// Overwrites the stored score rather than adding to it, so callers pass the already updated
	/// total; event 474 notifies listeners.
	/// </summary>
	public void refreshBuildingGroupSkinKeys(int functionID, int totalScore)
	{
		if(!_d.buildingGroupSkinMap.contains(functionID))
		{
			return;
		}
		_d.buildingGroupSkinMap.get(functionID).totalScore = totalScore;
		hme.dispatch(474, null);
	}

    public string getKeyIcon(int keyGoodId)
    {
        // Resolves the shop goods to its reward config and uses the icon of the first shown item;
        // an empty reward list yields an empty string.
        SList<ItemData> rewardItems = RewardConfig.get(GRmbShopConfig.getG(keyGoodId).rewardID).getShowItems();
        
        
        if (rewardItems.Count > 0)
        {
            return GItemConfig.getG(rewardItems[0].id).icon;
        }
        return "";
    }
    
    /// <summary>
    /// 获取配置  通过建造物品
    /// </summary>
    /// <param name="buildId"></param>
    /// <returns></returns>
    public GBuildingGroupSkinConfig getConfigByBuildId(int buildId){
        GBuildingGroupSkinConfig re=null;
        // Walks every function ID in the group set of function config 96 and returns the first
        // skin config whose buildingItems contains buildId. Functions without stored data are
        // skipped, and null is returned when nothing matches. forEach cannot break, so the re ==
        // null check keeps later matches from replacing the first.
        GFunctionConfig.getG(96).funEventGroupIDSet.forEach((int functionID) =>
        {
            BuildingGroupSkinData data=getBuildingGroupSkinData(functionID);
            if(re == null && data != null)
            {
                GBuildingGroupSkinConfig config = GBuildingGroupSkinConfig.getG(data.id);
                
                if( config.buildingItems.Contains(buildId))
                {
                    re = config;
                }
            }
        });
        return re;
    }

    public void refreshLevelLevel(int functionID, int levelLevel)
    {
        if(!_d.buildingGroupSkinMap.contains(functionID))
        {
            return;
        }
       
        // Same pattern as the other refresh methods: writes levelLevel, then dispatches event 475.
        _d.buildingGroupSkinMap.get(functionID).levelLevel= levelLevel;
        hme.dispatch(475, null);
    }

    /// <summary>
    /// 通关过渡界面，根据是否完成改变活动状态
    /// </summary>
    public void CompleteDialog(int activityID)
    {
		if(!_d.buildingGroupSkinMap.contains(activityID))
		{
			return;
		}
		BuildingGroupSkinData data = _d.buildingGroupSkinMap.get(activityID);
		GBuildingGroupSkinConfig config =GBuildingGroupSkinConfig.getG(data.id);
		bool flag = data.currUnlockIndex == config.buildingItems.Length - 1 && data.currUnlockLastKeys == 0;
		GActivityConfig actConfig=GActivityConfig.getG(activityID);
		// The saved string records the activity end time for which the end action already ran;
		// comparing it with the current end time lets the action play once per activity period.
		string close = HGameC.playerSave.getString("close_buildinggroupskin");
		string endTime = actConfig.endTimeT.getNextTime().ToString();
		if(!string.Equals(close,endTime))
		{
			// Only an activity configured with a positive endActionID triggers the sequence: all
			// windows close, the sub map is left, then the action executes.
			if (actConfig.endActionID > 0)
			{
				WinManager.Instance.CloseAll();
				Singleton<SubMapControl>.Instance.ChangeOutSubMap(delegate
				{
					Singleton<BuildingTaskActionController>.Instance.Excute(actConfig.endActionID,delegate
	                { 
	                    // The marker is written only in the action's completion callback, so an
	                    // interrupted action plays again next time.
	                    HGameC.playerSave.setString("close_buildinggroupskin", actConfig.endTimeT.getNextTime().ToString());
	                });
				});
				
			}
		}
    }
	
	public void onInitBuildingGroupSkin(BuildingGroupSkinData buildingGroupSkin)
	{
		// Keys the data by the functionID from its skin config, not by data.id; a second entry for
		// the same function replaces the first.
		_d.buildingGroupSkinMap.put(GBuildingGroupSkinConfig.getG(buildingGroupSkin.id).functionID, buildingGroupSkin);
	}
	
	public BuildingGroupSkinData getBuildingGroupSkinData(int functionID)
	{
		return _d.buildingGroupSkinMap.get(functionID);
	}
	
	/// <summary>
    /// 关卡结算
    /// </summary>
	public void levelResult(bool pass, int enterRate){
		FunEventGroupItemData data;
		// Scores each function in group 96 that has both skin data and fun-event data, logs the
		// score delta as a ticket reward, then writes the total back through
		// refreshBuildingGroupSkinKeys.
		GFunctionConfig.getG(96).funEventGroupIDSet.forEach((int functionID) =>
        {
            if (this._d.buildingGroupSkinMap.contains(functionID))
			{
				data = hme.funEventGroup.getFunData(functionID);
				if (null != data)
				{
					BuildingGroupSkinData buildingGroupSkinData = this._d.buildingGroupSkinMap.get(functionID);
					int score = buildingGroupSkinData.totalScore;
					calculateScoreAndAddWinningStreakNum(pass, functionID, enterRate, buildingGroupSkinData);
                    // Example: totalScore 40 before and a success score of 10 gives addCount 10; a
                    // failed level gives 0 and only resets the streak.
                    int addCount = buildingGroupSkinData.totalScore - score;
                    ((EventLog)EventTracker.Instance()).Add("reward_way", 1).Add("ticket_num", addCount).Add("LevelId", hme.hrole.getCurLevelLevel2()).LogEvent("holiday_ticket_reward");
                    this.refreshBuildingGroupSkinKeys(functionID, buildingGroupSkinData.totalScore);
				}
			}
        });

		// Activity 29's function is scored separately, only while the player has joined it; its
		// delta goes into activityDeltaNum only on a pass when 29 is listed in
		// gameOuterFlyActivityId.
		if (hme.hactivity.checkCanJoinActivityForHasJoin(29))
		{
			int functionID = GActivityConfig.getG(29).functionID;
			if (_d.buildingGroupSkinMap.contains(functionID))
			{
				BuildingGroupSkinData buildingGroupSkinData = this._d.buildingGroupSkinMap.get(functionID);
				int score = buildingGroupSkinData.totalScore;
				calculateScoreAndAddWinningStreakNum(pass, functionID, enterRate, buildingGroupSkinData);
				if (pass && GGlobal.gameOuterFlyActivityId.Contains(29))
				{
					int addCount =  buildingGroupSkinData.totalScore - score;
					hme.hrole.activityDeltaNum.put(29, addCount);
				}
				this.refreshBuildingGroupSkinKeys(functionID, buildingGroupSkinData.totalScore);
			}
		}
    }
	/// <summary>
	/// A fail resets the streak to zero and adds nothing; a pass adds the score for the current
	/// streak, then increments it, so the first win uses streak 0.
	/// </summary>
	private void calculateScoreAndAddWinningStreakNum(bool pass, int functionID, int enterRate, BuildingGroupSkinData data)
	{
		if(null == data)
		{
			return;
		}
		if(!pass)
		{
			data.winningStreakNum = 0;
			return;
		}
		int successScore = GetSuccessScore(functionID, enterRate, data.winningStreakNum);
		data.totalScore +=  successScore;
		data.winningStreakNum++;
	}
	
	/// <summary>
	/// 获取拿到的关卡分数
	/// </summary>
	public int GetSuccessScore(int functionId, int enterRate, int winningStreakNum) {
        GBuildingGroupSkinMainConfig skinCfg = GBuildingGroupSkinMainConfig.getG(functionId);
        int[] scores = skinCfg.baseScore;
		// enterRate 2, 3 and 4 select the double, triple and quadruple tables; any other value
		// keeps baseScore.
		switch (enterRate)
        {
            case 2:
				scores = skinCfg.doubleRateScore;
                break;
            case 3:
				scores = skinCfg.tripleRateScore;
                break;
            case 4:
                scores = skinCfg.quattuorRateScore;
                break;
        }
		
		// Clamps the streak to the table: with 5 entries, streak 7 uses index 4 and a negative
		// streak uses index 0. An empty table throws on the index.
		int score = winningStreakNum;
		if(score >= scores.Length)
		{
			score = scores.Length - 1;
		}
		else if(score < 0)
		{
			score = 0;
		}
		
		return scores[score];
    }

    /// <summary>
    /// 解锁到尽头，范围在第一个不够的和最后一个够的
    /// </summary>
    /// <param name="functionID"></param>
    /// <returns></returns>
    public bool unlockSkin(int functionID)
    {
        // Returns false only when the function has no data; otherwise true, even if nothing was
        // unlocked.
        if (!_d.buildingGroupSkinMap.contains(functionID))
        {
            return false;
        }

        BuildingGroupSkinData buildingGroupSkinData = _d.buildingGroupSkinMap.get(functionID);
        GBuildingGroupSkinConfig gBuildingGroupSkinConfig = GBuildingGroupSkinConfig.getG(buildingGroupSkinData.id);
        int addItemCount = 0;
        // Unlocks from currUnlockIndex while both arrays have an entry there and the score covers
        // its cost. Example: costs [10, 20, 30], index 0, score 35 unlocks items 0 and 1, leaving
        // score 5, index 2 and addItemCount 2; it stops at the first unaffordable item.
        while (gBuildingGroupSkinConfig.buildingItems.Length > buildingGroupSkinData.currUnlockIndex &&
               gBuildingGroupSkinConfig.costScores.Length > buildingGroupSkinData.currUnlockIndex &&
               buildingGroupSkinData.totalScore >= gBuildingGroupSkinConfig.costScores[buildingGroupSkinData.currUnlockIndex])
        {
            //足够购买
            buildingGroupSkinData.totalScore -= gBuildingGroupSkinConfig.costScores[buildingGroupSkinData.currUnlockIndex];
            // 解锁对应的家具
            int itemId = gBuildingGroupSkinConfig.buildingItems[buildingGroupSkinData.currUnlockIndex];
			// addItem routes to decoration or building unlock depending on the function's isDiy
			// flag.
			addItem(itemId, functionID, true);

            buildingGroupSkinData.currUnlockIndex++;
            addItemCount++;
        }
		// Both refreshes fire even when nothing was unlocked, so listeners get event 474 and event
		// 473 with a count of zero.
		refreshBuildingGroupSkinKeys(functionID, buildingGroupSkinData.totalScore);
		refreshBuildingGroupSkinCurrUnlock(functionID, addItemCount, buildingGroupSkinData.currUnlockLastKeys);
        
        // 检查是否最后一个家具是否解锁完成  完成活动结束
        bool IsAllRefit = true;
        // Completion is judged by building ownership of every configured item, not by
        // currUnlockIndex.
        for (int i = 0; i < gBuildingGroupSkinConfig.buildingItems.Length; i++)
        {
            if (!hme.building.hasBuildItem(gBuildingGroupSkinConfig.buildingItems[i]))
            {
                IsAllRefit = false;
                break;
            }
        }

        bool isMoonPass = false;
        // While activity 29 is joinable, its own function is never ended here, even when all items
        // are owned.
        if (hme.hactivity.checkCanJoinActivityForG(29, false))
        {
            isMoonPass = GActivityConfig.getG(29).functionID ==  functionID;
        }

        if (!isMoonPass && IsAllRefit)
        {
            hme.funEventGroup.functionOver(functionID);
        }

        return true;
    }

    /// <summary>
    /// 打开界面时，计算是否解锁处理
    /// </summary>
    public void unlockBuildingGroupSkinOffline(int functionID)
    {
        // Whenever unlockSkin finds data, it queues the offline work and flags the furniture red
        // point, even if no item was unlocked.
        if (unlockSkin(functionID)){
            UnlockBuildingGroupSkinCWData data = new UnlockBuildingGroupSkinCWData();
            data.functionID = functionID;
            GameC.offline.addOfflineWork(data);
            
            //解锁新的家具，家具销售界面显示红点
            HGameC.playerSave.setBool(ConstData.BAG_FURNITURE_STATE, true);
            GameC.redPoint.refreshOne(60);
        }
    }

    public void initBuildingGroupSkinPost(int functionID, BuildingGroupSkinPostData postData)
    {
        // Replaces any earlier offer for the function and dispatches event 499 with the function
        // ID.
        _d.buildingGroupSkinPostMap.put(functionID, postData);
        hme.dispatch(499, functionID);
    }

    /// <summary>
    /// 单个附加项购买
    /// </summary>
    /// <param name="functionID"></param>
    /// <param name="buildingItemID"></param>
    public void buyOneBuildingSkinItem(int functionID, int buildingItemID)
    {
        // Checks in order that the offer exists, the item is in the no-ads-layer config for
        // preFunctionID, the item is in skinList, and it is not owned yet; any failure returns
        // without sending.
        BuildingGroupSkinPostData postData = _d.buildingGroupSkinPostMap.get(functionID);
        if (postData == null)
        {
            return;
        }
        int index = -1;
        //无广告，最后的展示
        int layerType = hme.advertise.noAdsLayerType();
        GBuildingGroupSkinConfig config = GBuildingGroupSkinConfig.getConfigByFunctionID(postData.preFunctionID, layerType);
        for (int i = 0; i < config.buildingItems.Length; i++)
        {
            if (config.buildingItems[i] == buildingItemID)
            {
                index = i;
                break;
            }
        }

        if (index == -1)
        {
            return;
        }

        if (postData.skinList.indexOf(buildingItemID) == -1)
        {
            return;
        }

        if (hme.building.hasBuildItem(buildingItemID))
        {
            return;
        }

        // Cost is read at the item's index in buildingItems; if the player lacks currency 1, the
        // shop opens instead.
        int costCurrency = config.buildingItemCost[index];
        if (!hme.role.hasCurrency(1, costCurrency))
        {
            HGameUI.shop.Open();
            return;
        }

        me.send(BuyOneBuildingItemPostRequest.create(functionID, buildingItemID));
    }

    /// <summary>
    /// 附加项全部购买
    /// </summary>
    /// <param name="functionID"></param>
    public void buyAllBuildingSkinItem(int functionID)
    {
        BuildingGroupSkinPostData postData = _d.buildingGroupSkinPostMap.get(functionID);
        if (postData == null)
        {
            return;
        }

        // Collects offered items not yet owned; if every item is owned, nothing happens.
        IntList buildIDs = new IntList();
        for (int i = 0; i < postData.skinList.length(); ++i)
        {
            if (!hme.building.hasBuildItem(postData.skinList.get(i)))
            {
                buildIDs.add(postData.skinList.get(i));
            }
        }

        if (buildIDs.length() == 0)
        {
            return;
        }

        //无广告，最后的展示
        int layerType = hme.advertise.noAdsLayerType();
        GBuildingGroupSkinConfig config = GBuildingGroupSkinConfig.getConfigByFunctionID(postData.preFunctionID, layerType);
        int cost = 0;

        // Sums the costs of config items still in buildIDs, then scales by discount in
        // thousandths: 100 + 200 with discount 800 gives 300 * 800 / 1000 = 240, truncated to int.
        for (int i = 0; i < config.buildingItems.Length; i++)
        {
            if (buildIDs.indexOf(config.buildingItems[i]) != -1)
            {
                cost += config.buildingItemCost[i];
            }
        }
        
        cost = (int)(cost * config.discount / 1000f);
        if (!hme.role.hasCurrency(1, cost))
        {
            HGameUI.shop.Open();
            return;
        }

        // The request carries only the function ID, not the item set checked here.
        me.send(BuyAllBuildingItemPostRequest.create(functionID));
    }

    /// <summary>
    /// 获取是否有红点
    /// </summary>
    /// <param name="functionID"></param>
    /// <returns></returns>
    public bool hasRed(int functionID)
    {
        // The red point is a per-function saved int equal to 1.
        return hme.hsystem.getFuncSaveKeepIntInt(functionID) == 1;
    }

    /// <summary>
    /// 检查是否有post
    /// </summary>
    /// <returns></returns>
    public bool isPostOpen(int functionID)
    {
        if (!_d.buildingGroupSkinPostMap.contains(functionID))
        {
            return false;
        }
        var postData = _d.buildingGroupSkinPostMap.get(functionID);
        //无广告，最后的展示
        int layerType = hme.advertise.noAdsLayerType();
        // The offer expires at startTime plus secondLastTime seconds in milliseconds: start
        // 1,000,000 ms with 3600 s stays open until 4,600,000 ms. The config is looked up by
        // getConfigByRelationFunctionID with functionID itself.
        if (postData.startTime + GBuildingGroupSkinConfig.getConfigByRelationFunctionID(functionID, layerType).secondLastTime * 1000 - me.getTimeMillis() <= 0)
        {
            return false;
        }

        bool flag = false;
        // An unexpired offer stays open only while at least one offered item is unowned.
        for (int i = 0; i < postData.skinList.length(); ++i)
        {
            if (!hme.building.hasBuildItem(postData.skinList.get(i)))
            {
                flag = true;
                break;
            }
        }
        return flag;
    }

    /// <summary>
    /// 附加项列表
    /// </summary>
    public SList<int> SkinPostList(int functionID)
    {
        SList<int> buildBought = new SList<int>();
        // Returns the offered items the player already owns; the offer must exist, since postData
        // is used without a null check.
        var postData = hme.buildingGroupSkin.getHPartData().buildingGroupSkinPostMap.get(functionID);
        for (int i = 0; i < postData.skinList.length(); ++i)
        {
            if (hme.building.hasBuildItem(postData.skinList.get(i)))
            {
                buildBought.add(postData.skinList.get(i));
            }
        }
        return buildBought;
    }
    
    /// <summary>
    /// 完成点击领取其中一个item
    /// </summary>
    /// <param name="funcId"></param>
    public void FinishOneSkinPost(int funcId)
    {
        if (_d.buildingGroupSkinPostMap.contains(funcId))
        {
            // Removing the offer makes isPostOpen false and both buy methods return early for that
            // function.
            _d.buildingGroupSkinPostMap.remove(funcId);
        }
    }

    public void closeEventFunction(int functionID)
    {
        // Gathers the config items not yet owned; if every item is owned it returns early,
        // otherwise it calls removeCloseEvent for the function.
        int layerType = hme.advertise.noAdsLayerType();
        GBuildingGroupSkinConfig config = GBuildingGroupSkinConfig.getConfigByFunctionID(functionID, layerType);
        BuildingGroupSkinPostData postData = new BuildingGroupSkinPostData();
        postData.skinList = new IntList();
        for (int i = 0; i < config.buildingItems.Length; i++)
        {
            if (!hme.building.hasBuildItem(config.buildingItems[i]))
            {
                postData.skinList.add(config.buildingItems[i]);
            }
        }

        if (postData.skinList.length() == 0)
        {
            return;
        }

        hme.funEventGroup.removeCloseEvent(functionID);
    }

    /// <summary>
    /// 获取到物品
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="configId"></param>
    /// <param name="scope"></param>
    public void logGetOne(int functionId, int configId, string scope, int buildItem)
    {
        ((EventLog)EventTracker.Instance()).Add("activity_config_id", configId).Add("activity_scope", "1").Add("builditem", buildItem).Add("from", isPurchaseUnlock ? 1 : 0).LogEvent("buildingGroupSkin_get_furniture");
        ((EventLog)EventTracker.Instance()).Add("function_id", functionId).Add("furniture_id", buildItem).LogEventThinkData("building_group_skin_get_furniture");
        // Also records a building_skin process event; the tracked 'from' field above is 1 when
        // isPurchaseUnlock is set.
        FbEventLog.Instance.Log_fb_event(ProcessType.building_skin, "", "");
    }

    public bool HasRedPoint()
    {
        // True while activity 29 still needs joining, as hactivity reports it.
        return hme.hactivity.checkCanJoinActivityForNeedJoin(29);
    }
	
	private void addItem(int itemId, int functionID, bool fromItem){
		// DIY functions add one decoration item; others unlock a building item and pass fromItem
		// through.
		if(isDiyType(functionID)){
			hme.decorate.addItem(itemId, 1, true, false);
		}else{
			hme.building.unlockBuildingItem(itemId, fromItem);
		}
	}
	
	private bool isDiyType(int funcId)
	{
		// A missing main config counts as non-DIY.
		GBuildingGroupSkinMainConfig mainConfig = GBuildingGroupSkinMainConfig.getG(funcId);
		if(null == mainConfig)
		{
			return false;
		}
		return mainConfig.isDiy;
	}
}
