/*
 * Implements the side mechanics of the card scene that sit beside core play: hidden collect cards,
 * auto-play, fake-random value seeding, the end-game button and its wild-card offer, item-use
 * shake previews, treasure streak points, skin refresh, the losing fall-away animation, gyro tilt,
 * guide forwarding, and undoable buff cards. Most methods read the table through _desktopSets,
 * which holds instance IDs that are resolved via _nodeMap. They also write flags that later calls
 * read, such as isAdd5Wild, DeskHasSpider, spiderBuffData and _cacheMagicDatas. The end button
 * goes through checkEndBtnState, then delayShowEndBtn, which may re-enter checkEndBtnState once on
 * a timer, then setEndGameActive. The trouble card runs a six-step StepTool chain in which each
 * animation reports its own step as complete.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using TriPeaks;
using TriPeaks.Card;
using TriPeaks.CardUI;
using TriPeaks.EnumDeclare;
using TriPeaks.Global;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// 卡牌大场景
/// </summary>
public partial class CardSceneBase
{
    /// <summary>
    /// 构造暗牌列表
    /// </summary>
    /// <param name="functionID">功能ID</param>
    /// <param name="sList">选择牌列表</param>
    private void makeCollect(int functionID,SList<CardNumNode> sList)
    {
        // An empty candidate list means there is nothing to convert, so the config lookup and the
        // random roll are skipped.
        if(sList.length() == 0)
            return;
        // An unconfigured function ID aborts silently in release builds and is only logged in
        // other builds.
        if(GLevelDropItemConfig.getG(functionID)==null)
        {
            if(!ShineSetting.isRelease)
                Ctrl.errorLog("构造makeCollect时出现异常,未配置的功能ID",functionID);
            return;
        }
        LevelDropItemUtil.GetLevelDropItem(functionID,out var numbers, out var weights, out var infos);
        // enterRate is used below as a 1-based index into the configured weights.
        var hPartData = _hme.hrole.getHPartData();
        //产出机会,一次有必须产出，无产出返回配置理应不产出
        if (weights.Length > hPartData.enterRate - 1 && weights[hPartData.enterRate - 1] == 0)
            return;

        // The number of cards to turn into collect cards is drawn from the configured pair
        // numbers[0] and numbers[1].
        var collectCount = MathUtils.randomRange2(numbers[0], numbers[1]);
        // The collect exchange is told the count before any card is converted, so it knows the
        // total up front.
        _hme.collectExchange.initCollectData(functionID, collectCount);
        // Each chosen node is removed from sList, so the caller's list afterwards holds only nodes
        // that were not converted.
        BaseGameUtils.randomDataList(sList, collectCount).forEach((v) =>
        {
            v.onOpenCollect(functionID);
            sList.removeObj(v);
        });
    }

    /// <summary>
    /// 功能关闭
    /// </summary>
    /// <param name="functionID">功能ID</param>
    public void onFunctionClose(int functionID)
    {
        //恢复当前关卡所有的暗卡为普通数值卡
        if(functionID == 106)
        {
            // Every CardNumNode in the whole node map is reverted, not only the cards still on the
            // desktop.
            _nodeMap.forEachValue((v) =>
            {
                if (v is CardNumNode numNode)
                    numNode.onCloseCollect();
            });
        }
    }

    /// <summary>
    /// 检测自动打牌(需要此类实现checkAuto接口,在需要的地方调用自己的接口,有东西要打的时候打)
    /// </summary>
    private void onAutoCard(int delay)
    {
        // Auto-play runs only when the scene is unpaused, the auto-play setting is on, and the
        // desktop still has cards. It then picks exactly one action per call, in priority order:
        // desktop, then spare pile, then drawing.
        if(_pause)
            return;
        if (!BaseSetting.useAutoPlayMainLevel)
            return;
        if(_desktopSets.length() == 0)
            return;

        // A successful desktop action, including a mirror copy, ends this tick.
        if (disDesktopCard())
            return;

        //手牌堆打牌
        if (_spareList.length() > 0)
        {
            // Only the first spare card is tried, and the method returns whether or not that card
            // could be eliminated.
            eliminateSpareCard(_spareList.get(0));
            return;
        }

        //摸牌操作,摸牌没有造成死锁，需要摸牌
        HGameUI.gameInner.bottomLogic.OnClickMoreCardBtnForTest();
    }

    /// <summary>
    /// 执行桌面牌消除
    /// </summary>
    /// <returns></returns>
    private bool disDesktopCard()
    {
        // Open desktop cards are tried in list order and the first one that acts wins. A mirror
        // card always counts as acting, even though it only copies the top hand card.
        var sList = getAllOpenDesktopCardBaseNode();
        for (int i = 0; i < sList.length(); i++)
        {
            if(sList.get(i).nodeData.type == NodeType.MirrorCard)
            {
                MirrorCardCopyTopHandCard(sList.get(i).instanceID);
                return true;
            }
            if (eliminateDesktopCard(sList.get(i).instanceID))
                return true;
        }
        return false;
    }
    /// <summary>
    /// Subclasses override this to turn off fake-random seeding. The base class always enables it.
    /// </summary>
    public virtual bool useFakeRandom()
    {
        return true;
    }

    /// <summary>
    /// Seeds number values through FakeRandomController, choosing the algorithm by where the card
    /// sits. Slot cards are left untouched.
    /// </summary>
    public void initNumValueFakeRandom(CardNumNode numNode)
    {
        var carpos = numNode.cardPosition;
        switch (carpos)
        {
            case CardNodePosition.Destop:
                {
                    
                    // DeskPureRandom skips every controller call and leaves the values purely
                    // random.
                    if (!_cardSceneData.DeskPureRandom)
                    {
                        // desRate is the share of desktop cards left on the table, excluding the
                        // card being seeded. For example, 10 remaining of 40 gives 9 / 40 = 0.225.
                        var desRate = (getDeskCount() - 1) * 1f / _cardSceneData.getAllDesktopNodeCount();
                        // 卡3  当打出 5 6 7 8开始，这几张牌（不包含）以下的牌都是与手牌里任意一张都没法消除的牌
                        var isStage5 = false;
                        // Stage 5 is only considered when the level config sets noMatchAtAllOpen
                        // to 2.
                        if (_config.noMatchAtAllOpen == 2)
                        {
                            int streakTimes = 0;
                            // The streak count stays 0 when the inner game UI is hidden, so stage
                            // 5 can only trigger with a streak threshold of 0.
                            if (HGameUI.gameInner.isShow)
                            {
                                streakTimes = HGameUI.gameInner.rewardLogic.getContinueStreakTimes();
                            }

                            if (streakTimes >= GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType(), 1).noMatchAtAllStreakNum)
                            {
                                // Any use of prop 100 or prop 111 in this game blocks stage 5,
                                // even after the streak threshold has been reached.
                                if (_gamePropPart.getUsePropTimes(100)
                                    + _gamePropPart.getUsePropTimes(111) > 0)
                                {
                                    Ctrl.localLog("连击数达标:" + streakTimes + ",但是使用了万能牌或+5,算法不变");
                                    isStage5 = false;
                                }
                                else
                                {
                                    Ctrl.localLog("连击数达标:" + streakTimes + ",找到完全不匹配");
                                    isStage5 = true;
                                }
                            }
                        }
                        Singleton<FakeRandomController>.Instance.initNumValueFakeRandomForDesktop(getAllPreOpenDesktopNodes(), hasBackDesktopCard() > 0, desRate, isStage5); 
                    }
                    else
                    {
                        Ctrl.print("数字关卡目标未完成，纯随机");
                    }
                }
                break;
            case CardNodePosition.Spare:
            case CardNodePosition.Hand:
                {
                    //消除堆新生成的牌用桌面配置
                    if(numNode.spareGenFunc == ConstData.SpareGenFunc.Destop)
                    {
                        // Spare cards generated with the desktop rule use the desktop ratio and
                        // the more-spare algorithm instead of the hand algorithm.
                        var desRate = (getDeskCount() - 1) * 1f / _cardSceneData.getAllDesktopNodeCount();
                        Singleton<FakeRandomController>.Instance.fakeRandomForMoreSpare(getAllAvailableNumNodes(), hasBackDesktopCard() > 0, desRate);
                        break;
                    }
                    // The hand ratio does not subtract 1. With 10 of 40 cards left it is 10 / 40 =
                    // 0.25.
                    var handRate = getDeskCount() * 1f / _cardSceneData.getAllDesktopNodeCount();
                    Singleton<FakeRandomController>.Instance.initNumValueFakeRandomForHand(getAllAvailableNumNodes(), hasBackDesktopCard() > 0, handRate);
                }
                break;
            case CardNodePosition.Slot:break;
        }
    }

    /// <summary>
    /// Counts the cards on the desktop for the ratios above. Activity balloon cards are left out
    /// only while the balloon activity is running.
    /// </summary>
    int getDeskCount()
    {
        if (_levelChestTvPart.HasActivityBalloon)
        {
            int count = 0;
            _desktopSets.forEach((instanceID) =>
            {
                if (!getCardNode(instanceID).nodeData.IsActivityBalloon)
                    count++;
            });
            return count;
        }
        return _desktopSets.length();
    }

    /// <summary>
    /// 检测是否可以弹出配牌DIGLOG,默认=场上不再有消除目标时
    /// </summary>
    public void checkEndBtnState(bool checkMoreCardState = true)
    {
        // Calls made before initialisation are ignored, so the end button never changes state
        // before setup.
        if (!_inited)
            return;
        
        // End handling starts only when the spare pile is empty, no spare reward is being granted,
        // and no extra-card effect is pending. If any of these fails, the button is hidden.
        if (isSpareListEmpty() && GetGameInner().rewardLogic != null && !GetGameInner().rewardLogic.isRewardingSpareCard && ExtraCardEffectNum <= 0)
        {
            // The stage-4 flag is set whenever the spare pile is exhausted, even if the method
            // then falls through and hides the button.
            Singleton<FakeRandomController>.Instance.isDeskStage4 = true;//此时位于算法第四阶段
            // During the add-5 wild activity, the end flow runs even if a desktop card can still
            // be matched.
            if (!deskHasMatchedCard() || isAdd5WildActivity) // 需要检查场上知否有目标   isAdd5WildActivity 万能牌活动时，场上有匹配牌时，走权重替换逻辑
            {
                checkAdd5Wild();
                delayShowEndBtn(checkMoreCardState);
                if(_cardSceneGuide != null)
                {
                    _cardSceneGuide.checkAdd5Guide();
                }

                return;
            }
        }
        setEndGameActive(false);
    }

    /// <summary>
    /// Subclasses report card movement here. While it returns true, useType 22 falls through to the
    /// normal button path.
    /// </summary>
    protected virtual bool IsMoving()
    {
        return false;
    }

    public void setEndGameActive(bool isActive)
    {
        // For useType 22 there is no end button. Activating it ends the game at once with a quick
        // over, and deactivating it does nothing.
        if (_config.useType == 22 && !IsMoving())
        {
            if (isActive)
            {
                // 8. 手机端没有结算按钮和若没有可执行的移动时 
                // 修改成直接返回结算面板
                
                gameOver(EndState.quickOver);
                return;
            }
        }
        else
        {
            // Hiding the button while a wild card was offered clears the offer and brings back the
            // more-card button.
            if (isAdd5Wild && !isActive)
            {
                isAdd5Wild = false;
                HGameUI.gameInner.bottomLogic?.showMoreCardBtn();
            }
            HGameUI.gameInner.bottomLogic?.SetEndGameActive(isActive);
        }
    }
    /// <summary>
    /// The tag is not reset here. The only caller overwrites it immediately afterwards.
    /// </summary>
    private void clearSpareTimeTag()
    {
        if(spareTimeTag > 0)
            TimeDriver.instance.clearTimeOut(spareTimeTag);
    }
    public void delayShowEndBtn(bool checkMoreCardState)
    {
        // When the more-card button can still show, the end button is deferred by
        // END_BTN_DELAY_SHOW. The re-check passes false, so on the second pass it falls to
        // setEndGameActive(true) if the end conditions still hold.
        if (checkMoreCardState && GetGameInner().CanShowMoreCardBtn())
        {
            clearSpareTimeTag();      //原则上不会出现此情况,但以防万一
            // Only one deferred re-check is kept at a time, because the previous timer was cleared
            // just above.
            spareTimeTag = TimeDriver.instance.setTimeOut(() => { checkEndBtnState(false); }, END_BTN_DELAY_SHOW);                          
        }
        else
        {
            setEndGameActive(true);
        }
    }

    public bool IsAdd5WildActivity => isAdd5WildActivity;
    public bool IsAdd5Wild => isAdd5Wild;
    /// <summary>
    /// Offers a wild card through the add-5 button once per offer. isAdd5Wild stays true until
    /// setEndGameActive(false) or checkFreeAdd5Enough resets it.
    /// </summary>
    private void checkAdd5Wild()
    {
        //检查添加5免费包是否足够,够用就不添加万能牌
        if (checkFreeAdd5Enough())
        {
            return;
        }

        if (isAdd5WildActivity)
        {
            // 如果已经添加过万能牌,则直接返回
            if (isAdd5Wild)
            {
                return;
            }
            
            isAdd5Wild = true;
            // 强制禁止点击所有牌
            allclickEnable(false,false);
            HGameUI.gameInner.bottomLogic.addWildToAdd5();
        }
        else
        {
            isAdd5Wild = false;
        }
    }

    // 检查5是否足够,5或+5的数量大于当前玩法需要的-1张免费广告牌时,不再额外添加
    public bool checkFreeAdd5Enough()
    {
        // Items 111 and 1 are counted together against enterRate. For example, with enterRate 3,
        // holding 2 + 1 items counts as enough, and no wild card is added.
        if (_hme.hbag.getAllToolPropNum(new int[] {111, 1}) >= _hme.hrole.getHPartData().enterRate)
        {
            // 因为免费包足够补牌了所以仅此这一次不需要添加5
            isAdd5Wild = false;
            return true;
        }

        return false;
    }

    #region 道具使用抖动

    /// <summary>
    /// Only the first entry of the item's first use action selects which cards preview the item by
    /// shaking. Every shaken card is recorded in _shakeNodeList so that closeUseProbShake can
    /// restore it.
    /// </summary>
    public void openUseProbShake(int itemID)
    {
        var actions = GItemConfig.getG(itemID).useActions;
        if(actions == null || actions.Length == 0)
            return;
        var useType = actions[0][0];
        switch (useType)
        {
            case 102:
                // Case 102 shakes only the top hand card, and passes false for the quick-or-slow
                // flag.
                var cardNode = getTopHandNode();
                if(cardNode == null)
                    break;
                _shakeNodeList.Add(cardNode.instanceID);
                cardNode.playCardQuickOrSlowShake(useType == 101);
                break;
            case 101:
                // Case 101 shakes every desktop card that exists in the node map and is not
                // buff-locked.
                _desktopSets.forEach((insID) =>
                {
                    var node = _nodeMap.get(insID);
                    if (node != null && !node.beBuffLocked())
                    {
                        _shakeNodeList.Add(node.instanceID);
                        node.playCardQuickOrSlowShake(useType == 101);
                    }
                });
                break;
            case 103:
            case 104:
            {
                getAllOpenDesktopNodes().forEach((numNode) =>
                {
                    if (numNode != null && !numNode.beBuffLocked())
                    {
                        var suit = numNode.suit();
                        // The suit filter relies on the enum order: 103 keeps suits up to Club,
                        // and 104 keeps suits from Heart upward.
                        if ((suit <= CardSuit.Club && useType == 103)
                            || (suit >= CardSuit.Heart && useType == 104))
                        {
                            _shakeNodeList.Add(numNode.instanceID);
                            numNode.playCardQuickOrSlowShake(true);
                        }
                    }
                });
            }
                break;
            case 100:
                wildShakeCard(0);
                break;
        }
    }

    /// <summary>
    /// 检查万能牌抖动
    /// </summary>
    public void checkWildShake()
    {
    }

    /// <summary>
    /// 万能牌抖动
    /// </summary>
    /// <param name="colorType">0全部,1全黑,2全红</param>
    private void wildShakeCard(int colorType)
    {
        // The color filter passed here is 0, meaning all colors, which selects every wild desktop
        // node.
        getAllWildDesktopNodes(colorType).forEach((numNode) =>
        {
            _shakeNodeList.Add(numNode.instanceID);
            numNode.playCardQuickOrSlowShake();
        });
    }

    public void closeUseProbShake()
    {
        // Recorded IDs whose nodes have left the map are skipped. The list is cleared afterwards,
        // so a second call does nothing.
        for (var i = 0; i < _shakeNodeList.Count; i++)
        {
            var node = _nodeMap.get(_shakeNodeList[i]);
            if (node != null)
                node.playIdle();
        }
        _shakeNodeList.Clear();
    }
    #endregion
    
    #region 皇家宝藏埋点
    /// <summary>
    /// Raises the stored treasure streak points after a click, and only when the level is useType 1
    /// and treasure activity 345 is active. A missing activity or hunt config exits without
    /// changes.
    /// </summary>
    private void treasureContinueClick(CardBaseNode InNode, bool initiative = true)
    {
        if (_config.useType == 1 && _hme.treasureHunt2.isTreasureActive(345))
        {
            var firstIDs = _hme.treasureHunt2.GetFirstActivityID();
            var iData = GActivityConfig.getG(firstIDs);
            if (iData == null)
            {
                return;
            }
            int huntGroupData = iData.functionID;
            var TreasureHuntConfig = GActivityTreasureHuntConfig.getG(huntGroupData);
            if (TreasureHuntConfig == null)
            {
                return;
            }
            var pointsConfig = getGameOperateDatas(InNode, initiative);
            var adTypeValue = _hme.treasureHunt2.getAdTypeValue(huntGroupData, TreasureHuntConfig.pointsBet);
            // Points are the task progress for this operation multiplied by the ad-type value. For
            // example, progress 4 with value 2 gives 8.
            int newTreasureStreakPoints = _hme.hquest.checkGameLevelTask(TreasureHuntConfig.taskId, pointsConfig).num * adTypeValue;
            // The stored points only ever go up here, and the collect effect plays only when they
            // actually increase.
            if (HGameC.card.treasureStreakPoints < newTreasureStreakPoints)
            {
                HGameC.card.treasureStreakPoints = newTreasureStreakPoints;
                HGameUI.gameInner.collectStreakScore(InNode);
            }
        }
    }

    /// <summary>
    /// The undo counterpart of treasureContinueClick. It recomputes points from the recorded
    /// operations and only lowers the stored value. For example, stored 30 and a recomputed 20 sets
    /// 20 and refreshes the collect text.
    /// </summary>
    private void treasureReContinueClick()
    {
        if (_config.useType == 1 && _hme.treasureHunt2.isTreasureActive(345))
        {
            var firstIDs = _hme.treasureHunt2.GetFirstActivityID();
            var iData = GActivityConfig.getG(firstIDs);
            if (iData == null)
            {
                return;
            }
            int huntGroupData = iData.functionID;
            var TreasureHuntConfig = GActivityTreasureHuntConfig.getG(huntGroupData);
            if (TreasureHuntConfig == null)
            {
                return;
            }
            var adTypeValue = _hme.treasureHunt2.getAdTypeValue(huntGroupData, TreasureHuntConfig.pointsBet);
            int newTreasureStreakPoints = _hme.hquest.checkGameLevelTask(TreasureHuntConfig.taskId, _cardRandom.gameOpretaDatas).num * adTypeValue;
            if (HGameC.card.treasureStreakPoints > newTreasureStreakPoints)
            {
                HGameC.card.treasureStreakPoints = newTreasureStreakPoints;
                GetGameInner().GameInnerCollectView.setCollectText2();
            }
        }
    }
    #endregion

    /// <summary>
    /// Resetting the key to -1 makes a repeated call a no-op.
    /// </summary>
    private void ClearRefreshCardFrontTimeKey()
    {
        if (_refreshCardFrontTimeKey > 0)
        {
            TimeDriver.instance.clearTimeOut(_refreshCardFrontTimeKey);
            _refreshCardFrontTimeKey = -1;
        }
    }

    public void refreshCardBack()
    {
        // Every node in the map is re-skinned, whether or not it is on the desktop.
        _nodeMap.forEachValue((v) => { v.refreshCardBack(HGameC.card.CardBackPath); });
    }

    public void refreshCardFront()
    {
        _nodeMap.forEachValue((v) => { v.refreshCardFront(HGameC.card.RoleSkinFront); });
        // Event 667 is dispatched after a short delay, once the fronts have been swapped. The
        // timer key is kept so that ClearRefreshCardFrontTimeKey can cancel it.
        _refreshCardFrontTimeKey = TimeDriver.instance.setTimeOut(() => { _hme.dispatch(667, null); }, 200);
    }

    /// <summary>
    /// Plays the losing animation: the desktop cards flip face-down and fall off the screen. The
    /// scene is paused, touch is disabled for the 30000 duration, and gyro tilt is turned off
    /// first, so no input or tilt fights the tweens.
    /// </summary>
    public void LoseEffectShow()
    {
        if (_levelChestTvPart != null)
            _levelChestTvPart.onBalloonOpenFail();
        pause(true);
        GUIControl.setTouchEnabled(false, 30000);
        isOpenGyro = false;
        float minPosY = int.MaxValue, maxPosY = int.MinValue;
        // The first pass finds the vertical range of the cards that will fall, leaving out balloon
        // cards and rectangle cards.
        _desktopSets.forEach((id) =>
        {
            var node = _nodeMap.get(id);

            // 气球牌
            if (node.nodeData.IsActivityBalloon)
                return;
            
            // 矩形卡的每个孩子都会走这个逻辑,但是只有最底下的会发射
            if (node.nodeType == NodeType.RectangleCard)
                return;

            if (node.transform.localPosition.y < minPosY)
                minPosY = node.transform.localPosition.y;
            if (node.transform.localPosition.y > maxPosY)
                maxPosY = node.transform.localPosition.y;
        });

        var unitDur = 0.5f;
        float delta = 0;
        // delta spreads the start times over 0.5 seconds from the lowest card to the highest. For
        // example, min -300 and max 200 give delta 0.001, so a card at y = 200 starts 0.5 seconds
        // after the lowest one. If all cards share one height, every card starts at 0.
        if (maxPosY > minPosY)
            delta = unitDur / (maxPosY - minPosY);
        Sequence _LoseEffectSequence = DOTween.Sequence();

        _desktopSets.forEach((id) =>
        {
            var node = _nodeMap.get(id);

            // 气球牌(气球牌的失败是通过外部气球分支判断的)
            if (node.nodeData.IsActivityBalloon)
                return;

            // Rectangle cards are hidden instead of animated.
            if (node.nodeType == NodeType.RectangleCard)
            {
                node.transform.gameObject.SetActive(false);
                return;
            }

            var cardNode = node as CardNumConnectNode;
            cardNode?.removeHandles();
            node.setBackActive(true);
            node.CanClick = false;
            var du = (node.transform.localPosition.y - minPosY) * delta;

            // Random.Range with int arguments excludes the maximum, so the sign factor is -1 or 1.
            // The horizontal drift is therefore 0 to 199 units to either side, while each card
            // drops 2000 units.
            var targetPosX = (Random.Range(0, 200) * (Random.Range(0, 2) * 2 - 1));
            var tmpPos = node.transform.localPosition - new Vector3(targetPosX, 2000);
            // The spin is 90 to 179 degrees in a random direction. The move and the spin share the
            // same start time and a one-second duration.
            var rotationZ = Random.Range(90, 180) * (Random.Range(0, 2) * 2 - 1);
            Vector3 aroundVector = new Vector3(0, 0, rotationZ);
            _LoseEffectSequence.Insert(du, node.transform.DOLocalMove(tmpPos, 1).SetEase(Ease.InCirc));
            _LoseEffectSequence.Insert(du, node.transform.DORotate(aroundVector, 1).SetEase(Ease.InCirc));
        });
    }


    /// <summary>
    /// Builds the tilt weight for each desktop card from the number of nodes above it, with a floor
    /// of 0.2. For example, a card under 3 nodes gets 3 and moves 15 times as far as an uncovered
    /// card, which gets 0.2.
    /// </summary>
    protected virtual void CopyDesktopData()
    {
        deskSet = new Dictionary<int, float>();
        _desktopSets.forEach((key) =>
        {
            if (_nodeMap.contains(_nodeMap.@get(key).instanceID))
            {
                float tempValue = _nodeMap.get(key).nodeData.upNodes.Count;
                if (tempValue < 0.2f)
                {
                    tempValue = 0.2f;
                }

                deskSet.Add(_nodeMap.get(key).instanceID, tempValue);
            }
        });
    }

    /// <summary>
    /// The first three ticks only sample acceleration, and the last sample becomes the neutral
    /// baseline. From the fourth tick on, each tick applies tilt through LateUpdate.
    /// </summary>
    void GyroTicks()
    {
        if (!isOpenGyro)
            return;
        if (num >= 3)
        {
            LateUpdate();
            return;
        }

        startGra = Input.acceleration;
        num += 1;
    }

    void LateUpdate()
    {
        // Orientation is measured relative to the baseline, so the device position when the game
        // started reads as level.
        m_MobileOrientation = Input.acceleration - startGra;

        // The target is eased 20% toward the raw tilt on each call, and only for the x/y axis
        // pairing. Other pairings keep the previous target.
        if (motionAxial1 == MotionAxial.x && motionAxial2 == MotionAxial.y)
        {
            // 矫正中心
            m_tagerTransform.y = Mathf.Lerp(m_tagerTransform.y, -m_MobileOrientation.x * maxturnSpeed, 0.2f);
            m_tagerTransform.x = Mathf.Lerp(m_tagerTransform.x, m_MobileOrientation.y * maxTilt, 0.2f);
        }


        m_tagerPos.x = m_tagerTransform.y;

        m_tagerPos.y = -m_tagerTransform.x;

        m_tagerPos.z = 0;

        // Only cards with an entry in deskSet move, so cards added after CopyDesktopData stay put.
        // Cards that are mid-move are skipped, so tilt does not fight their tweens.
        if (motionMode == MotionMode.Postion && _desktopSets != null)
        {
            _desktopSets.forEach((id) =>
            {
                if (deskSet.ContainsKey(id) && deskSet[id] > 0.19f)
                {
                    _node = _nodeMap.get(id);
                    if (_node != null && !_node.isMoving)
                    {
                        m_mid = m_tagerPos * posRate * deskSet[id] * 0.18f;
                        // Negative vertical offsets are clamped to 0, so tilt never pushes a card
                        // below its original position.
                        if (m_mid.y < 0)
                            m_mid.y = 0;
                        // Each card eases toward its original position plus the offset, at 0.02 ×
                        // sensitivity per call.
                        _node.transform.localPosition = Vector3.Lerp(_node.transform.localPosition,
                            m_mid + _node._originalPosition, 0.02f * sensitivity);
                    }
                }
            });
        }
    }

    #region 分档引导

    public CardSceneGuide CardSceneGuide => _cardSceneGuide;
    
    /// <summary>
    /// 是否存在卡牌目标升级引导节点
    /// </summary>
	public bool HasGuideCardStep => _hasGuideCardStep;
    
    public void operateClick()
    {
        _cardSceneGuide.operateClick();
    }

    public void OpenOtherUI()
    {
        _cardSceneGuide.OpenOtherUI();
    }

    /// <summary>
    /// 帧检查引导
    /// </summary>
    private void onFrameCheckGuide(int delay)
    {
        // Guide checks are skipped until the scene reports ready.
        if (!ready)
            return;
        _cardSceneGuide.onFrameCheckGuide(delay);
    }

    #endregion

    #region 蜘蛛牌控制
    private void initSpiderData()
    {
        GenSpider = false;
    }

    public void SetSpiderInstanceId(int instanceId)
    {
        // The restore record is refreshed right after the ID changes, so it stays in step with the
        // ID. Passing -1 clears the ID.
        SpiderInstanceId = instanceId;
        HGameC.cardRestore.RefreshSpider();
    }
    
    /// <summary>
    /// 初始化蜘蛛牌
    /// </summary>
    private void initSpider()
    {
        // Clears all spider state for a new board and derives DeskHasSpider from the current
        // desktop, so a restored board keeps an existing marker.
        spiderBuffData = null;
        tmpTutorialSpiderCard = null;
        IsSpiderMoving = false;
        DeskHasSpider = checkDeskHasSpider();
        HGameC.cardRestore.RefreshSpider();
    }

    /// <summary>
    /// 当翻开蜘蛛牌时候执行逻辑
    /// </summary>
    public void turnOneSpider(CardBaseNode spiderCard)
    {
        // Cards that are not on the desktop are ignored. The marker (buff 12) is added only when
        // no desktop card carries it yet.
        if (!_desktopSets.contains(spiderCard.instanceID))
            return;
        if (!DeskHasSpider)
        {
            spiderCard.addBuff(12);
            DeskHasSpider = true;
        }
    }

    /// <summary>
    /// 补充一张蜘蛛牌(没有的时候触发)
    /// </summary>
    protected void addOneSpider()
    {
        // Re-derives DeskHasSpider from the table, then places buff 12 on one random top-layer
        // spider-type card, if any exists.
        GenSpider = false;
        DeskHasSpider = checkDeskHasSpider();
        var sList = new SList<CardBaseNode>();
        
        foreach (var instanceID in _desktopSets)
        {
            var cardNode = _nodeMap.get(instanceID);
            if (cardNode != null && cardNode.nodeData.type == NodeType.Spider && cardNode.isTop())
            {
                sList.add(cardNode);
            }
        }

        if (sList.Count > 0)
        {
            sList.get(MathUtils.randomInt(sList.Count)).addBuff(12);
            DeskHasSpider = true;
        }
    }

    /// <summary>
    /// 更换spider的位置，原先的spider牌失去标记
    /// </summary>
    /// <param name="spiderInstanceID"></param>
    public void changeSpiderPos(int spiderInstanceID)
    {
        foreach (var instanceId in _desktopSets)
        {
            var cardNode = _nodeMap.get(instanceId);
            if (cardNode != null
                && cardNode.nodeData.type == NodeType.Spider)
            {
                // Exactly the chosen card keeps buffID 12, and every other spider-type card on the
                // desktop is set to 0. Only the stored ID changes; live buffs are not touched.
                cardNode.nodeData.buffID = cardNode.instanceID == spiderInstanceID ? 12 : 0;
            }
        }
    }

    /// <summary>
    /// 检查场上是否存在Spider牌
    /// </summary>
    /// <returns></returns>
    private bool checkDeskHasSpider()
    {
        var sList = new SList<CardBaseNode>();
        foreach (var instanceID in _desktopSets)
        {
            var cardNode = _nodeMap.get(instanceID);
            if (cardNode != null && cardNode.nodeData.type == NodeType.Spider)
            {
                sList.add(cardNode);
            }
        }
        for(int i = 0; i < sList.Count; ++i)
        {
            // Either a live buff or a stored buffID of 12 counts, so markers moved by
            // changeSpiderPos are also detected.
            if (sList[i].hasBuff(12) || sList[i].nodeData.buffID == 12)
            {
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// 回退蜘蛛牌操作
    /// </summary>
    /// <param name="cardBaseNode">要回退的卡牌</param>
    private void backOperateSpider(CardBaseNode cardBaseNode)
    {
        // Restores the marker when a removed spider card is undone. The buff goes to the last
        // instance in passInstanceList, together with the data saved at removal.
        if (spiderBuffData != null && spiderBuffData.passInstanceList.Count > 0)
        {
            CardNumSpiderNode tmpNode = cardBaseNode as CardNumSpiderNode;
            if (tmpNode != null && tmpNode.IsRemoveSpider)
            {
                tmpNode.IsRemoveSpider = false;
                CardBaseNode lastNode = getCardNode(spiderBuffData.passInstanceList[spiderBuffData.passInstanceList.Count - 1]);
                if (lastNode != null)
                {
                    DeskHasSpider = true;
                    // GenSpider stops a second undo in the same cycle from adding the buff again.
                    // addOneSpider and initSpiderData reset it.
                    if (!GenSpider)
                    {
                        GenSpider = true;
                        lastNode.addBuff(12, spiderBuffData);
                    }
                    spiderBuffData = null;
                }
            }
        }
    }
    
    /// <summary>
    /// 清除所有的蜘蛛牌
    /// </summary>
    /// <returns></returns>
    public bool removeAllSpider()
    {
        var sList = new SList<CardBaseNode>();
        foreach (var instanceID in _desktopSets)
        {
            var cardNode = _nodeMap.get(instanceID);
            if (cardNode != null && cardNode.nodeData.type == NodeType.Spider)
            {
                sList.add(cardNode);
            }
        }

        // Clearing only happens when exactly two spider-type cards remain on the desktop. Any
        // other count returns false and keeps the marker.
        if (sList.Count == 2)
        {
            Ctrl.localLog("蜘蛛牌全清除");
            DeskHasSpider = false;
            SetSpiderInstanceId(-1);
            HGameC.cardRestore.RefreshSpider();
            for(int i = 0; i < sList.Count; ++i)
            {
                if (sList[i].hasBuff(12))
                {
                    // The buff data is saved before removal, so that backOperateSpider can restore
                    // it on undo.
                    spiderBuffData = sList[i].getBuffData(12);
                    
                    //蜘蛛牌移除时机
                    GameC.guide.triggerEvent(1109);
                    
                    // Outside the tutorial pause the buff is removed at once. Otherwise the card
                    // is parked until refreshTutorialSpider confirms the removal.
                    if (HGameC.tutorial.GetSpiderContinue())
                    {
                        sList[i].removeBuff(12);
                    }
                    else
                    {
                        tmpTutorialSpiderCard = sList[i];
                    }

                    // The result is true only if one of the two cards carried buff 12. The desktop
                    // flag and the ID are cleared either way.
                    return true;
                }
            }
        }

        return false;
    }
    
    /// <summary>
    /// 教学选择时蜘蛛牌确认
    /// </summary>
    public void refreshTutorialSpider()
    {
        // Completes a removal that removeAllSpider deferred. Calling it again does nothing,
        // because the parked card is cleared.
        if (tmpTutorialSpiderCard != null)
        {
            tmpTutorialSpiderCard.removeBuff(12);
            tmpTutorialSpiderCard = null;
        }
    }
    #endregion

    #region 魔术师
    private void initMagic()
    {
        _cacheMagicDatas.Clear();
    }

    private void backOperateMagic(CardBaseNode cardBaseNode)
    {
        // Undo re-adds buff 13 with the data cached at removal and updates the restore record. It
        // then drops the cache entry, so each removal can be undone once.
        if (_cacheMagicDatas.ContainsKey(cardBaseNode.instanceID))
        {
            CardBaseNode tmpNode = getCardNode(cardBaseNode.instanceID);
            NodeBuffData data = _cacheMagicDatas[cardBaseNode.instanceID];
            tmpNode.addBuff(13, data);
            HGameC.cardRestore.RefreshBuff(cardBaseNode.instanceID, data, false);
            _cacheMagicDatas.Remove(cardBaseNode.instanceID);
        }
    }

    /// <summary>
    /// 存储消除魔术师数据
    /// </summary>
    /// <param name="cardBaseNode"></param>
    /// <param name="nodeBuffData"></param>
    public void removeMagic(CardBaseNode cardBaseNode, NodeBuffData nodeBuffData)
    {
        // Removal caches the buff data by instance ID for backOperateMagic.
        _cacheMagicDatas.Add(cardBaseNode.instanceID, nodeBuffData);
    }
    #endregion

    #region 捣蛋鬼
    /// <summary>
    /// 执行捣蛋鬼逻辑
    /// </summary>
    /// <param name="cardBaseNode">移除捣蛋鬼牌</param>
    /// <param name="removeCallBack">移除捣蛋鬼卡牌回调</param>
    public void removeMakeTrouble(CardBaseNode cardBaseNode, Action removeCallBack)
    {
        //清除操作
        clearOperate();
        allclickEnable(false, false);
        _makeTroubleCard = cardBaseNode;
        // The trouble card is registered as a hand card in the restore record, but only when
        // recording is allowed.
        if (HGameC.cardRestore.CheckIsCanRecord())
        {
            HGameC.cardRestore.AddHandCard(_makeTroubleCard.instanceID);
        }
        // The final cleanup re-enables clicks, turns the trouble card into a hand card, and drops
        // the step tool and every shuffle cache.
        Action callBack = () =>
        {
            this.allclickEnable(true, true);
            cardBaseNode.initDeskToHandAim();
            if(_stepTool != null)
            {
                _stepTool = null;
            }
            _makeTroubleFrontIds = null;
            _makeTroubleCacheCardIDs = null;
            _makeTroubleCacheCardPosition = null;
        };
        
        //构建正面牌
        _makeTroubleFrontIds = new List<int>();
        // Only face-up desktop cards other than the trouble card are flipped and re-rolled.
        _desktopSets.forEach((instanceID) =>
        {
            var node = _nodeMap.get(instanceID);
            if (node is {} && node.isFront() && node.instanceID != cardBaseNode.instanceID)
            {
                _makeTroubleFrontIds.Add(instanceID);// 添加牌区内的正面牌
            }
        });
        
        // With no face-up cards there is nothing to shuffle. In that case the removal and the
        // cleanup run immediately, in the same order as steps 5 and 6.
        if (_makeTroubleFrontIds.Count > 0)
        {
            //构造流程
            _stepTool = new StepTool();
            
            _makeTroubleCacheCardIDs = new List<int>();
            _makeTroubleCacheCardPosition = new Dictionary<int, Vector3>();
            // Balloon cards are not collected into the pile, so they keep their place during the
            // shuffle.
            _desktopSets.forEach((instanceID) =>
            {
                var node = _nodeMap.get(instanceID);
                if (instanceID != cardBaseNode.instanceID && !node.nodeData.IsActivityBalloon)
                    _makeTroubleCacheCardIDs.Add(instanceID);//添加回收牌堆ID
            });
            // Home positions are saved for every desktop card except the trouble card, including
            // balloon cards.
            _desktopSets.forEach((instanceID) =>
            {
                var node = _nodeMap.get(instanceID);
                if (node != null && node.instanceID != cardBaseNode.instanceID)
                {
                    _makeTroubleCacheCardPosition.Add(node.instanceID, node.transform.localPosition);
                }
            });
        
            //主牌去到中间
            _stepTool.addStep(1, () => { this.CardToCenter(cardBaseNode); });
            // Steps run in order: center the trouble card, gather the pile, flip the faces down
            // and re-roll them, deal the cards back, remove the trouble card and flip the faces
            // up, then clean up. Each step's code calls completeStep with its own number when its
            // animation ends.
            _stepTool.addNext(2, () => { this.StartCoroutine(this.MakeTroubleRecycle()); });
            _stepTool.addNext(3, () => { this.MakeTroubleFrontToBack(); });
            _stepTool.addNext(4, () => { this.StartCoroutine(this.MakeTroubleDeal());});
            _stepTool.addNext(5, () =>
            {
                removeCallBack?.Invoke();
                this.MakeTroubleBackToFront();
            });
            _stepTool.addNext(6, () =>
            {
                callBack?.Invoke();
                // callBack is set to null after it runs, so the captured cleanup cannot run twice.
                callBack = null;
            });
            _stepTool.checkStep();
        }
        else
        {
            removeCallBack?.Invoke();
            callBack?.Invoke();
            callBack = null;
        }
        
        
    }

    /// <summary>
    /// 手牌放置到中间
    /// </summary>
    /// <param name="cardBaseNode"></param>
    private void CardToCenter(CardBaseNode cardBaseNode)
    {
        // Moving the node to the last sibling draws it above the other cards while it travels to
        // the center.
        cardBaseNode.transform.SetAsLastSibling();
        cardBaseNode.transform.DOLocalMove(Vector3.zero, 0.4f).SetEase(Ease.InCubic).onComplete +=
            () =>
            {
                // The card is only changed toward its hand state once it reaches the center, and
                // only then does step 1 complete.
                cardBaseNode.changeDeskToHandAim();
                _stepTool.completeStep(1);
            };
    }
    
    /// <summary>
    /// 回收牌堆动画
    /// </summary>
    private System.Collections.IEnumerator MakeTroubleRecycle()
    {
        WaitForSeconds wait = new WaitForSeconds(CardResource.MAKE_TROUBLE_NODE_ANIM_SPACE_TIME_F);
        // Cards travel to the center one after another in reverse order, spaced by
        // MAKE_TROUBLE_NODE_ANIM_SPACE_TIME_F. Their buff transforms are scaled down while they
        // are gathered.
        for (int i = _makeTroubleCacheCardIDs.Count - 1; i >= 0; i--)     
        {
            int instanceID = _makeTroubleCacheCardIDs[i];
            CardBaseNode cardBaseNode = _nodeMap.get(instanceID);
            if (cardBaseNode is {})
            {
                cardBaseNode.SetBuffTransformScale(false);
                cardBaseNode.transform.DOLocalMove(Vector3.zero, 0.4f).SetEase(Ease.InCubic);
            }

            yield return wait;
        }

        // The extra 0.4-second wait matches the move duration, so the last card has arrived before
        // step 2 completes.
        wait = new WaitForSeconds(0.4f); //等待移动结束
        yield return wait;
        _stepTool.completeStep(2);
    }

    /// <summary>
    /// 执行正面转背面
    /// </summary>
    private void MakeTroubleFrontToBack()
    {
        // count counts down one per flip callback, so step 3 completes only after every card has
        // turned face-down.
        int count =  _makeTroubleFrontIds.Count;
        for (int i = 0; i < _makeTroubleFrontIds.Count; i++)
        {
            int index = _makeTroubleFrontIds[i];
            CardBaseNode deskNode = _nodeMap.get(index);
            deskNode.SetIsExecuteMakeTrouble(true);
            deskNode.turnFrontToBack(null,() =>
            {
                // 将出现的转换牌转换为对应值或者花色
                if (deskNode is CardNumNode numNode)
                {
                    if (numNode.hasBuff(10))
                    {
                        // A recorded result for this trouble card is replayed, so playback
                        // reproduces the same values. Otherwise a new value is rolled and
                        // recorded. Cards with buff 10 have their suit changed; all other cards
                        // have their number changed.
                        if (HGameC.cardRecord.CheckMakeTroubleCanPlayback(_makeTroubleCard.instanceID))
                        {
                            numNode.SetCrimpSuit((CardSuit)HGameC.cardRecord.GetMakeTroubleValue(_makeTroubleCard.instanceID,numNode.instanceID));
                        }
                        else
                        {
                            numNode.RandomCrimp();
                            HGameC.cardRecord.RecordMakeTrouble(_makeTroubleCard.instanceID,numNode);
                        }
                    }
                    else
                    {
                        if (HGameC.cardRecord.CheckMakeTroubleCanPlayback(_makeTroubleCard.instanceID))
                        {
                            numNode.SetOriginalNum(HGameC.cardRecord.GetMakeTroubleValue(_makeTroubleCard.instanceID,numNode.instanceID));
                        }
                        else
                        {
                            numNode.RandomNumValue();
                            numNode.recordRestoreInfo();
                            HGameC.cardRecord.RecordMakeTrouble(_makeTroubleCard.instanceID,numNode);
                        }
                    }
                }

                if (--count <= 0)
                {
                    // Restore info is recorded once, after the last card has been re-rolled.
                    RecordRestoreInfo(false);
                    _stepTool.completeStep(3);
                }
            });
        }
    }
    
    /// <summary>
    /// 继续发牌
    /// </summary>
    /// <returns></returns>
    private System.Collections.IEnumerator MakeTroubleDeal()
    {
        WaitForSeconds wait = new WaitForSeconds(CardResource.MAKE_TROUBLE_NODE_ANIM_SPACE_TIME_F);
        // Cards are dealt back in forward order, which is the reverse of the gathering order, each
        // to the position saved before the shuffle.
        for (int i = 0; i < _makeTroubleCacheCardIDs.Count; i++)
        {
            int index = _makeTroubleCacheCardIDs[i];
            CardBaseNode cardBaseNode = _nodeMap.get(index);
            if (cardBaseNode is {})
            {
                Vector3 targetPos = _makeTroubleCacheCardPosition[index];
                cardBaseNode.transform.DOLocalMove(targetPos, 0.4f).SetEase(Ease.InCubic);
            }
            
            yield return wait;
        }
        wait = new WaitForSeconds(0.4f);
        yield return wait;
        _stepTool.completeStep(4);
    }

    private void MakeTroubleBackToFront()
    {
        // Step 5 completes 500 time units after the last card turns face-up. A board with no
        // face-up cards never reaches this method.
        int count = _makeTroubleFrontIds.Count;
        for (int i = 0; i < _makeTroubleFrontIds.Count; i++)
        {
            int index = _makeTroubleFrontIds[i];
            CardBaseNode node = _nodeMap.get(index);
            node.turnBackToFront(null,() =>
            {
                if (--count <= 0)
                {
                    ShineEngine.TimeDriver.instance.setTimeOut(() => { _stepTool.completeStep(5); }, 500);
                }
            });
            // The trouble flag is cleared as soon as each flip starts, not when it finishes.
            node.SetIsExecuteMakeTrouble(false);
        }

        // The buff transforms of the gathered cards are scaled back up. This reverses the
        // scale-down done in MakeTroubleRecycle.
        for (int i = _makeTroubleCacheCardIDs.Count - 1; i >= 0; i--)     
        {
            int index = _makeTroubleCacheCardIDs[i];
            CardBaseNode cardBaseNode = _nodeMap.get(index);
            if (cardBaseNode is {})
            {
                cardBaseNode.SetBuffTransformScale(true);
            }
        }
    }
    #endregion
}
