/*
 * Records a card level in progress as a CardRestoreMemento so that an interrupted level can be
 * resumed, then feeds that record back while the level is rebuilt. During play, scene code calls
 * the record methods. Each returns early unless CheckIsCanRecord allows it, updates the in-memory
 * memento, and the save paths write it as JSON to player save under a single key.
 * CheckNeedCardRestore and, once the card scene's load screen hides, CheckCardRestore reload that
 * JSON and check its level, version, age, remaining cards and daily count before setting
 * _isRestored. While _isRestored is set, InitCard does not record, and the scene reads the stored
 * state through the playback getters. Leaving to home clears the in-memory state, and
 * ClearMemento, which BackToHall also calls, empties the stored JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Shine;
using ShineEngine;
using Sprite1;
using TriPeaks.Card;
using UnityEngine;
using TriPeaks.EnumDeclare;
using GameMain;
using GamePlus.Analysis;

namespace hotfix
{
    public class CardRestoreControl
    {
        /// <summary>
        /// Current player taken from HGameC. It is used for every listener registration and for
        /// reading levels and the enter rate.
        /// </summary>
        public HPlayer hme => HGameC.player;


        //内存的 Memento
        private CardRestoreMemento _memento;
        private CardRestoreMemento _lastMemento;

        /// <summary>
        /// Becomes true only when InitCard passes checkRecordCondition on a level that is not a
        /// restore. ClearMemento and the home exit reset it, and together with _isRestored it
        /// decides CheckIsCanRecord.
        /// </summary>
        private bool _isRestoreRecord;
        /// <summary>
        /// Set through SetRestoreState once a stored snapshot has passed validation. While it is
        /// true no recording happens, and the scene is rebuilt from _memento.
        /// </summary>
        private bool _isRestored;

        /// <summary>
        /// Player-save key that holds the serialized snapshot. PrepareRestoreMemento treats a null
        /// or empty value there as no snapshot, which is how ClearMemento removes it.
        /// </summary>
        private const string CardRestoreSaveKey = "CardRestoreSaveKey";
        /// <summary>
        /// Player-save key that holds today's count of triggered restores as a numeric string.
        /// CheckCardRestore increments it, CheckDailyTriggerTimeLimit compares it with
        /// GGlobal.cardRestoreTimeLimit, and the Daily event resets it to "0".
        /// </summary>
        private const string CardRestoreTimeLimitKey = "CardRestoreTimeLimitKey";

        /// <summary>
        /// Highest instanceId that RefreshCardNode has seen since InitCard reset it to 0.
        /// SaveMemento copies it into the snapshot and GetInstanceIdIndex returns it during
        /// playback. For example, refreshing nodes 3, 9 and 5 leaves it at 9.
        /// </summary>
        private int _instanceIdIndex = 0;

        public CardRestoreMemento GetMemento => _memento;
        public bool IsRestored => _isRestored;


        /// <summary>
        /// Level config captured in InitCard. checkRecordCondition dereferences it without a null
        /// check, so InitCard must assign it before that check runs.
        /// </summary>
        private GMapLevelConfig _curMapLevelConfig;
        /// <summary>
        /// Scene data whose desktop and spare node lists seed the snapshot in InitCardMemento.
        /// </summary>
        private CardSceneData _cardSceneData;

        /// <summary>
        /// When true, skips the per-level openRestore requirement, the expiry and daily-limit
        /// checks, and the clearing of the snapshot when a restored level starts.
        /// </summary>
        public bool IsTest = false;


        #region log
        
        /// <summary>
        /// Writes to the local log with a fixed prefix. SaveMemento and PrepareRestoreMemento pass
        /// the whole snapshot JSON through it.
        /// </summary>
        public void TestMementoLog(string message, Action callback = null)
        {
            Ctrl.localLog($"CardMemento--{message}");
        }

        /// <summary>
        /// Sends a prefixed message through Ctrl.log. The restore-flow milestones, such as check
        /// results and clearing, are reported here.
        /// </summary>
        public void TestLog(string message, Action callback = null)
        {
            Ctrl.log($"卡牌恢复--{message}");
        }

        public void PrintLog_RestoreRecord(string message, Action callback = null)
        {

        }

        public void TestPlaybackLog(string message)
        {
            Ctrl.localLog("CardRestore--" + message);
        }
        #endregion

        #region Init
        /// <summary>
        /// Registers the five player event handlers. Until Init runs, hand and spare changes are
        /// not written to the snapshot, no restore check follows a load screen, and the daily
        /// counter is never reset.
        /// </summary>
        public void Init()
        {
            hme.addListener(GameEventType.SceneExit, OnExitScene);
            hme.addListener(GameEventType.Daily, OnDaily);
            hme.addListener(GameEventType.CardRestoreRefreshSpareListCount, OnRefreshSpareListCount);
            hme.addListener(GameEventType.CardRestoreRefreshHandCard, OnRefreshHandCard);
            hme.addListener(GameEventType.LoadScreenHide, OnLoadScreenHideOver);
        }

        /// <summary>
        /// RefreshSpareAndHand reads the scene's lists, so without a card scene the handler only
        /// logs an error and returns. Otherwise it rebuilds the lists and persists them.
        /// </summary>
        private void OnRefreshHandCard()
        {
            if (HGameC.card.GetCardSceneBase() == null)
            {
                Ctrl.localLogError("卡牌恢复，保留现场，@程序看一下，场景没有，收到OnRefreshHandCard");
                return;
            }
            RefreshSpareAndHand();
            SaveMemento();
        }

        private void OnRefreshSpareListCount()
        {
            if (HGameC.card.GetCardSceneBase() == null)
            {
                Ctrl.localLogError("卡牌恢复，保留现场，@程序看一下，场景没有，收到OnRefreshHandCard");
                return;
            }
            // Spare-count events arriving before the scene reaches CardEnterAni are ignored, so
            // setup changes before the entry animation are not snapshotted. The check relies on
            // the declaration order of SceneState.
            if (HGameC.card.GetCardSceneBase().SceneState < CardSceneBase.CardSceneState.CardEnterAni)
            {
                return;
            }
            RefreshSpareAndHand();
            SaveMemento();
        }

        /// <summary>
        /// The check runs only when the load screen hides in the card scene. CheckCardRestore does
        /// nothing further unless _isRestored is already set.
        /// </summary>
        private void OnLoadScreenHideOver()
        {
            if (!HGameC.scene.isSceneID(SceneType.Card))
            {
                return;
            }
            HGameC.cardRestore.CheckCardRestore();
        }

        /// <summary>
        /// args is unboxed as an int, so a non-int argument throws InvalidCastException. Only
        /// GameToFirstLvlToHome resets the restore flag, config, memento and record flag; the JSON
        /// under CardRestoreSaveKey is left in place.
        /// </summary>
        private void OnExitScene(object args)
        {
            if ((int) args == ExitSceneType.GameToFirstLvlToHome)
            {
                SetRestoreState(false);
                _curMapLevelConfig = null;
                _memento = null;
                _isRestoreRecord = false;
            }
        }

        /// <summary>
        /// A new day resets the count of restores triggered.
        /// </summary>
        private void OnDaily()
        {
            ClearDailyTriggerTimeLimit();
        }
        #endregion

        #region Memento

        /// <summary>
        /// Replaces the in-memory snapshot with an empty one. The stored copy changes only at the
        /// next SaveMemento.
        /// </summary>
        public void CreateRestoreMemento()
        {
            _memento = new CardRestoreMemento();
        }

        /// <summary>
        /// Settings built lazily on first use and then shared by serialization in SaveMemento and
        /// deserialization in PrepareRestoreMemento.
        /// </summary>
        private JsonSerializerSettings _jsetting = null;

        private JsonSerializerSettings GetJsonSetting()
        {
            if (_jsetting != null)
            {
                return _jsetting;
            }
            // Members that hold their default value or null are omitted from the JSON, which keeps
            // the saved string short. On load, Json.NET skips JSON values that equal the default,
            // so those members keep whatever the CardRestoreMemento constructor gave them.
            _jsetting = new JsonSerializerSettings()
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            return _jsetting;
        }
        #endregion

        #region Record

        /// <summary>
        /// Every record method and SaveMemento start with this gate. It returns false outside play
        /// mode and during a restored level; otherwise it returns whether InitCard enabled
        /// recording.
        /// </summary>
        public bool CheckIsCanRecord()
        {
            if (!Application.isPlaying)
            {
                return false;
            }
            return (!_isRestored && _isRestoreRecord);
        }

        /// <summary>
        /// Checks run in this order: global switch, Normal use type, unlock level, the level's
        /// openRestore flag (unless IsTest), and no record playback in progress. Any failure leaves
        /// recording off for the level.
        /// </summary>
        private bool checkRecordCondition()
        {
            if (!GGlobal.cardRestoreIsOpen)
            {
                return false;
            }
            if (_curMapLevelConfig.useType != MapLevelConfigUseType.Normal)
            {
                return false;
            }
            if (!CheckUnlockLevel())
            {
                return false;
            }
            if (!IsTest && !_curMapLevelConfig.openRestore)
            {
                return false;
            }
            if (HGameC.cardRecord.IsPlayBack)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Called at level start. The record flag and id counter are reset first, so a level that
        /// fails the checks never records. On a restored entry, the stored JSON is cleared (unless
        /// IsTest) so the same snapshot cannot be restored again, analytics are sent, and the
        /// method returns. _isRestored stays true, so nothing is recorded while _memento keeps
        /// serving playback.
        /// </summary>
        public void InitCard(GMapLevelConfig config, CardSceneData cardSceneData)
        {
            _isRestoreRecord = false;
            _instanceIdIndex = 0;

            if (_isRestored)
            {
                if (!IsTest)
                {
                    ClearMemento();
                }
                LogRestore();
                return;
            }
            _curMapLevelConfig = config;
            if (!checkRecordCondition())
            {
                return;
            }
            _cardSceneData = cardSceneData;
            // Recording must be switched on before InitCardMemento, because its RecordFakeRandom
            // and SaveMemento calls pass through CheckIsCanRecord.
            _isRestoreRecord = true;
            InitCardMemento();
        }

        /// <summary>
        /// 初始化纸牌Memento
        /// </summary>
        private void InitCardMemento()
        {
            //初始化
            CreateRestoreMemento();

            //记录桌面牌和备用牌
            var desktopNode = _cardSceneData.getDesktopNodeList();
            var spareCardNode = _cardSceneData.getSpareNodeList();

            // Desktop records are added first and spare records second. Dictionary.Add throws
            // ArgumentException if an instanceID appears twice or in both lists, so each id must
            // be unique across both lists.
            for (int i = 0; i < desktopNode.Count; i++)
            {
                CardNodeData nodeData = desktopNode[i];
                CardRestoreNodeData record = new CardRestoreNodeData();
                record.instanceId = nodeData.instanceID;
                record.cardPosition = (int)CardNodePosition.Desktop;
                _memento.cardNodeMap.Add(record.instanceId, record);
            }

            for (int i = 0; i < spareCardNode.Count; i++)
            {
                CardNodeData nodeData = spareCardNode[i];
                CardRestoreNodeData record = new CardRestoreNodeData();
                record.instanceId = nodeData.instanceID;
                record.cardPosition = (int)CardNodePosition.Spare;
                _memento.cardNodeMap.Add(record.instanceId, record);
            }

            // The enter rate is stored so that GameInnerForce can re-enter the level with the same
            // multiplier.
            int enterRate = hme.hrole.getHPartData().enterRate;
            _memento.EnterRate = enterRate;
            
            // Captures the current fake-random difficulty and user type.
            RecordFakeRandom();
            
            // First write of the snapshot, holding only positions, enter rate and random state.
            // Numbers, suits and buffs come later through the refresh methods.
            SaveMemento();
        }

        /// <summary>
        /// Upsert keyed by instanceId. A new record keeps its default cardPosition. Nothing is
        /// saved here; the value reaches storage at the next SaveMemento.
        /// </summary>
        public void RefreshCardNodeInitNum(int instanceId, int initNum)
        {
            if (!CheckIsCanRecord())
            {
                return;
            }

            CardRestoreNodeData record;
            if (!_memento.cardNodeMap.TryGetValue(instanceId, out record))
            {
                record = new CardRestoreNodeData();
                record.instanceId = instanceId;
                _memento.cardNodeMap.Add(instanceId, record);
            }
            record.initNum = initNum;
        }

        /// <summary>
        /// Same upsert pattern as RefreshCardNodeInitNum, storing the initial suit. It also waits
        /// for a later SaveMemento.
        /// </summary>
        public void RefreshCardNodeInitSuit(int instanceId, int initSuit)
        {
            if (!CheckIsCanRecord())
            {
                return;
            }

            CardRestoreNodeData record;
            if (!_memento.cardNodeMap.TryGetValue(instanceId, out record))
            {
                record = new CardRestoreNodeData();
                record.instanceId = instanceId;
                _memento.cardNodeMap.Add(instanceId, record);
            }
            record.initSuit = initSuit;
        }

        /// <summary>
        /// Copies the live state of a card node into its record, creating the record if it is
        /// missing. It does not persist; UpdateCardNode adds the save.
        /// </summary>
        public void RefreshCardNode(CardBaseNode cardBaseNode, bool isEliminate = false)
        {
            if (!CheckIsCanRecord())
            {
                return;
            }
            CardRestoreNodeData cardRecordNodeData;
            if (!_memento.cardNodeMap.TryGetValue(cardBaseNode.instanceID, out cardRecordNodeData))
            {
                cardRecordNodeData = new CardRestoreNodeData();
                cardRecordNodeData.instanceId = cardBaseNode.instanceID;
                _memento.cardNodeMap.Add(cardBaseNode.instanceID, cardRecordNodeData);
            }
            cardRecordNodeData.nodeType = (short)cardBaseNode.nodeData.type;
            cardRecordNodeData.buffId = cardBaseNode.nodeData.buffID;
            // Existing params are cleared and then refilled from the node. The list is created
            // only when there is something to add, so a node without params keeps it null and the
            // JSON omits it.
            cardRecordNodeData.nodeParams?.Clear();
            cardRecordNodeData.cardPosition = (int)cardBaseNode.cardPosition;
            cardRecordNodeData.IsFront = cardBaseNode.isFront();
            cardRecordNodeData.IsDisposed = cardBaseNode.IsDisposed;
            // The eliminate flag can only be raised here. A later call with false leaves an
            // earlier true in place.
            if (isEliminate)
            {
                cardRecordNodeData.IsEliminate = true;
            }
            // Upper-node links are replaced wholesale with the node's current list.
            cardRecordNodeData.UpNodes.Clear();
            cardBaseNode.nodeData.upNodes.forEach((instanceId) =>
            {
                cardRecordNodeData.UpNodes.Add(instanceId);
            });

            for (int i = 0; i < cardBaseNode.nodeData.nodeParams.Count; i++)
            {
                if (cardRecordNodeData.nodeParams == null)
                {
                    cardRecordNodeData.nodeParams = new List<int>();
                }
                cardRecordNodeData.nodeParams.Add(cardBaseNode.nodeData.nodeParams[i]);
            }

            // Which fields are filled depends on the node type. Number cards store originalNum,
            // crimp suit and the initNum flag. Extra-card buff nodes store their add count in
            // originalNum and override IsFront with initNeedShow. Jokers store ColorType in
            // originalNum, so the meaning of originalNum depends on nodeType.
            CardNumNode cardNumNode = cardBaseNode as CardNumNode;
            if (cardNumNode != null)
            {
                cardRecordNodeData.originalNum = cardNumNode.originalNum;
                cardRecordNodeData.crimpSuit = (int)cardNumNode.CurCrimpSuit;
                cardRecordNodeData.isInitNum = cardNumNode.initNum;

                // Subtype extras: Frog stores the big number, Jelly stores its cover layer, and
                // NumConnect appends the connected instance id minus one after any params. For
                // example, params [4] with connect id 7 are recorded as [4, 6].
                if (cardNumNode.nodeType == NodeType.Frog)
                {
                    CardNumBigNode bigNode = cardNumNode as CardNumBigNode;
                    cardRecordNodeData.originalBigNum = bigNode.OriginalBigNum;
                }
                else if (cardNumNode.nodeType == NodeType.Jelly)
                {
                    CardJellyNode jellyNode = cardNumNode as CardJellyNode;
                    cardRecordNodeData.CoverLayer = jellyNode.GetCoverLayer;
                }
                else if (cardNumNode.nodeType == NodeType.NumConnect)
                {
                    if (cardRecordNodeData.nodeParams == null)
                    {
                        cardRecordNodeData.nodeParams = new List<int>();
                    }
                    CardNumConnectNode numConnectNode = cardNumNode as CardNumConnectNode;
                    cardRecordNodeData.nodeParams.Add(numConnectNode.GetConnectInstanceId() - 1);
                }
                cardRecordNodeData.SpareGenType = cardNumNode.spareGenFunc;
            }
            else
            {
                CardExtraCardBuffNode extraCardBuffNode = cardBaseNode as CardExtraCardBuffNode;
                if (extraCardBuffNode != null)
                {
                    cardRecordNodeData.originalNum = extraCardBuffNode.GetAddCardCount();
                    cardRecordNodeData.IsFront = extraCardBuffNode.nodeData.initNeedShow;
                }
                else
                {
                    CardJokerNode jokerNode = cardBaseNode as CardJokerNode;
                    if (jokerNode != null)
                    {
                        cardRecordNodeData.originalNum = jokerNode.ColorType;
                    }
                }
            }

            // Keeps _instanceIdIndex at the largest id refreshed so far.
            if (cardRecordNodeData.instanceId > _instanceIdIndex)
            {
                _instanceIdIndex = cardRecordNodeData.instanceId;
            }

        }

        /// <summary>
        /// Refreshes the record for the node and then persists the whole snapshot.
        /// </summary>
        public void UpdateCardNode(CardBaseNode cardBaseNode, bool isEliminate = false)
        {
            if (!CheckIsCanRecord())
            {
                return;
            }
            RefreshCardNode(cardBaseNode, isEliminate);
            CardRestoreNodeData cardRecordNodeData = _memento.cardNodeMap[cardBaseNode.instanceID];
            SaveMemento();
        }

        /// <summary>
        /// Ids without a record are ignored. An empty HasBuff dictionary is created even when there
        /// is nothing to remove. The change is not saved here.
        /// </summary>
        public void RemoveBuff(int instanceId, int buffType)
        {
            if (!CheckIsCanRecord())
            {
                return;
            }

            CardRestoreNodeData record;
            if (_memento.cardNodeMap.TryGetValue(instanceId, out record))
            {
                if (record.HasBuff == null)
                {
                    record.HasBuff = new Dictionary<int, CardRestoreBuffData>();
                }
                if (record.HasBuff.ContainsKey(buffType)) 
                {
                    record.HasBuff.Remove(buffType);
                }
            }
        }

        /// <summary>
        /// Adds an empty buff entry only if the type is absent, so an existing entry keeps its
        /// recorded round and activation values.
        /// </summary>
        public void AddBuff(int instanceId, int buffType)
        {
            if (!CheckIsCanRecord())
            {
                return;
            }

            CardRestoreNodeData record;
            if (_memento.cardNodeMap.TryGetValue(instanceId, out record))
            {
                if (record.HasBuff == null)
                {
                    record.HasBuff = new Dictionary<int, CardRestoreBuffData>();
                }
                if (!record.HasBuff.ContainsKey(buffType))
                {
                    record.HasBuff.Add(buffType, new CardRestoreBuffData());
                }
            }
        }
        /// <summary>
        /// Creates the buff entry if needed and overwrites its round data, marking it as changed.
        /// Whether the entry is a real buff or only an empty AddBuff placeholder is told apart by
        /// IsChange.
        /// </summary>
        public void RefreshBuff(int instanceId, NodeBuffData buffData, bool back)
        {
            if (!CheckIsCanRecord())
            {
                return;
            }

            CardRestoreNodeData record;
            if (_memento.cardNodeMap.TryGetValue(instanceId, out record))
            {
                if (record.HasBuff == null)
                {
                    record.HasBuff = new Dictionary<int, CardRestoreBuffData>();
                }
                if (!record.HasBuff.ContainsKey(buffData.buffID))
                {
                    record.HasBuff.Add(buffData.buffID, new CardRestoreBuffData());
                }

                CardRestoreBuffData buffRecord = record.HasBuff[buffData.buffID];
                buffRecord.IsChange = true;
                buffRecord.Round = buffData.round;
                buffRecord.AllRound = buffData.allRound;
                buffRecord.Activation = buffData.activation;
                buffRecord.Back = back;
            }
        }
        /// <summary>
        /// Updates the buff through the controller on HGameC.cardRestore with back set to false,
        /// then replaces the stored streakList2 with a copy of the given list.
        /// </summary>
        public void RefreshCatFootBuff(int instanceId, NodeBuffData buffData, SList<int> streakList2)
        {
            if (!CheckIsCanRecord())
            {
                return;
            }

            CardRestoreNodeData record;
            if (_memento.cardNodeMap.TryGetValue(instanceId, out record))
            {
                HGameC.cardRestore.RefreshBuff(instanceId, buffData, false);
                if (record.streakList2 == null)
                {
                    record.streakList2 = new List<int>();
                }

                record.streakList2.Clear();
                for (int i = 0; i < streakList2.Count; i++)
                {
                    record.streakList2.Add(streakList2[i]);
                }
            }
        }
        /// <summary>
        /// 记录用手牌,对备用牌效果
        /// </summary>
        /// <param name="instanceId"></param>
        public void AddHandCard(int instanceId)
        {
            // Unlike the other record methods there is no CheckIsCanRecord gate, so _memento must
            // already exist. Each id is appended once, and nothing is saved.
            if (_memento.Handlist.Contains(instanceId))
            {
                return;
            }
            _memento.Handlist.Add(instanceId);
        }

        /// <summary>
        /// Rebuilds both lists in the scene's current order. Spare ids that are missing from the
        /// map get a bare record. Missing hand ids only produce a warning, but they are still
        /// listed.
        /// </summary>
        public void RefreshSpareAndHand()
        {
            if (!CheckIsCanRecord())
            {
                return;
            }

            var spareList = HGameC.card.GetCardSceneBase().SpareList;
            var handList = HGameC.card.GetCardSceneBase().HandList;
            _memento.SpareList.Clear();
            _memento.Handlist.Clear();
            for (int i = 0; i < spareList.Count; i++)
            {
                var instanceId = spareList[i];
                CardRestoreNodeData record;
                if (!_memento.cardNodeMap.TryGetValue(instanceId, out record))
                {
                    record = new CardRestoreNodeData();
                    record.instanceId = instanceId;
                    _memento.cardNodeMap.Add(instanceId, record);
                }
                record.cardPosition = (int)CardNodePosition.Spare;
                _memento.SpareList.Add(spareList[i]);
            }

            for (int i = 0; i < handList.Count; i++)
            {
                CardRestoreNodeData record;

                if (!_memento.cardNodeMap.TryGetValue(handList[i], out record))
                {
                    Ctrl.warnLog("卡牌恢复 记录问题， 没有流水Id" + handList[i].ToString()+ " 还未被记录");
                }
                else
                {
                    record.cardPosition = (int)CardNodePosition.InHand;
                }
                _memento.Handlist.Add(handList[i]);
            }
        }

        /// <summary>
        /// Before serializing, stamps the snapshot with the id counter, key, normal and real level,
        /// restore version and a millisecond timestamp. CheckHasMemento later compares exactly
        /// these values.
        /// </summary>
        public void SaveMemento()
        {
            if (!CheckIsCanRecord())
            {
                return;
            }
            _memento.InstanceIdIndex = _instanceIdIndex;
            var key = CardRestoreSaveKey;
            _memento.saveKey = key;
            _memento.level = HGameC.player.hrole.getNormalLeveLevel();
            _memento.realLevel = HGameC.player.hrole.getNormalRealLevelLevel();
            _memento.version = GGlobal.cardRestoreVersion;
            _memento.timeStamp = DateControl.getTimeMillis();
            var jsonStr = JsonConvert.SerializeObject(_memento, GetJsonSetting());
            TestMementoLog(jsonStr);
            HGameC.playerSave.setString(key, jsonStr);
        }

        /// <summary>
        /// Appends without clearing, so calling it twice duplicates the preset props. Kite rewards
        /// go through Dictionary.Add, which throws on a repeated key. Nothing is saved here.
        /// </summary>
        public void RecordPresetProp(SList<int> presetPropList)
        {
            if (!CheckIsCanRecord())
            {
                return;
            }
            if (presetPropList != null && presetPropList.Count > 0)
            {
                for (int i = 0; i < presetPropList.Count; i++)
                {
                    _memento.PresetPropList.Add(presetPropList[i]);
                    PrintLog_RestoreRecord($"预设道具{presetPropList[i]}");
                }
            }

            DIntData[] KiteRewardIds = KiteFlyActivityManager.Instance.GetCurrentRewardItem();
            if (KiteRewardIds != null && KiteRewardIds.Length > 0)
            {
                for (int i = 0; i < KiteRewardIds.Length; i++)
                {
                    DIntData info = KiteRewardIds[i];
                    _memento.KiteRewardDic.Add(info.key, info.value);
                    PrintLog_RestoreRecord($"预设道具,风筝{info.key}, {info.value}");
                }
            }
        }


        /// <summary>
        /// Replaces the recorded buy counts with the scene's current map and then persists.
        /// </summary>
        public void SaveBuyPropTimes()
        {
            if (!CheckIsCanRecord())
            {
                return;
            }

            _memento.BuyPropTimes.Clear();
            HGameC.card.GetCardSceneBase().GetGamePropPart().getAllBuyPropTimes().forEach((propId, buyTime) =>
            {
                _memento.BuyPropTimes.Add(propId, buyTime);
            });

            SaveMemento();
        }

        /// <summary>
        /// Same as SaveBuyPropTimes but for use counts. These counts feed the usage totals in
        /// LogRestore.
        /// </summary>
        public void SaveUsePropTimes()
        {
            if (!CheckIsCanRecord())
            {
                return;
            }

            _memento.UsePropTimes.Clear();
            HGameC.card.GetCardSceneBase().GetGamePropPart().getAllUsePropTimes().forEach((propId, buyTime) =>
            {
                _memento.UsePropTimes.Add(propId, buyTime);
            });

            SaveMemento();
        }

        /// <summary>
        /// Stores the fake-random type and user type so that a restored level can run under the
        /// same difficulty.
        /// </summary>
        public void RecordFakeRandom()
        {
            if (!CheckIsCanRecord())
            {
                return;
            }

            _memento.FakeRandomType = FakeRandomController.Instance.curFakeRandomType;
            _memento.UserType = FakeRandomController.Instance.GetUserType;
            Ctrl.localLog($"卡牌恢复-跃迁难度：{_memento.FakeRandomType.ToString()},用户类型:{_memento.UserType}");
        }
        
        /// <summary>
        /// Only sets the completion flag in memory; it reaches storage at the next SaveMemento.
        /// </summary>
        public void RecordKiteState()
        {
            if (!CheckIsCanRecord())
            {
                return;
            }

            _memento.IsCompleteKite = true;
        }

        /// <summary>
        /// CheckHasSlot reports nothing until this flag has been recorded.
        /// </summary>
        public void RecordPresetPropState()
        {
            if (!CheckIsCanRecord())
            {
                return;
            }

            _memento.IsCompletePresetProp = true;
        }

        //连击
        public SList<CardSuit> GetStreakList()
        {
            // Returns a fresh copy, so callers can change it without touching the snapshot.
            // Neither this getter nor SetStreakList is gated, so both work during a restored
            // level.
            var streakList = new SList<CardSuit>();
            for (int i = 0; i < _memento.streakList.Count; i++)
            {
                streakList.add(_memento.streakList[i]);
            }
            return streakList;
        }

        public void SetStreakList(SList<CardSuit> streakList)
        {
            // Writes even when recording is off, but it reaches storage only through a later
            // SaveMemento, which is gated.
            _memento.streakList.Clear();
            for (int i = 0; i < streakList.Count; i++)
            {
                _memento.streakList.Add(streakList[i]);
            }
        }

        /// <summary>
        /// Copy semantics are the same as GetStreakList, applied to the streak instance ids.
        /// </summary>
        public SList<int> GetStreakInstance()
        {
            var streakInstance = new SList<int>();
            for (int i = 0; i < _memento.streakInstance.Count; i++)
            {
                streakInstance.add(_memento.streakInstance[i]);
            }
            return streakInstance;
        }

        public void SetStreakInstance(SList<int> streakInstance)
        {
            _memento.streakInstance.Clear();
            for (int i = 0; i < streakInstance.Count; i++)
            {
                _memento.streakInstance.Add(streakInstance[i]);
            }
        }

        /// <summary>
        /// Resolves each stored id to its config. On the first id that cannot be resolved it logs,
        /// calls BackToHall (clearing the snapshot and leaving the level) and returns the configs
        /// resolved so far.
        /// </summary>
        public List<GStreakBonusConfig> GetStreakSbConfigList()
        {
            var sbConfigList = new List<GStreakBonusConfig>();
            for (int i = 0; i < _memento.SbConfigList.Count; i++)
            {
                GStreakBonusConfig bonusConfig = GStreakBonusConfig.getG(_memento.SbConfigList[i]);
                if (bonusConfig == null)
                {
                    Ctrl.errorLog($"卡牌回放，四叶草连击找不到连击奖励表, id:{_memento.SbConfigList[i].ToString()}");
                    BackToHall();
                    break;
                }
                sbConfigList.Add(bonusConfig);
            }
            return sbConfigList;
        }

        /// <summary>
        /// Only the config ids are stored, and GetStreakSbConfigList resolves them again on load.
        /// </summary>
        public void SetStreakSbConfigList(List<GStreakBonusConfig> sbConfigList)
        {
            _memento.SbConfigList.Clear();
            for (int i = 0; i < sbConfigList.Count; i++)
            {
                _memento.SbConfigList.Add(sbConfigList[i].id);
            }
        }

        //蜘蛛
        public void RefreshSpider()
        {
            if (!CheckIsCanRecord())
            {
                return;
            }

            // Copies whether a spider is on the desk and its instance id. Its round is recorded
            // separately in RefreshSpiderBuff.
            _memento.Spider.DeskHasSpider = HGameC.card.GetCardSceneBase().DeskHasSpider;
            _memento.Spider.instanceId = HGameC.card.GetCardSceneBase().SpiderInstanceId;
        }
        public void RefreshSpiderBuff(NodeBuffData nodeBuffData)
        {
            if (!CheckIsCanRecord())
            {
                return;
            }
            // Only the buff's round is kept for the spider.
            _memento.Spider.Round = nodeBuffData.round;

        }



        //上锁的节点，备份能解锁的花色
        /// <summary>
        /// 记录上锁节点能解锁的花色
        /// </summary>
        /// <param name="instanceId"></param>
        /// <param name="cloudType"></param>
        /// <param name="suitList"></param>
        public void RecordLockerBookAllNode(int instanceId, int cloudType, SList<int> suitList)
        {
            // CheckUseLockerNode runs before LockerNode is accessed. Suits are appended without
            // clearing, so repeated calls add to the list.
            if (!CheckIsCanRecord())
            {
                return;
            }

            CardRestoreNodeData record;
            if (_memento.cardNodeMap.TryGetValue(instanceId, out record))
            {
                record.CheckUseLockerNode();
                suitList.forEach((suitValue) =>
                {
                    record.LockerNode.SuitList.Add(suitValue);
                });
            }
        }
        //记录上锁节点已经点亮的节点
        public void RecordLockerNodeLightNode(int instanceId, int cloudType, SList<int> lightList)
        {
            if (!CheckIsCanRecord())
            {
                return;
            }

            CardRestoreNodeData record;
            if (_memento.cardNodeMap.TryGetValue(instanceId, out record))
            {
                record.CheckUseLockerNode();
                // A list with the same length as the recorded one counts as already recorded; only
                // a change in count replaces the stored list.
                if (record.LockerNode.LightList.Count == lightList.Count)
                {
                    return;
                }
                record.LockerNode.LightList.Clear();
                lightList.forEach((suitValue) =>
                {
                    record.LockerNode.LightList.Add(suitValue);
                });
            }
        }
        #endregion

        #region Restore

        /// <summary>
        /// Runs only after CheckNeedCardRestore has set the flag. The JSON is parsed again, and a
        /// parse failure clears both the flag and the stored snapshot. The daily count is
        /// incremented before loading, so with a limit of 3 and a count going from 2 to 3, the next
        /// CheckDailyTriggerTimeLimit fails. The card scene then loads with GameInnerForce as the
        /// callback.
        /// </summary>
        public void CheckCardRestore()
        {
            if (!_isRestored)
            {
                return;
            }
            if (!PrepareRestoreMemento())
            {
                SetRestoreState(false);
                ClearMemento();
                return;
            }

            TestLog("开始进入卡牌恢复牌局；记录关卡：" + _memento.level + " 记录真实关卡：" + _memento.realLevel);
            SetRestoreState(true);

            int timeLimit = HGameC.playerSave.getStringNum(CardRestoreTimeLimitKey);
            timeLimit += 1;
            HGameC.playerSave.setString(CardRestoreTimeLimitKey, timeLimit.ToString());

            HGameUI.loadScene.showLoad(SceneType.Card, GameInnerForce, delayShowTime:800);
        }
        /// <summary>
        /// Runs the full validation. An exception counts as no restore, and on no the stored
        /// snapshot is cleared. On yes it only sets _isRestored; starting the level is left to
        /// CheckCardRestore.
        /// </summary>
        public void CheckNeedCardRestore()
        {
            bool result = false;
            try
            {
                result = CheckHasMemento();
            }
            catch (Exception e)
            {
                Ctrl.errorLog(e);
                result = false;
            }
            TestLog("开始检测是否需要卡牌恢复" + result.ToString());
            if (!result)
            {
                SetRestoreState(false);
                ClearMemento();
                return;
            }
            TestLog($"需要卡牌恢复, level{_memento.level}");
            SetRestoreState(true);
        }
        /// <summary>
        /// Re-enters the current normal level with an empty list and the recorded enter rate.
        /// </summary>
        public void GameInnerForce()
        {
            hme.hrole.restoreEnterLevel(hme.hrole.getNormalLeveLevel(), new IntList(), _memento.EnterRate);
        }

        /// <summary>
        /// Parsing the snapshot into _memento is a side effect, so _memento keeps the parsed data
        /// even when a later check rejects it. Checks run in order: level match, version, level
        /// config, expiry, spare cards, desk cards and the daily limit.
        /// </summary>
        public bool CheckHasMemento()
        {
            if (!GGlobal.cardRestoreIsOpen)
            {
                return false;
            }
            if (!PrepareRestoreMemento())
            {
                return false;
            }

            CardRestoreMemento memento = _memento;
            //检查解锁等级
            if (!CheckUnlockLevel())
            {
                return false;
            }
            int level = HGameC.player.hrole.getNormalLeveLevel();
            int realLevel = hme.hrole.getNormalRealLevelLevel();
            if (memento.level != level || memento.realLevel != realLevel)
            {
                Ctrl.warnLog("卡牌恢复，关卡不匹配；记录关卡：" + memento.level + ", 实际关卡：" + level + "， 记录真实关卡：" + memento.realLevel + ", 实际真实关卡:" + realLevel);
                return false;
            }

            int curVersion = memento.version;
            if (curVersion != GGlobal.cardRestoreVersion)
            {
                Ctrl.warnLog("卡牌恢复，版本不匹配；记录版本：" + memento.version + ", 实际版本：" + GGlobal.cardRestoreVersion);
                return false;
            }
            //先判断是否为卡牌恢复的关卡
            var config = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), realLevel);
            if (config == null)
            {
                return false;
            }
            if (!IsTest && !config.openRestore)
            {
                return false;
            }
            if (!IsTest)
            {
                long nowTime = DateControl.getTimeMillis();
                // For example, with cardRestoreEffectiveTime 30, a snapshot is rejected once its
                // timeStamp plus 30 * minuteTime falls below the current time from DateControl.
                long effectiveTime = GGlobal.cardRestoreEffectiveTime * TimeUtils.minuteTime;
                if (memento.timeStamp + effectiveTime < nowTime)
                {
                    Ctrl.warnLog("卡牌恢复，关卡数据失效；记录关卡：" + memento.level + ", 记录时间：" + nowTime + ", 有效时间：" + effectiveTime);
                    return false;
                }
            }

            // A snapshot with no spare cards left is not worth restoring and is rejected.
            if (memento.SpareList.Count == 0)
            {
                Ctrl.warnLog("卡牌恢复，手牌没有了");
                return false;
            }

            // Counts records that are neither in hand nor spare and whose id is not in SpareList.
            // For example, three desktop records, one of which also appears in SpareList, give 2.
            int deskNum = 0;
            foreach (var item in memento.cardNodeMap)
            {
                CardRestoreNodeData nodeRecord = item.Value;
                if (nodeRecord.cardPosition != (int)CardNodePosition.InHand && nodeRecord.cardPosition != (int)CardNodePosition.Spare)
                {
                    if (!(memento.SpareList.Contains(nodeRecord.instanceId) || memento.SpareList.Contains(nodeRecord.instanceId)))
                    {
                        deskNum++;
                    }
                }
            }
            if (deskNum <= 0)
            {
                Ctrl.warnLog("卡牌恢复，桌面牌没有了");
                return false;
            }

            // The daily limit is checked last, after all structural checks have passed.
            if (!CheckDailyTriggerTimeLimit())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// For example, with a limit of 3, a count of 2 passes and a count of 3 fails. A missing
        /// count is read through getStringNum.
        /// </summary>
        private bool CheckDailyTriggerTimeLimit()
        {
            if (IsTest)
            {
                return true;
            }
            int timeLimit = GGlobal.cardRestoreTimeLimit;
            int curCount = HGameC.playerSave.getStringNum(CardRestoreTimeLimitKey);
            TestLog($"检查每日次数：curCount{curCount}， timeLimit{timeLimit}");
            if (curCount >= timeLimit)
            {
                return false;
            }
            return true;
        }

        public void ClearDailyTriggerTimeLimit()
        {
            TestMementoLog("清除每日次数");
            HGameC.playerSave.setString(CardRestoreTimeLimitKey, "0");
        }

        /// <summary>
        /// Compares getNormalLeveLevel with the unlock level, and equal values pass. For example,
        /// unlock 10 at level 10 returns true.
        /// </summary>
        private bool CheckUnlockLevel()
        {
            int unlockLevel = GGlobal.cardRestoreUnlockLevel;
            int realLevel = HGameC.player.hrole.getNormalLeveLevel();
            return realLevel >= unlockLevel;
        }

        public void SetRestoreState(bool active)
        {
            _isRestored = active;
        }

        /// <summary>
        /// On success the parsed object replaces _memento. If parsing throws, the error is logged,
        /// false is returned and the previous _memento is kept.
        /// </summary>
        private bool PrepareRestoreMemento()
        {
            try
            {
                var str = HGameC.playerSave.getString(CardRestoreSaveKey);
                if (string.IsNullOrEmpty(str))
                {
                    return false;
                }
                TestMementoLog(str);
                _memento = JsonConvert.DeserializeObject<CardRestoreMemento>(str, GetJsonSetting());
            }
            catch (Exception e)
            {
                Ctrl.errorLog("卡牌恢复：数据解析错误，不再进行恢复!", e.ToString());
                return false;
            }
            return true;
        }
        /// <summary>
        /// Stops recording and empties the stored JSON. _memento and _isRestored are left as they
        /// are, so playback getters keep working for the current level.
        /// </summary>
        public void ClearMemento()
        {
            TestLog("清除记录快照");
            _isRestoreRecord = false;
            HGameC.playerSave.setString(CardRestoreSaveKey, "");
        }
        #endregion

        #region Playback of record

        /// <summary>
        /// An unknown id logs an error and returns null, which callers such as
        /// CheckLockerNodeCanRestore check for.
        /// </summary>
        public CardRestoreNodeData GetRecordNodeData(int instanceID)
        {
            CardRestoreNodeData cardRestoreNodeData;
            _memento.cardNodeMap.TryGetValue(instanceID, out cardRestoreNodeData);
            if (cardRestoreNodeData == null)
            {
                Ctrl.errorLog($"卡牌恢复，关卡记录出错, instanceID is {instanceID}");
                return null;
            }
            return cardRestoreNodeData;
        }

        /// <summary>
        /// These getters return the memento's own collections rather than copies, so any change a
        /// caller makes edits the snapshot directly.
        /// </summary>
        public Dictionary<int, CardRestoreNodeData> GetCardNodeMap()
        {
            return _memento.cardNodeMap;
        }

        public List<int> GetSpareList()
        {
            return _memento.SpareList;
        }

        public List<int> GetHandList()
        {
            return _memento.Handlist;
        }

        public int GetInstanceIdIndex()
        {
            return _memento.InstanceIdIndex;
        }

        /// <summary>
        /// Writes the recorded counts into the scene's live map. Prop ids that were not recorded
        /// keep their current values.
        /// </summary>
        public void RestoreBuyPropTimes()
        {
            IntIntMap intMap = HGameC.card.GetCardSceneBase().GetGamePropPart().getAllBuyPropTimes();
            foreach (var item in _memento.BuyPropTimes)
            {
                intMap.put(item.Key, item.Value);
            }
        }

        public void RestoreUsePropTimes()
        {
            IntIntMap intMap = HGameC.card.GetCardSceneBase().GetGamePropPart().getAllUsePropTimes();
            foreach (var item in _memento.UsePropTimes)
            {
                intMap.put(item.Key, item.Value);
            }
        }


        /// <summary>
        /// Returns true only if preset props were completed and at least one preset item's first
        /// use action starts with the value 122. Items without a config are skipped.
        /// </summary>
        public bool CheckHasSlot()
        {
            if (!_memento.IsCompletePresetProp)
            {
                return false;
            }
            if (_memento.PresetPropList.Count == 0)
            {
                return false;
            }
            bool hasSlot = false;
            for (int i = 0; i < _memento.PresetPropList.Count; i++)
            {
                GItemConfig g = GItemConfig.getG(_memento.PresetPropList[i]);
                if (g != null)
                {
                    var useActions = g.useActions;
                    if (useActions != null && useActions.Length > 0 && useActions[0][0] == 122)
                    {
                        hasSlot = true;
                    }
                }
            }
            return hasSlot;
        }

        /// <summary>
        /// Guards RestoreLockerNode, which performs no null checks itself. It requires a restored
        /// level, a record, a LockerNode and at least one suit.
        /// </summary>
        public bool CheckLockerNodeCanRestore(int instanceId)
        {
            if (!_isRestored)
            {
                return false;
            }
            var recordData = GetRecordNodeData(instanceId);
            if (recordData == null)
            {
                return false;
            }
            if (recordData.LockerNode == null)
            {
                return false;
            }
            if (recordData.LockerNode.SuitList.Count == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Appends the recorded suits into the caller's list instead of replacing its contents.
        /// </summary>
        public void RestoreLockerNode(int instanceId, SList<int> suitList)
        {
            var recordData = GetRecordNodeData(instanceId);
            for (int i = 0; i < recordData.LockerNode.SuitList.Count; i++)
            {
                suitList.add(recordData.LockerNode.SuitList[i]);
            }
        }
        #endregion

        #region 兜底
        /// <summary>
        /// Fallback when playback data cannot be used: the snapshot is cleared so it cannot be
        /// retried, and the game returns to the hall.
        /// </summary>
        public void BackToHall()
        {
            Ctrl.localLogError($"卡牌恢复，出现错误，返回大厅");
            ClearMemento();
            HGameC.scene.FromGameToHall();
        }
        #endregion

        StringBuilder _recordSB = new StringBuilder();


        #region Log

        /// <summary>
        /// Sends two analytics events describing the restored level: its level, multiplier, last
        /// hand card, card counts and prop usage totals. A null memento sends nothing.
        /// </summary>
        public void LogRestore()
        {
            int deskCount = 0;
            int redCount = 0;
            string handCard = "";
            if (_memento == null)
            {
                return;
            }

            // An empty hand is reported as "-1,-1". Otherwise the last hand card's originalNum and
            // nodeType are used, with nodeType 12 mapped to 16 or 17 when originalBigNum is 1 or
            // 2. For example, originalNum 7, type 12 and big number 2 give "7,17".
            if (_memento.Handlist.Count==0)
            {
                handCard = string.Format("{0},{1}", "-1", "-1");
            }
            else
            {
                var lastInstance = _memento.Handlist[_memento.Handlist.Count - 1];
                var lastCardRecord = _memento.cardNodeMap[lastInstance];
                int nodeType = lastCardRecord.nodeType;
                if (nodeType == 12)
                {
                    if (lastCardRecord.originalBigNum == 1)
                    {
                        nodeType = 16;
                    }
                    if (lastCardRecord.originalBigNum == 2)
                    {
                        nodeType = 17;
                    }
                }
                handCard = string.Format("{0},{1}", lastCardRecord.originalNum.ToString(), nodeType.ToString());
			}


            // Desk count is the number of records whose position is Desktop.
            foreach (var item in _memento.cardNodeMap)
            {
                if (item.Value.cardPosition == (int)CardNodePosition.Desktop)
                {
                    deskCount++;
                }
            }
            // Red count covers spare and hand ids whose record still shows the Desktop position
            // and whose type is one of the three red types.
            for (int i = 0; i < _memento.SpareList.Count; i++)
            {
                var instanceId = _memento.SpareList[i];
                var cardRecord = _memento.cardNodeMap[instanceId];
                if (cardRecord.cardPosition == (int)CardNodePosition.Desktop)
                {
                    if (cardRecord.nodeType == (int)NodeType.RedDragon || cardRecord.nodeType == (int)NodeType.RedFrog || cardRecord.nodeType == (int)NodeType.RedFrog1)
                    {
                        redCount++;
                    }
                }
            }
            for (int i = 0; i < _memento.Handlist.Count; i++)
            {
                var instanceId = _memento.Handlist[i];
                var cardRecord = _memento.cardNodeMap[instanceId];
                if (cardRecord.cardPosition == (int)CardNodePosition.Desktop)
                {
                    if (cardRecord.nodeType == (int)NodeType.RedDragon || cardRecord.nodeType == (int)NodeType.RedFrog || cardRecord.nodeType == (int)NodeType.RedFrog1)
                    {
                        redCount++;
                    }
                }
            }

            int backOneUses = 0;
            int wildUses = 0;
            int addFiveUses = 0;
            int addThreeUses = 0;

            // Sums the use counts for the four prop types that the event reports; other prop ids
            // are ignored.
            foreach (var item in _memento.UsePropTimes)
            {
                if (item.Key == (int)PropType.BackOne)
                {
                    backOneUses += item.Value;
                }
                if (item.Key == (int)PropType.Wild)
                {
                    wildUses += item.Value;
                }
                if (item.Key == (int)PropType.AddFiveCard)
                {
                    addFiveUses += item.Value;
                }
                if (item.Key == (int)PropType.AddThreeCard)
                {
                    addThreeUses += item.Value;
                }
            }
            ((EventLog)EventTracker.Instance()).Add("restore_level_id", (object)_memento.level).Add("multiple_time", (object)_memento.EnterRate).Add("hand_card", (object)handCard).Add("spare_card", (object)_memento.SpareList.Count).Add("desk_card", (object)deskCount).Add("have_redblack", (object)redCount).Add("back_num", (object)backOneUses).Add("wild_num", (object)wildUses).Add("addfive_num", (object)addFiveUses).Add("addthree_num", (object)addThreeUses).Add("streak_num", (object)_memento.streakFinishCount).LogEvent("cardRestore_back");
            ((EventLog)EventTracker.Instance()).Add("restore_level_id", (object)_memento.level).Add("multiple_time", (object)_memento.EnterRate).Add("hand_card", (object)handCard).Add("spare_card", (object)_memento.SpareList.Count).Add("desk_card", (object)deskCount).Add("have_redblack", (object)redCount).Add("back_num", (object)backOneUses).Add("wild_num", (object)wildUses).Add("addfive_num", (object)addFiveUses).Add("addthree_num", (object)addThreeUses).Add("streak_num", (object)_memento.streakFinishCount).LogEventThinkData("cardRestore_back");
        }


        #endregion
    }

}
