/*
 * Moves lobby UI blocks between on-screen and off-screen positions. HMoveCtrl owns a list of
 * HMoveItem objects, one per UI node. The constructor builds the list, and InitLte, InitNewTown
 * and InitAdventure add to it. Each item, when built, looks up its layout node, records the
 * on-screen anchored position, and computes an off-screen position beyond one screen edge.
 * moveToState kills running tweens, records the state number and hands the whole item list to a
 * state object picked by that number, then calls its moveState. Items move with DOAnchorPos tweens
 * lasting GGlobal.moveItemDuration milliseconds, with clicks switched off through the virtual
 * enableClick while moving; pause makes moveToState do nothing.
 */
using System;
using DG.Tweening;
using ShineEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using src.hotfix.view.ui.profile.gameouter;

/// <summary>
/// 移动控制
/// </summary>
public class HMoveCtrl
{
    /// <summary>
    /// Move states: inner (lobby layout, the default of moveToState), hidden (HStateOuter), moved out (HStateMoveOuter)
    /// </summary>
    public const int HMoveCtrlState_inner = 2;
    /// <summary>
    /// Matches init's starting state and moveToState's case 3, which builds HStateOuter.
    /// </summary>
    public const int HMoveCtrlState_hiden = 3;
    /// <summary>
    /// moveToState builds HStateMoveOuter for this value.
    /// </summary>
    public const int HMoveCtrlState_moveOut = 10;

    /// <summary>
    /// State object built by the most recent moveToState; it receives the shared item list.
    /// </summary>
    private HStateBase _stateInner;
    private List<HMoveItem> items;
    /// <summary>
    /// Last number given to moveToState, or 3 after init; a paused request does not change it.
    /// </summary>
    private int curState;

    //移动过程中可能有点击导致下一次移动错误，可以外部控制暂停移动
    private bool _pause;

    public int getCurState()
    {
        return curState;
    }

    public void pause(bool pause)
    {
        this._pause = pause;
    }

    public bool Pause
    {
        get { return _pause; }
    }

    public HMoveCtrl(Transform InMatchTrans, Transform InModel, Transform InTopCanvas)
    {
        // Fifteen base items are created here, in a fixed order that is the order the state
        // objects receive them.
        items = new List<HMoveItem>(10);
        items.Add(new HMoveItemActivity(InMatchTrans, InModel, InTopCanvas));
        items.Add(new HMoveItemDraw(InMatchTrans, InModel, InTopCanvas));
        items.Add(new HMoveItemLevel(InMatchTrans, InModel, InTopCanvas));

        items.Add(new HMoveItemOpen(InMatchTrans, InModel, InTopCanvas));
        items.Add(new HMoveItemLeft(InMatchTrans, InModel, InTopCanvas));
        items.Add(new HMoveItemEmail(InMatchTrans, InModel, InTopCanvas));
        items.Add(new HMoveItemBottomGroup(InMatchTrans, InModel, InTopCanvas));
        items.Add(new HMoveItemRight(InMatchTrans, InModel, InTopCanvas));
        items.Add(new HMoveItemDlcQuit(InMatchTrans, InModel, InTopCanvas));
        items.Add(new HMoveItemHearts(InMatchTrans, InModel, InTopCanvas));
        items.Add(new HMoveItemTaskBtn(InMatchTrans, InModel, InTopCanvas));

        items.Add(new HMoveItemLuck(InMatchTrans, InModel, InTopCanvas));
        items.Add(new HMoveItemBpLte(InMatchTrans, InModel, InTopCanvas));

        items.Add(new HMoveItemUpBg(InMatchTrans, InModel, InTopCanvas));
        items.Add(new HMoveItemDownBg(InMatchTrans, InModel, InTopCanvas));
    }

    public void init()
    {
        // Snaps every item to its outer position without tweening, records state 3 and clears any
        // pause.
        curState = 3;
        for(int i = 0; i < items.Count; ++i)
        {
            items[i].initStateOuter();
        }

        _pause = false;
    }

    #region new args
    /// <summary>
    /// Each of these Init methods snaps its new items to their outer positions before appending, so
    /// they start hidden like the rest; every call appends a fresh set, so calling one twice leaves
    /// two items per node.
    /// </summary>
    public void InitLte(Transform InMatchTrans, Transform InModel, Transform InTopCanvas)
    {
        List<HMoveItem> LteItems = new List<HMoveItem>(10);
        LteItems.Add(new HMoveItemLteTop(InMatchTrans, InModel, InTopCanvas));
        LteItems.Add(new HMoveItemLteBottom(InMatchTrans, InModel, InTopCanvas));
        LteItems.Add(new HMoveItemLteLeft(InMatchTrans, InModel, InTopCanvas));
        LteItems.Add(new HMoveItemLteRight(InMatchTrans, InModel, InTopCanvas));

        foreach (var item in LteItems)
        {
            item.initStateOuter();
        }

        items.AddRange(LteItems);
    }

    public void InitNewTown(Transform InMatchTrans, Transform InModel, Transform InTopCanvas)
    {
        List<HMoveItem> LteItems = new List<HMoveItem>(10);
        LteItems.Add(new HMoveItemNewTownTop(InMatchTrans, InModel, InTopCanvas));
        LteItems.Add(new HMoveItemNewTownBottom(InMatchTrans, InModel, InTopCanvas));
        foreach (var item in LteItems)
        {
            item.initStateOuter();
        }
        items.AddRange(LteItems);
    }

    public void InitAdventure(Transform InMatchTrans, Transform InModel, Transform InTopCanvas)
    {
        List<HMoveItem> AdventureItems = new List<HMoveItem>(10);
        AdventureItems.Add(new HMoveItemAdventureQuit(InMatchTrans, InModel, InTopCanvas));
        AdventureItems.Add(new HMoveItemAdventureEnergy(InMatchTrans, InModel, InTopCanvas));
        AdventureItems.Add(new HMoveItemAdventureTime(InMatchTrans, InModel, InTopCanvas));
        AdventureItems.Add(new HMoveItemAdventureLeft(InMatchTrans, InModel, InTopCanvas));
        AdventureItems.Add(new HMoveItemAdventureEnergyTask(InMatchTrans, InModel, InTopCanvas));
        AdventureItems.Add(new HMoveItemAdventureScore(InMatchTrans, InModel, InTopCanvas));
        AdventureItems.Add(new HMoveItemAdventurePhase(InMatchTrans, InModel, InTopCanvas));
        AdventureItems.Add(new HMoveItemAdventureGrand(InMatchTrans, InModel, InTopCanvas));
        AdventureItems.Add(new HMoveItemAdventurePackage(InMatchTrans, InModel, InTopCanvas));
        AdventureItems.Add(new HMoveItemAdventureDebrisShop(InMatchTrans, InModel, InTopCanvas));

        foreach (var item in AdventureItems)
        {
            item.initStateOuter();
        }

        items.AddRange(AdventureItems);
    }

    #endregion

    // 移动到大厅的状态
    public void moveToState(int moveState)
    {
        // While paused, the request is dropped entirely and curState stays as it was.
        if (_pause)
        {
            return;
        }

        // Every running tween is killed with completion first, so its OnComplete (click re-enable,
        // callbacks) runs before the new moves start.
        stopAllMove();

        curState = moveState;
        // Any unlisted number, including HMoveCtrlState_inner (2), builds HStateInner.
        switch (moveState)
        {
            case 3:
                _stateInner = new HStateOuter(items);
                break;
            case 4:
                _stateInner = new HStateOnlyGold(items);
                break;
            case 9:
                _stateInner = new HStateStar(items);
                break;
            case 8:
                _stateInner = new HStateGoldStar(items);
                break;
            case 11:
                _stateInner = new HStateLevel(items);
                break;
            case 13:
                _stateInner = new HStateProsperity(items);
                break;
            case 16:
                _stateInner = new HStateGoldStarProsperity(items);
                break;
            case 10:
                _stateInner = new HStateMoveOuter(items);
                break;
            default:
                _stateInner = new HStateInner(items);
                break;
        }

        _stateInner.moveState();
    }

    public void stopAllMove()
    {
        for(int i = 0; i < items.Count; ++i)
        {
            items[i].clearMove();
        }
    }
    //设置UI支持不同竖屏、横屏X位置（如果策划设置的是横屏位置设置竖屏点x与横屏差距会很大，引起跳跃，竖屏由程序个性化处理）
    public void updatePositionX(Type type, float x)
    {
        // Matches items whose runtime type is the given type or derives from it; both the inner
        // and outer x of each match are replaced.
        var subItems = items.Where(type.IsInstanceOfType);
        foreach (var item in subItems)
        {
            item.updatePositionX(x);
        }
    }
    //特殊UI入口,进入后移动到某个位置
    public void setInnerOffsetPositionX(Type type, float x)
    {
        var subItems = items.Where(type.IsInstanceOfType);
        foreach (var item in subItems)
        {
            item.setInnerOffsetPositionX(x);
        }
    }
     
    /// <summary>
    /// Returns the layout local position (innerPosition) of the first item of type T, not the
    /// anchored InnerDefaultPos; Vector3.zero when no item matches.
    /// </summary>
    public Vector3 getInnerDefaultPos<T>()
    {
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i] is T)
            {
                return items[i].getInnerDefaultPos();
            }
        }
        return Vector3.zero;
    } 

}

/// <summary>
/// 外部点击事件，和 自定义新手引导 都通过 UIElementMoveItem控制移动
/// </summary>
public class HMoveItem
{
    // 布局节点中的ui
    protected Transform _model;
    // 场景静态元素
    protected Transform _matchTrans;

    protected Transform _topCanvas;

    /// <summary>
    /// Node under _model that actually moves; the init methods read its positions from a node of
    /// the same path under _matchTrans.
    /// </summary>
    protected RectTransform target;

    // 外部的位置
    protected Vector3 outerPos;

    // 内部的位置
    protected Vector3 InnerDefaultPos;

    //特殊UI单出显示的位置 
    protected Vector3 innerOffsetPos;
    /// <summary>
    /// Local position of the layout node, returned by getInnerDefaultPos.
    /// </summary>
    protected Vector3 innerPosition;

    /// <summary>
    /// Tween of the current move; clearMove completes and drops it.
    /// </summary>
    public DG.Tweening.Tweener tweener;
    
    /// <summary>
    /// Extra gap past the right edge used by initRight; moveOffsetY is not read by any method here.
    /// </summary>
    private float moveOffsetX = 200;
    private float moveOffsetY = 200;

    public HMoveItem()
    {
    }

    public HMoveItem(Transform InMatchTrans, Transform InModel, Transform InTopCanvas)
    {
        _model = InModel;
        _topCanvas = InTopCanvas; 

        _matchTrans = InMatchTrans;
    }

    #region 计算多种布局下右边节点的坐标
    /// <summary>
    /// Outer x is the layout x plus its width plus 200. Example: x 500 and width 120 give 820. If
    /// the lookup fails, target stays null, and playMove and moveOuter then just run their
    /// callbacks.
    /// </summary>
    protected void initRight(string itemName, string standby = null)
    {

        RectTransform rectTransform = GetTransform(itemName, standby);
        if (rectTransform == null) return;

        // Looked up by itemName even when the layout rect came from the standby path.
        target = _model.Find(itemName).GetComponent<RectTransform>();
        InnerDefaultPos = rectTransform.anchoredPosition;
        innerPosition = rectTransform.localPosition;
        var offsetX = rectTransform.anchoredPosition.x + rectTransform.sizeDelta.x + moveOffsetX;

        outerPos = new Vector3(offsetX,rectTransform.anchoredPosition.y);
    }
    #endregion

    #region 计算多种布局下左边节点坐标
    protected void initLeft(string itemName,string standby =null)
    {
        RectTransform rectTransform = GetTransform(itemName, standby);
        if (rectTransform == null) return;

        target = _model.Find(itemName).GetComponent<RectTransform>();
        InnerDefaultPos = rectTransform.anchoredPosition;
        innerPosition = rectTransform.localPosition;

        // Outer x is the layout x minus (width + 1000). Example: x -300 and width 200 give -1500.
        float offsetX = rectTransform.sizeDelta.x + 1000f;
        outerPos = new Vector3(rectTransform.anchoredPosition.x - offsetX, rectTransform.anchoredPosition.y);
    }
    #endregion

    #region 计算多种布局下顶部外部坐标位置
    protected void initTop(string itemName, string standby = null)
    {
        RectTransform rectTransform = GetTransform(itemName, standby);
        if (rectTransform == null) return;

        target = _model.Find(itemName).GetComponent<RectTransform>();
        InnerDefaultPos = rectTransform.anchoredPosition;
        innerPosition = rectTransform.localPosition;

        // Outer y is the layout y plus height plus 100. Example: y -80 and height 150 give 170.
        float offestY = rectTransform.sizeDelta.y + 100f;

        outerPos = new Vector3(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + offestY);
    }
    #endregion

    #region 计算多种布局下底部外部坐标位置

    protected void initBottom(string itemName, string standby = null)
    {
        RectTransform rectTransform = GetTransform(itemName, standby);
        if (rectTransform == null) return;

        target = _model.Find(itemName).GetComponent<RectTransform>();
        InnerDefaultPos = rectTransform.anchoredPosition;
        innerPosition = rectTransform.localPosition;

        float offestY = rectTransform.sizeDelta.y + 100f;

        // Mirrors initTop downward: y minus (height + 100).
        outerPos = new Vector3(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y - offestY);
    }
    #endregion

    #region 查找布局中节点
    private RectTransform GetTransform(string itemName,string standby =null )
    {
        // Tries itemName first, then standby if one is given, and logs an error and returns null
        // when both miss.
        Transform tempTransform = _matchTrans.Find(itemName);

        if(tempTransform == null)
        {
            if(!string.IsNullOrEmpty(standby)) tempTransform = _matchTrans.Find(standby);
            if (tempTransform == null)
            {
                Debug.LogError(itemName + " 找不到");
                return null;
            }            
        }

        return tempTransform.GetComponent<RectTransform>();
    }
    #endregion

    #region 初始化外部位置
    public void initStateOuter()
    {
        // Snaps without a tween; does nothing for items whose lookup failed.
        if (target == null) return;
        target.anchoredPosition =outerPos;
    }
    #endregion

    #region 移动到目标位置
    protected void playMove(Vector3 endPos, Action callback = null)
    {
        // With no target, the callback runs at once so chained steps still happen.
        if (target == null) { callback?.Invoke(); return; }
        //移动期间关闭点击
        enableClick(false);
        // Duration is in milliseconds, scaled to seconds: 300 becomes a 0.3 s move.
        tweener = target.DOAnchorPos(endPos, GGlobal.moveItemDuration * 0.001f).OnComplete(()=> 
        {
            //移动结束开启点击
            enableClick(true);
            if (callback != null) callback();
        });
    }
    //设置界面点击
    public virtual void enableClick(bool enable)
    {
        
    }
    #endregion

    #region 停止移动
    public void clearMove()
    {
        if (tweener == null)
        {
            return;
        }
        // Kill(true) completes the tween first, so the target jumps to its end point and
        // OnComplete fires before the reference is dropped.
        tweener.Kill(true);
        tweener = null;
    }
    #endregion

    #region 设置移动时的父节点
    protected void setParent(Transform parent)
    {
        // After reparenting, z is reset to 0 while local x and y are left as SetParent produced
        // them.
        target.SetParent(parent);
        target.transform.localPosition = new Vector3(target.transform.localPosition.x, target.transform.localPosition.y, 0);
    }
    #endregion

    #region 设置界面的默认 外部坐标x位置
    public void updatePositionX(float x)
    {
        // Replaces only x for both positions; each y is kept.
        InnerDefaultPos = new Vector3(x, InnerDefaultPos.y);

        outerPos = new Vector3(x, outerPos.y);

    }
    //设置 有些界面需要独立显示，位置x值
    public void setInnerOffsetPositionX(float x)
    {
        // Pairs the new x with the current inner y, so call it after any updatePositionX that
        // should affect the item.
        innerOffsetPos = new Vector3(x, InnerDefaultPos.y);
    }

    public Vector3 getInnerDefaultPos()
    {
        return innerPosition;
    }

    protected void playMoveInnerOffsetPosition()
    {
        // Starts at the offset x at outer height, is lifted onto the top canvas, then slides
        // vertically to the inner y.
        target.anchoredPosition = new Vector2(innerOffsetPos.x,outerPos.y);
        var endPos = new Vector3(innerOffsetPos.x, InnerDefaultPos.y);

        setParent(_topCanvas);
        playMove(endPos, ()=> 
        {
            enableClick(true);
        });

    }
    #endregion

    #region state 方法公用
    public void moveOuter(Action callback = null)
    {
        if (target == null) { callback?.Invoke(); return; }
        // If the item is not at the outer x, it slides horizontally to it while keeping its y; if
        // it already is, it slides vertically to the outer y. On completion it snaps exactly to
        // outerPos.
        var endPos = new Vector3(outerPos.x, target.anchoredPosition.y, 0);
        if (target.anchoredPosition.x != outerPos.x)
        { 
            endPos = new Vector3(outerPos.x, target.anchoredPosition.y, 0);
        }
        else
        { 
            endPos = new Vector3(target.anchoredPosition.x, outerPos.y, 0);
        }
        playMove(endPos, ()=>
        {
            initStateOuter();
            callback?.Invoke();            
        });
    }
    #endregion
}

public class HMoveItemActivity : HMoveItem, HIStateInner, HIStateOuter, HIStateMoveOuter
{
    public HMoveItemActivity(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        // Left-edge item; its outer position lies width + 1000 to the left.
        initLeft("Activity_Left");
    }
    public void moveStateInner()
    {
        playMove(InnerDefaultPos);
    }
    public void moveStateOuter()
    {
        // Snaps without a tween, unlike moveStateInner.
        target.anchoredPosition = outerPos;
    }
    public void moveStateMoveOuter()
    {
        moveOuter();
    }
}

public class HMoveItemAdventureDebrisShop : HMoveItem, HIStateInner, HIStateOuter, HIStateMoveOuter
{
    public HMoveItemAdventureDebrisShop(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(
        InMatchTrans, InModel, InTopCanvas)
    {
        // The nested cloned path is tried first, then the direct path.
        initLeft("root/adventure/adventure(Clone)/debrisExchangeShopBtn", "root/adventure/debrisExchangeShopBtn");
    }

    public void moveStateInner()
    {
        playMove(InnerDefaultPos);
    }

    public void moveStateOuter()
    {
        target.anchoredPosition = outerPos;
    }

    public void moveStateMoveOuter()
    {
        moveOuter();
    }
}
public class HMoveItemAdventureEnergy : HMoveItem, HIStateInner, HIStateOuter, HIStateMoveOuter
{
    private Transform _parent;
    private MaskableGraphic _button;
    /// <summary>
    /// Extra 32 units to the right, applied only by moveStateGoldEnergy.
    /// </summary>
    private Vector3 _adventureOffset = new Vector3(32f, 0, 0);
    public HMoveItemAdventureEnergy(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(
        InMatchTrans, InModel, InTopCanvas)
    {
        initTop("root/adventure/adventure(Clone)/Node_adventure", "root/adventure/Node_adventure");
        // Original parent, saved so the node can return from the top canvas.
        _parent = target.parent;
        _button = target.Find("commonResourceColumnItem2/Button").GetComponent<MaskableGraphic>();
    }

    public override void enableClick(bool enable)
    {
        // Clicks are toggled through the button graphic's raycastTarget.
        _button.raycastTarget = enable;
    }

    public void moveStateInner()
    {
        // The tween starts before reparenting, and SetAsFirstSibling puts the node first among its
        // siblings so it draws beneath them.
        playMove(InnerDefaultPos, () => { enableClick(true); });
        setParent(_parent);
        target.SetAsFirstSibling();
    }

    public void moveStateOuter()
    {
        target.anchoredPosition = outerPos;
        setParent(_parent);
    }

    public void moveStateGoldEnergy()
    {
        // The completion callback turns clicks off again after the move, so the button stays
        // unclickable in this state while it sits on the top canvas.
        playMove(InnerDefaultPos + _adventureOffset, () =>
        {
            enableClick(false);
        });
        setParent(_topCanvas);
    }
    public void moveStateMoveOuter()
    {
        moveOuter();
    }
}

public class HMoveItemAdventureEnergyTask : HMoveItem, HIStateInner, HIStateOuter, HIStateMoveOuter
{
    public HMoveItemAdventureEnergyTask(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(
        InMatchTrans, InModel, InTopCanvas)
    {
        // Left-edge item, found through the cloned path first and the direct path second.
        initLeft("root/adventure/adventure(Clone)/Node_energyTask", "root/adventure/Node_energyTask");
    }

    public void moveStateInner()
    {
        playMove(InnerDefaultPos);
    }

    public void moveStateOuter()
    {
        target.anchoredPosition = outerPos;
    }

    public void moveStateMoveOuter()
    {
        moveOuter();
    }
}
