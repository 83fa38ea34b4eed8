/*
 * Lays out the card scene's three areas (desktop, hand pile and spare pile) and creates, moves and
 * removes cards between them. Cards come from _cardRandom, are registered in _nodeMap by instance
 * ID, and addCard places each one in _desktopSets, _handList or _spareList. switchCard2 moves a
 * card by recording an undo entry, adding it to the new area and then removing it from the area
 * its cardPosition still names. The spare and desktop click handlers pass several gates before
 * they move cards, then record steps and restore data. onTouch maps a screen touch into desktop
 * space and clicks the nearest face-up card.
 */
using UnityEngine;
using Firebase.Analytics;
using System.Collections;
using System.Collections.Generic;
using System;
using Msg.ClientMessage;
using Msg.CommonMessage;
using ShineEngine;
using hotfix;
using Shine;
using TriPeaks.Global;
using TriPeaks;
using TriPeaks.EnumDeclare;
using TriPeaks.Module;
using TriPeaks.UI;
using Tripeaks.Utils;

public partial class CardSceneBase
{
    #region  event

    /// <summary>
    /// Fits the desktop to the screen. On a screen wider than the base aspect the desktop is not
    /// shifted. On a taller screen, allHeight is the screen height in base-width units and half of
    /// the extra height becomes the offset. For example, with a base of 1000x1500, a 1000x2000
    /// screen gives allHeight 2000 and an offset of 250 before DESKTOP_DELTA_Y is added.
    /// </summary>
    private void afterCalcMatch()
    {
        if (UnityEngine.Screen.width * 1f / UnityEngine.Screen.height > ConstData.BASE_WIDTH / ConstData.BASE_HEIGHT)
        {
            desktopYOffset = 0;
        }
        else
        {
            float allHeight = UnityEngine.Screen.height * ConstData.BASE_WIDTH / UnityEngine.Screen.width;
            desktopYOffset = (allHeight - ConstData.BASE_HEIGHT) / 2;
        }
        desktopYOffset += CardResource.DESKTOP_DELTA_Y;
        desktopTrans.localScale = Vector3.one * desktopScale;
        desktopUpperTrans.localScale = Vector3.one * desktopScale;
        chestTrans.localScale = Vector3.one * desktopScale;
        trapTrans.localScale = Vector3.one * desktopScale;
        handTrans.localScale = Vector3.one * handScale;
        spareTrans.localScale = Vector3.one * handScale;
        desktopTrans.localPosition = new Vector3(0, desktopYOffset, 0);
        desktopUpperTrans.localPosition = new Vector3(0, desktopYOffset, 0);
        trapTrans.localPosition = new Vector3(0, desktopYOffset, 0);
        chestTrans.localPosition = new Vector3(0, desktopYOffset, 0);
        wallTrans.localPosition = new Vector3(0, desktopYOffset, 0);
        // spareDelta is the distance from the canvas centre down to the hand and spare row: half
        // the reference height, less half a scaled card, less 415 scaled units, less 5. Both rows
        // are placed at its negative.
        float addDeltaY = CardResource.CARD_SIZE_HALF_HEIGHT * handScale;
        spareDelta = (_parenTransform.GetComponent<UnityEngine.UI.CanvasScaler>().referenceResolution.y / 2) - addDeltaY - 415 * handScale - 5;
        handTrans.localPosition = new Vector3(0, -spareDelta, 0);
        spareTrans.localPosition = new Vector3(0, -spareDelta, 0);
        // desktopHandDelta is the vertical distance between the desktop origin and the hand row.
        desktopHandDelta = desktopYOffset + spareDelta;
    }
    /// <summary>
    /// Flips the desktop cards in the set that start face-up, one every spacing interval. Missing
    /// nodes and nodes with initNeedShow false are skipped without any wait. RecordRestoreInfo runs
    /// after every flip has started, but the flip callbacks may still be pending.
    /// </summary>
    protected IEnumerator desktopStartFlipAnim(IntSet cardSet, bool muteSound = false)
    {
        WaitForSeconds wait = new WaitForSeconds(CardResource.DESKTOP_NODE_FLIP_ANIM_SPACE_TIME_F);
        foreach (int iD in cardSet)
        {
            CardBaseNode node = _nodeMap.get(iD);

            if (node == null)
                continue;
            if (node.nodeData.initNeedShow)
            {
                if (node is CardNumNode numNode)
                {
                    // Ice-buffed number cards keep their number uninitialised while they flip.
                    if (node.nodeData.buffID != (int)BuffType.Ice)
                    {
                        numNode.initNumValue(true);
                    }
                }
                node.MuteSound = muteSound;
                // The callback runs when the flip ends. Every card records its playback info, and
                // every card except a rainbow card shakes.
                node.turnBackToFront(() =>
                {
                    if (node.nodeType != NodeType.CardRainbow)
                    {
                        node.playShakeBFAnim();
                    }
                    node.recordPlaybackInfo();
                });
                yield return wait;
            }
        }
        RecordRestoreInfo();
    }
    // 手牌开始翻转动画
    public void handStartFlipAnim(bool muteSound = false)
    {
        // When the hand already holds a card, only its first card is flipped, and the scene
        // becomes ready in the flip callback. Otherwise the first spare card is dealt to the hand.
        if (this._handList.Count > 0)
        {
            CardBaseNode node = this._nodeMap.get(this._handList.get(0));
            node.MuteSound = muteSound;
            node.turnBackToFront(delegate
            {
                node.playShakeBFAnim();
                this.CopyDesktopData();
                _ready = true;
            }, null);
            return;
        }
        // The dealt card is cached in _cacheSpaceToHandId and moved with no undo entry
        // (needRecordOperate false), so the opening deal cannot be undone.
        CardBaseNode baseNode = this._nodeMap.get(this._spareList.get(0));
        _cacheSpaceToHandId.Add(baseNode.instanceID);
        this.switchCard2(baseNode, CardNodePosition.Hand, true, false, false);
        baseNode.turnSpareToHand(delegate
        {
            // After the deal animation, each remaining spare card slides to its new index. Only
            // then does the scene become ready and start playback.
            for (int i = 0; i < this._spareList.length() - 1; i++)
            {
                this._nodeMap.get(this._spareList.get(i)).moveCloseToMain(i, null, true);
            }
            if (this._spareList.length() > 0)
            {
                this._nodeMap.get(this._spareList.get(this._spareList.length() - 1)).moveCloseToMain(this._spareList.length() - 1, null, true);
            }
            _ready = true;
            HGameC.cardRecord.StartPlayback();
            _hme.dispatch(EventName.HandRefresh);
            _cardSceneGuide.checkGuideWild();
        });
    }

    // 获取备用牌下标 通过instanceID
    public int GetSpareIndexByInstanceId(int instanceId)
    {
        // A linear search that returns the position in _spareList, or -1 when the ID is not in the
        // spare pile.
        for (int i = 0; i < _spareList.Count; i++)
        {
            if (instanceId == _spareList[i])
                return i;
        }

        return -1;
    }

    /// <summary>
    /// 初始化 所有卡片
    /// </summary>
    protected virtual IEnumerator initAllCard()
    {
        // Builds the scene in a fixed order: desktop cards, then traps, then hand cards, then
        // spare cards. Each yield of null spreads the work over frames.
        SceneState = CardSceneState.InitCardData;
        yield return initSceneCard(_cardSceneData.getDesktopNodeList());
        initSceneTrap();

        yield return null;
        yield return this.initSceneCard(this._cardSceneData.getHandNodeList(), false);

        yield return null;

        SList<CardNodeData> showNodeDataList;
        if (IsHandCardFold)
        {
            showNodeDataList = new SList<CardNodeData>();
            var spareCardDataList = this._cardSceneData.getSpareNodeList();
            // In fold mode only the first spare cards are created. When the list is longer than
            // HandCardMaxFoldNum, indexes 0 to max are shown, which is max+1 cards; otherwise all
            // are shown. With a max of 3, 10 spare cards give endIndex 3 and a fold index of 4.
            // Two cards give endIndex 1 and a fold index of 2, and an empty list gives endIndex -1
            // and a fold index of 0.
            int endIndex = spareCardDataList.Count > HandCardMaxFoldNum ? HandCardMaxFoldNum : spareCardDataList.Count - 1;
            for (int i = 0; i <= endIndex; i++)
            {
                CardNodeData cardNodeData = spareCardDataList.get(i);
                showNodeDataList.add(cardNodeData);
            }

            HandCardFoldIndex = endIndex + 1;
        }
        else
        {
            showNodeDataList = this._cardSceneData.getSpareNodeList();
        }

        yield return null;

        // Spare cards are moved to first sibling, so each card created later draws behind the
        // earlier ones, and the first spare card ends up on top.
        yield return this.initSceneCard(showNodeDataList, true);

        // 等索引等信息初始化完成后执行
        RecordRestoreInfo(true);

        yield return null;
    }
    /// <summary>
    /// Creates each node, records its playback info and registers it by appending (index -1). Index
    /// counts the created cards, so the method yields a frame after every fourth card. With 10
    /// cards it yields after the 4th and the 8th.
    /// </summary>
    private IEnumerator initSceneCard(SList<CardNodeData> nodeDataList, bool needSetAsFirstSibling = false)
    {
        var i = 0;
        var index = 0;
        while (i < nodeDataList.length())
        {
            index++;
            CardNodeData nodeData = nodeDataList.get(i);
            CardBaseNode node = createNode(nodeData);
            node.recordPlaybackInfo();
            ///实例化 牌数据
            initCard(node, nodeData.position, -1);
            if (needSetAsFirstSibling)
            {
                node.transform.SetAsFirstSibling();
            }
            if (index % 4 == 0)
                yield return null;
            i++;
        }
    }

    /// <summary>
    /// Records one undo entry holding the instance IDs of the given cards. Nothing is recorded when
    /// operating is disabled or when any card has canUndo false.
    /// </summary>
    private void operateOnce(bool needAppend, params CardBaseNode[] args)
    {
        if (!_operateAble)
        {
            return;
        }
        for (int i = 0; i < args.Length; i++)
        {
            if (!args[i].canUndo)
                return;
        }
        IntList instanceArr;
        // With needAppend, the IDs are added to the last entry so that both moves undo together.
        // If no entry exists yet, nothing is recorded at all.
        if (needAppend)
        {
            if (_operateList.Count == 0)
                return;
            instanceArr = this._operateList.pop();
        }
        else
        {
            instanceArr = new IntList();
        }
        for (int i = 0; i < args.Length; i++)
        {
            instanceArr.add(args[i].instanceID);

        }
        this._operateList.add(instanceArr);
        refreshOperate();
    }

    /// <summary>
    /// Removes the top (last) hand card, hides it and returns its node, or returns null when the
    /// hand is empty.
    /// </summary>
    private CardBaseNode removeOneHandCard(bool isBackOperate = true)
    {
        if (_handList.length() == 0)
        {
            return null;
        }
        // The value that remove returns is looked up in _nodeMap as the card's instance ID.
        int index = _handList.remove(_handList.length() - 1);
        HandBowAndArrowRevert();
        checkWildShake();
        CardBaseNode node = _nodeMap.get(index);
        if (node != null)
        {
            node.switchHide();
        }
        checkHandStatus(true);
        // When this removal empties the hand, spares remain and it is not an undo, the first spare
        // card is drawn as a passive, non-initiative move.
        if (_handList.length() == 0 && _spareList.length() > 0 && !isBackOperate)
        {
            eliminateSpareCard(_spareList.get(0), false, false);
        }
        _hme.dispatch(EventName.HandRefresh);
        return node;
    }

    private TrapNode createNode(TrapNodeData nodeData)
    {
        // setScene runs before init, so each node already knows its scene while it initialises.
        // The same holds in both overloads below.
        TrapNode node = (TrapNode)this._cardRandom.createNode(nodeData.type);
        node.setScene(this);
        node.init(nodeData);
        return node;
    }
    public CardBaseNode createNode(CardNodeData nodeData)
    {
        CardBaseNode node = (CardBaseNode)this._cardRandom.createNode(nodeData.type);
        node.setScene(this);
        node.init(nodeData);
        return node;
    }
    public CardBaseNode createRestoreNode(CardNodeData nodeData)
    {
        CardBaseNode node = (CardBaseNode)this._cardRandom.createNode(nodeData.type);
        node.setScene(this);
        // Same as createNode except that the node is initialised through restoreInit.
        node.restoreInit(nodeData);
        return node;
    }

    /// <summary>
    /// Sets the node's position, registers it in _nodeMap, and then places it in its area. Index -1
    /// appends it to the spare pile.
    /// </summary>
    public void initCard(CardBaseNode node, CardNodePosition position, int index = -1)
    {
        node.initPosition(position);
        _nodeMap.put(node.instanceID, node);
        addCard(node, position, index);
    }
    /// <summary>
    /// Moves a card between areas. The order matters: addCard and removeCard both read
    /// node.cardPosition as the old area, so the position is only updated at the end. addCard uses
    /// it to choose changeHandParent for desktop cards, and removeCard uses it to find which list
    /// to remove from.
    /// </summary>
    private void switchCard2(CardBaseNode node, CardNodePosition toPosition, bool needRecordPosition = true, bool needRecordOperate = true, bool needAppend = false)
    {
        if (needRecordOperate)
        {
            // After a slot card was added, moving a card into an empty hand is merged into the
            // previous undo entry, just like an explicit append.
            if (_lastIsAddSlot && toPosition == CardNodePosition.Hand && _handList.length() == 0)
            {
                operateOnce(true, node);
            }
            else if (needAppend)
            {
                operateOnce(true, node);
            }
            else
            {
                operateOnce(false, node);
            }
        }
        addCard(node, toPosition, -1);
        removeCard(node, needRecordOperate);
        if (needRecordPosition)
        {
            node.cardPosition = toPosition;
        }
        else
        {
            node.initPosition(toPosition);
        }

        // The slot flag only affects the next switch.
        _lastIsAddSlot = false;
    }

    private void removeCard(CardBaseNode node, bool needRecordOperate = true)
    {
        // Removes the card from the list of the area it currently occupies, then clears tool tips.
        node.hideTooltip();
        CardNodePosition curPosition = node.cardPosition;
        switch (curPosition)
        {
            case CardNodePosition.Hand:
                // A hand removal of the card that also heads the spare pile is logged and
                // abandoned; that return also skips clearUseToolTips.
                if (_spareList.length() > 0 && _spareList.get(0) == node.instanceID)
                {
                    Ctrl.print("不可能出现！容错log");
                    return;
                }
                int index = _handList.indexOf(node.instanceID);
                if (index != -1)
                {
                    _handList.remove(index);

                    HandBowAndArrowRevert();
                    checkWildShake();
                    node.switchHide();
                    // When a recorded removal empties the hand, the first spare card is drawn
                    // automatically so that the hand is never left empty.
                    if (_spareList.length() > 0 && _handList.Count == 0 && needRecordOperate)
                    {
                        eliminateSpareCard(_spareList.get(0), false, false);
                    }

                    checkHandStatus(true);
                    checkEndBtnState(true);
                }
                else
                {
                    Ctrl.errorLog("removeCard 不应该啊，为啥没找到handList呢!!");
                }
                break;
            case CardNodePosition.Destop:
                removeDeskCard(node.instanceID);
                break;
            case CardNodePosition.Spare:
                int spareIndex = _spareList.indexOf(node.instanceID);
                if (spareIndex != -1)
                {
                    _spareList.remove(spareIndex);
                    SpareListCountChange();
                }
                else
                {
                    Ctrl.errorLog("removeCard 不应该啊，为啥没找到spareList呢!!");
                }

                // The spare-use counter is incremented even when the card is not found in
                // _spareList.
                _useSpareCardCount++;
                break;
        }
        clearUseToolTips();
    }

    /// <summary>
    /// Removes a specific hand card by deactivating its GameObject, with no switchHide and no
    /// automatic spare draw. IDs that are not in the hand are ignored.
    /// </summary>
    public void removeOneHandCard(int cardInstanceID)
    {
        int index = _handList.indexOf(cardInstanceID);
        if (index != -1)
        {
            _handList.remove(index);
            _nodeMap.get(cardInstanceID).transform.gameObject.SetActive(false);
            _hme.dispatch(EventName.HandRefresh);
            HandBowAndArrowRevert();
        }


    }
    /// <summary>
    /// Adds a card to an area's list and parents it. Slot cards are only flagged here and join no
    /// list.
    /// </summary>
    public void addCard(CardBaseNode node, CardNodePosition toPosition, int index)
    {
        node.hideTooltip();
        switch (toPosition)
        {
            case CardNodePosition.Hand:
                if (node.cardPosition == CardNodePosition.Destop)
                {
                    node.changeHandParent();
                }
                else
                {
                    node.setParent(_handTrans);
                }

                // Hand cards are appended, so the last element of _handList is the top card.
                // SetAsLastSibling draws it above the rest.
                _handList.add(node.instanceID);

                HGameC.cardRestore.RefreshSpareAndHand();
                HandBowAndArrowHide();
                checkWildShake();
                node.switchShow();
                node.transform.SetAsLastSibling();
                break;
            case CardNodePosition.Destop:
                node.setParent(_desktopTrans);
                _desktopSets.add(node.instanceID);
                break;
            case CardNodePosition.Spare:
                node.setParent(_spareTrans);
                // The card is inserted at index only when index is not -1 and lies inside the
                // list; otherwise it goes to the end. For example, index 5 with 3 spare cards
                // appends.
                if (index != -1 && index < _spareList.length())
                {
                    _spareList.insert(index, node.instanceID);
                }
                else
                {
                    _spareList.add(node.instanceID);
                }

                SpareListCountChange();
                break;
            case CardNodePosition.Slot:
                _lastIsAddSlot = true;
                break;
        }
    }
    public int createInstanceID()
    {
        return _indexMaker.get();
    }

    /// <summary>
    /// Runs the coroutine on the MonoBehaviour of the parent transform. The call silently does
    /// nothing when there is no transform or no MonoBehaviour.
    /// </summary>
    public void StartCoroutine(IEnumerator routine)
    {
        if (_parenTransform == null)
            return;

        var mono = _parenTransform.GetComponent<MonoBehaviour>();
        if (mono == null)
            return;

        mono.StartCoroutine(routine);
    }

    public CardBaseNode getTopHandNode()
    {
        if (_handList.length() == 0)
        {
            return null;
        }

        // The top hand card is the last entry of _handList.
        int id = _handList.get(_handList.length() - 1);
        CardBaseNode node = this._nodeMap.get(id);
        return node;
    }

    // 点击
    private void onTouch(System.Object args)
    {
        // Touches are ignored during the start animation. While the shop is open, a touch only
        // fires the shopClosed guide event.
        if (HGameUI.gameStartAnimation.isShow)
            return;
        if (_levelChestTvPart != null)
        {
            _levelChestTvPart.onTouch();
        }
        if (HGameUI.shop.isShow)
        {

            GameC.guide.triggerEvent(GuideTriggerEventType.shopClosed);
            return;
        }
        //教程中
        if (HGameC.tutorial.IsShowTutotialMask() && !HGameC.tutorial.GetJumpPropWild())
            return;

        if (_config.useType == LevelUseType.newPlayer || _config.useType == LevelUseType.practice)
            return;

        // args carries the up flag. The speed-up flag and both guide events are set on press and
        // on release alike, but only a press goes on to pick a card.
        bool isUp = (bool)args;
        _isExtraMoreCardSpeedUp = true;

        GameC.guide.triggerEvent(GuideTriggerEventType.escape);
        GameC.guide.triggerEvent(GuideTriggerEventType.shopClosed);
        if (isUp) // up
        {
            return;
        }

        if (_desktopSets.Count > 0)
        {
            if (touchCard == null)
            {
                Vector2 touchPos = STouchControl.mousePosition;
                // Converts the touch to desktop coordinates: first an offset from the screen
                // centre in pixels, then a scaling into base units.
                Vector3 vec1 = touchPos - new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);
                if (MatchUtil.IsPad())
                {
                    // On a pad, the offset is scaled by width, divided by the desktop scale, and
                    // shifted up by half the extra base height less MATCH_DESK_DELTA.
                    vec1 = vec1 * ConstData.BASE_WIDTH / UnityEngine.Screen.width;
                    vec1 = vec1 / desktopScale;
                    float zhong = UnityEngine.Screen.height * ConstData.BASE_WIDTH / UnityEngine.Screen.width;
                    var realH = (zhong - ConstData.BASE_HEIGHT) / 2;
                    realH = realH - CardResource.MATCH_DESK_DELTA;
                    vec1 = vec1 + new Vector3(0, realH);
                }
                else
                {
                    // Otherwise the offset is scaled by height, the desktop offset set by
                    // afterCalcMatch is removed, and the result is divided by the desktop scale.
                    vec1 = vec1 * ConstData.BASE_HEIGHT / UnityEngine.Screen.height;
                    vec1 = (vec1 - new Vector3(0, desktopYOffset)) / desktopScale;
                }


                CardBaseNode minNode = null;
                float minLen = int.MaxValue;
                // Picks the face-up card with the smallest positive borderMagnitude to the touch
                // point. Cards with a zero or negative value are never chosen, and a card that is
                // moving is not clicked.
                _desktopSets.forEach(instanceID =>
                {
                    CardBaseNode node = _nodeMap.get(instanceID);
                    if (node != null)
                    {
                        if (node.isFront())
                        {

                            float len = node.borderMagnitude(vec1);
                            if (len > 0 && len < minLen)
                            {
                                minNode = node;
                                minLen = len;
                            }
                        }

                    }
                });
                if (minNode != null && !minNode.isMoving)
                {
                    minNode.onPointerClick();
                }
            }
        }
        else
        {
            // Once the desktop is empty, a touch while the end state is waitCheck completes the
            // target check.
            if (touchCard == null && _gameTargetPart.curEndState == EndState.waitCheck)
            {
                _gameTargetPart.waitCheckFinishTarget();
            }
        }

        touchCard = null;
    }
    /// <summary>
    /// 消除slot卡
    /// </summary>
    public void eliminateSlotCard()
    {
        if (!_enableCardClick) {
            return;
        }
        _hme.hscene.checkGuideMode(GuideMode.End_Game);
        // Operating is re-enabled before the slot click, so the click can record undo entries.
        this.setOperateAble(true);
        onSlotClick(false);
    }

    public void setConnectCardsLock(bool needLock)
    {
        _connectCardsMoving = needLock;
        // Undo is shown only while entries exist and connected cards are not moving.
        GetGameInner().bottomLogic.SetUndoActive(_operateList.length() > 0 && !needLock);
    }

    /// <summary>
    /// 消除备用牌
    /// </summary>
    public void eliminateSpareCard(int instanceID, bool isActive = true, bool initiative = true, bool needRecordOperate = true, Action finishHandler = null)
    {
        if (!ready) {
            return;
        }
        if (!_enableCardClick) {
            return;
        }
        // Click throttle: while the timer is still running, a click that is active and whose
        // previous click was on another area is rejected. Repeated spare clicks pass.
        if (!_clickTimePass.isOver() && _lastClickPosition != CardNodePosition.Spare && isActive)
        {
            return;
        }

        // On level 1 the spare pile cannot be drawn while a desktop card matches the hand.
        if (deskHasMatchedCard() && getGMapLevelConfig().level == 1)
        {
            return;
        }

        if (_gamePropPart.getItemToolStatus(PropType.PropTypeEnum.Wild))
        {
            _cardSceneGuide.showDialogWild();
            return;
        }

        _lastClickPosition = CardNodePosition.Spare;
        _clickTimePass.reStart();
        _hme.hscene.checkGuideMode(GuideMode.End_Game);


        // A click rejected here has already updated the last click position and restarted the
        // timer.
        if (_connectCardsMoving)
        {
            return;
        }

        this.setOperateAble(true);
        // 从备用牌堆移动一张牌到手牌堆，一开始放到队尾，动画的最后一刻放到队首
        int instance = this._spareList.get(0);
        _cacheSpaceToHandId.Add(instance);
        CardBaseNode node = _nodeMap.get(instance);
        breakReward();

        _cardRandom.clickSpareOperateDatas(initiative);

        _gameTargetPart.updateAndCheckTarget(false);
        //初始
        _lastMissCardCount = 0;
        // An active draw of a non-joker card while desktop cards could still match counts as a
        // mistake. Those cards shake, and the undo guide may show, but not for pair cards.
        if (!(node is CardJokerNode) && isActive)
        {
            SList<CardBaseNode> missCards = getSpareMissCards();
            if (missCards.Count > 0)
            {
                _lastMissCardCount = missCards.Count;
                _mistakeNum++;
                missCards.forEach(card =>
                {
                    card.playFlipCardShakeLRAnim();
                });
                if (_operateList.Count > 0 && node.nodeType != NodeType.CardPair)
                {
                    _cardSceneGuide.checkUndoGuide();
                }
            }
        }

        // A card still animating from hand to spare is snapped to the end of that move before it
        // is drawn again.
        if (node.HandToSpareMoving)
        {
            node.turnHandToSpareFinished();
        }

        node.hideTooltip();
        // The next folded spare card is revealed before the drawn card leaves, so the visible pile
        // stays filled.
        AddFoldCard();
        preStep();
        onBuffStep(true);

        switchCard2(node, CardNodePosition.Hand, true, needRecordOperate);
        node.transform.SetAsLastSibling();
        checkSpareMoreCard(false);
        eliminateSpareCardStart();

        // When the draw animation ends, the spares close up. endlessSpare runs as the callback of
        // the last spare's move, or at once when no spare is left.
        node.turnSpareToHand(delegate
        {

            /// 更新备用牌列表
            for (int i = 0; i < this._spareList.length() - 1; i++)
            {
                this._nodeMap.get(this._spareList.get(i)).moveCloseToMain(i, null, false);
            }
            if (this._spareList.length() > 0)
            {
                this._nodeMap.get(this._spareList.get(this._spareList.length() - 1)).moveCloseToMain(this._spareList.length() - 1, endlessSpare, false);
            }
            else
            {
                endlessSpare();
            }

            // 【备用牌点击】 动画完成事件 可能操作：再次备用牌点击、除wild外所有点击 
            eliminateSpareCardFinish();
            finishHandler?.Invoke();
        });
        // The new top spare card becomes clickable.
        if (_spareList.Count > 0)
        {
            CardBaseNode node2 = _nodeMap.get(_spareList[0]);
            if (node2 != null)
                node2.setClickRayCast(true);
        }
        step();

        HGameC.cardRestore.SaveMemento();
        GameC.guide.triggerEvent(GuideTriggerEventType.clickSpare);
    }

    /// <summary>
    /// Reveals the next folded spare card at HandCardFoldIndex when the visible spare pile holds at
    /// most HandCardMaxFoldNum cards, or at any count with ignoreSpareCount. With a max of 3 and 3
    /// visible spares, one card is added and the index grows by one. Nothing is added once the
    /// index reaches the total spare count.
    /// </summary>
    public void AddFoldCard(bool ignoreSpareCount = false)
    {
        if (IsHandCardFold && HandCardFoldIndex < _cardSceneData.getSpareNodeList().Count)
        {
            if (ignoreSpareCount || _spareList.Count <= HandCardMaxFoldNum)
            {
                addLastSpareNodeToSpare(HandCardFoldIndex, 1);
                HandCardFoldIndex += 1;
            }
        }
    }

    /// <summary>
    /// Collects the top, buff-unlocked number cards on the desktop that match the top hand card, or
    /// that match the slot card when one exists.
    /// </summary>
    private SList<CardBaseNode> getSpareMissCards()
    {
        SList<CardBaseNode> missCards = new SList<CardBaseNode>(_desktopSets.Count);
        //手牌 手牌没有数则是备用牌最后的牌
        CardBaseNode handNode = getTopHandNode();

        _desktopSets.forEach(deskId=> {
            CardBaseNode node = _nodeMap.get(deskId);
            if (node != null)
            {
                if (node.isTop() && !node.beBuffLocked())
                {
                    if (node is CardNumNode)
                    {
                        if (slotNode != null)
                        {
                            if (node.matchClear(handNode) || node.matchClear(slotNode))
                            {
                                missCards.add(node);
                            }
                        }
                        else if (node.matchClear(handNode))
                        {
                            missCards.add(node);
                        }
                    }
                }
            }
        });

        return missCards;
    }

    /// <summary>
    /// Buff statuses under which a desk card never counts as a match: the three that
    /// CardGuideCase.deskHasMatchedCardTip checks as 4, 5 and 8 in the same order.
    /// </summary>
    private const int BUFF_ICE = 4;
    private const int BUFF_MYSTERY = 5;
    private const int BUFF_LOCK = 8;

    /// <summary>
    /// Returns true at the first top desktop card that matches the top hand card and has none of
    /// the ice, mystery, lock or Link1 statuses active. Otherwise it returns false, which includes
    /// an empty desktop.
    /// </summary>
    public bool deskHasMatchedCard()
    {
        foreach (int deskId in _desktopSets)
        {
            CardBaseNode node = _nodeMap.get(deskId);
            if (node != null)
            {
                if (node.isTop() && !node.hasActivationBuffStatus(BUFF_ICE) &&
                    !node.hasActivationBuffStatus(BUFF_MYSTERY)
                    && !node.hasActivationBuffStatus(BUFF_LOCK) && !node.hasActivationBuffStatus((int)BuffType.Link1) &&
                    node.matchClear(getTopHandNode()))
                {
                    return true;
                }
            }
        }

        return false;
    }
    /// <summary>
    /// Applies the same test as deskHasMatchedCard, but against the given node instead of the top
    /// hand card.
    /// </summary>
    public bool deskHasMatchedCard1(CardBaseNode node)
    {
        foreach (int deskId in _desktopSets)
        {
            CardBaseNode deskNode = _nodeMap.get(deskId);
            if (deskNode != null)
            {
                if (deskNode.isTop() && !deskNode.hasActivationBuffStatus(BUFF_ICE) &&
                    !deskNode.hasActivationBuffStatus(BUFF_MYSTERY)
                    && !deskNode.hasActivationBuffStatus(BUFF_LOCK) && !deskNode.hasActivationBuffStatus((int)BuffType.Link1) &&
                    deskNode.matchClear(node))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 根据实例id 移除桌面卡牌
    /// </summary>
    /// <param name="instance"></param>
    public bool eliminateDesktopCard(int instance)
    {
        if (!ready) {
            return false;
        }
        if (!_enableCardClick) {
            return false;
        }
        // Applies the same throttle as the spare click, but for desktop clicks, and without the
        // active flag.
        if (!_clickTimePass.isOver() && _lastClickPosition != CardNodePosition.Destop)
        {
            return false;
        }
        _lastClickPosition = CardNodePosition.Destop;
        _clickTimePass.reStart();
        _hme.hscene.checkGuideMode(GuideMode.End_Game);

        CardBaseNode node1 = _nodeMap.get(instance);
        // Clicking an armoured card does not re-enable operating.
        if (!node1.hasBuff((int)BuffType.Armour))
        {
            this.setOperateAble(true);
        }

        clearRocketSet();

        // 获取所有开启状态的牌
        SList<CardBaseNode> cardBaseNodeArr = getAllOpenDesktopCardBaseNode();
        // 获取手牌最上面的牌的id
        CardBaseNode handNode = getTopHandNode();
        /// 手牌 起点需不需要存
        bool needStrippedAfterEliminateDesktopCard =
                 !(this._handList.Count == 1 && !node1.canRemove());
        // isConnectType is evaluated before the card leaves the desktop, while its connected cards
        // are still there.
        bool isConnectType = node1 is CardNumConnectNode connectNode && connectNode.isConnectCardInDesk();//自己内部有钢铁或铆钉

        // The overload does the actual removal. When it declines, this method returns false, and
        // the click has already reset the throttle.
        bool needStrippedDesktopCard = this.eliminateDesktopCard(node1, true, false);
        if (!needStrippedDesktopCard)
        {
            return false;
        }

        //道具使用，有道具的话，点在卡牌上就使用道具
        if (_gamePropPart.getItemToolStatus(PropType.PropTypeEnum.Wild))
        {
            useWildClickDeskCard(node1);
        }
        _cardSceneGuide.checkGuideSpare(node1);

        GameC.guide.triggerEvent(GuideTriggerEventType.mainCardClicked, instance);
        var type = node1.nodeType;
        bool isFinish = _gameTargetPart.isTargetFinished();
        // No step is recorded for wild or letter cards, or once the targets are finished. A step
        // is also skipped when the hand holds one card and this card cannot be removed. A
        // bow-and-arrow reveal records instance 0 instead of the card's ID.
        if ((type != NodeType.CardWildRandomnum) && (type != NodeType.CardWild) &&
            (type != NodeType.CardLetter) && (type != NodeType.CardWildSpecifynum) &&
            needStrippedAfterEliminateDesktopCard && !isFinish)
        {
            //是弓箭的翻开，不保存操作步骤
            var ignoreBowArrow = CheckNeedIgnoreCardBowAndArrowStep(node1);
            instance = ignoreBowArrow ? 0 : node1.instanceID;
            this.step(cardBaseNodeArr, instance);
            this.checkUseToolTips();
        }

        // 连接牌时 不出结束菜单
        if (!isConnectType)
        {
            // Connected cards never update the end menu. When the desktop is emptied, and the
            // spare pile is empty with no spare reward pending, the end-game control is hidden.
            if (_desktopSets.size() > 0)
            {
                checkEndBtnState(true);
            }
            else
            {
                if (isSpareListEmpty() && !GetGameInnerBase().IsRewardingSpareCard())
                {
                    setEndGameActive(false);
                }
            }
        }
        VibrationControl.play(VibrationType.Normal);

        checkFootRule();
        node1.recordRestoreInfo();

        // 消除牌之后
        if (_cacheSpaceToHandId.Contains(handNode.instanceID))
        {
            if (!_handCardMatchDeskCardId.Contains(handNode.instanceID))
            {
                _handCardMatchDeskCardId.Add(handNode.instanceID);
            }
        }

        return true;
    }
    #endregion
}
