/*
 * Links two number cards into a pair joined by a rope. Each card resolves its partner from the
 * first node parameter, and the two share one CardNodeRopeTool created by whichever card
 * initialises first. The card found on the left drives the rope's hooks, handler positions, layer
 * and color, while _moveState tells onFrame when the rope end must follow a moving card. A paired
 * card matches only while both cards are top-only. When one card is moved to the hand or locker, a
 * partner still on the desktop is eliminated with it; once both are gone, the rope is hidden and
 * the scene's connect lock is released. Fading and rope color follow whether the partner is
 * top-only as cards flip or lose the cards above them.
 */
using System;
using DG.Tweening;
using TriPeaks.Card;
using UnityEngine;
using ShineEngine;
using TriPeaks;
using hotfix;
using TriPeaks.EnumDeclare;

/// <summary>
/// 连接数字牌
/// </summary>
public partial class CardNumConnectNode : CardNumNode
{
    /// <summary>
    /// Partner card; it stays null if the partner id does not resolve to a card of this type.
    /// </summary>
    private CardNumConnectNode connectCard;
    /// <summary>
    /// Decides which card of the pair drives the rope tool, and the direction of the lock shake.
    /// </summary>
    private bool isLeftSide;//自身是否在左边
    /// <summary>
    /// Rest position and angle, captured in InitConnectInfo; buffLockPerform shakes away from them
    /// and returns to them.
    /// </summary>
    private float originX;//瓦片的原始位置
    private float rotateZ;//瓦片的原始角度
    /// <summary>
    /// Shake amplitude: the card moves 150 units and turns 5 degrees away from its partner, then
    /// back.
    /// </summary>
    private float deltaPosX = 150f;
    private float deltaRotateZ = 5;

    /// <summary>
    /// Shared by both cards of the pair.
    /// </summary>
    private CardNodeRopeTool _cardNodeRopeTool;

    private DG.Tweening.Sequence rotateSequence;
    /// <summary>
    /// Set to StartMove while a move or shake tween runs, which tells onFrame to drag the rope end
    /// along; it returns to EndMove when the tween finishes.
    /// </summary>
    private MoveState _moveState;

    enum MoveState
    {
        EndMove = 0,
        StartMove,
    }

    public override void doInit(NodeData nodeDataPa)
    {
        base.doInit(nodeDataPa);
    }
    public override void beforeCardMoveIn()
    {
        _moveState = MoveState.EndMove;
        // The partner's instance id comes from the first node parameter. If it cannot be resolved,
        // the setup is skipped after logging an error.
        int sInstanceID = getGameInstance(nodeData.nodeParams[0]); //计算连接的瓦片对应的编号
        InitAnotherNode(sInstanceID);
        if (connectCard == null)
        {
            Ctrl.errorLog("connect card data error");
            return;
        }
        float offset = connectCard.localPosition.x - transform.localPosition.x; //连接的瓦片与自身的X坐标距离 用于判断谁在左边 dev中首发0 把自己当成右边
        // A partner to the right (larger x) makes this card the left one. Equal x leaves this
        // false here, and InitConnect settles the tie.
        isLeftSide = offset > 0;
        InitConnectInfo();
        InitConnect(true);
    }

    public int GetConnectInstanceId()
    {
        if (connectCard == null)
        {
            return -1;
        }
        return connectCard.instanceID;
    }

    public void InitConnectInfo()
    {
        // Whichever card of the pair runs this first creates the tool and gives the same instance
        // to its partner, so the partner's later call finds it set and reuses it.
        if (_cardNodeRopeTool == null)
        {
            _cardNodeRopeTool = new CardNodeRopeTool();
            connectCard._cardNodeRopeTool = _cardNodeRopeTool;
        }

        // The rest pose is recorded before any shake.
        originX = transform.localPosition.x;
        rotateZ = transform.localRotation.eulerAngles.z;
        _cardNodeRopeTool.InitConnectInfo();
    }

    public void InitAnotherNode(int instanceId)
    {
        CardBaseNode target = _scene.getCardNode(instanceId);
        if (target == null)
        {
            Ctrl.errorLog("connect card data error:" + instanceID);
            return;
        }
        connectCard = target as CardNumConnectNode;
    }

    public void InitConnect(bool needGenHook = true)
    {
        // If the partner has not already claimed the left side, this card recomputes its side with
        // a tie counted as left. A partner x equal to this card's x gives 0, which is mapped to 1,
        // so this card becomes the left one.
        if (!connectCard.isLeftSide)
        {//另一个不是左边
            float dalt = connectCard.localPosition.x - transform.localPosition.x; //连接的瓦片与自身的X坐标距离 用于判断谁在左边 dev中首发0 把自己当成右边
            dalt = dalt >= 0 ? 1 : dalt;
            isLeftSide = dalt > 0;
        }

        //处理线和钩子
        if (!isLeftSide)
            return;

        _cardNodeRopeTool.InitConnect(needGenHook);
        _cardNodeRopeTool.SetHandlerPosition(instanceID, connectCard.instanceID);

        if (needGenHook)
        {
            // The rope's sibling index is refreshed only when hooks are generated.
            refreshRawSiblingIndex();
        }
        // The rope is green only while both cards are top-only.
        bool isGreen = isTopOnly() && connectCard.isTopOnly();
        handleColor(isGreen);
        _cardNodeRopeTool.calcRopeLayer(instanceID);
    }

    public void SetRawObjActive(bool active)
    {
        _cardNodeRopeTool.SetRawObjActive(active);
    }

    public override void RestoreBeforeMoveIn()
    {
        beforeCardMoveIn();
        SetRawObjActive(true);
    }
    public override void refreshSiblingIndex(int siblingIndex)
    {
        base.refreshSiblingIndex(siblingIndex);
        refreshRawSiblingIndex();
    }

    public void refreshRawSiblingIndex()
    {
        // Draws the rope just above the higher of the two cards: sibling indices 4 and 7 put it at
        // 8.
        int siblingIndex = Math.Max(transform.GetSiblingIndex(), connectCard.transform.GetSiblingIndex()) + 1;
        _cardNodeRopeTool.SetRawSiblingIndex(siblingIndex);
    }

    public void refreshUpSiblingIndex()
    {
        bool upIsTop = false;
        // A card is moved only when it has exactly one upper card and that card is top-only. It
        // then goes to one below the scene's lowest top desktop level; otherwise its order is
        // unchanged.
        if (_nodeData.upNodes.Count == 1)
        {
            _nodeData.upNodes.forEach((int tempInstanceId) =>
            {
                if (_scene.getCardNode(tempInstanceId).isTopOnly())
                    upIsTop = true;
            });
        }
        if (upIsTop)
        {
            int level = _scene.GetMinTopDesktopLevel();
            transform.SetSiblingIndex(level - 1);
        }
    }

    public override void moveHandToDesktopCard()
    {
        _moveState = MoveState.StartMove;
        base.moveHandToDesktopCard();
    }

    protected override void moveHandToDesktopFinished()
    {
        base.moveHandToDesktopFinished();
        refreshRawSiblingIndex();
        _moveState = MoveState.EndMove;
    }

    //手牌堆 手牌   匹配
    public override bool matchClear(CardBaseNode from)
    {
        // A paired card can be cleared only while both it and its partner are top-only; without a
        // partner, the base rule applies.
        if (connectCard != null)
        {
            return isTopOnly() && connectCard.isTopOnly() && base.matchClear(from);
        }
        return base.matchClear(from);
    }

    private void handleColor(bool isGreen)
    {
        _cardNodeRopeTool.handleColor(isGreen);
    }

    public override bool canBeDeepEliminate()
    {
        // Deep elimination also requires the partner to be top-only.
        return base.canBeDeepEliminate() && connectCard.isTopOnly();
    }

    public override void moveDesktopToHandStart()
    {
        _moveState = MoveState.StartMove;
        base.moveDesktopToHandStart();
    }
    protected override void moveDesktopToHandEnd()
    {
        base.moveDesktopToHandEnd();
        if (connectCard == null)
        {
            Ctrl.errorLog("connect card data error");
            return;
        }
        // If the partner is still on the desktop, it is eliminated along with this card. If not,
        // both are off the desktop, so the connect lock is released, the end button rechecked and
        // the rope hidden.
        if (isConnectCardInDesk())
        {
            EliminateConnect();
        }
        else
        {
            _scene.setConnectCardsLock(false);
            _scene.checkEndBtnState(true);
            clearHandles();
            SetRawObjActive(false);
        }
        _moveState = MoveState.EndMove;
    }

    protected override void moveFromDeskToLockerStart()
    {
        _moveState = MoveState.StartMove;
        base.moveFromDeskToLockerStart();
    }

    protected override void moveFromDeskToLockerEnd()
    {
        base.moveFromDeskToLockerEnd();
        // Unlike the hand move, this end marks the card as not moving and in the hand before
        // handling the partner.
        isMoving = false;
        cardPosition = CardNodePosition.Hand;
        if (connectCard == null)
        {
            Ctrl.errorLog("connect card data error");
            return;
        }
        if (isConnectCardInDesk())
        {
            EliminateConnect();
        }
        else
        {
            _scene.setConnectCardsLock(false);
            _scene.checkEndBtnState(true);
            clearHandles();
            SetRawObjActive(false);
        }
        _moveState = MoveState.EndMove;
    }

    public void EliminateConnect()
    {
        // Removes the partner from the desktop and records it for restore.
        _scene.eliminateDesktopCard(connectCard, false, false, true, true);
        connectCard.recordRestoreInfo(true, false);
    }

    public bool isConnectCardInDesk()
    {
        if (connectCard == null)
        {
            return false;
        }
        // Returns false when there is no partner.
        return connectCard.cardPosition == CardNodePosition.Destop;
    }

    public override void moveDesktopToBlackHole()
    {
        _moveState = MoveState.StartMove;
        base.moveDesktopToBlackHole();
    }
    protected override void moveDesktopToBlackHoleEnd()
    {
        base.moveDesktopToBlackHoleEnd();
        // A partner still on the desktop goes through the scene's black-hole elimination; the rope
        // is hidden either way.
        clearHandles();
        if (isConnectCardInDesk())
            _scene.blackHoleRandomEliminate(connectCard);
        SetRawObjActive(false);
        _moveState = MoveState.EndMove;
    }

    public bool eliminateByRectKill()
    {
        // Returns true only when the partner is on the desktop and both cards are top-only, and in
        // that case removes the hooks first.
        if (!isConnectCardInDesk())
            return false;
        if (isTopOnly() && connectCard.isTopOnly())
        {
            removeHandles();
            return true;
        }
        return false;
    }

    public override void restoreTurnBackToFront(Action inMedAction = null, Action completeAction = null)
    {
        base.restoreTurnBackToFront(inMedAction, completeAction);
        RefreshCardStateShow();
    }

    public override void TurnBackToFrontNoAni(Action inMedAction = null, Action completeAction = null)
    {
        base.TurnBackToFrontNoAni(inMedAction, completeAction);
        RefreshCardStateShow();
    }

    public override void turnBackToFront(Action inMedAction = null, Action completeAction = null)
    {
        base.turnBackToFront(inMedAction, completeAction);
        RefreshCardStateShow();
    }

    protected override void OnNoUpperCard()
    {
        base.OnNoUpperCard();
        removeFade();
        RefreshCardStateShow();
    }

    private void RefreshCardStateShow()
    {
        // Before the partner is resolved, its top-only state is read from scene data by instance
        // id, and only fading can be applied. Once a partner is set, a top-only partner is unfaded
        // and the rope turned green; otherwise this card fades.
        if (connectCard == null)
        {
            int sInstanceID = getGameInstance(nodeData.nodeParams[0]); //计算连接的瓦片对应的编号
            if (!_scene.GetCardSceneData().isTopOnly(sInstanceID))
            {
                addFade();
                return;
            }
        }
        else
        {
            if (!connectCard.isTopOnly())
            {
                addFade();
                return;
            }

            connectCard.removeFade();
            handleColor(true);
        }
    }

    private void addFade()
    {
        // Fading combines buff 3 with a non-green rope; removeFade removes the buff and restores
        // green only if this card is top-only.
        addBuff(3);
        handleColor(false);
    }

    private void removeFade()
    {
        removeBuff(3);
        if (isTopOnly())
            handleColor(true);
    }

    protected override void turnFrontToBackFinished()
    {
        base.turnFrontToBackFinished();
        // After this card turns face down, a top-only partner is faded and the rope set non-green.
        // Otherwise only the rope color is set non-green, through the partner.
        if (connectCard.isTopOnly())
        {
            connectCard.addFade();
            handleColor(false);
        }
        else
            connectCard.handleColor(false);
        _scene.checkWildShake();
    }

    protected override void pureRandom()
    {
        // With a numbered partner, findOneNotEqual runs on the partner's raw value and the draw is
        // given the partner's rank; partner raw 20 gives 20 % 13 + 1 = 8. Without one, the Shuffle
        // head is taken directly.
        if (connectCard != null && connectCard.initNum && connectCard.originalNum >= 0)
        {
            Shuffle.findOneNotEqual(connectCard.originalNum);
            _originalNum = FakeRandomUtil.getPureRandomNum(cardPosition == CardNodePosition.Destop, connectCard.originalNum % 13 + 1);
            refreshNumShow(_contentTransform, _originalNum);
        }
        else
        {
            _originalNum = Shuffle.GetCardNum();
            Ctrl.localLog("Shuffle Head: " + _originalNum);
            refreshNumShow(_contentTransform, _originalNum);
        }
    }

    protected override void initNumValuePureTester()
    {
        int sInstanceID = getGameInstance(nodeData.nodeParams[0]); //计算连接的瓦片对应的编号
        CardBaseNode target = _cardTestCase.getCardNode(sInstanceID);
        if (target == null)
        {
            Ctrl.errorLog("connect card data error");
            return;
        }
        connectCard = target as CardNumConnectNode;
        // The partner is resolved from the test case instead of the scene. A redraw happens only
        // when the Shuffle head's value % 13 equals the partner's: head 14 and partner 1 both give
        // 1, so findOneNotEqual runs before GetCardNum.
        if (connectCard != null && connectCard.initNum && connectCard.originalNum >= 0 && Mathf.Abs(Shuffle.GetHeadNum() % 13 - connectCard.originalNum % 13) == 0)
        {
            Shuffle.findOneNotEqual(connectCard.originalNum);
            _originalNum = Shuffle.GetCardNum();
            Ctrl.print("连线牌随机数字不能重复: " + _originalNum);
        }
        else
        {
            _originalNum = Shuffle.GetCardNum();
        }
    }

    private void clearSequence()
    {
        // Kills a running shake before another starts, so two sequences never drive the transform
        // at once.
        if (rotateSequence != null)
        {
            DG.Tweening.TweenExtensions.Kill(rotateSequence);
        }
    }

    protected override void buffLockPerform()
    {
        _scene.CardSceneGuide.clickNotMatchGuide(this, null);
        clearSequence();
        _moveState = MoveState.StartMove;
        // The shake goes away from the partner: the left card moves left by deltaPosX and turns by
        // -deltaRotateZ. It moves out for 0.3 s and back for 0.3 s, with rotations inserted at 0
        // and 0.3 running alongside, so the shake lasts 0.6 s and ends on the rest pose.
        float targetX = originX + (isLeftSide ? -deltaPosX : deltaPosX);
        float targetRz = rotateZ + (isLeftSide ? -deltaRotateZ : deltaRotateZ);
        rotateSequence = DG.Tweening.DOTween.Sequence();
        rotateSequence.Append(transform.DOLocalMoveX(targetX, 0.3f));
        rotateSequence.Append(transform.DOLocalMoveX(originX, 0.3f));
        rotateSequence.Insert(0, transform.DOLocalRotate(new Vector3(0f, 0f, targetRz), 0.3f));
        rotateSequence.Insert(0.3f, transform.DOLocalRotate(new Vector3(0, 0, rotateZ), 0.3f));
        rotateSequence.OnComplete(() =>
        {
            _moveState = MoveState.EndMove;
        });
    }


    public override void onFrame(int delay)
    {
        base.onFrame(delay);
        if (_cardNodeRopeTool == null)
        {
            return;
        }
        // While a move or shake runs, the rope end is moved to the card's bottom each frame.
        if (_moveState == MoveState.StartMove)
        {
            Vector3 bootomPos = getNodeBottom();
            _cardNodeRopeTool.moveHandlePos(bootomPos, isLeftSide, cardPosition);
        }

        if (!_scene.Inited)
        {
            return;
        }
       
        // Once the scene is initialised, the rope updater runs only while this card is on the
        // current screen.
        _cardNodeRopeTool.enableUpdater(_scene.isInCurScreen(instanceID));

    }

    public override void desktopMoveBottomTop()
    {
        SetRawObjActive(true);
        _moveState = MoveState.StartMove;
        // The card returns to its level position over 1 s with the rope following, and _moveState
        // clears on completion.
        transform.DOLocalMove(nodeData.localPosition, 1f).OnComplete(() =>
        {
            _moveState = MoveState.EndMove;
        });
    }


    public void desktopMoveVertical()
    {
        SetRawObjActive(true);
    }

    public void removeHandles()
    {
        if (_cardNodeRopeTool == null)
        {
            return;
        }
        _cardNodeRopeTool.removeHandles();
    }

    public void clearHandles()
    {
        if (_cardNodeRopeTool == null)
        {
            return;
        }
        _cardNodeRopeTool.clearHandles();
    }

    public void resumeHandles()
    {
        if (_cardNodeRopeTool == null)
        {
            return;
        }
        _cardNodeRopeTool.resumeHandles();
    }

    public bool isConnectCardsMoving()
    {
        // True if either card of the pair is moving.
        if (isMoving)
        {
            return true;
        }
        if (connectCard != null && connectCard.isMoving)
        {
            return true;
        }
        return false;
    }

    public override bool bubbleAvailable()
    {
        return false;
    }

    public override void moveVertical(float delta)
    {
        base.moveVertical(delta);
        if (_cardNodeRopeTool != null)
        {
            // The rope is shifted by the same delta so it stays attached.
            _cardNodeRopeTool.moveVertical(delta);
        }
    }

    public override void dispose()
    {
        base.dispose();
        // Handles and any running shake are stopped after the base dispose, then the tool is
        // disposed; the partner still holds a reference to this same tool.
        clearHandles();
        clearSequence();
        _moveState = MoveState.EndMove;
        if(_cardNodeRopeTool!=null)
        _cardNodeRopeTool.Dispose();
    }

    public override GGameLevelItemConfig getGuideConfig()
    {
        GGameLevelItemConfig cfg = GGameLevelItemConfig.getG(GGameLevelItemConfig.getIDByTypeParam(2, (int)nodeType));
        // With both cards top-only, the guide switches to a fixed config id instead of the one for
        // this node type.
        if(connectCard != null && isTopOnly() && connectCard.isTopOnly())
        {
            cfg = GGameLevelItemConfig.getG(GGameLevelItemConfig.getIDByTypeParam(2, 1));
        }
        return cfg;
    }

    protected override int[] makeOperationArgs()
    {
        // The second entry equals the count of config ids that follow it, here one.
        return new int[3] {
            77,
            1,
            GGameLevelItemConfig.getIDByTypeParam(1, originalNum)
        };
    }

    public void HandToDesktopMove(bool needGenHook = false, Action callback = null)
    {
        // Only the left card runs the rope move; on the right card nothing happens and callback is
        // not invoked. When the move completes, both cards shake.
        if (isLeftSide)
        {
            _cardNodeRopeTool.HandToDesktopMove(needGenHook, () =>
            {
                playLeftRightShake2Anim();
                connectCard.playLeftRightShake2Anim();
                callback?.Invoke();
            });
        }
    }
}
