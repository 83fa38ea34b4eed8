/*
 * Keeps each player's progress in the mini-game modes, keyed by function id. Each entry holds a
 * current level and a node-reward high-water mark, and is created on first lookup. Victory,
 * node-reward claims and shop purchases change that local state, the bag or currency first. They
 * then queue an offline work record and log an analytics event. CheckSubGameFuncId picks which
 * mode applies, and the entry, red-point, tip and first-step queries call it before reading
 * progress. The timestamp EnterGameInner records is what GameVictory and GameFail subtract to
 * report play time.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using GamePlus;
using GamePlus.Analysis;
using GamePlus.manager;
using Hotfix.subGame;
using ShineEngine;
using src.hotfix.logUtils;
using UnityEngine;

public class SubGamePart:PlayerBasePart
{
    /// <summary>
    /// Typed view of the owning player, set by setMe. Bag, role, system, advertise and function
    /// lookups all go through it.
    /// </summary>
    public HPlayer hme;

    /// <summary>
    /// Typed part data set by setData. Its funcMap holds one SubGameData per function id.
    /// </summary>
    private SubGamePartData _d;

    /// <summary>
    /// Set only by EnterGameInner. It stays 0 until the first successful entry and is overwritten
    /// on each later one.
    /// </summary>
    private long _enterTimeMillis;
    
    public override void setMe(Player player)
    {
        base.setMe(player);
        // A direct cast, so a player that is not an HPlayer throws InvalidCastException here
        // rather than leaving hme null.
        this.hme=(HPlayer)player;
    }
    
    public override void setData(BaseData data)
    {
        base.setData(data);
        // A direct cast, so data of any other type throws InvalidCastException instead of leaving
        // _d null.
        this._d=(SubGamePartData)data;
    }

    public SubGamePartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new SubGamePartData();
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
    /// Sets currLevel to 1 even when an entry already exists, so calling it on a stored entry would
    /// reset progress. GetSubGameData calls it only when the key is absent.
    /// </summary>
    private void InitData(int functionId)
    {
        var funcMap = _d.funcMap;
        var subGameData = funcMap.get(functionId);
        if (subGameData == null)
        {
            subGameData = new SubGameData();
            subGameData.initDefault();
            funcMap.put(functionId,subGameData);
        }
        // currLevel is the next level to play, not the last one passed. A fresh entry at 1
        // therefore has nothing passed: CheckLevelIsPass(id, 1) is 1 < 1, which is false.
        subGameData.currLevel = 1;
    }
    
    /// <summary>
    /// Creates the entry when missing, so every read-only query below can also add an entry to the
    /// saved data.
    /// </summary>
    public SubGameData GetSubGameData(int functionId)
    {
        if (!_d.funcMap.contains(functionId))
        {
            InitData(functionId);
        }

        return _d.funcMap.get(functionId);
    }

    /// <summary>
    /// 游戏胜利
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="level"></param>
    /// <param name="operate">0：玩家点击跳过 1：玩家主动操作 2：其他操作</param>
    public void GameVictory(int functionId, int level, int operate)
    {
        // By the time this branch runs, CheckGameVictory has already advanced currLevel and
        // granted the pass reward. The offline record and red-point refresh follow that change.
        if (CheckGameVictory(functionId,level))
        {
            var createData = new SubGameLevelCloseCWData();
            createData.funcId = functionId;
            createData.operate = operate;
         
            GameC.offline.addOfflineWork(createData);
            GameC.redPoint.refreshOne(SubGameRedPointKey.SubGame);
            var gSubGameLevelConfig = GSubGameLevelConfig.getG(functionId, level);
            // The new-player step is logged only for chapter 1 levels. The label id is 2 + level,
            // so level 3 logs label 5.
            if (gSubGameLevelConfig != null && gSubGameLevelConfig.chapter == 1)
            {
                var eventLabelID = 2 + level;
                SdkMnager.thinkData.LogNewPlayer(string.Format("subgame_{0}",level),eventLabelID);
            }

            // 打点统计
            EventLog.Instance().Add("subgame_type", functionId)
                    .Add("subgame_level_id", level)
                    .Add("subgame_enter_time", SubGameUtil.GetChallengeTimes(functionId))
                    .Add("subgame_result", operate == 0 ? "success" : "skip")
                    .Add("subgame_time", DateControl.getTimeMillis() - this._enterTimeMillis)
                    .LogEventThinkData("subgame_completed");
            // The log above reads the attempt count before this reset, so subgame_enter_time
            // reports entries since the last victory of this function id. Operate 0 is logged as
            // success; any other value is logged as skip.
            SubGameUtil.ResetChallengeTimes(functionId);
        }
    }

    /// <summary>
    /// 检查通关
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="level"></param>
    private bool CheckGameVictory(int functionId,int level)
    {
        // Progress moves up by one from the stored value, not from level. A stored currLevel of 4
        // becomes 5 whatever level was passed.
        var gameData = GetSubGameData(functionId);
        gameData.currLevel++;
        var passReward = GSubGameLevelConfig.getG(functionId, level).passReward;
        // A pass reward id of 0 or below means no reward, so nothing is granted or logged.
        if (passReward > 0)
        {
            this.hme.hbag.addReward(passReward, 346);
            EventLog.Instance().Add("reward_type", "pass_reward")
                    .Add("subgame_type", functionId)
                    .Add("subgame_level_id", level)
                    .Add("reward_id", passReward)
                    .Add("reward_array", ItemLogUtils.GetItemArrayByReward(passReward))
                    .LogEventThinkData("subgame_reward");
        }
        // Returns true on every path, so GameVictory's branch runs on each call.
        return true;
    }
    
    public bool NodeRewardReceive(int functionId)
    {
        // The node reward belongs to the last level passed: a currLevel of 6 claims level 5.
        var level = this.getCurLevel(functionId) - 1;
        // Passing this check also records the claim in currNodeLevel. A second call for the same
        // level therefore returns false.
        if (CheckNodeRewardReceive(functionId, level))
        {
            var createData = new SubGameGotNodeRewardCWData();
            createData.funcId = functionId;
            createData.nodeLevel = level;
           
            GameC.offline.addOfflineWork(createData);
            var nodeReward = GSubGameLevelConfig.getG(functionId, level).nodeReward;
            this.hme.hbag.addReward(nodeReward, 347);
            EventLog.Instance().Add("reward_type", "stage_reward")
                    .Add("subgame_type", functionId)
                    .Add("subgame_level_id", level)
                    .Add("reward_id", nodeReward)
                    .Add("reward_array", ItemLogUtils.GetItemArrayByReward(nodeReward))
                    .LogEventThinkData("subgame_reward");
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// 检查领取关卡节点奖励
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="level"></param>
    public bool CheckNodeRewardReceive(int functionId, int level)
    {
        var config = GSubGameLevelConfig.getG(functionId, level);
        if (config==null)
        {
            return false;
        }
        if (config.nodeReward <= 0)
        {
            return false;
        }

        // Already claimed means level <= currNodeLevel, so claiming level 5 also counts levels 1
        // to 4 as claimed.
        if (CheckNodeRewardIsReceive(functionId, level))
        {
            return false;
        }

        var gameData = GetSubGameData(functionId);
        // Recording the claim here, inside the check, is what blocks a second claim. Any caller of
        // this public method marks the reward taken even if it grants nothing.
        gameData.currNodeLevel = level;
        return true;
    }

    /// <summary>
    /// 关卡是否通过
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public bool CheckLevelIsPass(int functionId, int level)
    {
        var gameData = this.GetSubGameData(functionId);
        // Passed means strictly below the next level to play. With currLevel 4, levels 1 to 3 are
        // passed and level 4 is not.
        return level < gameData.currLevel;
    }
    
    /// <summary>
    /// 关卡节点奖励是否领取
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public bool CheckNodeRewardIsReceive(int functionId, int level)
    {
        var gameData = this.GetSubGameData(functionId);
        // currNodeLevel is a high-water mark, so any level at or below the latest claimed node
        // counts as received.
        return level <= gameData.currNodeLevel;
    }

    /// <summary>
    /// 通关关卡进度
    /// </summary>
    /// <returns></returns>
    public int getCurLevel(int functionId)
    {
        var gameData = this.GetSubGameData(functionId);
        return gameData.currLevel;
    }
    
    /// <summary>
    /// 获取通关奖励
    /// </summary>
    /// <returns></returns>
    public SList<ItemData> GetPassRewards(int functionId, int level)
    {
        var config = GSubGameLevelConfig.getG(functionId, level);
        // Returns only the display items of the level's pass reward; nothing is granted here.
        return RewardConfig.get(config.passReward).getShowItems();
    }
    
    /// <summary>
    /// 检查节点奖励是否可领取,检查第一条
    /// </summary>
    public SList<ItemData> CheckNodePassRewards(int functionId)
    {
        var level = this.getCurLevel(functionId);
        // Looks at the level just passed, the same one NodeRewardReceive would claim. It returns
        // null when that level has no config or no node reward, and does not consult the claimed
        // state.
        var config = GSubGameLevelConfig.getG(functionId,level - 1);
        if (config == null || config.nodeReward <= 0)
        {
            return null;
        }

        return RewardConfig.get(config.nodeReward).getShowItems();
    }
    
    /// <summary>
    /// 进入副玩法
    /// </summary>
    public void EnterSubGame()
    {
        // The state change runs inside the loading screen's callback. The screen is hidden 500 ms
        // after the state machine reports the change, and only if it is still shown then.
        HGameUI.loadScene.showLoad(2, () =>
        {
            Singleton<GameStateMachine>.Instance.ChangeState(GameFSMState.SubGame, (result) =>
            {
                TimeDriver.instance.setTimeOut(() =>
                {
                    if (HGameUI.loadScene.isShow)
                    {
                        HGameUI.loadScene.hideLoad();
                    }
                }, 500);

            });
        }, GetSubGameTipIdForInner());
    }
    
    /// <summary>
    /// 退出副玩法
    /// </summary>
    public void QuitSubGame(Action callback)
    {
        HGameUI.loadScene.showLoad(2, () =>
        {
            Singleton<GameStateMachine>.Instance.ChangeState(GameFSMState.GamePlay, (result) =>
            {

                TimeDriver.instance.setTimeOut(() =>
                {
                    if (HGameUI.loadScene.isShow)
                    {
                        HGameUI.loadScene.hideLoad();
                    }
                }, 500);
            });

            // Runs right after ChangeState is called, inside the loading callback, rather than
            // from the state change's completion callback.
            callback?.Invoke();
        });
    }

    /// <summary>
    /// 设置当前的关卡和要展示的关卡
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="curLevel"></param>
    /// <param name="curShowLevels"></param>
   
    public void SetCurLevels(int functionId, int curLevel, List<int> curShowLevels)
    {
        // The chapter of curLevel decides which levels are collected. The output list is cleared
        // first so callers can reuse one list.
        var curConfig = GSubGameLevelConfig.getG(functionId,curLevel);
        var curChapter = curConfig.chapter;
        curShowLevels.Clear();
        GSubGameLevelConfig.getGDic().forEachValue((config) =>
        {
            if (config.funcId != functionId)
            {
                return;
            }
            
            if (config.chapter != curChapter)
            {
                return;
            }
            
            // Collects the ids of every level of this function in the same chapter. For example, a
            // chapter holding ids 5 to 8 yields [5, 6, 7, 8].
            curShowLevels.Add(config.id);
        });
        
        // Sorting ascending makes the last element the chapter's highest id, which
        // CheckIsChapterLevelEnd relies on.
        curShowLevels.Sort((x, y) => x.CompareTo(y));
        
    }
    
    /// <summary>
    /// 获取章节节点奖励列表
    /// </summary>
    /// <param name="functionId"></param>
    /// <returns></returns>
    public SList<DIntData> GetChapterNodeRewardList(int functionId, int level)
    {
        var config = GSubGameLevelConfig.getG(functionId, level);
        var chapter = config.chapter;
        var dict = GSubGameLevelConfig.ChapterNodeRewardList;
        // Reads a precomputed table: function id to chapter to that chapter's node rewards, chosen
        // by the chapter of level.
        var nodeRewardList = dict.get(functionId).get(chapter);
        return nodeRewardList;
    }
    
    /// <summary>
    /// 检测是否到尽头了
    /// </summary>
    /// <param name="functionId"></param>
    /// <returns></returns>
    public bool CheckIsLevelEnd(int functionId)
    {
        var curLevel = getCurLevel(functionId);
        var config = GSubGameLevelConfig.getG(functionId, curLevel);
        // The end is reached when no level config exists for currLevel, meaning every configured
        // level has been passed.
        return config == null;
    }

    /// <summary>
    /// 是否章的索引是最后一关
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public bool CheckIsChapterLevelEnd(int functionId, int level)
    {
        var curShowLevels = new List<int>(4);
        SetCurLevels(functionId,level,curShowLevels);
        // True when level is the highest id in its chapter. With [5, 6, 7, 8], only level 8
        // returns true.
        if (curShowLevels.Count > 0 && level == curShowLevels[curShowLevels.Count - 1])
        {
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// 关卡是否解锁
    /// </summary>
    /// <param name="functionId"></param>
    /// <returns></returns>
    public bool CheckLevelIsUnlock(int functionId, int level)
    {
        var curLevel = hme.subGame.getCurLevel(functionId);
        // The conditions come from the current level's config. No config, meaning all levels are
        // done, counts as unlocked.
        var config = GSubGameLevelConfig.getG(functionId, curLevel);

        if (config == null)
        {
            return true;
        }
        
        for (var i = 0; i < config.openConditions.Length; i++)
        {
            var condition = config.openConditions[i];
            // Every open condition must pass; the first failing one makes the level locked.
            if (!hme.hrole.checkUnlock(condition, -1))
            {
                return false;
            }
        }

        return true;
    }
    
    /// <summary>
    /// 检查玩法关卡是否解锁
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public string CheckLevelLockTips(int functionId,int level)
    {
        var curLevel = hme.subGame.getCurLevel(functionId);
        // Returns the text for the first condition whose type is PlayerLevel or BuildingTask,
        // without checking whether it is already met. Other types are skipped, and "--" is
        // returned when nothing matches or no config exists.
        var config = GSubGameLevelConfig.getG(functionId, curLevel);

        if (config != null)
        {
            for (var i = 0; i < config.openConditions.Length; i++)
            {
                var condition = config.openConditions[i];
                // Each condition is read as a pair: index 0 is the condition type and index 1 its
                // value.
                var type = condition[0];
                var value = condition[1];
                switch (type)
                {
                    case FunctionConditionType.PlayerLevel:
                        return string.Format(GTextEnum.Videogame_common_desc2,value.ToString());
                    case FunctionConditionType.BuildingTask:
                        var buildingTaskConfig = GBuildingTaskConfig.getG(value);
                        return string.Format(GTextEnum.Videogame_common_desc7,buildingTaskConfig.getDescribe());
                }
            }
        }

        return "--";
    }
    
    /// <summary>
    /// 完成 战役的第一步
    /// </summary>
    /// <param name="callback"></param>
    public void FinishCampaignStep(Action callback)
    {
        // Everything below waits for the switch to GamePlay. The caller's callback runs first,
        // then the outer UI is prepared and shown.
        Singleton<GameStateMachine>.Instance.ChangeState(GameFSMState.GamePlay, (result) =>
        {
            callback.Invoke();
            // The show-over handler is registered before show() is called so it is in place when
            // the outer UI finishes showing. The guide event is deferred by 10 ms inside it.
            HGameUI.gameOuter.setShowOverCall(() =>
            {
                HGameC.playerUtil.GuideGameStart();
                TimeDriver.instance.setTimeOut(() =>
                {
                    GameC.guide.triggerEvent(GameEventType.SubGameFinishCampaignStepDone,HGameC.scene.getSceneID());
					this.hme.dispatch(GameEventType.GameOuterShow, null);
                    HGameC.playerUtil.HideWin();
                   
                },10);
           
               
            });
            HGameUI.gameOuter.show();
            HGameC.tutorial.SetTutorialSortingOrder(2);
            // 刷新界面
            Singleton<BuildNewControl>.Instance.InitBuild();
        });
    }
    
    /// <summary>
    /// 检查是否副玩法的第一步
    /// </summary>
    /// <returns></returns>
    public bool CheckIsSubGameFirstStep()
    {
        // Counts as the first step only while the current level lies in chapter 1. Once every
        // level is passed there is no config and this returns false.
        var functionId = CheckSubGameFuncId();
        var curLevel = hme.subGame.getCurLevel(functionId);
        var config = GSubGameLevelConfig.getG(functionId, curLevel);
        if (config == null)
        {
            return false;
        }
        if (config.chapter > 1)
        {
            return false;
        }

        return true;
    }
    
    /// <summary>
    /// 检查入口是否显示
    /// </summary>
    /// <returns></returns>
    public bool IsLobbyEntryOpen()
    {
        // The entry needs both the mode to be available for this account and its function to be
        // open for the player.
        if (!CheckHasSubGame())
        {
            return false;
        }
        var functionId = CheckSubGameFuncId();
        if (!hme.func.isFunctionOpen(functionId))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 退出副玩法入口
    /// </summary>
    public void ExitSubGame(Action callback)
    {
        var functionId = CheckSubGameFuncId();
        var curLevel = hme.subGame.getCurLevel(functionId);
        var config = GSubGameLevelConfig.getG(functionId, curLevel);
        // When leaving with progress past chapter 1 and the state machine's PreState at 0, the
        // first-step loading tips are marked done.
        if (config != null && config.chapter > 1)
        {
            if (Singleton<GameStateMachine>.Instance.PreState == 0)
            {
                CompleteFirstStepTips();
            }
        }
        
        // The close callback is attached before Open so it is in place for the panel being opened.
        HGameUI.subGameEnterLevel.setShowOverCall(() => { callback?.Invoke(); });
        HGameUI.subGameEnterLevel.Open(false, functionId);
    }
    /// <summary>
    /// 获取副玩法功能id
    /// </summary>
    /// <returns></returns>
    public int CheckSubGameFuncId()
    {
        // The mode comes from the player's campaign keyword config when one exists; otherwise it
        // falls back to CheckDefeatSubGameFuncId.
        var campaignKeywordConfig = GAdCampaignKeywordConfig.getG(this.hme.hrole.getCampaignKeyWorldType());
        var functionId = 0;

        if (campaignKeywordConfig == null)
        {
            functionId = CheckDefeatSubGameFuncId();
        }
        if (campaignKeywordConfig != null)
        {
            // 存在广告素材对应玩法
            if (campaignKeywordConfig.subGameFuncId <= 0)
            {
                // functionId is still 0 here, so a keyword config without a mode returns 0 without
                // consulting the main config.
                return functionId;
            }

            functionId = campaignKeywordConfig.subGameFuncId;
        }

        // The chosen id must exist in the main mode config; otherwise 0 is returned, and callers
        // treat 0 as no mode.
        var subGameMainConfig = GSubGameMainConfig.getG(functionId);
        if (subGameMainConfig == null)
        {
            return 0;
        }

        return subGameMainConfig.id;
    }

    /// <summary>
    /// 返回失败打开的玩法
    /// </summary>
    /// <returns></returns>
    private int CheckDefeatSubGameFuncId()
    {
        if (this._d != null && this._d.funcMap != null)
        {
            var keys = this._d.funcMap.getKeys();
            for (var i = 0; i < keys.Length; i++)
            {
                // Returns the first stored entry with currLevel above 0 in key order. Because
                // InitData sets currLevel to 1, any entry created by a lookup qualifies.
                if (this._d.funcMap.get(keys[i]) != null && this._d.funcMap.get(keys[i]).currLevel > 0)
                {
                    return keys[i];
                }
            }
        }

        var funcId = 0;
        // With no stored progress, the default mode is used. If several configs are marked
        // default, the last one visited wins; if none is, the result is 0.
        GSubGameMainConfig.getGDic().forEachValue((config) =>
        {
            if (config.isDefault)
            {
                funcId = config.id;
            }
        });
        return funcId;
    }
    
    /// <summary>
    /// 检查是否有副玩法
    /// </summary>
    /// <returns></returns>
    public bool CheckHasSubGame()
    {
        // Accounts created before the global open time never get the mode, whatever the mode
        // config says.
        long openTime = hme.system.getPartData().createDate.getTimeMillis();
        long configTime = GGlobal.subGameOpenTime;
        if (openTime < configTime)
        {
            return false;
        }
        var config = GSubGameMainConfig.getG(CheckSubGameFuncId());
        if (config!=null)
        {
            return config.isOpen;
        }
        return false;
    }
    /// <summary>
    /// 游戏内部
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public bool EnterGameInner(int functionId,int level)
    {
        Ctrl.log($"startGame functionId:{functionId} curLevel:{level}");
        // The level is saved under a per-function key before the switch runs, so it stays saved
        // even when a branch below returns false.
        HGameC.player.hsystem.saveKeepStringOffLine(SubGameUtil.GetLevelPointDefine(functionId), level);
        switch (functionId)
        {
            case 942:
                HGameUI.claspsRing.show(new SubGameUIData {Id = functionId,GameType = SubGameType.SubGame,Level = level});
                break;
            case 943:
                var klondikeLevelConfig = GSubGameKlondikeConfig.getG(level);
                // If the level's resource bundle is not ready, a prompt is shown and false is
                // returned. No timestamp or attempt count is recorded in that case.
                if (!GameC.resourceInfo.checkDelayHotfix(klondikeLevelConfig.bundleHotfixInfoID))
                {
                    DelayHotfixTool.showPromptText(klondikeLevelConfig.bundleHotfixInfoID);
                    return false;
                }
                HGameUI.subKlondikeInner.ClearMemory();
                HGameUI.subKlondikeInner.show(functionId,level);
                break;
            default:
                // Any unknown function id logs an error and returns false without recording the
                // entry.
                Ctrl.errorLog("没有相关副玩法？"+functionId);
                return false;
        }

        // The timestamp and attempt count are recorded only after a game UI has opened.
        _enterTimeMillis = DateControl.getTimeMillis();

        SubGameUtil.AddChallengeTimes(functionId);
        EventLog.Instance().Add("subgame_type", functionId)
                .Add("subgame_level_id", level)
                .LogEventThinkData("subgame_enter");
        return true;
    }
    
    /// <summary>
    /// 内部需要的tip
    /// </summary>
    /// <returns></returns>
    public int GetSubGameTipIdForInner()
    {
        // Unlike GetSubGameTipId, this ignores the first-step flag, so the in-game loading keeps
        // the tip after the first step is done.
        var tipId = 0;
        var config = GSubGameMainConfig.getG(CheckSubGameFuncId());
        if (config != null && config.isOpen)
        {
            tipId = config.loadTipId;
        }
        return tipId;
    }

    /// <summary>
    /// 获取Tip的id
    /// </summary>
    /// <returns></returns>
    public int GetSubGameTipId()
    {
        var tipId = 0;
        var config = GSubGameMainConfig.getG(CheckSubGameFuncId());
        // The tip is returned only until CompleteFirstStepTips stores 1 under the flag key.
        // PlayerPrefs keeps that flag on the device, not in the player's saved data.
        if (config != null && config.isOpen 
                           && PlayerPrefs.GetInt(SubGameUtil.GetFirstStepLoadingTipsDefine()) == 0)
        {
            tipId = config.loadTipId;
        }
        return tipId;
    }
    
    /// <summary>
    /// 是否第一章
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="curLevel"></param>
    /// <returns></returns>
    public bool CheckLevelIsFirstStep(int functionId, int curLevel)
    {
        var subGameLevelConfig = GSubGameLevelConfig.getG(functionId, curLevel);
        // True only for chapter 1 levels of this function.
        if (subGameLevelConfig.chapter == 1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 纸牌接龙道具购买
    /// </summary>
    public void CardSolitaireBuyProp(int shopId)
    {
        // The check already took the currency and added the reward to the bag. Afterwards the
        // record is queued and GetReward is sent with the display items of the same reward.
        if (CheckCardSolitaireBuyProp(shopId))
        {
            var createData= new SubGameBuyCardSolitairePropCWData()
            {
                shopId = shopId
            };
            GameC.offline.addOfflineWork(createData);
            var config = GCoinShopConfig.getG(shopId);
            // The reward id is worked out again with the same ad layer type, so it matches the one
            // granted in the check.
            var rewardId = ShopRewardId(config.layerRewardID);
            hme.dispatch(GameEventType.GetReward, RewardConfig.get(rewardId).getShowItems());
        }
    }

    private bool CheckCardSolitaireBuyProp(int shopId)
    {
        var config = GCoinShopConfig.getG(shopId);
        if (config==null)
        {
            hme.warnLog("副玩法 接龙道具购买失败,不存在的shopid",shopId);
            return false;
        }
        var award = ShopRewardId(config.layerRewardID);
        if (award <= 0)
        {
            hme.warnLog("副玩法 接龙道具购买失败,不存在的奖励id", shopId);
            return false;
        }
        // The price also depends on the ad layer type. With no matching row, the returned key and
        // value are whatever a new DIntData holds.
        var cost = CurrencyCost(config.layerCost);
        if (!hme.hrole.hasCurrency(cost.key,cost.value))
        {
            hme.warnLog("副玩法 接龙道具购买失败,货币不足", cost.key,cost.value);
            return false;
        }
        
        hme.hrole.costCurrency(cost.key,cost.value,348);
        hme.hbag.addReward(award,348);
        Ctrl.log("副玩法 购买了一次纸牌接龙道具", cost.key,cost.value);
        return true;
    }

    private int ShopRewardId(DIntData[] sourceData)
    {
        // Rows are pairs of ad layer type and reward id. With no break, the last matching row
        // wins, and 0 means no match.
        var adType = hme.advertise.getAdLayerType((int)SubGameType.SubGameCardId,1);
        var res = 0;
        for (var i = 0; i < sourceData.Length; i++)
        {
            if (sourceData[i].key == adType)
            {
                res = sourceData[i].value;
            }
        }

        return res;
    }
    
    public DIntData CurrencyCost(int[][] sourceData2)
    {
        var res = new DIntData();
        var adType = hme.advertise.getAdLayerType((int)SubGameType.SubGameCardId,1);
        for (var i = 0; i < sourceData2.Length; i++)
        {
           var tempData = sourceData2[i];
            // Rows are read as [ad layer type, currency id, amount]. The first matching row with
            // at least three entries wins, and shorter rows are skipped.
            if(adType == tempData[0] && tempData.Length >= 3)
            {
                res.key = tempData[1];
                res.value = tempData[2];
                break;

            }
        }

        return res;
        
    }
    
    /// <summary>
    /// 是否获得红点推送
    /// </summary>
    /// <returns></returns>
    public bool HasRedPoint()
    {
        // The red point shows only when the mode is available, the current level is unlocked and
        // not passed, and the configured levels have not run out.
        if (!CheckHasSubGame())
        {
            return false;
        }
        var functionId = CheckSubGameFuncId();
        var curLevel = getCurLevel(functionId);
        if (!CheckLevelIsUnlock(functionId, curLevel))
        {
            return false;
        }

        if (CheckLevelIsPass(functionId, curLevel))
        {
            return false;
        }

        if (CheckIsLevelEnd(functionId))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 是否副玩法入口引导
    /// </summary>
    public bool CheckIsFirstEnterGuide(int functionId)
    {
        // A stored value of 0 means this function's entry guide has not yet been marked as seen.
        return (int)hme.hsystem.getKeepLong(SubGameUtil.GetFirstEnterGuideDefine(functionId)) == 0;
    }
    
    /// <summary>
    /// 首次达成开启副玩法
    /// </summary>
    public void RefreshFirstOpenState()
    {
        var functionId = hme.subGame.CheckSubGameFuncId();
        if (hme.subGame.CheckIsFirstEnterGuide(functionId))
        {
            // Storing 1 makes CheckIsFirstEnterGuide return false from then on, so the write
            // happens at most once per function id.
            HGameC.player.hsystem.saveKeepStringOffLine(SubGameUtil.GetFirstEnterGuideDefine(functionId),1);
        }
    }
    
    /// <summary>
    /// 首步骤加载tips完成
    /// </summary>
    public void CompleteFirstStepTips()
    {
        // Sets the device-local flag that makes GetSubGameTipId return 0 from then on.
        PlayerPrefs.SetInt(SubGameUtil.GetFirstStepLoadingTipsDefine(),1);
    }
    
    /// <summary>
    /// 副玩法游戏逃跑
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="level"></param>
    public void GameFail(int functionId, int level)
    {
        // Logs a failed run without resetting the attempt count, so attempts keep adding up until
        // a victory. The play time is measured from the last successful EnterGameInner.
        var logBuilder = EventLog.Instance();
        logBuilder.Add("subgame_type", functionId)
                .Add("subgame_level_id", level)
                .Add("subgame_enter_time", SubGameUtil.GetChallengeTimes(functionId))
                .Add("subgame_result", "fail")
                .Add("subgame_time", DateControl.getTimeMillis() - this._enterTimeMillis)
                .LogEventThinkData("subgame_completed");
    }
}
