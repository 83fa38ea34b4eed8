/*
 * Tracks the client side of a per-functionId competition in which the player's own score races a
 * list of scripted robot members toward a group config's maxScore. The join, next-turn and reward
 * response handlers fill or replace the EmigratedCompetitionData kept in _d.functionDataMap. Level
 * results and star-score refreshes add to curScore, and UpdateRobotScore then recomputes robot
 * scores from elapsed time, sorts the member list and syncs a per-track snapshot kept in
 * _viewCacheDatas and mirrored as JSON in playerSave. Rank, reward eligibility, red points and
 * analytics events all come from that sorted list and the group config for data.curLv. Sorting
 * reads _tempRankSortConfig, which each of the three sorting paths assigns just before calling
 * sort.
 */
using ShineEngine;
using src.hotfixDriver;
using System;
using System.Collections.Generic;
using System.Text;
using Hotfix.Script.Client_Mobile.Hotfix.Logic.Part.HumanRace;
using hotfix;
using src.hotfix;
using src.hotfix.logUtils;
using Tripeaks.Utils;
using UnityEngine;

/// <summary>
/// 闯关竞赛--玩家
/// </summary>
public class EmigratedCompetitionPart : PlayerBasePart
{
    /// <summary>
    /// The same player object the base part receives, cast to HPlayer in setMe so the role,
    /// activity and advertise subsystems can be reached.
    /// </summary>
    public HPlayer hme;
    /// <summary>
    /// Typed view of the part data assigned in setData. Its functionDataMap holds one
    /// EmigratedCompetitionData per functionId, and almost every method here reads or mutates that
    /// map.
    /// </summary>
    private EmigratedCompetitionPartData _d;
    /// <summary>
    /// Per-functionId list of per-track snapshots (TrackId, Score, RealScore, Rank). It is created
    /// lazily, either by InitViewOpenData or by loading the JSON saved under
    /// EmigratedCompetitionUtil.GetViewCacheDefine(functionId).
    /// </summary>
    private Dictionary<int, List<EmigratedCompetitionViewCache>> _viewCacheDatas;

    /// <summary>
    /// Group config that OnMemberSort compares against. The comparer has no parameter for it, so
    /// each caller stores the config for the current level here right before sorting.
    /// </summary>
    private GEmigratedCompetitionGroupConfig _tempRankSortConfig;
    /// <summary>
    /// 是否有第一名
    /// </summary>
    private bool _is1st = false;

    public override void setMe(Player player)
    {
        base.setMe(player);
        // The cast throws InvalidCastException if the player is not an HPlayer.
        this.hme = (HPlayer)player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        // The cast throws InvalidCastException if the data is not EmigratedCompetitionPartData.
        this._d = (EmigratedCompetitionPartData)data;
    }

    /** 获取数据类 */
    public EmigratedCompetitionPartData getHPartData()
    {
        return this._d;
    }
    
    protected override BaseData createPartData()
    {
        return new EmigratedCompetitionPartData();
    }

    /** 初始化 */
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

    /** 功能开启 */
    public override void onFunctionOpen(int id)
    {
    }
    
     /** 功能关闭 */
    public override void onFunctionClose(int id)
    {
    }

    /** 活动开启 */
    public override void onActivityOpen(int id,bool atTime)
    {
        base.onActivityOpen(id,atTime);
        // Maps the activity to its function id. Activities whose function has no competition main
        // config return early, so only competition activities reach InitData.
        int functionId = GActivityConfig.getG(id).functionID;
        GEmigratedCompetitionMainConfig config = GEmigratedCompetitionMainConfig.getG(functionId);
        if (config == null)
        {
            return;
        }
        
        // Progress is reset before any join request, so scores and members from a previous run
        // cannot mix into the new one. The reward flag and the auto-open UI key for this function
        // are cleared as well.
        InitData(functionId);
        ClearAutoOpenRewardCache();
        // 清理ui弹出缓存
        ClearAutoOpenUIdCache(functionId);
    }

    /// <summary>
    /// Ensures a data entry exists for the functionId. A new entry gets initDefault, while an
    /// existing one keeps its object but has progress, streak, turn, level, the reward set and the
    /// member list reset. A joinActivityTime of 0 is what CheckIsJoinActivity reads as not joined.
    /// </summary>
    private void InitData(int functionId)
    {
        EmigratedCompetitionData data = this._d.functionDataMap.get(functionId);
        if (data == null)
        {
            data = new EmigratedCompetitionData();
            data.initDefault();
            this._d.functionDataMap.put(functionId, data);
        }
        else
        {
            data.joinActivityTime = 0;
            data.winningStreakNum = 0;
            data.curScore = 0;
            data.curLv = 0;
            data.currGroupType = 0;
            data.curTurn = 0;
            data.achieveMaxScoreTime = 0;
            data.gainRewardTurnSet.clear();
            data.memberList.clear();
        }
        
    }

    /// <summary>
    /// Returns the stored entry, or null when neither InitData nor onNextTurnActivityResponse has
    /// put one for this functionId.
    /// </summary>
    public EmigratedCompetitionData GetEmigratedCompetitionData(int functionId)
    {
        return this._d.functionDataMap.get(functionId);
    }

    // 获取赛道数据
    public EmigratedCompetitionMemberData GetEmigratedCompetitionMemberData(int functionId)
    {
        // Returns the first member with type 1, the entry whose score is overwritten with
        // data.curScore elsewhere, or null if the list has no such member.
        EmigratedCompetitionData data = this.GetEmigratedCompetitionData(functionId);
        EmigratedCompetitionMemberData memberData = null;
        for (int i = 0; i < data.memberList.Count; i++)
        {
            if (data.memberList.get(i).type == 1)
            {
                memberData = data.memberList.get(i);
                break;
            }
        }

        return memberData;
    }

    /** 获取当前期数 */
    public int GetCurTurn(int functionId)
    {
        // Returns 0 when the activity cannot be joined, when no data exists, or when
        // joinActivityTime is still 0. Otherwise it returns the stored curTurn.
        int activityId = GActivityConfig.getIDByFunctionID(functionId);
        if (!hme.hactivity.checkCanJoinActivityForG(activityId))
        {
            return 0;
        }

        EmigratedCompetitionData data = this.GetEmigratedCompetitionData(functionId);
        if (data == null)
        {
            return 0;
        }
        
        if (!this.CheckIsJoinActivity(functionId))
        {
            return 0;
        }
        
        return data.curTurn;
    }

    /** 开始新的一期活动 请求 */
    public void JoinActivityRequest(int functionId)
    {
        // Restarts the delayed coin refresh, then sends the join request with the rank script id.
        // The result is applied in OnReceiveEmigratedCompetitionJoinResponse.
        hme.hrole.delayRefreshCoin.reStart();
        //上报当前模板排行榜脚本ID
        int scriptId = GamePersonRankUtil.GetScriptId(functionId);
        ReceiveEmigratedCompetitionJoinActivityRequest.create(functionId, scriptId).send();
        
    }

    /// <summary>
    /// Expects the functionDataMap entry to exist already, as created by InitData in
    /// onActivityOpen. memberList is assigned before InitViewOpenData and the logging calls because
    /// both read it.
    /// </summary>
    public void OnReceiveEmigratedCompetitionJoinResponse(long joinActivityTime, int functionId, SList<EmigratedCompetitionMemberData> members, int curTurn, int curLv, int adLayerType)
    {
        EmigratedCompetitionData data = this._d.functionDataMap.get(functionId);
        data.joinActivityTime = joinActivityTime;
        data.memberList = members;
        data.curTurn = curTurn;
        data.curLv = curLv;

        this.hme.advertise.updateAdLayerType(functionId);
        // Builds a fresh snapshot with every track at Score 0 and saves it, so the view starts
        // from zero for the new turn.
        InitViewOpenData(functionId);
        
        // 旧数据打点
        GEmigratedCompetitionMainConfig temp =  GEmigratedCompetitionMainConfig.getG(functionId);
        // Types below 4 log the older phase events; types 4 and up log NewEmiComp_In.
        if (temp.type < 4)
        {
            logNewPhase(functionId, data.curLv, true);
        }
        else
        {
            // 新数据打点
            LogNewEmiComp_In(functionId);
            
        }
        
        // currGroupType comes from the group config for the level the response supplied, not from
        // the response itself.
        GEmigratedCompetitionGroupConfig config = GEmigratedCompetitionGroupConfig.getG(functionId, curLv);
        data.currGroupType = config.groupType;
        //加入活动成功，红点信号
        this.me.dispatch(GamePersonRankEvent.personRankReloadCountChange, 1);
        
        ClearAutoOpenRewardCache();
        // 清理ui弹出缓存
        ClearAutoOpenUIdCache(functionId);
    }

    /** 进下一期活动 请求 */
    public void nextTurnActivityRequest(int functionId)
    {
        hme.hrole.delayRefreshCoin.reStart();
        //上报当前模板排行榜脚本ID
        int scriptId = GamePersonRankUtil.GetScriptId(functionId);
        // Same request pattern as JoinActivityRequest. The reply is applied by
        // onNextTurnActivityResponse.
        ReceiveEmigratedCompetitionNextTurnRequest.create(functionId, scriptId).send();

    }

    /// <summary>
    /// Replaces the whole data object instead of merging fields, so local curScore, streak and
    /// reward set from the previous turn are dropped in favour of what the response carries.
    /// </summary>
    public void onNextTurnActivityResponse(int functionId, EmigratedCompetitionData data)
    {
        // 自动重置，直接替换本地数据
        this._d.functionDataMap.put(functionId, data);
        // 清空view界面使用过的缓存数据
        InitViewOpenData(functionId);
        // 旧数据打点
        GEmigratedCompetitionMainConfig temp =  GEmigratedCompetitionMainConfig.getG(functionId);
        if (temp.type < 4)
        {
            logNewPhase(functionId, data.curLv, true);
        }
        else
        {
            // 新数据打点
            LogNewEmiComp_In(functionId);
            
        }
        
        // Dispatches the same reload-count event as the join path, with argument 2 where the join
        // path passes 1.
        this.me.dispatch(GamePersonRankEvent.personRankReloadCountChange, 2);
        ClearAutoOpenRewardCache();
        // 清理ui弹出缓存
        ClearAutoOpenUIdCache(functionId);
    }

    /** 领取奖励 */
    public void ReceiveReward(int functionId)
    {
        // Claims the reward for the current turn. The local reward set is updated only later, in
        // OnReceiveEmigratedCompetitionGainRewardResponse.
        hme.hrole.delayRefreshCoin.reStart();
        
        EmigratedCompetitionData data = this._d.functionDataMap.get(functionId);
        GEmigratedCompetitionGroupConfig groupConfig = GEmigratedCompetitionGroupConfig.getG(functionId, data.curLv);
        GEmigratedCompetitionMainConfig mainConfig = GEmigratedCompetitionMainConfig.getG(functionId);
        
        // A claim made below maxScore on types 1 to 3 logs the phase with finishType 2. Reaching
        // maxScore logs finishType 1 in levelResult and onStarScoreRefresh instead.
        if (data.curScore < groupConfig.maxScore && mainConfig.type < 4)
        {
            this.logPhaseFinish(functionId, data.curLv, 2);
            
        }
        ReceiveEmigratedCompetitionGainRewardRequest.create(functionId).send();
    }

    public void OnReceiveEmigratedCompetitionGainRewardResponse(int functionId)
    {
        EmigratedCompetitionData data = this._d.functionDataMap.get(functionId);
        // Records the current turn as rewarded. CheckIsReceiveReward and isActivate both test this
        // set against data.curTurn.
        data.gainRewardTurnSet.add(data.curTurn);
        this.me.dispatch(GamePersonRankEvent.personRankRewardReceiveCompleted);
        ClearAutoOpenRewardCache();
        // Refreshes only the red point type mapped from this function's config type.
        GameC.redPoint.refreshOne(getRedPointTypeByFunctionId(functionId));
    }

    // 玩家四叶草兑换同步积分到闯关竞赛赛道上
    public void onStarScoreRefresh(int tempFunctionId, int curScore)
    {
        // curScore is the new total from the caller, not a delta. Every entry is visited, but work
        // happens only for tempFunctionId and only while isActivate holds, which also excludes
        // already-rewarded and already-full turns.
        this._d.functionDataMap.forEach((functionId, data) =>
        {
            if (!this.isActivate(functionId))
            {
                return;
            }
            if (functionId != tempFunctionId)
            {
                return;
            }
            int lv = data.curLv;
            GEmigratedCompetitionGroupConfig groupConfig = GEmigratedCompetitionGroupConfig.getG(functionId, lv);
            GEmigratedCompetitionMainConfig mainConfig = GEmigratedCompetitionMainConfig.getG(functionId);
            // With no room left below maxScore, nothing is added and robots are not recomputed.
            int surplus = groupConfig.maxScore - data.curScore;

            if (surplus <= 0)
            {
                return;
            }

            // Example: maxScore 100, data.curScore 80 and incoming curScore 130 give addStarNum
            // 50. The full 50 is recorded in activityDeltaNum, then capped to the surplus of 20,
            // so curScore becomes 100 and achieveMaxScoreTime is stamped.
            int addStarNum = curScore - data.curScore;
            if (addStarNum > 0)
            {
                int activityId = GActivityConfig.getIDByFunctionID(functionId);
                hme.hrole.activityDeltaNum.put(activityId, addStarNum);
            }
            
            if (addStarNum >= surplus)
            {
                addStarNum = surplus;
                // 如果本身拥有的状态已经是满积分 
                data.achieveMaxScoreTime = DateControl.getCurrentTimeMillis();
            }
            
            int starToScoreRate = groupConfig.starToScoreRate;

            // Computed only for the log line below; the score itself grows by the star count, not
            // by this quotient.
            int addStarScore = addStarNum / starToScoreRate;
            data.curScore += addStarNum;
            
            long nowTime = DateControl.getTimeMillis();
            // The timestamp matters because OnMemberSort orders members who have all reached
            // maxScore by this time, earliest first.
            if (data.curScore >= groupConfig.maxScore)
            {
                data.achieveMaxScoreTime = nowTime;
                if (mainConfig.type < 4)
                {
                    this.logPhaseFinish(functionId, lv, 1);
                }
            }
            // 刷新机器人积分及排名
            this.UpdateRobotScore(functionId);

            Ctrl.localLog("闯关竞赛,获得四叶草兑换积分计算,完成,functionId,groupLv,curTurn,addStarNum,addScore,curScore,maxScore,achieveTime", functionId, lv, data.curTurn, addStarScore, addStarNum, data.curScore, groupConfig.maxScore, data.achieveMaxScoreTime);
        });
    }

    /** 检查是否参加了活动 */
    public bool CheckIsJoinActivity(int functionId)
    {
        // Requires an entry for functionId to exist. Joined means joinActivityTime is above 0.
        return this._d.functionDataMap.get(functionId).joinActivityTime > 0;
    }

    /// <summary>
    /// Gate used by most queries: a positive functionId, an activity that checkCanJoinActivityForG
    /// accepts, and a joined entry. A functionId of 0 or below returns false before any lookup.
    /// </summary>
    public bool CheckIsCanPlay(int functionId)
    {
        if (functionId <= 0)
        {
            return false;
        }

        int activityId = GActivityConfig.getIDByFunctionID(functionId);
        if (!hme.hactivity.checkCanJoinActivityForG(activityId))
        {
            return false;
        }

        if (!this.CheckIsJoinActivity(functionId))
        {
            return false;
        }


        return true;
    }

    /** 检查是否领取当前档期奖励 */
    public bool CheckIsReceiveReward(int functionId)
    {
        // When the activity is not playable, this reports not received even if the set holds the
        // turn.
        if (!this.CheckIsCanPlay(functionId))
        {
            return false;
        }
        
        
        EmigratedCompetitionData data = this._d.functionDataMap.get(functionId);
        // Reward state is per turn; entries for earlier turns in the set do not count.
        return data.gainRewardTurnSet.contains(data.curTurn);
    }

    public bool CheckIsShowLevelTips(int functionId)
    {
        if (!this.CheckIsJoinActivity(functionId))
        {
            return false;
        }
        GEmigratedCompetitionMainConfig config = GEmigratedCompetitionMainConfig.getG(functionId);

        // Types 1 to 3 hide the tips once the reward is claimed at full score or the time limit
        // runs out. The other types hide them once the new completion rule is met.
        if (config.type == 1 || config.type == 2
        || config.type == 3)
        {
            if (this.CheckIsReceiveReward(functionId) && this.CheckIsMaxScore(functionId))
            {
                return false;
            }
            EmigratedCompetitionData data = this._d.functionDataMap.get(functionId);
            long nowTime = DateControl.getTimeMillis();
            long joinTime = data.joinActivityTime;
            long limit = this.getAdTypeFinishTimeLimit(functionId, data.curLv);
            // remainTime is join + limit − now. Joined at time T with a 30 minute limit gives
            // 1,800,000 ms at T, and the tips hide once now reaches T + 1,800,000.
            long remainTime = joinTime + limit - nowTime;
            if (remainTime <= 0)
            {
                return false;
            }
        }
        else
        {
            if (CheckNewIsComplete(functionId))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Clears the in-memory first-place flag and writes an empty string to the fixed
    /// auto-open-reward key. That key does not depend on functionId, so it is shared by all
    /// competitions.
    /// </summary>
    public void ClearAutoOpenRewardCache()
    {
        this._is1st = false;
        HGameC.playerSave.setString("EmigratedCompetitionViewCacheIsAutoOpenReward", "");
    }

    /// <summary>
    /// Clears only the auto-open UI key for this functionId, using a key built by
    /// EmigratedCompetitionUtil.
    /// </summary>
    public void ClearAutoOpenUIdCache(int functionId)
    {
        HGameC.playerSave.setString(EmigratedCompetitionUtil.GetViewCacheIsAutoOpenUIDefine(functionId), "");
    }

    /// <summary>
    /// 通过等级找到配置
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    public GEmigratedCompetitionGroupConfig GetGroupConfigByLv(int functionId, int lv)
    {
        GEmigratedCompetitionGroupConfig tempConfig = null;
        // Scans every group config instead of doing a keyed lookup. If several configs share id
        // and groupLv, the last one visited wins, and null comes back when none match.
        GEmigratedCompetitionGroupConfig.getGDic().forEachValue((config) =>
        {
            if (config.id == functionId && config.groupLv == lv)
            {
                tempConfig = config;
            }
        });

        return tempConfig;
    }
    
    /// <summary>
    /// 初始化view的显示数据
    /// </summary>
    /// <param name="functionId"></param>
    private void InitViewOpenData(int functionId)
    {
        // Requires a data entry for functionId; one track entry is built per current member.
        EmigratedCompetitionData data = this._d.functionDataMap.get(functionId);
        // 存储
        if (this._viewCacheDatas == null)
        {
            this._viewCacheDatas = new Dictionary<int, List<EmigratedCompetitionViewCache>>();
        }

        if (!this._viewCacheDatas.ContainsKey(functionId))
        {
            this._viewCacheDatas.Add(functionId, new List<EmigratedCompetitionViewCache>());
        }
        // Clearing keeps the same list instance, so a list reference already handed out by
        // GetViewOpenBeforeData sees the reset.
        this._viewCacheDatas[functionId].Clear();

        EmigratedCompetitionMemberData memberData = null;
        for (int i = 0; i < data.memberList.Count; i++)
        {
            memberData = data.memberList.get(i);
            EmigratedCompetitionViewCache viewCache = new EmigratedCompetitionViewCache();
            viewCache.TrackId = memberData.trackId;
            // Score starts at 0 for each track. RealScore and Rank keep their field defaults until
            // UpdateViewOpenData writes them.
            viewCache.Score = 0;
            this._viewCacheDatas[functionId].Add(viewCache);
        }

        // Persists right away, so the snapshot survives a restart before the next update.
        this.SaveViewOpenBeforeData(functionId);
    }

    /// <summary>
    /// 获取view开启前的数据对象
    /// </summary>
    /// <returns></returns>
    public List<EmigratedCompetitionViewCache> GetViewOpenBeforeData(int functionId)
    {
        // Loads from playerSave on first use. LoadViewOpenBeforeData creates the entry on both of
        // its paths, so the indexer below finds it.
        if (this._viewCacheDatas == null || !this._viewCacheDatas.ContainsKey(functionId))
        {
            this.LoadViewOpenBeforeData(functionId);
        }
        return this._viewCacheDatas[functionId];
    }
    
    /// <summary>
    /// Looks up one track's snapshot and loads the saved list first when this functionId has not
    /// been loaded.
    /// </summary>
    public EmigratedCompetitionViewCache GetViewOpenBeforeDataByTrack(int functionId, int trackId)
    {
        if (this._viewCacheDatas == null || !this._viewCacheDatas.ContainsKey(functionId))
        {
            this.LoadViewOpenBeforeData(functionId);
        }

        EmigratedCompetitionViewCache viewCache = null;

        List<EmigratedCompetitionViewCache> temp = this._viewCacheDatas[functionId];
        for (int i = 0; i < temp.Count; i++)
        {
            if (temp[i].TrackId == trackId)
            {
                viewCache = temp[i];
                break;
            }
        }

        // An unknown track gets a zero entry appended to the in-memory list. That entry is
        // persisted only at the next SaveViewOpenBeforeData.
        if (viewCache == null)
        {
            viewCache = new EmigratedCompetitionViewCache();
            viewCache.TrackId = trackId;
            viewCache.Score = 0;
            temp.Add(viewCache);
        }
        
        return viewCache;
    }

    /// <summary>
    /// 加载存储的对象到数据内存里
    /// </summary>
    /// <param name="functionId"></param>
    private void LoadViewOpenBeforeData(int functionId)
    {
        // Non-empty saved JSON replaces or adds the list for functionId. An empty string rebuilds
        // the list from memberList through InitViewOpenData, which also saves it.
        string tempStr = HGameC.playerSave.getString(EmigratedCompetitionUtil.GetViewCacheDefine(functionId));
        
        if (!string.IsNullOrEmpty(tempStr))
        {
            Ctrl.localLog("tempStr " + tempStr);
            if (_viewCacheDatas == null)
            {
                _viewCacheDatas = new Dictionary<int, List<EmigratedCompetitionViewCache>>();
            }

            if (this._viewCacheDatas.ContainsKey(functionId))
            {
                // Serialization<T> wraps the list because JsonUtility cannot serialize a bare List
                // as the top-level object.
                this._viewCacheDatas[functionId] = JsonUtility.FromJson<Serialization<EmigratedCompetitionViewCache>>(tempStr).ToList();
            }
            else
            {
                this._viewCacheDatas.Add(functionId, JsonUtility.FromJson<Serialization<EmigratedCompetitionViewCache>>(tempStr).ToList());
            }
            
        }
        else
        {
            // 存储的前一个界面的显示数据
            InitViewOpenData(functionId);
        }
    }

    private void SaveViewOpenBeforeData(int functionId)
    {
        // Assumes _viewCacheDatas already holds this functionId; both callers make sure of that
        // first.
        string tempStr1 = JsonUtility.ToJson(new Serialization<EmigratedCompetitionViewCache>(_viewCacheDatas[functionId]));
        Ctrl.localLog(string.Format("闯关竞赛{0}缓存数据:{1}", functionId.ToString(), tempStr1));
        HGameC.playerSave.setString(EmigratedCompetitionUtil.GetViewCacheDefine(functionId), tempStr1);
    }

    /// <summary>
    /// 刷新缓存数据
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="isReal">是否只刷新真实积分</param>
    public void UpdateViewOpenData(int functionId, bool isReal = false)
    {
        string tempStr2 = HGameC.playerSave.getString(EmigratedCompetitionUtil.GetViewCacheDefine(functionId));

        EmigratedCompetitionData data = this._d.functionDataMap.get(functionId);
        EmigratedCompetitionMemberData memberData = null;
        // Members are walked in current list order, so Rank = i + 1 reflects standings only when
        // the list was sorted just before.
        for (int i = 0; i < data.memberList.Count; i++)
        {
            memberData = data.memberList.get(i);
            EmigratedCompetitionViewCache viewCache = this.GetViewOpenBeforeDataByTrack(functionId, memberData.trackId);
            if (viewCache != null)
            {
                // With isReal set, only RealScore changes, and the displayed Score and Rank keep
                // their earlier values. UpdateRobotScore uses this mode, so the snapshot keeps
                // what was last shown while still tracking live scores.
                if (!isReal)
                {
                    viewCache.Score = memberData.score;
                    viewCache.Rank = i + 1;    
                }
                viewCache.RealScore = memberData.score;
            }
        }
        
        this.SaveViewOpenBeforeData(functionId);
    }

    /// <summary>
    /// 刷新机器人的积分数据
    /// </summary>
    /// <param name="functionId"></param>
    public void UpdateRobotScore(int functionId)
    {
        // Recomputes all member scores for the current level, sorts them, decides _is1st, then
        // writes live scores into the snapshot and refreshes the red point. It is called after
        // each score change in levelResult and onStarScoreRefresh.
        EmigratedCompetitionData data = this._d.functionDataMap.get(functionId);
        GEmigratedCompetitionGroupConfig groupConfig = this. GetGroupConfigByLv(functionId, data.curLv);
        // Assigned before the null check and the sort because OnMemberSort reads this field.
        _tempRankSortConfig = groupConfig;
        if (groupConfig == null)
        {
            Ctrl.errorLog("没有闯关竞赛组配表; functionId:, lv", functionId, data.curLv);
            return;
        }
        data.memberList.forEach((memberData) =>
        {
            if (memberData.type == 1)
            {
                // The type 1 member mirrors the player's own score and max-score time, so the sort
                // can compare it with robots on the same fields.
                memberData.score = data.curScore;
                memberData.robotAchieveMaxScoreTime = data.achieveMaxScoreTime;
            }
            else
            {
                // Robot scores come from elapsed time and are clamped to maxScore.
                int score = this.CalculateRobotScore(functionId, memberData, groupConfig);
                // 强制控制在满分数
                if (score > groupConfig.maxScore)
                {
                    score = groupConfig.maxScore;
                }
                memberData.score = score;
            }

        });
        
        // Sorting needs _tempRankSortConfig, assigned above.
        data.memberList.sort(this.OnMemberSort);

        StringBuilder tempSb = new StringBuilder();
        data.memberList.forEach((memberData) =>
        {
            tempSb.Append("trackId:" + memberData.trackId + ",score:" + memberData.score + ";");
        });
        
        Ctrl.localLog(string.Format("档期竞赛信息, {0}:{1}", functionId.ToString(), tempSb.ToString()));
        
        _is1st = false;
        // _is1st becomes true only when the player's entry sorts first and curScore has reached
        // maxScore.
        if (data.memberList.get(0).type == 1 && data.curScore >= groupConfig.maxScore)
        {
            Ctrl.localLog(string.Format("闯关竞赛成功获得第一名, {0}", functionId.ToString()));
            _is1st = true;
        }

        // 去掉已经结束的机器人的进程
        if (_is1st)
        {
            // When the player is first, type 2 members are set back to their snapshot Score. This
            // changes memberList but not data.curScore, and the list is not sorted again
            // afterwards.
            data.memberList.forEach((memberData) =>
            {
                if (memberData.type == 2)
                {
                    // 去掉自动领奖影响
                    memberData.score = GetViewOpenBeforeDataByTrack(functionId, memberData.trackId).Score;
                    Ctrl.localLog("闯关竞赛, 玩家已完成竞赛，不在计算机器人积分， functionId:, lv", functionId, data.curLv);
                }
            });
        }

        // Only RealScore is written here, taken from the member scores now in the list.
        this.UpdateViewOpenData(functionId, true);
        GameC.redPoint.refreshOne(this.getRedPointTypeByFunctionId(functionId));

    }

    /// <summary>
    /// Members at or above maxScore on both sides are ordered by robotAchieveMaxScoreTime, earliest
    /// first. Otherwise the higher score comes first, and on equal scores a type 1 member goes
    /// ahead. Example: scores 80 and 80 with x of type 1 returns −1; scores 100 at time 5 and 100
    /// at time 3 puts the time 3 member first.
    /// </summary>
    private int OnMemberSort(EmigratedCompetitionMemberData x, EmigratedCompetitionMemberData y)
    {
        if (x.score >= _tempRankSortConfig.maxScore && y.score >= _tempRankSortConfig.maxScore)
        {
            return x.robotAchieveMaxScoreTime.CompareTo(y.robotAchieveMaxScoreTime);
        }

        int diff = y.score.CompareTo(x.score);
        if (diff == 0)
        {
            if (x.type == 1)
            {
                return -1;
            }

            if (y.type == 1)
            {
                return 1;
            }
        }

        return diff;
    }

    /// <summary>
    /// 计算机器人积分
    /// </summary>
    /// <param name="memberData"></param>
    /// <param name="groupConfig"></param>
    /// <returns></returns>
    private int CalculateRobotScore(int functionId, EmigratedCompetitionMemberData memberData, GEmigratedCompetitionGroupConfig groupConfig)
    {
        EmigratedCompetitionData data = this._d.functionDataMap.get(functionId);
        if (memberData == null)
        {
            Ctrl.errorLog(string.Format("没有赛道数据; funcitonId:{0}, lv{1}", functionId, data.curLv));
            return 0;
        }
        int trackId = memberData.trackId;
        int curScore = memberData.score;
        int robotDataId = memberData.robotDataId;
        GGamePersonalRankConfig tempConfig = GGamePersonalRankConfig.getG(this.hme.hrole.getNewAbnTestType(), robotDataId);

        if (tempConfig == null)
        {
            Ctrl.errorLog(string.Format("没有游戏排名配置; funcitonId:{0}, lv{1}， trackId：{2}, {3}", functionId, data.curLv, trackId, robotDataId));
            return 0;
        }
        long nowTime = DateControl.getTimeMillis();
        // robotAchieveMaxScoreTime is the absolute time at which the robot reaches maxScore, so
        // any later moment yields maxScore directly.
        if (memberData.robotAchieveMaxScoreTime < nowTime)
        {
            Ctrl.localLog("闯关竞赛,机器人已经超出达到最大积分时间；functionId,trackId,robotAchieveMaxScoreTime, robotFinishCompetitionMinutes", functionId, trackId, memberData.robotAchieveMaxScoreTime, memberData.robotFinishCompetitionMinutes);
            return groupConfig.maxScore;
        }
        
        // 计算机器人应有积分
        int beginComputeTimeMillis = memberData.robotFinishCompetitionMinutes * 1000 * 60;
        // The run is taken to start robotFinishCompetitionMinutes before robotAchieveMaxScoreTime.
        // Elapsed time since that start is then truncated to whole minutes in passTimes.
        int passTimeMillis = (int)((long)(nowTime - (memberData.robotAchieveMaxScoreTime - beginComputeTimeMillis)));
        int passTimes = (int)(passTimeMillis / 1000f / 60f);
        // Integer division, then whole basePoint steps. Example: maxScore 100, 30 minutes passed,
        // a 60 minute run and basePoint 5 give 100*30/60/5 = 10, so addScore is 50. With basePoint
        // 7, 50/7 is 7, giving 49.
        double c = (long)(groupConfig.maxScore * passTimes) / memberData.robotFinishCompetitionMinutes / tempConfig.basePoint;
        c = Math.Floor((double) c);
        int addScore = tempConfig.basePoint * (int)(c);
        Ctrl.localLog(string.Format("闯关竞赛, 机器人积分计算 funcitonId:{0}, lv{1}， trackId：{2}, personalRankid: {3},beforeScore:{4}, score : {5}", functionId, data.curLv, trackId, robotDataId, curScore, addScore));

        return addScore;
    }

    /// <summary>
    /// Active means the activity is running, the player has joined, and the current turn is neither
    /// rewarded nor at maxScore. Both score paths skip a function when this fails.
    /// </summary>
    private bool isActivate(int functionId)
    {
        EmigratedCompetitionData data = this._d.functionDataMap.get(functionId);
        if (data == null)
        {
            return false;
        }

        GEmigratedCompetitionGroupConfig groupConfig = GEmigratedCompetitionGroupConfig.getG(functionId, data.curLv);
        if (groupConfig == null)
        {
            return false;
        }

        bool isNotCompleteRewardGain = !data.gainRewardTurnSet.contains(data.curTurn);
        bool isNotMaxScore = data.curScore < groupConfig.maxScore;
        bool isCompleted = isNotCompleteRewardGain && isNotMaxScore;
        // Uses checkCanJoinActivity through isRunning, not the checkCanJoinActivityForG call used
        // by CheckIsCanPlay.
        return this.isRunning(functionId) && data.joinActivityTime > 0 && isCompleted;
    }

    /// <summary>
    /// Maps config types 1 to 6 to their red point types. Any other type, or a config with no
    /// matching case, yields 0.
    /// </summary>
    public int getRedPointTypeByFunctionId(int functionId)
    {
        GEmigratedCompetitionMainConfig config = GEmigratedCompetitionMainConfig.getG(functionId);
        int tempType = 0;
        switch (config.type)
        {
            case 1:
                tempType = RedPointType.merlinEmiComp_clover_child;
                break;
            case 2:
                tempType = RedPointType.merlinEmiComp_alchemy;
                break;
            case 3:
                tempType = RedPointType.merlinEmiComp_fortuneWheel;
                break;
            case 4:
                tempType = RedPointType.merlinEmiComp_winStreak;
                break;
            case 5:
                tempType = RedPointType.merlinEmiComp_boosterRush;
                break;
            case 6:
                tempType = RedPointType.merlinEmiComp_tangBreaker;
                break;
            default:
                break;
        }

        return tempType;
    }

    // 是否在运营中
    private bool isRunning(int functionId)
    {
        // Activity state comes from hactivity, looked up by the activity id mapped from the
        // function.
        int activityId = GActivityConfig.getIDByFunctionID(functionId);
        return hme.hactivity.checkCanJoinActivity(activityId, false);
    }

    /// <summary>
    /// Runs for every active competition after a level ends. A loss resets the streak. A win first
    /// records the raw score delta, increments the streak, and adds the tiered score up to
    /// maxScore, then recomputes robots.
    /// </summary>
    public void levelResult(bool result, int enterRate)
    {
        this._d.functionDataMap.forEach((functionId, data) =>
        {
            if (!this.isActivate(functionId))
            {
                return;
            }
            
            GEmigratedCompetitionMainConfig mainConfig = GEmigratedCompetitionMainConfig.getG(functionId);
            // 走胜场和闯关则计算积分 或者 新胜场
            if (mainConfig.type != 1 && mainConfig.type != 4)
            {
                // Only types 1 and 4 earn score from level results.
                return;
            }

            if (result)
            {
                int activityId = GActivityConfig.getIDByFunctionID(functionId);
                // Passes the streak before this win is counted, the same index used below, so the
                // recorded delta is the tier value before the maxScore cap.
                int s = this.GetSuccessScore(functionId, enterRate, data.winningStreakNum);
                if (s > 0)
                {
                    hme.hrole.activityDeltaNum.put(activityId, s);
                }
            }
            
            int groupLv = data.curLv;
            GEmigratedCompetitionGroupConfig groupConfig = GEmigratedCompetitionGroupConfig.getG(functionId, groupLv);
            if (groupConfig == null)
            {
                me.errorLog("闯关竞赛,通关积分计算,竞赛组模板数据不存在,functionId,groupLv", functionId, groupLv);
                return;
            }
            
            int dataWinningStreakNum = data.winningStreakNum;
            // A loss resets the streak even when the score is already full, and returns before
            // robots are recomputed.
            if (!result)
            {
                // 重置连胜次数
                data.winningStreakNum = 0;
                Ctrl.log("闯关竞赛,通关积分计算,通关失败,连胜次数清零,functionId,beforeWinningStreakNum", functionId, dataWinningStreakNum);
                return;
            }
            
            // 连胜次数加1
            data.winningStreakNum++;

            // At maxScore the streak still rises but no score is added.
            if (data.curScore >= groupConfig.maxScore)
            {
                // 已经满星的不在处理
                return;
            }
            // 积分计算
            int[] successScoreArr = groupConfig.baseScore;
            // enterRate 2, 3 or 4 selects the matching score table; any other value keeps
            // baseScore.
            switch (enterRate)
            {
                case 2:
                    successScoreArr = groupConfig.doubleRateScore;
                    break;
                case 3:
                    successScoreArr = groupConfig.tripleRateScore;
                    break;
                case 4:
                    successScoreArr = groupConfig.quattuorRateScore;
                    break;
            }
            // 连胜次数超出档位时取最后一档
            int winLimit = dataWinningStreakNum;
            // Example: baseScore {10, 20, 30} with a streak of 1 before this win adds 20; a streak
            // of 5 is clamped to index 2 and adds 30.
            if (winLimit >= successScoreArr.Length)
            {
                winLimit = successScoreArr.Length - 1;
            }
            
            int add = successScoreArr[winLimit];
            int beforScore = data.curScore;
            int surplus = groupConfig.maxScore - beforScore;
            // Example: curScore 95, maxScore 100 and add 10 give a surplus of 5, so curScore
            // becomes exactly 100.
            data.curScore += surplus > add ? add : surplus;

            long nowTime = DateControl.getTimeMillis();
            if (data.curScore >= groupConfig.maxScore)
            {
                data.achieveMaxScoreTime = nowTime;
                if (mainConfig.type < 4)
                {
                    this.logPhaseFinish(functionId, groupLv, 1);
                }
            }

            Ctrl.log("闯关竞赛,通关积分计算,完成,functionId,groupLv,curTurn,winningStreakNum,curScore,maxScore,achieveTime", functionId, data.curLv, data.curTurn, data.winningStreakNum, data.curScore, groupConfig.maxScore, data.achieveMaxScoreTime);
            
            // 刷新机器人积分及排名
            this.UpdateRobotScore(functionId);
        });
    }

    /// <summary>
    /// 功能id， 排名， 当前档期， 奖励id
    /// </summary>
    /// <param name="rank"></param>
    /// <returns></returns>
    public int GetRankReward(int function, int rank, int curLv)
    {
        // Each rankRewards row is {rank, min level inclusive, max level exclusive, reward id}; the
        // first row matching both rank and the player's normal level wins. Example: rows
        // {1,0,50,900} and {1,50,999,901} at level 50 give 901. No match gives 0.
        GEmigratedCompetitionGroupConfig config = this.GetGroupConfigByLv(function, curLv);
        
        int rewardId = 0;
        int normalLeveLevel = hme.hrole.getNormalLeveLevel();
        
        for (int i = 0; i < config.rankRewards.Length; i++)
        {
            int[] temp = config.rankRewards[i];
            if (temp[0] == rank && normalLeveLevel >= temp[1] && normalLeveLevel < temp[2])
            {
                rewardId = temp[3];
                break;
            }
        }

        Ctrl.localLog("闯关竞赛,获取奖励,functionId,rank,curLv, rewardId", function, rank, curLv, rewardId);

        return rewardId;
    }

    public int GetCurRank(int functionId)
    {
        // Fills the player member from data and each robot from the snapshot's RealScore, without
        // recomputing robot time. It then sorts and returns the 1-based position of the type 1
        // member, or 0 if none.
        EmigratedCompetitionData data = this._d.functionDataMap.get(functionId);
        data.memberList.forEach((memberData) =>
        {
            if (memberData.type == 1)
            {
                memberData.score = data.curScore;
                memberData.robotAchieveMaxScoreTime = data.achieveMaxScoreTime;
            }
            else
            {
                // 获得机器人玩家客户端缓存的数据
                memberData.score = GetViewOpenBeforeDataByTrack(functionId, memberData.trackId).RealScore;
            }
        });
        _tempRankSortConfig = GetGroupConfigByLv(functionId, data.curLv);
        if (_tempRankSortConfig == null)
        {
            Ctrl.errorLog("没有闯关竞赛组配表; functionId:, lv", functionId, data.curLv);
            return 0;
        }
        data.memberList.sort(this.OnMemberSort);

        // rank keeps the position of the last type 1 member reached, so with one player member it
        // is that member's place.
        int index = 0;
        int rank = 0;
        data.memberList.forEach((memberData) =>
        {
            if (memberData.type == 1)
            {
                rank = ++index;
            }
            else
            {
                ++index;
            }
        });

        return rank;
    }
    
    /// <summary>
    /// 判断积分是否满积分
    /// </summary>
    /// <param name="functionId"></param>
    /// <returns></returns>
    public bool CheckIsMaxScore(int functionId)
    {
        // Returns false when the activity is not playable, regardless of score.
        if (!this.CheckIsCanPlay(functionId))
        {
            return false;
        }

        EmigratedCompetitionData data = this._d.functionDataMap.get(functionId);
        GEmigratedCompetitionGroupConfig groupConfig = GEmigratedCompetitionGroupConfig.getG(functionId, data.curLv);
        if (data.curScore >= groupConfig.maxScore)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 通关获得的积分
    /// </summary>
    /// <returns></returns>
    public int GetSuccessScore(int functionId, int enterRate, int dataWinningStreakNum)
    {
        // Returns the tier score a win would add at this streak, without the maxScore cap. It
        // returns 0 when the activity cannot be joined, data is missing, or the group config is
        // missing.
        int activityId = GActivityConfig.getIDByFunctionID(functionId);
        if (!hme.hactivity.checkCanJoinActivityForG(activityId))
        {
            return 0;
        }

        EmigratedCompetitionData data = this._d.functionDataMap.get(functionId);
        if (data == null)
        {
            return 0;
        }

        int groupLv = data.curLv;
        GEmigratedCompetitionGroupConfig groupConfig = GEmigratedCompetitionGroupConfig.getG(functionId, groupLv);
        if (groupConfig == null)
        {
            me.errorLog("闯关竞赛,通关积分计算,竞赛组模板数据不存在,functionId,groupLv", functionId, groupLv);
            return 0;
        }
            
        int[] successScoreArr = groupConfig.baseScore;
        switch (enterRate)
        {
            case 2:
                successScoreArr = groupConfig.doubleRateScore;
                break;
            case 3:
                successScoreArr = groupConfig.tripleRateScore;
                break;
            case 4:
                successScoreArr = groupConfig.quattuorRateScore;
                break;
        }
            
        // 连胜次数超出档位时取最后一档
        int winLimit = dataWinningStreakNum;
        if (winLimit >= successScoreArr.Length)
        {
            winLimit = successScoreArr.Length - 1;
        }

        // Unlike levelResult, a negative streak is clamped to index 0 here.
        if (winLimit < 0)
        {
            winLimit = 0;
        }
            
        // An empty score table would still fail here, since winLimit becomes −1 and is then
        // clamped to 0.
        int add = successScoreArr[winLimit];
        return add;
    }

    /// <summary>
    /// True only when some live member score has reached maxScore while no snapshot Score has. Once
    /// the snapshot shows a full score, it reports false.
    /// </summary>
    public bool CheckHas1st(int functionId)
    {
        // 是否第一界面已经有第一名了
        bool has1st1 = false;
        List<EmigratedCompetitionViewCache> viewCacheVo = GetViewOpenBeforeData(functionId);
        EmigratedCompetitionData data = this.GetEmigratedCompetitionData(functionId);
        GEmigratedCompetitionGroupConfig groupConfig = this.GetGroupConfigByLv(functionId, data.curLv);
        for (int i = 0; i < viewCacheVo.Count; i++)
        {
            if (viewCacheVo[i].Score >= groupConfig.maxScore)
            {
                has1st1 = true;
            }
        }

        if (has1st1)
        {
            return false;
        }
        
        bool has1st = false;
        data.memberList.forEach((memberData) =>
        {
            if (memberData.score >= groupConfig.maxScore)
            {
                has1st = true;
            }
        });

        return has1st;
    }

    /// <summary>
    /// The array is one shorter than memberList and is filled only from type 2 members. It fits
    /// only when exactly one member has another type.
    /// </summary>
    private string[] GetRobotTimes(int functionId)
    {
        EmigratedCompetitionData data = this._d.functionDataMap.get(functionId);
        String[] robotTimes = new string[data.memberList.Count - 1];
        int index = 0;
        data.memberList.forEach((memberData) =>
        {
            if (memberData.type == 2)
            {
                // Minutes are converted to seconds before being sent as strings.
                robotTimes[index] = (memberData.robotFinishCompetitionMinutes * 60).ToString();
                index++;
            }
        });

        return robotTimes;
    }

    /// <summary>
    /// finishType 1 comes from reaching maxScore and 2 from claiming below it. The same fields go
    /// to EventTracker twice, through LogEvent and LogEventThinkData under different keys, followed
    /// by an FbEventLog counter.
    /// </summary>
    public void logPhaseFinish(int functionId, int curLv, int finishType)
    {
        int curRank = this.GetCurRank(functionId);
        int rewardId = this.GetRankReward(functionId, curRank, curLv);
        string[] robotTimes = GetRobotTimes(functionId);
        int curScore = GetEmigratedCompetitionData(functionId).curScore;
        // A claim below maxScore reports the config's consoleReward instead of the rank reward.
        if (finishType == 2)
        {
            rewardId = GEmigratedCompetitionGroupConfig.getG(functionId, curLv).consoleReward;
        }
        GamePlus.Analysis.EventTracker.Instance().Add("function_id", functionId).Add("competition_num", curScore).Add("competition_rank", curRank).Add("finish_type", finishType).Add("groupLv", curLv).Add("reward_id", rewardId).Add("robots", robotTimes).LogEvent("emigrated_competition_phase_finish");
        GamePlus.Analysis.EventTracker.Instance().Add("function_id", functionId).Add("competition_num", curScore).Add("competition_rank", curRank).Add("competition_result", finishType).Add("competition_group", curLv).Add("reward_id", rewardId).Add("reward_array", ItemLogUtils.GetItemArrayByReward(rewardId)).Add("competition_robots_ts", robotTimes).LogEventThinkData("emigrated_competition_phase_finish");
        
        #region facebook埋点
        FbEventLog.Instance.Log_fb_event(FbEventLog.FB_event_OtherTypeNum.Emigrated_competition_phase_finish);
        #endregion
    }

    /// <summary>
    /// Logs the group level and the robots' run lengths in seconds to both EventTracker channels.
    /// </summary>
    public void logNewPhase(int functionId, int curLv, bool isJoin)
    {
        string[] robotTimes = GetRobotTimes(functionId);
        GamePlus.Analysis.EventTracker.Instance().Add("function_id", functionId).Add("groupLv", curLv).Add("robots", robotTimes).LogEvent("emigrated_competition_new_phase");
        GamePlus.Analysis.EventTracker.Instance().Add("function_id", functionId).Add("competition_group", curLv).Add("competition_robots_ts", robotTimes).LogEventThinkData("emigrated_competition_new_phase");
    }

    //新版本活动运营
    private StringBuilder _logSB = new StringBuilder();

    /// <summary>
    /// Builds a comma-joined list of the run minutes of members with positive
    /// robotFinishCompetitionMinutes and logs it with turn and level. _logSB is reused across calls
    /// and cleared first.
    /// </summary>
    public void LogNewEmiComp_In(int functionId)
    {
        EmigratedCompetitionData data = this.GetEmigratedCompetitionData(functionId);
        _logSB.Clear();
        for (int i = 0; i < data.memberList.Count; i++)
        {
            // A member with 0 minutes adds neither a value nor a separator.
            if (data.memberList[i].robotFinishCompetitionMinutes > 0)
            {
                _logSB.Append(data.memberList[i].robotFinishCompetitionMinutes.ToString());
                if (i < data.memberList.Count - 1)
                {
                    _logSB.Append(",");
                }
            }
        }
        GamePlus.Analysis.EventTracker.Instance().Add("EmiComp_ID", functionId.ToString())
            .Add("EmiComp_RoundNum", data.curTurn)
            .Add("EmiComp_RoundLv", data.curLv)
            .Add("EmiComp_BotTime", _logSB.ToString())
            .LogEvent("NewEmiComp_In");
    }

    public void LogNewEmiComp_Buy(int rewardId, long timeLeft)
    {
        RewardConfig cfg = RewardConfig.get(rewardId);
        string itemStr = "";
        if (cfg != null)
        {
            itemStr = cfg.getShowItemsStr();
        }
        
        // timeLeft is taken as milliseconds and reported in whole seconds.
        GamePlus.Analysis.EventTracker.Instance().Add("TimeLeft", (timeLeft / 1000).ToString())
            .Add("PurchaseContent", itemStr)
            .LogEvent("NewEmiComp_Buy");
    }

    /// <summary>
    /// Logs a type code with a progress number: type 4 gives code 3 with the win streak, type 5
    /// gives code 2 with curScore / starToScoreRate, and type 6 gives code 1 with the same
    /// quotient. Other types log nothing.
    /// </summary>
    public void LogNewEmiComp_Start(int functionId)
    {
        GEmigratedCompetitionMainConfig mainConfig = GEmigratedCompetitionMainConfig.getG(functionId);
        int type = 1;

        int num = 1;
        EmigratedCompetitionData data = this.GetEmigratedCompetitionData(functionId);
        GEmigratedCompetitionGroupConfig groupConfig = GEmigratedCompetitionGroupConfig.getG(functionId, data.curLv);
        if (mainConfig.type == 4)
        {
            type = 3;
            num = data.winningStreakNum;
        }
        else if (mainConfig.type == 5)
        {
            type = 2;
            // Example: curScore 250 with starToScoreRate 10 reports 25.
            num = data.curScore / groupConfig.starToScoreRate;
        }
        else if (mainConfig.type == 6)
        {
            type = 1;
            num = data.curScore / groupConfig.starToScoreRate;
        }
        else
        {
            return;
        }
        
        GamePlus.Analysis.EventTracker.Instance().Add("NewEmiComp_TypeRes_num", type.ToString() + ", " + num.ToString())
            .LogEvent("NewEmiComp_Start");
    }
    
    public void LogNewEmiComp_Reward(int functionId, int curLv)
    {
        // Rank is recomputed from the snapshot through GetCurRank before the reward is looked up.
        int curRank = this.GetCurRank(functionId);
        RewardConfig cfg = RewardConfig.get(this.GetRankReward(functionId, curRank, curLv));
        EmigratedCompetitionData data = this.GetEmigratedCompetitionData(functionId);
        string itemStr = "";
        if (cfg != null)
        {
            itemStr = cfg.getShowItemsStr();
        }

        // Seconds from joining to reaching maxScore. If maxScore was never reached,
        // achieveMaxScoreTime keeps whatever value it holds.
        long playerTime = (data.achieveMaxScoreTime - data.joinActivityTime) / 1000;
            
        GamePlus.Analysis.EventTracker.Instance().Add("NewEmiComp_rank", curRank.ToString())
            .Add("NewEmiComp_PlayerTime", playerTime.ToString())
            .Add("NewEmiComp_reward", itemStr)
            .LogEvent("NewEmiComp_Reward");
    }

    /// <summary>
    /// 检查是否是闯关竞赛
    /// </summary>
    /// <param name="type">0 所有 1 三叶草 2 炼金迷宫 3 幸运转盘 4 胜场竞赛 5 升阶冲刺 6 关卡突破</param>
    public bool CheckIsEmigratedCompetition(int functionId, int type = 0)
    {
        // Any function without a main config is not a competition.
        GEmigratedCompetitionMainConfig cfg = GEmigratedCompetitionMainConfig.getG(functionId);
        if (cfg == null)
        {
            return false;
        }

        // A type of 0 or below matches any configured competition; a positive type must equal
        // cfg.type.
        if (type <= 0)
        {
            return true;
        }
        
        if (cfg.type == type)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 是否走场内普通流程
    /// </summary>
    /// <param name="functionId"></param>
    /// <returns></returns>
    public bool CheckIsShowGameOuterLeftActivity(int functionId)
    {
        GEmigratedCompetitionMainConfig cfg = GEmigratedCompetitionMainConfig.getG(functionId);
        if (cfg == null)
        {
            return false;
        }

        // Types 1 to 3 return true; types 4 and up return false.
        if (cfg.type < 4)
        {
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// 检查是否有闯关竞赛同类型数据
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int CheckHasNewLevelScore(int type)
    {
        // Collects every function id whose main config has the given type, in the dictionary's
        // iteration order.
        List<int> functionIds = new List<int>();
        GEmigratedCompetitionMainConfig.getGDic().forEachValue((mainConfig) =>
        {
            if (mainConfig.type == type)
            {
                functionIds.Add(mainConfig.id);
            }
        });

        int functionId = 0;
        for (int i = 0; i < functionIds.Count; i++)
        {
            // Returns the first collected id that is playable and still shows level tips, or 0
            // when none qualifies.
            if (this.CheckIsCanPlay(functionIds[i]) && this.CheckIsShowLevelTips(functionIds[i]))
            {
                functionId = functionIds[i];
                break;
            }
        }

        return functionId;
    }

    /// <summary>
    /// 是否有闯关竞赛飘图标
    /// </summary>
    /// <param name="activityId"></param>
    /// <returns></returns>
    public bool CheckIsEmigratedCompetitionFlyIcon(int activityId)
    {
        GActivityConfig activityConfig = GActivityConfig.getG(activityId);
        if (activityConfig == null)
        {
            return false;
        }

        GEmigratedCompetitionMainConfig mainConfig =
            GEmigratedCompetitionMainConfig.getG(activityConfig.functionID);
        if (mainConfig == null)
        {
            return false;
        }

        // An empty hallFlyIcon disables the fly icon whatever the type.
        if (string.IsNullOrEmpty(mainConfig.hallFlyIcon))
        {
            return false;
        }

        // Only types 1, 2 and 4 show the fly icon.
        if (mainConfig.type != 1 
         && mainConfig.type != 4 
         && mainConfig.type != 2)
        {
            return false;
        }
        
        return true;
    }

    /// <summary>
    /// 获取当前档期的排名
    /// </summary>
    /// <returns></returns>
    public int getRank(int functionId)
    {
        // Returns −1 when the activity config is missing, the activity cannot be joined, or the
        // player has not joined. It also returns −1 once the turn's reward is both claimed and
        // claimable; otherwise it returns GetCurRank.
        int activeId = GActivityConfig.getIDByFunctionID(functionId);
        if (GActivityConfig.getG(activeId) == null)
        {
            Ctrl.errorLog("闯关竞赛获取排名，没有改活动 ", activeId);
            return -1;
        }
        
        if (!hme.hactivity.checkCanJoinActivityForG(activeId))
        {
            return -1;
        }

        if (!this.CheckIsJoinActivity(functionId))
        {
            return -1;
        }

        // Goes through hme.emigratedCompetition instead of this for these checks.
        if (hme.emigratedCompetition.CheckIsReceiveReward(functionId) && hme.emigratedCompetition.CheckIsCanReceiveReward(functionId))
        {
            return -1;
        }
        
        return this.GetCurRank(functionId);

    }

    /// <summary>
    /// 获取积分icon
    /// </summary>
    /// <returns></returns>
    public string GetScoreIcon(int functionId)
    {
        // Dereferences the config directly, so the function must have a main config.
        return GEmigratedCompetitionMainConfig.getG(functionId).hallFlyIcon;
    }

    /// <summary>
    /// 通过活动id获取对应资源url
    /// </summary>
    /// <returns></returns>
    public string GetScoreIconByActivityId(int activityId)
    {
        // An unknown activity id returns an empty string instead of looking up a function.
        GActivityConfig cfg = GActivityConfig.getG(activityId);
        if (cfg == null)
        {
            return "";
        }
        
        return GetScoreIcon(cfg.functionID);
    }

    /// <summary>
    /// 获取当前档期可闯关时间 单位毫秒
    /// </summary>
    /// <returns></returns>
    public long getAdTypeFinishTimeLimit(int functionId, int curLevel)
    {
        // The ad layer type chosen here selects which time limit pair applies.
        int temp = hme.advertise.getAdLayerType(functionId, 1, 0, 0, 1);
        int[] limitTimeArr = GEmigratedCompetitionGroupConfig.getG(functionId, curLevel).finishTimeLimit;

        // finishTimeLimit holds pairs {ad layer type, minutes}. Example: {0,30,1,60} with type 1
        // returns 60 minutes, which is 3,600,000 ms.
        for (int i = 0; i < limitTimeArr.Length; i+=2)
        {
            if (limitTimeArr[i] == temp)
            {
                return limitTimeArr[i + 1] * 60 * 1000;
            }
        }

        // When no pair matches, the first pair's minutes are used.
        return limitTimeArr[1] * 60 * 1000;
    }

    /// <summary>
    /// 是否可领取闯关竞赛奖励
    /// 
    /// </summary>
    /// <param name="functionId"></param>
    /// <returns></returns>
    public bool CheckIsCanReceiveReward(int functionId)
    {
        // Claimable at maxScore for every type. Below it, types above 3 need the new completion
        // rule and the others need the time limit to have passed.
        if (!this.CheckIsCanPlay(functionId))
        {
            return false;
        }
        
        EmigratedCompetitionData data = this._d.functionDataMap.get(functionId);
        GEmigratedCompetitionGroupConfig groupConfig = GEmigratedCompetitionGroupConfig.getG(functionId, data.curLv);
        
        
        if (GetEmigratedCompetitionData(functionId).curScore >= groupConfig.maxScore)
        {
            return true;
        }
        
        GEmigratedCompetitionMainConfig temp =  GEmigratedCompetitionMainConfig.getG(functionId);
        if (temp.type > 3)
        {
            // 新胜场
            return this.CheckNewIsComplete(functionId);
        }
        
        return this.CheckIsTurnTime(functionId);
    }

    /// <summary>
    /// Recomputes robot scores and ranks first, then reports true when the player is at maxScore.
    /// Otherwise it needs every one of the top rankReardMinRank sorted members to have reached
    /// maxScore.
    /// </summary>
    public bool CheckNewIsComplete(int functionId)
    {
        if (!this.CheckIsCanPlay(functionId))
        {
            return false;
        }
        EmigratedCompetitionData data = this._d.functionDataMap.get(functionId);
        GEmigratedCompetitionGroupConfig groupConfig = this.GetGroupConfigByLv(functionId, data.curLv);
        // Rewrites member scores and ranks as a side effect before they are checked below.
        this.CalculateMemberDataAndRank(functionId);
        bool isCanReceive = true;
        if (data.curScore >= groupConfig.maxScore)
        {
            return isCanReceive;
        }
        
        // Example: rankReardMinRank 3 with sorted scores 100, 100, 90 and maxScore 100 gives
        // false, because third place is not full yet.
        for (int i = 0; i < groupConfig.rankReardMinRank; i++)
        {
            if (data.memberList.get(i).score < groupConfig.maxScore)
            {
                isCanReceive = false;
                break;
            }
        }

        return isCanReceive;
    }

    /// <summary>
    /// ....计算积分、排名相关
    /// </summary>
    /// <param name="functionId"></param>
    public void CalculateMemberDataAndRank(int functionId)
    {
        // Same score recomputation and sort as UpdateRobotScore, except that it assigns rank 1..n
        // to each member. It neither touches _is1st nor writes the snapshot.
        if (!this.CheckIsCanPlay(functionId))
        {
            return;
        }
        EmigratedCompetitionData data = this._d.functionDataMap.get(functionId);
        GEmigratedCompetitionGroupConfig groupConfig = this. GetGroupConfigByLv(functionId, data.curLv);
        _tempRankSortConfig = groupConfig;
        if (groupConfig == null)
        {
            Ctrl.errorLog("没有闯关竞赛组配表; functionId:, lv", functionId, data.curLv);
            return;
        }
        data.memberList.forEach((memberData) =>
        {
            if (memberData.type == 1)
            {
                memberData.score = data.curScore;
                memberData.robotAchieveMaxScoreTime = data.achieveMaxScoreTime;
            }
            else
            {
                int score = this.CalculateRobotScore(functionId, memberData, groupConfig);
                // 强制控制在满分数
                if (score > groupConfig.maxScore)
                {
                    score = groupConfig.maxScore;
                }
                memberData.score = score;
            }

        });
        
        // Sorting needs _tempRankSortConfig, assigned above.
        data.memberList.sort(this.OnMemberSort);
        int rank = 0;
        data.memberList.forEach((memberData) =>
        {
            ++rank;
            memberData.rank = rank;
        });
    }

    /// <summary>
    /// True once strictly more than the ad-dependent limit has passed since joining. Example:
    /// joined at T with a 30 minute limit becomes true after T + 1,800,000 ms.
    /// </summary>
    public bool CheckIsTurnTime(int functionId)
    {
        EmigratedCompetitionData data = this._d.functionDataMap.get(functionId);
        long limit = this.getAdTypeFinishTimeLimit(functionId, data.curLv);
        if (DateControl.getTimeMillis() - data.joinActivityTime > limit)
        {
            return true;
        }

        return false;
    }
}
