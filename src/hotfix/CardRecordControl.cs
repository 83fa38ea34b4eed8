/*
 * Records a card level as an ordered list of typed integer commands plus a snapshot per card, and
 * replays such a record step by step. When recording, InitCard builds _serialization and seeds
 * opening values, the Record methods append while CheckIsCanRecord holds, and SaveOperationData
 * stores the JSON and queues offline work. For replay, SetLevel and SetPlayBackState(true) precede
 * InitCard, which calls PreparePlaybackData to fill the shared factory commands. StartPlayback
 * then walks the list, advancing only when each command calls back. Check and Get methods expose
 * replayed values to game code.
 */
using System;
using System.Text;
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using ShineEngine;
using TriPeaks.EnumDeclare;
using TriPeaks.Enum;
using TriPeaks.VisualHelpers;
using TriPeaks.Global;
using UnityEngine;

namespace hotfix
{
    /// <summary>
    /// 反作弊回放数据。
    /// 调用 InitCard 初始化数据
    /// 每一步操作，调用 RecordCommand 记录操作。操作说明见下文
    /// 每次调用 UpdateCardNode 更新卡牌数据。修改卡牌字段会调用（算法：CardSceneBase 类的 ExecuteOperation 方法内，可以不用调用该接口，）
    /// 
    /// 记录失败或取消关卡不需要
    /// </summary>
    public class CardRecordControl
    {
        /// <summary>
        /// Save key pattern of level, then millisecond time; e.g. level 12 gives
        /// CardRecordSaveKey_12_ followed by the time.
        /// </summary>
        private const string CardRecordSaveKey = "CardRecordSaveKey_{0}_{1}";

        /// <summary>
        /// Stays HEndState.None until RecordEndState sets it, is reset at each new recording, and
        /// is copied into the record by SaveOperationData.
        /// </summary>
        private int _endState = (int) HEndState.None;

        /// <summary>
        /// Starts true but InitCard recomputes it from checkRecordCondition for every level;
        /// together with _isPlayBack it gates every recording entry point through CheckIsCanRecord.
        /// </summary>
        private bool _isRecordOpen = true;

        /// <summary>
        /// The record being built while recording, or the record being replayed in playback; most
        /// methods here assume it is set.
        /// </summary>
        CardRecordItemData _serialization; //序列化数据

        /// <summary>
        /// Only numbers entries in the recording log text; it does not index _serialization.
        /// </summary>
        int _commandRecordIndex = 0;//当前操作的下标

        /// <summary>
        /// Keeps the last gold value recorded by a GameInnerUIData command so repeats are dropped.
        /// </summary>
        CacheCardRecordData _cacheCardRecordData; // 缓存数据

        bool _isPlayBack = false;

        CardRecordItemData _cardRecordItemData;

        /// <summary>
        /// True only between a recording InitCard and SaveOperationData or an abandon exit; event
        /// handlers such as OnUseItem check this, not CheckIsCanRecord.
        /// </summary>
        bool _isRecording = false;

        StringBuilder _recordSB = new StringBuilder();

        public HPlayer hme => HGameC.player;

        public CardRecordItemData GetSerialization => _serialization;

        public bool IsPlayBack => _isPlayBack;

        private GMapLevelConfig _curMapLevelConfig;
        
        /// <summary>
        /// Raised with each command CheckCardCommand dispatches, after its Action call returns.
        /// </summary>
        public event Action<CardInnerCommand> CommandHandler;

        /// <summary>
        /// Subscribes the player event handlers below; item use is only captured after this has
        /// run.
        /// </summary>
        public void Init()
        {
            hme.addListener(PlayerEvent.ENTER_SCENE, OnEnterScene);
            hme.addListener(PlayerEvent.LEAVE_SCENE, OnExitScene);
            hme.addListener(PlayerEvent.USE_UNDO_PROP, OnUseUndoProp);
            hme.addListener((int)PlayerEvent.USE_ITEM, OnUseItem);
            hme.addListener(PlayerEvent.CURRENCY_CHANGE, RefreshCurrency);
        }

        private void OnExitScene(object args)
        {
            //放弃本关
            if ((int) args == 3)
            {
                // Abandoning resets both modes and drops the level config, so nothing more is
                // recorded for this level and the next InitCard starts clean.
                SetPlayBackState(false);
                _curMapLevelConfig = null;
                _isRecording = false;
            }
        }
        
        private void OnEnterScene(object args)
        {
            int[] arr = (int[]) args;

            int sceneID = arr[0];
            //作用域类型
            int useType = arr[1];
        }

        private void OnUseUndoProp(object obj)
        {
            object[] arr = (object[]) obj;
            int propId = (int) arr[0];
            bool isComp = (bool) arr[1];
        }

        private void OnUseItem(object typeObj)
        {
            // Item use is recorded only during an active recording; args[0] is the prop id and
            // args[2] the flag, stored as 1 or 0, e.g. prop 5 with the flag set becomes InnerProp
            // {5, 1}.
            if (!_isRecording)
            {
                return;
            }
            
            object[] arr = (object[]) typeObj;
            int propID = (int) arr[0];
            bool isNeedSetData = (bool) arr[2];
            
            RecordCommand(CardRecordCommandType.InnerProp, new[] {propID, isNeedSetData?1:0});
        }

        private void RefreshCurrency(object args)
        {
            if (!_isRecording)
            {
                return;
            }
            int tid = (int)args;
        }

        /// <summary>
        /// These log hooks have empty bodies, so the text built for them in this class is not
        /// written anywhere.
        /// </summary>
        public void TestLog(string message, Action callback = null)
        {
        }
        public void TestPlaybackLog(string message)
        {
        }
        public void TestNodLog(string message)
        {
        }
        
        #region 调用接口
        
        /// <summary>
        /// 只用于回放时候设置关卡数据信息
        /// </summary>
        public void SetLevel(CardRecordItemData cardRecordItemData)
        {
            // _serialization is pointed at the same object so later lookups such as
            // GetRecordNodeData and CheckCardCommand read the replayed record.
            _cardRecordItemData = cardRecordItemData;
            _serialization = _cardRecordItemData;
        }

        /// <summary>
        /// 只用于回放时候获取关卡数据信息
        /// </summary>
        public int GetLevel()
        {
            // Reads _cardRecordItemData, so SetLevel must have been called first.
            return _cardRecordItemData.level;
        }

        public bool CheckIsCanRecord()
        {
            // Recording is allowed only outside playback and after InitCard enabled it for the
            // current level.
            return !_isPlayBack && _isRecordOpen;
        }

        public void SetPlayBackState(bool active)
        {
            _isPlayBack = active;
        }

        /// <summary>
        /// Recording is enabled only when the global switch is on, the level's useType is not
        /// B_Detection and the card restore is not in the restored state; it reads
        /// _curMapLevelConfig, so InitCard assigns the config before calling it.
        /// </summary>
        bool checkRecordCondition()
        {
            if (!GGlobal.cardRecordIsOpen)
            {
                return false;
            }

            if (_curMapLevelConfig.useType == (int) UseType.B_Detection)
            {
                return false;
            }

            if (HGameC.cardRestore.IsRestored)
            {
                return false;
            }

            return true;
        }
        
        public void InitCard(GMapLevelConfig config, CardSceneData cardSceneData)
        {
            // Both flags are cleared first so a level that fails checkRecordCondition does not
            // inherit the previous level's recording state.
            _isRecordOpen = false;
            _isRecording = false;
            _curMapLevelConfig = config;
            if (checkRecordCondition())
            {
                _isRecordOpen = true;
            }
            // Playback proceeds whatever the record condition gave; recording stays off in that
            // case anyway because CheckIsCanRecord is false while _isPlayBack is set.
            if (_isPlayBack)
            {
                PreparePlaybackData();
                return;
            }

            if (!CheckIsCanRecord())
            {
                return;
            }

            _isRecording = true;
            // Fresh per-level state: the gold cache starts at 0 and the log index restarts;
            // RecordCommand needs this cache and _serialization in place before the seeding calls
            // below.
            _cacheCardRecordData = new CacheCardRecordData();
            _cacheCardRecordData.GoldNum = 0;
            _endState = (int) HEndState.None;
            _commandRecordIndex = 0;

            _serialization = new CardRecordItemData();
            _serialization.cardNodeMap = new IntObjectMap<CardRecordNodeData>();
            _serialization.commandDataList = new SList<CardRecordCommandData>();
            SList<CardNodeData> desktopNodeList = cardSceneData.getDesktopNodeList();
            SList<CardNodeData> spareNodeList = cardSceneData.getSpareNodeList();

            CardNodeData cardNodeData;
            CardRecordNodeData cardRecordNodeData;

            // Every desktop and spare card gets an empty node entry keyed by instance id;
            // UpdateCardNode later fills its fields.
            for (int i = 0; i < desktopNodeList.Count; i++)
            {
                cardNodeData = desktopNodeList[i];
                cardRecordNodeData = new CardRecordNodeData();
                cardRecordNodeData.instanceId = cardNodeData.instanceID;
                _serialization.cardNodeMap.put(cardRecordNodeData.instanceId, cardRecordNodeData);
            }
            
            for (int i = 0; i < spareNodeList.Count; i++)
            {
                cardNodeData = spareNodeList[i];
                cardRecordNodeData = new CardRecordNodeData();
                cardRecordNodeData.instanceId = cardNodeData.instanceID;
                _serialization.cardNodeMap.put(cardRecordNodeData.instanceId, cardRecordNodeData);
            }

            // Opening values are recorded as Record commands whose first arg tags the value: 1
            // with current gold, 2 with the bag count of item_wild, 9 with enterRate; gold is cast
            // from long to int.
            long gold = ((Player) hme).role.getCurrency(HCurrencyType.Gold);
            RecordCommand(CardRecordCommandType.Record, new []{1, (int)gold});

            int bombAmount = hme.hbag.getBagNumByItemId(ConstData.item_wild);
            RecordCommand(CardRecordCommandType.Record, new []{2, bombAmount});

            int cardEnterRate = hme.hrole.getHPartData().enterRate;
            RecordCommand(CardRecordCommandType.Record, new []{9, cardEnterRate});
            string str = JsonUtility.ToJson(_serialization);
            TestLog(str);
        }

        /// <summary>
        /// Creates the node entry if the card was not seeded by InitCard, and replaces nodeParams
        /// with a fresh copy on every call.
        /// </summary>
        public void UpdateCardNode(CardBaseNode cardBaseNode)
        {
            if (!CheckIsCanRecord())
            {
                return;
            }

            CardRecordNodeData cardRecordNodeData = _serialization.cardNodeMap.get(cardBaseNode.instanceID);
            if (cardRecordNodeData == null)
            {
                cardRecordNodeData = new CardRecordNodeData();
                cardRecordNodeData.instanceId = cardBaseNode.instanceID;
                _serialization.cardNodeMap.put(cardBaseNode.instanceID, cardRecordNodeData);
            }

            // originalNum defaults to nodeData.instanceID and is then overwritten by node type: a
            // number card stores its originalNum (a big card also OriginalBigNum), an extra-card
            // buff node its added card count, a joker its ColorType; other types keep the default.
            cardRecordNodeData.originalNum = cardBaseNode.nodeData.instanceID;
            cardRecordNodeData.nodeType = (short)cardBaseNode.nodeData.type;
            cardRecordNodeData.buffId = cardBaseNode.nodeData.buffID;
            cardRecordNodeData.nodeParams = new IntList();
            for (int i = 0; i < cardBaseNode.nodeData.nodeParams.Count; i++)
            {
                cardRecordNodeData.nodeParams.add(cardBaseNode.nodeData.nodeParams[i]);
            }

            // The builder is shared with RecordCommand, so it is cleared before this card's log
            // line is built.
            _recordSB.Clear();
            CardNumNode cardNumNode = cardBaseNode as CardNumNode;
            if (cardNumNode != null)
            {
                cardRecordNodeData.originalNum = cardNumNode.originalNum;
                if (cardNumNode.nodeType == NodeType.BigCard_UI)
                {
                    CardNumBigNode cardNumBigNode = cardNumNode as CardNumBigNode;
                    cardRecordNodeData.originalBigNum = cardNumBigNode.OriginalBigNum;
                    _recordSB.Append("originalBigNum:" + cardRecordNodeData.originalBigNum);
                }
            }
            else
            {
                CardExtraCardBuffNode cardExtraCardBuffNode = cardBaseNode as CardExtraCardBuffNode;
                if (cardExtraCardBuffNode != null)
                {
                    cardRecordNodeData.originalNum = cardExtraCardBuffNode.GetAddCardCount();
                }
                else
                {
                    CardJokerNode cardJokerNode = cardBaseNode as CardJokerNode;
                    if (cardJokerNode != null)
                    {
                        cardRecordNodeData.originalNum = cardJokerNode.ColorType;
                    }
                }
            }
            _recordSB.Append("nodeType" + cardRecordNodeData.nodeType + ", " +
                             "instanceId" + cardRecordNodeData.instanceId+ ", " +
                             "originalNum:" + cardRecordNodeData.originalNum + ", " +
                             "isRandomReward:" + cardBaseNode.nodeData.isRandomCard + ", " +
                             "buffId:" + cardRecordNodeData.buffId + ", ");
            if (cardRecordNodeData.nodeParams != null)
            {
                _recordSB.Append("nodeParams:");
                for (int i = 0; i < cardRecordNodeData.nodeParams.Count; i++)
                {
                    _recordSB.Append(cardRecordNodeData.nodeParams.get(i) + ",");
                }
            }
            TestNodLog(_recordSB.ToString());
        }

        /// <summary>
        /// Each preset prop becomes Record {3, propId} and each kite reward from
        /// KiteFlyActivityManager becomes Record {7, itemId, count}, in list order; null or empty
        /// sources add nothing.
        /// </summary>
        public void RecordPresetProp(SList<int> presetPropList)
        {
            if (!CheckIsCanRecord())
            {
                return;
            }
            if (presetPropList != null &&  presetPropList.Count > 0)
            {
                for (int i = 0; i < presetPropList.Count; ++i)
                {
                    RecordCommand(CardRecordCommandType.Record, new[] {3, presetPropList.get(i)});
                    TestLog($"预设道具{presetPropList.get(i)}");
                }
            }

            DIntData[] giftItemArray = KiteFlyActivityManager.Instance.GetCurrentRewardItem();
            if (giftItemArray !=null && giftItemArray.Length != 0)
            {
                for (int i = 0; i < giftItemArray.Length; ++i)
                {
                    DIntData dataItem = giftItemArray[i];
                    RecordCommand(CardRecordCommandType.Record, new[] {7, dataItem.key, dataItem.value});
                    TestLog($"预设道具,风筝{dataItem.key}, {dataItem.value}");
                }
            }
        }
        
        /// <summary>
        /// 记录接口，当然需要外部数据，根据commandType的类型拿clientData里的
        /// 
        /// commandType 含义，
        /// args dataArg 的第一位表示什么不同的操作宽度
        /// CardClick        // 接收点击数据，8, instanceID, gear, 
        /// PresetProp       // 记录预设道具 没有了 args只有一个数据表示道具ID
        /// InnerProp        // 使用道具 1, propID, isNeedSetData(使用道具的时候，在playback里需要添加的数据 会把接收的数据转换为playback需要的数据), 
        /// GameInnerUIData  // 用于处理por的记录  在调用RecordPor时候调用
        /// LockerBook       // 使用魔法书
        /// LockerCloud      // 使用冰魔法
        /// ColorWildTransform // 使用变色牌变更数值 args 0,1,2 为变色牌类型
        /// CrimpSuit        // 使用卷曲
        /// GameInnerUI      // 游戏内接收
        /// FlyPig        // 飞猪buff
        /// </summary>
        public void RecordCommand(CardRecordCommandType commandType, params int[] args)
        {
            // Every record passes through here, so a disabled or playback state drops all of them.
            if (!CheckIsCanRecord())
            {
                return;
            }

            // Gold updates (GameInnerUIData with args[0] == 2) are deduplicated against the cache:
            // with GoldNum 0, {2, 150} is stored and the cache becomes 150, while a second {2,
            // 150} is dropped. Since the cache starts at 0 each level, a first value of 0 is
            // dropped too.
            if (commandType == CardRecordCommandType.GameInnerUIData && args[0] == 2)
            {
                if (args[1] == _cacheCardRecordData.GoldNum)
                {
                    return;
                }
                TestLog($"金币变化， {args[1]}");
                _cacheCardRecordData.GoldNum = args[1];
            }
            CardRecordCommandData cardRecordCommandData = new CardRecordCommandData();
            cardRecordCommandData.commandType = (int)commandType;
            // The args array is kept by reference; every caller in this class builds a new one per
            // call.
            cardRecordCommandData.args = args;
            // Each entry carries the current millisecond time; replay order comes from list
            // position, not from this time.
            cardRecordCommandData.timeStamp = DateControl.getCurrentTimeMillis();
            _serialization.commandDataList.add(cardRecordCommandData);

            _recordSB.Clear();
            _recordSB.Append($"index:{_commandRecordIndex}, commandType:{cardRecordCommandData.commandType}, timeStamp:{cardRecordCommandData. timeStamp} args:");
            _commandRecordIndex++;
            for (int i = 0; i < cardRecordCommandData.args.Length; i++)
            {
                _recordSB.Append(cardRecordCommandData.args[i] + ",");
            }
            TestLog(_recordSB.ToString());
        }

        /// <summary>
        /// 这个方法是get接口不外发
        /// </summary>
        public CardRecordNodeData GetRecordNodeData(int instanceID)
        {
            // Returns null with a log line for an id that has no node entry.
            CardRecordNodeData cardRecordNodeData = _serialization.cardNodeMap.get(instanceID);
            if (cardRecordNodeData == null)
            {
                TestPlaybackLog($"关卡记录出错, instanceID is {instanceID}");
                return null;
            }

            return cardRecordNodeData;
        }

        /// <summary>
        /// 1为成功，0为失败
        /// </summary>
        /// <param name="endState"></param>
        public void RecordEndState(int endState)
        {
            // Per the summary, 1 marks success and 0 failure; the value is only stored here and
            // written out by SaveOperationData.
            if (!CheckIsCanRecord())
            {
                return;
            }
            _endState = endState;
        }

        // 保存关卡数据
        public void SaveOperationData(int level)
        {
            if (!CheckIsCanRecord())
            {
                return;
            }
            // Recording stops here, so later event-driven records such as OnUseItem are ignored.
            _isRecording = false;
            _serialization.timeStamp = DateControl.getTimeMillis();
            _serialization.endState = _endState;
            _serialization.level = level;
            // The key combines the level with the current time, so each save gets its own slot in
            // place of replacing an earlier record of that level.
            string saveKey = String.Format(CardRecordSaveKey, level.ToString(), DateControl.getTimeMillis().ToString());
            _serialization.saveKey = saveKey;
            string recordDataStr = JsonUtility.ToJson(_serialization);
            TestLog(recordDataStr);
            HGameC.playerSave.setString(saveKey, recordDataStr);

            // The same record object is also queued as offline work through GameC.offline.
            CardRecordCWData cardRecordCWData = new CardRecordCWData();
            cardRecordCWData.cardRecordItemData = _serialization;
            GameC.offline.addOfflineWork(cardRecordCWData);
        }

        #endregion

        #region 数据变更

        /// <summary>
        /// Replay-side stores filled through the Set methods below; ClearPresetProp empties all of
        /// them before each replay is prepared, and queues are consumed in insertion order.
        /// </summary>
        public SList<int> prePropIdList = new SList<int>();
        public Queue<int> colorWildPropInsertList = new Queue<int>();
        public Queue<int> BlackHolePropInsertList = new Queue<int>();
        public Queue<int> BlackHolePropEliminateList = new Queue<int>();
        private SList<DIntData> kiteFlyPropList = new SList<DIntData>();
        
        public Queue<DIntData> ColorOrWildPropQueue = new Queue<DIntData>(); // 记录变色牌/Wild插入列表

        public Queue<int> spiderSwitchInsertList = new Queue<int>();// 记录蜘蛛跳跃的卡牌instanceid
        
        /// <summary>
        /// Returns null when no kite rewards were set. Otherwise it refills kiteFlyProps, allocated
        /// on first use with the list's count at that time, and returns that same array on each
        /// read.
        /// </summary>
        public DIntData[] KiteFlyProp
        {
            get
            {
                if (kiteFlyPropList.Count == 0 )
                {
                    return null;
                }

                if (kiteFlyProps == null)
                {
                    kiteFlyProps = new DIntData[kiteFlyPropList.Count];
                }

                for (int i = 0; i < kiteFlyPropList.Count; i++)
                {
                    kiteFlyProps[i] = kiteFlyPropList.get(i);
                }

                return kiteFlyProps;
            }
        }

        DIntData[] kiteFlyProps;

        /// <summary>
        /// Also drops the cached kite array so the next KiteFlyProp read allocates it again at the
        /// current size.
        /// </summary>
        void ClearPresetProp()
        {
            prePropIdList.clear();
            colorWildPropInsertList.Clear();
            
            BlackHolePropInsertList.Clear();
            BlackHolePropEliminateList.Clear();
            kiteFlyPropList.clear();
            kiteFlyProps = null;
            
            ColorOrWildPropQueue.Clear();
            spiderSwitchInsertList.Clear();
        }

        public void SetPresetProp(int commandDataArg)
        {
            prePropIdList.add(commandDataArg);
        }

        public void SetColorWildPropInsert(int insert)
        {
            colorWildPropInsertList.Enqueue(insert);
        }

        public void SetBlackHolePropInsert(int insert)
        {
            BlackHolePropInsertList.Enqueue(insert);
        }

        public void SetBlackHolePropEliminate(int insert)
        {
            BlackHolePropEliminateList.Enqueue(insert);
        }
        
        public void SetKiteFlyPropInsert(int itemId, int itemNum)
        {
            kiteFlyPropList.add(new DIntData{key = itemId, value = itemNum});
        }

        public void SetColorOrWildPropInsert(int insertIndex, int cardColorType)
        {
            ColorOrWildPropQueue.Enqueue(new DIntData(){key = insertIndex, value = cardColorType});
        }
        
        /// <summary>
        /// Consumes the next spider jump id; Queue.Dequeue throws when the queue is empty, and an
        /// id with no live card logs an error and returns null.
        /// </summary>
        public CardBaseNode GetSpiderSwitchNode()
        {
            int num = spiderSwitchInsertList.Dequeue();
            CardBaseNode cardBaseNode = HGameC.card.GetCardSceneBase().GetCardBaseNodeByInstanceId(num);
            if (cardBaseNode == null)
            {
                Ctrl.localLogError($"蜘蛛跳跃时，卡牌{num} 不存在");
            }
            return cardBaseNode;
        }

        #endregion

        #region 捣乱牌
        /// <summary>
        /// 回放需要
        /// </summary>
        public bool CheckMakeTroubleCanPlayback(int instanceId)
        {
            // Outside replay nothing is replayable; during replay a card is replayable only if the
            // MakeTrouble command's SuitMap has an entry for it.
            if (!_isPlayBack)
            {
                return false;
            }
            
            if (!((CardPlaybackMakeTroubleCommand)CardPlaybackCommandFactory.GetCommand(CardRecordCommandType.MakeTrouble)).SuitMap.ContainsKey(instanceId))
            {
                Ctrl.localLogError("注意：该次回放没有记录捣乱牌");
                return false;
            }
                
            Ctrl.localLog("可以回放捣乱牌");
            return true;
        }
        
        /// <summary>
        /// Records {troublemaker id, target id, value}, where value is the target's CrimpInitSuit
        /// if it has the Tremble buff and its originalNum otherwise.
        /// </summary>
        public void RecordMakeTrouble(int instanceId, CardNumNode cardNumNode)
        {
            if (cardNumNode.hasBuff(BuffType.Tremble))
            {
                RecordCommand(CardRecordCommandType.MakeTrouble, new[] {instanceId, cardNumNode.instanceID, (int)cardNumNode.CrimpInitSuit});
            }
            else
            {
                RecordCommand(CardRecordCommandType.MakeTrouble, new[] {instanceId, cardNumNode.instanceID, cardNumNode.originalNum});
            }
            
        }

        public int GetMakeTroubleValue(int makeTroubleInstanceId, int instanceId)
        {
            CardPlaybackMakeTroubleCommand cardPlaybackMakeTroubleCommand = (CardPlaybackMakeTroubleCommand)CardPlaybackCommandFactory.GetCommand(CardRecordCommandType.MakeTrouble);
            // Two-level lookup, by troublemaker and then by target; when either key is missing the
            // result is the fallback 1.
            if (cardPlaybackMakeTroubleCommand.SuitMap.ContainsKey(makeTroubleInstanceId) &&
                cardPlaybackMakeTroubleCommand.SuitMap[makeTroubleInstanceId].ContainsKey(instanceId))
            {
                return cardPlaybackMakeTroubleCommand.SuitMap[makeTroubleInstanceId][instanceId];
            }

            //获取不到播放记录，就给可以获取的值，不影响正常游戏
            return 1;
        }
        #endregion

        #region 魔法书

        /// <summary>
        /// Records one LockerBook command per suit value, each as {instanceId, suit}, in list
        /// order.
        /// </summary>
        public void RecordLockerBook(int instanceId, SList<int> suitList)
        {
            suitList.forEach((suitValue) =>
            {
                RecordCommand(CardRecordCommandType.LockerBook, new[] {instanceId, suitValue});
            });
        }

        /// <summary>
        /// 回放需要
        /// </summary>
        public bool CheckLockerBookCanPlayback(int instanceId)
        {
            if (!_isPlayBack)
            {
                return false;
            }
            
            if (!((CardPlaybackLockerBookCommand)CardPlaybackCommandFactory.GetCommand(CardRecordCommandType.LockerBook)).SuitList.ContainsKey(instanceId))
            {
                Ctrl.localLogError("注意：该次回放没有记录魔法书");
                return false;
            }
                
            Ctrl.localLog("可以回放魔法书");
            return true;
        }

        /// <summary>
        /// There is no presence check here, so call this only after CheckLockerBookCanPlayback
        /// returned true for the id.
        /// </summary>
        public SList<int> GetLockerBookSuitList(int instanceId)
        {
            CardPlaybackLockerBookCommand cardPlaybackLockerBookCommand = (CardPlaybackLockerBookCommand)CardPlaybackCommandFactory.GetCommand(CardRecordCommandType.LockerBook);
            return cardPlaybackLockerBookCommand.SuitList[instanceId];
        }
        #endregion
        
        #region 密码锁

        /// <summary>
        /// Same layout as RecordLockerBook: one LockerCloud command per suit, each as {instanceId,
        /// suit}.
        /// </summary>
        public void RecordLockerCloud(int instanceId, SList<int> suitList)
        {
            suitList.forEach((suitValue) =>
            {
                RecordCommand(CardRecordCommandType.LockerCloud, new[] {instanceId, suitValue});
            });
        }

        /// <summary>
        /// 回放需要
        /// </summary>
        public bool CheckLockerCloudCanPlayback(int instanceId)
        {
            if (!_isPlayBack)
            {
                return false;
            }
            
            if (!((CardPlaybackLockerCloudCommand)CardPlaybackCommandFactory.GetCommand(CardRecordCommandType.LockerCloud)).SuitList.ContainsKey(instanceId))
            {
                Ctrl.localLogError("注意：该次回放没有记录密码锁");
                return false;
            }
                
            Ctrl.localLogError("可以回放密码锁");
            return true;
        }

        /// <summary>
        /// Same precondition as GetLockerBookSuitList, checked with CheckLockerCloudCanPlayback.
        /// </summary>
        public SList<int> GetLockerCloudSuitList(int instanceId)
        {
            CardPlaybackLockerCloudCommand cardPlaybackLockerBookCommand = (CardPlaybackLockerCloudCommand)CardPlaybackCommandFactory.GetCommand(CardRecordCommandType.LockerCloud);
            return cardPlaybackLockerBookCommand.SuitList[instanceId];
        }
        #endregion
        #region 卷曲牌
        
        /// <summary>
        /// 回放需要
        /// </summary>
        public bool CheckCrimpSuitCanPlayback(int instanceId)
        {
            if (!_isPlayBack)
            {
                return false;
            }
            
            if (!((CardPlaybackCrimpSuitCommand)CardPlaybackCommandFactory.GetCommand(CardRecordCommandType.CrimpSuit)).SuitMap.ContainsKey(instanceId))
            {
                Ctrl.localLogError("注意：该次回放没有记录卷曲牌");
                return false;
            }
                
            Ctrl.localLog("可以回放卷曲牌");
            return true;
        }
        
        /// <summary>
        /// Indexes SuitMap directly, so guard the call with CheckCrimpSuitCanPlayback.
        /// </summary>
        public int GetCrimpSuit(int instanceId)
        {
            return ((CardPlaybackCrimpSuitCommand)CardPlaybackCommandFactory.GetCommand(CardRecordCommandType.CrimpSuit)).SuitMap[instanceId];
        }
        #endregion

        #region 网球牌

        /// <summary>
        /// 回放需要
        /// </summary>
        public bool CheckTennisCanPlayback()
        {
            if (!_isPlayBack)
            {
                return false;
            }
            
            // Tennis replay is keyed on HasRecord, not on a card id.
            if (!((CardPlaybackTennisCommand)CardPlaybackCommandFactory.GetCommand(CardRecordCommandType.Tennis)).HasRecord)
            {
                Ctrl.localLogError("注意：该次回放没有记录网球牌");
                return false;
            }
                
            Ctrl.localLog("可以回放网球牌牌");
            return true;
        }
        
        /// <summary>
        /// 回放需要出队
        /// </summary>
        public int GetTennisTaskId()
        {
            // Each call removes one value, so task ids and instance ids come back in recorded
            // order; Dequeue throws once its queue is empty.
            return ((CardPlaybackTennisCommand)CardPlaybackCommandFactory.GetCommand(CardRecordCommandType.Tennis)).TaskIdQueue.Dequeue();
        }
        
        /// <summary>
        /// 回放需要出队
        /// </summary>
        public int GetTennisInstanceId()
        {
            return ((CardPlaybackTennisCommand)CardPlaybackCommandFactory.GetCommand(CardRecordCommandType.Tennis)).InstanceIdQueue.Dequeue();
        }
        #endregion
        #region 魔术牌

        /// <summary>
        /// 回放需要
        /// </summary>
        public bool CheckMagicCanPlayback()
        {
            if (!_isPlayBack)
            {
                return false;
            }
            
            if (((CardPlaybackMagicCommand)CardPlaybackCommandFactory.GetCommand(CardRecordCommandType.Magic)).InstanceIdDic.Count == 0)
            {
                Ctrl.localLogError("注意：该次回放没有记录魔术牌");
                return false;
            }
                
            Ctrl.localLog("可以回放魔术牌");
            return true;
        }
        
        /// <summary>
        /// 回放需要出队
        /// </summary>
        public int GetMagicOriginalNum(int instanceId)
        {
            // Each card has its own queue, so repeated calls for one id return that card's
            // recorded values in order.
            return ((CardPlaybackMagicCommand)CardPlaybackCommandFactory.GetCommand(CardRecordCommandType.Magic)).InstanceIdDic[instanceId].Dequeue();
        }
        
        #endregion

        #region 回放

        /// <summary>
        /// Position of the command currently being replayed within _serialization.commandDataList.
        /// </summary>
        int _playbackCommonIndex = 0;

        public int GetCommandIndex => _playbackCommonIndex;

        /// <summary>
        /// Acts only in playback mode, and PreparePlaybackData, reached through InitCard, must
        /// already have filled the commands. Each run gets a new invoker and a reset index before
        /// the first command is dispatched.
        /// </summary>
        public void StartPlayback()
        {
            if (!_isPlayBack)
            {
                return;
            }
            
            _commandInvoke = new CardInnerInvoke();
            _commandInvoke.RegisterCallback(OnCommandInvokeCallback);
            _playbackCommonIndex = 0;
            CheckCardCommand();
        }

        public void StopPlayback()
        {
            // _autoFrameIndex holds a TimeDriver interval id, and -1 means none is held.
            if (_autoFrameIndex > 0)
            {
                TimeDriver.instance.clearInterval(_autoFrameIndex);
                _autoFrameIndex = -1;
            }
        }

        /// <summary>
        /// Completing one command immediately dispatches the next, so commands that call back
        /// synchronously chain nested calls through CheckCardCommand.
        /// </summary>
        void OnCommandInvokeCallback()
        {
            _playbackCommonIndex++;
            CheckCardCommand();
        }

        void CheckCardCommand()
        {
            // Past the last entry, replay hides the playback UI and stops; an empty list ends at
            // once.
            if (_serialization.commandDataList.Count <= _playbackCommonIndex)
            {
                HGameUI.cardInnerPlayback.hide();
                TestPlaybackLog("结束了");
                StopPlayback();
                return;
            }
            CardRecordCommandData cardRecordCommandData = _serialization.commandDataList.get(_playbackCommonIndex);
            _argsSB.Clear();
            for (int i = 0; i < cardRecordCommandData.args.Length; i++)
            {
                _argsSB.Append(cardRecordCommandData.args[i] + ",");
            }

            TestPlaybackLog($"{_playbackCommonIndex}, {cardRecordCommandData.commandType}, {_argsSB.ToString()}");
            CardInnerCommand command = CardPlaybackCommandFactory.GetCommand((CardRecordCommandType)cardRecordCommandData.commandType);
            // Types without a command are skipped by advancing as if they had completed.
            if (command == null)
            {
                OnCommandInvokeCallback();
                return;
            }
            command.SetCommandData(cardRecordCommandData);
            _commandInvoke.SetCommand(command);
            _commandInvoke.Action();
            // Raised after Action returns; if the command called back inside Action, handlers for
            // later commands have already run.
            CommandHandler?.Invoke(command);
        }

        /// <summary>
        /// 回放逻辑
        /// </summary>
        void PreparePlaybackData()
        {
            // Relies on SetLevel having set _cardRecordItemData.
            _serialization = _cardRecordItemData;
            ClearPresetProp();
            
            // The command objects are shared statics, so every one is cleared before a record is
            // read; without this, data from an earlier replay would mix in.
            foreach (KeyValuePair<CardRecordCommandType,CardInnerCommand> cardInnerCommand in CardPlaybackCommandFactory.CommandStrategies)
            {
                cardInnerCommand.Value.ClearRecord();
            }

            // Runs ExecuteRecord for every entry in recorded order so the per-type stores are
            // filled before StartPlayback and the Check and Get methods read them; unknown types
            // are skipped.
            for (int i = 0; i < _serialization.commandDataList.Count; i++)
            {
                CardRecordCommandData cardRecordCommandData = _serialization.commandDataList.get(i);
                CardInnerCommand innerCommand = CardPlaybackCommandFactory.GetCommand((CardRecordCommandType)cardRecordCommandData.commandType);
                if (innerCommand == null)
                {
                    continue;
                }
                innerCommand.SetCommandData(cardRecordCommandData);
                innerCommand.ExecuteRecord();
            }

            _argsSB.Clear();
            for (int i = 0; i < prePropIdList.Count; i++)
            {
                _argsSB.Append(prePropIdList.get(i) + ",");
            }
            for (int i = 0; i < kiteFlyPropList.Count; i++)
            {
                _argsSB.Append(kiteFlyPropList.get(i).key + ",");
            }
            TestPlaybackLog($"预设道具, {_argsSB.ToString()}");
            
            // enterRate is raised to at least 1 for replay; e.g. a current 0 becomes 1, while 3
            // stays 3.
            if (hme.hrole.getHPartData().enterRate <= 0)
            {
                hme.hrole.getHPartData().enterRate = 1;
            }

            HGameUI.cardInnerPlayback.show();
        }

        /// <summary>
        /// Created by StartPlayback and reused for every command of that run.
        /// </summary>
        private CardInnerInvoke _commandInvoke;
        private int _autoFrameIndex = -1;
        /// <summary>
        /// Used only for replay log text.
        /// </summary>
        private StringBuilder _argsSB = new StringBuilder();
        #endregion
    }
}
