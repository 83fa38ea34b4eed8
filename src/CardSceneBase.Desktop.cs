/*
 * Resolves a tap or automatic elimination of a desktop card and keeps the desktop state consistent
 * afterwards. eliminateDesktopCard picks a branch by node type and, for player clicks, checks the
 * card against the top hand card. On success it calls eliminateDesktopSuccess, which uncovers the
 * cards underneath, drops the instance ID from _desktopSets and runs eliminateDeskCardOver. That
 * step may queue card-pack, key and ticket popups on a StepTool before eliminateDeskCardOver2
 * refreshes targets and lockers. The per-turn passes (preStep, onStep, onBuffStep and their undo
 * counterparts) and the many query helpers all walk _desktopSets and resolve IDs through _nodeMap,
 * so both must stay in sync. The file also holds gift-pack trigger gating and a few scene
 * accessors.
 */
using System;
using DG.Tweening;
using ShineEngine;
using TriPeaks.Card;
using TriPeaks.Global;
using TriPeaks.EnumDeclare;
using UnityEngine;

/// <summary>
/// 牌局基类
/// </summary>
public partial class CardSceneBase
{
    #region 桌面卡牌状态更改统一入口 3处

    /// <summary>
    /// Returns true when the card was handled as an elimination, including the bow-and-arrow bomb
    /// shortcut, and false when nothing was eliminated. initiative turns on matching against the
    /// hand card, and forceEliminate is read only by the treasure branch. needOperate is passed on
    /// to eliminateDesktopSuccess to clear operate data, and needRecordOperate is the undo-record
    /// flag given to switchCard2.
    /// </summary>
    public bool eliminateDesktopCard(CardBaseNode node, bool initiative = false, bool forceEliminate = false, bool needOperate = true, bool needRecordOperate = true)
    {
        // A card that is no longer in _desktopSets, for example one tapped again while it is still
        // animating away, is rejected with no side effects.
        if (!_desktopSets.contains(node.instanceID))
        {
            return false;
        }

        // Every branch that ends with break, including NORMAL_OVER after its mismatch animation,
        // goes on to the guide event and returns true.
        switch (node.nodeType)
        {
            case NodeType.TREASURE_CARD:
            case NodeType.TREASURE_OVER_CARD:
                // Unless forced, a treasure card needs a second open desktop card that matchClear
                // accepts, and the two are eliminated together.
                if (!forceEliminate)
                {
                    SList<CardBaseNode> allOpenDesktopNodes = getAllOpenDesktopCardBaseNode();
                    CardBaseNode sameNumberNode = null;
                    // The first partner found in _desktopSets order is used, and the treasure node
                    // itself is skipped.
                    for (int i = 0; i < allOpenDesktopNodes.length(); i++)
                    {
                        var cardBaseNode = allOpenDesktopNodes.get(i);
                        if (cardBaseNode != node && node.matchClear(cardBaseNode))
                        {
                            sameNumberNode = cardBaseNode;
                            break;
                        }
                    }

                    // With no partner, only the mismatch animation and guide run, and no state
                    // changes.
                    if (sameNumberNode == null)
                    {
                        clickNotMatchCard(node);
                        return false;
                    }

                    // The partner is eliminated and recorded first, then the treasure card below.
                    sameNumberNode.eliminateOnce();
                    eliminateDesktopSuccess(node.nodeType, sameNumberNode, initiative, needOperate);
                }

                node.eliminateOnce();
                eliminateDesktopSuccess(node.nodeType, node, initiative, needOperate);
                checkUseToolTips();
                clearOperate();
                break;
            case NodeType.NORMAL_ROCKET:
                // Rocket: both UI touch and card operation are turned off and desk-table movement
                // is locked before eliminateRectKill runs.
                allclickEnable(false, false);
                canMoveDeskTable = false;
                eliminateRectKill(node);
                eliminateDesktopSuccess(node.nodeType, node, initiative, needOperate);
                node.eliminateOnce();
                clearOperate();
                break;
            case NodeType.HAND:
            case NodeType.NORMAL:
            case NodeType.LUCKY:
            case NodeType.MULTIPLE:
            case NodeType.SPECIAL_LUCKY:
            case NodeType.SPECIAL_MULTIPLE:
            case NodeType.CONVERT_SUIT:
            case NodeType.CONVERT_NUMBER_SUB://数值功能
            case NodeType.SAME_NUM://相同圆点 
            case NodeType.ARROW_PLUS:
            case NodeType.ARROW_MINUS:
            case NodeType.ADVANCED_LUCKY:
            case NodeType.ROCKET_OVER:
            case NodeType.CONVERT_NUMBER_ADD:
            case NodeType.NUM_CONNECT:
            case NodeType.NUM_SCISSORS:
                // Number-like cards are always compared with the current top hand card, so an
                // empty hand rejects the click.
                CardBaseNode topNode = getTopHandNode();
                if (topNode == null)
                {
                    return false;
                }
                
                if (initiative)
                {
                    CardArrowPlusMinusNode arrowPlusMinusNode = topNode as CardArrowPlusMinusNode;
                    // double_arrow 改变 数字类型
                    if (arrowPlusMinusNode != null && node is CardNumNode)
                    {
                        // With an arrow plus/minus card on top of the hand, clicking a number card
                        // never eliminates it. The number is either changed through
                        // ArrowPlusMinusExecuteAction or a prompt is shown, and both paths return
                        // false.
                        if (node.canBeArrowPlusMinusChange())
                        {
                            ArrowPlusMinusExecuteAction(topNode, node, arrowPlusMinusNode.IsAdd);
                        }
                        else
                        {
                            _cardSceneGuide.triggerDialog(ConstData.ARROW_CARD_PROMPT);
                        }

                        return false;
                    }
                }

                // GM player types skip the match rule, so a mismatched click still eliminates.
                if (initiative && !node.matchClear(topNode) && !HGameC.playerUtil.IsGmType())
                {
                    clickNotMatchCard(node, topNode);
                    return false;
                }
                // Connect cards lock their linked cards before the move starts.
                if (node is CardNumConnectNode)
                {
                    setConnectCardsLock(true);
                }

                CardNumConnectNode handConnectNode = topNode as CardNumConnectNode;
                // While the hand's connect card is still moving its linked cards, the click is
                // ignored before anything changes.
                if (handConnectNode != null && handConnectNode.isConnectCardsMoving())
                {
                    return false;
                }
                // The bomb shortcut returns true without calling eliminateOnce on node or going
                // through the guide event at the end.
                if (topNode.hasBuff(15)) // 带箭炸弹
                {
                    EliminateBowAndArrowBuff(node, topNode);
                    clearOperate();
                    return true;
                }

                // These four flags are read before node.eliminateOnce() so that they describe the
                // card as it was before this hit.
                bool matchHoleEmpty = !node.isFirstNumMatch(topNode);
                bool elimilatable = node.canRemove();
                bool normalCantOperate = GetCardLockerPart().checkMatchLockerCloud(node);
                bool isMakeTrouble = node.hasBuff(14);
                node.eliminateOnce();
                // If canRemove was false the card stays on the desktop. On a player click the top
                // hand card is taken off with removeOneHandCard and its cover animation is cleared
                // against node.
                if (elimilatable)
                {
                    continueClick(node, matchHoleEmpty, initiative);

                    // When a player click reaches the kill-streak reward, bookkeeping passes
                    // needOperate true and needOpenBottom false, so cards below are not uncovered
                    // in that call.
                    Action action2 = () =>
                    {
                        if (initiative && HGameC.card.GetGameInnerBase().IsReachKillStreakReward())
                        {
                            eliminateDesktopSuccess(topNode.nodeType, node, true, true, false);
                        }
                        else
                        {
                            eliminateDesktopSuccess(topNode.nodeType, node, initiative, needOperate);
                        }
                    };

                    // When the locker-cloud check matches, only the success bookkeeping runs and
                    // the card is not moved to the hand.
                    if (!normalCantOperate)
                    {
                        Action action = () =>
                        {
                            // A non-click ROCKET_OVER is always moved with recording on, bypassing
                            // the three checks below that turn recording off.
                            if (!initiative && node.nodeType == NodeType.ROCKET_OVER)
                            {
                                switchCard2(node, CardNodePosition.Hand, true, true);
                            }
                            else
                            {
                                // Any one of a fireball, the last locker unlock, or a scissors
                                // node turns off the undo record for this move.
                                if (_levelChestTvPart.FireBall)
                                {
                                    needRecordOperate = false;
                                }
                                if (_cardLockerPart.isLastCardUnlock(node.instanceID))
                                {
                                    needRecordOperate = false;
                                }
                                // 判断是否是 克星牌爆炸的记录，是的话直接不记录
                                if (node is CardNumScissorsNode)
                                {
                                    needRecordOperate = false;
                                }

                                switchCard2(node, CardNodePosition.Hand, true, needRecordOperate, false);
                            }

                            if (isMakeTrouble)
                            {
                                clearOperate();
                            }

                            node.moveDesktopToHandStart();

                            if (!IsMoving())
                            {
                                _levelChestTvPart.checkGenActivityBalloon();
                            }

                            _levelChestTvPart.checkActivityBalloonAllClear(node, topNode);
                        };
                        
                        // Bookkeeping runs before the move, so the card is already out of
                        // _desktopSets when switchCard2 places it in the hand.
                        action2?.Invoke();
                        if (isMakeTrouble)
                        {
                            // Cards with buff 14 hand the move to removeMakeTrouble, which decides
                            // when action runs.
                            removeMakeTrouble(node, action);
                        }
                        else
                        {
                            action();
                        }
                    }
                    else
                    {
                        action2?.Invoke();
                    }
                }
                else if (initiative)
                {
                    CardBaseNode back = removeOneHandCard(false);
                    if (back is CardNumConnectNode handConnect)
                    {
                        handConnect.clearHandles();
                    }

                    back.clearCoverNodeAnim(node);
                    clearOperate();
                }

                break;
            case NodeType.COLLECT:
                // COLLECT follows the same checks as the number branch, without the arrow handling
                // or the locker-cloud check.
                CardBaseNode lastNode = getTopHandNode();
                if (lastNode == null)
                {
                    return false;
                }

                if (initiative && !node.matchClear(lastNode) && !HGameC.playerUtil.IsGmType())
                {
                    clickNotMatchCard(node, lastNode);
                    return false;
                }

                CardNumConnectNode handNode = lastNode as CardNumConnectNode;
                if (handNode != null && handNode.isConnectCardsMoving())
                {
                    return false;
                }

                if (lastNode.hasBuff(15)) // 带箭炸弹
                {
                    EliminateBowAndArrowBuff(node, lastNode);
                    clearOperate();
                    return true;
                }

                bool b = node.canRemove();
                node.eliminateOnce();
                if (b)
                {
                    // Here bookkeeping also comes before switchCard2, and operate data is cleared
                    // only when the previous hand card was also a COLLECT card.
                    eliminateDesktopSuccess(lastNode.nodeType, node, initiative, needOperate);
                    switchCard2(node, CardNodePosition.Hand, true, needRecordOperate);
                    node.moveDesktopToHandStart();
                    if (lastNode.nodeType == NodeType.COLLECT)
                    {
                        clearOperate();
                    }
                }
                else if (initiative)
                {
                    CardBaseNode back = removeOneHandCard(false);
                    if (back is CardNumConnectNode handConnect)
                    {
                        handConnect.clearHandles();
                    }

                    back.clearCoverNodeAnim(node);
                    clearOperate();
                }

                break;
            case NodeType.CARDPACK:
                // Card packs need no match and are recorded before eliminateOnce.
                eliminateDesktopSuccess(node.nodeType, node, initiative, needOperate);
                node.eliminateOnce();

                break;
            case NodeType.NORMAL_OVER:
                CardBaseNode top = getTopHandNode();
                // Tapping a NORMAL_OVER card with an arrow card on top of the hand shows the arrow
                // prompt instead of the mismatch animation.
                if (initiative && top is CardArrowPlusMinusNode)
                {
                    _cardSceneGuide.triggerDialog(ConstData.ARROW_CARD_PROMPT);
                    return false;
                }

                clickNotMatchCard(node);
                break;
            default:
                // Unknown node types are logged and rejected without firing the guide event.
                Ctrl.errorLog("未处理的卡牌类型", node.nodeType);
                return false;
        }

        GameC.guide.triggerEvent(1052);
        return true;
    }

    /**
	 * 光暗点击不符合条件时候，光暗点击逻辑.
	 * 因为可能发生在手牌消除失败后撤回再点无效牌导致调用过多，加开关只驱动一次可点击牌卡的光暗判断
	 **/
    void clickNotMatchCard(CardBaseNode node, CardBaseNode source = null)
    {
        // source is null when there is no hand card to compare against, as in the treasure branch.
        node.playCardClickAnim();
        _cardSceneGuide.clickNotMatchGuide(node ,source ,true);
    }

    /** 
    * 删除桌面节点
    * */
    void removeDeskCard(int nodeInstanceID)
    {
        // remove reports true only for an ID that was present, so a repeated removal does not
        // update the count, the pig check or the wild shake again.
        if (_desktopSets.remove(nodeInstanceID))
        {
            _hme.hrole.SetNowCount(getAllLstDesktopCount());
            triggerPigReward();
            checkWildShake();
        }
    }

    /** 猪猪预触发*/
    void triggerPigReward()
    {
        //精灵桌面不触发、无尽和闯关模式无解开关 不触发、合成关卡 不触发 下一步就可胜利关卡 不触发
        if(_config.useType != 4 
           && _config.useType != 15
           && _config.useType != 18
           && _config.useType != 20
           && HGameC.playerSave.getBool(ConstData.RAN_VIDEO_REWARD_PRE_TRIGGER))
        {
            // Cards eliminated = total desktop nodes minus those left. For example, 40 total with
            // 30 left gives 10, and the pre-trigger fires only on the removal that makes this
            // exactly equal to GGlobal.ranVideoRewardCard.
            int eliminateCardCount = _cardSceneData.getAllDesktopNodeCount(true) - getAllLstDesktopCount();
            Ctrl.localLog("eliminateCardCount:" + eliminateCardCount);
            if(GGlobal.ranVideoRewardCard == eliminateCardCount)
            {
                GetGameInner().pigPreTrigger();
            }
        }
    }

    /** 桌面卡牌消除成功后，失效的逻辑 */
    public void eliminateDesktopSuccess(NodeType sourceType, CardBaseNode node, bool initiative = true,
        bool needOperate = true, bool needOpenBottom = true)
    {
        // Order matters here: logs, uncovering, operate data, removal from _desktopSets,
        // after-elimination steps, then the restore record.
        AddStreakRecords();
        
        // 计分板统计
        if (initiative && GetGameInnerBase() != null && GetGameInnerBase().GetMoreCardTool() != null)
        {
            if (GetGameInnerBase().GetMoreCardTool().MoreCardBtnState)
            {
                // The count is taken before removeDeskCard, so it still includes node. A
                // ROCKET_OVER with 2 non-balloon cards left counts as reaching fever, but a normal
                // card only does when it is the last one.
                var cardCount = GetDesktopNotBalloonCardCount();
                var actionType = node.nodeType == NodeType.ROCKET_OVER ?
                    (cardCount <= 2 ? HGameInnerBottomUILogic.AddFiveActionType.ReachingFeverClickCard : HGameInnerBottomUILogic.AddFiveActionType.ClickCard) :
                    (cardCount <= 1 ? HGameInnerBottomUILogic.AddFiveActionType.ReachingFeverClickCard : HGameInnerBottomUILogic.AddFiveActionType.ClickCard);
                GetGameInnerBase().GetMoreCardTool().addFiveActionLog(actionType);
            }
        }

        // The show log is written for every elimination, whether or not it came from a click.
        if (GetGameInnerBase() != null && GetGameInnerBase().GetMoreCardTool() != null)
        {
            GetGameInnerBase().GetMoreCardTool().addFiveShowLog();
        }
        
        node.cardAnimPosition = CardNodePosition.Hand;

        if (needOpenBottom)
        {
            // Two passes: the first marks every uncovered card and removes node from its covers,
            // the second clears the mark and lets each card check whether anything still covers
            // it. While marked, those cards are left out of getAllPreOpenDesktopNodes and
            // getAllFrontDesktopNodes.
            var bottomNodes = node.nodeData.bottomNodes;
            if (bottomNodes != null)
            {
                // 只有两层时的处理，一起去掉
                bottomNodes.forEach((insID) =>
                {
                    var card = _nodeMap.get(insID);
                    card.IsJustBeEliminate = true;
                    card.removeCoveredCard(node.instanceID);
                });
                bottomNodes.forEach((insID) =>
                {
                    var card = _nodeMap.get(insID);
                    card.IsJustBeEliminate = false;
                    card.CheckNoUpperCard();
                });
            }
        }

        // Skipping this leaves _cardRandom's operate data untouched for this elimination.
        if (needOperate)
        {
            _cardRandom.clearOperateData(sourceType, node, initiative);
        }

        node.hideTooltip();
        // 更新桌面卡牌状态容器
        removeDeskCard(node.instanceID);
        
        //大小猜优化
        Singleton<FakeRandomController>.Instance.FakeRandomFun.resetSpareSameCount();
        
        // 当消除 node 点卡片后的结束函数
        eliminateDeskCardOver(sourceType, node);

        // save the card removed from desktop
        node.recordRestoreInfo();
    }

    private void eliminateDeskCardOver(NodeType sourceType, CardBaseNode node)
    {
        // Fraction of desktop cards still left; for example, 15 of 60 gives 0.25, which feeds the
        // fake-random stage check.
        float livePercent = getDeskCount() * 1.0f / _cardSceneData.getAllDesktopNodeCount(false);

        // The middle argument is true when at least one number card on the desktop is not
        // top-only.
        Singleton<FakeRandomController>.Instance.checkStage(getAllAvailableNumNodes(),hasBackDesktopCard() > 0, livePercent);
        _levelChestTvPart.CheckRefreshChestPart(node);
        _activityTaskPart.CheckRefreshTask(node);
        moveDeskTable(node.instanceID);
        
        // 处理卡包弹出
        bool cardPackTrigger = _gameCardCollectPart != null && _gameCardCollectPart.TriggerCardPack();
        // 处理宝箱钥匙
        bool keyTrigger = _gameActivityBoxKeyPart != null && _gameActivityBoxKeyPart.TriggerKey();
        // 处理节拍券
        bool ticketTriggrt = node.nodeData.isRandomTicket;

        // With any reward pending, steps are registered under ids 1, 3 and 2, and step 4 is always
        // added last and ends by calling eliminateDeskCardOver2. Each popup callback completes its
        // own id.
        if (cardPackTrigger || ticketTriggrt || keyTrigger)
        {
            // The popup callbacks reach the tool through this field, so it must stay assigned
            // until eliOverStepOver clears it.
            _eliminateDeskCardOverStepTool = new StepTool();
            if (cardPackTrigger)
            {
                _eliminateDeskCardOverStepTool.addNext(1, eliOverStepGetCardPack);
            }

            if (keyTrigger)
            {
                _eliminateDeskCardOverStepTool.addNext(3, eliOverStepGetKey);
            }

            if (ticketTriggrt)
            {
                // The lambda captures sourceType and node so that the ticket step and the final
                // step can use them later.
                _eliminateDeskCardOverStepTool.addNext(2, () => { eliOverStepGetTicket(sourceType, node); });
            }

            _eliminateDeskCardOverStepTool.addNext(4, () => { eliOverStepOver(sourceType, node); });
            _eliminateDeskCardOverStepTool.checkStep();
        }
        else
        {
            eliminateDeskCardOver2(sourceType, node);
        }
    }
    
    // 消除卡片时，掉落卡包
    void eliOverStepGetCardPack()
    {
        _gameCardCollectPart.ShowCardPack(() =>
        {
            _eliminateDeskCardOverStepTool.completeStep(1);
        });
    }
    
    // 消除卡片时，掉落宝箱钥匙
    void eliOverStepGetKey()
    {
        _gameActivityBoxKeyPart.ShowKey(() =>
        {
            _eliminateDeskCardOverStepTool.completeStep(3);
        });
    }

    // 消除卡片时，掉落节拍券
    void eliOverStepGetTicket(NodeType sourceType, CardBaseNode node)
    {
        clearOperate();
        // Clearing the flag keeps a later pass through eliminateDeskCardOver for this node from
        // queueing the ticket again.
        node.nodeData.isRandomTicket = false;
        showTicketFlip(() =>
        {
            _eliminateDeskCardOverStepTool.completeStep(2);
        });
    }
    
    // 消除卡片时，结束
    void eliOverStepOver(NodeType sourceType, CardBaseNode node)
    {
        _eliminateDeskCardOverStepTool.completeStep(4);
        // Cleared before continuing, so the next elimination starts with a fresh tool.
        _eliminateDeskCardOverStepTool = null;
        eliminateDeskCardOver2(sourceType, node);
    }

    private void eliminateDeskCardOver2(NodeType sourceType, CardBaseNode node)
    {
        // 更新目标点数显示 
        _gameTargetPart.updateTargetUI(false);
        // The locker check runs after the target UI refresh.
        GetCardLockerPart().checkMatchLocker(sourceType, node);
        if (_gameTargetPart.isTargetFinished())
        {
            // Once all targets are met, touch input is turned off until the end flow takes over.
            GUIControl.setTouchEnabled(false, 30000);
        }
    }
    #endregion

    /// <summary>
    /// Runs when a card has finished moving from desktop to hand: guide check, hand status, event
    /// dispatch, target finish check, then connect-card follow-up.
    /// </summary>
    public void moveDesktopToHandEnd(int instanceId)
    {
        _cardSceneGuide.checkGuidePlusMinusNode();
        checkHandStatus(false);

        _hme.dispatch(667, null);

        _gameTargetPart.deskCardCheckFinishTarget();
        OnAddConnectDesktopToHandEnd(instanceId);
    }

    #region 桌面卡牌更新
    /** 手牌有变化，执行桌面卡牌状态更新 */

    /** 桌面卡牌刷新处理 */
    private void step()
    {
        // A snapshot is taken first because onStep may change _desktopSets. The contains check
        // then skips cards removed by an earlier onStep in the same pass.
        SList<CardBaseNode> cardList = new SList<CardBaseNode>();
        _desktopSets.forEach(instanceID =>
        {
            var cardNode = _nodeMap.get(instanceID);
            if (cardNode != null) cardList.add(cardNode);
        });

        cardList.forEach((node)=> {
            if (node != null && _desktopSets.contains(node.instanceID)
                && !node.hasActivationBuffStatus(3))
            {
                node.onStep();
            }
        });
    }

    /** 桌面卡牌刷新处理 */
    private void step(SList<CardBaseNode> topCard, int ignoreCardId = 0)
    {
        //桌面卡牌更新前的预处理
        preStep(ignoreCardId);

        topCard.forEach((node)=> {
            if (node != null && _desktopSets.contains(node.instanceID)
                && !node.hasActivationBuffStatus(3)
                && ignoreCardId != node.instanceID)
            {
                node.onStep();
            }
        });

        // 所有的Buff的刷新
        onBuffStep(false, ignoreCardId);
    }

    /**
	 * buff触发逻辑【底层buff触发逻辑】
	 * @return
	 */
    private void onBuffStep(bool isSpare = false, int ignoreCardId = 0)
    {
        // Desktop card buffs are stepped before trap buffs.
        _desktopSets.forEach(instanceID =>
        {
            var node = _nodeMap.get(instanceID);
            if (node != null && ignoreCardId != instanceID)
            {
                node.onBuffStep(isSpare);
            }
        });

        _trapMap.forEachValueS(node =>
        {
            if (ignoreCardId != node.instanceID)
            {
                node.onBuffStep(isSpare);
            }            
        });
    }

    /** 场景撤回 */
    private void stepBack(bool isSpare)
    {
        // The undo pass runs preStep, then onStepBack on desktop cards without activation status
        // 3, then trap buffs, then desktop buffs. This buff order is the reverse of onBuffStep.
        preStep(0);
        _desktopSets.forEach(instanceID =>
        {
            var node = _nodeMap.get(instanceID);
            if (node != null && !node.hasActivationBuffStatus(3))
            {
                node.onStepBack();
            } 
        });
        _trapMap.forEachValueS(node =>
        {
            node.onBuffStepBack(isSpare);
        });
        _desktopSets.forEach(instanceID =>
        {
            var node = _nodeMap.get(instanceID);
            if (node != null)
            {
                node.onBuffStepBack(isSpare);
            }
        });
    }

    /** 桌面卡牌刷新预处理 */
    private void preStep(int ignoreCardId = 0)
    {
        // Traps are pre-stepped before desktop cards.
        _trapMap.forEachValueS(node => 
        {
            if (ignoreCardId != node.instanceID)
            {
                node.preStep();
            }
        });

        _desktopSets.forEach(instanceID =>
        {
            var node = _nodeMap.get(instanceID);
            if (node != null && ignoreCardId != node.instanceID)
            {
                node.preStep();
            }
        });
    }

    // 判断桌面上是否已无匹配牌
    private bool isDeskTopMatchHoleEmpty()
    {
        // An empty desktop counts as empty. Otherwise the result is false as soon as one open
        // number, arrow, rocket or truth card can be black-hole killed.
        if (_desktopSets.size() == 0)
        {
            return true;
        }

        SList<CardBaseNode> topNode = getAllOpenNumRocketDeskNodes();
        bool isEmptyFlag = true;
        for (int i = 0; i < topNode.Count; i++)
        {
            if (topNode[i].canBeBlackHoleKill())
            {
                isEmptyFlag = false;
                break;
            }
        }

        return isEmptyFlag;
    }

    /// <summary>
    /// 获取桌牌中所有可消除的牌
    /// </summary>
    /// <returns></returns>
    public SList<CardNumNode> getAllPreOpenDesktopNodes()
    {
        SList<CardNumNode> preList = new SList<CardNumNode>();
        _desktopSets.forEach(instanceID =>
        {
            var node = _nodeMap.get(instanceID);
            if (node != null)
            {
                CardNumNode numberNode = node as CardNumNode;
                // Cards marked IsJustBeEliminate during the uncover pass in
                // eliminateDesktopSuccess are left out.
                if (numberNode != null && node.isTop() && !node.IsJustBeEliminate)
                {
                    preList.add(numberNode);
                }
            }
        });

        return preList;
    }
    
    /// <summary>
    /// 获取桌牌中前置的牌
    /// </summary>
    /// <returns></returns>
    public SList<CardNumNode> getAllFrontDesktopNodes()
    {
        SList<CardNumNode> list = new SList<CardNumNode>();
        // This is the only query here that tolerates a null _desktopSets.
        if (_desktopSets != null)
        {
            _desktopSets.forEach(instanceID =>
            {
                var node = _nodeMap.get(instanceID);

                if (node != null)
                {
                    CardNumNode numberNode = node as CardNumNode;

                    if (numberNode != null && node.isFront() && !node.IsJustBeEliminate)
                    {
                        list.add(numberNode);
                    }
                }
            });
        }

        return list;
    }

    public SList<CardNumNode> getAllOpenDesktopNodes()
    {
        SList<CardNumNode> list = new SList<CardNumNode>();
        _desktopSets.forEach(instanceID =>
        {
            var node = _nodeMap.get(instanceID);
            // Unlike the two queries above, this one does not filter out cards that are
            // mid-uncover.
            if (node != null && node is CardNumNode && node.isTop())
            {
                CardNumNode numberNode = (CardNumNode) node;
                list.add(numberNode);
            }
        });
        return list;
    }


    /// <summary>
    /// 获取桌牌中能被Wild匹配消除的牌
    /// </summary>
    /// <returns></returns>
    private SList<CardBaseNode> getAllWildDesktopNodes(int colorType)
    {
        // Joker cards must match the colour. Arrow cards are always included. For colorType 1 or
        // 2, any other card must be a number card of that colour. Any other colorType accepts
        // every wild-killable card.
        SList<CardBaseNode> list = new SList<CardBaseNode>();
        _desktopSets.forEach(instanceID =>
        {
            var node = _nodeMap.get(instanceID);
            if (node != null && node.canBeWildKill())
            {
                CardJokerNode jocker = node as CardJokerNode;
                if (jocker != null)
                {
                    if (jocker.isMatchColor(colorType))
                    {
                        list.add(node);
                    }
                }
                else
                {
                    if (node is CardArrowPlusMinusNode)
                    {
                        list.add(node);
                    }
                    else
                    {
                        if (colorType == 1 || colorType == 2)
                        {
                            CardNumNode numNode = node as CardNumNode;
                            if (numNode != null && numNode.isMatchColor(colorType))
                            {
                                list.add(node);
                            }
                        }
                        else
                        {
                            list.add(node);
                        }
                    }
                }
            }
        });

        return list;
    }

    /// <summary>
    /// 获取桌牌中所有可消除且非翻面牌
    /// </summary>
    /// <returns></returns>
    public SList<CardNumNode> getAllAvailableNumNodes()
    {
        SList<CardNumNode> list = new SList<CardNumNode>();
        _desktopSets.forEach(instanceID =>
        {
            CardNumNode node = _nodeMap.get(instanceID) as CardNumNode;
            if (node != null && node.isTop() && node.canBeDeepEliminate())
            {
                list.add(node);
            }
        });

        return list;
    }

    private SList<CardNumNode> getAllDesktopNormalNumNodes(SSet<NodeType> types)
    {
        // Keeps number cards of the given types unless one of their upper nodes is a locker whose
        // second parameter is 3. The Count check keeps the index in range.
        SList<CardNumNode> list = new SList<CardNumNode>();
        _desktopSets.forEach(instanceID =>
        {
            var node = _nodeMap.get(instanceID);
            if (types.contains(node.nodeType))
            {
                var numNode = node as CardNumNode;
                if (numNode != null)
                {
                    var upLockerBook = false; 
                    
                    node.nodeData.upNodes.forEach((cardInstanceID) =>
                    {
                        // A return inside forEach only ends that callback, so the remaining upper
                        // nodes are still visited but do nothing once the flag is set.
                        if (upLockerBook)
                        {
                            return;
                        }
                        
                        var lockerNode = _nodeMap.get(cardInstanceID) as CardLockerNode;
                        if (lockerNode != null)
                        {
                            if (lockerNode.nodeData.nodeParams.Count > 1 && lockerNode.nodeData.nodeParams[1] == 3)
                            {
                                upLockerBook = true;
                            }
                        }
                    });

                    if (!upLockerBook)
                    {
                        list.add(numNode);
                    }
                }
            }
        });
        return list;
    }

    /**
     * 反向查找可消除的牌
     * @return
     */
    public SList<CardBaseNode> getAllOpenNumRocketDeskNodes()
    {
        var list = new SList<CardBaseNode>();
        _desktopSets.forEach(instanceID =>
        {
            var node = _nodeMap.get(instanceID);
            if (node != null && node.isTop())
            {
                // Besides number cards, open arrow, rocket and truth cards also count.
                if (node is CardNumNode || node is CardArrowPlusMinusNode ||
                    node.nodeType == NodeType.NORMAL_ROCKET || node.nodeType == NodeType.TRUTH_CARD)
                {
                    list.add(node);
                }
            }
        });
        return list;
    }

    private SList<CardBaseNode> getAllOpenDesktopCardBaseNode()
    {
        var list = new SList<CardBaseNode>();
        _desktopSets.forEach(instanceID =>
        {
            var node = _nodeMap.get(instanceID);
            // Any open card of any type; the treasure branch searches this list for a partner.
            if (node != null && node.isTop())
                list.add(node);
        });
        return list;
    }

    public SList<CardBaseNode> getAvailableBubbleCards()
    {
        var list = new SList<CardBaseNode>();
        _desktopSets.forEach(instanceID =>
        {
            var node = _nodeMap.get(instanceID);
            if (node != null && node.isTop() && node.bubbleAvailable())
                list.add(node);
        });
        return list;
    }

    /// <summary>
    /// Counts number cards that are not top-only; callers use it as a boolean by comparing it with
    /// 0.
    /// </summary>
    private int hasBackDesktopCard()
    {
        int cnt = 0;
        foreach (int instanceId in _desktopSets)
        {
            CardBaseNode node = _nodeMap.get(instanceId);
            if (node != null && node is CardNumNode)
            {
                if (!node.isTopOnly())
                {
                    cnt++;
                }
            }
        }

        return cnt;
    }

    /// <summary>
    /// 停止牌局中的所有可操作性,UI与牌局互斥
    /// </summary>
    public void allclickEnable(bool uiClickEnable, bool operateAble)
    {
        // UI touch and card operation are set separately, so callers can give input to one side
        // only.
        GUIControl.setTouchEnabled(uiClickEnable, 30000);
        setOperateAble(operateAble);
    }

    /**
 * 手牌消失动画
 */
    public void handDisappear()
    {
        // Slides the hand 300 units down over the UI disappear time.
        _handTrans.DOLocalMoveY(_handTrans.localPosition.y - 300f,
            CardResource.UI_DISAPPEAR_TIME);
    }

    /**
 * 备用牌消失动画
 */
    public void spareDisappear()
    {
        _spareTrans.DOLocalMoveY(_spareTrans.localPosition.y - 300f,
            CardResource.UI_DISAPPEAR_TIME);
    }

    public void HideDesktop()
    {
        _desktopTrans.gameObject.SetActive(false);
    }
    #endregion

    public CardSceneData GetCardSceneData()
    {
        return _cardSceneData;
    }

    public UnityEngine.Vector3 GetBalloonPosition(int instanceID)
    {
        return _levelChestTvPart.GetBalloonPosition(instanceID);
    }

    private void SetUseWildAddDropItems()
    {
        // The id is reset first, so a non-1 useType leaves no wild drop item and keeps the
        // previous map and log string.
        UseWildAddDropItemId = 0;
        // 因为grade从0开始, 减一后的grade, 降一级,
        if (_config.useType != 1)
        {
            return;
        }
        _useWildAddDropItemNums = new IntIntMap();

        var dic = GLevelDropItemConfig.getGDic();
        var configs = new System.Collections.Generic.List<GLevelDropItemConfig>();
        dic.forEachValue((config =>
        {
            configs.Add(config);
        }));
        // UseWildAddDropItemId is still 0 while the sort runs, so the order is ascending id, with
        // an id of 0 first.
        configs.Sort((config1, config2) =>
        {
            var firstCost = config1.id == UseWildAddDropItemId ? 1 : 2;
            var secondCost = config2.id == UseWildAddDropItemId ? 1 : 2;
            if (firstCost == secondCost)
            {
                return config1.id - config2.id;
            }
            return firstCost - secondCost;
        });
        for (var i = 0; i < configs.Count; i++)   
        {
            var config = configs[i];
            // Config 921 is skipped unless the activity box can drop a key.
            if (config.id == 921 && !_hme.activityBox.CanDropKey(config.id))
            {
                continue;
            }
            // 只会出现一个
            if(HGameC.player.collectExchange.CheckDropItemFunctionIsOpen(config.id))
            {
                // The per-rate array is indexed by mainEnterRate - 1, so a rate of 1 reads entry 0
                // and mainEnterRate must be at least 1.
                var useNum = config.useWildCardAddNum[(int)_hme.hrole.mainEnterRate - 1];
                // Without the all-items switch, the first open config with a positive count is the
                // only entry and the loop stops. With the switch, every open config with a
                // positive count is added, and the first one also sets UseWildAddDropItemId.
                if (UseWildAddDropItemId == 0 && useNum > 0)
                {
                    UseWildAddDropItemId = config.id;
                    if (!GGlobal.useWildCardAddAllDropItem)
                    {
                        _useWildAddDropItemNums.put(config.id, useNum);
                        break;
                    }
                }
                if (GGlobal.useWildCardAddAllDropItem && useNum > 0) // 这个在本次活动中是开启的，有10%概率进入，
                {
                    _useWildAddDropItemNums.put(config.id, useNum);
                }
            }
        }

        string reward = "";
        int index = 0;

        // Builds "id_num" pairs joined by "|"; for example, ids 5 and 7 with counts 2 and 1 give
        // "5_2|7_1", in map iteration order.
        _useWildAddDropItemNums.forEach((key, value) =>
        {
            reward += index == 0 ? $"{key}_{value}" : $"|{key}_{value}";
            ++index;
        });

        _useWildAddDropItemLogEvent = reward;
    }

    private void SetGameStartPlaySpineId()
    {
        // 0 means no start animation; one is chosen only for useType 1 when no beat ticket is
        // present.
        GameStartPlaySpineId = 0;
        if (_config.useType != 1)
        {
            return;
        }

        // 如果有节拍券的话，也不播放（特殊处理）
        if (Singleton<GameBigTicketControl>.Instance.GameTicket != null)
        {
            return;
        }

        GameStartPlaySpineId = HGameC.player.hrole.GetGameStartAnimationId();
    }

    public void GameStartPlayDone()
    {
        // Clearing the id marks the start animation as done before the front number cards fade in.
        GameStartPlaySpineId = 0;
        _desktopSets.forEach(instanceID =>
        {
            var node = _nodeMap.get(instanceID);
            if (node != null && node.isFront())
            {
                var numberNode = node as CardNumNode;
                if (numberNode != null)
                {
                    numberNode.setCollectActiveDOFade();
                }
            }
        });
    }

    #region 场景撤回 2处
    /** 返回游戏：当胜利界面、失败界面、暂停界面点返回的时候,显示底部【撤回】【返回】按钮 */
    public void backToGame()
    {
        _gameTargetPart.curEndState = TriPeaks.EnumDeclare.EndState.NONE;
        // Setting the end state back to NONE lets whenUIClose resume play. End buttons are shown
        // only when no spare cards are left.
        if (SpareList.length() <= 0) delayShowEndBtn(true);
    }
    #endregion

    /// <summary>
    /// 指定游戏结束的最终结果：只适合本地测试对UI的验证
    /// </summary>
    //InEndState 胜利状态
    public void gameOver(TriPeaks.EnumDeclare.EndState InEndState)
    {
        StartCoroutine(_gameTargetPart.doGameOver(InEndState));
    }
    
    public void whenUIClose()
    {
        // Operation and unpausing are restored only when the game has not ended or has been won.
        if (_gameTargetPart.curEndState == EndState.NONE
            || _gameTargetPart.curEndState == EndState.GAME_WIN)
        {
            setOperateAble(true);
            pause(false);
        }
    }

    private int GetDesktopNotBalloonCardCount()
    {
        var notBalloonCardCount = 0;
        // getCardNode is expected to return a node for every desktop ID here, as there is no null
        // check.
        DesktopSets.forEach(instanceID =>
        {
            if (!getCardNode(instanceID).nodeData.IsActivityBalloon)
            {
                notBalloonCardCount++;
            }
        });

        return notBalloonCardCount;
    }
    
    private event Action<int> _giftPackCountDownHandler;
    public event Action GiftPackCountDownEndHandler;

    public long GetGiftPackInterval()
    {
        return _giftPackInterval;
    }
    
    public long GetGiftPackEndTimeKey()
    {
        return _giftPackEndTimeKey;
    }

    public bool GetIsGiftPackCountDownEnd()
    {
        // Relies on enum order: any state at or after CountDownEnd counts as ended.
        return _giftPackState >= GiftPackState.CountDownEnd;
    }

    private void SetGiftPackState(GiftPackState state)
    {
        _giftPackState = state;
    }

    private void GiftPackInit()
    {
        SetGiftPackState(GiftPackState.None);
    }

    /// <summary>
    /// Gates are checked in order and the first one that fails returns false: use type, state, ad
    /// availability and activity, buy cooldown, show-time cooldown, then first pass.
    /// _giftPackOAConfig is reset and refilled on every call.
    /// </summary>
    public bool CheckHasGiftPack()
    {
        if (_config.useType == 14)
        {
            return false;
        }
        
        if (_giftPackState >= GiftPackState.CountDownEnd)
        {
            return false;
        }
        
        _giftPackOAConfig = null;
        // 【礼包弹窗】活动时间内，玩家每隔一段时间触发弹出。（点击广告系统暂停的弹窗不弹礼包）
        bool isOverLimit = HGameC.playerUtil.AdAvalible(2);
        OperationsActivity1Tool tool = null;
        if(!isOverLimit && HGameC.player.hactivity.checkCanJoinActivityForG(447))
        {
            tool = HGameC.player.hfunc.getOperationsActivity1Tool(544);
            OperationsActivity1ToolData toolData = tool.GetActivityData();
            if(toolData != null && toolData.showIDList.Count > 0)
            {
                // Only the first id in showIDList is used.
                _giftPackOAConfig = GOperationsActivity1Config.getG(toolData.showIDList[0]);
            }
        }
        if(tool == null || _giftPackOAConfig == null)
        {
            return false;
        }
        
        // 【购买冷却】购买后，玩家在此期间无法购买并不会触发弹出礼包弹窗
        if (tool.CheckIsBuyCD(_giftPackOAConfig.id))
        {
            return false;
        }

        // 【触发选项：弹层触发时间条件】玩家每关首次通关后，当前弹层展示时间条件累计为比较初始状态，点击关闭按钮、购买后即重置为初始值
        if (_giftPackOAConfig.triggerShowTimeCD != -1 && _giftPackState != GiftPackState.CountDown)
        {
            var last_time = HGameC.playerSave.getStringLong(ConstData.GIFT_PACK_TRIGGER_SHOW_TIME);
            var grid_time = _giftPackOAConfig.triggerShowTimeCD * 1000;
            if (last_time + grid_time > DateControl.getTimeMillis())
            {
                return false;
            }
        }
        
        // 【触发选项：关卡首次通关】玩家每关首次通关之后，关闭当前弹窗，并马上重新计时下次触发弹出的条件，计时清零。
        // 点击关闭按钮关闭弹窗后，可以选择是否直接开始进入下一关，然后【选择进入下一关且直接通过】则计1次。
        // 计时清零之后如若未达到其他条件，将弹出的弹窗暂时按上次关闭的状态进行保持。
        var result = false;
        // With needFirstEnterLevel set, the pack shows only after a first pass; otherwise it shows
        // once the earlier gates pass.
        if (_giftPackOAConfig.needFirstEnterLevel)
        {
            if (HGameC.player.hrole.getHPartData().isFirstPass)
            {
                result = true;
            }
        }
        else
        {
            result = true;
        }

        return result;
    }

    public void SetGiftPackTriggerState()
    {
        // The end handler is invoked on entering the trigger state, and the interval is cleared
        // only when a timer index is stored, with -1 meaning none.
        SetGiftPackState(GiftPackState.GiftPackTrigger);
        GiftPackCountDownEndHandler?.Invoke();
        if (_giftPackSecondIndex != -1)
        {
            TimeDriver.instance.clearInterval(_giftPackSecondIndex);
        }
    }
}
