/*
 * Tracks the player's time-limited event groups. Each group's entry in the part data
 * (eventRunning, keyed by groupIndex) holds an event ID, start time, start level, an open flag and
 * the function IDs closed early. Open, close and complete callbacks update these entries and pass
 * each event's functions, listed in GFunEventItemConfig.functionArgs as (function ID, argument)
 * pairs, to the feature part chosen by the function's main ID. Query methods such as getFunData,
 * isEventOpen and getEventEndTime scan the running entries against that config. onSecond expires
 * events every fourth tick. An in-memory queue of function IDs, filled by checkEventAction and
 * checkEventPreAction and sorted by UI priority, is drained by ShowEventAction into scene switch
 * actions; player-save keys record what has already been shown.
 */
using System;
using System.Linq;
using ShineEngine;
using Tripeaks;
using Tripeaks.Utils;
using TriPeaks.Global;
using TriPeaks.UI;
using UnityEngine;

/// <summary>
/// 限时活动组控制
/// 1.当设置的函数开启的时候,首次打开触发设置函数数据 (设置的函数按优先级排序,没触发过的先执行触发,后续打开可以触发(看策划配置((所有函数都关闭时候才能再触发的)/前面通过一次就能触发的))
/// 2.触发之后分开计算, 开启的某些限时功能和倒计时统一计算
/// </summary>
public class FunEventGroupPart:PlayerBasePart
{
    /// <summary>
    /// Key prefix for the end time stored by SetIsFirstOpen; CheckIsFirstOpen reports a first open
    /// again whenever the current end time is later than this stored value.
    /// </summary>
    private string sFunction = "function_";
    /// <summary>
    /// Key prefix for the bool flag that SetPreIsFirstOpen writes and CheckPreIsFirstOpen reads.
    /// </summary>
    private string sPreFunction = "function_pre_";
    /// <summary>
    /// Key prefix for the click time written by SetIsOpen as a string and parsed back by
    /// GetIsOpenInSameDay.
    /// </summary>
    private string clickOpen = "functionClickOpen";
    /// <summary>
    /// Function IDs waiting to be shown in the lobby. Entries are never duplicated, sortCacheEvent
    /// keeps them in GUIConfig priority order, and the queued show actions remove them. It lives
    /// only in this object, not in the part data.
    /// </summary>
    private SList<int> cacheShowEvent = new SList<int>();

    /// <summary>
    /// Typed view of the owning player, set in setMe. The explicit cast throws if the player is not
    /// an HPlayer.
    /// </summary>
    public HPlayer hme;
    /// <summary>
    /// Key prefix for the remaining time recorded when an event's open animation last ran.
    /// checkEventAction queues the event again only if its current remaining time is larger.
    /// </summary>
    private string eventEndTime = "eventEndTime_";
    /// <summary>
    /// Key prefix for the bool that marks a function's pre-open animation as played; once it is
    /// set, checkEventPreAction stops queuing that function.
    /// </summary>
    private string eventPreTag = "eventPreTag_";

    public override void setMe(Player player)
    {
        base.setMe(player);
        hme = (HPlayer)player;
    }
    
    public override void setData(BaseData data)
    {
        base.setData(data);
        // Every query and callback below reads _d, so setData has to run before any of them.
        _d = (FunEventGroupPartData)data;
    }
    
    public FunEventGroupPartData getHPartData()
    {
        // Returns the same data object cast in setData.
        return _d;
    }

    protected override BaseData createPartData()
    {
        // Fresh data for this part; eventRunning, closeFunctionMap and funcCloseTimeMap all live
        // in it.
        return new FunEventGroupPartData();
    }

    /// <summary>
    /// These lifecycle and function open/close hooks do nothing in this part; event opening and
    /// closing go through onOpenFunEventGroupItem and onCloseFunEventGroupItem instead.
    /// </summary>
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

    private FunEventGroupPartData _d;
    /// <summary>
    /// Static, so a single counter is shared by every instance of this part instead of one per
    /// player.
    /// </summary>
    private static int _minuteIndex;
    /// <summary>
    /// The counter goes 1, 2, 3, then on the fourth call exceeds 3 and resets to 0, so the expiry
    /// scan and the close-map cleanup run once every fourth call.
    /// </summary>
    public override void onSecond(int delay)
    {
        base.onSecond(delay);
        // 计算停止的定时器
        _minuteIndex += 1;
        if (_minuteIndex>3)
        {
            _minuteIndex = 0;
            
            // Values can contain null slots, so each one is checked before use.
            var list = _d.eventRunning.getValues();
            for (int i = 0; i < list.Length; i++)
            {
                if (list[i] != null)
                {
                    var config = GFunEventItemConfig.getG(list[i].id);
                    if (config != null && config.lastTIme != -1 && list[i].isOpen)
                    {
                        // An entry is expired when start time plus lastTIme seconds is in the
                        // past; for example lastTIme 3600 and startTime T expire once now passes T
                        // + 3,600,000 ms. When offline, and if the entry's first function is not
                        // already in closeFunctionIDs, the local close flow runs instead of a
                        // server request.
                        if (config.lastTIme * 1000 + list[i].startTime < me.getTimeMillis())
                        {
                            // 如果有网络就刷新数据
                            if (hme.system.isOnline())
                            {
                                // While online, this request is sent on every fourth tick for as
                                // long as the entry still looks open and expired locally.
                                me.send(RefreshFunEventGroupRequest.create());
                            }
                            else if (!list[i].closeFunctionIDs.contains(config.functionArgs[0]))
                            {
                                // 没有网络直接调用关闭的流程
                                onCloseFunEventGroupItem(config.groupIndex,config.id,config.functionArgs[0]);
                            }
                        }
                    }
                }
            }

            // Runs after the expiry scan, on the same every-fourth-tick schedule.
            removeTimeoutCloseFun();
        }
        
    }

    /// <summary>
    /// For each recorded close time (any value other than -1), finds the first item config whose
    /// first function arg is the key and the first building-skin config whose functionID is the
    /// key. If that config's grace window has passed, the key is marked for removal. Removal
    /// happens after forEach finishes because removeCloseEvent writes back into closeFunctionMap.
    /// </summary>
    private void removeTimeoutCloseFun()
    {
        SList<int> removeFunctionId = new SList<int>();

        // A value of -1 means removeCloseEvent has already run for this function, so no timing
        // check is done.
        _d.closeFunctionMap.forEach((k, v) =>
        {
            //没有关闭过活动
            if (v != -1)
            {
                //查看是否是左侧按钮的关闭数据 
                SList<GFunEventItemConfig> list = GFunEventItemConfig.getGDic().getValueList();
                for (int i=0; i < list.Count; i++)
                {
                    var config = list[i];
                    
                    // Only the first matching item config counts, because both branches break. For
                    // example, a close at C with lastTIme 86400 and timeoutTime 3600 is kept until
                    // C + 90,000,000 ms; lastTIme -1 keeps it indefinitely.
                    if (config.functionArgs[0] == k)
                    {
                        //按钮有标记回收时间 
                        //-1代表无限 
                        //其他数据代表需要进行判断 
                        if (config.lastTIme == -1 || v + ((config.lastTIme + config.timeoutTime) * 1000 )> me.getTimeMillis())
                        {
                            break;
                        }

                        removeFunctionId.add(config.functionArgs[0]);
                        break;
                    }
                }

                //查看是否是建筑皮肤的活动关闭数据 
                SList<GBuildingGroupSkinConfig> buildingsList = GBuildingGroupSkinConfig.getGDic().getValueList(); 
                for (int i=0; i < buildingsList.Count; i++)
                {
                    var config = buildingsList[i];

                    // Building-skin configs use secondLastTime plus timeoutTime, in seconds, and
                    // have no -1 case.
                    if (config.functionID == k)
                    {
                        //按钮有标记回收时间 
                        //其他数据代表需要进行判断 
                        if ( v + ((config.secondLastTime + config.timeoutTime) * 1000 )> me.getTimeMillis())
                        {
                            break;
                        }

                        removeFunctionId.add(config.functionID);
                        break;
                    }
                }
            }
        });

        // Removals happen outside the forEach callback so closeFunctionMap is not written while it
        // is being walked.
        for (int i = 0; i < removeFunctionId.Count; i++)
        {
            removeCloseEvent(removeFunctionId[i]);
        }

    }
    /// <summary>
    /// 活动开启
    /// </summary>
    public void onFunEventGroupItemWaitOpen(int groupIndex, int id)
    {
        // Puts an existing group entry into a waiting state for the new event ID, with -1 for time
        // and level and isOpen false. A group with no entry is left untouched; no entry is created
        // here.
        var v1 = _d.eventRunning.get(groupIndex);
        if (v1 != null)
        {
            v1.id = id;
            v1.startTime = -1;
            v1.startLevelLevel = -1;
            v1.isOpen = false;
        }
    }
    
    /// <summary>
    /// 活动开启
    /// </summary>
    public void onOpenFunEventGroupItem(int groupIndex, int id, long startTime, int startLevelLevel, bool isOpen, IntSet closeFunctionIDs)
    {
        // Does nothing for an unknown event ID or a group with no running entry; the entry must
        // already exist.
        var config = GFunEventItemConfig.getG(id);
        if (config == null)
            return;
        var v1 = _d.eventRunning.get(groupIndex);
        if (v1 != null)
        {
            v1.id = id;
            v1.startTime = startTime;
            v1.startLevelLevel = startLevelLevel;
            v1.isOpen = isOpen;
            // 刷新关闭函数
            v1.closeFunctionIDs = closeFunctionIDs;
            // Auto-shown events flag only their first function as newly opened and set the same
            // "funeventgroup_open_" key that SetActivityStatus writes for non-activity entries.
            if (config.needAutoShow)
            {
                PlayerUtil.NewOpenEventFunc.add(config.functionArgs[0]);
                HGameC.playerSave.setBool("funeventgroup_open_" + config.functionArgs[0], true);
            }
            // 如果是开启活动执行所挂载的功能
            for (int i = 0; i < config.functionArgs.Length; i += 2)
            {
                // Even indexes hold function IDs and odd indexes hold their arguments; only the
                // even ones are visited here.
                var functionID = config.functionArgs[i];
                hme.activityReturnEncore.openEventFunction(functionID); //回归天数活动
                hme.activityBattlePass.openEventFunction(functionID); //魔力闯关
                 // checkEventAction queues the function for the lobby if its rules allow it, and
                 // sorting after each function keeps the queue in priority order.
                 checkEventAction(functionID);
                 sortCacheEvent();

                // The branch is chosen by main ID, so variant function IDs that map to the same
                // main ID share one handler.
                var funRevertMainID = GFunctionConfig.getFunRevertMainID(functionID);
                switch (funRevertMainID)
                {
                    case FunctionConst.ACTIVITY_GOLF:
                        hme.golf.openEventFunction(FunctionConst.ACTIVITY_GOLF);
                        // For an unlimited event getEventEndTime returns -1, which makes
                        // SetActivityStatus return without writing anything.
                        var endTime = hme.funEventGroup.getEventEndTime(functionID, -1);
                        SetActivityStatus(functionID, endTime, false);
                        break;
                    //节日活动
                    case FunctionConst.FUN_ID_CHRISTMAS:
                        var endTime1 = hme.funEventGroup.getEventEndTime(functionID, -1);
                        SetActivityStatus(functionID, endTime1, false);
                        break;
                    case 106: 
                        hme.collectExchange.openEventFunction();
                        var endTime2 = hme.funEventGroup.getEventEndTime(functionID, -1);
                        SetActivityStatus(functionID, endTime2, false);
                        break;
                    case FunctionConst.ACTIVITY_PVE_SUBMIT_PROP:
                    {
                        //pve数值活动需要记录当前配置在函数上
                        hme.pveSubmitProp.openEventFunction(functionID);
                    }
                        break;
                    //预售建筑 
                    case FunctionConst.FUN_ID_BUILD_IREM_PRE_SALE:
                    {
                        hme.buildItemPreSale.openEventFunction(functionID);
                    }
                        break;
                    case FunctionConst.ACTIVITY_BOARD_GAME:
                    {
                        hme.boardGame.openEventFunction(functionID);
                    }
                        break;
                    case FunctionConst.ACTIVITY_DOUBLE_RECHARGE:
                    {
                        hme.store.checkDoubleRecharge();
                    }
                        break;
                    // These main IDs have no handler but still reach the dispatch below.
                    case 55:
                    case FunctionConst.ACTIVITY_FUN_ID_BUILDING_GROUP:
                        break;
                }
                // Dispatched for every function in the event, whether or not a case matched.
                me.dispatch(SharedConst.LOCAL_ADD_EVENT_FUNCTION, functionID);
            }
        }
    }

    /// <summary>
    /// 活动关闭
    /// </summary>
    public void onCloseFunEventGroupItem(int groupIndex, int eventID, int functionID)
    {
        // config has no null check, so eventID must exist in the table whenever the group has a
        // running entry.
        var config = GFunEventItemConfig.getG(eventID);
        var v1 = _d.eventRunning.get(groupIndex);
        if (v1 != null)
        {
            // 关闭函数
            v1.closeFunctionIDs.add(functionID);

            // Stamps the close time under the main ID of every function in the event, not only the
            // one being closed. checkOneOpen reads these stamps to block reopening within
            // GGlobal.funEventGroupCheckCoexistenceCD seconds.
            for (int i = 0; i < config.functionArgs.Length; i += 2)
            {
                var funID = GFunctionConfig.getFunRevertMainID(config.functionArgs[i]);
                // 记录关闭时间用作判断开启检查时相同函数3秒只能判断一次
                _d.funcCloseTimeMap.put(funID, me.getTimeMillis());
            }

            // The branch is chosen by the closed function's main ID; the Christmas and unnamed IDs
            // listed below have no handler.
            var mainID = GFunctionConfig.getFunRevertMainID(functionID);
            switch (mainID)
            {
                //建筑皮肤
                case FunctionConst.ACTIVITY_FUN_ID_BUILDING_GROUP:
                {
                    hme.buildingGroupSkin.closeEventFunction(functionID);
                }
                break;
                case FunctionConst.ACTIVITY_GOLF:
                {
                    hme.golf.CloseEventFunction(FunctionConst.ACTIVITY_GOLF);
                }
                break;
                case 106:
                {
                    hme.collectExchange.closeEventFunction(functionID);
                }
                break;
                case FunctionConst.ACTIVITY_PVE_SUBMIT_PROP:
                {
                    //pve数值活动关闭活动需要清除函数
                    hme.pveSubmitProp.closeEventFunction(functionID);
                }
                break;
                case FunctionConst.FUN_ID_BUILD_IREM_PRE_SALE:
                {
                    hme.buildItemPreSale.closeEventFunction(functionID);
                }
                    break;
                case FunctionConst.ACTIVITY_BOARD_GAME:
                {
                    hme.boardGame.closeEventFunction(functionID);
                }
                    break;
                case 55:
                    break;
                case FunctionConst.FUN_ID_CHRISTMAS:
                    break;
            }
            // These steps run for every main ID, whether or not a case matched.
            me.dispatch(SharedConst.LOCAL_RM_EVENT_FUNCTION, functionID);
            hme.operationsActivity1.removeLocalNewTag(functionID);
            hme.activityBattlePass.closeEventFunction(functionID); //魔力闯关活动
        }
    }

    /// <summary>
    /// 活动完成
    /// </summary>
    public void onCompleteFunEventGroup(int groupIndex)
    {
        // Non-repeatable events drop their group entry. Repeatable ones are reset to closed, with
        // start time set to now and start level set to the current level. The new start time
        // becomes the base for triggerCD in checkOneOpen, and the start level is the baseline for
        // LEVEL_LEVEL unlocks. The event ID must exist in the config table.
        var v1 = _d.eventRunning.get(groupIndex);
        if (v1 != null)
        { 
            //不可重复的活动直接移除
            if (!GFunEventItemConfig.getG(v1.id).canRepeat)
            {
                _d.eventRunning.remove(groupIndex);
            }
            else
            {
                //重置数据
                v1.isOpen = false;
                v1.closeFunctionIDs.clear();
                // Later LEVEL_LEVEL unlock checks measure progress from this level.
                v1.startLevelLevel = hme.hrole.getHPartData().levelLevel;
                // The trigger cooldown is counted from the moment of completion.
                v1.startTime = me.getTimeMillis();
            }
        }
    }

    /// <summary> 返回 同一个函数ID下 全部事件开启的 最短的结束时间 
    /// 当args==-1 的时候表示只匹配功能ID </summary>
    public long getEventEndTime(int functionID,int args=-1)
    {
        // Returns 0 when no open, unexpired entry matches, -1 for an unlimited event, and
        // otherwise an absolute time in ms; for example startTime 1,000,000 with lastTIme 60 gives
        // 1,060,000.
        var v1 = getFunData(functionID, args);
        if (v1 == null)
            return 0;

        var config = GFunEventItemConfig.getG(v1.id);
        if (config.lastTIme == -1)
            return -1;
        
        return v1.startTime + config.lastTIme * 1000;
    }
    
    /// <summary>活动剩余时间 
    /// 当args==-1 的时候表示只匹配功能ID </summary>
    public long getEventLastTime(int functionID,int args=-1)
    {
        // getFunData already drops expired entries, so a matched timed event always yields a
        // positive remainder. The results 0 (no match) and -1 (unlimited) are sentinels that
        // callers compare against stored times.
        var v1 = getFunData(functionID, args);
        if (v1 == null)
            return 0;

        var config = GFunEventItemConfig.getG(v1.id);
        if (config.lastTIme == -1)
            return -1;
        
        return v1.startTime + config.lastTIme * 1000 -me.getTimeMillis();
    }

    /// <summary> 判断是否包含该事件 
    /// 当args==-1 的时候表示只匹配功能ID </summary>
    public bool isEventOpen(int functionID,int args=-1,bool checkBundleHotfix = true)
    {
         // With the default checkBundleHotfix, a function whose bundle hotfix is not ready counts
         // as not open.
         var data = getFunData(functionID, args,checkBundleHotfix);
         return data != null;
    }

    public FunEventGroupItemData getFunData(int functionID)
    {
        // Shortcut that matches on the function ID alone and includes the hotfix check.
        return getFunData(functionID,-1,true);
    }
    /// <summary> 判断是否包含该事件 </summary>
    public FunEventGroupItemData getFunData(int functionID,int args,bool checkBundleHotfix = true)
    {
        // Scans every open entry. An entry matches if its config lists the function, the argument
        // matches (or args is -1), the function is not closed early, the time has not run out, and
        // (optionally) the hotfix is ready. The break leaves only the inner loop, so a later
        // matching entry overwrites data and the result is the last match in getValues order.
        FunEventGroupItemData data = null;

        var eventDatas = _d.eventRunning.getValues();
        foreach (var eventData in eventDatas)
        {
            if(eventData == null || !eventData.isOpen)
                continue;
            
            var config = GFunEventItemConfig.getG(eventData.id);
            if(config == null)
                continue;
            
            for (int i = 0; i < config.functionArgs.Length; i += 2)
            {
                if (functionID == config.functionArgs[i])
                {
                    // functionArgs[i + 1] is the argument paired with the function ID at i.
                    if (args != -1 && args != config.functionArgs[i + 1])
                    {
                        continue;
                    }

                    // Functions closed early are skipped even though the event itself is still
                    // open.
                    if (eventData.closeFunctionIDs.contains(functionID))
                    {
                        continue;
                    }

                    //=-1代表无限时间 
                    //有时间限制时间错误 
                    if (config.lastTIme != -1 && eventData.startTime + config.lastTIme * 1000 <= me.getTimeMillis())
                    {
                        continue;
                    }
                    
                    var functionConfig = GFunctionConfig.getG(functionID);
                    // The function config is used without a null check, so every function ID
                    // listed in an event must have a GFunctionConfig entry.
                    if (checkBundleHotfix && !GameC.resourceInfo.checkDelayHotfix(functionConfig.bundleHotfixInfoID,false))
                    {
                        continue;
                    }

                    data = eventData;
                    //----------------- 数据找到 -----------------------
                    break;
                }
            }
        }

        return data;
    }

    /// <summary>获取关闭事件的时间 </summary>
    public long getCloseEventTime(int functionID)
    {
        // Returns -1 both for a function that was never recorded and for one that removeCloseEvent
        // has already reset to -1.
        if (_d.closeFunctionMap.contains(functionID))
        {
            return _d.closeFunctionMap.get(functionID);
        }

        return -1;
    }

    

    /// <summary> 判断活动是不是应该在主界面中显示 </summary>
    public bool isEventShowLobby(int functionID)
    {
        // 如果是运营活动根据数据显示
        var funcTool = HGameC.player.hfunc.getOperationsActivity1Tool(functionID);
        // Operations activities are shown while open. A function related to the new gift-pack
        // template also stays shown after closing, as long as its charge ended, fewer than 3
        // rewards were received, and the daily boundary that getNextDailyTime returns for start
        // plus two days has not passed yet.
        if (funcTool != null)
        {
            var isShow = isEventOpen(functionID, -1);

            //关联函数
            if (isShow)
            {
                return true;
            }

            if (GFunctionConfig.getG(FunctionConst.FUN_ID_GIFT_PACK_NEW_TEMPLATE).relationIDsSet.contains(functionID))
            {
                var data = hme.giftPackNewTemplate.getHPartData();
                GiftPackNewTemplateFunOneData funOneData = data.funOneDataMap[functionID];
                if (funOneData != null && funOneData.endCharge && funOneData.receiveSet.Count < 3)
                {
                    var award3Time = TimeUtils.getNextDailyTime(funOneData.startTime+ TimeUtils.dayTime*2);
                    isShow = award3Time - hme.getTimeMillis() > 0;
                }
            }

            return isShow;
        }
        
        // Outside function 342, a recorded close time keeps the function in the lobby until
        // removeCloseEvent sets it to -1, after which it is hidden without checking anything else.
        if(functionID != 342 && _d.closeFunctionMap.contains(functionID))
        {
            var closeTime = _d.closeFunctionMap.get(functionID);
            //表示还没关闭
            if (closeTime > -1)
            {
                return true;
            }
            return false;
        }

        // Only the first config whose first function is this ID is examined, because every outcome
        // breaks or returns. It returns true as a preview when the pre-unlock args pass, the full
        // unlock is not yet met and the hotfix is ready; every other case falls through to
        // isEventOpen.
        var config = GFunEventItemConfig.getGDic().getValues();
        for (int i = 0; i < config.Length; i++)
        {
            var item = config[i];
            if (item != null && item.functionArgs[0] == functionID)
            {
                {
                    //unlock数据为动态数据
                    if (!CheckPreUnlockArgs(item.id))
                    {
                        break;
                    }

                    if (checkEventUnlock(item.id))
                    {
                        break;
                    }

                    var funcConf = GFunctionConfig.getG(functionID);
                    if (funcConf == null || !GameC.resourceInfo.checkDelayHotfix(funcConf.bundleHotfixInfoID, false))
                    {
                        break;
                    }
                    return true;
                }
            }
        }

        return isEventOpen(functionID, -1);
    }

    public bool CheckPreUnlockArgs(int id)
    {
        var config = GFunEventItemConfig.getG(id);
        // Events with no preUnlockArgs never pass, so they never get a lobby preview.
        if (config?.preUnlockArgs == null || config.preUnlockArgs.Length == 0)
            return false;
        
        foreach (var unlockArg in config.preUnlockArgs)
        {
            // Each pre-unlock arg is checked with base -1, and every one of them must pass.
            if (!hme.hrole.checkUnlock(unlockArg, -1))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Resets an existing close time to -1 and never adds a missing key. The server request and the
    /// removal event are sent in either case.
    /// </summary>
    public void removeCloseEvent(int functionID)
    {
        if (_d.closeFunctionMap.contains(functionID))
        {
            _d.closeFunctionMap.put(functionID,-1);    
        }
        me.send(RemoveCloseFunEventRequest.create(functionID));
        me.dispatch(SharedConst.LOCAL_RM_EVENT_FUNCTION, functionID);
    }

    /// <summary> 功能结束 </summary>
    public void functionOver(int functionID,int args=-1)
    {
        // Marks only the matched entry closed, locally; it sends no dispatch or request and does
        // not change closeFunctionMap.
        var v1 = getFunData(functionID,args);

        if (v1 != null)
        {
            v1.isOpen = false;
        }
    }

    // 记录活动结束时间
    // 如果需要执行特定操作的 在这里进行事件处理
    public void SetActivityStatus(int afId, long endTimeNew,bool isActivity)
    {
        // Activities and event-group functions use separate save-key prefixes so their flags and
        // end times do not collide.
        string key = isActivity ? "activity_open_" : "funeventgroup_open_";
        string key2 = isActivity ? "activity_endtime_" : "funeventgroup_endtime_";
        
        //上次活动结束时间
        var endTimeOld = HGameC.playerSave.getStringLong(key2 + afId);
        var now = DateControl.getTimeMillis();

        //endTimeNew == -1 永久活动(不进行状态刷新)
        if (endTimeNew == -1)
            return;
        
        //本地表没记录， 且， 活动不持续
        if (endTimeOld == 0 && endTimeNew == 0)
            return;
    

        //本地表没记录， 或者， 已经过期了
        if (endTimeOld == 0 || now > endTimeOld)
        {
            // Writes only when there is no record or the stored end has passed. For example,
            // stored 100, now 150 and new 300 writes true and 300; at now 50 nothing changes, so a
            // running event keeps its first recorded end.
            HGameC.playerSave.setBool(key + afId, true);
            HGameC.playerSave.setStringLong(key2 + afId, endTimeNew);
        }
    }

    #region 打开活动下的函数
    /// <summary>
    /// Returns the first ID in funEventGroupIDSet iteration order whose event is open, or -1.
    /// funConf is used without a null check, so the function ID must exist.
    /// </summary>
    public int  getCurFuncOpenFunctionID(int functionID)
    {
        int re = -1;
        var funConf = GFunctionConfig.getG(functionID);
        funConf.funEventGroupIDSet.forEach((v) =>
        {
            if (re == -1 && hme.funEventGroup.isEventOpen(v, -1))
            {
                re = v;
            }
        });
        return re;
    }
    #endregion
    
    #region 判断解锁
    public bool hasEventUnlockType(int id, int type)
    {
        // Each unlockArgs row holds its unlock type in element 0. The config is not null-checked,
        // so id must exist.
        var config = GFunEventItemConfig.getG(id);
        if (config.unlockArgs.Length != 0)
        {
            for (var i = 0; i < config.unlockArgs.Length; i++)
            {
                if (config.unlockArgs[i][0] == type)
                {
                    return true;
                }
            }
        }

        return false;
    }
    
    /// <summary> 检查活动是否能解锁 </summary>
    public bool checkEventUnlock(int id)
    {
        // Returns false when there are no unlock args or when a LEVEL_LEVEL row finds no running
        // group entry; otherwise every row must pass. LEVEL_LEVEL rows are measured from the
        // group's startLevelLevel, and other types use base -1.
        var config = GFunEventItemConfig.getG(id);
        var isUnLock = false;
        
        if (config.unlockArgs.Length != 0)
        {
            isUnLock = true;
            for (var i = 0; i < config.unlockArgs.Length; i++)
            {
                var unlockArg = config.unlockArgs[i];
                var up = -1;
                switch (unlockArg[0])
                {
                    case GameUnlockType.LEVEL_LEVEL:
                        var data = _d.eventRunning.get(config.groupIndex);
                        if (data == null)
                        {
                            return false;
                        }
                        up = data.startLevelLevel;
                        break;
                   
                }

                if (!hme.hrole.checkUnlock(unlockArg, up))
                {
                    isUnLock = false;
                    break;
                }
            }
        }

        return isUnLock;
    }
    #endregion
    #region 设置当前活动打开状态
    public void SetIsOpen(int id, long time=0)
    {
        // The time is stored as a decimal string; GetIsOpenInSameDay parses it back.
        HGameC.playerSave.setString(clickOpen + id , time+"");
    }
    
    public bool CheckIsFirstOpen(int id)
    {
        // Returns false when the event is closed. Otherwise it returns true when nothing is stored
        // or when the stored end is earlier than the current end (stored 1,000 with end 2,000
        // gives true). An unparseable value gives false, and an unlimited event stored as -1 stays
        // false once set.
        var vs = HGameC.playerSave.getString(sFunction + id);
        long v = 0;
        var isFirst = false;
        var endTime = getEventEndTime(id, -1);
        if (isEventOpen(id, -1))
        {
            if (string.IsNullOrEmpty(vs))
            {
                return true;
            }
            if (long.TryParse(vs, out v))
            {
                //v表示已经记录过的结束时间标记，如果新的结束时间比记录的结束时间晚，表示这个活动刷新过
                //1、玩家没记录过结束时间，弹出
                //2、记录的活动结束时间比当前的结束时间早，弹出
                return v < endTime;
            }
        }

        return isFirst;
    }

    public void SetIsFirstOpen(int id)
    {
        //记录活动下次开启的结束时间
        var endTime = getEventEndTime(id, -1);

        // Stores the current end time; a closed event stores 0 and an unlimited one stores -1.
        HGameC.playerSave.setString(sFunction + id, endTime + "");
    }
    
    public bool CheckPreIsFirstOpen(int id)
    {
        // Returns the flag written by SetPreIsFirstOpen, including the one openPreGroupAnim sets.
        return HGameC.playerSave.getBool(sPreFunction + id);
    }
    
    public void SetPreIsFirstOpen(int id, bool isFirst)
    {
        HGameC.playerSave.setBool(sPreFunction + id, isFirst);
    }

    // 判断是否已经点击过
    public bool GetIsOpenInSameDay(int id)
    {
        // Stays 0 when no click was stored or the stored string fails to parse.
        long nowTime = 0;
        if (HGameC.playerSave.hasString(clickOpen + id))
        {
            long.TryParse(HGameC.playerSave.getString(clickOpen + id) , out nowTime);
        }

        // 如果是同一天 就表示已经点击过
        if (TimeUtils.isSameDay(HGameC.player.getTimeMillis(), nowTime))
            return true;
        

        return false;
    }
    
    #endregion

    #region 这里用来判断每个活动当前不满足条件 后续更改条件进行检查

    // function.json 配置了一堆活动下显示的功能 这块直接无视他 只检查设置
    /// <summary>
    /// 主函数的触发条件(同一组事件只会通过一个)
    /// </summary>
    private bool checkOneOpen(int eventID)
    {
        // Decides whether an event may open. A closed entry is blocked by an overlapping open
        // event or by its triggerCD since startTime. Then, unless the entry is already open,
        // recent close stamps of its functions block it. Finally the event opens only if it has
        // unlock args and all of them pass.
        var config = GFunEventItemConfig.getG(eventID);
        if (config == null)
            return false;

        var data = _d.eventRunning.get(config.groupIndex);
        var isOpen = false;
        // 如果有数据的话判断数据
        if (data != null)
        {
            // An entry that is already open skips the coexistence, cooldown and recent-close
            // checks and goes straight to the unlock args.
            isOpen = data.isOpen;
            //是否需要判断时间
            if (!data.isOpen)
            {
                //检测活动是否可以共存
                if (checkCoexistence(data))
                {
                    // Another open entry shares a main ID from the overlap list, so this one
                    // waits.
                    return false;
                }
                
                //检查CD
                if (me.getTimeMillis() < data.startTime + config.triggerCD * 1000)
                {
                    // For example triggerCD 600 with startTime T keeps the event blocked until T +
                    // 600,000 ms.
                    return false;
                }
            }
        }
        
        
        //提前关闭只有分组内活动有效 
        
        //前检查是否存在这些函数的提前关闭(期待开启的函数里不会Close?) id奇数 agr偶数
        if (!isOpen)
        {
            // A stamp written by onCloseFunEventGroupItem blocks opening for
            // funEventGroupCheckCoexistenceCD seconds; a value of 3 blocks it for 3,000 ms after
            // the close.
            for (int i = 0; i < config.functionArgs.Length; i+=2)
            {
                var funRevertMainID = GFunctionConfig.getFunRevertMainID(config.functionArgs[i]);
                //该活动已经有记录
                if (_d.funcCloseTimeMap.contains(funRevertMainID))
                {
                    var time = me.getTimeMillis();
                    var closeTime = _d.funcCloseTimeMap.get(funRevertMainID);
                    var cdTime = GGlobal.funEventGroupCheckCoexistenceCD * 1000;
                    if (closeTime + cdTime > time)
                    {
                        //假如后面的活动不会close 可以判断作用 
                        return false;
                    }
                }
            }
        }
        // Events with no unlock args never pass this check.
        if (config.unlockArgs.Length == 0)
        {
            return false;
        }
        

        var isUnLock =true;
        for (int i = 0; i < config.unlockArgs.Length; i++)
        {
            var unlockArg = config.unlockArgs[i];
            var up = -1;
            switch (unlockArg[0])
            {
                case GameUnlockType.LEVEL_LEVEL:
                    // LEVEL_LEVEL counts from level 1 when the group has no entry yet, and from
                    // the entry's start level otherwise; FLIGHT_PASS_MONTH keeps base -1.
                    up = 1;
                    if (data != null)
                    {
                        up = data.startLevelLevel;
                    }
                    break;
                case GameUnlockType.FLIGHT_PASS_MONTH:
                    break;
            }

            if (!hme.hrole.checkUnlock(unlockArg, up))
            {
                isUnLock = false;
                break;
            }
        }

        return isUnLock;
    }

    private bool checkCoexistence(FunEventGroupItemData data)
    {
        var tarConfig = GFunEventItemConfig.getG(data.id);

        // The lambda cannot assign a local bool, so a DIntData key serves as the flag: -1 means no
        // overlap and 1 means overlap.
        var mark = new DIntData();
        mark.key = -1;
        
        // Compares this entry's main IDs with those of every other open entry; a shared main ID
        // counts only if it is in the case list.
        _d.eventRunning.forEach((k,v) =>
        {
            if (v.isOpen && v != data)
            {
                var otherConfig = GFunEventItemConfig.getG(v.id);
                
                // 检测两个activity内是否有重合的function 如果有重合的进行相应的处理
                for (int i = 0; i < tarConfig.functionArgs.Length; i += 2)
                {
                    var tarFunRevertMainID = GFunctionConfig.getFunRevertMainID(tarConfig.functionArgs[i]);
                    for (int j = 0; j < otherConfig.functionArgs.Length; j += 2)
                    {
                        var checkFunRevertMainID = GFunctionConfig.getFunRevertMainID(otherConfig.functionArgs[j]);
                         if (tarFunRevertMainID == checkFunRevertMainID)
                        {
                            switch (tarFunRevertMainID)
                            {
                                // 这里写下需要进行重合检测的函数ID
                                case 55:
                                case 106:
                                case 221:
                                case 223:
                                case FunctionConst.ACTIVITY_PVE_SUBMIT_PROP:
                                case 232:
                                case FunctionConst.FUN_ID_CHRISTMAS:
                                case FunctionConst.FUN_ID_BUILD_IREM_PRE_SALE:
                                    // This break leaves only the switch, so the loops keep
                                    // running; the flag stays 1 once set.
                                    mark.key = 1;
                                    break;
                            }
                        }
                    }
                }
            }
        });

        return mark.key == 1;
    }

    /// <summary>
    /// 是否配置在这个活动里
    /// </summary>
    private bool isMatchConfig(int eventID, int functionID, int args, bool needCheckCloseFunc)
    {
        // True when the config lists the function (with a matching argument unless args is -1) and
        // the group has no running entry yet. With an entry, it is true when needCheckCloseFunc is
        // false or the function has not been closed early.
        GFunEventItemConfig config = GFunEventItemConfig.getG(eventID);
        if (config != null)
        {
            FunEventGroupItemData data = _d.eventRunning.get(config.groupIndex);

            //找活动中对应的function 检查
            for (int i = 0; i < config.functionArgs.Length; i += 2)
            {
                if (functionID == config.functionArgs[i])
                {
                    if (args == -1 || args == config.functionArgs[i + 1])
                    {
                        //刚打开需要初始化数据首次不判断这个活动
                        if (data == null)
                        {
                            return true;
                        }
                        //需要判断function是否关闭并且当前对应的function未关闭
                        //还有一个逻辑在打开活动的时候会preUnlockArgs判断前置解锁条件
                        if (!needCheckCloseFunc || !data.closeFunctionIDs.contains(functionID))
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 检查活动是否可以解锁
    /// </summary>
    public bool checkEventCanUnlock(int functionID)
    {
        // Collects every config that lists the function, without the close check. Only the first
        // one collected, in forEachValue order, is passed to checkOneOpen; an empty list gives
        // false.
        SList<GFunEventItemConfig> checkList = new SList<GFunEventItemConfig>();
        GFunEventItemConfig.getGDic().forEachValue((v) =>
        {
            if (isMatchConfig(v.id, functionID, -1, false))
            {
                checkList.add(v);
            }
        });

        //出现了以下2种情况之一直接return
        //1、开启该function的活动只有一个
        //2、检查活动是否可以解锁
        if (checkList.length() > 0 && checkOneOpen(checkList.get(0).id)) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 从服务器打开活动的时候调用 根据当前状态设置状态
    /// </summary>
    public void checkEventAction()
    {
        
        // For an open entry, queues its first function that is not closed early, but only while
        // the event has time left. For a closed entry, queues a pre-open for its first function
        // that isLobby-visible. Sorting happens once at the end.
        _d.eventRunning.forEach((k,v) =>
        {
            var config = GFunEventItemConfig.getG(v.id);
            if (config != null)
            {
                //活动已经开始
                if (v.isOpen)
                {
                    //找活动中对应的function 检查
                    for (int i = 0; i < config.functionArgs.Length; i += 2)
                    {
                        if (!v.closeFunctionIDs.contains(config.functionArgs[i]))
                        {
                            // 在数据未到期时，打开首个入口类型评函数，逻辑判断
                            if (config.lastTIme == -1 || v.startTime + config.lastTIme * 1000 > me.getTimeMillis())
                            {
                                checkEventAction(config.functionArgs[i]);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < config.functionArgs.Length; i += 2)
                    {
                        if (hme.funEventGroup.isEventShowLobby(config.functionArgs[i]))
                        {
                            checkEventPreAction(config.functionArgs[i]);
                            break;
                        }
                    }
                }
            }
        });
        
        sortCacheEvent();
    }

    public bool showPreAction = false;
    public int LeftAnimFuncId;
    /// <summary>
    /// 从服务器打开活动的时候调用 根据当前状态设置状态
    /// </summary>
    public void checkEventPreAction()
    {
        // Used to tell whether this pass added anything. showPreAction is only set to true here,
        // never back to false.
        var tempCount = cacheShowEvent.Count;

        _d.eventRunning.forEach((k, v) =>
        {
            var config = GFunEventItemConfig.getG(v.id);
            if (config != null)
            {
                //活动还没开始
                if (!v.isOpen)
                {
                    //找活动中对应的function 检查
                    for (int i = 0; i < config.functionArgs.Length; i += 2)
                    {
                        if (hme.funEventGroup.isEventShowLobby(config.functionArgs[i]))
                        {
                            checkEventPreAction(config.functionArgs[i]);
                            break;
                        }
                    }
                }
            }
        });
        
        sortCacheEvent();

        showPreAction = showPreAction || cacheShowEvent.Count > tempCount;
    }
    
    /// <summary> 检查活动是否应该显示(传入的ID 是functionID) </summary>
    private void checkEventAction(int id)
    {
        // Only runs in the main hall. When nothing is stored, time is 0, so a closed (0) or
        // unlimited (-1) event is never queued here. For example a stored 5,000 with 3,000 ms
        // remaining is skipped, while 10,000 remaining after a refresh is queued.
        if (!hme.hscene.isMainHall())
            return;
        
        var key = eventEndTime + id;
        var nowTime = HGameC.playerSave.getString(key);
        long time = 0;
        if (!StringUtils.isNullOrEmpty(nowTime))
            time = Convert.ToInt64(nowTime);

        if (hme.funEventGroup.getEventLastTime(id,-1) <= time)
            return;

        if (!GFunctionConfig.getG(id).showInLobby)
            return;

        if(!cacheShowEvent.contains(id))
            cacheShowEvent.add(id);
    }
    /// <summary> 检查活动是否应该显示(传入的ID 是functionID) </summary>
    private void checkEventPreAction(int id)
    {
        // Skipped once the pre-open tag is set, so each function's pre-open is queued at most once
        // per save.
        if (!hme.hscene.isMainHall())
            return;

        var key = eventPreTag + id;
        if (HGameC.playerSave.getBool(key))
            return;

        if (!GFunctionConfig.getG(id).showInLobby)
            return;

        if(!cacheShowEvent.contains(id))
            cacheShowEvent.add(id);
    }
    
    public void ShowEventAction()
    {
        //回到主场景时 触发 
        if (!hme.hscene.isMainHall())
            return;

        // Open functions get the full animation and window; others get the pre-open versions. The
        // queue entries are removed inside the queued actions, not in this loop.
        for (int i = 0; i < cacheShowEvent.Count; i++)
        {
            var id = cacheShowEvent[i];
            if(isEventOpen(id,-1))
            {
                openGroupAnim(id);
                openUI(id);
            }
            else
            {
                openPreGroupAnim(id);
                openPreUI(id);
            }
        }
    }

    private void openPreGroupAnim(int id)
    {
        // The action runs once both LeftAnimFuncId and the activity part's LeftAnimActivityId are
        // 0. Setting LeftAnimFuncId here holds back the other queued left-group animations until
        // it is cleared to 0.
        HGameC.player.hscene.addSwitchAction(() =>
        {
            var key = eventPreTag + id;
            HGameC.playerSave.setBool(key, true);
            cacheShowEvent.removeObj(id);
            this.LeftAnimFuncId = id;
            
            hme.funEventGroup.SetPreIsFirstOpen(id,true);
            HGameC.redPoint.refreshOne(RedPointConst.LOBBY_FUNC_ID);
            HGameUI.gameOuter.firstAddToLeftGroup(id, false);
        }, ()=> this.LeftAnimFuncId == 0 && hme.hactivity.LeftAnimActivityId == 0, false);
    }
    
    private void openPreUI(int functionId)
    {
        // Only adventure functions have a pre-open window, which shows after floating windows
        // close.
        if (GFunctionConfig.getFunRevertMainID(functionId) == FunctionConst.ACTIVITY_ADVENTURE)
        {
            HGameC.player.hscene.addSwitchAction(() =>
            {
                if (!hme.hscene.isMainHall())
                    return;

                // Finds the first event config whose first function is this one and opens the
                // pre-unlock window with that event's ID.
                var config = GFunEventItemConfig.getGDic().FirstOrDefault(c =>
                    c.functionArgs[0] == functionId);
                if (config != null)
                {
                    HGameUI.adventurePreUnlock.Open(false, config.id);
                }
            }, () => !WinManager.Instance.HaveFloatWindow(), false);
        }
    }

    private void openGroupAnim(int id)
    {
        // Shares its run condition with openPreGroupAnim, so only one left-group animation runs at
        // a time.
        HGameC.player.hscene.addSwitchAction(() =>
        {
            var key = eventEndTime + id;
            var nowTime = HGameC.playerSave.getString(key);
            long time = 0;
            if (!StringUtils.isNullOrEmpty(nowTime))
                time = Convert.ToInt64(nowTime);


            //更新结束时间
            var endTime1 = hme.funEventGroup.getEventLastTime(id,-1);
            // The remaining time is saved and the ID dequeued before the comparison, so repeated
            // calls for the same state stop here next time.
            HGameC.playerSave.setString(key, endTime1 +"");
            cacheShowEvent.removeObj(id);

            // Nothing is shown unless the remaining time grew since the last animation.
            if (endTime1 <= time)
                return;
            
            // This flag tells the window actions in openUI that the animation played; most of them
            // clear it after opening.
            HGameC.playerSave.setBool(ConstData.EVENT_START_ACTION + id, true);
            LeftAnimFuncId = id;
            HGameUI.gameOuter.firstAddToLeftGroup(id, false);
        }, ()=> LeftAnimFuncId == 0 && hme.hactivity.LeftAnimActivityId == 0, false);
    }

    private void openUI(int functionId)
    {
        // The function is mapped to a UI ID; only HGameUIBase windows take the first branch.
        var ui = HGameC.ui.getUIByID(UIConfig.functionIDToUIIDdic.get(functionId));

        if (ui is HGameUIBase gameUI)
        {
            // Pre-sale uses two actions. The first moves the camera with touch disabled for up to
            // 30000; the second opens the window once the local isMoving is false and the window
            // is not already shown.
            if (GFunctionConfig.getFunRevertMainID(functionId) == FunctionConst.FUN_ID_BUILD_IREM_PRE_SALE)
            {
                bool isMoving = true;
                HGameC.player.hscene.addSwitchAction(() =>
                {
                    if (!hme.hscene.isMainHall())
                    {
                        // Clearing isMoving here also releases the second action when the camera
                        // move is skipped.
                        isMoving = false;
                        return;
                    }
            
                    GUIControl.setTouchEnabled(false, 30000);
                    hme.buildItemPreSale.CameraMoveToRoom(functionId, () =>
                    {
                        isMoving = false;
                        GUIControl.setTouchEnabled(true, 30000);
                    });
                }, () => !isMoving, false);
                // This call takes two condition delegates: the window must not be showing and the
                // camera move must have finished.
                hme.hscene.addSwitchAction(() =>
                {
                    if (!HGameC.playerSave.getBool(ConstData.EVENT_START_ACTION + functionId)) 
                        return;

                    if (!hme.hscene.isMainHall())
                        return;
                
                    HGameUI.buildItemPreSale.Open2(false, functionId, true);
                    HGameC.playerSave.setBool(ConstData.EVENT_START_ACTION + functionId, false);
                }, ()=> !HGameUI.buildItemPreSale.isShow, ()=> !isMoving, false);
                return;
            }
            
            //用于判断 重置问题 兼容云服没有数据授权时不会再给token授权
            if (functionId == FunctionConst.ACTIVITY_DECK_RESET)
            {
                //用于监测强制跳转主界面重置
                if (HGameC.tutorial.IsGuide)
                {
                    // During the tutorial no action is queued. This branch also never clears the
                    // start-action flag after opening the window.
                    return;
                }
                
                HGameC.player.hscene.addSwitchAction(() =>
                {
                    if (!HGameC.playerSave.getBool(ConstData.EVENT_START_ACTION + functionId)) 
                        return;

                    if (!hme.hscene.isMainHall())
                        return;
                    
                    WinManager.Instance.OpenWin(gameUI, false, -1, functionId);
                }, () => !WinManager.Instance.HaveFloatWindow(), false);
                return;
            }
            // Waits until no floating window is open, then opens the window at most once per
            // animation by clearing the flag.
            HGameC.player.hscene.addSwitchAction(() =>
            {
                if (!HGameC.playerSave.getBool(ConstData.EVENT_START_ACTION + functionId)) 
                    return;

                if (!hme.hscene.isMainHall())
                    return;
                
                WinManager.Instance.OpenWin(gameUI, false, -1, functionId);
                HGameC.playerSave.setBool(ConstData.EVENT_START_ACTION + functionId, false);
            }, ()=> !WinManager.Instance.HaveFloatWindow(), false);
        }
        else
        {
            if (GFunctionConfig.getFunRevertMainID(functionId) == FunctionConst.ACTIVITY_ADVENTURE)
            {
                // Windows that are not HGameUIBase only matter for adventure functions, and only
                // if the function has an adventure config.
                GAdventureMainConfig config = GAdventureMainConfig.getG(functionId);
                if (config == null)
                    return;
                
                if (config.startActionId > 0)
                {
                    // When a start action is configured, the game leaves the sub map, hides the
                    // outer UI and runs the task action before entering.
                    hme.hscene.addSwitchAction(() =>
                    {
                        SubMapControl.Instance.ChangeOutSubMap((flag) =>
                        {
                            HGameUI.gameOuter.showUI(false);
                            HGameC.player.dispatch(EventConst.LEAVE_MAIN_HALL, null);
                            BuildingTaskActionController.Instance.Excute(config.startActionId, null, true);
                            GUIControl.setTouchEnabled(true, 30000);
                            BuildingInputSystem.Instance.ForbidInput (false);
                        });
                    }, () =>
                    {
                        // The condition waits until the Main scene state is settled. While no
                        // start task action is active it also restores the outer UI and dispatches
                        // event 518 on each check, and it returns true only then.
                        if (GameStateMachine.Instance.IsChangingState || GameStateMachine.Instance.CurrentState != SceneStateType.Main)
                            return false;

                        if (!BuildingTaskActionController.Instance.isInTaskActionID(config.startActionId))
                        {
                            HGameUI.gameOuter.showUI(true);
                            HGameUI.gameOuter.changeMoveState(2);
                            HGameC.player.dispatch(518, null);
                        }

                        return !BuildingTaskActionController.Instance.isInTaskActionID(config.startActionId);
                    }, false);
                }

                // Queued with an always-true condition. At run time it skips if already in an
                // adventure or if the config is gone, and enters only when the hotfix prompt
                // succeeds.
                hme.hscene.addSwitchAction(() =>
                {
                    // 在冒险中，点击冒险活动入口，不做介入；
                    if (AdventureControl.Instance.IsInAdventure)
                    {
                        return;
                    }

                    // 该函数配置活动未开启，配置为空，无法进入；
                    if (GAdventureMainConfig.getG(functionId) == null)
                    {
                        return;
                    }

                    var funConfig = GFunctionConfig.getG(functionId);
                    if (funConfig != null &&
                        DelayHotfixTool.DelayHotfixPrompt(funConfig.bundleHotfixInfoID))
                    {
                        AdventureControl.Instance.EnterAdventure(functionId);
                    }
                }, () => true, false);
            }
        }
    }
    /// <summary>
    /// 活动在待机时候进行排序
    /// </summary>
    private void sortCacheEvent()
    {
        // Sorts ascending by GUIConfig priority (priorities 5 and 2 put 2 first); an ID whose UI
        // has no GUIConfig is placed after one that has.
        cacheShowEvent.sort((A, B) =>
        {
            var _aui = UIConfig.functionIDToUIIDdic.get(A);
            var _bui = UIConfig.functionIDToUIIDdic.get(B);
            var _a = GUIConfig.getG(_aui);
            var _b = GUIConfig.getG(_bui);
            if (_a != null && _b != null)
                return _a.priority - _b.priority;

            if (_b == null)
                return -1;

            return 1;
        });
    }

    /// <summary> 检查在缓存中是否存在  index </summary>
    public bool isCacheEvent(int id)
    {
        // True while a function is still waiting in the show queue.
        return cacheShowEvent.contains(id);
    }

    public bool hasCacheEvent()
    {
        // True while any function is waiting to be shown.
        return cacheShowEvent.Count > 0;
    }

   
    #endregion


}
