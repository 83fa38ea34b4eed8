/*
 * Undoes the player's most recent move and inserts reward cards into the spare pile, keeping the
 * pile's layout, draw order and replay record consistent. Undo works in two steps: onClickBackBtn
 * reverts the random and target data, then the backOperate coroutine pops one entry of
 * _operateList and rebuilds each card in that entry according to the position it last held. Reward
 * insertion follows a common sequence: genNewSpareNode creates the card at a pile index,
 * InsertRandomSpare1 lays out the pile again, and a DOTween scale-then-move puts the card in place
 * before resetSpareSiblingIndex restores draw order. During playback, insert indices and colours
 * are taken from HGameC.cardRecord queues instead of random values, and live runs record them
 * through RecordCommand. operateStreakReward fills rewardSpareCards, and the AddRewardCard
 * coroutine later reads that array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using hotfix;
using ShineEngine;
using GamePlus.Analysis;
using TriPeaks;
using TriPeaks.EnumDeclare;
using TriPeaks.Global;

public partial class CardSceneBase
{
    /// <summary>
    /// Groups the open Linkage and HandleCross desktop cards by nodeParams[1] and eliminates the
    /// first two cards of every group that has more than one member. For example, three cards
    /// sharing key 4 lose list[0] and list[1], and the third stays on the desk; a key held by one
    /// card is left alone.
    /// </summary>
    private void clearAllMatchedCards()
    {
        SList<CardBaseNode> nodes = getAllOpenDesktopCardBaseNode();
        Dictionary<int, SList<CardBaseNode>> indexToNodes = new Dictionary<int, SList<CardBaseNode>>(2);
        for (int i = 0; i < nodes.Count; i++)
        {
            if (nodes[i].nodeType == NodeType.Linkage || nodes[i].nodeType == NodeType.HandleCross)
            {
                // nodeParams[1] is the pairing key, so these node types must carry at least two
                // params.
                int index = nodes[i].nodeData.nodeParams[1];
                if (indexToNodes.ContainsKey(index))
                {
                    var value = indexToNodes[index];
                    value.add(nodes[i]);
                    indexToNodes[index] = value;
                }
                else
                {
                    var list = new SList<CardBaseNode>(1);
                    list.add(nodes[i]);
                    indexToNodes.Add(index, list);
                }
            }
        }

        foreach (var kv in indexToNodes)
        {
            var list = kv.Value;
            // Only two cards per group are removed, so any extra members remain on the desk.
            if (list.Count > 1)
            {
                list[0].eliminateOnce();
                // Each card is counted with eliminateOnce before the black-hole style elimination,
                // which does not count as a player step.
                eliminateDesktopSuccess(NodeType.CardBlackHole, list[0], false, true, true);
                list[1].eliminateOnce();
                eliminateDesktopSuccess(NodeType.CardBlackHole, list[1], false, true, true);
            }
        }
    }

    // 左侧返回按钮的操作
    public void onClickBackBtn()
    {
        // Undo does nothing when no operation is recorded or while _candleHandList still holds
        // cards.
        if (_operateList.Count == 0 || _candleHandList.length() > 0)
        {
            return;
        }
        // The revert is logged only in a live game, never while a recording is replayed.
        if (!HGameC.cardRecord.IsPlayBack)
        {
            GetGameInnerBase().GetMoreCardTool().addFiveActionLog(HGameInnerBottomUILogic.AddFiveActionType.UseRevert);
            GetGameInnerBase().GetMoreCardTool().addFiveShowLog();
        }
        // The random data and targets are reverted synchronously, before the coroutine starts its
        // animated undo, which spans several frames.
        _cardRandom.revertOperateDatas();
        _gameTargetPart.updateAndCheckTarget(true);
        StartCoroutine(backOperate());
    }

    /// <summary>
    /// Pops the latest operation, a list of instance IDs, and restores each card according to its
    /// lastCardPosition, waiting wait03 between cards. A single-card operation that came from Hand
    /// or Tool does not count as a step, so stepBack is skipped for it.
    /// </summary>
    private IEnumerator backOperate()
    {
        IntList opList = _operateList.pop();
        bool normalOp = true;
        bool isFromSpare = false;
        if (opList.Count == 1)
        {
            CardBaseNode opNode = _nodeMap.get(opList.get(0));
            if (opNode.getLastCardPosition() == CardNodePosition.Hand || opNode.getLastCardPosition() == CardNodePosition.Tool)
            {
                normalOp = false;
            }
            else
            {
                // Marks whether the undone move was a draw from the spare pile; stepBack and the
                // tip counter below both use this flag.
                isFromSpare = opNode.getLastCardPosition() == CardNodePosition.Spare;
            }
        }

        // Undoing a spare draw that was made while cards were still missed adds one to
        // _backStepsTippedNum; the miss count is then cleared for every undo.
        if (isFromSpare && _lastMissCardCount > 0)
        {
            _backStepsTippedNum += 1;
        }

        _lastMissCardCount = 0;
        if (normalOp)
        {
            stepBack(isFromSpare);
        }
        refreshOperate();
        _gameTargetPart.HasTaskFinish();
        // Cards are restored in reverse order, so the card moved last in the operation comes back
        // first.
        for (int i = opList.Count - 1; i >= 0; i--)
        {
            CardBaseNode node = _nodeMap.get(opList.get(i));
            _levelChestTvPart.undo(node);

            CardNodePosition lastPosi = node.lastCardPosition;
            if (lastPosi == CardNodePosition.Destop)    // 上次位置桌面
            {
                // A mirror card that is still in _desktopSets is reverted through the mirror path,
                // not moved from the hand.
                if (node.IsMirror && _desktopSets.contains(node.instanceID))
                {
                    MirrorCardToBack(node.instanceID);
                }
                else
                {
                    var numNode = node as CardArrowPlusMinusNode;
                    // An arrow plus/minus card that is no longer in _handList has its own revert
                    // path.
                    if (null != numNode && !_handList.contains(node.instanceID))
                    {
                        ArrowPlusMinusToBack(numNode);
                    }
                    else
                    {
                        // Coverage is registered again on the cards below before the card moves
                        // back from the hand, so those cards are covered again.
                        backDesktopSuccess(node);
                        if (node is CardNumConnectNode)
                        {
                            (node as CardNumConnectNode).resumeHandles();
                        }
                        node.moveHandToDesktopCard();
                        removeOneHandCard();
                        checkUseToolTips();
                        // 最近使用通知
                        if (node.nodeType != NodeType.Wild)
                        {
                            // Wild cards do not restore the streak here; every other type does.
                            reContinueClick(node);
                        }
                        backOperateSpider(node);
                        backOperateMagic(node);
                        _cardLockerPart.backOperateLocker(node);
                        checkSpareMoreCard(true);
                    }
                }
            }
            else if (lastPosi == CardNodePosition.Spare)
            {
                backOperateSpare(node);
            }
            else if(lastPosi == CardNodePosition.Reward)
            {
                // A card returning to the Reward position is handled by type: a streak rect-kill
                // card needs no work, and number or wild cards fly from the spare pile toward the
                // collect bottle. Any other type gets no action.
                switch(node.nodeType)
                {
                    case NodeType.CardStreakRectKill:
                        break;
                    case NodeType.Number:
                    case NodeType.Wild:
                        removeCardFromSpare(node, GetGameInner().GameInnerCollectView.GetBottlePos());
                        break;
                }
            }
            else if (lastPosi == CardNodePosition.Tool)
            {
                // Clicks stay disabled until HandToWildAnim finishes; its completion callback
                // turns them back on.
                allclickEnable(false, false);
                HGameC.card.operateBackWild();
                if (UseWildAddDropItemId != 0)
                {
                    // Each activity item collected through the wild prop is removed again, and the
                    // collect text is refreshed once per item.
                    _useWildAddDropItemNums.forEach((int k, int v) => {
                        HGameC.player.collectExchange.RemoveFunctionCollectData(k);
                        GetGameInner().GameInnerCollectView.setCollectText2();
                    }
                    );
                    EventTracker.Instance().Add("reward_activity_item_reward", _useWildAddDropItemLogEvent).LogEvent("wild_activity_back");
                }
                HandToWildAnim anim = new HandToWildAnim();
                anim.init(node.transform.position, () => {
                    allclickEnable(true, true);
                });
                anim.Play();
                removeOneHandCard(node.instanceID);
                _gamePropPart.endUseProp(100);
                _hme.dispatch(667, null);
            }
            else if (lastPosi == CardNodePosition.Hand)
            {
                var numNode = node as CardArrowPlusMinusNode;
                if (null != numNode && !_handList.contains(node.instanceID))
                {
                    ArrowPlusMinusToBack(numNode);
                }
                else
                {
                    // The slot card goes back onto the hand stack, and then the slot is emptied.
                    pushSlotToHandStack(node);
                    clearSlot();
                }
            }
            // Restore info is recorded after every card, so a restore can pick up the state
            // partway through the operation.
            RecordRestoreInfo(true);
            yield return wait03;
        }
        // Runs once, after all cards in the operation are restored.
        checkEndBtnState(true);
    }

    //spare区域的回退操作
    protected virtual void backOperateSpare(CardBaseNode cardBaseNode)
    {
        OnUndoSpareClearStreakLog();
        removeOneHandCard();
        if (_spareList.Count > 0)
        {
            var top = _nodeMap.get(_spareList.get(0));
            top.hideTooltip();
            if (_gamePropPart.getItemToolStatus(109))
            {
                top.closeSeeUnder();
            }
        }
        cardBaseNode.hideTooltip();
        cardBaseNode.turnHandToSpare(() =>
        {
            cardBaseNode.initPosition(CardNodePosition.Spare);
            cardBaseNode.setParent(_spareTrans, false);
            checkUseToolTips();
            _gamePropPart.checkSeeUnder();
            var topCard = getTopHandNode();
            if (null != topCard)
            {
                reContinueClick(cardBaseNode);
            }
        });
        // Every existing spare card moves one slot outward (i + 1) before the card is inserted at
        // index 0, so those slots match their indexes after the insert.
        for (int i = 0; i < _spareList.length(); i++)
        {
            _nodeMap.get(_spareList.get(i)).moveFarAwayFromMain(i + 1);
        }
        _spareList.insert(0, cardBaseNode.instanceID);
        SpareListCountChange();
        cardBaseNode.transform.gameObject.SetActive(true);
        HGameC.card.GetGameInnerUI().bottomLogic.SetEndGameAndMoreCardActive(false);
        // One fewer spare card counts as used, which undoes the count added by the draw.
        _useSpareCardCount--;
    }

    /// <summary>
    /// Adds this card back as a cover on each card in its bottomNodes and registers it again as a
    /// desktop card.
    /// </summary>
    private void backDesktopSuccess(CardBaseNode node)
    {
        node.nodeData.bottomNodes.forEach((int insID) =>
            {
                _nodeMap.get(insID).backCoveredCard(node.instanceID);
            }
        );
        _desktopSets.add(node.instanceID);
    }

    public void clearOperate()
    {
        // Empties the undo history and hides the undo button through refreshOperate.
        _operateList.clear();
        refreshOperate();
    }
    
    public void refreshOperate()
    {
        // The undo button is shown only while at least one operation remains.
        HGameC.card.GetGameInnerBase().SetUndoActive(_operateList.length() > 0);
        
    }

    #region STREAK REWARD操作

    /// <summary>
    /// Creates InCount reward cards in the spare pile and stores their IDs in rewardSpareCards,
    /// replacing any earlier array; AddRewardCard animates them later. Placement: config useType 15
    /// puts each card at the top (index 0); a pile holding no more than three cards beyond InCount
    /// gets index -1 at the last card's position; otherwise a random index starting at 2 is used.
    /// With 10 spare cards and InCount 2, 8 &gt; 3, so the index comes from randomRange(2, 10).
    /// </summary>
    public void operateStreakReward(int InRewardType, int InCount)
    {
        rewardSpareCards = new int[InCount];
        for (int i = 0; i < InCount; i++)
        {
            int tmpIndex = -1;
            Vector3 endPos;
            if (_config.useType == 15)
            {
                if (_spareList.Count > 0)
                {
                    tmpIndex = 0;
                    endPos = _nodeMap.get(_spareList.get(tmpIndex)).spareEndPos;
                }
                else
                {
                    // An empty pile falls back to the pile centre.
                    endPos = CardResource.SPARE_NODE_CENTER_VECTOR3;
                }
            }
            else if (_spareList.Count - InCount <= 3)
            {
                if (_spareList.Count > 0)
                {
                    endPos = _nodeMap.get(_spareList.get(_spareList.Count - 1)).spareEndPos;
                }
                else
                {
                    endPos = CardResource.SPARE_NODE_CENTER_VECTOR3;
                }
            }
            else
            {
                tmpIndex = MathUtils.randomRange(2, _spareList.Count);
                endPos = _nodeMap.get(_spareList.get(tmpIndex)).spareEndPos;
            }

            CardBaseNode node = genNewSpareNode(InRewardType, tmpIndex);
            node.setShadowEnable(false);
            node.setBackActive(false);
            node.CanClick = false;
            node.spareEndPos = endPos;
            rewardSpareCards[i] = node.instanceID;

            // A card is registered as an operation only while _operateAble is set.
            if (_operateAble)
            {
                operateOnce(true, node);
            }
            // Reward cards are excluded from hints.
            node.canShowHint = false;
        }
    }
    #endregion

    #region 蒙版奖励牌操作

    /// <summary>
    /// For number cards, passes a continued click to the footprint, cat-footprint, inner UI
    /// (skipped when HideAllInner is non-zero) and treasure parts, in that order; any other card
    /// type only marks the footprint as invalid.
    /// </summary>
    private void continueClick(CardBaseNode InNode, bool isSecNum = false, bool initiative = true)
    {
        CardNumNode numNode = InNode as CardNumNode;
        if (numNode != null)
        {
            footContinueClick(InNode);
            clearCatFootPrints(InNode);
            if (BaseSetting.HideAllInner == 0)
            {
                GetGameInner().ContinueClick(numNode, isSecNum, initiative);
            }
            treasureContinueClick(InNode, initiative);
        }
        else
        {
            footInvalid(InNode);
        }
    }

    /// <summary>
    /// The streak count is logged only when reward logic exists; the footprint and inner-base
    /// breaks always run.
    /// </summary>
    private void breakReward()
    {
        if (GetGameInner().rewardLogic != null)
        {
            SetLogStreakCount(GetGameInner().rewardLogic.getContinueStreakTimes());
        }
        footBreakReward();
        HGameC.card.GetGameInnerBase().BreakReward();
    }

    /// <summary>
    /// Notifies the footprint, reward logic and treasure parts, in that order; undo calls this
    /// after a card returns to the desk or the spare pile.
    /// </summary>
    private void reContinueClick(CardBaseNode cardBaseNode)
    {
        footReContinueClick(cardBaseNode);
        HGameC.card.GetGameInnerUI().rewardLogic.reContinueClick();
        treasureReContinueClick();
    }

    /// <summary>
    /// Adds cardCount number cards behind the current last spare card. Type 1 goes through the int
    /// overload, which maps any value other than 3 to Number. Each card starts at scale zero,
    /// offset left by i spacings, then scales to 1 in 0.5 s and moves to spareEndPos.
    /// </summary>
    public void rewardNormalCards(int cardCount)
    {
        var nodes = new CardBaseNode[cardCount];
        for (int i = 0; i < cardCount; i++)
        {
            Vector3 endPos = CardResource.SPARE_NODE_CENTER_VECTOR3;
            int spareIndex = -1;

            if (_spareList.Count > 0)
            {
                // The target is one card spacing to the left of the current last spare card; with
                // an empty pile the card goes to the centre.
                endPos = _nodeMap.get(_spareList.get(_spareList.Count - 1)).spareEndPos - new Vector3(CardResource.SUB_CARD_SPACE_F, 0);
            }

            var node = genNewSpareNode(1, spareIndex);
            // The card is drawn above the others during its animation, and the tween callback
            // restores its stored sibling index.
            node.nodeData.siblingIndex = _spareList.length();
            node.transform.SetAsLastSibling();
            node.CanClick = true;
            node.spareEndPos = endPos;
            node.transform.localPosition = new Vector3(-i * CardResource.SUB_CARD_SPACE_F, 0);
            node.transform.localScale = Vector3.zero;
            nodes[i] = node;
            node.setBackActive(true);
            InsertRandomSpare1(node);
        }

        for (int i = 0; i < nodes.Length; i++)
        {
            // This cast relies on the Number type producing a CardNumNode.
            var numNode = (CardNumNode)nodes[i];
            numNode.switchShow();
            numNode.transform.DOScale(1, 0.5f).OnComplete(() =>
            {
                numNode.refreshSiblingIndex(numNode.nodeData.siblingIndex);
                numNode.transform.DOLocalMove(numNode.spareEndPos, 0.5f);
            });
        }
        // Runs right away, before the tweens finish, so each tween's callback sets its own card's
        // sibling index again later.
        resetSpareSiblingIndex();
    }

    /// <summary>
    /// Inserts one black hole card at a random depth in the pile. The range runs from 1 to
    /// floor(handInsertBlackHole percent of the pile size), and an upper bound of 1 or less is
    /// raised to 2. With handInsertBlackHole 50 and 7 cards, 3.5 truncates to 3 and the call is
    /// randomRange(1, 3).
    /// </summary>
    public void rewardBlackHoleCards()
    {
        int[] spareLimitIndexs = new int[0];
        if (HGameC.tutorial.IsNowTutorLevel(GItemConfig.getG(ConstData.item_hole).limitGameLevel))
        {
            // The tutorial level for the black hole item always uses index 1.
            spareLimitIndexs = new int[1] { 1 };
        }

        int spareIndex1 = 1;
        //向下取整
        int spareIndex2 = (int)(
            GGlobal.handInsertBlackHole * _spareList.Count * 1.0f / 100);
        if (spareIndex2 <= spareIndex1)
        {
            spareIndex2 = 2;
        }

        Vector3 endPos = CardResource.SPARE_NODE_CENTER_VECTOR3;
        int spareIndex = -1;

        if (spareIndex2 > spareIndex1)
        {
            spareIndex = MathUtils.randomRange(spareIndex1, spareIndex2);
            if (spareLimitIndexs.Length != 0)
            {
                spareIndex = spareLimitIndexs[0];
            }

            // Playback overrides both the random index and the tutorial index with the recorded
            // one, which keeps replays identical.
            if (HGameC.cardRecord.IsPlayBack)
            {
                spareIndex = HGameC.cardRecord.BlackHolePropInsertList.Dequeue();
            }
            // The end position is taken from the card currently at that index only if the pile is
            // long enough; otherwise the pile centre is kept.
            if (_spareList.Count > spareIndex)
            {
                endPos = _nodeMap.get(_spareList.get(spareIndex)).spareEndPos;
            }
        }
        else
        {
            if (_spareList.Count > 0)
            {
                endPos = _nodeMap.get(_spareList.get(_spareList.Count - 1)).spareEndPos - new Vector3(CardResource.SUB_CARD_SPACE_F, 0);
            }
        }
        // The chosen index is recorded so that playback can dequeue it again.
        HGameC.cardRecord.RecordCommand(CardRecordCommandType.Record, 5, spareIndex);
        CardBaseNode rewardNode = genNewSpareNode(NodeType.CardBlackHole, spareIndex);
        rewardNode.nodeData.siblingIndex = _spareList.length();
        rewardNode.transform.SetAsLastSibling();
        rewardNode.CanClick = true;
        rewardNode.spareEndPos = endPos;
        rewardNode.transform.localPosition = Vector3.zero;
        rewardNode.transform.localScale = Vector3.zero;
        rewardNode.setBackActive(true);
        InsertRandomSpare1(rewardNode);

        rewardNode.transform.DOScale(1, 0.5f).OnComplete(() =>
        {
            // The card face is hidden once the scale-in ends, before the card moves into the pile.
            rewardNode.switchHide();
            rewardNode.refreshSiblingIndex(rewardNode.nodeData.siblingIndex);
            rewardNode.transform.DOLocalMove(rewardNode.spareEndPos, 0.5f);
        });
        HGameC.cardRestore.UpdateCardNode(rewardNode, false);
        resetSpareSiblingIndex();
    }


    /// <summary>
    /// 随机插入两张换色牌
    /// </summary>
    public void rewardColorWildCards(bool isPreReward = true)
    {
        int[] spareLimitIndexs = new int[0];
        if (HGameC.tutorial.IsNowTutorLevel(GItemConfig.getG(ConstData.item_wildColor).limitGameLevel))
        {
            // The tutorial level for the colour wild item places the cards at indexes 0 and 1, one
            // index per card.
            spareLimitIndexs = new int[2] { 0, 1 };
        }

        int spareIndex1 = 2;
        // Both bounds are computed once, before the loop, from the pile size at that moment.
        int spareIndex2 = _spareList.Count;
        if (isPreReward)
        {
            spareIndex1 = 1;
            //向下取整
            spareIndex2 = (int)(
                GGlobal.handInsertColorWild * _spareList.Count * 1.0f / 100);
            if (spareIndex2 <= spareIndex1)
            {
                spareIndex2 = 2;
            }
        }

        var nodes = new CardBaseNode[2];
        int[] tmpSpareIndexs = new int[2];
        for (int i = 0; i < 2; i++)
        {
            Vector3 endPos = CardResource.SPARE_NODE_CENTER_VECTOR3;

            int spareIndex = -1;
            if (spareIndex2 > spareIndex1)
            {
                spareIndex = MathUtils.randomRange(spareIndex1, spareIndex2);
                if (spareLimitIndexs.Length > i)
                {
                    spareIndex = spareLimitIndexs[i];
                }

                if (HGameC.cardRecord.IsPlayBack)
                {
                    // Playback takes one recorded index for each card.
                    spareIndex = HGameC.cardRecord.colorWildPropInsertList.Dequeue();
                }
                if (_spareList.Count > spareIndex)
                {
                    endPos = _nodeMap.get(_spareList.get(spareIndex)).spareEndPos;
                }
            }
            else
            {
                if (_spareList.Count > 0)
                {
                    endPos = _nodeMap.get(_spareList.get(_spareList.Count - 1)).spareEndPos - new Vector3(CardResource.SUB_CARD_SPACE_F, 0);
                }
            }

            tmpSpareIndexs[i] = spareIndex;
            CardBaseNode node = genNewSpareNode(NodeType.Wild, spareIndex);
            node.nodeData.siblingIndex = _spareList.length();
            node.transform.SetAsLastSibling();
            node.CanClick = true;
            node.spareEndPos = endPos;
            node.transform.localPosition = new Vector3(i == 0 ? -200 : 200, 0);
            node.transform.localScale = Vector3.zero;
            nodes[i] = node;
            node.setBackActive(true);
            InsertRandomSpare1(node);
        }

        for (int i = 0; i < nodes.Length; i++)
        {
            // This cast relies on the Wild type producing a CardJokerNode.
            var jokerNode = (CardJokerNode)nodes[i];
            jokerNode.switchShow();
            jokerNode.nodeData.type = i == 0 ? NodeType.CardWheelJoker : NodeType.CardButterJoker;
            jokerNode.changeColor(i == 0 ? 1 : 2);
            jokerNode.transform.DOScale(1, 0.5f).OnComplete(() =>
            {
                jokerNode.switchHide();
                jokerNode.refreshSiblingIndex(jokerNode.nodeData.siblingIndex);
                jokerNode.transform.DOLocalMove(jokerNode.spareEndPos, 0.5f);
            });
            HGameC.cardRestore.UpdateCardNode(jokerNode, false);
        }
        // Both insert indexes are recorded in a single command after the two cards are created.
        HGameC.cardRecord.RecordCommand(CardRecordCommandType.Record, 4, tmpSpareIndexs[0], tmpSpareIndexs[1]);
        resetSpareSiblingIndex();
    }

    /// <summary>
    /// 插入奖励牌
    /// </summary>
    /// <param name="insertIndex">插入的位置，为-1代表随机范围是2,~spareCount</param>
    /// <param name="nodeType">插入的牌类型</param>
    public void rewardOneCard(int insertIndex, NodeType nodeType, int param)
    {
        Vector3 endPos = CardResource.SPARE_NODE_CENTER_VECTOR3;
        if (insertIndex == -1)
        {
            if (_spareList.Count > 2)
            {
                insertIndex = MathUtils.randomRange(2, _spareList.Count);
                if (HGameC.cardRecord.IsPlayBack && nodeType == NodeType.Wild)
                {
                    // For a wild card in playback, the index is only peeked here, and the wild
                    // branch below dequeues the entry. Together they consume one queue entry per
                    // wild card.
                    insertIndex = HGameC.cardRecord.ColorOrWildPropQueue.Peek().key;
                }
                if (_spareList.Count > insertIndex)
                {
                    endPos = _nodeMap.get(_spareList.get(insertIndex)).spareEndPos;
                }
            }
            else
            {
                if (_spareList.Count > 0)
                {
                    endPos = _nodeMap.get(_spareList.get(_spareList.Count - 1)).spareEndPos - new Vector3(CardResource.SUB_CARD_SPACE_F, 0);
                }
            }
        }
        else if (insertIndex == _spareList.Count)
        {
            endPos = _nodeMap.get(_spareList.get(_spareList.Count - 1)).spareEndPos - new Vector3(CardResource.SUB_CARD_SPACE_F, 0);
        }

        CardBaseNode rewardNode = genNewSpareNode(nodeType, insertIndex);
        rewardNode.nodeData.siblingIndex = _spareList.length();
        rewardNode.transform.SetAsLastSibling();
        rewardNode.CanClick = true;
        rewardNode.spareEndPos = endPos;
        rewardNode.transform.localPosition = new Vector3(0, 0);
        rewardNode.transform.localScale = Vector3.zero;
        rewardNode.setBackActive(true);
        InsertRandomSpare1(rewardNode);
        if (nodeType == NodeType.Wild)
        {
            var jokerNode = (CardJokerNode)rewardNode;
            jokerNode.switchShow();
            // A param of -1 picks colour 1 or 2 at random, or the recorded colour during playback;
            // any other param is used as the colour directly.
            if (param == -1)
            {
                if (HGameC.cardRecord.IsPlayBack)
                {
                    int colorWildKind = HGameC.cardRecord.ColorOrWildPropQueue.Dequeue().value;
                    jokerNode.changeColor(colorWildKind);
                }
                else
                {
                    jokerNode.changeColor(MathUtils.randomInt(2) == 0 ? 1 : 2);
                }
            }
            else
            {
                if (HGameC.cardRecord.IsPlayBack)
                {
                    // The recorded entry is still dequeued when the colour is given, which keeps
                    // the playback queue aligned with the recorded commands.
                    HGameC.cardRecord.ColorOrWildPropQueue.Dequeue();
                }
                jokerNode.changeColor(param);
            }

            jokerNode.transform.DOScale(1, 0.5f).OnComplete(() =>
            {
                jokerNode.refreshSiblingIndex(jokerNode.nodeData.siblingIndex);
                jokerNode.transform.DOLocalMove(jokerNode.spareEndPos, 0.5f);
                jokerNode.switchHide();
            });
            // Records the insert index and the final colour for replay.
            HGameC.cardRecord.RecordCommand(CardRecordCommandType.Record, 8, insertIndex, jokerNode.ColorType);
        }
        else
        {

            rewardNode.transform.DOScale(1, 0.5f).OnComplete(() =>
            {
                rewardNode.refreshSiblingIndex(rewardNode.nodeData.siblingIndex);
                rewardNode.transform.DOLocalMove(rewardNode.spareEndPos, 0.5f);
            });
        }
        // Spare and hand restore data are refreshed before this card's restore data is updated.
        HGameC.cardRestore.RefreshSpareAndHand();
        HGameC.cardRestore.UpdateCardNode(rewardNode, false);
        resetSpareSiblingIndex();
    }

    /// <summary>
    /// Spawns a chest reward on top of the spare pile (index 0) at chestPos, after every existing
    /// card has moved one slot outward. The card cannot be clicked while it scales in; a type 3
    /// joker shows its face only during that half second. The card then moves to the pile centre
    /// and becomes clickable.
    /// </summary>
    public IEnumerator onChestRewardCard(int streakRewardType, Vector3 chestPos)
    {
        for (int i = 0; i < _spareList.length(); i++)
        {
            _nodeMap.get(_spareList.get(i)).moveFarAwayFromMain(i + 1);
        }

        CardBaseNode rewardNode = genNewSpareNode(streakRewardType, 0);

        rewardNode.nodeData.siblingIndex = _spareList.length();
        rewardNode.transform.SetAsLastSibling();
        rewardNode.CanClick = false;
        rewardNode.spareEndPos = CardResource.SPARE_NODE_CENTER_VECTOR3;
        rewardNode.transform.localPosition = chestPos;
        rewardNode.transform.localScale = Vector3.zero;

        if (streakRewardType == 3)
        {
            var jokerNode = (CardJokerNode)rewardNode;
            jokerNode.switchShow();
            rewardNode.transform.DOScale(1, 0.5f);
            yield return wait05;
            jokerNode.switchHide();
        }
        else
        {
            rewardNode.transform.DOScale(1, 0.5f);
            yield return wait05;
        }

        rewardNode.refreshSiblingIndex(rewardNode.nodeData.siblingIndex);
        rewardNode.transform.DOLocalMove(rewardNode.spareEndPos, 0.5f);
        rewardNode.CanClick = true;
        _gamePropPart.checkSeeUnder();
        GetGameInner().bottomLogic.SetEndGameAndMoreCardActive(false);
        resetSpareSiblingIndex();
    }

    /// <summary>
    /// Puts a reward card on top of the pile through the inner UI's MoveRewardCard flight, waits
    /// wait1 for a joker (type 3) or streak2SpareTime1 for any other type, then moves the card from
    /// the streak area to the spare pile and dispatches 436 after wait08.
    /// </summary>
    public IEnumerator AddRewardCardFirst(int streakRewardType)
    {
        for (int i = 0; i < _spareList.length(); i++)
        {
            _nodeMap.get(_spareList.get(i)).moveFarAwayFromMain(i + 1);
        }

        CardBaseNode rewardNode = genNewSpareNode(streakRewardType, 0);

        rewardNode.nodeData.siblingIndex = _spareList.length();
        rewardNode.transform.SetAsLastSibling();
        rewardNode.CanClick = true;
        rewardNode.startSpareMoving();
        rewardNode.spareEndPos = CardResource.SPARE_NODE_CENTER_VECTOR3;

        GetGameInner().MoveRewardCard(new CardBaseNode[] { rewardNode }, ((ShineEngine.UIObject)GetGameInner().getSModel()).transform);
        if (streakRewardType == 3)
        {
            var jokerNode = (CardJokerNode)rewardNode;
            jokerNode.switchShow();
            yield return wait1;
            jokerNode.switchHide();
        }
        else
        {
            yield return new WaitForSeconds(MonoSingleton<CardParams>.Instance.streak2SpareTime1);
        }
        rewardNode.MoveFromStreakToSpare();
        yield return wait08;
        GGameC.player.dispatch(436, null);
        _gamePropPart.checkSeeUnder();
    }

    /// <summary>
    /// Stores the reward type for the coroutine, which reads it again if the coroutine is deferred
    /// and restarted.
    /// </summary>
    public void AddRewardCard1(int InRewardType)
    {
        _rewardCardType = InRewardType;
        AddRewardCard1();
    }

    private void AddRewardCard1()
    {
        StartCoroutine(AddRewardCard());
    }

    /// <summary>
    /// Animates the cards prepared by operateStreakReward into the spare pile. While a bomb is in
    /// progress, the whole coroutine is registered as the bomb-over callback and started again
    /// later with the stored _rewardCardType. An empty or missing rewardSpareCards array does
    /// nothing.
    /// </summary>
    private IEnumerator AddRewardCard()
    {
        if (_cardBombPart.isBombing)
        {
            _cardBombPart.setBombOver(AddRewardCard1);
            yield break;
        }

        if (rewardSpareCards == null || rewardSpareCards.Length == 0)
        {
            yield break;
        }

        int rewardCount = rewardSpareCards.Length;
        if (isDeskTopEmpty())
        {
            // Clicks are disabled only when the desk is empty; this coroutine does not turn them
            // back on.
            allclickEnable(false, false);
        }

        CardBaseNode[] tmpRewardCards = new CardBaseNode[rewardCount];
        for (int i = 0; i < rewardCount; i++)
        {
            var tmpReward = _nodeMap.get(rewardSpareCards[i]);
            tmpRewardCards[i] = tmpReward;
            tmpReward.setBackActive(true);
            tmpReward.startSpareMoving();
            tmpReward.CanClick = true;
            InsertRandomSpare1(tmpReward);
        }

        GetGameInner().MoveRewardCard(tmpRewardCards, ((ShineEngine.UIObject)GetGameInner().getSModel()).transform);
        // Joker faces are hidden for type 3 rewards right after the flight starts.
        if (_rewardCardType == 3)
        {
            for (int i = 0; i < rewardCount; i++)
            {
                ((CardJokerNode)tmpRewardCards[i]).switchHide();
            }
        }

        yield return new WaitForSeconds(MonoSingleton<CardParams>.Instance.streak2SpareTime1);

        for (int i = 0; i < rewardCount; i++)
        {
            tmpRewardCards[i].MoveFromStreakToSpare();
        }
        // Sibling indexes are reset after the cards start moving to the spare pile, so the new
        // cards get their pile order.
        resetSpareSiblingIndex();
        yield return wait08;

        for (int i = 0; i < rewardCount; i++)
        {
            tmpRewardCards[i].backTooltip();
        }
        // The desk shift, the target check and the bomb check run only after the reward cards have
        // landed.
        moveDeskTable(-1);
        _gameTargetPart.waitCheckFinishTarget();
        _cardBombPart.checkBomb();
    }

    /// <summary>
    /// Gives the top of the pile (index 0) the highest sibling index so it draws above the rest.
    /// With 3 cards, indexes 0, 1 and 2 receive 2, 1 and 0.
    /// </summary>
    private void resetSpareSiblingIndex()
    {
        for (int i = _spareList.Count - 1; i >= 0; i--)
        {
            _nodeMap.get(_spareList.get(i)).refreshSiblingIndex(_spareList.Count - i - 1);
        }
        _gamePropPart.checkSeeUnder();
    }

    /// <summary>
    /// Restores the stored sibling index of every desktop card whose instance ID is greater than
    /// cmpInstanceID, in increasing ID order; IDs with no node are skipped.
    /// </summary>
    public void resetDeskLargeSiblingIndex(int cmpInstanceID)
    {
        List<int> resetKeys = _desktopSets.ToList();
        resetKeys.Sort((instanceA, instanceB) =>
        {
            return instanceA - instanceB;
        });
        for (int i = 0; i < resetKeys.Count; i++)
        {
            CardBaseNode node = _nodeMap.get(resetKeys[i]);
            if (node != null && resetKeys[i] > cmpInstanceID)
            {
                node.refreshSiblingIndex(node.nodeData.siblingIndex);
            }
        }
    }

    /// <summary>
    /// Lays the pile out again around a card. A card that is not in _spareList causes every pile
    /// card to snap to centre.x minus i spacings. Otherwise only cards from its index onward
    /// change: past HandCardMaxFoldNum in a folded hand they snap to the last folded slot, and any
    /// other card whose target x is more than 1 unit off its slot moves with
    /// moveFarAwayFromMain(i). With centre x 0 and spacing 30, slot 4 sits at x = -120.
    /// </summary>
    private void InsertRandomSpare1(CardBaseNode insertNode)
    {
        int spareInsertIndex = _spareList.indexOf(insertNode.instanceID);
        if (spareInsertIndex == -1)
        {
            for (int i = 0; i < _spareList.Count; i++)
            {
                CardBaseNode node = _nodeMap.get(_spareList.get(i));
                float x = CardResource.SPARE_NODE_CENTER_VECTOR3.x - CardResource.SUB_CARD_SPACE_F * i;
                node.spareEndPos = new Vector3(x, CardResource.SPARE_NODE_CENTER_VECTOR3.y);
                node.transform.localPosition = node.spareEndPos;
            }
        }
        else
        {
            for (int i = spareInsertIndex; i < _spareList.Count; i++)
            {
                CardBaseNode node = _nodeMap.get(_spareList.get(i));
                if (IsHandCardFold && i >= HandCardMaxFoldNum)
                {
                    float x = CardResource.SPARE_NODE_CENTER_VECTOR3.x - CardResource.SUB_CARD_SPACE_F * (HandCardMaxFoldNum - 1);
                    node.spareEndPos = new Vector3(x, CardResource.SPARE_NODE_CENTER_VECTOR3.y);
                    node.transform.localPosition = node.spareEndPos;
                }
                else if (Math.Abs(CardResource.SPARE_NODE_CENTER_VECTOR3.x - CardResource.SUB_CARD_SPACE_F * i - node.spareEndPos.x) > 1)
                {
                    node.moveFarAwayFromMain(i);
                }
            }
        }
    }

    /// <summary>
    /// Replaces the desk card killPosIndex with a streak rect-kill card, sizes it by reward type
    /// and double flag, flips it face up and waits wait08. A killPosIndex of -1, or one with no
    /// node, finishes at once.
    /// </summary>
    public IEnumerator AddRewardCardToDesk(int InRewardType, bool InDouble, int killPosIndex)
    {
        if (killPosIndex != -1 && _nodeMap.get(killPosIndex) != null)
        {
            CardBaseNode node = makeStreakRectNode(killPosIndex, NodeType.CardStreakRectKill);
            node.transform.SetAsLastSibling();
            node.transform.localScale = Vector3.one;
            // The cloned card's own Canvas is removed at once, so it draws in its parent's order,
            // which SetAsLastSibling places on top.
            UnityEngine.Object.DestroyImmediate(node.transform.GetComponent<Canvas>());
            CardRectKillNode rectNode = node as CardRectKillNode;
            if (rectNode != null)
            {
                rectNode.setRectTyperSize(InRewardType, InDouble);
            }

            node.turnBackToFront();
            yield return wait08;
        }
    }

    /// <summary>
    /// Clones the data of the card at instanceID into a new card with a fresh ID, the given type,
    /// init numbers set to -1 and empty params. Coverage on the cards below moves from the old ID
    /// to the new one. Undo history is cleared, so undo cannot step back across this swap. The old
    /// node itself is not removed here.
    /// </summary>
    private CardBaseNode makeStreakRectNode(int instanceID, NodeType nodeType)
    {
        int insID = createInstanceID();
        CardBaseNode lastNode = _nodeMap.get(instanceID);
        CardNodeData nodeData = lastNode.nodeData.clone();
        nodeData.type = nodeType;
        nodeData.initNum = -1;
        nodeData.initNumBig = -1;
        nodeData.bottomNodes.forEach((int insID0) =>
        {
            _nodeMap.get(insID0).backCoveredCard(insID);
        }
        );
        nodeData.bottomNodes.forEach((int insID0) =>
        {
            _nodeMap.get(insID0).removeCoveredCard(lastNode.instanceID);
        }
        );
        clearOperate();

        nodeData.instanceID = insID;
        nodeData.nodeParams = new List<int>();
        var node = createNode(nodeData);
        node.showCardBack(HGameC.card.CardBackPath);
        initCardByReward(node, CardNodePosition.Destop);
        node.refreshCardFront(HGameC.card.RoleSkinFront);
        node.setFinalPos(lastNode);
        return node;
    }
    #endregion

    /// <summary>
    /// Reward type 3 becomes a Wild card; every other value becomes a Number card.
    /// </summary>
    private CardBaseNode genNewSpareNode(int streakRewardType, int posIndex = -1)
    {
        return genNewSpareNode(streakRewardType == 3 ? NodeType.Wild : NodeType.Number, posIndex);
    }
}
