/*
 * Holds the state and start-up sequence of one card-table level: every created card node lives in
 * _nodeMap by instance id, while _desktopSets, _handList and _spareList hold only ids that are
 * looked up there. The constructor only stores the config and parent transform. init runs initIE
 * as a task, which builds the display roots, registers a per-frame callback and an auto-play
 * interval, adds player listeners, loads the level's node data, sets up the parts and cards, and
 * then picks a start path from useType or restore state. start and restoreStart end by unpausing
 * and setting _inited, which together with _operateAble gates most of onFrame. dispose undoes this
 * by clearing collections, timers and listeners, disposing the parts and nodes, and destroying the
 * display root; the empty virtual hooks are meant to be overridden.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ShineEngine;
using hotfix;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using Facebook.Unity;
using Firebase.Analytics;
using Spine.Unity;
using TaskCoroutine;
using TriPeaks.Card;
using TriPeaks.Card.Node;
using TriPeaks.Dialog;
using TriPeaks.EnumDeclare;
using TriPeaks.Global;
using TriPeaks.MatchTimes;
using TriPeaks.Platform;
using TriPeaks.Util;
using UnityEngine.UI;
using Random = System.Random;
using NodeData = hotfix.NodeData;
using Tutorial.Utility;
using TriPeaks.Channel.HuaWei;
using TriPeaks.Handle;
using TriPeaks.Ball;
using NodeInfo = TriPeaks.Card.Node.NodeInfo;
using NodeInfoCollection = TriPeaks.Card.Node.NodeInfoCollection;
using NodeApply = TriPeaks.Card.Node.NodeApply;
using TriPeaks.NodeBubble;
using TriPeaks.Bus;
using TriPeaks.Fish;
using TriPeaks.ActivityPool;
using TriPeaks.Activity.OperationsActivity1;
using TriPeaks.Chest;
using DG.Tweening.Core;
using UnityEngine.EventSystems;
using TriPeaks.UI.CardHandle;
using TriPeaks.Tree;
using Obi;
using TriPeaks.Bubble;
using TriPeaks.Cloud;
using TriPeaks.Monster;
using TriPeaks.MagicFrame;
using TriPeaks.Sheep;
using TriPeaks.StarLightning;
using TriPeaks.Trap;
using TriPeaks.Chain;
using Client;
using TriPeaks.PixelCat;
using Color = UnityEngine.Color;
using TriPeaks.Activity.NightmareSheep;
using TriPeaks.GollKeeper;
using UIEffectEnum = TriPeaks.EnumDeclare.UIEffectEnum;
using GlassNodegame = TriPeaks.Global.GlassNodegame;
using NodeData0 = hotfix.NodeData;
using CommonUtil = ShineEngine.CommonUtil;
using TriPeaks.Settings;
using GameConfigs = TriPeaks.Gyro.GameConfigs;
using TriPeaks.Level;
using TriPeaks.Container;
/// <summary>
/// 牌堆场景基础设置
/// </summary>

public partial class CardSceneBase
{
    /// <summary>
    /// Handle returned by addListener(402, onTouch) in initIE; dispose passes it back to
    /// removeListener, so it must keep the value from the latest init.
    /// </summary>
    private int _onTouchIndex;

    /// <summary>
    /// 当前图层
    /// </summary>
    protected int _curLayer;

    /// <summary>
    /// 是否准备好
    /// </summary>
    private bool _ready;

    /// <summary>
    /// 是否初始化
    /// </summary>
    private bool _inited;

    /// <summary>
    /// Disposed and set to null at the end of dispose, and only when it is not null.
    /// </summary>
    protected AddConnectRopePart _addConnectRopePart;
    
    /// <summary>
    /// Set by the constructor and set again in initIE. Its useType picks branches: 14 deals from a
    /// second config, 17 turns on hand folding, 18 and 20 use their own start UI, and 1 can enable
    /// the add-5-wild activity.
    /// </summary>
    protected GMapLevelConfig _config;

    /// <summary>
    /// Stays -1 until initIE registers onFrame; dispose clears the frame callback only when the
    /// value is greater than 0.
    /// </summary>
    private int _frameIndex = -1;

    /// <summary>
    /// 是否暂停
    /// </summary>
    private bool _pause = true;



    /// <summary>
    /// Deal helper built in initIE. For useType 14 with a non-empty levelArray it uses a Clone of
    /// another level's node data; in every other case it gets the same collection instance that
    /// _cardSceneData was initialized with.
    /// </summary>
    protected CardCardDataUtil _cardRandom;

    /// <summary>
    /// 单张卡点击后1秒内，不允许继续点卡（操作完牌后重置）
    /// </summary>
    private TimePassData _clickTimePass = TimePassData.createForOver(1);
    /// <summary>
    /// 牌堆是否可以操作
    /// </summary>
    private bool _operateAble = true;
    /// <summary>
    /// 点击的卡牌
    /// </summary>
    CardBaseNode touchCard;
    /// <summary>
    /// 锁
    /// </summary>
    protected CardLockerPart _cardLockerPart = new CardLockerPart();
    /// <summary>
    /// 炸弹
    /// </summary>
    protected CardBombPart _cardBombPart = new CardBombPart();
    /// <summary>
    /// 牌堆场景目标逻辑
    /// </summary>
    protected GameTargetPart _gameTargetPart = new GameTargetPart();
    /// <summary>
    /// 道具组件
    /// </summary>
    private GamePropPart _gamePropPart = new GamePropPart();

    /// <summary>
    /// 牌堆数据
    /// </summary>
    protected CardSceneData _cardSceneData = new CardSceneData();

    /// <summary>
    /// 牌堆id计数器
    /// </summary>
    protected IndexMaker _indexMaker = new IndexMaker();

    /// <summary>
    /// Owns every created node by instance id. The desk set, hand list and spare list store ids
    /// resolved here, and lookups can return null, which onFrameCard, refreshDeskSiblingIndex and
    /// initDeskCardEliminatePath check for.
    /// </summary>
    protected IntObjectMap<CardBaseNode> _nodeMap = new IntObjectMap<CardBaseNode>();

    /// <summary>
    /// 桌上的牌
    /// </summary>
    protected IntSet _desktopSets = new IntSet();

    /// <summary>
    /// dispose disposes each non-null trap here and then clears the map.
    /// </summary>
    private IntObjectMap<TrapNode> _trapMap = new IntObjectMap<TrapNode>();

    /// <summary>
    /// 手上
    /// </summary>
    protected IntList _handList = new IntList();

    /// <summary>
    /// 烛台上的牌
    /// </summary>
    private IntList _candleHandList = new IntList();

    /// <summary>
    /// 备用牌
    /// </summary>
    protected IntList _spareList = new IntList();

    /// <summary>
    /// 操作列表
    /// </summary>
    private SList<IntList> _operateList = new SList<IntList>();

    /// <summary>
    /// 宝箱组件
    /// </summary>
    protected LevelChestTvPart _levelChestTvPart = new LevelChestTvPart();

    /// <summary>
    /// 游戏内任务组件
    /// </summary>
    private GameActivityTaskPart _activityTaskPart = new GameActivityTaskPart();

    /// <summary>
    /// 可否操作卡牌
    /// </summary>
    private bool _enableCardClick = true;

    private bool _isExtraMoreCardSpeedUp;
    private CardNodePosition _lastClickPosition;
    private bool _lastIsAddSlot;
    protected bool canMoveDeskTable;
    private bool _connectCardsMoving;
    public int ExtraCardEffectNum;
    protected bool isAddMoreCardToSpareFromDesk;
    /// <summary>
    /// Reset to 0 at the start of every initIE, together with _backStepsTippedNum and _mistakeNum.
    /// </summary>
    private int _useSpareCardCount;
    private int _lastMissCardCount;
    private int _backStepsTippedNum;
    private int _mistakeNum;
    /// <summary>
    /// This and _handCardMatchDeskCardId are created as new lists in initIE, so they are null until
    /// init has run.
    /// </summary>
    private List<int> _cacheSpaceToHandId;
    private List<int> _handCardMatchDeskCardId;
    protected bool moveDeskTableEliminateSpareCard;
    protected int _startDesktopCount;
    protected int HandCardFoldIndex;
    /// <summary>
    /// Created with 500 only when useType is 17; otherwise it stays null. dispose sets it back to
    /// null.
    /// </summary>
    private TimePassData _handCardFoldDelayRefresh;
    private StepTool _eliminateDeskCardOverStepTool;
    public CardSceneState SceneState;
    private Transform _parenTransform;
    private Transform _cardShowRoot;
    protected Transform _desktopTrans;
    private Transform _desktopUpperTrans;
    private Transform _spareTrans;
    private Transform _streakTrans;
    private Transform _chestTrans;
    private Transform _trapTrans;
    private Transform _wallTrans;
    private Transform _topTrans;
    private IntIntMap _useWildAddDropItemNums;
    private string _useWildAddDropItemLogEvent;
    private GOperationsActivity1Config _giftPackOAConfig;
    private int _giftPackInterval;
    private long _giftPackEndTimeKey;
    private GiftPackState _giftPackState;
    private SMap<int, int> _useMoreCardFiveAddDropItemNums;
    private bool _Fake3StageValue2;
    private bool _Fake3StageValue3;
    private bool _Fake3Stage2;
    private bool _Fake3Stage3;
    private int curFake3Stage;
    private StreakLogRecord _curStreakLogRecord;
    private int _logStreakCount;
    private bool _saveStreakCount;
    private int _useBlackHoleInstance;
    private bool _isBlackHoleGuide;
    private int[] rewardSpareCards;
    private int _rewardCardType;
    private int _onUseItemIndex;
    private CardBaseNode slotNode;
    private GameObject ticketObj;
    private int ticketTick;
    private bool isTicketFlip;
    private Sequence ticketSequence;
    private int _nightmareSheepGrassNum;
    private const int END_BTN_DELAY_SHOW = 1500;
    private int spareTimeTag;
    private bool isAdd5WildActivity;
    private bool isAdd5Wild;
    private int _refreshCardFrontTimeKey;
    private Dictionary<int, float> deskSet;
    protected bool isOpenGyro;
    /// <summary>
    /// initIE declares a local named num in the useType 17 branch, and that local hides this field
    /// there.
    /// </summary>
    private int num;
    private CardBaseNode _node;
    private Vector3 startGra;
    public GameObject tager;
    private Vector3 m_MobileOrientation;
    private Vector3 m_mid;
    private CardSceneGuide _cardSceneGuide;
    private bool _hasGuideCardStep;
    private NodeBuffData spiderBuffData;
    public bool DeskHasSpider;
    private CardBaseNode tmpTutorialSpiderCard;
    public bool IsSpiderMoving;
    public bool GenSpider;
    private StepTool _stepTool;
    private CardBaseNode _makeTroubleCard;
    private bool _lastCardWinnerOpen;
    protected bool _triggerLastCardWinner;
    private LastCardWinnerPart _lastCardWinnerPart;
    protected Transform start_left;
    protected SkeletonGraphic leftBear;
    protected Vector3 bearPos;
    private GameObject _mirrorHandEffect;
    private IntIntMap _arrowPlusMinusMap;
    private IntSet _arrowEliminateCardId;
    private StepTool _bowAndArrow;
    private GameCardCollectPart _gameCardCollectPart;
    private GameActivityBoxKeyPart _gameActivityBoxKeyPart;

    /// <summary>
    /// -1 means no gift-pack interval is registered; dispose calls clearInterval only for other
    /// values.
    /// </summary>
    private int _giftPackSecondIndex = -1;
    private int _giftPackRewardID = -1;
    private int _curMoreCardFiveDropItemId = -1;
    private int _onFake3StageValueCheck = -1;
    private int _onFake3StageCheck = -1;
    private SList<StreakLogRecord> _streakLogRecords = new SList<StreakLogRecord>();
    private Vector3 SlotCardEndPos = new Vector3(-20f, -53f, 0f);
    private IntSet _tempRocketSet = new IntSet();
    private int ticketWaitTag = -1;
    /// <summary>
    /// Interval handle for onAutoCard, set in initIE using
    /// BaseSetting.useAutoPlayMainLevelInterval. dispose clears it without checking the value.
    /// </summary>
    private int _autoFrameIndex = -1;
    private List<int> _shakeNodeList = new List<int>();
    public float sensitivity = 15f;
    public float maxturnSpeed = 35f;
    public float maxTilt = 35f;
    public float posRate = 1.5f;
    public Vector3 ll = new Vector3(0.5f, 0f, 0f);
    public MotionAxial motionAxial1 = MotionAxial.x;
    public MotionAxial motionAxial2 = MotionAxial.y;
    public MotionMode motionMode = MotionMode.Postion;
    private Vector3 m_tagerTransform = Vector3.zero;
    private Vector3 m_tagerPos = Vector3.zero;
    public int SpiderInstanceId = -1;
    private Dictionary<int, NodeBuffData> _cacheMagicDatas = new Dictionary<int, NodeBuffData>();
    private List<int> _makeTroubleFrontIds = new List<int>();
    private List<int> _makeTroubleCacheCardIDs = new List<int>();
    private Dictionary<int, Vector3> _makeTroubleCacheCardPosition = new Dictionary<int, Vector3>();
    private int _addConnectNodeId = -1;

    /// <summary>
    /// Only stores the config and parent; no display, timers or listeners exist until init runs.
    /// </summary>
    public CardSceneBase(GMapLevelConfig config, Transform parenTransform)
    {
        _config = config;
        _parenTransform = parenTransform;
    }

    /// <summary>
    /// 是否已经初始化完成
    /// </summary>
    public bool Inited
    {
        // Becomes true at the end of start or restoreStart. canCardClick and onFrame both need it.
        get { return _inited; }
    }

    /// <summary>
    /// 当前的图层
    /// </summary>
    public int CurLayer
    {
        get { return _curLayer; }
    }
    /// <summary>
    /// 是否正在点击卡牌
    /// </summary>
    public bool getOperateAble()
    {
        // When false, canCardClick returns false and onFrame stops after the connect-card and gyro
        // ticks.
        return _operateAble;
    }

    public void setOperateAble(bool value)
    {
        _operateAble = value;
    }

    /// <summary>
    /// Shared WaitForSeconds instances that coroutines can reuse instead of allocating a new one
    /// for each yield; restoreStart yields wait1.
    /// </summary>
    public WaitForSeconds wait03 = new WaitForSeconds(0.3f);
    public WaitForSeconds wait05 = new WaitForSeconds(0.5f);
    public WaitForSeconds wait08 = new WaitForSeconds(0.8f);
    public WaitForSeconds wait1 = new WaitForSeconds(1f);
    protected HPlayer _hme
    {
        // Reads HGameC.player on every access instead of keeping a reference.
        get { return HGameC.player; }
    }

    /// <summary>
    /// 获取所有卡槽的数据
    /// </summary>
    /// <returns></returns>
    public CardLockerPart GetCardLockerPart()
    {
        return _cardLockerPart;
    }

    /// <summary>
    /// 获取所有炸弹的数据
    /// </summary>
    /// <returns></returns>
    public CardBombPart GetCardBombPart()
    {
        return _cardBombPart;
    }

    /// <summary>
    /// 获取场景目标组件
    /// </summary>
    public GameTargetPart GetGameTargetPart()
    {
        return _gameTargetPart;
    }

    /// <summary>
    /// 获取牌堆节点记录
    /// </summary>
    public IntObjectMap<CardBaseNode> NodeMap
    {
        // Returns the live map, so callers see and can change the scene's real node registry.
        get { return _nodeMap; }
    }

    /// <summary>
    ///获取桌上的牌的ID
    /// </summary>
    public IntSet DesktopSets
    {
        get { return _desktopSets; }
    }


    /// <summary>
    /// 手牌队列
    /// </summary>
    public IntList HandList
    {
        get { return _handList; }
    }

    public IntList SpareList
    {
        get { return _spareList; }
    }

    /// <summary>
    /// 获取宝箱组件
    /// </summary>
    public LevelChestTvPart GetLevelChestTvPart()
    {
        return _levelChestTvPart;
    }

    //点击的牌面
    public CardBaseNode TouchCard
    {
        // Public get and set without checks; any caller can replace the touched card.
        get { return touchCard; }
        set { touchCard = value; }
    }

    public bool ConnectCardsMoving
    {
        // initIE resets the backing field to false.
        get { return _connectCardsMoving; }
    }

    public void setEnableCardClick(bool value)
    {
        _enableCardClick = value;
    }
    /// <summary>
    /// 手牌区最大折叠数量(此选项大于0才能折叠，0不折叠)
    /// </summary>
    public int HandCardMaxFoldNum { get; private set; }
    /// <summary>
    /// 手牌是否已折叠(没有完成目标或没有额外的HandCard逻辑时，自动重置)
    /// </summary>
    public bool IsHandCardFold => HandCardMaxFoldNum > 0;
    /// <summary>
    /// 牌堆的最顶层节点
    /// </summary>
    public Transform cardShowRoot
    {
        get { return _cardShowRoot; }
    }


    public Transform desktopTrans
    {
        get { return _desktopTrans; }
    }

    public Transform desktopUpperTrans
    {
        get { return _desktopUpperTrans; }
    }

    public Transform spareTrans
    {
        get { return _spareTrans; }
    }

    public Transform trapTrans
    {
        get { return _trapTrans; }
    }

    public Transform handTrans
    {
        get { return _handTrans; }
    }

    public Transform wallTrans
    {
        get { return _wallTrans; }
    }


    public Transform streakTrans
    {
        get { return _streakTrans; }
    }

    public Transform chestTrans
    {
        get { return _chestTrans; }
    }

    public Transform topTrans
    {
        get { return _topTrans; }
    }

    /// <summary>
    /// 场景牌的缩放因子
    /// </summary>
    public float desktopScale { get; protected set; }
    /// <summary>
    /// 生成卡牌的偏移
    /// </summary>
    public float desktopYOffset { get; protected set; }

    public float handScale { get; protected set; }

    public float desktopHandDelta { get; protected set; }

    public float spareDelta { get; private set; }


    /// <summary>
    /// 获取备用牌堆首张牌id
    /// </summary>
    /// <returns></returns>
    public int GetFirstSpareCardId()
    {
        // Index 0 is the front of the spare list. An empty list returns 0 instead of throwing.
        if (_spareList.Count > 0)
        {
            return _spareList[0];
        }

        return 0;
    }

    public bool canCardClick()
    {
        // The checks run in order: not initialized, game UI not completed, operations locked, or
        // spider moving each block clicks. All four must pass for true.
        if (!Inited) return false;
        if (!IsGameInnerCompleted) return false;

        if (!getOperateAble()) return false;

        if (IsSpiderMoving) return false;

        return true;
    }

    /// <summary>
    /// 是否可以撤回
    /// </summary>
    public bool canUndo()
    {
        // Needs at least one recorded operation and card clicks enabled, so
        // setEnableCardClick(false) blocks undo even when there is history.
        return _operateList.length() > 0 && _enableCardClick;
    }

    /// <summary>
    /// 暂停更新
    /// </summary>
    /// <param name="value">If set to <c>true</c> value.</param>
    public void pause(bool value)
    {
        // onFrame checks this flag after the connect-card and gyro ticks, so pausing never stops
        // those two.
        _pause = value;
    }

    /// <summary>
    /// 准备完成
    /// </summary>
    public bool ready
    {
        // True only when both the scene's own _ready flag and the game UI completion flag are set.
        get { return _ready && IsGameInnerCompleted; }
    }
    public bool IsGameInnerCompleted { get; set; } = false;

    public int UseWildAddDropItemId { get; private set; } = 0;

    public int GameStartPlaySpineId { get; private set; } = 0;

    public void gameInnerCompleted()
    {
        // Until this runs, canCardClick and ready stay false, even after _inited is set.
        IsGameInnerCompleted = true;
        operateClick();
    }

    public virtual void dispose()
    {
        // Clears the id collections first; the nodes they refer to are disposed further down
        // through _nodeMap.
        _desktopSets.clear();
        _handList.clear();
        _spareList.clear();
        isOpenGyro = false;
        isAdd5Wild = false;
        isAdd5WildActivity = false;
        UseWildAddDropItemId = 0;
        _useWildAddDropItemLogEvent = null;
        // These per-level drop-item maps are cleared and then nulled, so the next level starts
        // with fresh maps.
        if (_useWildAddDropItemNums != null)
        {
            _useWildAddDropItemNums.clear();
            _useWildAddDropItemNums = null;
        }

        _curMoreCardFiveDropItemId = 0;
        if (_useMoreCardFiveAddDropItemNums != null)
        {
            _useMoreCardFiveAddDropItemNums.clear();
            _useMoreCardFiveAddDropItemNums = null;
        }

        GameStartPlaySpineId = 0;
        if (_levelChestTvPart != null)
        {
            _levelChestTvPart.dispose();
        }

        if (_gamePropPart != null)
        {
            _gamePropPart.dispose();
        }

        // Frame and gift-pack callbacks are removed so that neither onFrame nor the gift-pack tick
        // runs after the scene is gone.
        if (_frameIndex > 0)
        {
            TimeDriver.instance.clearFrame(_frameIndex);
        }

        if (_giftPackSecondIndex != -1)
        {
            TimeDriver.instance.clearInterval(_giftPackSecondIndex);
        }

        TimeDriver.instance.clearInterval(_autoFrameIndex);
        // Destroying the root GameObject also removes the desk, hand, spare and other child
        // transforms found in initShow.
        if (_cardShowRoot != null)
        {
            UnityEngine.Object.Destroy(_cardShowRoot.gameObject);
            _cardShowRoot = null;
        }

        _parenTransform = null;
        // Skips null entries and nodes that already report IsDisposed, so no node is disposed
        // twice.
        CardBaseNode[] nodes = _nodeMap.getValues();
        for (int i = 0; i < nodes.Length; i++)
        {
            if (nodes[i] != null && !nodes[i].IsDisposed)
            {
                nodes[i].dispose();
            }
        }

        _trapMap.forEach((instanceId, trapNode) =>
        {
            if (trapNode != null)
                trapNode.dispose();
        });
        _trapMap.clear();
        // Each stored handle is given back to the player so onTouch, OnUseItem and the fake-stage
        // checks stop receiving events.
        _hme.removeListener(_onTouchIndex);
        _hme.removeListener(_onUseItemIndex);
        _hme.removeListener(_onFake3StageValueCheck);
        _hme.removeListener(_onFake3StageCheck);
        clearTicket();
        clearSpareTimeTag();
        // The shared FakeRandomController singleton is reset here along with the scene.
        Singleton<FakeRandomController>.Instance.dispose();
        if (_cardSceneGuide != null)
        {
            _cardSceneGuide.dispose();
        }

        if (_gameTargetPart != null)
        {
            _gameTargetPart.dispose();
        }

        if (_cardBombPart != null)
        {
            _cardBombPart.dispose();
        }

        DisposeLastCardWinner();
        _mirrorHandEffect = null;
        _handCardFoldDelayRefresh = null;
        _arrowPlusMinusMap = null;
        _arrowEliminateCardId = null;
        DisposeGameCardCollectPart();
        DisposeGameActivityBoxPart();
        ClearRefreshCardFrontTimeKey();
        if (_addConnectRopePart != null)
        {
            _addConnectRopePart.Dispose();
            _addConnectRopePart = null;
        }
    }

    /// <summary>
    /// Connect-card nodes and the gyro tick run every frame, even while paused, locked or
    /// uninitialized. The rest (desk cards, chest idle, guide, targets, add-connect) runs only when
    /// unpaused, operable and initialized.
    /// </summary>
    private void onFrame(int delay)
    {
        onFrameConnectCard(delay);
        GyroTicks();
        if (_pause) return;
        if (!_operateAble) return;
        if (!_inited) return;

        onFrameCard(delay);
        _levelChestTvPart.playChestIdleAnim(delay);
        onFrameCheckGuide(delay);
        _gameTargetPart.onFrameCheckTarget(delay);
        onAddConnectFrame(delay);
    }

    private void onFrameCard(int delay)
    {
        // Walks desk ids only and skips CardNumConnectNode, because onFrameConnectCard already
        // ticks those from the whole map; without the skip, a connect node on the desk would get
        // two ticks in one frame.
        int[] keys = _desktopSets.getKeys();
        for (int i = 0; i < keys.Length; i++)
        {
            CardBaseNode node = _nodeMap.get(keys[i]);
            if (node != null && !(node is CardNumConnectNode))
            {
                node.onFrame(delay);
            }
        }
    }

    private void onFrameConnectCard(int delay)
    {
        // Covers every node in the map, not only desk cards, so connect nodes keep animating
        // wherever they are.
        CardBaseNode[] nodes = _nodeMap.getValues();
        for (int i = 0; i < nodes.Length; i++)
        {
            if (nodes[i] is CardNumConnectNode)
            {
                nodes[i].onFrame(delay);
            }
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="config">Config.</param>
    public void init(GMapLevelConfig config)
    {
        // Returns at once; the scene is ready only after the task has run initIE to its end and a
        // start path has finished.
        TaskManager.CreateTask(initIE(config), null);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="config">Config.</param>
    private IEnumerator initIE(GMapLevelConfig config)
    {
        // Display roots must exist before cards are created. The frame callback is registered this
        // early, but onFrame does little until _pause is cleared and _inited is set.
        initShow();
        GameC.guide.triggerEvent(1113);
        _frameIndex = TimeDriver.instance.setFrame(onFrame);
        _autoFrameIndex = TimeDriver.instance.setInterval(onAutoCard, BaseSetting.useAutoPlayMainLevelInterval);

        _onTouchIndex = _hme.addListener(402, onTouch);
        _onUseItemIndex = _hme.addListener(419, OnUseItem);

        initLogData();
        // Resets the shuffle helper and the per-level counters and flags so that nothing carries
        // over from an earlier level.
        Shuffle.Reset();
        _connectCardsMoving = false;
        isAdd5Wild = false;
        canMoveDeskTable = true;
        moveDeskTableEliminateSpareCard = false;
        isAddMoreCardToSpareFromDesk = false;
        _useSpareCardCount = 0;
        _backStepsTippedNum = 0;
        _mistakeNum = 0;
        _cacheSpaceToHandId = new List<int>();
        _handCardMatchDeskCardId = new List<int>();

        _config = config;

        //ConditionUtil初始化
        Singleton<CardConditionUtil>.Instance.init(_config);

        //场景数据初始化
        
        NodeInfoCollection infoCollection = LoadControl.getResource(string.Format(CardResource.CARD_DATA, CardUtility.GetCardNewPath(_config.name))) as NodeInfoCollection;
        // Scene data takes the shared _indexMaker, which is the scene's instance-id counter.
        _cardSceneData.init(infoCollection, config, _indexMaker);
        
        // The yields here split the loading over several frames.
        yield return null;


        //发牌功能初始化
        if (_config.useType == 14 && _config.levelArray.Length > 0)
        {
            // The second config is looked up with the player's test type and the first entry of
            // levelArray, and its own data file is loaded by name.
            GMapLevelConfig AbConfig = GMapLevelConfig.getG(HGameC.player.hrole.getNewAbnTestType(), _config.levelArray[0]);
            string fileName = string.Format(CardResource.CARD_DATA,
                CardUtility.GetCardNewPath(AbConfig.name));
            NodeInfoCollection AbNodeInfoCollection = LoadControl.getResource(fileName) as NodeInfoCollection;
            NodeInfoCollection ClonedNodeInfoCollection = AbNodeInfoCollection.Clone();
            _cardRandom = new CardCardDataUtil(ClonedNodeInfoCollection, AbConfig);
        }
        else
        {
            _cardRandom = new CardCardDataUtil(infoCollection, _config);
        }

        yield return null;
        if (_config.useType == 17)
        {
            // useType 17 saves the board-game function id and its hand-card count as strings, and
            // sets HandCardMaxFoldNum to 15, which makes IsHandCardFold true.
            _handCardFoldDelayRefresh = TimePassData.create(500);
            HGameC.playerSave.setString(ConstData.BOARDGAMEFUNCTIONID, HGameC.player.boardGame.CurFunctionId.ToString());
            int num = HGameC.player.boardGame.GetHandCardNum(HGameC.player.boardGame.CurFunctionId);
            HGameC.playerSave.setString(ConstData.BOARDGAMEHANDCARDNUM, num.ToString());
            HandCardMaxFoldNum = 15;
        }

        Singleton<GameBigTicketControl>.Instance.init(_config.level);
        // Desk cards are changed and numbers are removed from the shuffle before any part or card
        // is initialized.
        _cardSceneData.changeDeskCardBeforeStart();
        _cardSceneData.removeNumFromShuffle();
        _gamePropPart.init();
        _cardLockerPart.init();
        _cardBombPart.init();
        _gameTargetPart.init();
        _hasGuideCardStep = HGameC.tutorial.IsNowTutorLevel(HGameC.player.hrole.getCurLevelLevel2());
        _cardSceneGuide = new CardSceneGuide();

        InitGameCardCollectPart();
        InitGameActivityBoxPart();

        // True only for useType 1 when the player can join activity 423.
        isAdd5WildActivity = (_config.useType == 1 &&
                              _hme.hactivity.checkCanJoinActivityForG(423));

        //老玩家+1%免广月卡立减黑洞引导符
        InitBlackHoleGuide();
        SetUseWildAddDropItems();
        SetGameStartPlaySpineId();
        InitLastCardWinner();
        // Record and restore are both given this config and the scene data before the cards are
        // created.
        HGameC.cardRecord.InitCard(config, _cardSceneData);
        HGameC.cardRestore.InitCard(config, _cardSceneData);
        yield return null;
        // Runs initAllCard and then afterInitAllCard as nested coroutines, so their work finishes
        // before the next line runs.
        yield return initAllCard();

        yield return afterInitAllCard();

        // Desk size is captured after all cards are created and the view is adjusted, but before
        // beforeStart runs.
        _startDesktopCount = _desktopSets.Count;

        beforeStart();

        SceneState = CardSceneState.CardEnterAni;

        // When the screen has closed, useType 18 and 20 only show their own UI and do not start
        // either coroutine here. All other types resume a restored game or call GameInitStart.
        HGameC.playerUtil.CloseScreen(() =>
        {
            switch (_config.useType)
            {
                case 18:
                    HGameUI.nightmareSheep.show();
                    return;
                case 20:
                    HGameUI.nightmareNormalVideo.show();
                    return;
                default:
                    if (HGameC.cardRestore.IsRestored)
                    {
                        GameRestoreStart();
                        return;
                    }

                    GameInitStart();
                    return;
            }
        });

        yield return null;
    }

    public void GameInitStart()
    {
        GameC.guide.triggerEvent(1114);
        // Starts the normal start coroutine and then sets up the gift pack.
        StartCoroutine(start());
        GiftPackInit();
    }

    /// <summary>
    /// 牌堆完成牌的读取，匹配，缩放等
    /// </summary>
    /// <returns></returns>
    private IEnumerator afterInitAllCard()
    {
        // Card backs come first, then fronts, with a frame between them; desk scaling and matching
        // run only after both.
        refreshCardBack();
        yield return null;
        refreshCardFront();
        yield return null;
        computeScaleOfDesktop();
        afterCalcMatch();

        initActivity();

        // Passes the count from getAllDesktopNodeCount(true) to the player role.
        _hme.hrole.SetAllCount(_cardSceneData.getAllDesktopNodeCount(true));

        saveSceneArgs();
        yield return null;
    }

    /// <summary>
    /// 保存参数
    /// </summary>
    public void saveSceneArgs()
    {
        // Writes the current desk, spare, prop-use and streak figures as strings to player save;
        // it runs here at the end of afterInitAllCard.
        HGameC.playerSave.setString(ConstData.APP_PAUSE_DESK_COUNT, getDeskCardCount().ToString());
        HGameC.playerSave.setString(ConstData.APP_PAUSE_SPARE_COUNT, getSpareCardCount().ToString());
        HGameC.playerSave.setString(ConstData.APP_PAUSE_ALMOSTWORK_STATE, getAlmostWorkState().ToString());
        // The enum is cast to int before it is turned into a string, so its number is saved, not
        // its name.
        HGameC.playerSave.setString(ConstData.APP_PAUSE_FAKERANDOM_TYPE, ((int) Singleton<FakeRandomController>.Instance.curFakeRandomType).ToString());
        HGameC.playerSave.setString(ConstData.APP_PAUSE_CONTINUE_ROADS, getMaxContinueRoad());
        HGameC.playerSave.setString(ConstData.APP_PAUSE_DESK_FRONT, getDeskCardCount(true).ToString());
        HGameC.playerSave.setString(ConstData.APP_PAUSE_DESK_BACK, getDeskCardCount(false).ToString());
        HGameC.playerSave.setString(ConstData.APP_PAUSE_USE_UNDO_TIMES, _gamePropPart.getUsePropTimes(120).ToString());
        HGameC.playerSave.setString(ConstData.APP_PAUSE_USE_WILD_TIMES, _gamePropPart.getUsePropTimes(100).ToString());
        HGameC.playerSave.setString(ConstData.APP_PAUSE_USE_ADD_5_TIMES, _gamePropPart.getUsePropTimes(111).ToString());
        HGameC.playerSave.setString(ConstData.APP_PAUSE_AD_ADD_3_TIMES, _gamePropPart.getUsePropTimes(137).ToString());
        HGameC.playerSave.setString(ConstData.APP_PAUSE_USE_SPARE_COUNT, getUseSpareCardCount().ToString());
        HGameC.playerSave.setString(ConstData.BACK_STEPS_TIPPED, GetBackStepsTippedNum().ToString());
        HGameC.playerSave.setString(ConstData.STREAK_RECORDS, GetStreakRecords());
        HGameC.playerSave.setString(ConstData.MISTAKE_NUM, GetMistakeNum().ToString());
    }

    /// <summary>
    /// 获取牌堆场景的配置数据
    /// </summary>
    /// <value>The gM level config.</value>
    public GMapLevelConfig getGMapLevelConfig()
    {
        return _config;
    }

    public CardCardDataUtil getCardCardDataUtil()
    {
        return _cardRandom;
    }

    public CardBaseNode GetCardBaseNodeByInstanceId(int instanceId)
    {
        return _nodeMap.get(instanceId);
    }

    #region ========依据配置表进行显示========

    /// <summary>
    /// 显示初始化
    /// </summary>
    private void initShow()
    {
        // The root prefab is parented under the parent's "Card" child and its local position,
        // rotation and scale are reset. The child names looked up below must exist in the prefab.
        GameObject asset = LoadControl.getAsset(CardResource.CARD_ROOT_PREFABS_PATH_S);
        _cardShowRoot = asset.transform;
        _cardShowRoot.SetParent(_parenTransform.Find("Card"));

        _cardShowRoot.localPosition = Vector3.zero;
        _cardShowRoot.localRotation = Quaternion.identity;
        _cardShowRoot.localScale = Vector3.one;

        _desktopTrans = _cardShowRoot.Find("Desktop");
        _desktopUpperTrans = _cardShowRoot.Find("Desktop_upper");
        _spareTrans = _cardShowRoot.Find("Spare");
        _handTrans = _cardShowRoot.Find("Hand");
        _streakTrans = _cardShowRoot.Find("Streak");
        _chestTrans = _cardShowRoot.Find("ChestNode");
        _trapTrans = _cardShowRoot.Find("TrapNode");
        _wallTrans = _cardShowRoot.Find("Wall");
        _topTrans = _cardShowRoot.Find("Top");
        start_left = _wallTrans.Find("start_left");
        // The bear SkeletonGraphic is found under the wall, and its starting local position is
        // kept in bearPos; showLeft(false) then hides the left part.
        leftBear = start_left.Find("wall/bear").GetComponent<SkeletonGraphic>();
        bearPos = leftBear.transform.localPosition;
        showLeft(false);
    }

    #endregion
    /// <summary>
    /// 开始游戏
    /// </summary>
    private IEnumerator restoreStart()
    {
        //设置蜘蛛的数据
        initSpiderData();
        // Restore waits one more second than start and then runs the same entry animation, camera
        // move and spider, magic and eliminate-path setup.
        yield return wait1;
        yield return cardStartAnim();
        yield return moveCamera();
        initSpider();
        initMagic();
        initDeskCardEliminatePath();
        _levelChestTvPart.init(_cardSceneData.getChestInfo());
        // The game UI is shown only for types other than 18 and 20. Here the end-game and
        // more-card buttons are also set from whether the spare list is empty.
        if (_config.useType != 18 && _config.useType != 20)
        {
            GetGameInner().show();
            GetGameInner().bottomLogic.SetEndGameAndMoreCardActive(isSpareListEmpty());
        }
        checkWildShake();

        //根据不同的模式进行开启
        if (HGameC.cardRestore.CheckHasSlot())
        {
            HGameC.card.GetGameInnerUI().showSlot(true);
        }
        RestoreSlotInfo();

        refreshDeskSiblingIndex();

        yield return new WaitForSeconds(0.2f);

        // The scene is unpaused before _inited is set; from then on onFrame and canCardClick can
        // pass their checks.
        pause(false);
        _inited = true;

        _hme.dispatch(689, null);
        // Restore always plays the hand flip; start plays it only for useType 18, 20 and 22.
        handStartFlipAnim(false);
    }

    /// <summary>
    /// 开始
    /// </summary>
    private IEnumerator start()
    {
        //设置蜘蛛的数据
        initSpiderData();
        yield return cardStartAnim();
        
        yield return moveCamera();
        initSpider();
        initMagic();
        initDeskCardEliminatePath();
        _levelChestTvPart.init(_cardSceneData.getChestInfo());
        if (_config.useType != 18 && _config.useType != 20)
        {
            GetGameInner().show();
        }
        refreshDeskSiblingIndex();

        yield return new WaitForSeconds(0.2f);

        pause(false);
        _inited = true;

        _hme.dispatch(689, null);
        // For other types start does not call handStartFlipAnim.
        if (_config.useType == 18 
            || _config.useType == 20 
            || _config.useType == 22)
        {
            handStartFlipAnim(false);
        }
    }

    /// <summary>
    /// Resets the sibling order of every desk node that still exists in the map.
    /// </summary>
    public void refreshDeskSiblingIndex()
    {
        _desktopSets.forEach(instanceID =>
        {
            var node = _nodeMap.get(instanceID);
            if(null != node)
                node.resetNodeDataSiblingIndex();
        });
    }

    public virtual bool isInCurScreen(int instanceID)
    {
        // The base version counts every card as on screen; a subclass can return false.
        return true;
    }

    /// <summary>
    /// 底牌区的缩放
    /// </summary>
    protected virtual void computeScaleOfDesktop()
    {
    }

    /// <summary>
    /// Runs once after all cards are set up and before the enter-animation state is set; empty
    /// here.
    /// </summary>
    protected virtual void beforeStart()
    {
    }

    /// <summary>
    /// Ends at once without waiting a frame, whereas moveCamera below waits one frame.
    /// </summary>
    protected virtual IEnumerator cardStartAnim()
    {
        yield break;
    }

    protected virtual IEnumerator moveCamera()
    {
        yield return null;
    }

    protected virtual void eliminateSpareCardStart()
    {
    }

    /// <summary>
    /// 消除备用牌（备用牌推卡时）
    /// </summary>
    protected virtual void eliminateSpareCardFinish()
    {
        // Event 667 is not sent when the top hand card is a MysteryBox. The end button, more-card
        // log, see-under check, chest, and the wild and plus-minus guides are refreshed after
        // every spare push.
        CardBaseNode topHandNode = getTopHandNode();
        if (topHandNode != null && topHandNode.nodeType != NodeType.MysteryBox)
        {
            _hme.dispatch(667, null);
        }
        checkEndBtnState(true);
        GetGameInnerBase().GetMoreCardTool()?.addFiveShowLog();
        _gamePropPart.checkSeeUnder();
        _levelChestTvPart.CheckRefreshChestPart(null);
        _cardSceneGuide.checkGuideWild();
        _cardSceneGuide.checkGuidePlusMinusNode();
        // Last-card-winner is checked only when the spare list has been used up.
        if (_spareList.length() <= 0)
        {
            CheckLastCardWinner();
        }
    }

    /// <summary>
    /// 获取桌面上卡牌堆加载的数量（包括正在消除)
    /// </summary>
    /// <returns></returns>
    public virtual int getAllLstDesktopCount()
    {
        // Counts desk ids, including cards that are still being removed.
        return _desktopSets.Count;
    }

    protected virtual void moveDeskTable(int nodeInstance = -1)
    {
    }

    public virtual bool isDeskTopEmpty()
    {
        // Uses getDeskCount instead of _desktopSets.Count, so a subclass can change what counts as
        // empty.
        return getDeskCount() == 0;
    }

    public virtual bool checkDeskCount(int count)
    {
        // Strictly greater: with 3 desk cards, checkDeskCount(3) is false and checkDeskCount(2) is
        // true.
        return _desktopSets.Count > count;
    }

    /// <summary>
    /// 初始化所有的牌
    /// </summary>
    private void initDeskCardEliminatePath()
    {
        // Runs after the camera move, so each desk card sets its path to the hand from its final
        // position; ids with no node are skipped.
        foreach (int instanceId in _desktopSets.getKeys())
        {
            var deskCard = _nodeMap.get(instanceId);
            if (deskCard != null)
            {
                deskCard.initDeskToHandAim();
            }
        }
    }
}
