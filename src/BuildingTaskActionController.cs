/*
 * Turns a configured action id into an ordered chain of building task steps and runs them one
 * after another. Excute reads config rows 1, 2, 3 and on for the id until one is missing. It
 * builds a step object per row through GetTaskAction, queues the steps in a
 * BuildingTaskActionGroup stored under a fresh run index, and starts the group. Each step's
 * completion calls the group's Excute again, so the queue drains step by step until the group's
 * completion callback removes the run, restores NPC AI and notifies the caller, the player and the
 * guide. SkinDialogAction, ClearTaskAction and CancelTask end runs early by skipping or destroying
 * the remaining steps.
 */
using System;
using System.Collections.Generic;
using GamePlus.Analysis;
using ShineEngine;
using UnityEngine;

public class BuildingTaskActionController : Singleton<BuildingTaskActionController>
{
    /// <summary>
    /// Runs a queue of steps strictly in order; only one step is active at a time and
    /// currentTaskAction points at it, or at the last step started once the queue is empty.
    /// </summary>
    public class BuildingTaskActionGroup
    {
        private BuildingTaskAction currentTaskAction = null;
        public System.Action groupCompleteCallback;

        public Queue<BuildingTaskAction> taskActionQueue = new Queue<BuildingTaskAction>();

        public void AddTasAction(BuildingTaskAction taskAction)
        {
            taskActionQueue.Enqueue(taskAction);
        }

        /// <summary>
        /// Called once to start the group and then again by each step as its completion action. An
        /// empty queue finishes the group, and a null entry is skipped by recursing. Before a step
        /// runs, its completion is set to this method, so a step that completes inside OnExcute
        /// moves the chain on at once.
        /// </summary>
        public void Excute()
        {
            if (taskActionQueue.Count == 0)
            {
                Debug.Log("task action group complete");
                if (groupCompleteCallback != null)
                {
                    groupCompleteCallback();
                }

                return;
            }

            currentTaskAction = taskActionQueue.Dequeue();
            if (currentTaskAction == null)
            {
                Excute();
                return;
            }

            // Per-step analytics are sent only while the player's normal level is 3 or below.
            if (HGameC.player.hrole.getNormalLeveLevel() <= 3)
            {
                EventTracker.Instance().Add("action_id", currentTaskAction.actionConfig.id)
                    .Add("action_index", currentTaskAction.actionConfig.index).LogEvent("buildtaskaction");
            }

            Debug.Log("excute task Action : " + currentTaskAction.actionConfig.id + "  " +
                      currentTaskAction.actionConfig.index);
            currentTaskAction.SetCompleteAction(Excute);
            currentTaskAction.OnExcute();
        }

        /// <summary>
        /// Tears down the running step and every waiting step and drops the completion callback, so
        /// the caller is never notified. currentTaskAction is used without a null check, so the
        /// group must already have started.
        /// </summary>
        public void Destory()
        {
            currentTaskAction.OnDestory();
            while (taskActionQueue.Count > 0)
            {
                currentTaskAction = taskActionQueue.Dequeue();
                currentTaskAction.OnDestory();
            }

            groupCompleteCallback = null;
        }

        /// <summary>
        /// Skips the running step and all waiting steps via OnSkipAll, then fires the completion
        /// callback once and clears it so it cannot fire a second time.
        /// </summary>
        public void Complete()
        {
            currentTaskAction.OnSkipAll();

            while (taskActionQueue.Count > 0)
            {
                currentTaskAction = taskActionQueue.Dequeue();
                currentTaskAction.OnSkipAll();
            }

            if (groupCompleteCallback != null)
            {
                groupCompleteCallback();
            }

            groupCompleteCallback = null;
        }
    }

    /// <summary>
    /// Running groups keyed by the run index that Excute returns; a group leaves the map when it
    /// completes, is skipped or is destroyed.
    /// </summary>
    private Dictionary<int, BuildingTaskActionGroup> currentTaskGroup = new Dictionary<int, BuildingTaskActionGroup>();
    /// <summary>
    /// Run index that SkinDialogAction may complete; -1 means none.
    /// </summary>
    private int curTaskIndex = -1;
    /// <summary>
    /// Next run index to hand out; ClearTaskAction resets it to 0.
    /// </summary>
    public int buildActionId;
    public bool isInTask;
    public bool isInTaskAction => currentTaskGroup.Count > 0;

    /// <summary>
    /// Searches only steps still waiting in a queue; a step already dequeued and running is not
    /// matched.
    /// </summary>
    public bool isInTaskActionID(int actionID)
    {
        if (this.currentTaskGroup.Count > 0)
        {
            foreach (KeyValuePair<int, BuildingTaskActionGroup> item in this.currentTaskGroup)
            {
                foreach (BuildingTaskAction item2 in item.Value.taskActionQueue)
                {
                    if (item2.actionConfig.id == actionID)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    public bool IsFadeInOutAndCameraMove;
    public bool IsFadeInOut;
    public int FadeInOutNpcId;

    /// <summary>
    /// Returns the run index, e.g. 0 for the first call and 1 for the next, which keys the group
    /// and is passed to callback at the end. The callback may already have run before this returns:
    /// when row 1 is missing, or when every step completes synchronously.
    /// </summary>
    public int Excute(int actionId, Action<int> callback = null, bool needStopAI = true, bool needSkipAll = false)
    {
        IsFadeInOut = false;
        IsFadeInOutAndCameraMove = false;
        FadeInOutNpcId = -1;

        // Post-increment, so the counter's current value becomes this run's index.
        int actionIndex = buildActionId++;
        if (needSkipAll)
        {
            curTaskIndex = actionIndex;
        }

        // Config rows are numbered from 1 and read until the first missing index, so rows 1, 2 and
        // 4 yield only steps 1 and 2.
        var index = 1;
        GBuildingTaskActionConfig taskActionConfig = GBuildingTaskActionConfig.getG(actionId, index);
        // With no row 1, nothing is queued or registered, but NPC AI is still set and the end
        // callback still runs before the error is logged.
        if (taskActionConfig == null)
        {
            if (isInTask)
            {
                Singleton<CharaterControl>.Instance.SetNpcAIStatus(CharaterAIStatus.Stop);
            }
            else
            {
                Singleton<CharaterControl>.Instance.RevertNpcAI();
            }

            excuteCallback(actionId, callback, actionIndex);
            Ctrl.errorLog("taskAction is null : actionId:" + actionId + "  actionIndex:" + index);

            return actionIndex;
        }

        Debug.Log("start task Action : " + taskActionConfig.id);
        BuildingTaskActionGroup taskActionGroup = new BuildingTaskActionGroup();
        // Registered before the queue is filled; replaces any group left under the same index.
        if (!currentTaskGroup.ContainsKey(actionIndex))
        {
            currentTaskGroup.Add(actionIndex, taskActionGroup);
        }
        else
        {
            currentTaskGroup[actionIndex] = taskActionGroup;
        }

        while (taskActionConfig != null)
        {
            BuildingTaskAction buildingTaskAction =
                GetTaskAction(taskActionConfig.id, taskActionConfig.actionType, index);
            // An unhandled action type is logged and dropped; later rows still load.
            if (buildingTaskAction == null)
            {
                Debug.LogError("存在错误taskAction,id:" + taskActionConfig.id + ",index:" + taskActionConfig.index);
            }
            else
            {
                taskActionGroup.AddTasAction(buildingTaskAction);

                // 播放对话并且需要暂停参数大于0时，跳过Action也可以继续执行
                if ((taskActionConfig.actionType == BuildingTaskActionType.Dialog || taskActionConfig.actionType == BuildingTaskActionType.ChangeCalendarPage) && taskActionConfig.actionParams_1.Length > 0)
                {
                    // This clears any skip target, including one just set by needSkipAll for this
                    // run, so SkinDialogAction will not complete it.
                    curTaskIndex = -1;
                }
            }

            index++;
            taskActionConfig = GBuildingTaskActionConfig.getG(actionId, index);
        }

        // Set before the group starts, because steps that finish synchronously can reach this
        // callback during taskActionGroup.Excute.
        taskActionGroup.groupCompleteCallback = () =>
        {
            // AI is restored only when this run stopped it and no task is active; during a task
            // the AI stays stopped.
            if (needStopAI && !isInTask)
            {
                Singleton<CharaterControl>.Instance.RevertNpcAI();
            }

            currentTaskGroup.Remove(actionIndex);
            excuteCallback(actionId, callback, actionIndex);
            EventTracker.Instance().Add("action_id", actionId).LogEvent("buildtaskaction_end");
        };

        // With needStopAI, NPC AI is stopped whether or not a task is active; without it, AI is
        // left as it is.
        if (needStopAI)
        {
            if (isInTask)
            {
                Singleton<CharaterControl>.Instance.SetNpcAIStatus(CharaterAIStatus.Stop);
            }
            else
            {
                if (needStopAI)
                {
                    Singleton<CharaterControl>.Instance.SetNpcAIStatus(CharaterAIStatus.Stop);
                }
                else
                {
                    Singleton<CharaterControl>.Instance.RevertNpcAI();
                }
            }
        }

        EventTracker.Instance().Add("action_id", actionId).LogEvent("buildtaskaction_start");

        taskActionGroup.Excute();
        return actionIndex;
    }

    /// <summary>
    /// The caller's callback receives the run index, while the player event and the guide trigger
    /// use the config action id.
    /// </summary>
    private void excuteCallback(int actionID, Action<int> callback, int index)
    {
        if (callback != null)
        {
            callback(index);
        }

        HGameC.player.dispatch(PlayerEvent.BUILDINGTASK_END);
        GameC.guide.triggerEvent(GameEvent.BUILDING_TASK_COMPLETE,actionID);
    }

    /// <summary>
    /// Skips every remaining step of the run marked by needSkipAll. Complete fires the group
    /// callback, which already removes the group, so the Remove that follows finds no entry.
    /// </summary>
    public void SkinDialogAction()
    {
        if (currentTaskGroup.ContainsKey(curTaskIndex))
        {
            currentTaskGroup[curTaskIndex].Complete();
            currentTaskGroup.Remove(curTaskIndex);
        }

        curTaskIndex = -1;
    }

    /// <summary>
    /// Destroys one run without firing its end callback, so that caller is not notified.
    /// </summary>
    public void ClearTaskAction(int groupId)
    {
        if (currentTaskGroup.ContainsKey(groupId))
        {
            currentTaskGroup[groupId].Destory();
            currentTaskGroup.Remove(groupId);
        }
    }

    /// <summary>
    /// Destroys all runs without their end callbacks, ends the task state, restarts run indexes at
    /// 0 and empties the collected dialog ids.
    /// </summary>
    public void ClearTaskAction()
    {
        foreach (KeyValuePair<int, BuildingTaskActionGroup> kp in currentTaskGroup)
        {
            kp.Value.Destory();
        }

        currentTaskGroup.Clear();
        isInTask = false;
        buildActionId = 0;
        dialogIds.clear();
    }

    /// <summary>
    /// Leaves the task state entirely: re-enables building input, ends any NPC dialog, stops camera
    /// following, destroys all runs and shows the snow effect again.
    /// </summary>
    public void CancelTask()
    {
        isInTask = false;
        Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
        Singleton<CharaterControlProxy>.Instance.EndDialog();
        Singleton<CameraMoveControl>.Instance.ClearCameraFollow();
        ClearTaskAction();
        dialogIds.clear();
        HGameUI.gameOuter.ShowSnow(true);
    }

    /// <summary>
    /// 根据type 添加
    /// </summary>
    private BuildingTaskAction GetTaskAction(int id, int type, int index)
    {
        BuildingTaskAction taskAction = null;
        // Maps a config action type to its step class; an unlisted type leaves taskAction null,
        // which Excute logs and skips.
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
                // Dialog ids accumulate across runs until ClearTaskAction, CancelTask or
                // ClearDialogIds empties them.
                dialogIds.add(taskAction.actionConfig.actionParams[0][0]);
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
            case BuildingTaskActionType.Wardrobe:
                taskAction = new BuildingTaskWardrobeAction(id, index);
                break;
            case BuildingTaskActionType.Progress:
                taskAction = new BuildingTaskAnimationAction(id, index);
                break;
            case BuildingTaskActionType.DinnerSkin:
                taskAction = new BuildingTaskDinnerSkinAction(id, index);
                break;
            case BuildingTaskActionType.ChangeDinnerPartyTab:
                taskAction = new BuildingTaskChangeDinnerPartyTabAction(id, index);
                break;
            case BuildingTaskActionType.StoryInteractive:
                taskAction = new BuildingTaskStoryInteractiveAction(id, index);
                break;
        }

        return taskAction;
    }

    private SList<int> dialogIds = new SList<int>();

    /// <summary>
    /// Returns the field itself, so callers see later additions and clears.
    /// </summary>
    public SList<int> GetDialogIds()
    {
        return dialogIds;
    }

    public void ClearDialogIds()
    {
        dialogIds.clear();
    }
}
