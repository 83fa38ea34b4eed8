/*
 * Tracks one player's progress in each battle-pass function, keyed by function id: a star total, a
 * VIP bitmask, the stages claimed per VIP flag, and a count of loop boxes claimed. Activity open
 * and close events reset this progress. The claim methods check locally whether anything can be
 * claimed, clear the shared reward buffer and send a request. The Re* methods then record what was
 * granted, turn the buffered items into a merged list, refresh red point 114, dispatch an event
 * and log analytics. Stage thresholds come from the stage reward config for the player's current
 * layer and are cached per function in _stageData, which is built on first use.
 */
using System.Collections.Generic;
using GamePlus.Analysis;
using GamePlus;
using ShineEngine;
using System.Numerics;
using TriPeaks.Global;
using src.hotfix.logUtils;
using hotfix;

/// <summary>
/// newbattlepass
/// </summary>
public class BattlePassProPart : PlayerBasePart
{
	/// <summary>
	/// Same object as the base part's player, already cast to HPlayer so the advertise, hrole,
	/// hactivity and battlePassPro members can be reached.
	/// </summary>
	public HPlayer hme;
	/// <summary>
	/// Typed view of the part data set in setData; every per-function lookup goes through its
	/// funcDataMap.
	/// </summary>
	private BattlePassProPartData _d;
	/// <summary>
	/// VIP levels are bit flags OR-ed into BattlePassProData.level. Royal is 15, so it also sets
	/// the Gold bit (1) and the Diamond bit (2), and hasVip then reports both of those as held.
	/// </summary>
	public const int VIP_NONE=0;
	public const int VIP_GOLD=1;
	public const int VIP_DIAMOND=2;
	public const int VIP_ROYAL=15;
	/// <summary>
	/// Prefix for the player-save key that stores each activity's end time; the activity id is
	/// appended to it.
	/// </summary>
	private string _activityEndTime;

    public override void setMe(Player player)
    {
        base.setMe(player);
        // Cast once here so the later members can use HPlayer features without casting again.
        hme=(HPlayer)player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        // Must run before any lookup, because every method reads _d.funcDataMap.
        _d=(BattlePassProPartData)data;
    }

    public BattlePassProPartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new BattlePassProPartData();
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
        base.afterReadDataSecond();
        // Rebuilds the star cache from loaded data. Functions with no saved entry get no cache
        // value until openFunction runs.
        CacheStartNumMap.clear();
        GBattlePassProMainConfig.getGDic().forEachValue((config) =>
        {
            int functionId = config.id;
            BattlePassProData funcData = _d.funcDataMap.get(functionId);
            if (funcData != null)
            {
                CacheStartNumMap.put(functionId, funcData.totalStarNum);
                int activityId = GActivityConfig.getIDByFunctionID(functionId);
                // The activity's next end time identifies the current round. A later end time than
                // the saved one means a new round has begun since the value was last recorded.
                long endTime = GActivityConfig.getG(activityId).endTimeT.getNextTime();
                string key = _activityEndTime + activityId;
                string preEndTime = HGameC.playerSave.getString(key);
                long lastEndTime = 0;
                if (!StringUtils.isNullOrEmpty(preEndTime))
                {
                    // Convert.ToInt64 throws on text that is not a number, so the saved value has
                    // to have been written by the setString calls in this part.
                    lastEndTime = System.Convert.ToInt64(preEndTime);
                }

                // Only a newer end time rewrites the key and raises the start-action flag, so
                // reloading within the same round does not raise the flag again.
                if (endTime > lastEndTime)
                {
                    HGameC.playerSave.setString(key, endTime.ToString());
                    HGameC.playerSave.setBool(ConstData.ACTIVITY_START_ACTION + activityId, true);
                }
            }
        });
    }

    public override void onActivityOpen(int id, bool atTime)
    {
        base.onActivityOpen(id, atTime);
        int functionId = GActivityConfig.getG(id).functionID;
        // Activities whose function id has no battle-pass main config belong to other systems and
        // are ignored.
        if (!GBattlePassProMainConfig.getGDic().contains(functionId))
        {
            return;
        }
        openFunction(functionId);
    }

    public override void onActivityClose(int id, bool atTime)
    {
        base.onActivityClose(id, atTime);
        int functionId = GActivityConfig.getG(id).functionID;
        // Same filter as onActivityOpen, done by a null lookup instead of contains.
        if (GBattlePassProMainConfig.getG(functionId) == null)
        {
            return;
        }
        closeFunction(functionId);
    }

    private void openFunction(int funcId)
    {
        // An activity the player cannot join creates no data and resets nothing.
        if (!isRunning(funcId))
        {
            return;
        }

        BattlePassProData funcData = _d.funcDataMap.get(funcId);
        if(funcData == null)
        {
            funcData = new BattlePassProData();
            funcData.initDefault();
            _d.funcDataMap.put(funcId, funcData);
        }
        // Progress is reset even when an entry already exists, so each opening of the activity
        // starts at zero stars, no VIP and no claims.
        funcData.totalStarNum = 0;
        funcData.level = 0;        
        funcData.gainVipStageIdMap.clear();
        funcData.loopRewardNum = 0;
        funcData.uiBoatProcess = 0;   
        // Runs before InitStageData because getLayer reads the ad layer type. Doing it afterwards
        // would build the stage list from the old layer.
        hme.advertise.updateAdLayerType(funcId);
        //初始化缓存的数据
        CacheStartNumMap.put(funcId, funcData.totalStarNum);

        InitStageData(funcId);

        int activityId = GActivityConfig.getIDByFunctionID(funcId);
        long endTime = GActivityConfig.getG(activityId).endTimeT.getNextTime();
        string key = _activityEndTime + activityId;
        // Unlike afterReadDataSecond, this writes the end time and flag without comparing, because
        // opening always starts a new round.
        HGameC.playerSave.setString(key, endTime.ToString());
        HGameC.playerSave.setBool(ConstData.ACTIVITY_START_ACTION + activityId, true);

		// Reported after level is cleared, so the analytics user properties reflect the loss of
		// VIP.
		HGameC.playerUtil.ThinkDataUpdateProperty("is_vip");
		HGameC.playerUtil.ThinkDataUpdateProperty("bp_vip_level");
	}

	private void closeFunction(int funcId)
    {
        // The entry is reset but kept, so HasData and CheckNoAdIsActive still see the function
        // after it closes.
        var funcData = _d.funcDataMap.get(funcId);
        if(funcData != null)
        {
            funcData.totalStarNum = 0;
            funcData.level = 0;
            funcData.gainVipStageIdMap.clear();
            funcData.loopRewardNum = 0;
            funcData.uiBoatProcess = 0;
        }        

        HGameC.playerUtil.ThinkDataUpdateProperty("is_vip");
        HGameC.playerUtil.ThinkDataUpdateProperty("bp_vip_level");
    }    

    public void RefreshBattlePassProStarNum(int functionId,long totalStarNum)
    {
        BattlePassProData funcData = _d.funcDataMap.get(functionId);
        if(funcData  == null)
        {
            return;
        }    
                
        // The old total must be read before it is overwritten, because the unlock log reports only
        // the stages and boxes crossed between the two totals.
        long lastStarNum = funcData.totalStarNum;
        funcData.totalStarNum = totalStarNum;
        LogBattlePassProRewardUnlock(functionId, lastStarNum, totalStarNum, funcData.loopRewardNum);
    }

    public void RefreshBattlePassProSpecialBoxInfo(int functionId)
    {
    }

    /// <summary>
    /// Checks the same conditions as the reply handler before sending a single-stage claim for one
    /// VIP track given by flag (0 normal, 1 Gold, 2 Diamond).
    /// </summary>
    public void gainStageReward(int funcId, int stageId, int flag)
    {
        if (!isRunning(funcId))
        {
            return;
        }

        BattlePassProData funcData = _d.funcDataMap.get(funcId);
        if(funcData == null)
        {
            return;
        }

        //未持有vip等级
        if (!hasVip(funcId, flag))
        {
            return;
        }

        //该等阶奖励已领取
        if(funcData.gainVipStageIdMap.computeIfAbsent(flag,_ => new IntSet()).contains(stageId))
        {
            return;
        }

        int layer = getLayer(funcId);
        SList<GBattlePassProStageRewardConfig> stageConfigList = GBattlePassProStageRewardConfig.getListByLayer(hme.hrole.getNewAbnTestType(), funcId, layer);
        if(stageConfigList == null)
        {
            return;
        }

        //四叶草数量未到达
        int needStar = 0;
        GBattlePassProStageRewardConfig stageConfig = null;
        stageConfigList.forEach(config =>
        {
            if(config.stageId <= stageId)
            {
                needStar += config.starMaxNum;
            }

            if(config.stageId == stageId)
            {
                stageConfig = config;
            }
        });

        if(funcData.totalStarNum < needStar)
        {
            return;
        }

        //打包多个奖励
        receiveBattlePassProReward.clear();

        ReceiveBattlePassProGainStageRewardRequest.create(funcId,stageId,flag).send();
    }

    /// <summary>
    /// Applies a granted stage claim. Returns early if the stage is already in the set, and in that
    /// case the buffered items stay in place.
    /// </summary>
    public void ReReceiveBattlePassProGainStageReward(int functionId,int stageId,int flag)
    {
        BattlePassProData funcData = _d.funcDataMap.get(functionId);
        if(funcData == null)
        {
            return;
        }    
        
        //已领取
        IntSet gainSet = funcData.gainVipStageIdMap.computeIfAbsent(flag,_ => new IntSet());
        if(gainSet.contains(stageId))
        {
            return;
        }
        // Recorded before the reward list is built, so listeners of event 766 already see the
        // stage as claimed.
        gainSet.add(stageId);

        // Merges the buffered items and then empties the buffer. The buffer must be filled through
        // CacheBattlePassProReward before this runs, or the list is empty.
        SList<ItemData> rewardList = GetReceiveBattlePassProReward();
        receiveBattlePassProReward.clear();
        GameC.redPoint.refreshOne(114);
        me.dispatch(766, rewardList);       

        LogBattlePassProReward(functionId, stageId, flag, rewardList);
    }

    /// <summary>
    /// Loop boxes are earned with stars beyond the top of the stage track. This checks that at
    /// least one unclaimed box exists before sending the request.
    /// </summary>
    public void receiveLoopBoxReward(int funcId)
    {
        if (!isRunning(funcId))
        {
            return;
        }

        BattlePassProData funcData = _d.funcDataMap.get(funcId);
        if (funcData == null)
        {
            return;
        }

        GBattlePassProMainConfig cfg = GBattlePassProMainConfig.getG(funcId);
        if (cfg == null)
        {
            return;
        }

        int buildBoxStarNum = getBuildBoxStarNum(funcId);
        // A zero or missing box size means this layer has no loop box. Returning here also avoids
        // a division by zero further down.
        if (buildBoxStarNum <= 0) 
        {
            return;
        } 

        int layer = getLayer(funcId);
        SList<GBattlePassProStageRewardConfig> stageConfigList = GBattlePassProStageRewardConfig.getListByLayer(hme.hrole.getNewAbnTestType(), funcId, layer);
        if (stageConfigList == null)
        {
            return;
        }

        //四叶草数量未到达
        int maxStarNum = 0;
        stageConfigList.forEach(config =>
        {
            maxStarNum += config.starMaxNum;
        });

        // Stars equal to the track total give no box; only stars beyond it count.
        if (funcData.totalStarNum <= maxStarNum)
        {
            return;
        }

        // The cast applies to the difference, and the division is then done in integers. For
        // example, 120 stars on a 60-star track with 25 stars per box gives 60/25 = 2 boxes.
        int gainBoxNum = (int)(funcData.totalStarNum - maxStarNum) / buildBoxStarNum;
        // loopRewardNum counts boxes already claimed, so a claim is possible only while it is less
        // than the boxes earned.
        if ( funcData.loopRewardNum >= gainBoxNum)
        {
            return;
        }

        //打包多个奖励
        receiveBattlePassProReward.clear();
        ReceiveBattlePassProGainSpecialBoxRewardRequest.create(funcId).send();
    }

    public void ReReceiveBattlePassProGainSpecialBoxReward(int functionId, int boxNum)
    {
        BattlePassProData funcData = _d.funcDataMap.get(functionId);
        if(funcData == null)
        {
            return;
        }

        // The granted box count replaces the local count; it is not added to it.
        funcData.loopRewardNum = boxNum;

        SList<ItemData> rewardList = GetReceiveBattlePassProReward();
        receiveBattlePassProReward.clear();
        GameC.redPoint.refreshOne(114);
        me.dispatch(767, rewardList);

        int layer = getLayer(functionId);
        SList<GBattlePassProStageRewardConfig> stageConfigList = GBattlePassProStageRewardConfig.getListByLayer(hme.hrole.getNewAbnTestType(), functionId, layer);
        // Logs the box with an id that continues after the stage ids. With 30 stages and boxNum 3
        // the id is 33, which matches the numbering in the one-key handler.
        LogBattlePassProReward(functionId, stageConfigList.size() + funcData.loopRewardNum, GetLogBattlePassProSpecialType(functionId), rewardList);
    }

    /// <summary>
    /// Sends a claim-all request only if at least one stage track or loop box can be claimed. It
    /// uses the same rules as gainStageReward and receiveLoopBoxReward.
    /// </summary>
    public void battlePassProOneKeyGainReward(int funcId)
    {
        if (!isRunning(funcId))
        {
            return;
        }

        BattlePassProData funcData = _d.funcDataMap.get(funcId);
        if (funcData == null)
        {
            return;
        }

        GBattlePassProMainConfig cfg = GBattlePassProMainConfig.getG(funcId);
        if (cfg == null)
        {
            return;
        }

        int layer = getLayer(funcId);
        SList<GBattlePassProStageRewardConfig> stageConfigList = GBattlePassProStageRewardConfig.getListByLayer(hme.hrole.getNewAbnTestType(), funcId, layer);
        if (stageConfigList == null)
        {
            return;
        }

        bool canGainAny = false;
        int maxStarNum = 0;
        int[] vipLevelList = new int[] { 0, 1, 2 };    //1是小船等级，2是大船等级
        // Thresholds accumulate across iterations, so once one stage is out of reach, all later
        // stages are too, as long as starMaxNum is not negative.
        stageConfigList.forEach(config=>
        {
            maxStarNum += config.starMaxNum;
            //剩余数量不够领取接下来的任何奖励
            if (funcData.totalStarNum < maxStarNum)
            {
                // This return only ends the callback for the current config; forEach moves on to
                // the next stage.
                return;
            }

            for (int i = 0; i < vipLevelList.Length; i++)
            {
                int flag = vipLevelList[i];
                //未持有vip等级
                if(!hasVip(funcId, flag))
                {
                    continue;    
                }

                //该等阶奖励已领取
                if(funcData.gainVipStageIdMap.computeIfAbsent(flag,_ => new IntSet()).contains(config.stageId))
                {
                    continue;
                }

                canGainAny = true;
                // Ends only this stage's callback. The remaining stages are still visited, but
                // canGainAny stays true.
                return;
            }
        });

        //判断特殊奖励是否可以领取
        int buildBoxStarNum = getBuildBoxStarNum(funcId);
        // Boxes are checked only when no stage reward was found, and only when the layer has both
        // a box size and a loop reward id for the player's tier.
        if (buildBoxStarNum > 0 && !canGainAny && getLoopBoxRewardId(funcId) > 0)
        {
            //四叶草数量未到达进度条顶点
            maxStarNum = 0;
            stageConfigList.forEach(config =>
            {
                maxStarNum += config.starMaxNum;
            });

            if (funcData.totalStarNum > maxStarNum)
            {
                int gainBoxNum = (int)(funcData.totalStarNum - maxStarNum) / buildBoxStarNum;
                int loopRewardNum = funcData.loopRewardNum;
                if (gainBoxNum > loopRewardNum)
                {
                    canGainAny = true;
                }
            }
        }

        if(!canGainAny)
        {
            return;
        }

        //打包多个奖励
        receiveBattlePassProReward.clear();
        ReceiveBattlePassProOneKeyGainRewardRequest.create(funcId).send();
    }

    /// <summary>
    /// Applies a claim-all result. stageMap maps each VIP flag to the stages granted on that track,
    /// and boxNum is the new total of claimed boxes.
    /// </summary>
    public void ReReceiveBattlePassProOneKeyGainReward(int functionId, IntObjectMap<IntList> stageMap, int boxNum)
    {
        BattlePassProData data = _d.funcDataMap.get(functionId);
        if(data == null)
        {
            return;
        }

        List<object> packArray = new List<object>();
        stageMap.forEach((vipFlag, stageList) =>
        {
            IntSet stageSet = data.gainVipStageIdMap.computeIfAbsent(vipFlag, _ => new IntSet());
            stageList.forEach(stage =>
            {
                // Only stages not already in the set are added and logged, so a repeated reply
                // logs nothing twice.
                if (!stageSet.contains(stage))
                {
                    stageSet.add(stage);
                    var packLog = new Dictionary<string, object>()
                        {
                            {"bp_pack_type", vipFlag},
                            {"bp_pack_id", stage}
                        };
                    packArray.Add(packLog);
                }
            });
        });


        if (boxNum > 0)
        {
            int layer = getLayer(functionId);
            SList<GBattlePassProStageRewardConfig> stageConfigList = GBattlePassProStageRewardConfig.getListByLayer(hme.hrole.getNewAbnTestType(), functionId, layer);
            // Must run before loopRewardNum is overwritten below, because the old value marks the
            // first new box. With 30 stages, an old count of 1 and boxNum 3, the ids logged are 32
            // and 33.
            for (int i = data.loopRewardNum; i < boxNum; i++)
            {
                var packLog = new Dictionary<string, object>()
                        {
                            {"bp_pack_type", GetLogBattlePassProSpecialType(functionId)},
                            {"bp_pack_id", stageConfigList.size() + i + 1 }
                        };
                packArray.Add(packLog);
            }
        }
        // Set after the box loop so the loop can use the previous count as its start.
        data.loopRewardNum = boxNum;

        SList<ItemData> rewardList = GetReceiveBattlePassProReward();
        receiveBattlePassProReward.clear();
        GameC.redPoint.refreshOne(114);
        me.dispatch(768, rewardList);
        EventTracker.Instance()
            .Add("bp_scene", functionId)
            .Add("bp_one_click_claim", packArray)
            .Add("bp_reward_array", ItemLogUtils.GetItemArrayByReward(rewardList))
            .LogEventThinkData("newbattlepass_one_click_claim");
    }

    /// <summary>
    /// Sums the num of buffered entries that share an item id into one ItemData. The result is
    /// sorted by ascending id, so {5:1, 3:2, 5:4} becomes [3:2, 5:5].
    /// </summary>
    private SList<ItemData> GetReceiveBattlePassProReward()
    {
        SList<ItemData> items = new SList<ItemData>();
        IntIntMap itemMap = new IntIntMap();
        receiveBattlePassProReward.forEach((data) =>
        {
            itemMap.addValue(data.id, data.num);
        });

        itemMap.forEach((key,value) =>
        {
            ItemData data = new ItemData();
            data.id = key;
            data.num = value;
            items.add(data);
        });

        // The comparator never returns 0, which is enough here because the ids are unique after
        // merging.
        items.sort((a, b) => { return a.id < b.id ? -1 : 1;  });
        return items;
    }

    /**
	 * 获取阶段奖励id
	 */
	public int getStageRewardIdByVipFlag(GBattlePassProStageRewardConfig config, int vipFlag)
    {
        // Returns -1 for a null config and for any flag other than 0, Gold or Diamond; Royal has
        // no separate reward column.
        if(config == null)
        {
            return -1;
        }

        switch(vipFlag)
        {
            case 0:
                return config.normalReward;
            case VIP_GOLD:
                return config.vip1Reward;
            case VIP_DIAMOND:
                return config.vip2Reward;
        }

        return -1;
    }

	/**
	 * 获取宝箱构建四叶草数量
	 */
	public int getBuildBoxStarNum(int funcId)
    {
        // The box size comes from the layer config. A missing config is logged and gives 0, which
        // the callers treat as having no loop box.
        GBattlePassProLayerConfig cfg = getLayerConfig(funcId);
        if (cfg == null)
        {
            me.warnLog("bpPro 获取循环宝箱构建四叶草，未找到对应的配置，funcId:", funcId, "; layer:", getLayer(funcId));
            return 0;
        }
        return cfg.buildBoxStarNum;
	}

	/**
	 * 获取特殊循环奖励
	 */
	private int getLoopBoxRewardId(int funcId)
    {
        GBattlePassProLayerConfig cfg = getLayerConfig(funcId);
        if (cfg == null)
        {
            me.warnLog("bpPro 获取循环宝箱奖励时，未找到对应的配置，funcId:", funcId, "; layer:", getLayer(funcId));
            return 0;
        }

        int id;
        // The tier uses the highest level held: Royal or Diamond gets the advanced reward, Gold
        // gets the intermediate one, and anyone else gets the novice one.
        // GetLogBattlePassProSpecialType maps the same tiers to 2, 1 and 0.
        if(hasVip(funcId, VIP_ROYAL) || hasVip(funcId, VIP_DIAMOND))
        {
            id = cfg.loopBoxAdvancedReward;
        }
        else if(hasVip(funcId, VIP_GOLD))
        {
            id = cfg.loopBoxIntermediateReward;
        }
        else
        {
            id = cfg.loopBoxNoviceReward;
        }
        return id;
    }

    public GBattlePassProLayerConfig getLayerConfig(int funcId)
    {
        // The key is the function id plus the player's current layer, so a layer change switches
        // the configuration in use.
        return GBattlePassProLayerConfig.getG(funcId, getLayer(funcId));
    }

    public int getLayer(int funID)
    {
        // Both layer types are read, but only one is returned: the campaign type when the
        // advertise cycle is off, otherwise the ad layer type for this function.
        int cycleLayerType = hme.advertise.getAdLayerType(funID);
        int campaignLayerType = hme.hrole.getCampaignType();
        //纯净版
        if(!hme.advertise.isCycle())
        {
            return campaignLayerType;
        }
        return cycleLayerType;
    }

    private bool isRunning(int functionId)
    {
        // Running means the player can currently join the activity mapped to this function id.
        int activityId = GActivityConfig.getIDByFunctionID(functionId);
        return hme.hactivity.checkCanJoinActivityForG(activityId);
    }

    public int GetFunctionId()
    {
        int functionid = -1;
        SList<GBattlePassProMainConfig> funcList = GBattlePassProMainConfig.getGDic().getValueList();
        // Does not stop at the first match, so when several functions are running the last one in
        // the config value list wins. Returns -1 when none qualifies.
        for (int i = 0; i < funcList.length(); i++)
        {
            GBattlePassProMainConfig funcConfig = funcList.get(i);
            if (isRunning(funcConfig.id) && GActivityConfig.getIDByFunctionID(funcConfig.id) > 0)
            {
                functionid = funcConfig.id;
            }
        }

        return functionid;
    }

    public bool CheckNoAdIsActive()
    {
        if(!GGlobal.bpVipNoAdOpen)
        {
            return false;
        }

        int functionId = GetFunctionId();
        // True when the global switch is on and data exists for the current function, whatever VIP
        // level is held.
        return _d.funcDataMap.contains(functionId);
    }

    public bool IsBPVip()
    {
        if(!GGlobal.bpVipNoAdOpen)
        {
            return false;
        }

        int functionId = GetFunctionId();
        if(functionId <= 0)
        {
            return false;
        }

        // Only Royal counts here; Gold or Diamond alone returns false.
        return hasVip(functionId, VIP_ROYAL);
    }

    /// <summary>
    /// 获取总共领到的四叶草数
    /// </summary>
    /// <returns></returns>
    public int getHarvestNum()
    {
        int num = 0;
        // Adds each function's vip3harvestNum when that function is running and Royal is held
        // there, so two such functions add up both values.
        GBattlePassProMainConfig.getGDic().forEachValue(config =>
        {
            // 不在进行的进度
            if (!isRunning(config.id))
            {
                return;
            }
            // 没买钻石，不算
            if (!hasVip(config.id, VIP_ROYAL))
            {
                return;
            }
            num += config.vip3harvestNum;
        });
        return num;
    }

    public void levelLevelUp()
    {
        // Nothing is opened while offline.
        if(!hme.hsystem.isOnline())
        {
            return;
        }

        GBattlePassProMainConfig.getGDic().forEachValue(config =>
        {
            int functionId = config.id;
            if(isRunning(functionId))
            {
                 // Opens only functions that are running but have no data yet. Functions that
                 // already have an entry keep their progress.
                 if(!_d.funcDataMap.contains(functionId))
                 {
                     openFunction(functionId);
                 }
            }
        });
    }

    public void onBuyPickSuccess(int functionId, int packId, bool formGameInner, float price)
    {
        // A pack id missing from the operations table stops the handler before any VIP change.
        if (GOperationsActivity1Config.getG(packId) == null)
        {
            me.errorLog("礼包购买完成回调触发battlepass vip礼包检测,packId在OP表里未找到", packId);
            return;
        }

        GBattlePassProMainConfig cfg = GBattlePassProMainConfig.getG(functionId);
        // A purchase for an activity the player can no longer join grants nothing here and shows
        // no popup.
        if (!isRunning(functionId))
        {
            return;
        }

        int type = 0;    //0不是bp礼包，1单独购买vip1，2单独购买vip2，3vip1升级vip3，4vip2升级vip3，5直接购买vip3
        // Single packs are checked first. The upgrade packs to Royal apply only when the matching
        // lower level is already held; otherwise type stays 0 and no level changes.
        if (packId == cfg.vip1PackId)
        {
            setVip(functionId, VIP_GOLD);
            type = 1;
        }
        else if (packId == cfg.vip2PackId)
        {
            setVip(functionId, VIP_DIAMOND);
            type = 2;
        }
        else if (packId == cfg.vip3PackId)
        {
            setVip(functionId, VIP_ROYAL);
            type = 5;
        }
        else if (packId == cfg.vip1to3PackId && hasVip(functionId, VIP_GOLD))
        {
            setVip(functionId, VIP_ROYAL);
            type = 3;
        }
        else if (packId == cfg.vip2to3PackId && hasVip(functionId, VIP_DIAMOND))
        {
            setVip(functionId, VIP_ROYAL);
            type = 4;
        }

        int item;
        // The displayed item follows the pack id alone, so every pack other than the vip1 and vip2
        // packs, including type 0, shows the vip3 item.
        if (packId == cfg.vip1PackId)
        {
            item = cfg.vip1ShowItem;
        }
        else if (packId == cfg.vip2PackId)
        {
            item = cfg.vip2ShowItem;
        }
        else
        {
            item = cfg.vip3ShowItem;
        }

        //购买成功透传了参数，则是BP进度条礼包购买
        //购买成功后覆盖了开通等级数据，此时刷新UI
        //此时清理要实时刷新的UI部分、购买界面（部分界面，引导界面）
        SList<ItemData> list = new SList<ItemData>();
        // The extra item goes first in the list, ahead of the pack's display item.
        if (formGameInner)
        {
            //添加特效
            ItemData id1Data = new ItemData { id = 140001, num = 1 };
            list.add(id1Data);
        }
        //礼包展示物;
        ItemData showData = new ItemData { id = item, num = 1 };
        list.add(showData);

        //bp礼包购买成功内部触发
        if (formGameInner)
        {
            HGameUI.awesomeItem.Open(false, list);
        }
        else//礼包购买成功外部触发
        {
            HGameUI.awesomeItem.show(list);
        }

        GameC.redPoint.refreshOne(114);
        me.dispatch(769, functionId);

        HGameC.playerUtil.ThinkDataUpdateProperty("is_vip");
        HGameC.playerUtil.ThinkDataUpdateProperty("bp_vip_level");

        EventTracker.Instance()
            .Add("bp_scene", functionId)
            .Add("purchase_from", formGameInner ? 2 : 1)
            .Add("purchase_price", price)
            .Add("purchase_type", type)
            .LogEventThinkData("newbattlepass_purchase");
    }

    private bool setVip(int funcId, int vipFlag)
    {
        BattlePassProData funcData = _d.funcDataMap.get(funcId);
        if(funcData == null)
        {
            return false;
        }  

        // Refuses to apply a level already fully held and returns false. Otherwise the flag's bits
        // are OR-ed in and never cleared here.
        if(hasVip(funcId,vipFlag))
        {
            return false;
        }
        // OR-ing keeps lower levels, so buying Gold and then Diamond leaves level 3, and Royal
        // then gives 15.
        funcData.level |= vipFlag;
        return true;
    }

    public bool hasVip(int funcId,int vipFlag)
    {
        BattlePassProData funcData = _d.funcDataMap.get(funcId);
        if(funcData == null)
        {
            return false;
        }

        // True only when every bit of vipFlag is set. Diamond (2) therefore fails for level 1, and
        // Royal (15) passes only when level is 15.
        return (funcData.level&vipFlag) == vipFlag;
    }

    public int GetVip(int funcId)
    {
        BattlePassProData funcData = _d.funcDataMap.get(funcId);
        if (funcData == null)
        {
            return 0;
        }

        // Returns the raw bitmask, such as 3 after buying both Gold and Diamond, rather than a
        // level number.
        return funcData.level;
    }

    public int GetVipLog(int funcId)
    {
        BattlePassProData funcData = _d.funcDataMap.get(funcId);
        if (funcData == null)
        {
            return 0;
        }

        // Only the exact values 1, 2 and 15 are mapped. A combined mask such as 3 reports 0.
        switch (funcData.level)
        {
            case VIP_GOLD:
                return 1;
            case VIP_DIAMOND:
                return 2;
            case VIP_ROYAL:
                return 3;
        }

        return 0;
    }

    public int GetLoopRewardNum(int funcId)
    {
        BattlePassProData funcData = _d.funcDataMap.get(funcId);
        if (funcData == null)
        {
            return 0;
        }

        return funcData.loopRewardNum;
    }

    public long GetCurrentTotalStarNum(int functionId)
    {
        BattlePassProData funcData = _d.funcDataMap.get(functionId);
        if (funcData == null)
        {
            return 0;
        }

        return funcData.totalStarNum;
    }

    /// <summary>
    /// 存储进度条需要用到的数据
    /// </summary>
    IntObjectMap<List<BattlePassProStageData>> _stageData = new IntObjectMap<List<BattlePassProStageData>>();
    //战令系统在打开面板时才缓存的进度数量，而不是和实时
    public IntLongMap CacheStartNumMap = new IntLongMap();

    /// <summary>
    /// Returns the highest stage whose start threshold the star count has reached. With totals of
    /// 10, 30 and 60, 15 stars gives stage 2, 5 stars gives stage 1, and 60 or more gives
    /// int.MaxValue.
    /// </summary>
    public int GetStageIdByStar(int functionId, long star)
    {
        if(!_stageData.contains(functionId) || _stageData.get(functionId).Count <= 0)
        {
            InitStageData(functionId);
        }

        // The list for the function must hold at least one stage for the last-element check below.
        List<BattlePassProStageData> totalList = _stageData.get(functionId);
        //超过最后一个，返回int最大值，全部领完
        if(star >= totalList[totalList.Count - 1].totalStarNum)
        {
            return int.MaxValue;
        }
        int stageId = 0;
        for (int i = 0; i < totalList.Count; i++)
        {
            // Scans the whole list in order. The last stage whose lastMaxStarNum is at most star
            // wins, which relies on thresholds rising in list order.
            if(star >= totalList[i].lastMaxStarNum)
            {
                stageId = totalList[i].stage;
            }
        }

        return stageId;
    }

    /// <summary>
    /// Builds one entry per stage config in config order. lastMaxStarNum is the cumulative total
    /// before the stage, and totalStarNum is the cumulative total through it.
    /// </summary>
    private void InitStageData(int functionId)
    {
        List<BattlePassProStageData> data = new List<BattlePassProStageData>();
        long totalStarNum = 0;
        int layer = hme.battlePassPro.getLayer(functionId);
        GBattlePassProStageRewardConfig.getListByLayer(hme.hrole.getNewAbnTestType(), functionId, layer).forEach((config) =>
        {
            BattlePassProStageData stage = new BattlePassProStageData();

            stage.stage = config.stageId;
            stage.configId = config.id;
            stage.needStarNum = config.starMaxNum;
            //它等于上一个的totalStarNum
            stage.lastMaxStarNum = totalStarNum;
            // Updates the running total and stores it in one step. With 10 and 20 stars per stage
            // this gives entries with lastMax 0 and total 10, then lastMax 10 and total 30.
            stage.totalStarNum = totalStarNum += config.starMaxNum;

            data.Add(stage);
        });

        // Replaces any earlier list, so calling this again after a layer change picks up the new
        // layer's stages.
        _stageData.put(functionId, data);
    }

    public System.Collections.Generic.List<BattlePassProStageData> GetStageDataList(int functionId)
    {
        // An empty list counts as missing and is rebuilt, so a function opened before its config
        // had stages is rebuilt on the next call.
        if (!_stageData.contains(functionId) || _stageData.get(functionId).Count <= 0)
        {
            InitStageData(functionId);
        }

        return _stageData.get(functionId);
    }

    public int GetStageMaxCount(int functionId)
    {
        if (!_stageData.contains(functionId) || _stageData.get(functionId).Count <= 0)
        {
            InitStageData(functionId);
        }

        return _stageData.get(functionId).Count;
    }

    public BattlePassProStageData GetStageData(int functionId, int stage)
    {
        if (!_stageData.contains(functionId) || _stageData.get(functionId).Count <= 0)
        {
            InitStageData(functionId);
        }

        // stage is a 1-based position in the built list, so stage 1 reads index 0. Stage ids are
        // assumed to run in list order.
        return _stageData.get(functionId)[stage - 1];
    }

    public BattlePassProStageData GetMaxStageData(int functionId)
    {
        if (!_stageData.contains(functionId) || _stageData.get(functionId).Count <= 0)
        {
            InitStageData(functionId);
        }

        List<BattlePassProStageData> temp = _stageData.get(functionId);
        // The last entry's totalStarNum is the star count at the top of the track, which the
        // loop-box math uses.
        return temp[temp.Count - 1];
    }

    public bool GetStageReceived(int functionId, int stage, int vipLevel)
    {
        BattlePassProData funcData = _d.funcDataMap.get(functionId);
        if (funcData == null)
        {
            return false;
        }

        //未持有vip等级
        IntSet stageData = funcData.gainVipStageIdMap.get(vipLevel);
        if(stageData == null)
        {
            return false;
        }

        return stageData.contains(stage);
    }

    /**
	 * 是否需要领奖
	 */
	public int HasReceiveReward(int functionId)
    {
        int haveStageReward = HasReceiveStageReward(functionId);
        int haveSpecialReward = HasReceiveSpecialReward(functionId);
        // The sum of claimable stage rewards and unclaimed loop boxes, used as a count rather than
        // a yes/no flag.
        return haveStageReward + haveSpecialReward;
    }

    /**
	 * 是否需要领奖-阶段奖励
	 */
	public int HasReceiveStageReward(int functionId)
    {
        BattlePassProData funcData = _d.funcDataMap.get(functionId);
        if (funcData == null)
        {
            return 0;
        }

        int layer = getLayer(functionId);
        SList<GBattlePassProStageRewardConfig> stageConfigList = GBattlePassProStageRewardConfig.getListByLayer(hme.hrole.getNewAbnTestType(), functionId, layer);
        if (stageConfigList == null)
        {
            return 0;
        }

        //四叶草数量未到达
        int count = 0;
        int maxStarNum = 0;
        int[] vipLevelList = new int[] { 0, VIP_GOLD, VIP_DIAMOND };    //1是小船等级，2是大船等级

        stageConfigList.forEach(config =>
        {
            maxStarNum += config.starMaxNum;
            //剩余数量不够领取接下来的任何奖励
            if (funcData.totalStarNum < maxStarNum)
            {
                return;
            }

            for (int i = 0; i < vipLevelList.Length; i++)
            {
                int flag = vipLevelList[i];
                //未持有vip等级
                if(!hasVip(functionId, flag))
                {
                    continue;    
                }

                //该等阶奖励已领取
                if(funcData.gainVipStageIdMap.computeIfAbsent(flag,_ => new IntSet()).contains(config.stageId))
                {
                    continue;
                }
                count ++;
            }
        });

        return count;
    }

    /**
	 * 是否需要领奖-特殊奖励
	 */
	public int HasReceiveSpecialReward(int functionId)
    {
        BattlePassProData funcData = _d.funcDataMap.get(functionId);
        if (funcData == null)
        {
            return 0;
        }

        int layer = getLayer(functionId);
        GBattlePassProLayerConfig config = GBattlePassProLayerConfig.getG(functionId, layer);
        // A missing layer config or a box size of zero means no loop box exists, so no box can be
        // pending.
        if(config == null || config.buildBoxStarNum <= 0)
        {
            return 0;
        }

        int gainBoxNum = 0;
        int loopRewardNum = GetLoopRewardNum(functionId);
        //当前四叶草总数
        long totalStarNum = GetCurrentTotalStarNum(functionId);
        BattlePassProStageData maxStage = hme.battlePassPro.GetMaxStageData(functionId);
        if (totalStarNum > maxStage.totalStarNum)
        {
            // Earned boxes minus claimed ones. For example, 120 stars on a 60-star track with 25
            // stars per box and 1 box claimed gives 2 - 1 = 1.
            gainBoxNum = (int)(totalStarNum - maxStage.totalStarNum) / config.buildBoxStarNum - loopRewardNum;
        }

        return gainBoxNum;
    }

    public bool HasData(int functionId)
    {
        return _d.funcDataMap.get(functionId) != null;
    }

    /// <summary>
    /// Appends without clearing, so items from several calls add up until a Re* handler or a claim
    /// request clears the buffer.
    /// </summary>
    public void CacheBattlePassProReward(SList<ItemData> reward)
    {
        receiveBattlePassProReward.addAll(reward);
    }

    /// <summary>
    /// Shared buffer of granted items. Claim requests clear it before sending,
    /// CacheBattlePassProReward fills it, and GetReceiveBattlePassProReward reads it before the Re*
    /// handlers clear it again.
    /// </summary>
    public SList<ItemData> receiveBattlePassProReward = new SList<ItemData>();

    private void LogBattlePassProReward(int functionId, int packId, int packType, SList<ItemData> rewards)
    {
        EventTracker.Instance()
            .Add("bp_scene", functionId)
            .Add("bp_pack_id", packId)
            .Add("bp_pack_type", packType)
            .Add("bp_reward_array", ItemLogUtils.GetItemArrayByReward(rewards))
            .LogEventThinkData("newbattlepass_reward");
    }

    private int GetLogBattlePassProSpecialType(int functionId)
    {
        BattlePassProData funcData = _d.funcDataMap.get(functionId);
        if (funcData == null)
        {
            return 0;
        }

        // Mirrors the tiers in getLoopBoxRewardId: 2 for Royal or Diamond, 1 for Gold and 0
        // otherwise.
        if (hasVip(functionId, VIP_ROYAL) || hasVip(functionId, VIP_DIAMOND))
        {
            return 2;
        }
        else if (hasVip(functionId, VIP_GOLD))
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    public bool HasBuyPass(int functionId)
    {
        // Royal's mask 15 includes the Gold and Diamond bits, so whenever Royal is held the second
        // clause is false. The result is true exactly when Royal is not held.
        return !hme.battlePassPro.hasVip(functionId, VIP_ROYAL) ||
            (!hme.battlePassPro.hasVip(functionId, VIP_GOLD) &&
            !hme.battlePassPro.hasVip(functionId, VIP_DIAMOND));
    }

    /// <summary>
    /// Logs one unlock event for each stage threshold and each loop box crossed between the old and
    /// the new star total.
    /// </summary>
    private void LogBattlePassProRewardUnlock(int functionId, long lastStarNum, long totalStarNum, int loopRewardNum)
    {
        int layer = getLayer(functionId);
        SList<GBattlePassProStageRewardConfig> stageConfigList = GBattlePassProStageRewardConfig.getListByLayer(hme.hrole.getNewAbnTestType(), functionId, layer);
        if (stageConfigList == null)
        {
            return;
        }

        long maxStarNum = 0;
        // getArr may be longer than the list, so this loop runs over size(), not its full Length.
        for (int i = 0; i < stageConfigList.size(); i++)
        {
            var stageConfig = stageConfigList.getArr()[i];
            maxStarNum += stageConfig.starMaxNum;
            // A stage is newly unlocked when its cumulative threshold was above the old total but
            // is at or below the new one. With thresholds 10, 30 and 60, a move from 12 to 35
            // stars logs only stage 2.
            if (maxStarNum > lastStarNum && totalStarNum >= maxStarNum)
            {
                LogBattlePassProRewardUnlock(functionId, i + 1);
            }
        }

        int buildBoxStarNum = getBuildBoxStarNum(functionId);
        if (buildBoxStarNum > 0 && getLoopBoxRewardId(functionId) > 0)
        {
            //四叶草数量未到达进度条顶点
            long totalMaxStarNum = 0;
            stageConfigList.forEach(config =>
            {
                totalMaxStarNum += config.starMaxNum;
            });

            if (totalStarNum > totalMaxStarNum)
            {
                int lastGainBoxNum = 0;
                if (lastStarNum > totalMaxStarNum)
                {
                    // Counts the boxes already earned at the old total, so only boxes earned by
                    // this update are logged.
                    lastGainBoxNum = (int)(lastStarNum - totalMaxStarNum) / buildBoxStarNum;
                }

                int totalGainBoxNum = (int)(totalStarNum - totalMaxStarNum) / buildBoxStarNum;
                // Also requires more earned boxes than claimed ones, so boxes already claimed are
                // not logged again as unlocked.
                if (totalGainBoxNum > lastGainBoxNum && totalGainBoxNum > loopRewardNum)
                {
                    for (int i = lastGainBoxNum; i < totalGainBoxNum; i++)
                    {
                        // Box levels continue after the stages. With 30 stages, moving from 1 to 3
                        // earned boxes logs levels 32 and 33.
                        LogBattlePassProRewardUnlock(functionId, stageConfigList.size() + i + 1);
                    }
                }
            }
        }
    }

    private void LogBattlePassProRewardUnlock(int functionId, long level)
    {
        EventTracker.Instance()
            .Add("bp_scene", functionId)
            .Add("bp_level", level)
            .LogEventThinkData("newbattlepass_reward_unlock");
    }
}
