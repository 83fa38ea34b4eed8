/*
 * Base for one configured step of a building task. The constructor loads the step's config by (id,
 * index) and calls OnInit, OnExcute runs the step, and OnComplete fires the callback given to
 * SetCompleteAction.
 */
using System;
using Board;
using ShineEngine;

public abstract class BuildingTaskAction
{
    /// <summary>
    /// actionType of the makeup step (what BuildingTaskMakeupAction.GetTaskActionType returns)
    /// </summary>
    public const int MakeUpAction = 16;

    public GBuildingTaskActionConfig actionConfig;
    protected Action completeAction;

    public abstract void OnInit();

    public abstract void OnDestory();

    public abstract int GetTaskActionType();

    /// <summary>
    /// 构造函数(actionId, index)
    /// </summary>
    public BuildingTaskAction(int id, int index)
    {
        actionConfig = GBuildingTaskActionConfig.getG(id, index);
        // OnInit runs inside this constructor, so overrides run before the subclass constructor
        // body but after actionConfig is set.
        OnInit();
    }

    public void SetCompleteAction(Action cb)
    {
        completeAction = cb;
    }

    public virtual void OnExcute()
    {
        // completeCondition 1 completes the step as soon as it starts; other values leave
        // completion to the subclass.
        if (actionConfig.completeCondition == 1)
        {
            OnComplete();
        }
    }
    
    public virtual void OnComplete()
    {
        completeAction?.Invoke();
        // Cleared after invoking, so a repeated OnComplete calls nothing.
        completeAction = null;
    }
    
    public virtual void OnSkipAll()
    {
        OnDestory();
    }
}
