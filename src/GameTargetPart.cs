/*
 * Tracks a card level's target tasks and runs what happens when the level ends. init takes the
 * scene, the level config and the random-data helper from HGameC.card, then sizes the per-task
 * arrays. After that, each desk check (explicit, or periodic through onFrameCheckTarget) replays
 * the recorded operations through the quest data to refresh task states. It then ends the level as
 * Success when every task is done, or as GiveUp when the desk is empty and a task is still open.
 * doGameOver is a coroutine that records the result and branches per end state into reward payout,
 * a step-driven win sequence, or end and quit dialogs. GameDataSave fills cached values that the
 * later win-step checks read, so it runs before them inside initWinStep.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TriPeaks;
using TriPeaks.EnumDeclare;
using TriPeaks.Global;
using TriPeaks.UI;
using ShineEngine;
using GamePlus.utils;
using UnityEngine;

/// <summary>
/// 游戏界面相关部分
/// </summary>
public class GameTargetPart
{
    //最大检测时间
    private int CheckTargetTime = 5000;
    /// <summary>
    /// Set in init and used without null checks everywhere else, so init must run before any other
    /// member is called.
    /// </summary>
    private CardSceneBase _scene;
    /** 结局状态 */
    public EndState curEndState;
    /// <summary>
    /// Stays true only when the desk was found empty but the check was held back (extra card
    /// effects still running, or rewards playing). waitCheckFinishTarget uses it to retry later.
    /// </summary>
    bool deskCardClear;
    /// <summary>
    /// Spare-pile nodes captured on success before spareDisappear can remove them; later read by
    /// InitHandAddMoney and doWinAction. It is null until the success branch of doGameOver runs.
    /// </summary>
    List<CardBaseNode> sucSpareNodes;
    /** 目标状态 */
    private bool[] _targetState;
    /// <summary>
    /// Last num reported per task by HasTaskFinish, indexed like _config.targetTask; only tasks
    /// whose args[0] is 145 update it.
    /// </summary>
    private int[] iTaskProgress;
    /// <summary>
    /// needNum of each task's GTaskConfig, at the same index as _config.targetTask.
    /// </summary>
    private int[] iTaskAim;
    /// <summary>
    /// Reads HGameC.player on every access rather than caching it; hme below returns the same
    /// object.
    /// </summary>
    protected HPlayer _hme
    {
        get
        {
            return HGameC.player;
        }
    }
    /// <summary>
    /// Returns the array itself, not a copy, so a caller that writes to it changes this object's
    /// task state.
    /// </summary>
    public bool[] TargetState
    {
        get
        {
            return _targetState;
        }
    }
    /** 配置数据 */
    private GMapLevelConfig _config;
    /** 随机配置数据 */
    private CardCardDataUtil _cardRandom;
    /** 帧延时 */
    private int _onFrameDelay;

    /// <summary>
    /// 玩家数据
    /// </summary>
    public HPlayer hme
    {
        get
        {
            return HGameC.player;
        }
    }
    /// <summary>
    /// Order matters: _scene must be fetched before _config and _cardRandom, and initTarget needs
    /// _config.
    /// </summary>
    public void init()
    {
        _scene = HGameC.card.GetCardSceneBase();
        _config = _scene.getGMapLevelConfig();
        _cardRandom = _scene.getCardCardDataUtil();
        curEndState = EndState.None;
        initTarget();
    }
    /** 初始化目标 */
    private void initTarget()
    {
        // All three arrays share the length of targetTask. States start false, so a level with no
        // tasks counts as finished everywhere GGameUtils.contains(_targetState, false) is used.
        _targetState = new bool[_config.targetTask.Length];
        iTaskProgress = new int[_targetState.Length];
        iTaskAim = new int[_targetState.Length];
        for (int i = 0; i < iTaskAim.Length; i++)
        {
            var taskCfg = GTaskConfig.getG(_config.targetTask[i]);
            iTaskAim[i] = taskCfg.needNum;
        }
        // Hands the same array instance to the role, so later in-place updates are visible there
        // too.
        _hme.hrole.SetTargetStage(_targetState);
    }
    private HGameInnerUI GetGameInner()
    {
        return HGameC.card.GetGameInnerUI();
    }

    public HGameInnerUIBase GetGameInnerBase()
    {
        return HGameC.card.GetGameInnerBase();
    }
    /** 帧刷新检测目标，防止卡牌未刷新，提前通关 */
    public void onFrameCheckTarget(int delay)
    {
        // Adds the elapsed delay on every call and only checks once the running total reaches
        // 5000. For example, at 16 per call the 313th call reaches 5008. The total is reset only
        // inside deskCardCheckFinishTarget, so while checking is switched off or the level has
        // succeeded, every later call passes the threshold and returns early.
        if ((_onFrameDelay += delay) >= CheckTargetTime)
        {
            //是否开启
            if (!GGlobal.isOpenFrameCheck) return;
            //关卡已通关
            if (curEndState == EndState.Success) return;
            //检测
            deskCardCheckFinishTarget();
        }
    }
    /** 桌牌堆牌检测(卡牌死亡) */
    public void deskCardCheckFinishTarget()
    {
        // Any explicit check also restarts the periodic timer, so a frame check comes no sooner
        // than 5000 after the last real check.
        _onFrameDelay = 0;
        // With an empty desk, the evaluation is held back while extra card effects are pending.
        // Only use types other than 18 and 20 also wait for an active reward. Returning here
        // leaves deskCardClear true for waitCheckFinishTarget.
        if (_scene.isDeskTopEmpty())
        {
            deskCardClear = true;
            if (_config.useType == 18)
            {
                if (_scene.ExtraCardEffectNum > 0)
                {
                    return;
                }
            }
            else if (_config.useType == 20)
            {
                if (_scene.ExtraCardEffectNum > 0)
                {
                    return;
                }
            }
            else
            {
                if (GetGameInner() != null && GetGameInner().rewardLogic != null && GetGameInner().rewardLogic.isRewarding)
                {
                    return;
                }
                if (_scene.ExtraCardEffectNum > 0)
                {
                    return;
                }
            }
        }
        // Reached when the desk still has cards or nothing was pending; the flag is cleared before
        // the tasks are evaluated.
        deskCardClear = false;
        updateAndCheckTarget();
    }
    public void waitCheckFinishTarget()
    {
        // Retries a check that was held back earlier, or runs one now if the desk has just
        // emptied.
        if (deskCardClear || _scene.isDeskTopEmpty())
        {
            deskCardCheckFinishTarget();
        }
    }
    /// <summary>
    /// 获取当前进度正在执行的任务ID
    /// </summary>
    /// <returns></returns>
    public int GetCurTaskId()
    {
        // Returns the id of the first task still false. For example, states [true,false,false]
        // give targetTask[1]. When all are true, it returns the last task id.
        for (int i = 0; i < _targetState.Length; i++)
        {
            if (!_targetState[i])
            {
                return _config.targetTask[i];
            }
        }
        return _config.targetTask[_config.targetTask.Length - 1];
    }

    /** 更新目标UI并判断是否达成 */
    public void updateTargetUI(bool isUndo = false)
    {
        //空
        if (_targetState.Length == 0)
        {
            return;
        }
        //有一个为假
        if (GGameUtils.contains(_targetState,false))
        {
            // Skips all work once every task is done. With isUndo, finished tasks are re-evaluated
            // too, so an undo can turn a done task back to false.
            for (int i = 0; i < _targetState.Length; i++)
            {
                //当前任务未完成
                if(!_targetState[i] || isUndo)
                {
                    // An unknown task id is logged and skipped, leaving its state as it was.
                    var taskCfg = (GTaskConfig)TaskConfig.get(_config.targetTask[i]);
                    if(taskCfg == null)
                    {
                        Ctrl.errorLog("未知的任务ID，",_config.targetTask[i]);
                        continue;
                    }
                    //清空桌牌
                    if(taskCfg.args[0] == 137)
                    {
                        // A task whose args[0] is 137 is done exactly when the desk is empty; its
                        // quest num is then forced to 1. This branch never sets the state back to
                        // false, even on undo.
                        if(_scene.isDeskTopEmpty())
                        {
                            _targetState[i] = true;
                            _hme.hquest.checkGameLevelTask(_config.targetTask[i],_cardRandom.gameOpretaDatas).num = 1;
                        }
                    }
                    else
                    {
                        //获取目标任务
                        var iData = _hme.hquest.checkGameLevelTask(_config.targetTask[i],_cardRandom.gameOpretaDatas);
                        //修改当前完成状态
                        _targetState[i] = iData.isComplete();
                        if (_targetState[i])
                        {
                            // Completing a task of type 121 or 139 switches off DeskPureRandom in
                            // the scene data.
                            if(taskCfg.args[0]==121 || taskCfg.args[0]==139)
                            {
                                _scene.GetCardSceneData().DeskPureRandom=false;
                            }
                        }
                    }
                    
                }
            }
        }
    }
    /// <summary>
    /// 上次和本次比较 是否有任务被完成
    /// </summary>
    /// <returns>被完成的任务索引</returns>
    public int HasTaskFinish()
    {
        //空
        if (_targetState.Length == 0)
        {
            // -1 means no task reported a change, including when there are no tasks at all.
            return -1;
        }
        if(iTaskProgress.Length == 0)
        {
            // Rebuilds the progress array if it is empty while tasks exist.
            iTaskProgress = new int[_targetState.Length];
        }
        var result = -1;
        if(iTaskProgress != iTaskAim)
        {
            for (int i = 0; i < _targetState.Length; i++)
            {
                var taskCfg = (GTaskConfig)TaskConfig.get(_config.targetTask[i]);
                if (taskCfg == null)
                {
                    Ctrl.errorLog("未知的任务ID，", _config.targetTask[i]);
                    continue;
                }
                // Each task is re-queried. Only type 145 tasks whose num changed and is still at
                // or below the aim update their progress. For example, aim 3, stored 1 and num 2
                // stores 2 and reports i; num 4 is ignored. When several tasks change, the highest
                // index is returned.
                var iData = _hme.hquest.checkGameLevelTask(_config.targetTask[i],_cardRandom.gameOpretaDatas);
                if(taskCfg.args[0] == 145)
                {
					if (iData.num <= iTaskAim[i] && iData.num != iTaskProgress[i])
					{
						iTaskProgress[i] = iData.num;
						result = i;
					}
                }
            }
        }
        return result;
    }
    /** 更新目标UI并判断是否达成 */
    public void updateAndCheckTarget(bool isUndo = false)
    {
        // Task states are refreshed first, then the end-of-level decision is made, then the final
        // states are pushed to the role.
        updateTargetUI(isUndo);
        doCheckFinishTarget();
        _hme.hrole.SetTargetStage(_targetState);
    }
    /** 检测全局的目标是否完成(桌面牌检测死路) */
    private void doCheckFinishTarget()
    {
        // An open task ends the level only when the desk is empty (as GiveUp); otherwise nothing
        // happens.
        if(GGameUtils.contains(_targetState,false))
        {
            if (_scene.isDeskTopEmpty())
            {
                _scene.gameOver(EndState.GiveUp);
            }
        }
        else
        {
            // When all tasks are done, only the last task's type decides whether success is
            // delayed.
            int cType = _config.targetTask[_config.targetTask.Length - 1];
            GTaskConfig taskCfg = (GTaskConfig)TaskConfig.get(cType);
            if (taskCfg == null)
            {
                Ctrl.errorLog("未知的任务ID，", cType);
                return;
            }

            if (taskCfg.args[0] == 119 || taskCfg.args[0] == 145)
            {
                // Types 119 and 145 end as Success after a 1000 ms timer instead of at once.
                TimeDriver.instance.setTimeOut(() =>
                {
                    _scene.gameOver(EndState.Success);
                }, 1000);
            }
            else
            {
                _scene.gameOver(EndState.Success);
            }
        }
    }
    /// <summary>
    /// Used when a guide level fails, to decide between the end-game dialog (true) and the quit
    /// dialog (false). The answer is true when there is at most one task or the first task is not
    /// type 137. Otherwise the second task's type must be listed below, and a face-up desk card
    /// must be able to complete it.
    /// </summary>
    private bool canFinishByAddCard()
    {
        //任务小于等于1，直接通关
        if (_targetState.Length <= 1) return true;
        //第一个任务是清除桌牌，第二个任务出多个指定花色
        if (TaskConfig.get(_config.targetTask[0]).args[0] == 137)
        {
            var taskCfg = (GTaskConfig)TaskConfig.get(_config.targetTask[1]);
            var needNum = 0;
            bool isNeedCheck = false;
            switch (taskCfg.args[0])
            {
                case 118:
                    // Type 118 takes its required count from args[1].
                    needNum = taskCfg.args[1];
                    isNeedCheck = true;
                    break;
                case 139:
                    // Type 139 counts pairs after the type field; for example, args of length 7
                    // give (7-1)/2 = 3.
                    needNum = (taskCfg.args.Length - 1) / 2;
                    isNeedCheck = true;
                    break;
                case 121:
                case 133:
                case 134:
                case 186:
                    // These types need one card per argument after the type; for example, args of
                    // length 4 give 3.
                    needNum = taskCfg.args.Length - 1;
                    isNeedCheck = true;
                    break;
            }
            if (isNeedCheck)
            {
                // Collects only face-up number cards currently on the desk as candidates.
                var list = new SList<CardNumNode>();
                _scene.DesktopSets.forEach((instanceID) =>
                {
                    CardBaseNode cNode = _scene.getCardNode(instanceID);
                    if (cNode != null && cNode is CardNumNode && cNode.isFront())
                    {
                        CardNumNode nNode = cNode as CardNumNode;
                        list.add(nNode);
                    }
                });
                return checkFinish2Target(needNum, list, _cardRandom.gameOpretaDatas);
            }
            return false;
        }
        return true;
    }
    private bool checkFinish2Target(int needNum, SList<CardNumNode> list, SList<GameLevelOperationData> gameLevelOperationDatas)
    {
        // args1 of the second task under the current operations. The early return rejects when
        // there are too few candidates: for example, needNum 3 and args1 1 need at least 2 cards,
        // so a list of 1 fails.
        var spareUseNum = _hme.hquest.checkGameLevelTask(_config.targetTask[1],gameLevelOperationDatas).args1;
        if (list.Count < needNum - spareUseNum)
        {
            return false;
        }
        // Tries each candidate by appending a type-3 operation with that card's args to a copy of
        // the operation list and re-querying the second task. Success means args1 reached 0 while
        // num is positive.
        for (int i = 0; i < list.Count; i++)
        {
            var cNode = list[i];
            //新操作数据
            var newData = new GameLevelOperationData();
            newData.type = 3;
            newData.args = cNode.getOperationArgs();
            // Cloned so the caller's operation list, and the recorded game operations, are not
            // changed by the trial.
            var newGOD = gameLevelOperationDatas.clone();
            newGOD.add(newData);
            //调取玩家数据检测,从新获取当前第二个任务
            var iData = _hme.hquest.checkGameLevelTask(_config.targetTask[1],newGOD);
            //条件已完成，且使用了 备用牌添加成功堆牌
            if (iData.args1 == 0 && iData.num > 0)
            {
                return true;
            }
            // The first card that raises args1 is kept. The search continues recursively without
            // that card and with the extended operations, and does not go back to try other cards.
            // Each step removes one card, so the depth is at most the list size.
            if (iData.args1 > spareUseNum)
            {
                //重新排序(找更优方案)
                var newList = list.clone();
                newList.remove(i);
                return checkFinish2Target(needNum, newList,newGOD);
            }
        }
        return false;
    }

    /// <summary>
    /// 跳过物品(龙虫)后更新龙虫数(内部会触发存储目标任务的操作)
    /// </summary>
    public void updateWormTask()
    {
        // Only the first task whose args[0] is 119 is refreshed, and the loop stops there. The
        // states are pushed to the role even if no such task exists.
        for (int i = 0; i < _targetState.Length; i++)
        {
            var taskCfg = (GTaskConfig)TaskConfig.get(_config.targetTask[i]);
            if (taskCfg == null)
            {
                Ctrl.errorLog("未知的任务ID，", _config.targetTask[i]);
                continue;
            }
            if (taskCfg.args[0] == 119)
            {
                //获取目标任务
                var iData = _hme.hquest.checkGameLevelTask(_config.targetTask[i],_cardRandom.gameOpretaDatas);
                //修改当前完成状态
                _targetState[i] = iData.isComplete();
                break;
            }
        }
        _hme.hrole.SetTargetStage(_targetState);
    }
    /** 关卡游戏结束 */
    public IEnumerator doGameOver(EndState InEndState)
    {
        //引导事件
        GameC.guide.triggerEvent(1032, ((int)InEndState).ToString());
        //已经是结束状态
        if (curEndState != EndState.None && curEndState == InEndState)
        {
            // The guide event fires on every call. Only a repeat of the same non-None state stops
            // here; a different state passes and overwrites curEndState.
            yield break;
        }
        // Pausing and blocking input come before the one-frame yield, so no move can change the
        // level once the end state is set.
        _scene.pause(true);
        _scene.setOperateAble(false);
        //赋值结束状态
        curEndState = InEndState;
        // Everything below runs on the next frame.
        yield return null;
        //更新关卡数据
        _hme.hrole.UpdateLevelData(_cardRandom.gameOpretaDatas,_targetState);
        //挑战记录结果
        HGameC.cardRecord.RecordEndState((int)InEndState);
        //关闭引导弹窗
        HGameC.tutorial.func_HideNewDialog();
        //设置失败原因
        PlayerUtil.GameFailReason = InEndState.ToString();
        //关闭银行商品栏状态
        HGameC.playerSave.setBool(ConstData.presetPropStatus, false);

        // UpdateLevelData, the challenge record and the fail reason have already been written for
        // every state before this branch.
        switch (InEndState)
        {
            //游戏结束
            case EndState.Success:
                {
                    // Collect-map entries are filled before initWinStep, whose GameDataSave pays
                    // out rewards for these items.
                    GamePassActivityReward();
                    _scene.GameOverLogStreakRecord();
                    // Input stays off from here; the nightmare completion callbacks turn it back
                    // on with the same 30000 argument.
                    GUIControl.setTouchEnabled(false, 30000);
                    _scene.setEndGameActive(false);
                    _scene.GetGamePropPart().hideSeeUnder();
                    // Waits for the chest coroutine to finish before the spare pile is captured.
                    yield return _scene.GetLevelChestTvPart().gameOverCheckChest();
                    _scene.GetLevelChestTvPart().checkGameOver();
                    // The snapshot is taken before spareDisappear, so the spare gold and the end
                    // dialog still count those cards.
                    sucSpareNodes = new List<CardBaseNode>(_scene.SpareList.Count);
                    for (int i = 0; i < _scene.SpareList.Count; i++)
                    {
                        sucSpareNodes.Add(_scene.getCardNode(_scene.SpareList.get(i)));
                    }
                    if (_config.useType == 14 || // 每日挑战关  保留2枚备用牌，只要额外的备用牌没用完，就消失
                        _config.useType == 11 ||
                        _config.useType == 22) //图钉关卡，完成后，奖励宝箱优先级比备用牌高
                    {
                        _scene.spareDisappear();
                    }
                    // Use types 18 and 20 only disable clicks here and skip initWinStep, so no
                    // reward payout or finish request is sent from this branch.
                    if (_config.useType == 18)
                    {
                        _scene.allclickEnable(false, false);
                    }
                    else if (_config.useType == 20)
                    {
                        _scene.allclickEnable(false, false);
                    }
                    else
                    {
                        // All other use types run the win sequence; use type 1 also saves the
                        // nightmare check.
                        initWinStep();
                        if (_config.useType == 1)
                        {
                            Singleton<CardConditionUtil>.Instance.saveNightmareCheck();
                        }
                    }
                    break;
                }
            //低电量
            case EndState.LowBattery:
                {
                    // Low battery and a missed chest open the end-game dialog directly, without
                    // the challenge or add-card checks.
                    endGameLevelOpen(InEndState);
                } break;
            //宝箱任务失败
            case EndState.ChestMiss:
                {
                    endGameLevelOpen(InEndState);
                } break;
            //引导关失败
            case EndState.GuideLevelFail:
                {
                    // A failed guide level goes through checkNewChallenge first, then
                    // canFinishByAddCard picks the dialog.
                    doGameOverEndGame(InEndState);
                } break;
            //退出游戏
            case EndState.QuitGame:
                {
                    doGameOverQuitGame(InEndState);
                } break;
            //主动结束
            case EndState.GiveUp:
                {
                    quitLevelOpen(InEndState);
                } break;
            //进入隐藏关卡
            case EndState.Skip:
                {
                    // Skip marks the last level as passed and returns to the hall without rewards
                    // or the win sequence.
                    HGameC.playerUtil.LastLevelSuccessed = true;
                    HGameC.scene.FromGameToHall();
                } break;
            
        }
    }
    /// <summary>
    /// 恶梦模式升级
    /// </summary>
    public void doNightmareSheepGameOver()
    {
        // Clicks are re-enabled, and the hide callback is registered before awesomeItem is shown,
        // so closing the reward view restores touch and returns to the hall. The nightmare rewards
        // go into the bag with source 138, each item is also passed to OutAddReward, and the
        // finish request carries 0 hand money.
        _scene.allclickEnable(true, true);
        HGameC.playerUtil.LastLevelSuccessed = true;
        HGameUI.awesomeItem.setHideOverCall(() =>
        {
            GUIControl.setTouchEnabled(true, 30000);
            HGameC.scene.FromGameToHall();
            HGameC.playerUtil.isSpecialLvFail = true;
        });

        GamePlusLog.Instance.logNightmareSheepEnd(1);
        SList<ItemData> addList = hme.hrole.getNightmareAllRewardItems(GGlobal.nightmareRewards.Length);
        HGameUI.awesomeItem.show(addList);
        hme.bag.addItems(addList, 138);
        int n = addList.Count;
        for (int i = 0; i < n; i++)
        {
            outAddRewardByFunctionId(addList[i]);
        }

        hme.hrole.SendLevelFinishRequest(true, false, 0L, HGameC.card.spareNum);
    }
    /// <summary>
    /// Same flow as doNightmareSheepGameOver; only the log call differs.
    /// </summary>
    public void doNightmareNormalVideoGameOver()
    {
        _scene.allclickEnable(true, true);
        HGameC.playerUtil.LastLevelSuccessed = true;
        HGameUI.awesomeItem.setHideOverCall(() =>
        {
            GUIControl.setTouchEnabled(true, 30000);
            HGameC.scene.FromGameToHall();
            HGameC.playerUtil.isSpecialLvFail = true;
        });

        GamePlusLog.Instance.logNightmareNormalVideoEnd( 1);
        SList<ItemData> addList = hme.hrole.getNightmareAllRewardItems(GGlobal.nightmareRewards.Length);
        HGameUI.awesomeItem.show(addList);
        hme.bag.addItems(addList, 138);
        int n = addList.Count;
        for (int i = 0; i < n; i++)
        {
            outAddRewardByFunctionId(addList[i]);
        }

        hme.hrole.SendLevelFinishRequest(true, false, 0L, HGameC.card.spareNum);
    }
    void doGameOverQuitGame(EndState InEndState)
    {
        // In use type 14, checkNewChallenge handles the exit itself, so the quit dialog is not
        // shown.
        if (checkNewChallenge())
        {
            return;
        }
        quitLevelOpen(InEndState);
    }

    void doGameOverEndGame(EndState InEndState)
    {
        if (checkNewChallenge())
        {
            return;
        }
        if (canFinishByAddCard())
        {
            endGameLevelOpen(InEndState);
        }
        else
        {
            quitLevelOpen(InEndState);
        }
    }

    private bool checkNewChallenge()
    {
        // Only use type 14 is handled; it always returns true, so the caller shows no dialog of
        // its own.
        if (_config.useType == 14)
        {
            // The absolute stage is the current layer plus the level's starting stage. For
            // example, starting stage 2 on layer 1 gives stage 3.
            var curStage = _scene.CurLayer + _hme.constellChallenge.getLevelStage(_config.level);
            var isPassStage = _hme.constellChallenge.isPassOneStage(curStage);
            // 如果游戏过了星座的重头，且没通过，则直接结束星座挑战关
            if (_scene.CurLayer == 0 && !isPassStage)
            {
                newChallengeOver();
                return true;
            }
            HGameUI.alert2.ShowQuitAlert(GTextEnum.QuitTitle, GTextEnum.QuitGame, GTextEnum.BtnQuit, GTextEnum.DailyChallenge_memory_back, newChallengeOver, _scene.backToGame);
            return true;
        }
        return false;
    }

    private void newChallengeOver()
    {
        // If the stage is already passed, doGameOver restarts as Success; its guard lets this
        // through because curEndState holds a different state. Otherwise the level is failed and
        // the inner UI moves out.
        var curStage = _scene.CurLayer + _hme.constellChallenge.getLevelStage(_config.level);
        // 该星座挑战关卡已完成
        if (_hme.constellChallenge.isPassOneStage(curStage))
        {

            _scene.StartCoroutine(this.doGameOver(EndState.Success));
            return;
        }
        hme.hrole.onLevelFail(true);
        GetGameInner().allMoveOut();
    }
    /// <summary>
    /// 胜利通关结束
    /// </summary>
    private void endGameLevelOpen(EndState InEndState)
    {
        // InEndState is not read; every caller gets the same non-win end dialog.
        _scene.allclickEnable(true, false);
        HGameUI.endGame.show(false);
    }
    /// <summary>
    /// 退出通关
    /// </summary>
    private void quitLevelOpen(EndState InEndState)
    {
        // Use types 18 and 20 show the nightmare end dialog; all other types show the regular end
        // dialog. InEndState is not read.
        if (_config.useType == 18)
        {
            HGameUI.nightmareEndGame.show(false);
        }
        else if (_config.useType == 20)
        {
            HGameUI.nightmareEndGame.show(false);
            return;
        }
        else
        {
            HGameUI.endGame.show(false);
        }
    }

    #region 胜利动效
    /// <summary>
    /// Values double as the step ids given to StepTool and to completeStep; Complete is always
    /// added last.
    /// </summary>
    public enum SuccessStepType
    {
        None = 0,
        BoardGameEndGuide = 1, // 一格三角牌阵引导
        SheepEatEnd = 2,       // 恶梦翻开牌的结算
        BoardGameRewardHandCard = 3, //桌游关手牌奖励
        BigTicket = 4,       // 大门票动画
        ActivityBox = 5,     // 活动宝箱的动效
        CloverPig = 6,       // 四叶草保底的逻辑
        Complete = 7
    }
    /// <summary>
    /// 胜利制作表现步骤
    /// </summary>
    void initWinStep()
    {
        // GameDataSave runs first because it fills the caches that CheckActivityBoxWinst,
        // CheckBoxCollectWinst and CheckIsStarGuarantee read. Optional steps are queued in ticket,
        // box, clover order, and the Complete step is always queued. checkStep starts the chain
        // once all steps are registered, and completeStep reports each finished step id.
        GameDataSave();
        _stepTool = new StepTool();
        // 大门票动画
        if (_scene.doWinActionTicket())
        {
            _stepTool.addNext((int)SuccessStepType.BigTicket, () =>
            {
                _scene.doGameOverTicket();
            });
        }
        // 活动宝箱的动画
        if (CheckActivityBoxWinst() || CheckBoxCollectWinst())
        {
            _stepTool.addNext((int)SuccessStepType.ActivityBox, () =>
            {
                _scene.EnterActivityBoxWinst();
            });
        }
        // 4叶草保底的动画
        if (CheckIsStarGuarantee())
        {
            _stepTool.addNext((int)SuccessStepType.CloverPig, () =>
            {
                _scene.EnterStarGuarantee();
            });
        }
        // The last step closes the level-complete view and starts the win animation coroutine.
        _stepTool.addNext((int)SuccessStepType.Complete, () =>
        {
            GetGameInner().LevelCompleteClose();
            _scene.StartCoroutine(this.doWinAction());
        });
        _stepTool.checkStep();
    }

    /// <summary>
    /// Captured before outAddReward adds guarantee clovers to rewardStreakClover. This makes
    /// CheckIsStarGuarantee give the same answer inside outAddReward and again in initWinStep; the
    /// live value would already be above 0 the second time.
    /// </summary>
    private int _cacheRewardStreakClover;
    private int _cacheEnterRate;
    private int _cacheActivityBoxWinst;
    private int _cacheBoxCollectWinst;
    /// <summary>
    /// 游戏数据上传
    /// </summary>
    void GameDataSave()
    {
        _cacheRewardStreakClover = hme.hrole.rewardStreakClover;
        _cacheEnterRate = HGameC.player.hrole.getHPartData().enterRate;
        _cacheActivityBoxWinst = hme.activityBox.GetTodayWinst();
        _cacheBoxCollectWinst = hme.boxCollect.GetTodayWinst();
        // 通关奖励发放
        outAddReward();
        // 日志
        var gameOpretaDatas = _cardRandom.gameOpretaDatas;
        if (gameOpretaDatas != null)
        {
            // Queries the quest data for type 133 with args 1 and 2 and logs the key of each
            // result; these values only go to the log.
            var redNum = hme.hquest.checkGameLevelTask(new int[] { 133, 1 }, gameOpretaDatas).key;
            var blackNum = hme.hquest.checkGameLevelTask(new int[] { 133, 2 }, gameOpretaDatas).key;
            Ctrl.localLog(string.Format("红牌：{0}，黑牌：{1}", redNum, blackNum));
        }
        // 掏空备份
        HGameC.cardRestore.ClearMemento();
        // 通关发送成功请求
        if (_config.useType == 14)
        {
            // A use type 14 challenge sends the finish request only when the completed stage
            // reaches the levelArray length. For example, with length 3 and starting stage 1,
            // layer 1 gives stage 2 (no request) and layer 2 gives stage 3 (request, then return).
            _hme.constellChallenge.cacheStartStage = _hme.constellChallenge.getLevelStage(_config.level);
            int level2 = hme.hrole.getCurLevelLevel2();
            int stage = _scene.CurLayer + _hme.constellChallenge.getLevelStage(_config.level);
            hme.constellChallenge.completeStage(level2, stage);
            if (stage >= _config.levelArray.Length)
            {
                // 全部阶段完成，上传通关
                hme.hrole.SendLevelFinishRequest(true, false, 0L, HGameC.card.spareNum);
                return;
            }
        }
        else
        {
            // Hand money is the total success coin minus the config's win coin for this test type.
            // For example, 100 level coin plus 30 spare gold, minus a winCoin of 100, sends 30.
            int abnTestType = hme.hrole.getAbnTestType();
            int winCoin = _config.GetWinCoin(abnTestType);
            long handMoney = InitHandAddMoney() - winCoin;
            hme.hrole.SendLevelFinishRequest(true, false, handMoney, HGameC.card.spareNum);
        }
    }

    /// <summary>
    /// Also sets the card module's spareNum from the snapshot, which the finish request reads right
    /// after.
    /// </summary>
    private long InitHandAddMoney()
    {
        //少数buff牌可能会移动
        HGameC.card.spareNum = sucSpareNodes.Count;
        //金币奖励，非好朋友获得额外系数，关卡奖励分离
        long money = hme.hrole.getLevelSuccessCoin(_config);
        //备用牌
        if (sucSpareNodes != null)
        {
            for (int i = 0; i < sucSpareNodes.Count; i++)
            {
                // Spare gold depends on each card's position in the snapshot, so later cards earn
                // more up to the cap.
                money += GetSpareGold((int)sucSpareNodes[i].nodeType, i);
            }
        }
        return money;
    }

    //备用牌金币，非好朋友获得额外系数
    private int GetSpareGold(int type, int InSpareIndex)
    {
        // Base plus step times index, capped by handRewardStep[2], multiplied for cards whose
        // nodeType is not 1, then by enterRate. For example, steps [10,5,20] at index 3 give 25,
        // capped to 20; with type 2 and handWildGold 2 that is 40, and with enterRate 2 it is 80.
        int gold = _config.handRewardStep[0] + _config.handRewardStep[1] * InSpareIndex;
        if (gold > _config.handRewardStep[2])
        {
            gold = _config.handRewardStep[2];
        }
        if (type != 1)
        {
            gold = GGlobal.handWildGold * gold;
        }
        //设置主角获得倍率
        gold *= hme.hrole.getHPartData().enterRate;
        return gold;
    }

    /// <summary>
    /// 输出通关奖励
    /// </summary>
    void outAddReward()
    {
        //普通关才享受通关奖励
        if (_config.useType != 1)
        {
            // Only use type 1 levels reach the payout below; CheckActivityBoxWinst,
            // CheckBoxCollectWinst and CheckIsStarGuarantee also return false for other types.
            return;
        }
        hme.hrole.delayRefreshCoin.reStart();
        hme.hrole.delayRefreshStar.reStart();
        
        //回复续关体力
        if (hme.hrole.IsEndGameReturnTicket() && hme.hrole.EnterLevelUseTicker > 0)
        {
            int itemId = GGlobal.endGameReturnTicketItemId;
            int num = hme.hrole.EnterLevelUseTicker;
            outAddRewardByFunctionId(HGameC.player.bag.createItem(itemId, num));
        }

        // 金币模式的收集奖励
        if (hme.collectExchange.isEventOpen())
        {
            var cfgData = HGameC.player.collectExchange.getCurCollectItemData();
            if (cfgData != null && cfgData.num > 0)
            {
                outAddRewardByFunctionId(cfgData);
            }
        }
        // pve消耗道具
        if (hme.pveSubmitProp.isEventOpen())
        {
            var pveCfg = GPveSubmitPropConfig.getG(hme.pveSubmitProp.getCurFunctionID());
            var itemNum = hme.collectExchange.getFunctionNum(hme.pveSubmitProp.getCurFunctionID());
            if (itemNum > 0)
            {
                outAddRewardByFunctionId(HGameC.player.bag.createItem(pveCfg.commitItem.key, itemNum));
            }
        }
        // 通关门票打点
        if (GameBigTicketControl.Instance.GameTicket != null)
        {
            outAddRewardByFunctionId(GameBigTicketControl.Instance.GameTicket);
        }
        // 卡包
        var aPack = HGameC.card.GetCardSceneBase().GetCardPackItemIdNum();
        if (aPack != null&& aPack.key>0 && aPack.value>0)
        {
            outAddRewardByFunctionId(HGameC.player.bag.createItem(aPack.key, aPack.value));
        }

        // The activity box reward and the box-collect reward exclude each other; the activity box
        // is checked first.
        if (CheckActivityBoxWinst())
        {
            GActivityBoxMainConfig cfg = GActivityBoxMainConfig.getG(921);
            hme.collectExchange.addFunctionCollectData(921, cfg.winstItemNum);
            HGameC.player.activityBox.LevelDropKeyFromMap[1] += cfg.winstItemNum;
        }
        else if (CheckBoxCollectWinst())
        {
            hme.boxCollect.GainWinstBox();
            hme.collectExchange.addFunctionCollectData(978, 1);
            int itemId = hme.collectExchange.getItemID(978);
            outAddRewardByFunctionId(HGameC.player.bag.createItem(itemId, 1));
        }

        //棋牌掉落物品
        int chessKeyId = hme.collectExchange.getItemID(996);
        if (chessKeyId > 0)
        {
            outAddRewardByFunctionId(HGameC.player.bag.createItem(chessKeyId, 1));
        }

        //通关掉落通用保险，保险箱
        GLevelDropItemConfig.getGDic().forEachValue((config) =>
        {
            // Each drop config is eligible by one rule only: 526 by its adventure room, otherwise
            // an open fun event, otherwise a joinable activity found by function id. An eligible
            // config pays out only when the collected count is positive and the item id is valid.
            bool isCanjoinActivity = false;
            //粉红宝箱拆分
            if (config.id == 526)
            {
                isCanjoinActivity = this.hme.personalAdventure.CheckFirstRoomOpen(526);
            }
            else if (hme.funEventGroup.isEventOpen(config.id))
            {
                isCanjoinActivity = true;
            }
            else
            {
                int actId = GActivityConfig.getIDByFunctionID(config.id);
                if (actId != 0)
                {
                    isCanjoinActivity = hme.hactivity.checkCanJoinActivityForHasJoin(actId, false);
                }
            }
            if (isCanjoinActivity)
            {
                int num = hme.collectExchange.getFunctionNum(config.id);
                if (num > 0)
                {
                    int actItemId = hme.collectExchange.getItemID(config.id);
                    if (actItemId > 0)
                    {
                        outAddRewardByFunctionId(HGameC.player.bag.createItem(actItemId, num));
                    }
                    // Function 726 also refreshes red point 95 whenever it had a positive count.
                    if(config.id == 726)
                    {
                        HGameC.redPoint.refreshOne(95);
                    }
                }
            }
        });

        //通关掉落保险
        foreach (int protectId in GGlobal.levelDropItem2FuncIds)
        {
            // These ids need a joinable activity; an id with no activity (0) is skipped.
            int actId = GActivityConfig.getIDByFunctionID(protectId);

            if (actId != 0 && hme.hactivity.checkCanJoinActivityForHasJoin(actId, false))
            {
                int num = hme.collectExchange.getFunctionNum(protectId);
                if (num > 0)
                {
                    int actItemId = hme.collectExchange.getItemID(protectId);
                    if (actItemId > 0)
                    {
                        outAddRewardByFunctionId(HGameC.player.bag.createItem(actItemId, num));
                    }
                }
            }
        }

        //四叶草保底
        if (CheckIsStarGuarantee())
        {
            // The guarantee amount comes from the live enterRate, while eligibility used the
            // cached one.
            int starNum = GetStarGuaranteeNum();
            hme.hrole.rewardStreakClover += starNum;
            GamePlusLog.Instance.LogClover(hme.hrole.rewardStreakClover);
        }

        //锦鲤活动
        if (hme.hactivity.checkCanJoinActivityForG(561) && !string.IsNullOrEmpty(hme.collectExchange.getItemIcon(997)))
        {
            // Both fish-activity rewards also need a non-empty item icon for their function id.
            int itemId = CurrencyConfig.get(59).bindItemID;
            outAddRewardByFunctionId(HGameC.player.bag.createItem(itemId, 1));
        }

        //锦鲤活动青蛙
        if (hme.hactivity.checkCanJoinActivityForG(562) && !string.IsNullOrEmpty(hme.collectExchange.getItemIcon(1003)))
        {
            int itemId = CurrencyConfig.get(60).bindItemID;
            var npcConfig = GMonopolyNewMainConfig.getG(1003);
            if(npcConfig != null)
            {
                outAddRewardByFunctionId(HGameC.player.bag.createItem(itemId, npcConfig.levelReward));
            }
        }
    }

    private void GamePassActivityReward()
    {
        // 锦鲤收集活动
        if (hme.hactivity.checkCanJoinActivityForG(561))
        {
            // Writes one collected item for 997 and the configured level reward for 1003 into
            // curCollectNumMap, before the success payout runs.
            var curCollect = new HClassUtils.LevelDropItem();
            curCollect.curItemNum = 1;
            hme.collectExchange.curCollectNumMap.put(997, curCollect);
        }
        // 锦鲤青蛙收集物品奖励
        if (hme.hactivity.checkCanJoinActivityForG(562))
        {
            var npcConfig = GMonopolyNewMainConfig.getG(1003);
            if (npcConfig != null)
            {
                var curCollect = new HClassUtils.LevelDropItem();
                curCollect.curItemNum = npcConfig.levelReward;
                hme.collectExchange.curCollectNumMap.put(1003, curCollect);
            }
        }
    }

    private void outAddRewardByFunctionId(ItemData add)
    {
        // A null item is ignored, so callers may pass lookups that found nothing.
        if (add == null)
        {
            return;
        }
        hme.hrole.OutAddReward(add);
    }
    /** 胜利动画 */
    private IEnumerator doWinAction()
    {
        //阅览
        HGameC.card.ShowBoardMaskAnim();
        // Use type 14 shows the reached stage; other types show the spare count and the success
        // snapshot. sucSpareNodes must already be set.
        GetGameInner().allMoveOut();

        if (_config.useType == 14)
        {
            int level = _hme.constellChallenge.getLevelStage(_config.level);
            HGameUI.endGame.show(true, level);
        }
        else
        {
            HGameUI.endGame.show(true, _scene.SpareList.Count, sucSpareNodes.ToArray(), 0, _scene.SpareList.Count);
        }
        // 因为手牌奖励的引导导致延时，只有手牌拿完才会检测step5
        if (GetGameInner().rewardLogic.IsReachAddCardStreakReward())
        {
            // The extra wait applies only when the add-card streak reward is reached; the local
            // success data is saved after both waits.
            yield return _scene.wait08;
        }
        GMainC.audio.playSoundByID(61, true);
        yield return _scene.wait05;

        //成功保存玩家通关数据
        _cardRandom.sucPlayerLocalData();
    }
    #endregion

    /// <summary>
    /// 每执行一个步骤调用
    /// </summary>
    /// <param name="step"></param>
    public void completeStep(int step)
    {
        // Does nothing when no win sequence exists, such as after dispose or for use types 18 and
        // 20.
        if (_stepTool != null)
        {
            _stepTool.completeStep(step);
        }
    }
    private StepTool _stepTool;

    public bool isTargetFinished()
    {
        // Also true when the level has no tasks.
        return !GGameUtils.contains(_targetState, false);
    }

    public void dispose()
    {
        // Unlike ResetEndState, this also drops the win step sequence, so later completeStep calls
        // do nothing.
        curEndState = EndState.None;
        _stepTool = null;
    }

    public void ResetEndState()
    {
        curEndState = EndState.None;
    }

    /// <summary>
    /// 检测是否满足四叶草保底条件
    /// </summary>
    /// <returns></returns>
    public bool CheckIsStarGuarantee()
    {
        if (this._config.useType != 1)
        {
            return false;
        }
        if (!GGlobal.isStarGuaranteeOpen)
        {
            return false;
        }
        // Needs a cached rate of at least 2, no clovers already earned in the streak, and a
        // positive guarantee amount. For example, rate 2 with a group entry (2,3) and 0 cached
        // clovers gives true and 3 clovers.
        if (this._cacheEnterRate < 2)
        {
            return false;
        }
        if (_cacheRewardStreakClover > 0)
        {
            return false;
        }
        int starNum = GetStarGuaranteeNum();
        if (starNum <= 0)
        {
            return false;
        }
        Ctrl.localLog("触发四叶草保底：倍率" + HGameC.player.hrole.getHPartData().enterRate + ", 四叶草:" + starNum);
        return true;
    }

    public int GetStarGuaranteeNum()
    {
        var rewardNum = 0;
        // Every entry is scanned and the last one whose key matches the current rate wins; with no
        // match the result is 0.
        foreach (DIntData e in GGlobal.starGuaranteeGroup)
        {
            if (e.key == HGameC.player.hrole.getHPartData().enterRate)
            {
                rewardNum = e.value;
            }
        }
        return rewardNum;
    }

    private bool CheckActivityBoxWinst()
    {
        if (this._config.useType != 1)
        {
            return false;
        }
        if (!hme.activityBox.IsActivityShow(921))
        {
            return false;
        }
        GActivityBoxMainConfig cfg = GActivityBoxMainConfig.getG(921);
        // True only on the win that brings today's count exactly to winstNum. For example,
        // winstNum 5 with 4 cached wins gives true; any other count gives false.
        if (_cacheActivityBoxWinst + 1 == cfg.winstNum)
        {
            return true;
        }
        return false;
    }

    private bool CheckBoxCollectWinst()
    {
        if (this._config.useType != 1)
        {
            return false;
        }
        if (!hme.hactivity.checkCanJoinActivityForG(544))
        {
            return false;
        }
        GBoxCollectMainConfig cfg = GBoxCollectMainConfig.getG(972);
        // Same exact-match rule as CheckActivityBoxWinst, gated by activity 544 and using config
        // 972.
        if (_cacheBoxCollectWinst + 1 == cfg.winstNum)
        {
            return true;
        }
        return false;
    }
}
