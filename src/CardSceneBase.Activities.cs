/*
 * Adds feature hooks to the card scene: the hand-card slot, rocket hits, footprint buffs, tennis
 * balls, the big ticket, candles, balloons, and activity or collect setup. Most hooks walk
 * `_desktopSets`, look up each instance ID in `_nodeMap`, filter by node state or buff, and act on
 * the matching nodes. Shared fields carry state between calls, including `slotNode`, `_spareList`,
 * `_handList`, `_tempRocketSet`, `ticketObj` with its sequence and interval tag, and
 * `_candleHandList`. Several flows must be called in order, such as slot in then back to hand,
 * rocket targeting then collider cleanup, the ticket stages, and the three candle stages.
 * End-of-level panels return control through `_gameTargetPart.completeStep` with steps 4, 5 and 6.
 */
using System;
using System.Collections.Generic;

using UnityEngine.EventSystems;

using TriPeaks;
using TriPeaks.Card;
using TriPeaks.EnumDeclare;
using TriPeaks.Euqip.AdventureTicket;
using TriPeaks.Global;
using TriPeaks.Table;
using EngineCore;
using UnityEngine.UI;
using UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using Facebook.Unity;
using UnityEngine.Assertions;
using ShineEngine;
using Spine.Unity;
using UnityEngine;
using System.Collections;
using Spine;
using PeltaLor.utils;
using hotfix;
using Random = System.Random;

/// <summary>
/// 卡牌场景通用钩子
/// </summary>
public partial class CardSceneBase {

    /// <summary>
    /// Takes InNum cards from the tail of the spare list. Each card is reparented under target
    /// without a visual jump and lowered by offY. It is then dropped from `_spareList` and
    /// `_nodeMap`, animated to the target's origin on a staggered delay, and disposed.
    /// </summary>
    public void removeCardByMouse(int InNum, RectTransform target, float offY) {
        var tempList = new IntList();
        if (IsHandCardFold) {
            // When the hand is folded, one AddFoldCard(true) call is made per missing card. For
            // example, with HandCardMaxFoldNum 3, InNum 2 and 4 spare cards, countTemp is 1, so
            // one call is made. A result of zero or less makes no call.
            var countTemp      = HandCardMaxFoldNum + InNum - _spareList.length();
            if (countTemp > 0) {
                for (var i = 0; i < countTemp; i++) {
                    AddFoldCard(true);
                }
            }
        }

        // Reads from the end backwards. With 5 spare cards and InNum 2 it picks indices 4 and 3.
        // The bounds check skips negative indices when InNum exceeds the list length.
        for (var i = 0; i < InNum; i++) {
            var tempIndex = _spareList.length() - 1 - i;
            if (tempIndex >= 0 && tempIndex < _spareList.length()) {
                tempList.add(_spareList.get(tempIndex));
            }
        }

        if (tempList.length() > 0) {
            for (var j = 0; j < tempList.length(); j++) {
                var node = _nodeMap.get(tempList.get(j));
                if (node != null) {
                    // Converts the card's position into target's local space before reparenting,
                    // so the card stays where it is on screen. Only then is the y offset applied.
                    var localPos =
                            GameObjectUtil.TransLocalToOtherLocalPos(node.transform.localPosition,
                                                                     node.transform.parent, target);
                    GGameUtils.setCusParent(node.transform, target);
                    localPos.y = localPos.y - offY;
                    node.transform.localPosition = localPos;
                    // Cards not found in `_spareList` are moved under target but stay in
                    // `_nodeMap` and are never animated or disposed here.
                    int index = _spareList.indexOf(node.instanceID);
                    if (index != -1) {
                        //替补牌数量减少，使后面的牌向前步进，替补牌栈位置重新定义
                        for (int k = index; k < _spareList.Count; k++) {
                            // Runs from the removed card's own index to the end, before `remove`.
                            // Each card therefore still receives the index it had before the list
                            // shrinks.
                            _nodeMap.get(_spareList[k]).moveCloseToMain(k);
                        }

                        _spareList.remove(index);
                        _nodeMap.remove(node.instanceID);
                        SpareListCountChange();
                        // Delays are (j+1)*300 ms, so the first card starts at 300 ms and the
                        // second at 600 ms. Each card then slides to x 0 over 0.7 s, then to y 0
                        // over 0.5 s, and is disposed. The closure holds the node directly because
                        // it has already left `_nodeMap`.
                        TimeDriver.instance.setTimeOut(() => {
                            node.transform.DOLocalMoveX(0, 0.7f).onComplete = () => {
                                node.transform.DOLocalMoveY(0, 0.5f).onComplete = () => { node.dispose(); };
                            };
                        }, ((j + 1) * 300));
                    }
                }
            }
        }
    }

    /// <summary>
    /// 销毁卡槽
    /// </summary>
    public void disposeSlot() {
        // Destroys the slot card's GameObject and drops the reference. clearSlot, by contrast,
        // only drops the reference and is used once the card has gone back to the hand.
        if (slotNode != null) {
            if (slotNode.transform != null) {
                GameObject.Destroy(slotNode.transform.gameObject);
            }

            slotNode = null;
        }
    }

    /// <summary>
    /// 清理卡槽
    /// </summary>
    private void clearSlot() {
        slotNode = null;
    }

    /// <summary>
    /// 点击卡槽
    /// </summary>
    /// <param name="needCheckCardClick">检测 点击卡片是否暂停 </param>
    public void onSlotClick(bool needCheckCardClick) {
        // Clicks are ignored while connected cards are moving. When needCheckCardClick is set,
        // they are also ignored while card clicks are disabled.
        if (ConnectCardsMoving) {
            return;
        }

        if (needCheckCardClick) {
            if (!_enableCardClick) {
                return;
            }

            _hme.hscene.checkGuideMode();
        }

        // The last argument records whether the card-click check applied: 1 if it did, 0 if not.
        HGameC.cardRecord.RecordCommand(CardRecordCommandType.GameInnerUI, 6, needCheckCardClick ? 1 : 0);

        // An empty slot takes the current top hand card. A filled slot sends its card back onto
        // the hand stack.
        if (slotNode == null) {
            slotNode = putCardIntoSlot();
            if (slotNode != null) {
                // Building and UI touch stays off until the hand-to-slot animation callback turns
                // it back on. This blocks input during the move.
                GGameC.touch.SetBuildingAndUITouchEnable(false);
                slotNode.playHandToSlot(SlotCardEndPos, () => {
                    //派发 替补牌 点击
                    _hme.dispatch(667);
                    //卡槽使用开启点击
                    GGameC.touch.SetBuildingAndUITouchEnable(true);
                });
                PeltaLorLog.Instance.GpPrePropItemUse(ConstData.item_slot);

                Debug.Log("Trigger===>" + 1041);
                GameC.guide.triggerEvent(1041);
                // Stores the slot card's instance ID in the restore memento, so RestoreSlotInfo
                // can rebuild the slot later.
                RecordSlotInfo();
            }
        }
        else {
            // Triggers the same guide event (1041) as the slot-filling path.
            GameC.guide.triggerEvent(1041);
            GMainC.audio.playSoundByID(76);
            pushSlotToHandStack(slotNode);
        }
    }

    /// <summary>
    /// 挑选一个卡牌放到卡槽里
    /// </summary>
    public CardBaseNode putCardIntoSlot() {
        // Returns null when the hand is empty, when the top hand node has instanceID -1, or when
        // it is a joker. The local `slotNode` shadows the field, so the field is only set by
        // callers that assign the return value.
        if (_handList.Count > 0) {
            CardBaseNode slotNode = getTopHandNode();
            if (slotNode.instanceID == -1) {
                return null;
            }

            if (slotNode is CardJokerNode) {
                return null;
            }

            GMainC.audio.playSoundByID(75);
            //手上进入卡槽之前先去除多余节点，否则数字连接比较大小的时候会出错
            CardNumConnectNode tempConnect = slotNode as CardNumConnectNode;
            tempConnect?.clearHandles();

            // The card is turned and its position switched to Slot here. The fly-in animation is
            // left to the caller, which is playHandToSlot in onSlotClick or handToSlotNoAni on
            // restore.
            slotNode.turnHandToSlot();
            switchCard2(slotNode, CardNodePosition.Slot, true, true, false);
            //trap检测
            checkUseToolTips();
            return slotNode;
        }

        return null;
    }

    /// <summary>
    /// 卡槽上的卡片插入到手牌栈
    /// </summary>
    /// <param name="InNode"></param>
    public void pushSlotToHandStack(CardBaseNode InNode) {
        allclickEnable(false, false);
        // The animation start point depends on scene type: -274 on x for cardSceneType 3, and -224
        // for any other type.
        Vector3 startPos = _config.cardSceneType == 3 ? new Vector3(-274, 0, 0) : new Vector3(-224, 0, 0);
        // On arrival the card is reparented under the hand and reset to the hand center with
        // identity rotation and unit scale. Clicks are then re-enabled and the slot is emptied.
        InNode.playSlotToHand(startPos, () => {
            InNode.playIdle();
            InNode.transform.SetParent(_handTrans);
            switchCard2(InNode, CardNodePosition.Hand, true, true, false);
            InNode.transform.localPosition = CardResource.HAND_CARD_CENTER_VECTOR3;
            InNode.transform.localRotation = Quaternion.identity;
            InNode.transform.localScale = Vector3.one;

            //派发 替补牌 点击
            _hme.dispatch(667);
            //可再次触发点击
            allclickEnable(true, true);
            //trap检测
            checkUseToolTips();
            clearOperate();

            // clearSlot runs before RecordSlotInfo, so the memento now saves -1, meaning the slot
            // is empty.
            clearSlot();

            RecordSlotInfo();
        });
    }

    /// <summary>
    /// Saves -1 when the slot is empty. Nothing is saved unless the restore system reports that
    /// recording is allowed.
    /// </summary>
    private void RecordSlotInfo() {
        int slotInstanceId = -1;
        if (slotNode != null) {
            slotInstanceId = slotNode.instanceID;
        }

        if (HGameC.cardRestore.CheckIsCanRecord()) {
            HGameC.cardRestore.GetMemento.SlotInstanceId = slotInstanceId;
            HGameC.cardRestore.SaveMemento();
        }
    }

    /// <summary>
    /// Treats any saved ID of 0 or below as an empty slot, which covers the -1 written by
    /// RecordSlotInfo.
    /// </summary>
    private void RestoreSlotInfo() {
        int slotInstanceId = HGameC.cardRestore.GetMemento.SlotInstanceId;
        if (slotInstanceId <= 0) {
            return;
        }

        // The saved ID only decides whether to restore and appears in the error log. The card
        // placed in the slot is whatever is currently on top of the hand.
        slotNode = putCardIntoSlot();
        if (slotNode == null) {
            Ctrl.errorLog("卡牌恢复--卡槽恢复牌出问题，instanceId 为：", slotInstanceId);
            return;
        }

        // Places the card directly at the slot position with no animation. It then raises the same
        // event and guide trigger as a normal slot click.
        slotNode.handToSlotNoAni(SlotCardEndPos);

        _hme.dispatch(667);

        Debug.Log("Trigger===>" + 1041);
        GameC.guide.triggerEvent(1041);
        RecordSlotInfo();
    }

    /// <summary>
    /// 清理火箭射中的卡槽
    /// </summary>
    private void clearRocketSet() {
        // Removes the CardBoxCollider2D that eliminateRectKill added to each recorded target, then
        // empties the set.
        if (_tempRocketSet.size() > 0) {
            _tempRocketSet.forEach((rocketInstanceID) => {
                CardBaseNode node = _nodeMap.get(rocketInstanceID);
                if (null != node.transform) {
                    CardBoxCollider2D boxCollider2D = node.transform.GetComponent<CardBoxCollider2D>();
                    if (boxCollider2D != null) {
                        // Destroy除了destroy掉指定组件，还会检查该组件是否有依赖项，有依赖的话在函数内就会被回收了，DestroyImmediate则不会；
                        GameObject.DestroyImmediate(boxCollider2D);
                    }
                }
            });
            _tempRocketSet.clear();
        }
    }    

    /// <summary>
    /// Coroutine that waits for the end of the current frame before eliminating. Connected-number
    /// cards are eliminated only when eliminateByRectKill returns true; all other cards are always
    /// eliminated, with the same flags.
    /// </summary>
    public IEnumerator eliminateByRect(CardBaseNode target)
    {
        yield return new WaitForEndOfFrame();
        CardNumConnectNode numConnectNode = target as CardNumConnectNode;
        if (numConnectNode != null)
        {
            if (numConnectNode.eliminateByRectKill())
            {
                eliminateDesktopCard(target, false, false, true);
            }
        }
        else
        {
            eliminateDesktopCard(target, false, false, true);
        }
    }

    /// <summary>
    /// 清除该卡牌被火箭打的时候 该卡牌 底牌上面的牌的变化
    /// </summary>
    private void eliminateRectKill(CardBaseNode node) {
        // Builds the candidate list from cards that are open now, plus cards that will open once
        // this card is gone.
        SList<CardBaseNode> bottomNodeList = getAllOpenDesktopCardBaseNode();//桌面上非覆盖的卡牌 包括棋盘.自身
        //该卡牌的下面的卡牌变非覆盖状态
        node.nodeData.bottomNodes.forEach((insID) => {
            //返回instanceId对应的节点类 
            CardBaseNode bottomNode = _nodeMap.get(insID);
            // A bottom node joins the candidates only when its upNodes list has exactly one entry.
            // A card still covered by a second card stays out.
            if (bottomNode.nodeData.upNodes.Count == 1) {
                bottomNodeList.add(bottomNode);
            }
        });
        //发射这张火箭的牌，肯定是覆盖状态的，这里变成非覆盖状态
        bottomNodeList.removeObj(node);
        //射中的是覆盖状态的牌，就不清除到桌子上
        for (int i = 0; i < bottomNodeList.length(); i++) {
            //bottomNodeList中的牌都是非覆盖状态
            CardBaseNode bottomNode = bottomNodeList.get(i);
            // Only candidates that pass canBeRocketKill and still have a transform get a collider
            // and are recorded. A collider is added only if one is not already there.
            if (bottomNode.canBeRocketKill()) {
                if (bottomNode.transform != null) {
                    GameObject go = bottomNode.transform.gameObject;
                    if (go.GetComponent<CardBoxCollider2D>() == null) {
                        go.AddComponent<CardBoxCollider2D>().setTarget(bottomNode);
                    }

                    //射中的牌先记录，等火箭飞行动画播完再消除  
                    _tempRocketSet.add(bottomNode.instanceID);
                }
            }
        }
    }

    /// <summary>
    /// 火箭清除之后
    /// </summary>
    public void afterRocketClear() {
        // Runs the post-move steps in this order: desk movement, preStep, step, buff step,
        // tooltips, click re-enable, then the target check.
        canMoveDeskTable = true;
        moveDeskTable();
        preStep();
        step();
        onBuffStep();
        checkUseToolTips();
        allclickEnable(true, true);
        _gameTargetPart.updateAndCheckTarget();
    }
    
    /// <summary>
    /// 蹭草皮 操作
    /// </summary>
    private void footContinueClick(CardBaseNode InNode) {
        // Advances the footprint state on every other top-only desktop card that carries the foot
        // buff. The clicked card itself is skipped.
        _desktopSets.forEach((instanceID) => {
            CardBaseNode node = _nodeMap.get(instanceID);
            if (node != null && node.instanceID != InNode.instanceID) {
                if (node.isTopOnly() && node.hasBuff((int)L7BuffType.Buff_Foot)) {
                    node.footContinueClick();
                }
            }
        });
    }

    /// <summary>
    /// Same filter as footContinueClick, excluding the given card, but calls footReContinueClick on
    /// the matches.
    /// </summary>
    private void footReContinueClick(CardBaseNode cardBaseNode) {
        _desktopSets.forEach((instanceID) => {
            CardBaseNode node = _nodeMap.get(instanceID);
            if (node != null && cardBaseNode.instanceID != node.instanceID) {
                if (node.isTopOnly() && node.hasBuff((int)L7BuffType.Buff_Foot)) {
                    node.footReContinueClick();
                }
            }
        });
    }

    /// <summary>
    /// Unlike the other foot helpers, this one excludes no card. Every top-only card with the foot
    /// buff gets footBreakReward.
    /// </summary>
    private void footBreakReward() {
        _desktopSets.forEach((instanceID) => {
            CardBaseNode node = _nodeMap.get(instanceID);
            if (node != null) {
                if (node.isTopOnly() && node.hasBuff((int)L7BuffType.Buff_Foot)) {
                    node.footBreakReward();
                }
            }
        });
    }

    /// <summary>
    /// Calls footInvalid on each other top-only foot-buff card, skipping InNode.
    /// </summary>
    private void footInvalid(CardBaseNode InNode) {
        _desktopSets.forEach((instanceID) => {
            CardBaseNode node = _nodeMap.get(instanceID);
            if (node != null && node.instanceID != InNode.instanceID) {
                if (node.isTopOnly() && node.hasBuff((int)L7BuffType.Buff_Foot)) {
                    node.footInvalid();
                }
            }
        });
    }

    /// <summary>
    /// 草坪-落脚点 规则：当桌面上只剩落脚点时，把所有的足迹去掉  
    /// </summary>
    private void checkFootRule() {
        // onlyFoot stays true only if every top-only, non-balloon desktop card has the foot buff.
        // Balloon cards are ignored both ways. On an empty desktop onlyFoot stays true, but
        // footNodes is empty, so nothing is removed.
        var onlyFoot  = true;
        var footNodes = new SList<CardBaseNode>();
        _desktopSets.forEach((instanceID) => {
            CardBaseNode node = _nodeMap.get(instanceID);
            if (node != null) {
                if (node.isTopOnly() && !node.nodeData.IsActivityBalloon) {
                    if (!node.hasBuff((int)L7BuffType.Buff_Foot)) {
                        onlyFoot = false;
                    }
                    else {
                        footNodes.add(node);
                    }
                }
            }
        });

        if (onlyFoot) {
            for (int i = 0; i < footNodes.Count; i++) {
                footNodes[i].removeBuff((int)L7BuffType.Buff_Foot);
            }
        }
    }

    /// <summary>
    /// 第一次足迹现象
    /// </summary>
    public void checkFootAnim() {
        // Checks nodeData.buffID directly rather than hasBuff. A single matching desktop card is
        // enough to start the footprint display.
        bool haveFoot = false;
        _desktopSets.forEach((instanceID) => {
            CardBaseNode node = _nodeMap.get(instanceID);
            if (node != null && node.nodeData.buffID == (int)L7BuffType.Buff_Foot) {
                haveFoot = true;
            }
        });

        if (haveFoot) {
            HGameC.card.GetGameInnerUI().beginShowFootPrint();
        }
    }

    /// <summary>
    /// Uses isTop instead of the isTopOnly filter used by the other foot helpers. It calls
    /// changeBuffByStreak on each other foot-buff card.
    /// </summary>
    private void clearCatFootPrints(CardBaseNode InNode) {
        _desktopSets.forEach((instanceID) => {
            CardBaseNode node = _nodeMap.get(instanceID);
            if (node != null && node.instanceID != InNode.instanceID) {
                if (node.isTop() && node.hasBuff((int)L7BuffType.Buff_Foot)) {
                    node.changeBuffByStreak();
                }
            }
        });
    }


    #region 活动球的一些初始化操作

    /// <summary>
    /// 进入关卡时，进行活动球初始化
    /// </summary>
    public void initActivityData() {
        _activityTaskPart.InitActivityTaskData();
    }

    #endregion

    #region  宝箱网球相关

    /*关卡开始的时候，预加载进行处理 更新宝箱网球数量*/
    public void checkTennisAnim() {
        // Activity task data is initialised before the chest tennis setup.
        initActivityData();
        _levelChestTvPart.initChestTennis();
    }

    /// <summary>
    /// 网球攻击击中的落脚点
    /// </summary>
    public CardBaseNode eliminateByTennis() {
        // Collects every desktop card that passes canBeTennisKill and returns one of them, or null
        // when there are none.
        var list = new SList<CardBaseNode>();

        _desktopSets.forEach((instanceID) => {
            //返回instanceId对应的节点类 
            CardBaseNode node = _nodeMap.get(instanceID);
            if (node != null && node.canBeTennisKill()) {
                list.add(node);
            }
        });

        if (list.Count > 0) {
            CardBaseNode node;
            // During playback the recorded instance ID is reused instead of a random pick, so a
            // replay hits the same card. Either way the chosen ID is recorded.
            if (HGameC.cardRecord.CheckTennisCanPlayback()) {
                node = _nodeMap.get(HGameC.cardRecord.GetTennisInstanceId());
            }
            else {
                node = list[MathUtils.randomInt(list.Count)];
            }

            HGameC.cardRecord.RecordCommand(CardRecordCommandType.Tennis, 2, node.instanceID);
            return node;
        }
        else {
            return null;
        }
    }

    /// <summary>
    /// 网球点击了一个卡牌
    /// </summary>
    /// <param name="node"></param>
    public void eliminateByTennis(CardBaseNode node, bool initiative = true) {
        //蝙蝠替身-》消除蝙蝠
        if (node.nodeType == NodeType.MirrorCard) {
            // After the mirror card copies the top hand card, the node is re-read from `_nodeMap`
            // under the same ID. The rest of the method then works on whatever node that call left
            // there.
            MirrorCardCopyTopHandCard(node.instanceID);
            node = _nodeMap.get(node.instanceID);
        }

        // All listed node types share one handling path. Any other type only logs an error, and
        // clearOperate still runs afterwards.
        switch (node.nodeType) {
            case NodeType.Card:
            case NodeType.Twoway:
            case NodeType.DoubleCard:
            case NodeType.Oscillation:
            case NodeType.Normal:
            case NodeType.TicketCard:
            case NodeType.Reversal:
            case NodeType.Fixed:
            case NodeType.MultiCombo:
            case NodeType.NumberApparition:
            case NodeType.TennisBallCard:
            case NodeType.Wire:
            case NodeType.CrossCombo:
            case NodeType.Caudate:
            case NodeType.MirrorCard:
            case NodeType.PuzzleObj:
            case NodeType.Attach: {
                if (node is CardNumConnectNode) {
                    setConnectCardsLock(true); //网球负责被解锁
                }

                //副本 共享 不做处理
                bool isEliminate = node.canRemove();
                bool isLock      = false;
                // Each locked locker overwrites isLock, so the result comes from the last locked
                // locker in iteration order.
                _desktopSets.forEach((instanceId) => {
                    CardLockerNode lockerNode = _nodeMap.get(instanceId) as CardLockerNode;
                    if (lockerNode != null && lockerNode.isLocked()) {
                        isLock = lockerNode.canUnlock(node);
                    }
                });

                // Called whether or not the card can be removed, so a hit always counts once.
                node.eliminateOnce();
                if (isEliminate) {
                    eliminateDesktopSuccess(node.nodeType, node, initiative);
                    if (!isLock) {
                        // A passive (non-initiative) hit on an Oscillation card passes true as the
                        // final switchCard2 flag. Every other case passes false.
                        if (!initiative && node.nodeType == NodeType.Oscillation) {
                            switchCard2(node, CardNodePosition.Hand, true, true, true);
                        }
                        else {
                            switchCard2(node, CardNodePosition.Hand, true, true, false);
                        }

                        // The card travels to the hand only when it was removable and no locker
                        // claimed it.
                        node.moveDesktopToHandStart();
                    }
                }

                break;
            }
            default: {
                Ctrl.errorLog("未处理的卡牌类型", node.nodeType);
                break;
            }
        }

        clearOperate();
    }

    #endregion

    #region 大宝箱相关

    /// <summary>
    /// 通关后是否需要展示大宝箱的ui
    /// </summary>
    public bool hasBalloon() {
        // Returns false when the chest part has not been created.
        return _levelChestTvPart != null && _levelChestTvPart.hasBalloon();
    }

    #endregion

    #region 大票相关

    public bool doWinActionTicket() {
        // True only when both a game ticket exists and a ticket object has been shown.
        return Singleton<GameBigTicketControl>.Instance.GameTicket != null && ticketObj != null;
    }

    /// <summary>
    /// 随机卡牌展示门票，门票最终放在fabTicket里
    /// </summary>
    public void showBigTicket(GameObject InTicketObj) {
        // Resets isTicketFlip so moveTicket follows desk movement again. The ticket starts at the
        // desktop center, offset by desktopYOffset and scaled by desktopScale. topTrans's x offset
        // is subtracted to match topTrans space.
        isTicketFlip = false;
        ticketObj = InTicketObj;

        GGameUtils.setCusParent(ticketObj.transform, topTrans);
        Vector3 startPos = (Vector3.zero + new Vector3(0, desktopYOffset)) * desktopScale - new Vector3(topTrans.localPosition.x, 0);
        ticketObj.transform.localPosition = startPos;

        Vector3 cardPos    = Vector3.zero;
        Vector3 cardRotate = Vector3.zero;
        // The last desktop card flagged isRandomTicket wins. If none is flagged, position and
        // rotation stay zero and the ticket lands at the origin.
        _desktopSets.forEach((instanceID) => {
            CardBaseNode node = _nodeMap.get(instanceID);
            if (node != null && node.nodeData.isRandomTicket) {
                cardPos = node.localPosition + new Vector3(0, GGlobal.gameTicketY);
                cardRotate = node.getCardRotation();
            }
        });

        Vector3 mid = (cardPos + new Vector3(0, desktopYOffset)) * desktopScale;
        // The end point lies three card widths out from the ticket card, on the side away from
        // center. A card at x 100 gets +3 widths; one at x 0 or below gets -3.
        Vector3 end = (cardPos + new Vector3((cardPos.x > 0 ? 3 : -3) * CardResource.NODE_RECT_SIZE_VECTOR2.x, desktopYOffset)) * desktopScale;
        Vector3[] path = CardUtility.CalculateQuadraticParameter(startPos, mid, end);
        Sequence seq = DOTween.Sequence();
        // Path, rotation and scale are all inserted at time 0, so they run together over
        // TICKET_MOVE_TIME_F.
        seq.Insert(0, ticketObj.transform.DOLocalPath(path, TICKET_MOVE_TIME_F, PathType.Linear, PathMode.Full3D));
        seq.Insert(0, ticketObj.transform.DOLocalRotate(cardRotate, TICKET_MOVE_TIME_F));
        seq.Insert(0, ticketObj.transform.DOScale(0.5f, TICKET_MOVE_TIME_F));
        // After the flight, the ticket is reparented under trapTrans at the raw, unscaled cardPos,
        // at half scale with the card's rotation.
        seq.OnComplete(() => {
            ticketObj.transform.SetParent(trapTrans);
            ticketObj.transform.localPosition = cardPos;
            ticketObj.transform.localScale = Vector3.one * 0.5f;
            ticketObj.transform.localRotation = Quaternion.Euler(cardRotate);
        });
    }

    /// <summary>
    /// 门票动画到门票框
    /// </summary>
    private void showTicketFlip(Action callback) {
        // Setting isTicketFlip stops moveTicket from shifting the ticket while it flies to the
        // collect view.
        if (ticketObj == null) {
            return;
        }

        isTicketFlip = true;

        Vector3 startPos = ticketObj.transform.localPosition;
        // The local position is reapplied after reparenting, so the same numbers are now read in
        // the new parent's space.
        GGameUtils.setCusParent(ticketObj.transform, GetGameInner().getModel().transform);
        ticketObj.transform.localPosition = startPos;

        ticketSequence = DOTween.Sequence();
        ticketSequence.Append(ticketObj.transform.DOLocalMove(Vector3.zero, 0.5f));
        ticketSequence.Insert(0, ticketObj.transform.DOScale(1, 0.5f));
        // From 0 to 0.5 s the ticket centres and grows to scale 1. At 2 s it flies in world space
        // to the collect view's ticket slot while shrinking to 0.1, and the sequence ends at 2.5
        // s.
        ticketSequence.Insert(2f, ticketObj.transform.DOMove(GetGameInner().GameInnerCollectView.GetTicketPos(), 0.5f));
        ticketSequence.Insert(2f, ticketObj.transform.DOScale(0.1f, 0.5f));
        ticketSequence.OnComplete(() => {
            if (ticketObj != null) {
                ticketObj.SetActive(false);
            }

            GetGameInner().GameInnerCollectView.showTicket();
            callback?.Invoke();
        });
    }

    /// <summary>
    /// 门票动画到关卡结束时候的处理
    /// </summary>
    public void doGameOverTicket() {
        // ticketTick is set before showTicketReward because the reward label reads it; it starts
        // as "(5s)".
        GUIControl.setTouchEnabled(true);
        GetGameInner().SetTicketMaskActive(true);
        ticketTick = 5;
        showTicketReward();
        // Each 1000 ms tick lowers the count and refreshes the label. After five ticks it reaches
        // 0 and the mask is clicked automatically.
        ticketWaitTag = TimeDriver.instance.setInterval((time) => {
            ticketTick--;
            refreshTicketTime();
            if (ticketTick <= 0) {
                ticketMaskClick();
            }
        }, 1000);
    }

    /// <summary>
    /// 展示门票奖励（关卡胜利后调用）
    /// </summary>
    private void showTicketReward() {
        // Kills any running flip sequence first, so its completion handler does not hide the
        // ticket or show it in the collect view.
        if (ticketObj == null) {
            return;
        }

        clearTicketSequence();
        ticketObj.SetActive(true);
        GetGameInner().GameInnerCollectView.hideTicket();
        ticketObj.transform.Find("Text_word").gameObject.SetActive(true);
        ticketObj.transform.Find("Text_click").gameObject.SetActive(true);
        ticketObj.transform.Find("Text_word").GetComponent<Text>().text = Singleton<GameBigTicketControl>.Instance.getRewardTip();
        ticketObj.transform.Find("Text_click").GetComponent<Text>().text = GTextEnum.Click_to_continue + string.Format("({0}s)", ticketTick);
        ticketObj.transform.DOLocalMove(new Vector3(0, 0, 0), 0.5f);
        ticketObj.transform.DOScale(1, 0.5f);
    }

    /// <summary>
    /// 刷新大票倒计时显示
    /// </summary>
    private void refreshTicketTime() {
        if (ticketObj == null) {
            return;
        }

        ticketObj.transform.Find("Text_click").GetComponent<Text>().text = GTextEnum.Click_to_continue + string.Format("({0}s)", ticketTick);
    }

    /// <summary>
    /// 大票点击处理（过5秒后，自动点击）
    /// </summary>
    public void ticketMaskClick() {
        // Shared by the player's click and the countdown. It hides the ticket, removes the mask,
        // stops the interval and completes game step 4.
        if (ticketObj != null) {
            ticketObj.SetActive(false);
        }

        GUIControl.setTouchEnabled(false);
        GetGameInner().SetTicketMaskActive(false);
        clearTicketTag();
        _gameTargetPart.completeStep(4);
    }

    /// <summary>
    /// 清理sequence
    /// </summary>
    private void clearTicketSequence() {
        if (ticketSequence != null) {
            ticketSequence.Kill();
            ticketSequence = null;
        }
    }

    /// <summary>
    /// 清理等待数据
    /// </summary>
    private void clearTicketTag() {
        // A tag of 0 or below means no interval is running.
        if (ticketWaitTag > 0) {
            TimeDriver.instance.clearInterval(ticketWaitTag);
        }
    }

    /// <summary>
    /// 清理大票动画
    /// </summary>
    private void clearTicket() {
        // Stops the timer and the sequence before destroying the object, so neither touches it
        // afterwards.
        clearTicketTag();
        clearTicketSequence();
        if (ticketObj != null) {
            GameObject.Destroy(ticketObj);
        }
    }

    protected void moveTicket(float delta) {
        // Shifts the ticket by the same delta as the desk, with the same duration as the desktop's
        // horizontal move. It stops once the flip has started.
        if (ticketObj == null || isTicketFlip) {
            return;
        }

        float x = ticketObj.transform.localPosition.x + delta;
        ticketObj.transform.DOLocalMoveX(x, CardResource.MOVE_HORIZONTAL_DESKTOP_MOVE);
    }
    #endregion

    #region 星星保底UI显示

    /// <summary>
    /// 显示星星保底界面
    /// </summary>
    public void EnterStarGuarantee() {
        // Touch is enabled for the panel. The panel's close callback disables touch again and
        // completes game step 6.
        GUIControl.setTouchEnabled(true);
        //展示界面
        ShowStarGuaranteeUI();
    }

    private void ShowStarGuaranteeUI() {
        GetGameInner().OpenStarGuaranteeUI(() => {
            GUIControl.setTouchEnabled(false);
            _gameTargetPart.completeStep(6);
        });
    }
    #endregion

    #region 蜡烛卡片处理

    /// <summary>
    /// 使用完蜡烛锁定全部手牌
    /// </summary>
    public void eliminateCandleOne(int candleInstanceID) {
        // Disables card clicks and snapshots every hand card except the candle itself. The later
        // stages then work on this fixed list.
        _enableCardClick = false;
        _candleHandList.clear();
        for (int i = 0; i < _handList.length(); i++) {
            if (_handList.get(i) != candleInstanceID) {
                _candleHandList.add(_handList.get(i));
            }
        }

        clearOperate();
    }

    /// <summary>
    /// 读条结束把手牌消除
    /// </summary>
    public void eliminateCandleTwo() {
        // Removes only the snapshotted cards, so the candle stays in the hand.
        for (int i = 0; i < _candleHandList.length(); i++) {
            removeOneHandCard(_candleHandList.get(i));
        }

        clearOperate();
    }

    /// <summary>
    /// 读条动画结束把备用牌牌中的宽总后活动或者足迹牌或者return牌摆到桌上
    /// </summary>
    public void eliminateCandleThree(int candleInstanceID) {
        // If only one hand card remains and there are spare cards, the first spare card is
        // eliminated at once, but only when the desktop is not empty. Otherwise a flag defers that
        // to the next desk move. With one hand card and an empty desktop, neither happens.
        _enableCardClick = true;
        if (_handList.length() == 1 && _spareList.length() > 0) {
            if (!isDeskTopEmpty()) {
                eliminateSpareCard(_spareList.get(0));
            }
        }
        else {
            moveDeskTableEliminateSpareCard = true;
        }

        _candleHandList.clear();
        clearOperate();
        checkEndBtnState(true);
    }

    #endregion

    #region 氢气球处理

    /// <summary>
    /// 清除所有的气球数据
    /// </summary>
    public void clearAllBalloon() {
        // Non-balloon nodes fail the cast and are skipped. After 500 ms a shared balloon Spine
        // asset is loaded at scale 0.01 and plays clip 6 once, then is destroyed and unloaded when
        // that clip completes.
        clearOperate();
        _desktopSets.forEach((instanceID) => {
            CardBaseNode node = _nodeMap.get(instanceID);
            if (node != null) {
                //气球节点
                CardNumBalloonNode baNode = node as CardNumBalloonNode;
                //去除运行气球
                baNode?.clearBalloon();
            }
        });

        //播放气球消除动画
        TimeDriver.instance.setTimeOut(() => {
            LoadControl.loadOne(CardResource.PATH_BALLOONAll, () => {
                GameObject balloonAll = LoadControl.getAsset(CardResource.PATH_BALLOONAll);
                balloonAll.transform.SetParent(desktopTrans);
                balloonAll.transform.localPosition = Vector3.zero;
                balloonAll.transform.localScale = Vector3.one * 0.01f;
                balloonAll.GetComponent<SkeletonGraphic>().AnimationState
                        .SetAnimation(0, CardResource.BALLOON_SPINE_ANIM_CLIP_NAME_STRINGS[6], false)
                        .Complete += (TrackEntry entry) => {
                    GameObject.Destroy(balloonAll);
                    LoadControl.unloadOne(CardResource.PATH_BALLOONAll);
                };
            });
        }, 500);
    }

    #endregion
    
    /// <summary>
    /// 是否有减气球的数据
    /// </summary>
    public bool checnkIsHasScissors() {
        // Returns true if any desktop node is a CardNumScissorsNode, and false on an empty
        // desktop.
        bool isHasScissors = false;
        _desktopSets.forEach((instanceID) => {
            CardBaseNode node = _nodeMap.get(instanceID);
            if (node != null) {
                //是否有减气球
                if (node is CardNumScissorsNode) {
                    isHasScissors = true;
                }
            }
        });
        return isHasScissors;
    }

    #region 活动球的活动处理
        
    /// <summary>
    /// 显示活动任务完成后的奖励
    /// </summary>
    public void EnterActivityBoxWinst() {
        // Touch is enabled while the reward panel shows. Its close callback disables touch and
        // completes game step 5.
        GUIControl.setTouchEnabled(true);
        //展示界面
        ShowActivityBoxWinst();
    }

    /// <summary>
    /// 展示活动任务完成后的奖励界面
    /// </summary>
    private void ShowActivityBoxWinst() {
        GetGameInner().OpenActivityBoxWinst(() => {
            GUIControl.setTouchEnabled(false);
            _gameTargetPart.completeStep(5);
        });
    }
    #endregion
        
    #region 皮肤&集卡部分
        
    /// <summary>
    /// 噩梦绵羊 生成草皮个数
    /// </summary>
    public int NightmareSheepGrassNum => _nightmareSheepGrassNum;

    /// <summary>
    /// 初始化集卡数据
    /// </summary>
    private void initActivity() {
        // useType 1 sets up drop-item collection on the desktop's normal number cards. useType 15,
        // 18 and 20 set up sheep collection. Any other useType does nothing.
        var he = HGameC.player;
        if (_config.useType == 1) {
            var cls = new DropItemCollectClosure();
            var set = new SSet<NodeType>();
            set.add(NodeType.Normal);
            set.add(NodeType.TicketCard);
            set.add(NodeType.TennisBallCard);
            set.add(NodeType.DoubleCard);
            var sList = getAllDesktopNormalNumNodes(set);
            he.collectExchange.clearCurCollectData();
            var tables = GLevelDropItemConfig.getGDic();
            cls.configs = new List<GLevelDropItemConfig>();
            tables.forEachValue(cls.onDropItemConfig);
            //排序
            cls.configs.Sort((a, b) => a.id.CompareTo(b.id));

            for (var i = 0; i < cls.configs.Count; i++) {
                var temp = cls.configs[i];
                if (HGameC.player.collectExchange.CheckDropItemFunctionIsOpen(temp.id)) {
                    makeCollect(temp.id, sList);
                }
            }

            _hme.collectExchange.InitCollect2Data();
            /*集卡2的处理*/
        }
        else if (_config.useType == 15 ||
                 _config.useType == 18 ||
                 _config.useType == 20) {
            var cls = new SheepCollectClosure();
            var set = new SSet<NodeType>();
            set.add(NodeType.Normal);
            set.add(NodeType.TicketCard);
            set.add(NodeType.TennisBallCard);
            set.add(NodeType.DoubleCard);
            cls.sList = getAllDesktopNormalNumNodes(set);
            he.collectExchange.clearCurCollectData();
            // The desktop node count sets the collect total and how many cards are drawn at
            // random. The grass count stored afterwards is the size of the list actually returned.
            var delCards = GetCardSceneData().getAllDesktopNodeCount(true);
            cls.functionId = GetFunctionIdByLevelUseType(_config.useType);
            _hme.collectExchange.initCollectData(cls.functionId, delCards);
            // 随机草皮草地从绵羊走过
            var randomList = BaseGameUtils.randomDataList(cls.sList, delCards);
            _nightmareSheepGrassNum = randomList.Count; //噩梦绵羊特殊处理
            randomList.forEach(cls.onSheepNode);
        }
    }

    /// <summary>
    /// 获取集卡功能id
    /// </summary>
    /// <param name="levelUseType"></param>
    /// <returns></returns>
    private int GetFunctionIdByLevelUseType(int levelUseType) {
        // All three sheep use types map to function 663. Any other value returns 0.
        if (levelUseType == 15) {
            return 663;
        }
        else if (levelUseType == 18) {
            return 663;
        }
        else if (levelUseType == 20) {
            return 663;  
        }

        return 0;
    }

    #endregion
}
