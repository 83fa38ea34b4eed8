/*
 * Runs dinner-party action sequences with the same scheme as the building controller, keeping its
 * own run map, skip target, counter and dialog id list. Excute reads config rows from index 1
 * until one is missing, queues one step per row in a TaskActionGroup under a new run index, and
 * starts it. Each step's completion starts the next, and the group's callback removes the run,
 * restores NPC AI and notifies the caller and the guide. Compared with the building controller, it
 * handles fewer action types, sends no analytics or player end event, and tolerates null steps
 * when destroying or skipping.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

public class DinnerPartyActionController : Singleton<DinnerPartyActionController>
{
    /// <summary>
    /// Runs queued steps one at a time; _currentTaskAction is the step in progress, or the last one
    /// started.
    /// </summary>
    public class TaskActionGroup
    {
        private BuildingTaskAction _currentTaskAction;
        public readonly Queue<BuildingTaskAction> TaskActionQueue = new Queue<BuildingTaskAction>();
        public Action GroupCompleteCallback; 
        
        public void AddTaskAction(BuildingTaskAction taskAction)
        {
            TaskActionQueue.Enqueue(taskAction);
        }

        /// <summary>
        /// Entry point and each step's completion action: an empty queue fires the group callback,
        /// a null entry is skipped, and otherwise the next step gets this method as its completion
        /// and starts.
        /// </summary>
        public void Excute()
        {
            if (TaskActionQueue.Count == 0)
            {
                Debug.Log("dinner party task action group complete");
                GroupCompleteCallback?.Invoke();
                return;
            }

            _currentTaskAction = TaskActionQueue.Dequeue();
            if (_currentTaskAction == null)
            {
                Excute();
                return;
            }

            Debug.Log("excute dinner party task Action : " + _currentTaskAction.actionConfig.id + "  " +
                      _currentTaskAction.actionConfig.index);
            _currentTaskAction.SetCompleteAction(Excute);
            _currentTaskAction.OnExcute();
        }

        /// <summary>
        /// Destroys the running and waiting steps and drops the callback, so no end notification
        /// follows; null steps and a group that never started are tolerated.
        /// </summary>
        public void Destory()
        {
            _currentTaskAction?.OnDestory();
            while (TaskActionQueue.Count > 0)
            {
                _currentTaskAction = TaskActionQueue.Dequeue();
                _currentTaskAction?.OnDestory();
            }

            GroupCompleteCallback = null;
        }

        /// <summary>
        /// Skips all remaining steps, then fires the callback once and clears it.
        /// </summary>
        public void Complete()
        {
            _currentTaskAction?.OnSkipAll();

            while (TaskActionQueue.Count > 0)
            {
                _currentTaskAction = TaskActionQueue.Dequeue();
                _currentTaskAction?.OnSkipAll();
            }

            GroupCompleteCallback?.Invoke();
            GroupCompleteCallback = null;
        }
    }

    /// <summary>
    /// Live runs keyed by run index; this map is separate from the building controller's, so both
    /// can hand out the same index values.
    /// </summary>
    private readonly Dictionary<int, TaskActionGroup> _currentTaskGroup = new Dictionary<int, TaskActionGroup>();
    /// <summary>
    /// Run index that SkinDialogAction completes; -1 means none.
    /// </summary>
    private int _curTaskIndex = -1;
    public bool IsInTaskAction => _currentTaskGroup.Count > 0;
    public int ActionId;
    public bool IsInTask;
    
    /// <summary>
    /// Returns the run index (0, 1, 2 and on since the last ClearTaskAction), which keys the group
    /// and is passed to callback. With no row 1, the callback runs before this returns and nothing
    /// is registered.
    /// </summary>
    public int Excute(int actionId, Action<int> callback, bool needStopAI = true, bool needSkipAll = false)
    {

        int actionIndex = ActionId++;
        if (needSkipAll)
        {
            _curTaskIndex = actionIndex;
        }

        // Rows are read from 1 until the first gap, so rows 1, 2 and 4 yield two steps.
        var index = 1;
        GBuildingTaskActionConfig taskActionConfig = GBuildingTaskActionConfig.getG(actionId, index);
        if (taskActionConfig == null)
        {
            if (IsInTask)
            {
                Singleton<CharaterControl>.Instance.SetNpcAIStatus(CharaterAIStatus.Stop);
            }
            else
            {
                Singleton<CharaterControl>.Instance.RevertNpcAI();
            }

            ExcuteCallback(actionId, callback, actionIndex);
            Ctrl.errorLog("dinner party taskAction is null : actionId:" + actionId + "  actionIndex:" + index);

            return actionIndex;
        }

        Debug.Log("start dinner party task Action : " + taskActionConfig.id);
        TaskActionGroup taskActionGroup = new TaskActionGroup();
        if (!_currentTaskGroup.ContainsKey(actionIndex))
        {
            _currentTaskGroup.Add(actionIndex, taskActionGroup);
        }
        else
        {
            _currentTaskGroup[actionIndex] = taskActionGroup;
        }

        while (taskActionConfig != null)
        {
            BuildingTaskAction buildingTaskAction =
                GetTaskAction(taskActionConfig.id, taskActionConfig.actionType, index);
            // Types not handled by GetTaskAction are logged and dropped; the remaining rows still
            // load.
            if (buildingTaskAction == null)
            {
                Debug.LogError("存在错误taskAction,id:" + taskActionConfig.id + ",index:" + taskActionConfig.index);
            }
            else
            {
                taskActionGroup.AddTaskAction(buildingTaskAction);

                // 播放对话并且需要暂停参数大于0时，跳过Action也可以继续执行
                if ((taskActionConfig.actionType == BuildingTaskActionType.Dialog || taskActionConfig.actionType == BuildingTaskActionType.ChangeCalendarPage) && taskActionConfig.actionParams_1.Length > 0)
                {
                    // Cancels any skip target, including this run's own target from needSkipAll.
                    _curTaskIndex = -1;
                }
            }

            index++;
            taskActionConfig = GBuildingTaskActionConfig.getG(actionId, index);
        }

        // Assigned before starting, since a step that finishes synchronously can end the group
        // inside taskActionGroup.Excute.
        taskActionGroup.GroupCompleteCallback = () =>
        {
            // AI is restored only if this run stopped it and no task is active.
            if (needStopAI && !IsInTask)
            {
                Singleton<CharaterControl>.Instance.RevertNpcAI();
            }

            _currentTaskGroup.Remove(actionIndex);
            ExcuteCallback(actionId, callback, actionIndex);
        };

        if (needStopAI)
        {
            // AI is stopped here without looking at IsInTask.
            Singleton<CharaterControl>.Instance.SetNpcAIStatus(CharaterAIStatus.Stop);
        }

        taskActionGroup.Excute();
        return actionIndex;
    }

    /// <summary>
    /// The caller gets the run index; the guide trigger gets the config action id.
    /// </summary>
    private void ExcuteCallback(int actionID, Action<int> callback, int index)
    {
        if (callback != null)
        {
            callback(index);
        }

        GameC.guide.triggerEvent(GameEvent.BUILDING_TASK_COMPLETE, actionID);
    }

    /// <summary>
    /// Completes the run marked by needSkipAll; its callback already removes it from the map, so
    /// the Remove then finds nothing.
    /// </summary>
    public void SkinDialogAction()
    {
        if (_currentTaskGroup.ContainsKey(_curTaskIndex))
        {
            _currentTaskGroup[_curTaskIndex].Complete();
            _currentTaskGroup.Remove(_curTaskIndex);
        }

        _curTaskIndex = -1;
    }

    /// <summary>
    /// Destroys one run without its end callback.
    /// </summary>
    public void ClearTaskAction(int groupId)
    {
        if (_currentTaskGroup.ContainsKey(groupId))
        {
            _currentTaskGroup[groupId].Destory();
            _currentTaskGroup.Remove(groupId);
        }
    }

    /// <summary>
    /// Destroys every run without end callbacks, resets IsInTask, restarts run indexes at 0 and
    /// clears dialog ids.
    /// </summary>
    public void ClearTaskAction()
    {
        foreach (KeyValuePair<int, TaskActionGroup> kp in _currentTaskGroup)
        {
            kp.Value.Destory();
        }

        _currentTaskGroup.Clear();
        IsInTask = false;
        ActionId = 0;
        _dialogIds.clear();
    }

    /// <summary>
    /// 根据type 添加
    /// </summary>
    private BuildingTaskAction GetTaskAction(int id, int type, int index)
    {
        BuildingTaskAction taskAction = null;
        // Only the listed types build a step; others, such as Wardrobe and StoryInteractive,
        // return null and are dropped by Excute.
        switch (type)
        {
            case BuildingTaskActionType.Delay:
                taskAction = new BuildingTaskDelayAction(id, index);
                break;
            case BuildingTaskActionType.NpcBehavior:
                taskAction = new BuildingTaskNpcBehaviorAction(id, index);
                break;
            case BuildingTaskActionType.Dialog:
                taskAction = new BuildingTaskDialogAction(id, index);
                // Each Dialog step adds its first parameter to _dialogIds, which grows until it is
                // cleared.
                _dialogIds.add(taskAction.actionConfig.actionParams[0][0]);
                break;
            case BuildingTaskActionType.DayNight:
                taskAction = new BuildingTaskDayNightAction(id, index);
                break;
            case BuildingTaskActionType.NightColor:
                taskAction = new BuildingRoomNightColorAction(id, index);
                break;
            case BuildingTaskActionType.CameraFollow:
                taskAction = new BuildingTaskCameraFollowAction(id, index);
                break;
            case BuildingTaskActionType.PlaySpine:
                taskAction = new BuildingTaskPlayBuildSpine(id, index);
                break;
            case BuildingTaskActionType.PlaySound:
                taskAction = new BuildingTaskPlaySoundAction(id, index);
                break;
            case BuildingTaskActionType.ItemVisible:
                taskAction = new BuildingTaskItemVisible(id, index);
                break;
            case BuildingTaskActionType.BuildEffectVisible:
                taskAction = new BuildingTaskBuildEffectVisible(id, index);
                break;
            case BuildingTaskActionType.OldMovie:
                taskAction = new OldMovieAction(id, index);
                break;
            case BuildingTaskActionType.NpcSkin:
                taskAction = new BuildingTaskNpcSkinAction(id, index);
                break;
            case BuildingTaskActionType.CameraFollowBuilding:
                taskAction = new BuildingTaskCameraFollowBuildingAction(id, index);
                break;
            case BuildingTaskActionType.ShakeScreen:
                taskAction = new BuildingTaskScreenShakeAction(id, index);
                break;
            case BuildingTaskActionType.ChangeCalendarPage:
                taskAction = new BuildingTaskCalendarAction(id, index);
                break;
            case BuildingTaskActionType.Makeup:
                taskAction = new BuildingTaskMakeupAction(id, index);
                break;
        }

        return taskAction;
    }

    /// <summary>
    /// Checks only queued steps; the step currently running has left its queue and is not matched.
    /// </summary>
    public bool IsInTaskActionId(int actionId)
    {
        if (_currentTaskGroup.Count == 0)
        {
            return false;
        }
        
        foreach (KeyValuePair<int, TaskActionGroup> kp in _currentTaskGroup)
        {
            foreach (BuildingTaskAction action in kp.Value.TaskActionQueue)
            {
                if (action.actionConfig.id == actionId)
                {
                    return true;
                }
            }
        }

        return false;
    }

    private readonly SList<int> _dialogIds = new SList<int>();

    /// <summary>
    /// Returns the field itself, so later changes show through.
    /// </summary>
    public SList<int> GetDialogIds()
    {
        return _dialogIds;
    }

    public void ClearDialogIds()
    {
        _dialogIds.clear();
    }
}
