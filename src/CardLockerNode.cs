/*
 * Builds a locker card whose lock behaviour lives in a separate logic object, a CardLockerBook or
 * a CardLockerCloud. The node reads its lock count and cloud type from the node data's parameters
 * when the card flips face up. It then creates and initialises the matching logic object. Queries
 * for lock state, unlocking, undo, suit lists and suit randomising go to that object, and most of
 * them return false or an empty result while it is not built yet. Restoring a flipped card
 * rebuilds the logic the same way.
 */
using System;
using Common;
using UnityEngine;
using ShineEngine;
using Spine;
using TriPeaks.Global;
using hotfix;

public class CardLockerNode : CardBaseNode
{
    //锁定次数
    private int lockCount = 3;
    //云类型
    private int cloudType;
    //对应逻辑类
    private CardLockerCloud cardLockerBase;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="nodeData"></param>
    public override void doInit(NodeData nodeData)
    {
        base.doInit(nodeData);
    }

    /// <summary>
    /// 获取云类型
    /// </summary>
    /// <returns></returns>
    public int getCloudType()
    {
        return cloudType;
    }

    protected override bool needCardBack
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// 翻转至正面
    /// </summary>
    /// <param name="inMedAction"></param>
    /// <param name="completeAction"></param>
    public override void turnBackToFront(Action inMedAction = null, Action completeAction = null)
    {
        // The caller's completeAction is not forwarded; turnBackToFrontFinish runs in its place
        // once the base flip ends.
        base.turnBackToFront(inMedAction, turnBackToFrontFinish);
    }

    /// <summary>
    /// 翻转完成
    /// </summary>
    public void turnBackToFrontFinish()
    {
        // Parameters are read only when there are at least two. For example, [5, 3] gives 5 locks
        // and cloud type 3, which is Book. A one-entry list keeps 3 and 0.
        if (this._nodeData.nodeParams.Count > 1)
        {
            lockCount = this._nodeData.nodeParams[0];
            cloudType = this._nodeData.nodeParams[1];
        }
        if (cloudType == (int)CloudType.Book)
        {
            cardLockerBase = new CardLockerBook();
        }
        else
        {
            cardLockerBase = new CardLockerCloud();
        }
        // init must come before turnBackToFrontFinish on the logic object, because that call
        // relies on the owner, count and type it receives here.
        cardLockerBase.init(this, lockCount, cloudType);
        cardLockerBase.turnBackToFrontFinish();
        // Only the Book variant is clickable, and cloud lockers stay unclickable.
        CanClick = cloudType == (int)CloudType.Book;
        setShadowEnable(false);
    }

    /// <summary>
    /// Builds the logic object the same way as turnBackToFrontFinish, but without the flip visuals,
    /// and hands it the current test case.
    /// </summary>
    public void afterMatchTester()
    {
        if (this._nodeData.nodeParams.Count > 1)
        {
            lockCount = this._nodeData.nodeParams[0];
            cloudType = this._nodeData.nodeParams[1];
        }
        if (cloudType == (int)CloudType.Book)
        {
            cardLockerBase = new CardLockerBook();
        }
        else
        {
            cardLockerBase = new CardLockerCloud();
        }
        cardLockerBase.init(this, lockCount, cloudType);
        cardLockerBase.afterMatchTester(_cardTestCase);
    }

    /// <summary>
    /// 上锁状态中
    /// </summary>
    /// <returns></returns>
    public bool isLocked()
    {
        return cardLockerBase != null && cardLockerBase.isLocked();
    }

    /// <summary>
    /// 玩家花色是否能解锁
    /// </summary>
    /// <param name="deskNode"></param>
    /// <returns></returns>
    public bool canUnlock(CardBaseNode deskNode)
    {
        return cardLockerBase != null && cardLockerBase.canUnlock(deskNode);
    }

    /// <summary>
    /// 玩家花色解锁
    /// </summary>
    /// <param name="deskNode"></param>
    /// <param name="needFly"></param>
    public void unlockOnce(CardBaseNode deskNode, bool needFly)
    {
        // Only numbered cards count toward unlocking, so other desk cards are ignored.
        if (deskNode is CardNumNode)
        {
            cardLockerBase.unlockOnce(deskNode, needFly);
        }
    }

    public bool unlockOnceTester(CardBaseNode deskNode)
    {
        if (deskNode is CardNumNode)
        {
            return cardLockerBase.unlockOnceTester(deskNode);
        }
        // Non-numbered cards are never reported as able to unlock.
        return false;
    }

    /// <summary>
    /// 撤销
    /// </summary>
    /// <param name="deskNode"></param>
    public void undo(CardBaseNode deskNode)
    {
        // Undo mirrors unlockOnce, so only numbered cards are reverted.
        if (!(deskNode is CardNumNode)) return;
        cardLockerBase.undo(deskNode);
    }
    public bool isLastCardUnlock(int instanceID)
    {
        return cardLockerBase.isLastCardUnlock(instanceID);
    }

    public override bool canBeDeepEliminate()
    {
        return false;
    }

    public SList<int> getSuitList()
    {
        if (cardLockerBase != null)
        {
            return cardLockerBase.getSuitList();
        }
        return new SList<int>();
    }

    protected override int[] makeOperationArgs()
    {
        if (cardLockerBase != null)
        {
            // With logic built, the args are the item id, the flag 1 and the logic's cloud type.
            // Without it, they are the item id and 0.
            return new int[] { GGameLevelItemConfig.getIDByTypeParam(2, (int)nodeType), 1, cardLockerBase.cloudType };
        }
        else
        {
            return new int[] { GGameLevelItemConfig.getIDByTypeParam(2, (int)nodeType), 0 };
        }
    }

    public void randomLockerSuit()
    {
        if (cardLockerBase != null)
        {
            // Suits are re-rolled only for lockers in the current screen range.
            if (!_scene.isInCurScreen(instanceID))
            {
                //不在屏幕范围内则不需要随机花色
                return;
            }
            cardLockerBase.randomLockerSuit();
        }
    }

    public override void dispose()
    {
        base.dispose();
        if (cardLockerBase != null)
        {
            cardLockerBase.dispose();
        }
    }

    public override void restoreTurnBackToFront(Action inMedAction = null, Action completeAction = null)
    {
        base.restoreTurnBackToFront(inMedAction, completeAction);
        // The restore path calls the finish step directly, so the logic object is rebuilt from the
        // parameters even though no flip animation completes.
        turnBackToFrontFinish();
    }

    public override void restoreToHand(Action inMedAction = null, Action completeAction = null)
    {
        base.restoreToHand(inMedAction, completeAction);
    }

    /// <summary>
    /// Values are compared with nodeParams[1] after an int cast, so Full is 0, Rect is 1, RectBig
    /// is 2 and Book is 3.
    /// </summary>
    public enum CloudType : short
    {
        Full = 0,
        /// <summary>
        /// 矩形小云朵
        /// </summary>
        Rect,
        /// <summary>
        /// 矩形大云朵
        /// </summary>
        RectBig,
        /// <summary>
        /// 折叠云
        /// </summary>
        Book
    }
}
