/*
 * Runs a queue of adventure steps one at a time. Each step is an action, a type tag and a
 * completion check, held at the same index of three parallel lists. The public Add methods insert
 * steps at positions chosen by type, so Clear and FlyItem steps lead, one Reward step gathers
 * task, item and box rewards, and Callback steps trail. Adding a step while idle registers Check
 * with the scene's switch action, and Check then starts the next step each time the current check
 * reports done. A run ends, restoring the item display and hiding the mask, when the queue
 * empties, a Break is honoured or a step throws.
 */
using System;
using System.Linq;
using ShineEngine;

/// <summary>
/// 探险副本单页流程控制管线
/// </summary>
public class AdventurePipeline
{
    /// <summary>
    /// The tag decides where each Add method inserts a step, and it is what IsClearing,
    /// IsNextClearOrFlying, IsMoreClear and HasTaskAction test.
    /// </summary>
    private enum ActionType
    {
        Clear,
        FlyItem,
        PreTask,
        PostTask,
        Reward,
        Callback,
        TaskPath,
        Delay
    }

    /// <summary>
    /// _isWaiting is set from registering with the scene until the start lambda runs; _isExecuting
    /// is set from then until the run ends. AddSwitchAction tests both, so only one registration is
    /// ever pending.
    /// </summary>
    private bool _isExecuting;
    private bool _isWaiting;
    /// <summary>
    /// Set by Break and cleared by the next PopAction, Resume or Reset.
    /// </summary>
    private bool _isBreaking;
    /// <summary>
    /// The step already shifted off the queue; Check polls _curCheckOver to decide when to move
    /// past it.
    /// </summary>
    private Action _curAction;
    private ActionType _curType;
    private Func<bool> _curCheckOver;

    /// <summary>
    /// Index i of each list describes one step. Every insert and shift touches all three lists, and
    /// CheckCount resets the pipeline if their lengths ever differ.
    /// </summary>
    private readonly SList<Action> _actions = new SList<Action>();
    private readonly SList<ActionType> _types = new SList<ActionType>();
    private readonly SList<Func<bool>> _checkOvers = new SList<Func<bool>>();

    /// <summary>
    /// The Reward step's lambda reads these fields when it runs, so rewards merged after the step
    /// is queued but before it runs are still shown.
    /// </summary>
    private readonly SList<ItemData> _taskRewards = new SList<ItemData>();
    private readonly SList<ItemData> _itemRewards = new SList<ItemData>();
    private readonly SList<ItemData> _boxRewards = new SList<ItemData>();


    /// <summary>
    /// 是否正在执行
    /// </summary>
    public bool IsRunning => _isExecuting || _isWaiting;

    /// <summary>
    /// 重置流程
    /// </summary>
    public void Reset()
    {
        // The reward lists and the UI mask are left as they are; Check's error path restores the
        // UI itself.
        _isWaiting = false;
        _isExecuting = false;
        _isBreaking = false;
        _actions.clear();
        _types.clear();
        _checkOvers.clear();
        _curAction = null;
        _curType = ActionType.Clear;
        _curCheckOver = null;
    }

    private bool CheckCount()
    {
        // Every queue operation calls this first, so a mismatch drops the whole queue rather than
        // running steps with the wrong check or tag.
        if (_actions.Count == _types.Count && _types.Count == _checkOvers.Count)
        {
            return true;
        }

        Ctrl.localLogError(string.Format("探险副本管线数量出错 {0} {1} {2}", _actions.Count, _types.Count,
            _checkOvers.Count));
        Reset();
        return false;
    }

    /// <summary>
    /// 根据索引插入到队列中
    /// </summary>
    private void AddActionToList(Action act, ActionType type, Func<bool> checkOverFun, int index = -1)
    {
        if (!CheckCount())
        {
            return;
        }

        // 格式化索引
        if (index < 0)
        {
            // A negative index counts from the end: -1 gives Count, which appends, and -2 with 3
            // queued steps gives 2.
            index = _actions.Count + index + 1;
        }

        // 溢出校验
        if (index < 0 || index > _actions.Count)
        {
            // Any index still out of range is clamped to an append.
            index = _actions.Count;
        }

        _actions.insert(index, act);
        _types.insert(index, type);
        _checkOvers.insert(index, checkOverFun);
    }

    private void AddSwitchAction()
    {
        if (_isExecuting || _isWaiting)
        {
            return;
        }

        // Marking the pipeline as waiting before registering stops further adds from registering
        // again. The first lambda switches to executing and shows the mask, and Check is handed
        // over as the poll whose true result ends the switch action.
        _isWaiting = true;
        // 将执行添加到屋内循环中
        HGameC.player.hscene.addSwitchAction(() =>
        {
            // 使用“建立屋内启动执行”，起到等待屋内加载的作用
            _isExecuting = true;
            _isWaiting = false;
            HGameUI.gameOuter.ShowAdventureUiMask();
        }, Check, false);
        return;
    }

    /// <summary>
    /// 根据索引插入到队列中
    /// </summary>
    private void AddAction(Action act, ActionType type, Func<bool> checkOverFun, int index = -1)
    {
        // Every insert also makes sure a run is scheduled, so adding to an idle pipeline starts
        // it.
        AddActionToList(act, type, checkOverFun, index);
        AddSwitchAction();
    }

    /// <summary>
    /// 从队列取出一个
    /// </summary>
    private bool PopAction()
    {
        if (!CheckCount())
        {
            return false;
        }

        // An empty queue ends the run in ExecuteNextAction.
        if (_actions.Count <= 0)
        {
            return false;
        }

        // A pending break ends the run once, as an empty queue would, but leaves the remaining
        // steps queued for Resume.
        if (_isBreaking)
        {
            _isBreaking = false;
            return false;
        }

        _curAction = _actions.shift();
        _curType = _types.shift();
        _curCheckOver = _checkOvers.shift();
        return true;
    }

    /// <summary>
    /// Shifts the next step and starts it; when nothing can be popped it clears the current step,
    /// restores the item display and hides the mask.
    /// </summary>
    private void ExecuteNextAction()
    {
        // 执行第一个元素
        if (!PopAction())
        {
            // 全部执行完了，重置
            _isExecuting = false;
            _curAction = null;
            _curType = ActionType.Clear;
            _curCheckOver = null;
            // 最终恢复仪表显示
            Singleton<AdventureControl>.Instance.AdventurePopItemShow();
            HGameUI.gameOuter.HideAdventureUiMask();
        }
        else
        {
            // Only starts the step; Check keeps polling its check on later calls until it returns
            // true.
            _curAction();
        }
    }

    /// <summary>
    /// 检查是否开始执行下一轮
    /// </summary>
    private bool Check()
    {
        // A null check means go straight on. This is also how the first step starts, since
        // _curCheckOver is null after Reset or a finished run.
        if (_isExecuting)
        {
            try
            {
                if (_curCheckOver != null)
                {
                    if (_curCheckOver())
                    {
                        ExecuteNextAction();
                    }
                }
                else
                {
                    // 发生错误直接继续处理
                    ExecuteNextAction();
                }
            }
            catch (Exception ex)
            {
                // An exception from any step or check clears the queue and restores the UI;
                // returning true tells the scene the run is over.
                Ctrl.localLogError("执行副本流程时出错" + ex.ToString());
                Reset();
                Singleton<AdventureControl>.Instance.AdventurePopItemShow();
                HGameUI.gameOuter.HideAdventureUiMask();
                return true;
            }
        }

        // 结束切屋的执行
        return !_isExecuting;
    }

    #region │ Public Methods ──────────────────────────────────────────────────────

    /// <summary>
    /// 新增清理指引
    /// </summary>
    public void AddClearAction(Action act, Func<bool> checkOverFun)
    {
        if (!CheckCount())
        {
            return;
        }


        // Inserts before the first step that is neither Clear nor FlyItem, so these two kinds form
        // one leading group in arrival order: [Clear, FlyItem, PreTask, Callback] places the new
        // Clear at index 2. An empty or all-leading queue appends.
        for (int i = 0; i < _types.Count; i++)
        {
            var t = _types[i];
            if (t != ActionType.Clear && t != ActionType.FlyItem)
            {
                AddAction(act, ActionType.Clear, checkOverFun, i);
                return;
            }
        }

        AddAction(act, ActionType.Clear, checkOverFun);
    }

    /// <summary>
    /// 新增飞行物品指引
    /// </summary>
    public void AddFlyItemAction(Action act, Func<bool> checkOverFun)
    {
        if (!CheckCount())
        {
            return;
        }


        // Shares the leading group with Clear, so the two kinds interleave in the order they were
        // added.
        for (int i = 0; i < _types.Count; i++)
        {
            var t = _types[i];
            if (t != ActionType.Clear && t != ActionType.FlyItem)
            {
                AddAction(act, ActionType.FlyItem, checkOverFun, i);
                return;
            }
        }

        AddAction(act, ActionType.FlyItem, checkOverFun);
    }

    /// <summary>
    /// 新增后置动作
    /// </summary>
    public void AddPostTaskAction(Action act, Func<bool> checkOverFun)
    {
        if (!CheckCount())
        {
            return;
        }

        // Goes after the leading run of Clear, FlyItem and PostTask steps: [Clear, PostTask,
        // Reward] places it at index 2, ahead of the Reward.
        for (int i = 0; i < _types.Count; i++)
        {
            var t = _types[i];
            if (t != ActionType.Clear && t != ActionType.FlyItem && t != ActionType.PostTask)
            {
                AddAction(act, ActionType.PostTask, checkOverFun, i);
                return;
            }
        }

        AddAction(act, ActionType.PostTask, checkOverFun);
    }

    /// <summary>
    /// 新增前置动作
    /// </summary>
    public void AddPreTaskAction(Action act, Func<bool> checkOverFun)
    {
        if (!CheckCount())
        {
            return;
        }

        // Scans from the end and inserts right after the last step that is not a Callback, so
        // trailing Callbacks stay last: [Clear, Callback, Callback] gives index 1. If the queue is
        // empty or holds only Callbacks, the step is appended at the end.
        for (int i = _types.Count - 1; i >= 0; i--)
        {
            if (_types[i] != ActionType.Callback)
            {
                AddAction(act, ActionType.PreTask, checkOverFun, i + 1);
                return;
            }
        }

        AddAction(act, ActionType.PreTask, checkOverFun);
    }

    /// <summary>
    /// 新增路径动作
    /// </summary>
    public void AddTaskPathAction(Action act, Func<bool> checkOverFun)
    {
        if (!CheckCount())
        {
            return;
        }

        // Same placement as PreTask, so PreTask and TaskPath steps keep their arrival order
        // relative to each other.
        for (int i = _types.Count - 1; i >= 0; i--)
        {
            if (_types[i] != ActionType.Callback)
            {
                // 前置接口后续可能会有各功能主界面打开的需求，需使其置于奖励飞行动画前面
                AddAction(act, ActionType.TaskPath, checkOverFun, i + 1);
                return;
            }
        }

        AddAction(act, ActionType.TaskPath, checkOverFun);
    }

    /// <summary>
    /// 合并奖励
    /// </summary>
    private void MergeReward(SList<ItemData> source, SList<ItemData> addition)
    {
        if (source == null)
        {
            source = new SList<ItemData>();
        }

        foreach (var item in addition)
        {
            var flag = false;
            foreach (var t in source)
            {
                // Matching ids add into the entry already in source. Duplicates inside addition
                // collapse: merging [A×2, A×3] into an empty list creates A×2, then raises it to
                // A×5.
                if (t.id == item.id)
                {
                    t.num += item.num;
                    flag = true;
                }
            }

            if (!flag)
            {
                // A new item is created with createItem rather than storing the caller's ItemData.
                source.add(HGameC.player.hbag.createItem(item.id, item.num));
            }
        }
    }

    private void CheckRewardAction()
    {
        if (!CheckCount())
        {
            return;
        }
        // 已存在显示奖励管线，拼接至奖励管线后
        if (_types.Any(t => t == ActionType.Reward))
        {
            // A queued Reward step will show these lists, so new rewards merge into it instead of
            // queuing a second one.
            return;
        }

        // The lists are emptied only when a new Reward step is about to be queued.
        _taskRewards.clear();
        _itemRewards.clear();
        _boxRewards.clear();

        // Scanning from the end, the step goes right after the last step that is not PreTask,
        // TaskPath or Callback: [Clear, PreTask, Callback] gives index 1, so rewards show before
        // the PreTask. If no step qualifies, it is appended at the end.
        for (int i = _types.Count - 1; i >= 0; i--)
        {
            var t = _types[i];
            if (t == ActionType.PreTask || t == ActionType.TaskPath)
            {
                continue;
            }

            if (t != ActionType.Callback)
            {
                AddAction(() =>
                {
                    Singleton<AdventureControl>.Instance.ShowRewardAction(_taskRewards, _itemRewards, _boxRewards);
                }, ActionType.Reward, Singleton<AdventureControl>.Instance.ShowRewardOverCheck, i + 1);
                return;
            }
        }

        AddAction(() =>
        {
            Singleton<AdventureControl>.Instance.ShowRewardAction(_taskRewards, _itemRewards, _boxRewards);
        }, ActionType.Reward, Singleton<AdventureControl>.Instance.ShowRewardOverCheck);
    }

    /// <summary>
    /// 添加物品奖励结算
    /// </summary>
    public void AddTaskRewardAction(int functionId, SList<ItemData> items)
    {
        HGameC.player.adventure.Log_reward(functionId, items);
        // This must run before MergeReward, because queuing a new Reward step clears the lists and
        // would drop the items just merged.
        CheckRewardAction();
        MergeReward(_taskRewards, items);
    }

    public void AddItemRewardAction(int functionId, SList<ItemData> items)
    {
        HGameC.player.adventure.Log_reward(functionId, items);
        CheckRewardAction();
        MergeReward(_itemRewards, items);
    }

    public void AddBoxRewardAction(int functionId, SList<ItemData> items)
    {
        HGameC.player.adventure.Log_reward(functionId, items);
        CheckRewardAction();
        MergeReward(_boxRewards, items);
    }

    /// <summary>
    /// 新增最终回调动作
    /// </summary>
    public void AddCallbackAction(Action act, Func<bool> checkOverFun)
    {
        // Callback steps always append, so they run after everything queued before them.
        AddAction(act, ActionType.Callback, checkOverFun);
    }

    /// <summary>
    /// 是否正在清理
    /// </summary>
    public bool IsClearing()
    {
        // This also returns true while idle, because Reset and the end of a run set _curType back
        // to Clear.
        return _curType == ActionType.Clear;
    }

    /// <summary>
    /// 是否执行下一步是清理
    /// </summary>
    public bool IsNextClearOrFlying()
    {
        // Only looks at queued steps; the running step has already been shifted off the lists.
        return _types.Count > 0 && (_types[0] == ActionType.Clear || _types[0] == ActionType.FlyItem);
    }

    /// <summary>
    /// 是否执行下下一步是清理
    /// </summary>
    public bool IsMoreClear()
    {
        return _types.Count > 1 && (_types[1] == ActionType.Clear || _types[1] == ActionType.FlyItem);
    }

    /// <summary>
    /// 是否存在流程中的任务类动作
    /// </summary>
    public bool HasTaskAction()
    {
        return _types.Any(type => type == ActionType.PostTask || type == ActionType.PreTask);
    }

    /// <summary>
    /// 打断流程
    /// </summary>
    public void Break()
    {
        // The running step still finishes; the break takes effect at the next pop.
        _isBreaking = true;
    }

    /// <summary>
    /// 恢复流程
    /// </summary>
    /// <returns>是否能恢复</returns>
    public bool Resume()
    {
        // Clears any pending break and, if steps remain, schedules a new run through the scene's
        // switch action.
        _isBreaking = false;
        if (!CheckCount())
        {
            return false;
        }

        if (_actions.Count <= 0)
        {
            return false;
        }

        AddSwitchAction();
        return true;
    }

    #endregion
}
