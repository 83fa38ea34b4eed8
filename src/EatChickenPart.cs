/*
 * Tracks the player's progress in a staged competition, keeping one EatChickenData per function
 * ID. Opening the activity creates or resets that entry. starWarGameResponse starts a round with a
 * member list sent by the server. levelResult adds score after each level the player finishes.
 * gainWarGameRewardResponse closes the round and moves the player to a new grade. Robot members
 * get no live updates: their level count and score are derived from elapsed round time using
 * per-member time and score arrays. Display objects are reused per member ID, and a per-function
 * snapshot of earlier scores and ranks is saved as JSON in player save storage so a waiting view
 * can show the earlier standings.
 */
using System;
using System.Collections.Generic;
using PeltaLor.Analysis;
using hotfix;
using Newtonsoft.Json;
using ShineEngine;
using Tripeaks.Utils;
using UnityEngine;

public class EatChickenPart : PlayerBasePart
{
    public HPlayer hme;
    /** 数据 */
    private EatChickenPartData _d;

    /** 数据缓存：文件存储的数据 */
    private Dictionary<int, List<EatChickenViewCache>> _viewCacheDatas;
    /** 缓存：常用变量 */
    private GEatChickenDanGradingConfig _sortTempConfig;
    /// <summary>
    /// Winning streak as it was before the latest levelResult changed it. It is written inside the
    /// loop over all functions, so it holds the value from the last function that passed the early
    /// checks.
    /// </summary>
    public int BeforEndWinningStreakNum;
    
    /// <summary>
    /// 设置玩家对象
    /// </summary>
    /// <param name="player">玩家对象</param>
    public override void setMe(Player player)
    {
        base.setMe(player);
        hme = (HPlayer) player;
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="data">数据</param>
    public override void setData(BaseData data)
    {
        base.setData(data);

        _d = (EatChickenPartData) data;
    }

    /// <summary>
    /// 获取PartData数据
    /// </summary>
    /// <returns></returns>
    public EatChickenPartData getHPartData()
    {
        return _d;
    }

    /** 创建partData */
    protected override BaseData createPartData()
    {
        return new EatChickenPartData();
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
    
    public override void onActivityOpen(int id, bool atTime)
    {
        base.onActivityOpen(id, atTime);
        // Only activities whose function has an EatChicken main config are handled here. Any other
        // activity returns early.
        int functionId = GActivityConfig.getG(id).functionID;
        if (GEatChickenMainConfig.getG(functionId) == null)
        {
            return;
        }

        EatChickenData data = _d.functionDataMap.get(functionId);
        // On the first open a default entry is created. On a later open the entry is kept, but
        // round progress, claimed rewards and the member list are cleared. curDanGrading is set to
        // 0 so that GetEatChickenData fills in the initial grade again.
        if (data == null)
        {
            data = new EatChickenData();
            data.initDefault();
            _d.functionDataMap.put(functionId, data);
        }
        else
        {
            data.startWarGameTime = 0;
            data.curDanGrading = 0;
            data.warGameNum = 0;
            data.curScore = 0;
            data.enterLevelNum = 0;
            data.winningStreakNum = 0;
            data.gainedWarGameRewardSet.clear();
            data.memberList.clear();
        }
    }

    public override void onActivityClose(int id, bool atTime)
    {
        base.onActivityClose(id, atTime);
        int functionId = GActivityConfig.getG(id).functionID;
        
        if (GEatChickenMainConfig.getG(functionId) == null)
        {
            return;
        }
        EatChickenData data = _d.functionDataMap.get(functionId);
        if (data == null)
        {
            return;
        }
        var startWarGameTime = data.startWarGameTime;
    }

    private bool isRunning(int functionId)
    {
        // A function counts as running when the player can join the activity mapped from it.
        // levelResult, CheckIsShowLevelTips, GetFunctionId and GetLevelEndEatChickenData all use
        // this check.
        int activityId = GActivityConfig.getIDByFunctionID(functionId);
        return hme.hactivity.checkCanJoinActivity(activityId, false);
    }
    
    /// <summary>
    /// 检测是否已经参与了对应的活动
    /// </summary>
    /// <param name="functionId"></param>
    /// <returns></returns>
    public bool CheckIsJoinActivity(int functionId)
    {
        // startWarGameTime is positive only while a round is in progress. It is set to 0 on
        // activity open and to -1 after the round's reward is claimed.
        return GetEatChickenData(functionId).startWarGameTime > 0;
    }
    
    /// <summary>
    /// 获取吃鸡活动数据
    /// </summary>
    /// <param name="functionId"></param>
    /// <returns></returns>
    public EatChickenData GetEatChickenData(int functionId)
    {
        // The entry must already exist, created when the activity opened. A grade of 0 means not
        // yet set and is replaced here by the main config's initDangrading, so callers never see
        // grade 0 while that config value is nonzero.
        EatChickenData data = _d.functionDataMap.get(functionId);
        //初始化初始段位
        if (data.curDanGrading == 0)
        {
            GEatChickenMainConfig config = GEatChickenMainConfig.getG(functionId);
            data.curDanGrading = config.initDangrading;
        }

        return data;
    }
    
    /// <summary>
    /// 请求开始战局
    /// </summary>
    /// <param name="functionId"></param>
    public void starWarGameRequest(int functionId)
    {
        // The server's answer arrives through starWarGameResponse.
        ReceiveEatChickenStarWarGameRequest.create(functionId).send();
    }

    /// <summary>
    /// 响应开始战局协议
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="startWarGameTime"></param>
    /// <param name="curDanGrading"></param>
    /// <param name="warGameNum"></param>
    /// <param name="memberList"></param>
    public void starWarGameResponse(int functionId, long startWarGameTime, int curDanGrading,
        int warGameNum, SList<EatChickenMemberData> memberList)
    {
        // Values from the server replace the round data, and the local score, level and streak
        // counters restart at zero. The entry must already exist in the map.
        EatChickenData data = _d.functionDataMap.get(functionId);
        data.startWarGameTime = startWarGameTime;
        data.curDanGrading = curDanGrading;
        data.warGameNum = warGameNum;
        data.memberList = memberList;
        data.curScore = 0;
        data.enterLevelNum = 0;
        data.winningStreakNum = 0;

        // The saved snapshot is rebuilt with zero scores for the new members, and the reused view
        // objects are cleared, so nothing displayed from the previous round carries over.
        InitViewOpenData(functionId);
        _playerViewDatas.Clear();
        LogEatChickenPhraseStart(data.curDanGrading);
        
        
        me.dispatch(EventType.EatChicken_OnStarWarGame, null);
    }

    /// <summary>
    /// 请求领取战局奖励
    /// </summary>
    /// <param name="functionId"></param>
    public void gainWarGameRewardRequest(int functionId)
    {
        EatChickenData data = GetEatChickenData(functionId);
        // The current round number is sent so the reward can be matched to this round.
        ReceiveEatChickenGainWarGameRewardRequest.create(functionId, data.warGameNum).send();
    }

    /// <summary>
    /// 回复领取战局奖励
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="warGameNum"></param>
    public void gainWarGameRewardResponse(int functionId, int warGameNum)
    {
        EatChickenData data = _d.functionDataMap.get(functionId);
        
        // Logging has to run before the grade changes below, because it reads the current grade,
        // score and member list to work out the reward and the promotion flag.
        LogEatChickenPhraseFinish(functionId);
        
        data.gainedWarGameRewardSet.add(warGameNum);
        // -1 marks the round as finished, so levelResult and CheckIsShowLevelTips stop counting
        // and CheckIsJoinActivity returns false.
        data.startWarGameTime = -1;

        //达标晋级 未达标就掉到配置上的段位
        int riseDangrading = 0;
        GEatChickenDanGradingConfig danGradingConfig = GEatChickenDanGradingConfig.getG(functionId, data.curDanGrading);
        // Promotion needs a positive scoreLimit that curScore has reached. Otherwise the demotion
        // target applies, and a config value of 0 keeps the current grade. Example: with
        // scoreLimit 100, curScore 120 and riseDangrading 5, the grade becomes 5. With curScore 80
        // and demotionDangrading 0, the grade stays the same. A scoreLimit of -1 always takes the
        // demotion branch.
        if (danGradingConfig.scoreLimit > 0 && danGradingConfig.scoreLimit <= data.curScore)
        {
            riseDangrading = danGradingConfig.riseDangrading > 0 ? danGradingConfig.riseDangrading : danGradingConfig.danGradingId;
        }
        else
        {
            riseDangrading = danGradingConfig.demotionDangrading > 0 ? danGradingConfig.demotionDangrading : danGradingConfig.danGradingId;
        }
        data.curDanGrading = riseDangrading;
        me.dispatch(EventType.EatChicken_OnGainWarGameReward, null);
    }

    
    /// <summary>
    /// 结果通知
    /// </summary>
    /// <param name="result">是否通关</param>
    /// <param name="enterRate">进图概率</param>
    public void levelResult(bool result, int enterRate)
    {
        // One level result is applied to every function's data. Each return inside the lambda
        // skips only the current function.
        _d.functionDataMap.forEach((int functionId, EatChickenData data) =>
        {
            //我自己的活动
            if (!isRunning(functionId))
            {
                return;
            }
            if (data.startWarGameTime <= 0)
            {
                return;
            }
            GEatChickenMainConfig mainConfig = GEatChickenMainConfig.getG(functionId);
            
            if (mainConfig == null)
            {
                return;
            }
            
            GEatChickenDanGradingConfig danGradingConfig = GEatChickenDanGradingConfig.getG(functionId, data.curDanGrading);
            
            if (danGradingConfig == null)
            {
                return;
            }
            //该阶段 战局到时间了
            if (danGradingConfig.warGameTime > 0 && data.startWarGameTime + danGradingConfig.warGameTime * 60 * 1000 < DateControl.getCurrentTimeMillis())
            {
                return;
            }

            //该段位未到限制进入关卡数量
            if (danGradingConfig.enterLevelLimit > 0 && danGradingConfig.enterLevelLimit <= data.enterLevelNum)
            {
                return;
            }
            
            //战力没到上限
            if (danGradingConfig.scoreLimit > 0 && danGradingConfig.scoreLimit <= data.curScore)
            {
                return;
            }
            
            //没到限制则增加通关数量
            if (danGradingConfig.enterLevelLimit > 0)
            {
                data.enterLevelNum++;
                
            }
            
            int beforeWinningStreakNum = data.winningStreakNum;

            BeforEndWinningStreakNum = data.winningStreakNum;
            //通关失败 连胜次数清零
            if (!result)
            {
                data.winningStreakNum = 0;
                Ctrl.localLog("吃鸡活动,通关失败,连胜次数清零,functionId,beforeWinningStreakNum", functionId, beforeWinningStreakNum);
                return;
            }
            
            data.winningStreakNum++;
            
            
            //计算通关所得积分
            int baseScore;
            int scoreRate;
            int doubleScoreRate = 1;
            int winScoreIndex = -1;
            
            // enterRate is a 1-based index into addScore, and values past the end use the last
            // element. Example: with addScore {10,20,30}, enterRate 5 clamps to index 2 and gives
            // 30.
            int rateIndex = enterRate - 1;
            int[] addScoreArray = mainConfig.addScore;
            if (rateIndex >= addScoreArray.Length)
            {
                rateIndex = addScoreArray.Length - 1;
            }
            baseScore = addScoreArray[rateIndex];
            
            int[] winningNumArray = mainConfig.winningNum;
            int[] winningNumDoubleArray = mainConfig.winningNumDouble;
            // winningNum is read as ascending: the loop keeps the last threshold not above the
            // streak and stops at the first larger one. Example: with winningNum {3,5} and
            // winningNumDouble {2,3}, a streak of 4 gives multiplier 2, a streak of 6 gives 3, and
            // a streak of 2 keeps 1.
            for (int i = 0; i < winningNumArray.Length; i++)
            {
                if (winningNumArray[i] <= data.winningStreakNum)
                {
                    winScoreIndex = i;
                }
                else
                {
                    break;
                }
            }
            
            if (winScoreIndex >= 0)
            {
                doubleScoreRate = winningNumDoubleArray[winScoreIndex];
            }

            scoreRate = baseScore * doubleScoreRate;
            
            int beforeScore = data.curScore;
            long achieveTargetScoreTime = 0;
            
            // With a positive score limit, the gain is capped at the remaining distance: limit
            // 100, current 90 and a gain of 30 add only 10. Reaching the limit or the level limit
            // stamps the player's achieve time, which later breaks ties when ranking.
            if (danGradingConfig.scoreLimit > 0)
            {
                int curNeedScore = danGradingConfig.scoreLimit - beforeScore;
                data.curScore += curNeedScore > scoreRate ? scoreRate : curNeedScore;
                if ((data.curScore >= danGradingConfig.scoreLimit || (danGradingConfig.enterLevelLimit > 0 && data.enterLevelNum >= danGradingConfig.enterLevelLimit)))
                {
                    EatChickenMemberData memberData = getPlayerMemberData(data.memberList);
                    if (memberData != null)
                    {
                        memberData.achieveTargetScoreTime = DateControl.getCurrentTimeMillis();
                        achieveTargetScoreTime = memberData.achieveTargetScoreTime;
                    }
                }
            }
            else
            {
                // Without a positive limit the score adds up uncapped. The achieve time is stamped
                // only when the level limit is reached, and the member's score is copied at the
                // same moment.
                data.curScore += scoreRate;
                if (danGradingConfig.enterLevelLimit > 0 && data.enterLevelNum >= danGradingConfig.enterLevelLimit)
                {
                    EatChickenMemberData memberData = getPlayerMemberData(data.memberList);
                    if (memberData != null)
                    {
                        memberData.curScore = data.curScore;
                        memberData.achieveTargetScoreTime = DateControl.getCurrentTimeMillis();
                        achieveTargetScoreTime = memberData.achieveTargetScoreTime;
                    }
                    else
                    {
                        me.errorLog("吃鸡活动,通关结算,玩家成员数据获取异常,functionId", functionId);
                    }
                    
                }
            }

            // The player's member entry is given the current score so that rankings built from
            // member data include it.
            getPlayerMemberData(data.memberList).curScore = data.curScore;
            Ctrl.localLog("吃鸡活动,通关积分计算,完成,functionId,danGradingId,warGameNum,winningStreakNum,curScore,scoreLimit,enterLevelNum,enterLevelNumLimit,achieveTime",
                functionId, data.curDanGrading, data.warGameNum, data.winningStreakNum,
                data.curScore, danGradingConfig.scoreLimit,
                data.enterLevelNum, danGradingConfig.enterLevelLimit, achieveTargetScoreTime);
        });
    }

    private EatChickenMemberData getPlayerMemberData(SList<EatChickenMemberData> memberList)
    {
        // Returns the first member of type 1, the entry used as the player's own, or null when
        // there is none.
        for (int i = 0; i < memberList.Count; i++)
        {
            if (memberList.get(i).type == 1)
            {
                return memberList.get(i);
            }
        }

        return null;
    }

    /// <summary>
    /// 检测当前战局是否已经结束
    /// </summary>
    /// <returns></returns>
    public bool CheckGameWarIdEnd(int functionId)
    {
        // The round ends once the elapsed time reaches warGameTime minutes. Before that, a stage
        // with scoreLimit -1 ends only when every member has reached enterLevelLimit: the player
        // by its own count, robots by their time tables. A score-gated stage ends when the player
        // reaches scoreLimit or a positive level limit.
        EatChickenData eatChickenData = GetEatChickenData(functionId);
        GEatChickenDanGradingConfig config = GEatChickenDanGradingConfig.getG(functionId, eatChickenData.curDanGrading);
        long tempDiff = DateControl.getTimeMillis()-eatChickenData.startWarGameTime;
        //时间过去之后便结束当前战局
        if (tempDiff >= config.warGameTime * 60 * 1000)
        {
            return true;
        }
        else
        {
            // Elapsed seconds, used to compare against the robots' time tables.
            int tempWarSecond = (int)tempDiff / 1000;
            SList<EatChickenMemberData> memberDatas = eatChickenData.memberList;
            if (config.scoreLimit == -1)
            {
                bool isGetMax = true;
                for (int i = 0; i < memberDatas.Count; i++)
                {
                    EatChickenMemberData memberData = memberDatas.get(i);
                    if (memberData.type == 1)
                    {
                        if (eatChickenData.enterLevelNum < config.enterLevelLimit)
                        {
                            isGetMax = false;
                            break;
                        }
                    }
                    else
                    {
                        if (!CheckMemberEnterLevelNum(memberData, config.enterLevelLimit, tempWarSecond))
                        {
                            isGetMax = false;
                            break;
                        }
                    }
                }

                return isGetMax;
            }
            else
            {
                EatChickenMemberData playerData = getPlayerMemberData(memberDatas);
                if (eatChickenData.curScore >= config.scoreLimit)
                {
                    return true;
                }

                if (config.enterLevelLimit > 0 && eatChickenData.enterLevelNum >= config.enterLevelLimit)
                {
                    return true;
                }

            }
        }
        return false;
    }
    
    /// <summary>
    /// 检测机器人是否到达所需进入副本数量
    /// </summary>
    /// <returns></returns>
    public bool CheckMemberEnterLevelNum(EatChickenMemberData memberData, int enterLevelLimit, int tempDiff)
    {
        // A robot counts one level for each time entry strictly below the elapsed seconds.
        // Example: with times {30,90,150} and 100 s elapsed it has entered 2 levels, which meets a
        // limit of 2.
        int[] robotLevelTimeArray = memberData.robotLevelTimeArray;
        int tempEnterLevelNum = 0;
        for (int i = 0; i < robotLevelTimeArray.Length; i++)
        {
            if (tempDiff > robotLevelTimeArray[i])
            {
                tempEnterLevelNum += 1;
            }
        }

        return tempEnterLevelNum >= enterLevelLimit;
    }

    /// <summary>
    /// 检测玩家是否淘汰
    /// </summary>
    /// <returns></returns>
    public bool CheckIsEliminate(int functionId)
    {
        EatChickenData eatChickenData = GetEatChickenData(functionId);
        GEatChickenDanGradingConfig config = GEatChickenDanGradingConfig.getG(functionId, eatChickenData.curDanGrading);
        // The player counts as eliminated while the score is below scoreLimit. This is only
        // meaningful for score-gated stages.
        if (eatChickenData.curScore >= config.scoreLimit)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 获取当前冠军赛排名
    /// </summary>
    /// <returns></returns>
    public int GetCurChampionRank(int functionId)
    {
        EatChickenData eatChickenData = GetEatChickenData(functionId);
        SList<EatChickenMemberData> memberList = eatChickenData.memberList;
        
        // The stored member list is sorted in place, so its order changes for later readers. The
        // rank is the player's 1-based position, or 1 when no type 1 member exists.
        memberList.sort(OnChampionMemberSort);
        int rank = 1;
        for (int i = 0; i < memberList.Count; i++)
        {
            if (memberList.get(i).type == 1)
            {
                rank = i +1;
                break;
            }
        }
        
        return rank;
    }

    /// <summary>
    /// 冠军赛玩家积分排序规则
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    private int OnChampionMemberSort(EatChickenMemberData x, EatChickenMemberData y)
    {
        // Higher scores come first, and ties go to the earlier achieve time. A member never
        // stamped keeps time 0 and so sorts ahead of stamped members with the same score.
        if (x.curScore == y.curScore)
        {
            return x.achieveTargetScoreTime.CompareTo(y.achieveTargetScoreTime);
        }

        return y.curScore.CompareTo(x.curScore);
    }

    /// <summary>
    /// 获取玩家显示数据缓存（仅供战局等待界面使用）
    /// </summary>
    /// <returns></returns>
    public List<EatChickenPlayerViewData> GetPlayerViewCacheDatas(int functionId)
    {
        // Display values come from the saved snapshot rather than the live data, and the ranking
        // is computed from those snapshot values.
        EatChickenData eatChickenData = GetEatChickenData(functionId);
        List<EatChickenPlayerViewData> playerViewList = new List<EatChickenPlayerViewData>();
        //玩家奖项缓存的显示数据
        SList<EatChickenMemberData> members = eatChickenData.memberList;
        for (int i = 0; i < members.Count; i++)
        {
            EatChickenMemberData member = members.get(i);
            EatChickenPlayerViewData playerViewData;
            //必须重写玩家数据
            if (!_playerViewDatas.TryGetValue(member.memberId, out playerViewData))
            {
                playerViewData = new EatChickenPlayerViewData();
                _playerViewDatas.Add(member.memberId, playerViewData);
            }
            playerViewData.MemberId = member.memberId;
            playerViewData.MemberData = member;

            //本地存储的数据
            playerViewData.ViewCache = GetViewOpenBeforeDataByTrack(functionId, member.memberId);
            playerViewData.EnterLevelNum = playerViewData.ViewCache.EnterLevelNum;
            playerViewData.TempScore = playerViewData.ViewCache.Score;
            playerViewList.Add(playerViewData);
        }
        PlayerViewDataSort(functionId, playerViewList, "cache");

        return playerViewList;
    }

    /// <summary>
    /// 获取战局中玩家显示数据
    /// </summary>
    /// <returns>The player view cache datas.</returns>
    /// <param name="type">0 全部 1玩家 2机器人</param>
    public List<EatChickenPlayerViewData> GetPlayerViewDatas(int functionId, int type)
    {
        EatChickenData eatChickenData = GetEatChickenData(functionId);
        List<EatChickenPlayerViewData> playerViewList = new List<EatChickenPlayerViewData>();

        SList<EatChickenMemberData> members = eatChickenData.memberList;

        //当前战局时长
        long warTotolMinute = GEatChickenDanGradingConfig.getG(functionId, eatChickenData.curDanGrading).warGameTime *
                              TimeUtils.minuteTime;
        //当前已进行时间
        long tempDiff = (DateControl.getTimeMillis() - eatChickenData.startWarGameTime);
        tempDiff = tempDiff > warTotolMinute ? warTotolMinute : tempDiff;
        int tempWarSecond = (int) tempDiff / 1000;
        
        //玩家与缓存中的机器人显示数据
        for (int i = 0; i < members.Count; i++)
        {
            EatChickenMemberData member = members.get(i);
            EatChickenPlayerViewData playerViewData;
            //必须重写玩家数据
            if (!_playerViewDatas.TryGetValue(member.memberId, out playerViewData))
            {
                playerViewData = new EatChickenPlayerViewData();
                _playerViewDatas.Add(member.memberId, playerViewData);
            }

            playerViewData.MemberId = member.memberId;
            playerViewData.MemberData = member;

            playerViewData.ViewCache = GetViewOpenBeforeDataByTrack(functionId, member.memberId);

            // type 0 updates every member, 1 only the player, 2 only robots. Members that are
            // filtered out keep the values from earlier calls.
            if (member.type == 1 && type != 2)
            {
                playerViewData.EnterLevelNum = eatChickenData.enterLevelNum;
                playerViewData.WinningStreakNum = eatChickenData.winningStreakNum;
                playerViewData.TempScore = eatChickenData.curScore;
            }

            if (member.type == 2 && type != 1)
            {
                int[] robotLevelTimeArray = member.robotLevelTimeArray;
                int tempEnterLevelNum = 0;
                for (int j = 0; j < robotLevelTimeArray.Length; j++)
                {
                    if (tempWarSecond > robotLevelTimeArray[j])
                    {
                        tempEnterLevelNum += 1;
                    }
                }

                playerViewData.EnterLevelNum = tempEnterLevelNum;
                // A robot's score is the cumulative entry for the number of levels entered.
                // Example: robotScoreArray {5,12,20} with 2 levels entered gives 12.
                // member.curScore is overwritten as well, so member-based ranking sees the same
                // score.
                if (tempEnterLevelNum == 0)
                {
                    member.curScore = 0;
                }
                else
                {
                    member.curScore = member.robotScoreArray[tempEnterLevelNum - 1];
                }

                playerViewData.TempScore = member.curScore;
            }
            
            //需要记录下缓存数据
            if (type == 1)
            {
                if (member.type != 2)
                {
                    //从当前数据中获取
                    playerViewData.ViewCache.Rank = playerViewData.TempRank;
                }   
                else
                {
                    playerViewData.ViewCache.EnterLevelNum = playerViewData.EnterLevelNum;
                    playerViewData.ViewCache.Score = playerViewData.TempScore;
                    playerViewData.ViewCache.Rank = playerViewData.TempRank;
                }
            }
            
            playerViewList.Add(playerViewData);
        }
        // The tag only labels the log lines.
        PlayerViewDataSort(functionId, playerViewList, type.ToString());

        return playerViewList;
    }

    /// <summary>
    /// 排序
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="playerViewDatas"></param>
    /// <param name="tag"></param>
    private void PlayerViewDataSort(int functionId, List<EatChickenPlayerViewData> playerViewDatas, string tag)
    {
        //缓存当前排序规则
        EatChickenData eatChickenData = GetEatChickenData(functionId);
        _sortTempConfig = GEatChickenDanGradingConfig.getG(functionId, eatChickenData.curDanGrading);
        // scoreLimit -1 selects the ordering with tie breaks. Otherwise only the score decides,
        // and because List.Sort is not stable, equal scores may come out in any order.
        if (_sortTempConfig.scoreLimit == -1)
        {
            playerViewDatas.Sort(OnChampionPlayerViewSort);
        }
        else
        {
            playerViewDatas.Sort(OnEliminatePlayerViewSort);
        }

        for (int i = 0; i < playerViewDatas.Count; i++)
        {
            EatChickenPlayerViewData playerViewData = playerViewDatas[i];
            // Ranks are 1-based positions after the sort.
            playerViewData.TempRank = i + 1;
            Ctrl.localLog($"{tag}--memberId:{playerViewData.MemberId}" +
                          $",score:{playerViewData.TempScore}" +
                          $",levelNum:{playerViewData.EnterLevelNum}" + 
                          $"Rank:{playerViewData.TempRank}" +
                          $"CacheRank:{playerViewData.ViewCache.Rank}");
        }
    }

    /// <summary>
    /// 冲榜赛显示数据排序规则
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    private int OnEliminatePlayerViewSort(EatChickenPlayerViewData x, EatChickenPlayerViewData y)
    {
        return y.TempScore.CompareTo(x.TempScore);
    }

    /// <summary>
    /// 冠军赛显示数据排序规则
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    private int OnChampionPlayerViewSort(EatChickenPlayerViewData x, EatChickenPlayerViewData y)
    {
        if (x.TempScore != y.TempScore)
        {
            return y.TempScore.CompareTo(x.TempScore);
        }

        // On equal scores the earlier achieve time wins, then the lower member type, which puts
        // the type 1 member ahead of type 2 robots.
        if (x.MemberData.achieveTargetScoreTime != y.MemberData.achieveTargetScoreTime)
        {
            return x.MemberData.achieveTargetScoreTime.CompareTo(y.MemberData.achieveTargetScoreTime);
        }

        return x.MemberData.type.CompareTo(y.MemberData.type);
    }
    
    public int GetRiseReward(int function, int curLv)
    {
        GEatChickenDanGradingConfig config = GEatChickenDanGradingConfig.getG(function, curLv);
        int rewardId = 0;
        // Each riseRewardInfos row is {min level, max level exclusive, reward id}. The first row
        // whose range contains the player's level is used, and 0 means no reward. Example: row
        // {10,20,300} matches level 15 but not level 20.
        int playerLv = hme.hrole.getNormalLeveLevel();
        for (int i = 0; i < config.riseRewardInfos.Length; i++)
        {
            int[] conditionInfo = config.riseRewardInfos[i];
            if (playerLv >= conditionInfo[0] && playerLv < conditionInfo[1])
            {
                rewardId = conditionInfo[2];
                break;
            }
        }
        Ctrl.localLog("吃鸡活动,淘汰赛奖励,functionId,curLv, rewardId", function, curLv, rewardId);
        return rewardId;
    }

    public int GetRankReward(int function, int rank, int curLv)
    {
        GEatChickenDanGradingConfig config = GEatChickenDanGradingConfig.getG(function, curLv);
        int rewardId = 0;
        // Each rankRewardInfos row is {rank, min level, max level exclusive, reward id}. The rank
        // and the level range must both match, and the first matching row wins.
        int playerLv = hme.hrole.getNormalLeveLevel();
        for (int i = 0; i < config.rankRewardInfos.Length; i++)
        {
            int[] conditionInfo = config.rankRewardInfos[i];
            if (conditionInfo[0] == rank && playerLv >= conditionInfo[1] && playerLv < conditionInfo[2])
            {
                rewardId = conditionInfo[3];
                break;
            }
        }
        Ctrl.localLog("吃鸡活动,冠军赛奖励,functionId,rank,curLv, rewardId", function, rank, curLv, rewardId);
        return rewardId;
    }

    public bool CheckIsShowLevelTips(int functionId)
    {
        // Uses the same gating as levelResult for one function: true only while a round is running
        // and the next level result would still count.
        if (!isRunning(functionId))
        {
            return false;
        }
        EatChickenData eatChickenData = GetEatChickenData(functionId);
        if (eatChickenData.startWarGameTime <= 0)
        {
            return false;
        }
        GEatChickenMainConfig mainConfig = GEatChickenMainConfig.getG(functionId);
            
        if (mainConfig == null)
        {
            return false;
        }
            
        GEatChickenDanGradingConfig danGradingConfig = GEatChickenDanGradingConfig.getG(functionId, eatChickenData.curDanGrading);
            
        if (danGradingConfig == null)
        {
            return false;
        }
        //该阶段 战局到时间了
        if (danGradingConfig.warGameTime > 0 && eatChickenData.startWarGameTime + danGradingConfig.warGameTime * 60 * 1000 < DateControl.getCurrentTimeMillis())
        {
            return false;
        }

        //该段位未到限制进入关卡数量
        if (danGradingConfig.enterLevelLimit > 0 && danGradingConfig.enterLevelLimit <= eatChickenData.enterLevelNum)
        {
            return false;
        }
            
        //战力没到上限
        if (danGradingConfig.scoreLimit > 0 && danGradingConfig.scoreLimit <= eatChickenData.curScore)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 获得通关战力
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="enterRate"></param>
    /// <param name="dataWinningStreakNum"></param>
    /// <returns></returns>
    public int GetSuccessScore(int functionId, int enterRate, int dataWinningStreakNum)
    {
        // Computes the score a win would add with the same base-times-multiplier rule as
        // levelResult, but for a streak given by the caller and without the remaining-distance
        // cap.
        EatChickenData data = GetEatChickenData(functionId);
        GEatChickenMainConfig mainConfig = GEatChickenMainConfig.getG(functionId);
            
        if (mainConfig == null)
        {
            return 0;
        }
        //战力
        int baseScore;
        int scoreRate;
        int doubleScoreRate = 1;
        int winScoreIndex = -1;
            
        int rateIndex = enterRate - 1;
        int[] addScoreArray = mainConfig.addScore;
        if (rateIndex >= addScoreArray.Length)
        {
            rateIndex = addScoreArray.Length - 1;
        }
        baseScore = addScoreArray[rateIndex];
            
        int[] winningNumArray = mainConfig.winningNum;
        int[] winningNumDoubleArray = mainConfig.winningNumDouble;
        for (int i = 0; i < winningNumArray.Length; i++)
        {
            if (winningNumArray[i] <= dataWinningStreakNum)
            {
                winScoreIndex = i;
            }
            else
            {
                break;
            }
        }
            
        if (winScoreIndex >= 0)
        {
            doubleScoreRate = winningNumDoubleArray[winScoreIndex];
        }

        scoreRate = baseScore * doubleScoreRate;
        return scoreRate;
    }

    public int GetFunctionId()
    {
        // Scans every main config and returns the last running one in dictionary iteration order,
        // or -1 when none is running.
        int functionId = -1;
        //我的活动
        GEatChickenMainConfig.getGDic().forEachValue((GEatChickenMainConfig eatChickenMainConfig) =>
        {
            if (isRunning(eatChickenMainConfig.id))
            {
                functionId = eatChickenMainConfig.id;
            }
        });
        return functionId;
    }

    /// <summary>
    /// 当前关卡结束时检测是否满足领取条件，满足则可创建战局结算界面
    /// </summary>
    /// <param name="functionId"></param>
    public  EatChickenData GetLevelEndEatChickenData(int functionId)
    {
        if (!isRunning(functionId))
        {
            return null;
        }

        // This is reached only for a running function, and the returned data has its initial grade
        // filled in.
        EatChickenData data = GetEatChickenData(functionId);
        if (data == null)
        {
            return null;
        }

        return data;
    }

    private void LogEatChickenPhraseStart(int danGrading)
    {
        EventTracker.Instance().Add("eatchicken_rank",danGrading).LogEvent("eatchicken_phrase_start");
    }

    private void LogEatChickenPhraseFinish(int functionId)
    {
        // Reads grade, score and members before gainWarGameRewardResponse changes them. Stages
        // with scoreLimit -1 report a rank reward, while score-gated stages report a rise reward
        // only when promoted.
        EatChickenData data = _d.functionDataMap.get(functionId);
        GEatChickenDanGradingConfig danGradingConfig = GEatChickenDanGradingConfig.getG(functionId, data.curDanGrading);
        EatChickenMemberData memberData = getPlayerMemberData(data.memberList);

        int rewardId = 0;
        bool promote = false;
        if (danGradingConfig.scoreLimit == -1)
        {
            //冲榜赛获取
            int curRank = GetCurChampionRank(functionId);
            rewardId = GetRankReward(functionId, curRank, data.curDanGrading);
        }
        else
        {
            promote = !CheckIsEliminate(functionId);
            if (promote)
            {
                rewardId = GetRiseReward(functionId, data.curDanGrading);
            }
        }
        //玩家在这个段位停留了多少时间
        long playerFinishTime = memberData.achieveTargetScoreTime - data.startWarGameTime;
        playerFinishTime /= 1000;
        //NPC在这个段位的停留时间
        int[] robotFinishTimes = new int[data.memberList.Count - 1];
        int index = 0;
        for (int i = 0; i < data.memberList.Count; i++)
        {
            EatChickenMemberData tempData = data.memberList[i];
            if (tempData.type == 1)
            {
                continue;
            }

            robotFinishTimes[index] = tempData.robotLevelTimeArray[tempData.robotLevelTimeArray.Length - 1];
            index++;
        }
        
        EventTracker.Instance().Add("eatchicken_rank",data.curDanGrading)
            .Add("reward_id",rewardId)
            .Add("eatchicken_point",data.curScore)
            .Add("eatchicken_game_count",data.enterLevelNum)
            .Add("if_promote",promote)
            .Add("robots_finish_time",robotFinishTimes)
            .Add("player_finish_time",playerFinishTime)
            .LogEvent("eatchicken_phrase_finish");
    }
        
    /// <summary>
    /// 重置缓存数据 排行数据
    /// </summary>
    /// <param name="functionId"></param>
    private void InitViewOpenData(int functionId)
    {
        // Builds a fresh zero-score snapshot for the current members and saves it, replacing any
        // earlier stored snapshot for this function.
        EatChickenData data = _d.functionDataMap.get(functionId);
        if (_viewCacheDatas == null)
        {
            _viewCacheDatas = new Dictionary<int, List<EatChickenViewCache>>();
        }

        if (!_viewCacheDatas.ContainsKey(functionId))
        {
            _viewCacheDatas.Add(functionId, new List<EatChickenViewCache>());
        }

        _viewCacheDatas[functionId].Clear();
        EatChickenMemberData tempData;
        for (int i = 0; i < data.memberList.Count; i++)
        {
            tempData = data.memberList.get(i);
            EatChickenViewCache viewCache = new EatChickenViewCache();
            viewCache.MemberId = tempData.memberId;
            viewCache.Score = 0;
            _viewCacheDatas[functionId].Add(viewCache);
        }

        SaveViewOpenBeforeData(functionId);
    }

    /// <summary>
    /// 根据memberId获取到战局开启前的显示数据
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="memberId"></param>
    /// <returns></returns>
    public EatChickenViewCache GetViewOpenBeforeDataByTrack(int functionId, int memberId)
    {
        // The snapshot is loaded on first access for a function. An unknown memberId gets a
        // zero-score entry appended in memory, which is written out only by the next save.
        if (_viewCacheDatas == null || !_viewCacheDatas.ContainsKey(functionId))
        {
            LoadViewOpenBeforeData(functionId);
        }

        EatChickenViewCache viewCache = null;
        List<EatChickenViewCache> viewCaches = _viewCacheDatas[functionId];
        for (int i = 0; i < viewCaches.Count; i++)
        {
            if (viewCaches[i].MemberId == memberId)
            {
                viewCache = viewCaches[i];
                break;
            }
        }

        if (viewCache == null)
        {
            //如果拿不到,重新初始化
            viewCache = new EatChickenViewCache();
            viewCache.MemberId = memberId;
            viewCache.Score = 0;
            viewCaches.Add(viewCache);
        }
        return viewCache;
    }

    /// <summary>
    /// 获取开启战局之前缓存的数据
    /// </summary>
    private void LoadViewOpenBeforeData(int functionId)
    {
        //在初始化有数据的话，直接读，如果在第一个战局中，就去初始化
        string tempStr = HGameC.playerSave.getString(EmigratedCompetitionUtil.GetViewCacheDefine(functionId));
        // The storage key comes from EmigratedCompetitionUtil for each function. A stored string
        // is parsed as a JSON list of snapshot entries. When nothing is stored, a zero snapshot is
        // built and saved instead.
        if (!string.IsNullOrEmpty(tempStr))
        {
            Ctrl.localLog("tempStr "+tempStr);
            if (_viewCacheDatas == null)
            {
                _viewCacheDatas = new Dictionary<int, List<EatChickenViewCache>>();
            }

            if (!_viewCacheDatas.ContainsKey(functionId))
            {
                _viewCacheDatas[functionId] = JsonUtility.FromJson<Serialization<EatChickenViewCache>>(tempStr).ToList();
            }
            else
            {
                _viewCacheDatas.Add(functionId, JsonUtility.FromJson<Serialization<EatChickenViewCache>>(tempStr).ToList());
            }
        }
        else
        {
            InitViewOpenData(functionId);
        }
    }

    //保存缓存数据
    private void SaveViewOpenBeforeData(int functionId)
    {
        // Writes the function's whole list under the same key that LoadViewOpenBeforeData reads.
        string content = JsonUtility.ToJson(new Serialization<EatChickenViewCache>(_viewCacheDatas[functionId]));
        Ctrl.localLog($"吃鸡活动{functionId.ToString()}缓存数据:{content}");
        HGameC.playerSave.setString(EmigratedCompetitionUtil.GetViewCacheDefine(functionId), content);
    }

    //上次排名数据更新到本地
    public void UpdateViewOpenData(int functionId)
    {

        // Copies the current display values into the snapshot and saves it. A view object must
        // exist for every member, so GetPlayerViewDatas or GetPlayerViewCacheDatas has to run
        // after the last round start, because starting a round clears _playerViewDatas and the
        // dictionary indexer throws on a missing key.
        EatChickenData eatChickenData = _d.functionDataMap.get(functionId);
        for (int i = 0; i < eatChickenData.memberList.Count; i++)
        {
            EatChickenMemberData tempMemberData = eatChickenData.memberList.get(i);
            EatChickenViewCache viewCache = GetViewOpenBeforeDataByTrack(functionId, tempMemberData.memberId);
            EatChickenPlayerViewData playerViewData = _playerViewDatas[tempMemberData.memberId];
            viewCache.Score = playerViewData.TempScore;
            viewCache.Rank = playerViewData.TempRank;
            viewCache.EnterLevelNum = playerViewData.EnterLevelNum;
            viewCache.WinningStreakNum = playerViewData.WinningStreakNum;
        }
        
        SaveViewOpenBeforeData(functionId);
    }

    /// <summary>
    /// Display objects per memberId, shared by the view getters, the sort and UpdateViewOpenData.
    /// The dictionary is cleared each time a round starts.
    /// </summary>
    private Dictionary<int, EatChickenPlayerViewData> _playerViewDatas = new Dictionary<int, EatChickenPlayerViewData>();
}
