/*
 * Base for in-game UI screens: every hook is virtual and by default does nothing or returns null
 * or false, so a subclass overrides only the hooks it supports.
 */
using UnityEngine;
using System;
using hotfix.view.tool;

public class HGameInnerUIBase : HGameUIBase
{
    /// <summary>
    /// Callers must handle null unless a subclass overrides this.
    /// </summary>
    public virtual Transform GetUITransRoot()
    {
        return null;
    }
    public virtual bool IsReachKillStreakReward()
    {
        return false;
    }
    public virtual void SetMoreCardActive(bool InActive, bool needLog = true)
    {

    }

    public virtual void OnMoreCardAvailable(bool notFree) { }

    public virtual void SetUndoActive(bool InActive)
    {

    }

    public virtual void BreakReward() { }

    public virtual GameInnerMoreCardTool GetMoreCardTool()
    {
        return null;
    }

    public virtual void ShopOpen(bool isSub)
    {

    }

    /// <summary>
    /// The default ignores callback, so code waiting on it continues only if a subclass invokes it.
    /// </summary>
    public virtual void AddDynamicGold(Action callback = null)
    {
        
    }

    public virtual UIElement_propCard GetPropCardWildUI()
    {
        return null;
    }

    public virtual void FlyToCollectBag(int functionID, Transform trans)
    {

    }

    public virtual void FlyToCollectBag2(CardNumNode  cardNumNode)
    {

    }

    public virtual bool IsRewardingSpareCard()
    {
        return false;
    }
}
