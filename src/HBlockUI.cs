/*
 * Runs the screen for a block-puzzle mini-game. On entry it checks that the activity can still be
 * joined and resets cached state on first open. It then asks TBlockManager whether a saved game
 * exists, and either resumes play, resumes and shows the retry panel, or hands over to the join
 * view. TBlockManager holds the board logic. This class wires buttons, reacts to player events
 * raised during play (combos, score and goal updates, tool use, stage changes, end-of-level
 * results) and animates goal counters, flying stones and the intro panel with DOTween and
 * setTimeOut. The handlers share the level numbers, the level config, the score-or-stones flag,
 * the goal slots and the prop wrappers, all rebuilt by StartGame through RefreshUI. init must run
 * before onEnter because it builds the fly pool and gives TBlockManager this view's objects.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Game;
using hotfix;
using ShineEngine;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;

public class HBlockUI: HGameUIBase
{
    /// <summary>
    /// Player handle read once when the UI object is created; every activity, bag, mini-game and
    /// system call below goes through it.
    /// </summary>
    public HPlayer hme=HGameC.player;
    
    /// <summary>
    /// Assigned inside createModel, so init and later methods can reach the named elements through
    /// it.
    /// </summary>
    private UIModel_blockUI _model;
    /// <summary>
    /// Derived from functionId in onEnter; used for the activity time countdown and the help tips.
    /// </summary>
    private int _activityId;
    /// <summary>
    /// Both level numbers come from hme.miniGame: _curLevel is displayed, logged and drives the
    /// guide checks, while _realLevel keys the level configs.
    /// </summary>
    private int _curLevel;
    private int _realLevel;
    private GBlockLevelConfig _levelConfig;
    /// <summary>
    /// Chooses between the score bar and the three stone goal counters; StartGame sets it from the
    /// config, and RefreshUI then overwrites it with TBlockManager.GetIsScore.
    /// </summary>
    private bool _isScore;
    /// <summary>
    /// Score goal, set only in the score branch of RefreshUI; it is the divisor in
    /// GetSliderScoreValue and the clamp in OnBlockRefreshScore.
    /// </summary>
    private int _scoreMax;
    /// <summary>
    /// One entry per goal slot, built by RefreshUI for stone levels only; slot i matches stone
    /// index i in TBlockManager, and the list stays null until a stone level has been shown.
    /// </summary>
    private List<BlockStone> _stones;
    /// <summary>
    /// Pool of flying stone images; an item whose GameObject is inactive counts as free, and
    /// GetFlyItem adds new items when none are free.
    /// </summary>
    private List<UIElement_blockStoneFlyItem> _stonesFly;
    private Animator _combo2Anim;
    /// <summary>
    /// Children of Combo2, one image per combo tier; OnBlockCombo shows exactly one of them at a
    /// time.
    /// </summary>
    private List<GameObject> _combo2Img;
    private Animator _comboScoreAnim;
    /// <summary>
    /// Intro-panel goal items, indexed the same way as _stones.
    /// </summary>
    private List<UIElement_blockStartStoneItem> _startStoneItems;
    private List<BlockPropItem> _propItems;
    private List<UIButton> _roteBtn;
    /// <summary>
    /// Bag changes for this item id refresh the energy column.
    /// </summary>
    private int _energyItemId;
    /// <summary>
    /// Items configured for this game; a bag change matching any entry's value refreshes the prop
    /// counts.
    /// </summary>
    private DIntData[] _gameItems;
    private src.game.view.tool.ResourceColumnMiniGameEnergyTool _resourceColumnShowTool;

    /// <summary>
    /// Stores the model in _model as well as returning it, so init can use the typed fields.
    /// </summary>
    protected override UIModel createModel()
    {
        return (this._model = new UIModel_blockUI());
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();

        // The help button is assigned twice below; the later assignment is the one in effect when
        // a click arrives.
        _model.Button_close.click = OnClickBtnClose;
        _model.Button_help.click = OnClickBtnHelp;
        _model.Button_closeRote.click = OnClickBtnCloseRote;
        _model.Button_gift.click = OnButtonGiftClick;
        _model.Button_help.click = OnButtonHelpClick;
        _model.Button_continue.click = OnClickBtnContinue;
        _model.Button_exit.click = OnClickBtnExit;

        _model.Button_change.setActive(false);

        // Handlers registered here stay live for the lifetime of the UI, so each one can fire
        // before or after a game is running.
        registPlayerEventListener(GameEventType.BlockCombo, OnBlockCombo);
        registPlayerEventListener(GameEventType.BlockRefreshScore, OnBlockRefreshScore);
        registPlayerEventListener(GameEventType.BlockToolUsed, OnBlockToolUsed);
        registPlayerEventListener(GameEventType.BlockStageChanged, OnBlockStageChanged);
        registPlayerEventListener(GameEventType.MiniGameUIHide, OnUIHide);
        registPlayerEventListener(GameEventType.ThreeClearEnd, OnThreeClearEnd);
        registPlayerEventListener(GameEventType.ThreeClearEnergyRefresh, OnThreeClearEnergyRefresh);
        registPlayerEventListener(GameEventType.RefreshOperationActivity, OnRefreshOperationActivity);
        registPlayerEventListener(GameEventType.BagItemChange, OnMainBagItemChange);
        
        registPlayerEventListener(GameEventType.BlockDestroyLine, OnBlockDestroyLine);
        registPlayerEventListener(GameEventType.BlockDragStart, OnBlockDragStart);
        registPlayerEventListener(GameEventType.BlockGuideHand, OnBlockGuideHand);

        registPlayerEventListener(GameEventType.ApplicationPause, ApplicationPause);
        
        #region Combo 动效元素

        // Every combo child starts hidden, so only the one picked by OnBlockCombo shows up.
        this._combo2Anim = _model.Combo2.gameObject.GetComponent<Animator>();
        this._combo2Img = new List<GameObject>();
        for (int i = 0; i < (int) this._model.Combo2.transform.childCount; i++)
        {
            GameObject inGameObject = this._model.Combo2.transform.GetChild(i).gameObject;
            inGameObject.SetActive(false);
            this._combo2Img.Add(inGameObject);
        }

        this._comboScoreAnim = this._model.ComboScore.gameObject.GetComponent<Animator>();

        #endregion
        
        #region 飞消除石头图片 

        // The template is hidden and 20 copies are created under the same parent, so play usually
        // reuses pooled items instead of instantiating.
        this._model.flyitem.setActive(false);
        this._stonesFly = new List<UIElement_blockStoneFlyItem>();
        for (var i = 0; i < 20; i++)
        {
            GameObject go = GameObject.Instantiate(_model.flyitem.gameObject, _model.flyitem.gameObject.transform.parent);
            UIElement_blockStoneFlyItem ui = new UIElement_blockStoneFlyItem();
            ui.init(go);
            _stonesFly.Add(ui);
        }
        
        #endregion

        #region 开局

        // Intro items in goal-slot order, laid out and animated by InitGameStart.
        this._startStoneItems = new List<UIElement_blockStartStoneItem>()
        {
            _model.startPanel.gameStone1,
            _model.startPanel.gameStone2,
            _model.startPanel.gameStone3
        };

        #endregion

        #region 旋转按钮

        this._roteBtn = new List<UIButton>()
        {
            _model.Button_rote1,
            _model.Button_rote2,
            _model.Button_rote3
        };
        // buttonIndex is copied per iteration because a C# for-loop variable is shared by all
        // closures; capturing i would give every button the final value 3.
        for (int i = 0; i < _roteBtn.Count; i++)
        {
            var buttonIndex = i;
            this._roteBtn[i].click = () => OnClickBtnRote(buttonIndex);
        }

        #endregion

        // Mask setup reads current layout positions, and InitTopColumn creates the tool that
        // RefreshTopColumn later clears and fills.
        InitRoteMask();
        InitTopColumn();
        
        TBlockMono script = _model.bindObj.gameObject.GetComponent<TBlockMono>();
        // TBlockManager is a shared singleton. It gets the map, table, score text, atlas and drag
        // mask from this view, and dispose calls its Dispose.
        TBlockManager.Instance.Init(_model.mapRoot.gameObject,
            _model.mapItem.gameObject, 
            _model.mapCell.gameObject, 
            _model.tableRoot.gameObject,
            _model.mapItemCell.gameObject,
            _model.Text_scorestart.gameObject,
            script.atlas,
            _model.dragMask.gameObject);
        // Prefab caching happens after Init, so the manager already holds the objects passed in
        // above.
        TBlockManager.Instance.CachePrefabs();
    }

    /// <summary>
    /// Releases references, lets each prop wrapper drop its click handler, disposes the resource
    /// column tool and finally tears down TBlockManager.
    /// </summary>
    protected override void dispose()
    {
        base.dispose();

        this._levelConfig = null;
        this._stones = null;
        this._stonesFly = null;
        this._combo2Anim = null;
        this._combo2Img = null;
        this._comboScoreAnim = null;
        this._startStoneItems = null;
        if (this._propItems != null)
        {
            for (int i = 0; i < this._propItems.Count; i++)
            {
                this._propItems[i].Dispose();
            }

            this._propItems = null;
        }

        this._roteBtn = null;
        this._gameItems = null;
        this._resourceColumnShowTool?.Dispose();
        this._resourceColumnShowTool = null;
        TBlockManager.Instance.Dispose();
    }

    /// <summary>
    /// The order matters: activity check, first-open reset, energy check, config reads, UI reset
    /// and timer, then restore detection. The restore step is last because it needs _curLevel and
    /// the reset UI.
    /// </summary>
    protected override void onEnter()
    {
        base.onEnter();

        this._activityId = GActivityConfig.getIDByFunctionID(this.functionId);
        // If the activity can no longer be joined, a tip is shown and the mini-game quits before
        // any game state is touched.
        if (!hme.hactivity.checkCanJoinActivityForG(this._activityId))
        {
            HGameUI.getTips().showText(GTextEnum.Activity_end, new Vector3(), 1200);
            hme.miniGame.QuitMiniGame(hme.miniGame.HideMiniGame);
            return;
        }
        // On the first open of this activity the cached mini-game data and the saved memento are
        // cleared, so no stale board can be restored, and then the flag is set.
        if (hme.hactivity.CheckIsFirstOpen(this._activityId))
        {
            hme.miniGame.ResetCache(this.functionId);
            TBlockManager.Instance.ClearMemento();
            hme.hactivity.SetIsFirstOpen(this._activityId);
        }
        hme.miniGame.CheckEnergy(this.functionId);
        
        // The energy item and game item list are read before RefreshUI and before any bag event
        // handler can use them.
        GMiniGameMainConfig gConfig = GMiniGameMainConfig.getG(this.functionId);
        this._energyItemId = gConfig.energyItemId;
        this._gameItems = gConfig.gameItems;

        InitUI();
        InitTime();
        this._curLevel = hme.miniGame.getCurLevel(this.functionId);
        // playing: the back panel is shown and the board restored; StartGame skips the guide while
        // that panel is visible, so the guide waits for Continue. failed: the board is restored
        // under the retry panel. Any other state goes to the join view.
        TBlockDefine.GameState state = TBlockManager.Instance.CheckIsNeedRestore(this.functionId, this._curLevel);
        if (state == TBlockDefine.GameState.playing)
        {
            this._model.BackRoot.setActive(true);
            StartGame(true);
        }
        else if (state == TBlockDefine.GameState.failed)
        {
            StartGame(true);
            OpenRetryPanel();
        }
        else
        {
            OpenJoinView();
        }
    }

    protected override void onExit()
    {
        base.onExit();
    }
    
    /// <summary>
    /// Hides every overlay so that whichever branch onEnter takes starts from the same UI state.
    /// </summary>
    private void InitUI()
    {
        this._model.BackRoot.setActive(false);
        _model.startPanel.setActive(false);
        this._model.Spine_guideHand.setActive(false);
        _model.roteMaskRoot.setActive(false);
        _model.Button_continue.setTextString(GTextEnum.ThreeClear_continue); // 继续游戏
        _model.Button_exit.setTextString(GTextEnum.ThreeClear_exit); // 退出游戏
        _model.Button_closeRote.setTextString(GTextEnum.Block_closeRote);
        _model.Text_levelTitle.setString(GTextEnum.Block_level);
    }
    
    #region 活动时间

    /// <summary>
    /// leftTime is the activity's next end time minus now, in milliseconds. Zero or less ends the
    /// activity at once; otherwise the label is painted immediately and the countdown is started
    /// with tick and end callbacks.
    /// </summary>
    private void InitTime()
    {
        GActivityConfig activityConfig = GActivityConfig.getG(_activityId);
        if (activityConfig == null)
        {
            return;
        }

        long currentTime = DateControl.getTimeMillis();
        long leftTime = (activityConfig.endTimeT.getNextTime() - currentTime);
        if (leftTime <= 0)
        {
            onActivityEnd();
            return;
        }

        OnActivityTimeTick(leftTime);
        initTime(leftTime, onActivityEnd, OnActivityTimeTick);
    }

    /// <summary>
    /// Despite its parameter name, this receives remaining milliseconds and writes the same
    /// formatted text to both the main and gift timers.
    /// </summary>
    private void OnActivityTimeTick(long currentTime)
    {
        String time = TimeUtils.getDayOrTimeStringByMillis2(currentTime);
        _model.Text_time.setText(time);
        _model.Text_giftTime.setText(time);
    }

    /// <summary>
    /// Alerts the player, then quits the mini-game through the same hide callback used when entry
    /// is refused.
    /// </summary>
    protected override void onActivityEnd()
    {
        HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, null, null, "");
        hme.miniGame.QuitMiniGame(hme.miniGame.HideMiniGame);
    }
    #endregion
    
    /// <summary>
    /// Hides the game root before showing the join view, so the board is not visible behind it.
    /// </summary>
    private void OpenJoinView()
    {
        this._model.root.setActive(false);
        HGameUI.miniGameJoin.show(this.functionId);
    }

    /// <summary>
    /// Every call, restores included, adds 1 to the challenge counter. Level numbers and the config
    /// are re-read, the manager's board is cleared and started, and the UI is rebuilt before any
    /// animation.
    /// </summary>
    public void StartGame(bool isRestore = false)
    {
        this._model.root.setActive(true);

        HGameC.playerSave.addStringValue(ConstData.MINI_GAME_CHALLENGE_TIMES, 1);

        this._curLevel = hme.miniGame.getCurLevel(this.functionId);
        this._realLevel = hme.miniGame.getRealLevel(this.functionId);
        this._levelConfig = GBlockLevelConfig.getG(this.functionId, this._realLevel);
        this._isScore = TBlockManager.Instance.CheckIsScoreLevel(this._levelConfig);
        TBlockManager.Instance.ClearGame();
        TBlockManager.Instance.StartGame(this.functionId, this._curLevel, _realLevel, isRestore);
        RefreshUI();

        // Fresh starts play the intro, and the guide runs as its callback. Restored starts skip
        // the intro and check the guide only when the back panel is hidden, which is the case
        // after a failed-state restore.
        if (!isRestore)
        {
            InitGameStart(CheckGuide);
        }
        else
        {
            if (!_model.BackRoot.gameObject.activeSelf)
            {
                CheckGuide();
            }
        }
    }

    /// <summary>
    /// Revive clears the board through the bomb tool directly. It does not go through
    /// OnPropItemClick, so no bag item is deducted here.
    /// </summary>
    private void ReviveGame()
    {
        TBlockManager.Instance.UseTools(TBlockDefine.ToolsType.bomb);
    }

    /// <summary>
    /// Rebuilds the goal area from TBlockManager's current state; StartGame calls it after the
    /// manager has started, so the counts reflect a restored board too.
    /// </summary>
    private void RefreshUI()
    {
        _isScore = TBlockManager.Instance.GetIsScore();
        _model.Text_level.setString(_curLevel.ToString());
        _model.Text_scoreAdd.setString("");
        _model.score.setActive(_isScore);
        _model.stone.setActive(!_isScore);
        _model.dragMask.setActive(false);

        if (_isScore)
        {
            int score = TBlockManager.Instance.GetScore();
            _scoreMax = TBlockManager.Instance.GetScoreMax();
            _model.Text_goal.setString("目标");
            _model.Text_scoreend.setString(_scoreMax.ToString());
            _model.Text_scorestart.setString(score.ToString());
            _model.SliderScore.value = GetSliderScoreValue(score);
        }
        else
        {
            // 刷新目标
            _model.Text_goal.setString("目标");
            // For each of the three slots, GetStoneMax takes a 1-based index while GetStone and
            // GetStoneType take 0-based ones. The current count is clamped to the goal and the
            // label shows what remains: goal 10 with 12 collected clamps to 10 and shows 0. A slot
            // with goal 0 is hidden.
            UIElement_blockStoneItem[] _stoneItems = new[]
            {
                _model.stoneItem1, _model.stoneItem2, _model.stoneItem3
            };
            this._stones = new List<BlockStone>();
            for (int i = 0; i < _stoneItems.Length; i++)
            {
                BlockStone blockStone = new BlockStone();
                blockStone.Element = _stoneItems[i];
                blockStone.Element.effGet.setActive(false);
                blockStone.Element.effNormal.setActive(false);
                int stoneCur = TBlockManager.Instance.GetStone(i);
                blockStone.StoneMax = TBlockManager.Instance.GetStoneMax(i + 1);
                blockStone.StoneCur = stoneCur >= blockStone.StoneMax ? blockStone.StoneMax : stoneCur;
                
                blockStone.Element.goal.setString((blockStone.StoneMax-blockStone.StoneCur).ToString());
                blockStone.Element.setActive(blockStone.StoneMax > 0);
                blockStone.Element.icon.image.sprite = TBlockManager.Instance.GetSpriteList()[TBlockManager.Instance.GetStoneType(i)];
                this._stones.Add(blockStone);
            }
        }

        RefreshTopColumn();
        RefreshEnergyColumn();
        RefreshTools();
        RefreshGiftRedPoint();
    }

    /// <summary>
    /// Shows the first tools.Length of the four prop slots, each bound to the tool type at the same
    /// index of the level config, and hides the rest; with two tools, slots 1 and 2 show and 3 and
    /// 4 hide. A new wrapper list is built on each call.
    /// </summary>
    private void RefreshTools()
    {
        this._propItems = new List<BlockPropItem>();
        UIElement_blockPropItem[] _toolsItems = new[]
        {
            _model.blockPropItem1, _model.blockPropItem2, _model.blockPropItem3, _model.blockPropItem4
        };
        
        for (int i = 0; i < _toolsItems.Length; i++)
        {
            if (i < _levelConfig.tools.Length)
            {
                _toolsItems[i].setActive(true);

                BlockPropItem blockProp = new BlockPropItem();
                blockProp.Init(functionId, _levelConfig.tools[i], _toolsItems[i]); // level.tools  获取道具类型
                blockProp.RegisterListen(this.OnPropItemClick);
                blockProp.RefreshItemNum();
                this._propItems.Add(blockProp);
            }
            else
            {
                _toolsItems[i].setActive(false);
            }
        }
    }

    /// <summary>
    /// One 500 ms throttle shared by all prop buttons, so rapid taps on different props are dropped
    /// too.
    /// </summary>
    TimePassData _propTimePassData = TimePassData.createForOver(500);
    private void OnPropItemClick(int itemId, int useType)
    {
        if (!_propTimePassData.isOver())
            return;

        // The throttle restarts before the online check, so an offline tap still blocks taps for
        // the next 500 ms.
        _propTimePassData.reStart();

        if (!hme.hsystem.checkOnline(true))
            return;
        
        // With none in the bag, the shop opens for that tool type. With some, the tool is used,
        // and only a successful bomb, hammer or stone reset deducts one item and writes the usage
        // log.
        if (hme.hbag.getContainer().getItemNum(itemId) > 0)
        {
            bool isSuccess = false;
            if ((int)TBlockDefine.ToolsType.bomb == useType)
            {
                isSuccess = TBlockManager.Instance.UseTools((TBlockDefine.ToolsType)useType);
            } 
            else if ((int)TBlockDefine.ToolsType.hammer == useType)
            {
                isSuccess = TBlockManager.Instance.UseTools((TBlockDefine.ToolsType)useType);
            }
            else if ((int)TBlockDefine.ToolsType.stoneSet == useType)
            {
                // 元素重置逻辑
                if (TBlockManager.Instance.GetBlockCountOnMap() >= 3)
                {
                    isSuccess = TBlockManager.Instance.UseTools((TBlockDefine.ToolsType)useType);
                }
                else
                {
                    HGameUI.getTips().showText(GTextEnum.Block_stoneSetPrompt, new Vector3(), 1200);
                }
            }
            else if ((int)TBlockDefine.ToolsType.rote == useType)
            {
                // 地图切换逻辑
                if (TBlockManager.Instance.GetCanUseRoteItem() > 0)
                {
                    _model.roteMaskRoot.setActive(true);
                    TBlockManager.Instance.UseTools((TBlockDefine.ToolsType)useType);
                    for (int i = 0; i < _roteBtn.Count; i++)
                    {
                        bool isShow = TBlockManager.Instance.GetTableMapItemActive(i);
                        _roteBtn[i].setActive(isShow);
                    }
                }
                else
                {
                    HGameUI.getTips().showText(GTextEnum.ThreeClear_tips04, new Vector3(), 1200);
                }
            }

            if (isSuccess)
            {
                hme.hbag.UserItemOffline(itemId); // 使用一次消耗一次道具
                hme.threeClear.Log_sheep_prop_used(this._curLevel, itemId, 0, this.functionId); // 上报 道具使用日志
            }
        }
        else
        {
            OpenShopPanel(useType); // 打开 道具商店界面
        }
    }

    /// <summary>
    /// The payload is object[] {ToolsType, List&lt;TBlockStoneitemData&gt;}. After a stone reset,
    /// each reset stone flies from the stone-reset prop icon to its board position in 0.7 s and
    /// then hides, which returns it to the pool. After a rotate, the mask is closed.
    /// </summary>
    private void OnBlockToolUsed(object obj)
    {
        object[] objs = (object[]) obj;
        TBlockDefine.ToolsType toolsType = (TBlockDefine.ToolsType) objs[0];
        List<TBlockStoneitemData> lstStoneItem = (List<TBlockStoneitemData>) objs[1];
        if(toolsType == TBlockDefine.ToolsType.stoneSet)
        {
            if (lstStoneItem != null && lstStoneItem.Count > 0)
            {
                for (int i = 0; i < lstStoneItem.Count; i++)
                {
                    var blockItem = this.GetFlyItem();
                    blockItem.Image_icon.image.sprite = TBlockManager.Instance.GetSpriteList()[lstStoneItem[i].type];
                    Vector3 worldTargetPos = GetPropItem((int)toolsType).Element.Image_icon.transform.position;
                    blockItem.setActive(true);
                    blockItem.transform.position = worldTargetPos;
                    var index = i;
                    blockItem.transform.DOMove(lstStoneItem[index].pos, 0.7f).SetEase(Ease.OutBack).OnComplete(() =>
                    {
                        blockItem.setActive(false);
                    });
                }
            }
        }
        else if(toolsType == TBlockDefine.ToolsType.rote)
        {
            _model.roteMaskRoot.setActive(false);
        }
    }

    /// <summary>
    /// Linear search by tool type; returns null when no visible slot holds that type.
    /// </summary>
    private BlockPropItem GetPropItem(int useType)
    {
        for (int i = 0; i < this._propItems.Count; i++)
        {
            if (this._propItems[i].ItemType == useType)
            {
                return _propItems[i];
            }
        }

        return null;
    }

    private void OpenShopPanel(int useType)
    {
        HGameUI.miniGamePropShop.show(functionId, useType);
    }

    /// <summary>
    /// Acts only while the rotate mask is visible, so a second tap does not cancel anything.
    /// </summary>
    private void OnClickBtnCloseRote()
    {
        if (this._model.roteMaskRoot.gameObject.activeSelf)
        {
            this._model.roteMaskRoot.setActive(false);
            TBlockManager.Instance.CancelTools();
        }
    }

    /// <summary>
    /// Index 0 to 2 matches the button order in _roteBtn and the table item checked when the
    /// buttons were shown.
    /// </summary>
    private void OnClickBtnRote(int index)
    {
        TBlockManager.Instance.ToolRotePutDownByIndex(index);
    }
    
    /// <summary>
    /// Timeline: touch is disabled and the background grows from 0 to 1 over 0.5 s. At 500 ms goal
    /// items start flying 200 ms apart (three items at 500, 700 and 900 ms). At 1500 ms the
    /// backgrounds hide, touch returns and the callback runs.
    /// </summary>
    private void InitGameStart(Action callBack = null)
    {
        GUIControl.setTouchEnabled(false, 30000);
        
        _model.startPanel.setActive(true);
        _model.startPanel.rootBg.gameObject.SetActive(true);
        _model.startPanel.bg.gameObject.SetActive(true);
        _model.startPanel.gameScore.setActive(false);
        for (int i = 0; i < _startStoneItems.Count; i++)
        {
            _startStoneItems[i].setActive(false);
        }

        #region 动效

        List<BlockGoalFly> lstFlyItem = new List<BlockGoalFly>();
        if (_isScore)
        {
            _model.startPanel.Text_title.setString(GTextEnum.Block_getScore);
            _model.startPanel.Text_scoreGoal.setString(_scoreMax.ToString());
            _model.startPanel.gameScore.transform.anchoredPosition = Vector2.zero;

            // In score levels the single fly item is the goal score block, aimed at the parent of
            // the top score-goal text.
            var targetObj = this._model.Text_scoreend.transform.parent.gameObject;
            BlockGoalFly blockFly = new BlockGoalFly()
            {
                obj = _model.startPanel.gameScore.gameObject,
                target = targetObj
            };
            lstFlyItem.Add(blockFly);
        }
        else
        {
            _model.startPanel.Text_title.setString(GTextEnum.Block_collectElements);

            // Counts the slots with a nonzero goal to choose a layout: one item stays at x 0, two
            // place slot 0 at -100 and the other at +100, and three sit at -200, 0 and +200.
            int validNum = 0;
            for (int i = 0; i < 3; i++)
            {
                int num = TBlockManager.Instance.GetStoneMax(i + 1);
                if (num > 0)
                {
                    validNum++;
                }
            }

            for (int i = 0; i < 3; i++)
            {
                int num = TBlockManager.Instance.GetStoneMax(i + 1);
                // 飞回上方元素的边飘 和 放大
                if (num > 0)
                {
                    UIElement_blockStartStoneItem item = this._startStoneItems[i];
                    item.Text_num.setString(num.ToString());
                    item.Text_num.setActive(true);
                    item.Image_icon.image.sprite = TBlockManager.Instance.GetSpriteList()[TBlockManager.Instance.GetStoneType(i)];

                    item.transform.anchoredPosition = new Vector3(0, 0, 0);
                    if (validNum == 2)
                    {
                        if (i == 0)
                        {
                            item.transform.anchoredPosition = new Vector3(-100, 0, 0);
                        }
                        else
                        {
                            item.transform.anchoredPosition = new Vector3(100, 0, 0);
                        }
                    }
                    else if (validNum == 3)
                    {
                        if (i == 0)
                        {
                            item.transform.anchoredPosition = new Vector3(-200, 0, 0);
                        }
                        else if(i == 1)
                        {
                            item.transform.anchoredPosition = new Vector3(0, 0, 0);
                        }
                        else if (i == 2)
                        {
                            item.transform.anchoredPosition = new Vector3(200, 0, 0);
                        }
                    }

                    // The target is the matching top goal element, which exists because StartGame
                    // runs RefreshUI before InitGameStart.
                    var targetObj = this._stones[i].Element.gameObject;
                    BlockGoalFly blockFly = new BlockGoalFly()
                    {
                        obj = item.gameObject,
                        txt = item.Text_num.gameObject,
                        target = targetObj
                    };
                    lstFlyItem.Add(blockFly);
                }
            }
        }
        #endregion
        // The zero-duration tween snaps the Y scale to 0 so the following tween always grows from
        // flat.
        _model.startPanel.rootBg.transform.DOScaleY(0, 0);
        _model.startPanel.rootBg.transform.DOScaleY(1, 0.5f);
        setTimeOut(() =>
        {
            for (int i = 0; i < lstFlyItem.Count; i++)
            {
                if (i > 0)
                {
                    var index = i;
                    setTimeOut(() =>
                    {
                        OnStartStoneFly(lstFlyItem[index]);
                    }, (int)((i * 0.2f) * 1000));
                }
                else
                {
                    OnStartStoneFly(lstFlyItem[i]);
                }
            }
        }, 500);
        // 回调
        setTimeOut(() =>
        {
            _model.startPanel.rootBg.gameObject.SetActive(false);
            _model.startPanel.bg.gameObject.SetActive(false);
            GUIControl.setTouchEnabled(true, 30000);
            callBack?.Invoke();
        }, 1500);
    }

    /// <summary>
    /// The item scales 0 to 2 then to 1.5 (0.3 s each). Over the next 0.8 s it moves by (-1, -0.5),
    /// then to the target, shrinking to 0.2 and spinning 360 degrees. The 1550 ms timeout, after
    /// about 1.4 s of tweens, hides it and pulses the target to 1.2 and back to 1.0.
    /// </summary>
    private void OnStartStoneFly(BlockGoalFly item)
    {
        item.obj.SetActive(true);
        item.obj.transform.localScale = Vector2.zero;
        item.obj.transform.DOScale(2f, 0.3f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            item.obj.transform.DOScale(1.5f, 0.3f).SetEase(Ease.OutBack).OnComplete(() =>
            {
                if (item.txt != null)
                {
                    item.txt.gameObject.SetActive(false);
                }
                
                Vector3 endPos1 = item.obj.transform.position + new Vector3(-1f, -0.5f, 0f);
                item.obj.transform.DOMove(endPos1, 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
                {
                    Vector3 endPos = item.target.transform.position;
                    item.obj.transform.DOMove(endPos, 0.3f).SetEase(Ease.InSine);
                });
                item.obj.transform.DOScale(0.2f, 0.8f).SetEase(Ease.InBack);
                Vector3 endValue1 = new Vector3(0, 0, 360f);
                item.obj.transform.DORotate(endValue1, 0.8f, RotateMode.FastBeyond360).OnComplete(() =>
                {
                });
            });
        });
        
        setTimeOut(() =>
        {
            item.obj.SetActive(false);
            item.target.transform.DOScale(1.2f, 0.3f).OnComplete(() =>
            {
                item.target.transform.DOScale(1.0f, 0.3f);
            });
        }, 1550);
    }

    /// <summary>
    /// Leaves the back panel and runs the guide check that a restored game skipped in StartGame.
    /// </summary>
    private void OnClickBtnContinue()
    {
        this._model.BackRoot.setActive(false);
        CheckGuide();
    }
    
    #region 退出

    /// <summary>
    /// 500 ms throttle so a double tap cannot request the quit twice.
    /// </summary>
    private TimePassData _exitPassData = TimePassData.createForOver(500);
    private void OnClickBtnExit()
    {
        if (!_exitPassData.isOver())
            return;

        _exitPassData.reStart();
        
        hme.miniGame.QuitMiniGame(this.hide);
    }

    #endregion
    
    private void OnClickBtnHelp()
    {
        HGameUI.activityImageHelp.ShowTips(GTextEnum.BattlePass_helpTitle, "", this.functionId, false);
    }

    /// <summary>
    /// The close button does not leave; it shows the back panel, whose continue and exit buttons
    /// decide.
    /// </summary>
    private void OnClickBtnClose()
    {
        this._model.BackRoot.setActive(true);
    }

    #region 核心逻辑
    /// <summary>
    /// Zero or less is ignored. Larger combos are clamped to the number of images and the image at
    /// comboNum-1 is shown: with four images, combo 5 clamps to 4, shows index 3 and plays sound
    /// 419. Combos 1 to 3 play sounds 416 to 418.
    /// </summary>
    private void OnBlockCombo(object obj)
    {
        int comboNum = (int) obj;
        if (comboNum >= 1)
        {
            if (comboNum > _combo2Img.Count)
            {
                comboNum = _combo2Img.Count;
            }

            for (int i = 0; i < _combo2Img.Count; i++)
            {
                _combo2Img[i].SetActive(i == comboNum - 1);
            }
            PlaySoundByID(comboNum switch{1=>416,2=>417,3=>418,_=>419});
            _combo2Anim.Play("tblock_combo_show", 0, 0f);
        }
    }

    /// <summary>
    /// The payload is object[] {score, per-slot stone counts, fly records, combo score}. In score
    /// levels a non-positive score is ignored, and the score is clamped to the goal before the
    /// label and the 0.5 s slider tween. A positive combo score shows its own popup.
    /// </summary>
    private void OnBlockRefreshScore(object obj)
    {
        object[] objs = (object[]) obj;
        int score = (int) objs[0];
        List<int> stoneScore = (List<int>) objs[1];
        List<TBlockScoreStore> starRecoredArr = (List<TBlockScoreStore>) objs[2];
        int comboScore = (int) objs[3];
        if (_isScore)
        {
            if(score <= 0)
                return;
            if (score > _scoreMax)
            {
                score = _scoreMax;
            }
            _model.Text_scorestart.setString(score.ToString());
            _model.SliderScore.slider.DOValue(GetSliderScoreValue(score), 0.5f);
            if (comboScore > 0)
            {
                _model.Text_scoreAdd.setString(comboScore.ToString());
                _comboScoreAnim.Play("tblock_combo_show2", 0, 0f);
            }
        }
        else
        {
            // 更新目标数量
            if(_stones == null)
                return;
            // Goal counters change 1000 ms later, after the fly animations started below are
            // already under way, and each slot is clamped to its goal as in RefreshUI.
            setTimeOut(() =>
            {
                for (int i = 0; i < _stones.Count; i++)
                {
                    BlockStone blockStone = _stones[i];
                    int num = stoneScore[i];
                    blockStone.StoneCur = num < blockStone.StoneMax ? num : blockStone.StoneMax;
                    blockStone.Element.goal.setString((blockStone.StoneMax-blockStone.StoneCur).ToString());
                }
            }, 1000);
            
            // 产生飞行元素
            if (starRecoredArr != null && starRecoredArr.Count > 0)
            {
                for (int i = 0; i < starRecoredArr.Count; i++)
                {
                    UIElement_blockStoneFlyItem item = this.GetFlyItem();
                    item.Image_icon.image.sprite = TBlockManager.Instance.GetSpriteList()[starRecoredArr[i].type];
                    // A record whose slot index is beyond the goal list flies to slot 0.
                    int index = starRecoredArr[i].index < this._stones.Count ? starRecoredArr[i].index : 0;
                    BlockStone target = _stones[index];
                    StoneFly(item, starRecoredArr[i].pos, target);
                }
            }
        }
    }

    /// <summary>
    /// Below the goal the bar fills linearly up to 0.8 and jumps to 1 only at the goal: with goal
    /// 1000, 500 gives 0.4 and 1000 gives 1.0. A goal of 0 with score 0 also returns 1 without
    /// dividing.
    /// </summary>
    private float GetSliderScoreValue(int score)
    {
        if (score < _scoreMax)
        {
            return ((float)score / _scoreMax) * 0.8f;
        }
        else
        {
            return 1.0f;
        }
    }

    /// <summary>
    /// Shows the target's get effect, then scales the item to 1.5 and 1.2 (0.3 s each). Over about
    /// 0.8 s it moves by (-1, -1), then to the target, shrinking to 0.7 and spinning. When the 0.78
    /// s spin ends, the item and the effect are hidden and the item is free for reuse.
    /// </summary>
    private void StoneFly(UIElement_blockStoneFlyItem item, Vector3 start, BlockStone target)
    {
        item.setActive(true);
        item.transform.position = start;
        target.Element.effGet.setActive(true);

        Vector3 endPos = target.Element.transform.position;
        Vector3 endPos1 = start + new Vector3(-1f, -1f, 0f);
        
        item.transform.DOScale(1.5f, 0.3f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            item.transform.DOScale(1.2f, 0.3f).SetEase(Ease.OutBack).OnComplete(() =>
            {
                item.transform.DOMove(endPos1, 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
                {
                    item.transform.DOMove(endPos, 0.3f).SetEase(Ease.InSine);
                });
                item.transform.DOScale(0.7f, 0.78f).SetEase(Ease.InBack);
                Vector3 endValue1 = new Vector3(0, 0, 360f);
                item.transform.DORotate(endValue1, 0.78f, RotateMode.FastBeyond360).OnComplete(() =>
                {
                    item.setActive(false);
                    target.Element.effGet.setActive(false);
                });
            });
        });
    }
    
    /// <summary>
    /// Returns the first inactive pooled item; when all are busy it clones the template and adds
    /// the clone, so the pool only grows.
    /// </summary>
    private UIElement_blockStoneFlyItem GetFlyItem()
    {
        for (int i = 0; i < _stonesFly.Count; i++)
        {
            if (!_stonesFly[i].gameObject.activeSelf)
            {
                return _stonesFly[i];
            }
        }

        GameObject newItem = GameObject.Instantiate(_model.flyitem.gameObject, _model.flyitem.gameObject.transform.parent);
        UIElement_blockStoneFlyItem item = new UIElement_blockStoneFlyItem();
        item.init(newItem);
        _stonesFly.Add(item);
        return item;
    }

    /// <summary>
    /// The prop use count is copied to the player before the state is examined. A win needs the
    /// player to be online and the activity still joinable before the level-end request is sent; a
    /// failure opens the retry panel.
    /// </summary>
    private void OnBlockStageChanged(object obj)
    {
        hme.threeClear.PropUseCount = TBlockManager.Instance.PropUseCount;
        TBlockDefine.GameState state = (TBlockDefine.GameState) obj;
        if (state == TBlockDefine.GameState.win)
        {
            if (!hme.hsystem.checkOnline(true))
            {
                hme.miniGame.QuitMiniGame(this.hide);
                return;
            }
            
            int activityId = GActivityConfig.getIDByFunctionID(this.functionId);
            if (!hme.hactivity.checkCanJoinActivityForG(activityId))
            {
                HGameUI.getTips().showText(GTextEnum.Activity_end, new Vector3(), 1200);
                hme.miniGame.QuitMiniGame(hme.miniGame.HideMiniGame);
                return;
            }
            
            hme.miniGame.LevelEndRequest(functionId, (int)MiniGameData.GameResult.Win);
        }
        else if (state == TBlockDefine.GameState.failed)
        {
            OpenRetryPanel();
        }
    }

    /// <summary>
    /// The description includes the level returned by FindLastBackNode, and DefeatType 1 is the
    /// value that OnThreeClearEnd checks on Revive before bombing the board.
    /// </summary>
    private void OpenRetryPanel()
    {
        int curLevel = hme.miniGame.getCurLevel(this.functionId);
        int resurrectTargetLevel = hme.miniGame.FindLastBackNode(this.functionId, true);
        var param = new MiniGameUtil.DefeatViewParam()
        {
            FunctionId = this.functionId,
            Level = curLevel,
            DefeatDesc = string.Format(GTextEnum.ThreeClear_resurrectionDes, resurrectTargetLevel.ToString()),
            Title = GTextEnum.ThreeClear_positiontips,
            DefeatType = 1
        };
        HGameUI.miniGameDefeat.show(param);
    }
    #endregion

    #region 通用结算页面
    /// <summary>
    /// Results for other function ids are ignored. Every outcome except Revive clears the saved
    /// memento, so the next entry does not restore the finished board. First wins pass the
    /// first-pass reward for the real level, and ReChallenge restarts with the intro.
    /// </summary>
    private void OnThreeClearEnd(object obj)
    {
        MiniGameUtil.EndMiniGameParam param = (MiniGameUtil.EndMiniGameParam) obj;
        MiniGameUtil.EndType endType = param.EndType;
        if (this.functionId != param.FunctionId)
            return;

        MiniGameData miniGameData = hme.miniGame.GetMiniGameData(this.functionId);
        int realLevel = hme.miniGame.getRealLevel(functionId);

        if (endType == MiniGameUtil.EndType.FirsWin) // 首胜
        {
            TBlockManager.Instance.ClearMemento();
            GMiniGameLevelGiftConfig rewardConfig = GMiniGameLevelGiftConfig.getG(this.functionId, realLevel);
            OpenVictoryPanel(miniGameData.currLevel, rewardConfig.firstPassReward);
        }
        else if(endType == MiniGameUtil.EndType.NotFirstWin) // 非首胜
        {
            TBlockManager.Instance.ClearMemento();
            OpenVictoryPanel(miniGameData.currLevel);
        }
        else if (endType == MiniGameUtil.EndType.Fail)
        {
            TBlockManager.Instance.ClearMemento();
            HGameUI.miniGameDefeat.OpenDefeatPane(miniGameData.currLevel);
        }
        else if (endType == MiniGameUtil.EndType.ReChallenge)
        {
            TBlockManager.Instance.ClearMemento();
            HGameUI.getTips().showText(GTextEnum.ThreeClear_resurrection, new Vector3(), 1200);
            this.StartGame();
        }
        else if (endType == MiniGameUtil.EndType.Revive)
        {
            HGameUI.miniGameDefeat.hide();
            if (param.DefeatType == 1)
            {
                ReviveGame();
            }
        }
    }
    
    private void OnThreeClearEnergyRefresh()
    {
        RefreshEnergyColumn();
    }
    
    private void OnRefreshOperationActivity()
    {
        RefreshPropItem();
    }
    
    /// <summary>
    /// An energy item change refreshes the energy column. The loop stops at the first matching game
    /// item because one refresh updates every prop slot.
    /// </summary>
    private void OnMainBagItemChange(object args)
    {
        int itemId = (int) args;
        if (_energyItemId == itemId)
        {
            RefreshEnergyColumn();
        }

        for (int i = 0; i < _gameItems.Length; i++)
        {
            if (_gameItems[i].value == itemId)
            {
                RefreshPropItem();
                break;
            }
        }
    }
    
    /// <summary>
    /// Does nothing before RefreshTools has built the wrappers.
    /// </summary>
    private void RefreshPropItem()
    {
        if(_propItems == null)
            return;
        for (int i = 0; i < _propItems.Count; i++)
        {
            this._propItems[i].RefreshItemNum();
        }
    }
    
    /// <summary>
    /// Touch stays disabled for 1500 ms before the victory panel opens, which leaves time for the
    /// board's final animations.
    /// </summary>
    private void OpenVictoryPanel(int level, int rewardId = 0)
    {
        GUIControl.setTouchEnabled(false, 30000);
        setTimeOut(() =>
        {
            GUIControl.setTouchEnabled(true, 30000);
            var param = new MiniGameUtil.VictoryViewParam()
            {
                Type = 1,
                FunctionId = this.functionId,
                Level = level, 
                RewardId = rewardId
            };
            HGameUI.miniGameVictory.show(param);
        },1500);
    }
    #endregion
    
    private void OnButtonGiftClick()
    {
        // Opens the prop shop with the fixed type value 8; the top column's energy gift button is
        // wired to this method as well.
        OpenShopPanel(8);
    }

    private void OnButtonHelpClick()
    {
        HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", this._activityId, true);
    }

    /// <summary>
    /// Closing the prop shop refreshes the gift red point, and closing the victory panel returns to
    /// the join view.
    /// </summary>
    private void OnUIHide(object inId)
    {
        int id = (int)inId;
        if (id == HGameUI.miniGamePropShop.id)
        {
            this.RefreshGiftRedPoint();
        }
        if (id == HGameUI.miniGameVictory.id)
        {
            this.OpenJoinView();
        }
    }

    private void RefreshGiftRedPoint()
    {
        _model.Image_red.setActive(hme.miniGame.HasGiftRedPoint(this.functionId));
    }
    
    #region 地图遮罩
    /// <summary>
    /// The shader receives the padded rectangle, while the touch pass-through rectangle removes the
    /// 15-unit padding on every side. For a 200x100 target with a centered pivot at the origin, the
    /// area is (-115, -65, 115, 65) and the touch rectangle is (-100, -50, 200, 100), exactly the
    /// target.
    /// </summary>
    private void InitRoteMask()
    {
        TouchIgnore touchIgnore = this._model.roteMask.gameObject.GetComponent<TouchIgnore>();
        Vector4 targetArea = GetTargetMaskArea(this._model.roteMaskTarget.gameObject.GetComponent<RectTransform>());
        touchIgnore.AddData(new Rect(targetArea.x+15, targetArea.y+15, targetArea.z-targetArea.x-30, targetArea.w-targetArea.y-30));
        this._model.roteMask.image.material.SetVector(Shader.PropertyToID("rectInfo0"), targetArea);
    }
    
    /// <summary>
    /// Returns (left, bottom, right, top) in the mask parent's space, treating sizeDelta as the
    /// rect's size and using the pivot to find the edges. Each edge is pushed out by 15.
    /// </summary>
    private Vector4 GetTargetMaskArea(RectTransform target)
    {
        Vector2 padding = Vector2.one * 15f;
        Vector2 leftDown = Vector2.zero;
        Vector2 rightTop = Vector2.zero;
        Vector2 pos = this._model.roteMask.transform.parent.InverseTransformPoint(target.position);
        leftDown.x = Mathf.Lerp(pos.x, pos.x - target.sizeDelta.x, target.pivot.x);
        leftDown.y = Mathf.Lerp(pos.y, pos.y - target.sizeDelta.y, target.pivot.y);
        leftDown -= padding;
        rightTop.x = Mathf.Lerp(pos.x + target.sizeDelta.x, pos.x, target.pivot.x);
        rightTop.y = Mathf.Lerp(pos.y + target.sizeDelta.y, pos.y, target.pivot.y);
        rightTop += padding;
        return new Vector4(leftDown.x, leftDown.y, rightTop.x, rightTop.y);
    }
    #endregion

    /// <summary>
    /// One-shot guide: the trigger fires only while keep-int 954003 is 0, and the value is then
    /// saved as 1.
    /// </summary>
    private void OnBlockDestroyLine()
    {
        if (((Player) HGameC.player).system.getKeepInt(954003) == 0)
        {
            GameC.guide.triggerEvent(GuideEventType.loadCallTrigger, "OnBlockGoalTrigger"); // 执行引导
            ((Player) HGameC.player).system.saveKeepInt(954003,1);
        }
    }

    /// <summary>
    /// A drag started while offline quits the mini-game; otherwise the drag guide trigger fires on
    /// every drag.
    /// </summary>
    private void OnBlockDragStart()
    {
        if (!hme.hsystem.checkOnline(true))
        {
            hme.miniGame.QuitMiniGame(this.hide);
            return;
        }
        GameC.guide.triggerEvent(GuideEventType.loadCallTrigger, "OnBlockDragTableItem"); // 执行引导
    }

    /// <summary>
    /// The payload is a bool that shows or hides the guide hand.
    /// </summary>
    private void OnBlockGuideHand(object obj)
    {
        bool show = (bool) obj;
        this._model.Spine_guideHand.setActive(show);
    }

    /// <summary>
    /// Level 1 and level 2 each fire their own guide trigger once, guarded by separate keep-int
    /// flags that are set to 1 after firing.
    /// </summary>
    private void CheckGuide()
    {
        if (this._curLevel == 1 && ((Player) HGameC.player).system.getKeepInt(954002) == 0)
        {
            GameC.guide.triggerEvent(GuideEventType.loadCallTrigger, "OnBlockPlayTrigger"); // 执行引导
            ((Player) HGameC.player).system.saveKeepInt(954002,1);
        }
        else if (this._curLevel == 2 && ((Player) HGameC.player).system.getKeepInt(954005) == 0)
        {
            GameC.guide.triggerEvent(GuideEventType.loadCallTrigger, "onBlockPropTrigger"); // 执行引导  // 寒冰闪电棒棒糖引导
            ((Player) HGameC.player).system.saveKeepInt(954005,1);
        }
    }
    
    #region 体力  
    private void InitTopColumn()
    {
        _resourceColumnShowTool =
            new src.game.view.tool.ResourceColumnMiniGameEnergyTool(this._model.commonResourceColumn.gameObject,
                _model.Text_energyTime);
    }

    /// <summary>
    /// The column is cleared first. A level whose entry cost has a positive key shows that currency
    /// and hides the energy timer; otherwise it shows the energy item with the gift button as its
    /// click action.
    /// </summary>
    private void RefreshTopColumn()
    {
        _resourceColumnShowTool.Clear();

        int realLevel = hme.miniGame.getRealLevel(functionId);
        GMiniGameLevelGiftConfig enterCost = GMiniGameLevelGiftConfig.getG(functionId, realLevel);
        var c = enterCost.enterLevelCost;
        if (c != null && c.key > 0)
        {
            _resourceColumnShowTool.AddResourceByCurrencyType(c.key);
            _model.Text_energyTime.setActive(false);
        }
        else
        {
            _resourceColumnShowTool.AddMiniGameEnergy(_energyItemId, functionId, "",
                OnButtonGiftClick);
        }
    }

    private void RefreshEnergyColumn()
    {
        _resourceColumnShowTool.RefreshEnergy(this.functionId);
    }
    #endregion
    
    #region 商业化跳关实现

    /// <summary>
    /// Skipping is offered only while this UI is shown and the manager reports the playing state.
    /// </summary>
    public bool CheckCanSkip()
    {
        if (!isShow)
            return false;

        if (TBlockManager.Instance.GetGameState() == TBlockDefine.GameState.playing)// 战斗阶段可以跳关
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Skips by calling TBlockManager.GMVictory directly; this method adds no checks of its own.
    /// </summary>
    public void SkipCurLevel()
    {
        TBlockManager.Instance.GMVictory();
    }

    #endregion

    /// <summary>
    /// Cancels any drag in progress when the application is paused, but only while this UI is
    /// shown.
    /// </summary>
    private void ApplicationPause()
    {
        if (!isShow)
            return;
        TBlockManager.Instance.CancelDrag();
    }

    /// <summary>
    /// Returns false for every call.
    /// </summary>
    public override bool escHide()
    {
        return false;
    }

    /// <summary>
    /// One goal slot: the clamped collected count, the goal count, and the element showing the
    /// remainder.
    /// </summary>
    class BlockStone
    {
        public int StoneCur; // 当前数量
        public int StoneMax; // 最终数量
        public UIElement_blockStoneItem Element;
    }
    
    /// <summary>
    /// Wraps one prop slot. Init maps the tool type to an item id through the config, loads the
    /// icon and binds the button. Clicks forward (item id, tool type) to the handler set by
    /// RegisterListen, which replaces any earlier one.
    /// </summary>
    class BlockPropItem
    {
        private int _itemId;
        public int ItemType { get; private set; }
        public UIElement_blockPropItem Element { get; private set; }

        private Action<int, int> _clickHandler;

        public void Init(int functionId, int itemType, UIElement_blockPropItem element)
        {
            this.Element = element;
            this.ItemType = itemType;
            this._itemId = GMiniGameMainConfig.GetPropItemId(functionId, (int)itemType);
            var itemConfig = GItemConfig.getG(this._itemId);
            element.Image_icon.load(itemConfig.icon);
            element.Button.click = OnClickBtn;
        }

        public void RegisterListen(Action<int, int> clickHandler)
        {
            this._clickHandler = clickHandler;
        }

        /// <summary>
        /// A positive count shows the number badge; zero or less shows the add icon instead and
        /// leaves the count text unchanged.
        /// </summary>
        public void RefreshItemNum()
        {
            int num =
                HGameC.player.hbag.getContainer().getItemNum(this._itemId);
            Element.Image_count.setActive(num > 0);
            Element.Image_add.setActive(num <= 0);
            if (num > 0)
            {
                Element.Text_count.setString(num.ToString());
            }
        }
        
        private void OnClickBtn()
        {
            this._clickHandler?.Invoke(this._itemId, this.ItemType);
        }
        
        public void Dispose()
        {
            Element = null;
            _clickHandler = null;
        }
    }

    /// <summary>
    /// One intro fly: obj moves to target, and txt, when present, is hidden before the move; score
    /// levels leave txt null.
    /// </summary>
    struct BlockGoalFly
    {
        public GameObject obj;
        public GameObject txt;
        public GameObject target;
    }
}
