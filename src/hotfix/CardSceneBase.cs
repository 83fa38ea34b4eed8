/*
 * Runs several in-level card-scene features that share the scene's card maps and state: a
 * one-second gift-pack countdown driven by TimeDriver that notifies subscribed handlers and then
 * advances _giftPackState, followed by consumption of the gift-pack prop and the extra collectible
 * drops tied to the five-card tool. CheckMoreCardFiveDropItem must fill
 * _useMoreCardFiveAddDropItemNums and _curMoreCardFiveDropItemId before UseMoreCardFiveAddDropItem
 * can grant anything. The code also writes restore snapshots and persists staged desk and spare
 * counts and streak records for analytics. It handles the wild prop, which creates a hand card and
 * animates it in. The black-hole prop runs as a coroutine that repeatedly picks a random open desk
 * card, eliminates it, waits for the animation and logs one result per pass. All of these read and
 * write _nodeMap, _desktopSets, _handList and _spareList, which hold instance ids mapped to
 * CardBaseNode objects.
 */
using cpShrinkAssets.hotfix;
using Shine;
using ShineEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Shine.Assets;
using TriPeaks;
using Random = UnityEngine.Random;
using UnityEngine;
using System.Text;
using CodeHotUpdate;
using gamepol;
using GamePlus.Analysis;
using GamePlus.utils;
using TriPeaks.Card;
using cpBuff;
using TriPeaks.Global;
using TriPeaks.HintSystem;
using TriPeaks.EnumDeclare;
using EnumDeclare = TriPeaks.EnumDeclare;
using Debug = UnityEngine.Debug;

using hotfix;
    public partial class CardSceneBase
    {
        /// <summary>
        /// Starts the countdown at most once, because a state at or past CountDown returns early.
        /// The remaining seconds come from _giftPackOAConfig.showInterval, and the absolute end
        /// time is stored in milliseconds; for example, showInterval 30 at time T gives an end of T
        /// + 30000.
        /// </summary>
        public void GiftPackCDStart()
        {
            // This depends on the order of the GiftPackState enum: CountDown and every later
            // state, including the ended states, make the call a no-op, so a finished countdown
            // cannot restart.
            if (_giftPackState >= GiftPackState.CountDown)
                return;
            // A value of -1 means no timer is running. Clearing an existing timer first stops two
            // intervals from both decrementing _giftPackInterval, which would make the countdown
            // run twice as fast.
            if (_giftPackSecondIndex != -1)
            {
                TimeDriver.instance.clearInterval(_giftPackSecondIndex);
            }

            EventTracker.Instance().LogEvent("add_five_package_appear");
            EventTracker.Instance().LogEventThinkData("add_five_package_appear");
            // The state changes before the timer is scheduled, so a second call made in between
            // already hits the guard above.
            SetGiftPackState(GiftPackState.CountDown);
            HGameC.playerSave.setStringLong(ConstData.GIFT_PACK_TRIGGER_SHOW_TIME,DateControl.getTimeMillis());
            _giftPackInterval = _giftPackOAConfig.showInterval;
            _giftPackEndTimeKey = _giftPackInterval * 1000 + DateControl.getTimeMillis();
            // The handle is kept so that OnGiftPackInterval can stop this timer when it reaches
            // the end, and a later start can clear it.
            _giftPackSecondIndex = TimeDriver.instance.setInterval(OnGiftPackInterval, 1000);
        }

        /// <summary>
        /// The handler receives the current remaining seconds right away, so a view that subscribes
        /// late shows the correct value without waiting for the next tick. It stays subscribed
        /// until RemoveGiftPackCountDown is called with the same delegate.
        /// </summary>
        public void RegisterGiftPackCountDown(Action<int> handler)
        {
            _giftPackCountDownHandler += handler;
            handler?.Invoke(_giftPackInterval);
        }

        public void RemoveGiftPackCountDown(Action<int> handler)
        {
            _giftPackCountDownHandler -= handler;
        }

        /// <summary>
        /// Called once per second. Handlers see each value down to 0, and the end fires when the
        /// counter drops below 0. For example, starting at 3, handlers get 2, 1 and 0, and the
        /// fourth tick reaches -1 and ends the countdown, so the end comes interval + 1 seconds
        /// after the start.
        /// </summary>
        void OnGiftPackInterval(int delay)
        {
            _giftPackInterval--;
            if (_giftPackInterval < 0)
            {
                // The state is set to CountDownEnd before the end event fires, so listeners of
                // GiftPackCountDownEndHandler already see the new state.
                SetGiftPackState(GiftPackState.CountDownEnd);
                GiftPackCountDownEndHandler?.Invoke();
                if (_giftPackSecondIndex != -1)
                {
                    TimeDriver.instance.clearInterval(_giftPackSecondIndex);
                }
            }
            else
            {
                _giftPackCountDownHandler?.Invoke(_giftPackInterval);
            }
        }
        
        /// <summary>
        /// Keeps the reward id for CheckHasGiftPackProp, which acts only while the state is
        /// HasGiftPackProp.
        /// </summary>
        public void SetRefreshGiftPackProp(int rewardId)
        {
            _giftPackRewardID = rewardId;
            SetGiftPackState(GiftPackState.HasGiftPackProp);
        }
        
        /// <summary>
        /// Finishes a pending gift pack. The prop id is read from the second entry of the reward
        /// config. A bag item matching that id is used offline and logged as an add-five action.
        /// The state then always ends as End, play returns to the game, and the five-card drop
        /// items are granted.
        /// </summary>
        public void CheckHasGiftPackProp()
        {
            if (_giftPackState != GiftPackState.HasGiftPackProp)
                return;
            var rd = RewardConfig.get(_giftPackRewardID);
            // With fewer than two reward items the method logs an error and returns without
            // changing state, so the scene stays in HasGiftPackProp and none of the steps below
            // run.
            if (rd.items.Length < 2)
            {
                Ctrl.errorLog($"奖励配置Id:{_giftPackRewardID},有问题，第二位置没有配置手牌礼包，");
                return;
            }
            var propId = rd.items[1].key;
            // The list fetched with arguments 111 and 1 is searched below for the entry whose id
            // equals propId.
            var hasItemList = HGameC.player.hbag.getToolItemList(111, 1);
            if (hasItemList.Count > 0)
            {
                // This state is set before the item is used, so code reached from UserItemOffline
                // or addFiveActionLog sees IsUseGiftPack() return true. It is overwritten with End
                // before this method returns, and it is set even when no item matches propId.
                SetGiftPackState(GiftPackState.UseGiftPackProp);
                ItemData tempItemData = null;
                // Every match overwrites tempItemData, so if several entries share propId the last
                // one is used.
                hasItemList.forEach((itemData => {
                    if (itemData.id == propId)
                    {
                        tempItemData = itemData;
                    }
                }));
                if (tempItemData != null)
                {
                    HGameC.player.hbag.UserItemOffline(tempItemData, true);
                    GetGameInnerBase().GetMoreCardTool().addFiveActionLog(HGameInnerBottomUILogic.AddFiveActionType.GiftPack, true);
                }
            }
            else
            {
                Ctrl.errorLog("奖励有问题，没有角色行为类型为111的手牌");
            }
            // Both the found and not-found branches reach this point, so the flow always closes.
            // The order matters: End first, then backToGame, then the drop grant.
            SetGiftPackState(GiftPackState.End);
            backToGame();
            UseMoreCardFiveAddDropItem();
        }

        /// <summary>
        /// True only during the short window inside CheckHasGiftPackProp between UseGiftPackProp
        /// and End.
        /// </summary>
        public bool IsUseGiftPack()
        {
            return _giftPackState == GiftPackState.UseGiftPackProp;
        }

        /// <summary>
        /// Closes the gift-pack flow unless a prop is waiting in HasGiftPackProp, which is left for
        /// CheckHasGiftPackProp to finish.
        /// </summary>
        public void SetGiftPackTestBEnd()
        {
            if (_giftPackState == GiftPackState.HasGiftPackProp)
                return;
            SetGiftPackState(GiftPackState.End); 
        }

        #region 手牌礼包盲盒收集物激活

        /// <summary>
        /// Grants the drops prepared by CheckMoreCardFiveDropItem, then plays the icon flight and
        /// re-enables clicks. When no drop item was chosen it returns early and does not re-enable
        /// clicks here.
        /// </summary>
        public void UseMoreCardFiveAddDropItem()
        {
            if (_curMoreCardFiveDropItemId <= 0)
                return;
            _useMoreCardFiveAddDropItemNums.forEach((k, v) =>
            {
                HGameC.player.collectExchange.addFunctionCollectData(k, v);
                if (k == 921)
                {
                    // Besides the collect data, item 921 also increases entry 2 of the activity
                    // box's LevelDropKeyFromMap by the same count.
                    HGameC.player.activityBox.LevelDropKeyFromMap[2] += v;
                }
            });
            // The count shown on the flight comes from the wild-prop global, not from the values
            // in _useMoreCardFiveAddDropItemNums.
            int num = GGlobal.useWildAddDropItemNum;
            var callName = "useAddDropItem";
            string iconUrl = HGameC.player.collectExchange.getItemIcon(_curMoreCardFiveDropItemId);
            int time = GGlobal.useWildAddDropItemFlyTime;
            GetGameInner().FlyToCollectBag2(_curMoreCardFiveDropItemId, num, callName, iconUrl, time);
            allclickEnable(true, true);
        }

        /// <summary>
        /// Chooses the collectible dropped by the five-card tool and caches it in
        /// _curMoreCardFiveDropItemId. Configs are visited in ascending id order, and the first one
        /// with a positive count becomes the result. For example, with ids 5 (count 0), 7 (count 2)
        /// and 9 (count 3): in single mode the result is 7 and the map is {7:2}; in all-items mode
        /// the result is still 7 and the map is {7:2, 9:3}.
        /// </summary>
        public int CheckMoreCardFiveDropItem()
        {
            // A positive cached id is returned without rebuilding the map. A result of 0 is not
            // cached as a hit, so later calls evaluate again.
            if (_curMoreCardFiveDropItemId > 0)
                return _curMoreCardFiveDropItemId;
            _curMoreCardFiveDropItemId = 0;
            // Only levels whose use type is FIVE_TYPE get a drop. For other types 0 is returned
            // and the map is left as it was.
            if (_config.useType != Conditions.GameUesType.FIVE_TYPE)
                return 0;
            var result = 0;
            if (_useMoreCardFiveAddDropItemNums == null)
                _useMoreCardFiveAddDropItemNums = new SMap<int, int>();
            _useMoreCardFiveAddDropItemNums.clear();
            var configs = new List<GLevelDropItemConfig>();
            GLevelDropItemConfig.getGDic().forEachValue(config => configs.Add(config));
            // Sorting by id makes the choice independent of the dictionary's iteration order.
            configs.Sort((c1, c2) => c1.id.CompareTo(c2.id));
            for (int i = 0; i < configs.Count; i++)
            {
                var config = configs[i];
                if (config.id == 921 && !_hme.activityBox.CanDropKey(config.id))
                    continue;
                if (!HGameC.player.collectExchange.CheckDropItemFunctionIsOpen(config.id))
                    continue;
                // mainEnterRate is used as a 1-based index into the per-rate counts, so a rate of
                // 1 reads element 0.
                var num = config.useMoreCardFiveAddNum[(int)_hme.hrole.mainEnterRate-1];
                // The check result <= 0 lets only the first qualifying config become the result.
                // In single mode that config is the only entry recorded, and the loop stops there.
                if (result <= 0 && num > 0)
                {
                    result = config.id;
                    if (!GGlobal.useMoreCardFiveAddAllDropItem)
                    {
                        _useMoreCardFiveAddDropItemNums.put(config.id, num);
                        break;
                    }
                }

                // In all-items mode every config with a positive count is recorded, including the
                // one chosen as the result.
                if (GGlobal.useMoreCardFiveAddAllDropItem && num > 0)
                    _useMoreCardFiveAddDropItemNums.put(config.id, num);
            }
            _curMoreCardFiveDropItemId = result;
            return result;
        }

        #endregion

        #region 断线重连

        /// <summary>
        /// Restores the buy and use counters before the restore coroutine starts. Unity runs a
        /// coroutine up to its first yield inside StartCoroutine, so that first part of
        /// restoreStart runs before GiftPackInit.
        /// </summary>
        void GameRestoreStart()
        {
            HGameC.cardRestore.RestoreBuyPropTimes();
            HGameC.cardRestore.RestoreUsePropTimes();
            GameC.guide.triggerEvent(1114);
            StartCoroutine(restoreStart());
            GiftPackInit();
        }

        public HGameInnerUI GetGameInner()
        {
            return HGameC.card.GetGameInnerUI();
        }

        public HGameInnerUIBase GetGameInnerBase()
        {
            return HGameC.card.GetGameInnerBase();
        }

        /// <summary>
        /// Each node writes its own restore data first. When spareAndHand is set, the spare and
        /// hand lists are refreshed next. SaveMemento runs last so the saved snapshot includes
        /// both.
        /// </summary>
        public void RecordRestoreInfo(bool spareAndHand = false)
        {
            _nodeMap.forEachValue(cardBaseNode => cardBaseNode.recordRestoreInfo());
            if (spareAndHand)
            {
                HGameC.cardRestore.RefreshSpareAndHand();
            }

            HGameC.cardRestore.SaveMemento();
        }

        #endregion

        #region 埋点数据

        /// <summary>
        /// Subscribes to events 613 and 612 and keeps the handles. Only the persisted stage flags
        /// are reset to false here; the in-memory _Fake3Stage booleans that gate the handlers are
        /// not changed by this method.
        /// </summary>
        void initLogData()
        {
            _onFake3StageValueCheck = _hme.addListener(613, OnFake3StageValueCheck);
            _onFake3StageCheck = _hme.addListener(612, OnFake3StageCheck);
            HGameC.playerSave.setBool(ConstData.FAKE3_STEPVALUE2, false);
            HGameC.playerSave.setBool(ConstData.FAKE3_STEPVALUE3, false);
            HGameC.playerSave.setBool(ConstData.FAKE3_STEP2, false);
            HGameC.playerSave.setBool(ConstData.FAKE3_STEP3, false);
            _streakLogRecords.clear();
            ClearCurStreakLogRecord();
        }
        
        /// <summary>
        /// Returns the text "oneCardNum_maxStep", where maxStep is the longest road list found
        /// across all continue roads. For example, three one-card roads and lists of length 2 and 4
        /// give "3_4". Without _cardRandom it returns "0_0".
        /// </summary>
        public string getMaxContinueRoad()
        {
            if (_cardRandom == null) return "0_0";
            var roads = FakeRandomUtil.getContinueRoads(getAllPreOpenDesktopNodes());
            var oneCardNum = FakeRandomUtil.getContinueRoadsByOneCard(roads);
            var maxStep = 0;
            for (var c = 0; c < roads.Length; c++)
            {
                if (roads.Length > c && roads[c] != null)
                {
                    // Null road entries are skipped, and the null second argument is passed to
                    // GetRoadList as written.
                    var thisRoadList = FakeRandomUtil.GetRoadList(roads[c], null);
                    for (var i = 0; i < thisRoadList.Count; i++)
                    {
                        var step = thisRoadList[i].Count;
                        if (maxStep < step)
                        {
                            maxStep = step;
                        }
                    }
                }
            }
            return oneCardNum + "_" + maxStep;
        }

        public int getAlmostWorkState()
        {
            return 0; 
        }

        /// <summary>
        /// Front mode counts cards that are both face-up and on top. Otherwise it counts every
        /// face-down card, whether or not it is on top. Each id in _desktopSets is expected to have
        /// a node in _nodeMap.
        /// </summary>
        public int getDeskCardCount(bool isFront)
        {
            var count = 0;
            if (_desktopSets != null)
            {
                _desktopSets.forEach(instanceId =>
                {
                    if (isFront)
                    {
                        if (_nodeMap.get(instanceId).isFront() && _nodeMap.get(instanceId).isTop() )
                        {
                            count++;
                        }
                    }
                    else
                    {
                        if (!_nodeMap.get(instanceId).isFront())
                        {
                            count++;
                        }
                    }
                });
            }
            return count;
        }

        /// <summary>
        /// Counts every desk card in any state, and returns 0 when the set is null.
        /// </summary>
        public int getDeskCardCount()
        {
            if (_desktopSets == null) return 0;
            return _desktopSets.Count;
        }
        public int getSpareCardCount()
        {
            if (_spareList == null) return 0;
            return _spareList.Count;
        }

        public int getUseSpareCardCount()
        {
            return _useSpareCardCount;
        }

        /// <summary>
        /// Snapshots the desk and spare counts the first time stage 1 and the first time stage 2
        /// arrive. The in-memory flags prevent a second write. Other stage values are ignored, and
        /// arg must be a boxed int or the cast throws.
        /// </summary>
        void OnFake3StageValueCheck(object arg)
        {
            var stage = (int)arg;
            if (!_Fake3StageValue2 && stage == 1)
            {
                _Fake3StageValue2 = true;
                HGameC.playerSave.setBool(ConstData.FAKE3_STEPVALUE2, true);
                HGameC.playerSave.setString(ConstData.STEPVALUE2_DESK_COUNT,getDeskCardCount().ToString());
                HGameC.playerSave.setString(ConstData.STEPVALUE2_SPARE_COUNT,getSpareCardCount().ToString());
            }
            if (!_Fake3StageValue3 && stage == 2)
            {
                _Fake3StageValue3 = true;
                HGameC.playerSave.setBool(ConstData.FAKE3_STEPVALUE3, true);
                HGameC.playerSave.setString(ConstData.STEPVALUE3_DESK_COUNT,getDeskCardCount().ToString());
                HGameC.playerSave.setString(ConstData.STEPVALUE3_SPARE_COUNT,getSpareCardCount().ToString());
            }
        }

        void OnFake3StageCheck(object arg)
        {
            // The stage is stored for every event, even repeats. UpdateStreakRecordSpareData tags
            // new records with this value plus 1.
            curFake3Stage = (int)arg;
            if (!_Fake3Stage2 && curFake3Stage == 1)
            {
                _Fake3Stage2 = true;
                HGameC.playerSave.setBool(ConstData.FAKE3_STEP2, true);
                HGameC.playerSave.setString(ConstData.STEP2_DESK_COUNT,getDeskCardCount().ToString());
                HGameC.playerSave.setString(ConstData.STEP2_SPARE_COUNT,getSpareCardCount().ToString());
            }
            if (!_Fake3Stage3 && curFake3Stage == 2)
            {
                _Fake3Stage3 = true;    
                HGameC.playerSave.setBool(ConstData.FAKE3_STEP3, true);
                HGameC.playerSave.setString(ConstData.STEP3_DESK_COUNT,getDeskCardCount().ToString());
                HGameC.playerSave.setString(ConstData.STEP3_SPARE_COUNT,getSpareCardCount().ToString());
            }
        }
        #endregion

        #region 连打记录

        /// <summary>
        /// Closes any open record first, then joins all records with no separator using each
        /// record's ToString. Calling it twice does not duplicate the last record, because the
        /// first call already moved it into the list.
        /// </summary>
        public string GetStreakRecords()
        {
            AddStreakRecords();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < _streakLogRecords.Count; i++)
            {
                sb.Append(_streakLogRecords[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Does nothing when no record is open. Otherwise it moves the open record into the list
        /// and resets the latched streak count.
        /// </summary>
        void AddStreakRecords()
        {
            if (_curStreakLogRecord != null)
            {
                _streakLogRecords.add(_curStreakLogRecord);
                ClearCurStreakLogRecord();
            }
        }

        /// <summary>
        /// Latches the first count after each reset and ignores later calls until
        /// UpdateStreakRecordSpareData or GameOverLogStreakRecord clears _saveStreakCount.
        /// </summary>
        void SetLogStreakCount(int count)
        {
            if (!_saveStreakCount)
            {
                _logStreakCount = count;
                _saveStreakCount = true;
            }
        }
        
        /// <summary>
        /// Creates the open record lazily. Its stage is curFake3Stage + 1, its num is its 1-based
        /// position in the list, and its streakCount is the latched value. Later calls add to
        /// passCardNum, so two calls with the default give 2. Every call reopens the latch.
        /// </summary>
        public void UpdateStreakRecordSpareData(int defaultSpareNum = 1)
        {
            if (_curStreakLogRecord == null)
            {
                _curStreakLogRecord = new StreakLogRecord();
                _curStreakLogRecord.stage = this.curFake3Stage + 1;
                _curStreakLogRecord.num = this._streakLogRecords.Count + 1;
                _curStreakLogRecord.streakCount = _logStreakCount;
                _curStreakLogRecord.passCardNum = defaultSpareNum;
            }
            else
            {
                _curStreakLogRecord.passCardNum += defaultSpareNum;
            }
            _saveStreakCount = false;
        }

        public void GameOverLogStreakRecord()
        {
            _saveStreakCount = false;
            breakReward();
            // Adding 0 makes sure a record exists even when no spare card was drawn, so a game
            // over always appends one record.
            UpdateStreakRecordSpareData(0);
            AddStreakRecords();
        }

        /// <summary>
        /// Undoing a spare draw lowers the open record's pass count, never below 0.
        /// </summary>
        void OnUndoSpareClearStreakLog()
        {
            if (_curStreakLogRecord != null && _curStreakLogRecord.passCardNum > 0)
            {
                _curStreakLogRecord.passCardNum--;
            }
        }

        /// <summary>
        /// Clears the open record and the latched count, but leaves _saveStreakCount unchanged.
        /// </summary>
        void ClearCurStreakLogRecord()
        {
            _curStreakLogRecord = null;
            _logStreakCount = 0;
        }

        #endregion
        
        #region CanUseWild()

        public int GetBackStepsTippedNum()
        {
            return _backStepsTippedNum;
        }

        public int GetMistakeNum()
        {
            return _mistakeNum;
        }

        public int GetHandCardMatchDeskCardCount()
        {
            return _handCardMatchDeskCardId.Count;
        }
        
        /// <summary>
        /// Returns NotUsed when tool 100 is active or the top hand card is CHANGEROADRAINBW.
        /// Otherwise it counts the open top desk cards. Magic or Frozen is returned only when the
        /// buff counts together equal that total and at least one buff exists, with Magic checked
        /// first. For example, 3 open cards, 2 with buff 13 and 1 with buff 4, gives Magic. With no
        /// open cards the result is CanUsed.
        /// </summary>
        public CanUseWildType canClickWild()
        {
            if (_gamePropPart.getItemToolStatus(100))
            {
                return CanUseWildType.NotUsed;
            }

            var topHandNode = getTopHandNode();
            if (topHandNode != null && topHandNode.nodeType == NodeType.CHANGEROADRAINBW)
                return CanUseWildType.NotUsed;

            int totalNum = 0;
            int hasMagicNum = 0;
            int hasFrozenNum = 0;
            List<int> deskList = _desktopSets.ToList();
            for (int i = 0; i < deskList.Count; i++)
            {
                CardBaseNode card = _nodeMap.get(deskList[i]);
                if (card.isTop() && card.isFront())
                {
                    totalNum++;
                    if (card.hasActivationBuffStatus(13))
                    {
                        hasMagicNum++;
                    }

                    if (card.hasActivationBuffStatus(4)
                        || card.hasActivationBuffStatus(5))
                    {
                        hasFrozenNum++;
                    }
                }
            }

            if (totalNum == (hasMagicNum + hasFrozenNum) && (hasMagicNum > 0 || hasFrozenNum >0))
            {
                if (hasMagicNum > 0)
                    return CanUseWildType.Magic;
                if (hasFrozenNum > 0)
                    return CanUseWildType.Frozen;
            }

            return CanUseWildType.CanUsed;
        }

        void useWildClickDeskCard(CardBaseNode clickNode)
        {
            var prop = genCardProp(ConstData.item_wild);
            bool flag = false;
            // Only a position whose raw value is 0, or the Hand position, is checked; any other
            // position does nothing.
            if ((int)clickNode.cardPosition == 0 || clickNode.cardPosition == CardNodePosition.Hand)
            {               
                flag = prop.checkCanUseProp(clickNode);
            }

            if (flag)
            {
                prop.requestUseProp(clickNode);
            }
        }
        #endregion

        #region 激活道具
        /// <summary>
        /// Uses the first spare node's data as a template, so the spare list needs at least one
        /// entry. The copy is then given the hand-center position, the requested type, the Tool
        /// position and the new id.
        /// </summary>
        public CardBaseNode CreateNodeByNodeType(int instanceId, TriPeaks.EnumDeclare.NodeType cardType)
        {
            var bData = _cardSceneData.getSpareNodeList().get(0).clone();
            bData.localPosition = CardResource.HAND_CARD_CENTER_VECTOR3;
            bData.type = cardType;
            bData.position = CardNodePosition.Tool;
            bData.instanceID = instanceId;
            return createNode(bData);
        }
        /*手牌点百变猴*/
        public void onClickPropBtn(EnumDeclare.NodeType cardType)
        {
            // The new node is put into _nodeMap before addCard, so lookups by its id work while it
            // joins the hand. The hand visibility is then rechecked immediately.
            int instanceId = createInstanceID();
            CardBaseNode wildCard = CreateNodeByNodeType(instanceId, cardType);
            _nodeMap.put(wildCard.instanceID, wildCard);
            wildCard.recordInfo();
            addCard(wildCard, CardNodePosition.Hand, -1); //放入手牌
            wildCard.cardPosition = CardNodePosition.Hand;
            this.operateOnce(false, wildCard);
            checkHandStatus(true);
            // Both branches disable clicks. They are re-enabled in the animation callback below.
            if (HGameC.tutorial.GetJumpPropWild())
            {
                allclickEnable(false, false);
            }
            else
            {
                allclickEnable(false, false);
            }

            // The card stays hidden while the fly-in animation plays, and the callback shows it
            // again.
            wildCard.transform.gameObject.SetActive(false);
            string iconUrl = HGameC.player.collectExchange.getItemIcon(UseWildAddDropItemId);
            // An icon found for UseWildAddDropItemId means a drop is attached. In that case
            // UseWildAddDropItem re-enables clicks after its flight; otherwise clicks come back at
            // once.
            bool wildHasCollectItem = !string.IsNullOrEmpty(iconUrl);
            wildToHandAnim wta = new wildToHandAnim();
            wta.init(wildCard.transform.position, () =>
            {
                wildCard.transform.gameObject.SetActive(true);
                wildCard.resetAnimRotation();
                if (wildHasCollectItem)
                    UseWildAddDropItem();
                else
                    allclickEnable(true, true); //补发区部位发区点击事件
                // In the tutorial-jump case clicks are re-enabled right away, even when the drop
                // path would delay them, and the object is renamed "wild".
                if (HGameC.tutorial.GetJumpPropWild())
                {
                    allclickEnable(true, true);
                    wildCard.transform.gameObject.name = "wild";
                }

                GameC.guide.triggerEvent(1048);
                _hme.dispatch(667, null);
            });
            wta.Play();
            // Hides the tooltip on the first spare card, if one exists.
            if (_spareList.length() > 0)
            {
                CardBaseNode spareChangedNode = getCardNode(_spareList.get(0));
                if (spareChangedNode != null)
                {
                    spareChangedNode.hideTooltip();
                }
            }
        }

        void UseWildAddDropItem()
        {            
            // Each configured item is added to the collect data. Item 921 is also added to entry 2
            // of LevelDropKeyFromMap.
            _useWildAddDropItemNums.forEach((k, v) =>
            {
                HGameC.player.collectExchange.addFunctionCollectData(k, v);
                if (k == 921)
                {
                    HGameC.player.activityBox.LevelDropKeyFromMap[2] += v;
                }
            });
            int num = GGlobal.useWildAddDropItemNum;
            var callName = "useWildAddDropItem";
            string iconUrl = HGameC.player.collectExchange.getItemIcon(UseWildAddDropItemId);
            int time = GGlobal.useWildAddDropItemFlyTime;
            GetGameInner().FlyToCollectBag2(UseWildAddDropItemId, num, callName, iconUrl, time);
            // Clicks return only after the flight time, using the same time value passed to
            // FlyToCollectBag2.
            TimeDriver.instance.setTimeOut(() =>
            {
                allclickEnable(true, true);
            }, time);
            EventTracker.Instance().Add("reward_activity_item_reward", _useWildAddDropItemLogEvent).LogEvent("wild_activity_reward");
        }
        #endregion

        #region 各种激活之后的相关函数
        /// <summary>
        /// 返回以中心为原点的 左右上下各deltaX/2或者deltaY偏移量坐标
        /// </summary>
        /// <param name="deltaX"></param>
        /// <param name="deltaY"></param>
        /// <returns></returns>
        Vector3 RandomPosition(float deltaX, float deltaY)
        {
            // Each axis is drawn from -delta to +delta, so the full span is twice delta. The
            // Vector2 result becomes a Vector3 with z equal to 0.
            return new Vector2(MathUtils.randomRangeF(-deltaX, deltaX), MathUtils.randomRangeF(-deltaY, deltaY));
        }
        /// <summary>
        /// <para>检测手牌状态</para>
        /// (1) 把手牌奇数位上的收起,留最新一张牌;
        /// (2) 把栈顶牌设置为可翻转状态<br/>
        /// absCheck代表手牌有变更的请款下是否立即进行检查,为true则立即检查,反之用户在看到手牌有变更的时候进行检查
        /// </summary>
        public void checkHandStatus(bool absCheck = true)
        {
            //(1)先备份手牌
            IntList handList = new IntList();
            // Copies the hand so a delayed check sees the hand as it was when this call was made.
            for (int i = 0; i < _handList.length(); i++)
            {
                handList.add(_handList.get(i));
            }

            // With at least two hand cards, the second card from the top is switched to hidden.
            if (_handList.Count >= 2)
            {
                //(2)隐藏倒数第二张
                int pos = _handList.get(_handList.length() - 2);
                CardBaseNode card = _nodeMap.get(pos);
                if (card != null)
                    card.switchHide();
            }
            //(3)显示最上面的手牌
            CardBaseNode topNode = getTopHandNode();
            if (topNode != null) topNode.switchShow();
            //(4)手牌检查,必须显示最上面2张牌

            if (absCheck)
            {
                doCheckHandStatus(handList);
            }
            else
            {
                // When absCheck is false, the visibility pass runs one second later on the copied
                // hand.
                TimeDriver.instance.setTimeOut(() =>
                {
                    doCheckHandStatus(handList);
                }, 1000);
            }

            checkUseToolTips();
        }

        /// <summary>
        /// Walks the copied hand from the top down and skips ids that have since left _handList.
        /// The first two cards still present stay active and the rest are deactivated. For example,
        /// a copy of [a,b,c,d] with b removed leaves d and c active and a inactive.
        /// </summary>
        private void doCheckHandStatus(IntList intLis)
        {
            try
            {
                // Guards the delayed callback against a scene whose maps were cleared in the
                // meantime.
                if (_nodeMap == null || _handList == null)
                {
                    return;
                }

                int tst = 0;
                for (int i = intLis.length() - 1; i >= 0; i--)
                {
                    if (_handList.indexOf(intLis.get(i)) != -1)
                    {
                        CardBaseNode cardBase = _nodeMap.get(intLis.get(i));
                        if (cardBase != null && cardBase.transform != null)
                        {
                            cardBase.transform.gameObject.SetActive(tst < 2);
                            tst++;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so a failing delayed callback does not stop
                // the timer driver.
                Ctrl.errorLog("doCheckHandStatus bug: " + e);
            }
        }

        void InitBlackHoleGuide()
        {
            // Guide mode is on when the current tutorial level equals the black-hole item's
            // limitGameLevel.
            _isBlackHoleGuide = HGameC.tutorial.IsNowTutorLevel(GItemConfig.getG(ConstData.item_hole).limitGameLevel);
        }

        /*释放道具黑洞*/
        public void useBlackHole(int InInstanceID)
        {
            // Removes the used card from the hand. When restore recording is possible, its id is
            // added to the restore hand list and a memento is saved right away.
            _useBlackHoleInstance = InInstanceID;
            GetGamePropPart().loadBlackHole();
            this.clearOperate();
            this.removeOneHandCard(InInstanceID);
            if (HGameC.cardRestore.CheckIsCanRecord())
            {
                HGameC.cardRestore.GetHandList().Add(InInstanceID);
                HGameC.cardRestore.SaveMemento();
            }
            GamePlusLog.Instance.GpPrePropItemUse(ConstData.item_hole);
        }

        /// <summary>
        /// Reverses the pause and the click lock applied by the black-hole coroutine, then rechecks
        /// the end button and the desk targets.
        /// </summary>
        public void BlackHoleOver()
        {
            this.pause(false);
            this.allclickEnable(true, true);
            checkEndBtnState();
            _gameTargetPart.deskCardCheckFinishTarget();
        }

        public void BlackHoleStart()
        {
             StartCoroutine(OnClickLaserGunBtn());
        }

        /// <summary>
        /// Runs the black-hole sequence. It clears LASER_GUN operate data, pauses, locks clicks,
        /// then makes GGlobal.laserGunCount passes that each may eliminate one card. At the end it
        /// logs desk counts before and after, plus one JSON entry per pass, and saves restore info.
        /// It leaves the scene paused; BlackHoleOver is the method here that unpauses.
        /// </summary>
        private IEnumerator OnClickLaserGunBtn()
        {
            _cardRandom.clearOperateData(NodeType.LASER_GUN);
            GMainC.audio.playSoundByID(48, true);
            this.pause(true);
            allclickEnable(false, false);
            yield return wait05;

            //清除机关皮
            yield return ClearPropByLaserGun();
            int card_desk_num_before = _desktopSets.Count;
            List<BlackHoleEventData> eventDatas = new List<BlackHoleEventData>();
            for (int i = 0; i < GGlobal.laserGunCount; i++)
            {
                // Each pass first clears matched cards and then yields one frame.
                yield return ClearPropByLaserGun();
                CardBaseNode blackHoleNode = null;
                if (!isDeskTopMatchHoleEmpty())
                {
                    // When no top card can be black-holed yet, it polls once per wait1 until one
                    // becomes available or the matching desk becomes empty.
                    if (!deskSetBlackHoleAvailable())
                    {
                        while (!isDeskTopMatchHoleEmpty())
                        {
                            yield return wait1;
                            if (isDeskTopMatchHoleEmpty())
                            {
                                break;
                            }

                            if (deskSetBlackHoleAvailable())
                            {
                                blackHoleNode = blackHoleRandomEliminate(i);
                                break;
                            }
                        }
                    }
                    else
                    {
                        blackHoleNode = blackHoleRandomEliminate(i);
                    }
                    
                    // This wait runs even if polling ended without eliminating a card.
                    yield return new WaitForSeconds(CardResource.BLACKHOLE_PER_CARD_TIME_F + 0.1f);
                }

                if (GetGameInner().rewardLogic.IsReachKillStreakReward())
                {
                    //在黑洞使用的过程中已达成连击
                    yield return wait08;
                }

                // A BUGL card gets one more per-card delay so its extra animation can finish.
                if (blackHoleNode != null && blackHoleNode.nodeType == NodeType.BUGL)
                {
                    yield return new WaitForSeconds(CardResource.BLACKHOLE_PER_CARD_TIME_F + 0.1f);
                }

                // A null node here makes GetBlackHoleResult record a snapshot of the top desk
                // cards for that pass.
                eventDatas.Add(GetBlackHoleResult(i, blackHoleNode));
                blackHoleNode = null;
            }

            _isBlackHoleGuide = false;
            int card_desk_num_after = _desktopSets.Count;
            string use_log = "";
            for (int i = 0; i < eventDatas.Count; i++)
            {
                // The entries are joined with a trailing separator, for example "{...};{...};".
                use_log += JsonUtility.ToJson(eventDatas[i]) + ";";
            }

            EventTracker.Instance().Add("card_desk_num_before", card_desk_num_before).Add("card_desk_num_after", card_desk_num_after)
                .Add("use_log", use_log).LogEvent("blackhole_use");
            checkFootRule();
            _gamePropPart.HideBlackHole();
            RecordRestoreInfo();
        }

        /// <summary>
        /// Records the eliminated card's type, or -1 plus the type, activation buff and
        /// random-ticket flag of each top desk card. The card list stays unset when no top card
        /// exists.
        /// </summary>
        private BlackHoleEventData GetBlackHoleResult(int index, CardBaseNode blackHoleNode)
        {
            BlackHoleEventData blackHoleEventData = new BlackHoleEventData();
            blackHoleEventData.index = index;
            if (blackHoleNode != null)
            {
                blackHoleEventData.nodeType = (short)blackHoleNode.nodeType;
            }
            else
            {
                blackHoleEventData.nodeType = -1;
                if (_desktopSets.Count > 0)
                {
                    List<BlackHoleCardEventData> cardEventDatas = new List<BlackHoleCardEventData>();
                    _desktopSets.forEach(instanceID =>
                    {
                        CardBaseNode card = _nodeMap.get(instanceID);
                        if (card != null && card.isTop())
                        {
                            BlackHoleCardEventData cardEventData = new BlackHoleCardEventData()
                            {
                                nodeType = (short)card.nodeType,
                                buffId = card.getActivationBuff(),
                                ticket = card.nodeData.isRandomTicket
                            };
                            cardEventDatas.Add(cardEventData);
                        }
                    });
                    if (cardEventDatas.Count > 0)
                    {
                        blackHoleEventData.cardEventDatas = cardEventDatas;
                    }
                }
            }

            return blackHoleEventData;
        }

        /// <summary>
        /// True as soon as any top desk card reports it can be black-holed.
        /// </summary>
        private bool deskSetBlackHoleAvailable()
        {
            if (_desktopSets.Count > 0)
            {
                foreach (int instanceID in _desktopSets)
                {
                    var card = _nodeMap.get(instanceID);
                    if (card != null && card.isTop() && card.canBeBlackHoleKill())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// In playback the random pick is replaced by the next recorded id, so replays eliminate
        /// the same cards. The sentinel check runs first and consumes nothing from the queue. The
        /// sound id is offset by the pass index i.
        /// </summary>
        private CardBaseNode blackHoleRandomEliminate(int i)
        {
            int instanceID = getRandomBeDeepEliminateNode();
            if (instanceID == CardResource.CARD_WITH_NO_NUM_I)
            {
                return null;
            }

            if (HGameC.cardRecord.IsPlayBack)
            {
                instanceID = HGameC.cardRecord.BlackHolePropEliminateList.Dequeue();
            }

            HGameC.cardRecord.RecordCommand(CardRecordCommandType.Record, (int)CardRecordCommandType.BlackHoleKill,
                instanceID);
            GMainC.audio.playSoundByID(135 + i, true);
            var card = _nodeMap.get(instanceID);
            if (card != null)
            {
                blackHoleRandomEliminate(card);
            }
            return card;
        }
        
        
        //随机取出黑洞算法
        public void blackHoleRandomEliminate(CardBaseNode node)
        {
            // Rect-kill nodes are removed through eliminateRectKill. Other nodes are moved,
            // deep-eliminated and cleared from the collect desk, and activity balloons trigger the
            // all-clear check.
            continueClick(node, false, true);
            if (node is CardRectKillNode)
            {
                eliminateRectKill(node);
                node.eliminateOnce();
            }
            else
            {
                node.moveDesktopToBlackHoleBefore();

                node.deepEliminate();
                node.ClearCollectDesk();
                if (node.nodeData.IsActivityBalloon)
                {
                    _levelChestTvPart.checkActivityBalloonAllClear(node);
                }
            }

            if (node.nodeType == NodeType.JOULE)
            {
                // After the mirror copy the node is read again from _nodeMap by the same id, so
                // the steps that follow act on whatever node that id now maps to.
                MirrorCardCopyTopHandCard(node.instanceID);
                node = _nodeMap.get(node.instanceID);
            }

            eliminateDesktopSuccess(NodeType.LASER_GUN, node, false, true, true);
            //检测是否是功能牌4.7
            if (node is CardNumNode || node is CardArrowPlusMinusNode)
            {
                // Number and arrow cards are also switched into the hand after the desktop
                // elimination.
                this.switchCard2(node, CardNodePosition.Hand);
            }

            // A card carrying buff 15 keeps all its buffs; every other card has them all removed.
            if (node.hasBuff(15) == false)
            {
                node.removeAllBuff();
            }

            // Moving the card to last sibling draws it above the other cards during the flight
            // into the black hole.
            node.transform.SetAsLastSibling();
            node.moveDesktopToBlackHole();
        }
        
        /// <summary>
        /// 清除机关皮
        /// </summary>
        /// <returns></returns>
        private IEnumerator ClearPropByLaserGun()
        {
            clearAllMatchedCards();
            yield return null;
        }

        /// <summary>
        /// Counts and eliminates the RECT_KILL cards among the open desk cards, and plays the shake
        /// on every open card.
        /// </summary>
        public int clearAllRectKillCards()
        {
            int num = 0;
            SList<CardBaseNode> desktopAllOpenCardList = getAllOpenDesktopCardBaseNode();
            for (int i = 0; i < desktopAllOpenCardList.Count; i++)
            {
                if (desktopAllOpenCardList[i].nodeType == NodeType.RECT_KILL)
                {
                    num++;
                    desktopAllOpenCardList[i].eliminateOnce();
                }
                desktopAllOpenCardList[i].playShakeBFAnim();
            }
            return num;
        }
        
        /*获取底部牌中随机一张牌来消除 （处理目标函数的随机性，走判定）return instanceid*/
        int getRandomBeDeepEliminateNode()
        {
            // Open cards are split into two groups: those that can be deep-eliminated, which are
            // preferred, and those that can only be killed by the black hole. In guide mode the
            // list is sorted by instanceID and the lowest deep-eliminable id is taken, while the
            // fallback group is still picked at random. The sentinel CARD_WITH_NO_NUM_I is
            // returned when both groups are empty.
            SList<CardBaseNode> desktopAllOpenCardList = getAllOpenDesktopCardBaseNode();
            if (_isBlackHoleGuide)
            {
                desktopAllOpenCardList.sort((cardBaseNode, baseNode) => cardBaseNode.instanceID.CompareTo(baseNode.instanceID));
            }
            SList<int> desktopOpenCardList = new SList<int>();
            SList<int> desktopDownCardList = new SList<int>();
            for (int i = 0; i < desktopAllOpenCardList.Count; i++)
            {
                if (desktopAllOpenCardList[i].canBeDeepEliminate())
                {
                    desktopOpenCardList.add(desktopAllOpenCardList[i].instanceID);
                }
                else if (desktopAllOpenCardList[i].canBeBlackHoleKill())
                {
                    desktopDownCardList.add(desktopAllOpenCardList[i].instanceID);
                }
            }
            if (desktopOpenCardList.Count > 0)
            {
                if (_isBlackHoleGuide)
                {
                    return desktopOpenCardList[0];
                }
                // UnityEngine.Random.Range with int arguments excludes the upper bound, so every
                // index in the list can be chosen.
                return desktopOpenCardList.get(Random.Range(0, desktopOpenCardList.Count));
            }

            if (desktopDownCardList.Count > 0)
            {
                return desktopDownCardList.get(Random.Range(0, desktopDownCardList.Count));
            }

            return CardResource.CARD_WITH_NO_NUM_I;
        }

        #endregion

        #region 辅助函数
        public CardBaseNode getCardNode(int instanceID)
        {
            return _nodeMap.get(instanceID);
        }
        public void removeCardNode(int instanceID)
        {
            _nodeMap.remove(instanceID);
        }
        public TrapNode getTrapNode(int instanceID)
        {
            return _trapMap.get(instanceID);
        }

        /// <summary>
        /// Candidates are top CardNumNode cards other than the excluded id, without buff 8 or the
        /// excluded buff, and with FirstAddBuff unset. When excludeBuffID is 12, only
        /// INITIATIVE_WILD_NODE cards qualify. Null is returned when nothing qualifies.
        /// </summary>
        public CardBaseNode randomOneDesktopCardByBuff(int excludeInstanceID, int excludeBuffID)
        {
            SList<CardBaseNode> list = new SList<CardBaseNode>();
            _desktopSets.forEachS(v =>
            {
                var card = _nodeMap.get(v);
                if (card != null && card.isTop() && card is CardNumNode && card.instanceID != excludeInstanceID && !card.hasBuff(8) && !card.hasBuff(excludeBuffID) && !card.FirstAddBuff)
                {
                    if (excludeBuffID == 12)
                    {
                        if (card.nodeType == NodeType.INITIATIVE_WILD_NODE)
                        {
                            list.add(card);
                        }
                    }
                    else
                    {
                        list.add(card);
                    }
                }
            });
            if (list.size() == 0)
            {
                return null;
            }
            return list.get(MathUtils.randomRange(0, list.size()));
        }


        #endregion
    }
