/*
 * Runs the client side of a boss-fighting activity and of a drill variant, keeping one
 * BeatBossData per function id in BeatBossPartData.bossDOMap. An activity opening, a level
 * settling or a function opening creates that entry. StartHit then trims the requested shot count
 * to what the current boss needs, and BeatBoss spends energy, adds damage, grants a reward for
 * each health layer crossed, and advances bossIndex when the boss dies. getBossId picks the
 * current boss from the GGlobal.bossId schedule. Each row of that schedule is a boss id and an
 * unlock hour counted from the activity's start. A kill sets logFirstKillIndex, and the next
 * OnBossKillRefresh reads it to log the first-kill event.
 */
using System;
using Game;
using PeltaLor.Analysis;
using PeltaLor.utils;
using ShineEngine;
using static hotfix.BeatBossUtil;

/// <summary>
/// 打boss活动
/// </summary>
public class BeatBossPart:PlayerBasePart
{
    /// <summary>货币刷新事件</summary>
    private const int EventRefreshCurrency = 7;
    /// <summary>刷新主题事件</summary>
    private const int EventRefreshTheme = 631;
    /// <summary>攻击boss结果事件</summary>
    private const int EventBossExplodeResult = 618;
    /// <summary>击杀boss信息刷新事件</summary>
    private const int EventBeatBossPartResult = 619;
    /// <summary>主题活动id</summary>
    private const int TotemColorEventId = 455;
    private const int TestColorEventId = 456;
    private const int PropColorEventId = 457;
    /// <summary>打boss活动id</summary>
    private const int BeatBossEventId = 448;
    /// <summary>打boss功能id</summary>
    private const int BeatBossFunctionId = 549;
    /// <summary>演练功能id</summary>
    private const int DrillFunctionId = 558;
    /// <summary>默认bossId</summary>
    private const int DefaultBossId = 1;
    /// <summary>当前bossId存档键</summary>
    private const int BeatBossIndexKey = 448002;
    /// <summary>能量货币类型</summary>
    private const int EnergyItemType = 33;
    /// <summary>打boss奖励/消耗原因</summary>
    private const int BeatBossReason = 266;
    /// <summary>打boss红点类型</summary>
    private const int BeatBossRedPoint = 71;
    /// <summary>打boss的fb打点类型</summary>
    private const int FbBeatBossPoint = 30;
    /// <summary>默认层级奖励id</summary>
    private const int DefaultLayerRewardId = 231005;

    /// <summary></summary>
    public HPlayer hme;
    /// <summary>
    /// Per-function boss progress, set by setData. Every lookup in this class dereferences it, so
    /// setData must run before any of them.
    /// </summary>
    private BeatBossPartData _d;
    public bool IsEnterFromGame = false;
    /// <summary>
    /// Schedule index of the boss killed by the last lethal hit, or -1. BeatBoss sets it, and
    /// OnBossKillRefresh logs it and resets it to -1.
    /// </summary>
    int logFirstKillIndex = -1;

    /// <summary>
    /// Created lazily by GetBeatBossBeforeData and then reused, so callers share one instance.
    /// </summary>
    private BeatBossBeforeData _beatBossBeforeData;
    /// <summary>活动状态</summary>
    public BeatBossStatus BeatBossStatus;

    /// <summary></summary>
    public override void setMe(Player player)
    {
        base.setMe(player);
        hme = (HPlayer)player;
    }

    /// <summary></summary>
    public override void setData(BaseData data)
    {
        base.setData(data);
        _d = (BeatBossPartData)data;
    }

    public BeatBossPartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new BeatBossPartData();
    }

    public override void init()
    {
        BeatBossStatus = BeatBossStatus.None;
    }

    public override void dispose()
    {

    }
    public override void afterReadData()
    {
    }
    public override void construct()
    {
        // Energy currency changes re-evaluate the activity red point through OnRefreshCurrency.
        me.addListener(EventRefreshCurrency, OnRefreshCurrency);
    }

    protected override void beforeMakeData()
    {
    }
    public override void onFunctionOpen(int id)
    {
        tryOpenEventFunction(id);
    }

    public override void onFunctionClose(int id)
    {
    }
    public override void onActivityOpen(int id, bool atTime)
    {
        // The three theme activity ids only trigger a theme refresh event carrying the activity
        // id.
        if (id == TotemColorEventId || id == TestColorEventId || id == PropColorEventId)
        {
            hme.dispatch(EventRefreshTheme, id);
        }

        if (id == BeatBossEventId)
        {
            // Opening the boss activity clears the saved boss id and rebuilds the main function's
            // data. Because openFunc replaces an existing entry, the tryOpenEventFunction call
            // below then finds the entry and does nothing for it.
            HGameC.player.system.saveKeepInt(BeatBossIndexKey, 0);
            //开启打boss活动时，重置打boss数据
            openFunc(BeatBossFunctionId);
        }

        // Any opened activity also tries to open its configured function, which creates data only
        // if that function is open and has no entry yet.
        GActivityConfig actConfig = GActivityConfig.getG(id);
        int fid = actConfig.functionID;
        tryOpenEventFunction(fid);
    }

    /// <summary>开始攻击boss</summary>
    public void StartHit(Action<bool> result,int funcId, int fireNum, bool critical, int bossId)
    {
        // Runs before BeatBoss so that both the hit and the offline record use the trimmed shot
        // count.
        fireNum = CheckRealFireNum(funcId, fireNum, critical, bossId);
        var success = BeatBoss(funcId, fireNum, critical, bossId);
        if(result!=null)
        {
            result(success);
        }
        // Only successful hits are queued as offline work, with the same four values that were
        // applied locally.
        if(success)
        {
            var data = new BeatBossCWData();
            data.funcId = funcId;
            data.fireNum = fireNum;
            data.critical = critical;
            data.bossId = bossId;
            GameC.offline.addOfflineWork(data);
        }
    }

    private int CheckRealFireNum(int funcId, int fireNum, bool critical, int bossId)
    {
        // When the event is closed or has no data, the count is returned unchanged and BeatBoss
        // rejects the hit itself.
        if(!isEventOpen(funcId))
        {
            hme.warnLog("打boss活动,活动已关闭");
            return fireNum;
        }
        BeatBossData data;
        data  = _d.bossDOMap.get(funcId);
        if (data == null)
        {
            hme.warnLog("打boss活动,数据不存在", funcId, fireNum, critical, bossId);
            return fireNum;
        }

        // A single shot cannot be reduced, so the damage scan is skipped.
        if( fireNum == 1 )
        {
            return fireNum;
        }

        int totalHP = TotalBossVolume(bossId);
        int totalDamages = data.totalDamages.get(bossId);
        int curlv = BossBloodLv(funcId, bossId);
        GBeatBossConfig config = GBeatBossConfig.getG(bossId, curlv);
        GBeatBossMainConfig maincfg = GBeatBossMainConfig.getG(bossId);

        float critorRate = critical? maincfg.criticalRate : 1;
        int targetFireNum = 1;
        // Finds the smallest shot count whose damage reaches the remaining health. Example:
        // bloodCost 10, no critical, totalHP 100, totalDamages 75 and fireNum 5 give 85, 95, then
        // 105 at three shots, so 3 is returned.
        for(; targetFireNum <= fireNum; targetFireNum++)
        {
            int damage = (int) (config.bloodCost*critorRate*targetFireNum);
            if( damage + totalDamages >= totalHP)
            {
                break;
            }
        }
        // If no count up to fireNum is lethal, the loop exits at fireNum + 1, and this clamps it
        // back to the request.
        if( targetFireNum > fireNum )
        {
            targetFireNum = fireNum;
        }

        if( targetFireNum != fireNum )
        {
            Ctrl.localLog($"bossId {bossId},{fireNum}连发，实际{targetFireNum}连发即可打死。");
        }

        return targetFireNum;
    }

    /// <summary>
    /// Returns false without spending anything when the event is closed, the data is missing, the
    /// boss is already dead or energy is short. Otherwise it applies the hit and dispatches a
    /// BeatBossHitResult.
    /// </summary>
    public bool BeatBoss(int funcId, int fireNum, bool critical, int bossId)
    {
        if(!isEventOpen(funcId))
        {
            hme.warnLog("打boss活动,活动已关闭");
            return false;
        }
        BeatBossData data;
        data  = _d.bossDOMap.get(funcId);
        if (data == null)
        {
            hme.warnLog("打boss活动,数据不存在", funcId, fireNum, critical, bossId);
            return false;
        }
        int totalHP = TotalBossVolume(bossId);
        int totalDamages = data.totalDamages.get(bossId);
        // Hitting a dead boss is rejected so that damage and rewards are not granted twice.
        if (totalDamages >= totalHP)
        {
            hme.warnLog("打boss活动,boss已经被打死了", funcId, fireNum, critical, bossId);
            return false;
        }
        //消耗
        int curlv = BossBloodLv(funcId, bossId);
        GBeatBossConfig config = GBeatBossConfig.getG(bossId, curlv);
        // The cost is widened to long before multiplying by fireNum so that large shot counts do
        // not overflow int.
        if (!hme.hrole.hasCurrency(EnergyItemType, config.energyCost * (long)fireNum))
        {
            hme.warnLog("打boss活动,能量不足");
            return false;
        }
        GBeatBossMainConfig maincfg = GBeatBossMainConfig.getG(bossId);
        float critorRate = critical? maincfg.criticalRate : 1;
        // The critical rate scales the per-shot bloodCost. The product is truncated to int after
        // multiplying by fireNum.
        int damage = (int)( config.bloodCost * critorRate * fireNum );
        int newDamages =  damage + totalDamages;
        // The damage is stored before the layer is recomputed, because BossBloodLv reads
        // totalDamages to work out newCurlv.
        data.totalDamages.put(bossId, newDamages);
        int newCurlv = BossBloodLv(funcId, bossId);
        
        hme.hrole.costCurrency(EnergyItemType, config.energyCost * (long)fireNum, BeatBossReason);
        BeatBossHitResult result = new BeatBossHitResult();
        result.BossId = bossId;
        result.State = BeatBossResultState.Hit;
        result.FireNum = fireNum;
        result.Critical = critical;
        // Each layer crossed in this hit pays its own reward, from curlv up to but not including
        // newCurlv. For example, going from layer 2 to layer 4 pays the rewards of layers 2 and 3.
        if (newCurlv > curlv)
        {
            result.Rewards = new SList<int>();
            for (int curr = curlv; curr < newCurlv; curr++)
            {
                GBeatBossConfig cfg = GBeatBossConfig.getG(bossId, curr);
                if (cfg != null)
                {
                    if (cfg.rewardId > 0)
                    {
                        hme.hbag.addReward(cfg.rewardId, BeatBossReason);
                        result.Rewards.add(cfg.rewardId);
                    }
                    Ctrl.log("打boss活动,打掉了一层血", curlv, cfg.bloodLv, cfg.rewardId);
                    LogBeatBossHpReward(cfg.bloodLv,cfg.rewardId);
                }
            }
            result.State = BeatBossResultState.DropLayer;
        }

        // The last layer never becomes newCurlv - 1 in the loop above, so a lethal hit pays its
        // reward here.
        int lastBloodLv = BossLastBloodLv(bossId);
        if(newCurlv == lastBloodLv && newDamages >= totalHP)
        {
            var lastCfg = GBeatBossConfig.getG(bossId, lastBloodLv);
            if (lastCfg != null)
            {
                if (lastCfg.rewardId > 0)
                {
                    hme.hbag.addReward(lastCfg.rewardId, BeatBossReason);
                }
                Ctrl.log("打boss活动,打掉了一层血,血量等级", lastBloodLv, "奖励id", lastCfg.rewardId, "功能id", funcId);
            }
        }

        // 保存，退出游戏时记下当前的bossId
        HGameC.player.system.saveKeepInt(BeatBossIndexKey, bossId);
        // A kill also pays the level-based layer reward, advances bossIndex to the next schedule
        // entry and clears the saved boss id.
        if (newDamages >= totalHP) //boss被打死了
        {
            int reward = GetLayerReward(maincfg);
            hme.hbag.addReward(reward,BeatBossReason);

            // bossIndex counts bosses killed. allComplete and getBossId compare it with the length
            // of GGlobal.bossId.
            data.bossIndex += 1;
            HGameC.player.system.saveKeepInt(BeatBossIndexKey, 0);
            //判断一下全部打死的状态,如果全部打死了，就提示
            if (allComplete(funcId))
            {
                result.State = BeatBossResultState.Complete;
                hme.warnLog("打boss活动,boss已经被打死了");
                LogBeatBossFinalReward(reward);
            }
            else
            {
                result.State = BeatBossResultState.ChangeOne;
                // After the increment, bossIndex - 1 is the boss just killed and bossIndex is the
                // next entry. The else branch only runs while bossIndex is still inside the
                // schedule.
                int[] curBoss = GGlobal.bossId[(data.bossIndex - 1)];
                int[] nextBoss = GGlobal.bossId[data.bossIndex];
                hme.warnLog("打boss活动, 当前boss被打死了, 切换下一个boss， curBoss,nextBoss", curBoss[0], nextBoss[0]);
            }
            // Recorded here and logged once the server's kill info arrives in OnBossKillRefresh.
            logFirstKillIndex = data.bossIndex - 1;
        }
        LogBeatBossHit(damage,fireNum);
        Ctrl.log($"打boss活动,攻击了一次,bossId{bossId},伤害:{damage},总伤害:{newDamages},总血量:{totalHP},血量等级:{newCurlv},funcId:{funcId},fireNum:{fireNum},critical:{critical}");
        me.dispatch(EventBossExplodeResult, result);
        return true;
    }

    /// <summary>bossId 总血量等级</summary>
    private int BossLastBloodLv(int bossId)
    {
        // Returns the bloodLv of the last config with this boss id, in the order of the config
        // value list.
        ShineEngine.SList<GBeatBossConfig> comfigs = GBeatBossConfig.getGDic().getValueList();
        ShineEngine.SList<GBeatBossConfig> cfglist = new ShineEngine.SList<GBeatBossConfig>();
        foreach (var config in comfigs)
        {
            if (config.id == bossId)
            {
                cfglist.add(config);
            }
        }

        var lastCfg = cfglist.getLast();
        return lastCfg.bloodLv;
    }

    /// <summary>
    /// Returns 0 when the event is closed. Damage that exactly fills a layer moves to the next
    /// layer: with volumes 100 and 200 for layers 1 and 2, damage 100 leaves 0, which is not
    /// negative, so layer 2 is returned.
    /// </summary>
    public int BossBloodLv(int funcId, int bossId = 0)
    {
        if (!isEventOpen(funcId))
        {
            return 0;
        }

        var configs = GBeatBossConfig.GetConfigsById(bossId);
        var data= _d.bossDOMap.get(funcId);
        if ( data == null )
        {
            tryOpenEventFunction(funcId);
        }

        // Reads the map again because tryOpenEventFunction above may have just created the entry.
        int damage = _d.bossDOMap.get(funcId).totalDamages.get(bossId);
        int totalHP = TotalBossVolume(bossId);
        if( damage >= totalHP )
        {
            //已打死，返回最后一层血量等级
            var lastCfg = configs.getLast();
            return lastCfg.bloodLv;
        }

        // Subtracts layer volumes in config order. The first layer that takes the remaining damage
        // below zero is the current layer. For example, damage 150 against 100 and 200 gives -150
        // at layer 2.
        int bloodlv = 0;
        foreach (var config in configs)
        {
            damage -= config.bloodVolume;
            if (damage < 0)
            {
                bloodlv = config.bloodLv;
                return bloodlv;
            }
        }
        return bloodlv + 1;
    }

    /// <summary>总血量</summary>
    private int TotalBossVolume(int bossId)
    {
        // Total health is the sum of bloodVolume over every config row with this boss id.
        var configs = GBeatBossConfig.getGDic();
        int sum = 0;
        foreach (var config in configs)
        {
            if (config != null && bossId == config.id)
            {
                sum += config.bloodVolume;
            }
        }
        return sum;
    }

    /// <summary>当前boss的剩余血量</summary>
    public int GetCurBossVolume(int funcId,int bossId)
    {
        int totalHP = TotalBossVolume(bossId);
        var data = _d.bossDOMap.get(funcId);
        if ( data == null )
        {
            tryOpenEventFunction(funcId);
            data = _d.bossDOMap.get(funcId);
        }

        // Damage can exceed total health, because a lethal hit is not capped, so the remainder is
        // clamped to 0.
        int remain = totalHP - data.totalDamages.get(bossId);
        return remain >= 0 ? remain : 0;
    }

    /// <summary>获取打boss按钮按下前数据</summary>
    public BeatBossBeforeData GetBeatBossBeforeData()
    {
        if (_beatBossBeforeData == null)
        {
            _beatBossBeforeData = new BeatBossBeforeData();
        }
        return _beatBossBeforeData;
    }
    /// <summary>
    /// 获取当前boss的id
    /// </summary>
    /// <param name="funcId"></param>
    /// <returns></returns>
    public int getBossId(int funcId)
    {
        if (!isEventOpen(funcId))
        {
            return DefaultBossId;
        }

        // Default for a closed event and for missing data. It is also used when the first schedule
        // entry has not unlocked yet.
        int bossId = DefaultBossId;
        if (funcId == BeatBossFunctionId)
        {
            GActivityConfig actConfig = GActivityConfig.getG(BeatBossEventId);

            // Milliseconds since the activity's previous start time. Schedule hours are converted
            // with TimeUtils.hourTime and compared against this value.
            long curStampMillis = DateControl.getTimeMillis() - actConfig.startTimeT.getPrevTime();
            BeatBossData data = _d.bossDOMap.get(funcId);
            if (data == null)
            {
                hme.warnLog("打boss活动,找不到数据", funcId, bossId);
                return bossId;
            }

            // Once every boss is killed, the last boss in the schedule stays current.
            if( data.bossIndex >= GGlobal.bossId.Length )
            {
                return GGlobal.bossId[data.bossIndex-1][0];
            }

            int[] bossConfig = GGlobal.bossId[data.bossIndex];
            long timestamp = bossConfig[1] * TimeUtils.hourTime;
            // The next boss is current only after its unlock hour passes. Otherwise the previously
            // killed boss stays shown. Example: schedule [[1,0],[2,24]], bossIndex 1 and 10 hours
            // elapsed keep boss 1.
            if (curStampMillis > timestamp)
            {
                bossId = bossConfig[0];
            }
            else  //时间没超出，判断一下bossIndex是否是0。 bossIndex是0，说明是配置错了，第一个应该立刻开始
            {
                if (data.bossIndex == 0)
                {
                    hme.warnLog("打boss活动,配置错误,第一个boss应该默认开启", funcId, bossId);
                }
                else
                {
                    bossId = GGlobal.bossId[data.bossIndex - 1][0];
                }
            }
            return bossId;
        }
        else
        {
            FunEventGroupItemData item;
            // Other functions take the boss id from their event-group item argument, or 1 when
            // there is no item.
            item = hme.funEventGroup.getFunData(funcId);
            if(item==null)
            {
                return 1;
            }
            bossId = GFunEventItemConfig.getFunctionArg(item.id, funcId);
            return bossId;
        }
    }
    public bool isEventOpen(int funcId)
    {
        bool isOpen;
        // The main function follows the boss activity. Every other function id is judged by
        // whether the drill function is open.
        if (funcId == BeatBossFunctionId)
        {
            isOpen = hme.hactivity.checkCanJoinActivityForG(BeatBossEventId);
        }
        else
        {
            isOpen = hme.funEventGroup.isEventOpen(DrillFunctionId);
        }
        return isOpen;
    }
    // 在关卡结算调用一下，判断打boss活动是否开启，没开启就开启，关卡结算后会很大程度上修改主货币
    public void OnLevelResult()
    {
        tryOpenEventFunction(BeatBossFunctionId);
        tryOpenEventFunction(DrillFunctionId);
    }
    /// <summary>尝试玩法</summary>
    public void tryOpenEventFunction(int funcId)
    {
        if (!isEventOpen(funcId))
        {
            return;
        }
        // An existing entry is kept, so repeated calls from level results or function opens do not
        // reset progress.
        if (_d.bossDOMap.contains(funcId))
        {
            return;
        }
        openFunc(funcId);
    }

    private void openFunc(int funcId)
    {
        hme.warnLog("打boss活动 开启", funcId);
        // If this function already has an entry, every function's entry is cleared, not just this
        // one, before fresh data with an empty damage map is stored.
        if (_d.bossDOMap.contains(funcId))
        {
            _d.bossDOMap.clear();
        }
        BeatBossData data = new BeatBossData();
        data.totalDamages = new IntIntMap();
        _d.bossDOMap.put(funcId, data);
    }

    public long CheckBossShowTime(int bossId)
    {
        // Finds the schedule row for this boss. An unknown boss returns -1.
        int index = -1;
        for( int i=0;i<GGlobal.bossId.Length;i ++ )
        {
            int[] bossConfig = GGlobal.bossId[i];
            if(bossConfig[0] == bossId)
            {
                index = i;
                break;
            }
        }
        if(index == -1)
        {
            return -1L;
        }

        GActivityConfig actConfig = GActivityConfig.getG(BeatBossEventId);
        long curStampMillis = DateControl.getTimeMillis() - actConfig.startTimeT.getPrevTime();
        // Milliseconds until the boss unlocks. The value is negative once its hour has passed.
        return GGlobal.bossId[index][1] * TimeUtils.hourTime - curStampMillis;
    }

    /// <summary>当前boss结束后还有多久打开下一个</summary>
    public long CheckNextBossShowTime(int funcId)
    {
        if (funcId == BeatBossFunctionId)
        {
            BeatBossData data = _d.bossDOMap.get(funcId);
            if (data == null)
            {
                hme.warnLog("打boss活动,找不到数据", funcId);
                return 0;
            }
            // With all bosses killed there is no next boss, so 0 is returned.
            if( data.bossIndex >= GGlobal.bossId.Length )
            {
                return 0L;
            }

            int [] bossConfig = GGlobal.bossId[data.bossIndex];
            GActivityConfig actConfig = GActivityConfig.getG(BeatBossEventId);
            long curStampMillis = DateControl.getTimeMillis() - actConfig.startTimeT.getPrevTime();
            // Milliseconds until the next entry unlocks. The value is negative if that hour has
            // passed while the current boss is still alive.
            long timestamp = bossConfig[1] * TimeUtils.hourTime - curStampMillis;
            return timestamp;
        }
        return 0;
    }

    /// <summary>今天打到第几个boss了</summary>
    public GBeatBossConfig GetCurBeatBossConfig(int funcId)
    {
        if (!isEventOpen(funcId))
        {
            return null;
        }
        // The config row for the current boss at its current health layer. That row supplies the
        // per-shot energy cost that HasRedPoint checks.
        int bossId = getBossId(funcId);
        int bossLv = BossBloodLv(funcId,bossId); 
        GBeatBossConfig cfg = GBeatBossConfig.getG(bossId, bossLv); // 根据bossId 和 bossLv 获取BOSS配置
        return cfg;
    }

    private void LogBeatBossHit(int cost,int bet)
    {
        EventTracker.Instance().Add("energy_cost", cost)
            .Add("multiple_time", bet)
            .LogEvent("beat_boss_hit");
    }

    public void LogBeatBossHpReward(int bloodLv,int rewardId)
    {
        EventTracker.Instance().Add("blood_lv",bloodLv)
            .Add("reward_id",rewardId).LogEvent("beat_boss_hp_reward");
        
        FbEventLog.Instance.Log_fb_event(FbBeatBossPoint,"","");
    }

    public void LogBeatBossFinalReward(int rewardId)
    {
        EventTracker.Instance().Add("reward_id", rewardId).LogEvent("beat_boss_final_reward");
    }

    public void LogBeatBossGiftpackOpen(int type,int funcId)
    {
        EventTracker.Instance().Add("open_type", type)
            .Add("function_id", funcId)
            .LogEvent("beat_boss_giftpack_open");
    }

    public void LogBeatBossKill(int index)
    {
        // Seconds between the kill and that boss's scheduled unlock hour.
        GActivityConfig actConfig = GActivityConfig.getG(BeatBossEventId);
        long curStampMillis = DateControl.getTimeMillis()-actConfig.startTimeT.getPrevTime();
        int[] bossCfg = GGlobal.bossId[index];
        long shouldTime = bossCfg[1] * TimeUtils.hourTime;
        long result = curStampMillis - shouldTime;
        result /= 1000;
        bool ifFirstKill = false;
        // A first kill is flagged only when the server's recorded killer of this boss is the
        // current player.
        RoleSocialData socialData = hme.beatBoss.GetBossKillRoleByBossId(bossCfg[0]);
        if (socialData != null
            && socialData.showData.playerID == HGameC.player.hrole.playerID)
        {
            ifFirstKill = true;
        }
        EventTracker.Instance().Add("bossIndex", index + 1).Add("time", result).Add("if_first_kill",ifFirstKill)
            .LogEvent("beat_boss_first_kill");
    }

    /// <summary>获取层级奖励</summary>
    public int GetLayerReward (GBeatBossMainConfig config)
    {
        // config.reward maps ascending level ceilings to reward ids. The first ceiling with
        // previous < level <= ceiling wins. For example, level 1500 with ceilings 1000 and 2000
        // matches 2000. A level of 0 or below matches nothing and gets the default.
        var level = HGameC.player.hrole.getHPartData().levelLevel;
        int levelBefore = 0;
        // 包含无限大   0  1001  2001  3001 ... 999001  1000000
        foreach (var it in config.reward)
        {
            if(level > levelBefore && level <= it.key)
            {
                return it.value;
            }
            levelBefore = it.key;
        }
        return DefaultLayerRewardId;
    }
    /// <summary>播放攻击boss成功的动画</summary>
    public void PlayBossEnd()
    {
        // Uses the main function's current boss. This is the boss killed only when the schedule
        // has not yet advanced past it.
        var cfg = GBeatBossMainConfig.getG(getBossId(BeatBossFunctionId));
        HGameUI.gameOuter.PlayAdventureAction(cfg.successActionId, ()=>{});
    }

    /// <summary>能量体，刷新红点</summary>
    private void OnRefreshCurrency(object obj)
    {
        // The event argument is the currency type as a boxed int.
        int type = (int)obj;
        if (type.Equals(EnergyItemType))
        {
            GameC.redPoint.refreshOne(BeatBossRedPoint);
        }
    }

    /// <summary>
    /// 是否有红点
    /// </summary>
    /// <returns></returns>
    public bool HasRedPoint()
    {
        // The red point shows when the energy held covers one shot at the current layer. It never
        // shows while the event is closed.
        long curCost = me.role.getCurrency(EnergyItemType);
        GBeatBossConfig cfg = this.GetCurBeatBossConfig(BeatBossFunctionId);
        if(cfg == null)
        {
            return false;
        }
        return curCost >= cfg.energyCost;
    }

    public bool allComplete(int functionId)
    {
        BeatBossData data = _d.bossDOMap.get(functionId);
        if (data == null)
        {
            return false;
        }
        // Complete once bossIndex has advanced past every schedule row. A missing entry counts as
        // not complete.
        return data.bossIndex >= GGlobal.bossId.Length;
    }

    /// <summary>请求刷新击杀boss信息</summary>
    public void RefreshBossKill()
    {
        RefreshBossKillInfoRequest.create().send();
    }

    /// <summary>刷新击杀boss信息</summary>
    public void OnBossKillRefresh(IntObjectMap<RoleSocialData> map)
    {
        // Replaces the whole kill map with the server's map, keyed by boss id.
        _d.bossKill = map;
        // A kill recorded by BeatBoss is logged here, after the killer info has arrived, and is
        // logged only once.
        if( logFirstKillIndex != -1 )
        {
            LogBeatBossKill(logFirstKillIndex);
            logFirstKillIndex = -1;
        }
        me.dispatch(EventBeatBossPartResult, null);
    }

    /// <summary>获取击杀boss的玩家信息</summary>
    public RoleSocialData GetBossKillRoleByBossId(int bossId)
    {
        // Returns null until kill info has arrived or when nobody has killed this boss.
        if(_d.bossKill == null)
        {
            return null;
        }
        if(!_d.bossKill.contains(bossId))
        {
            return null;
        }
        return _d.bossKill.get(bossId);
    }
}
