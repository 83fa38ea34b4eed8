/*
 * Shows the end-of-level panel for a nightmare stage, for both success and failure. onEnter reads
 * the current nightmare id and config, hides every animated node, takes the result flag from the
 * show arguments, builds the reward lists and then refreshes buttons, texts, spines and the
 * dialog. The refresh ends by starting an entry animation chain on a StepTool: the mask fades in,
 * then the main root appears with a delayed reward pop while the character slides in, and a skip
 * button force-finishes whichever step _animationStepType names. Reward rows are laid out by
 * measuring the scroll view once in init and resizing it for each reward count. onExit cancels
 * every timer and tween so that nothing fires on the next show, and the back and close buttons
 * route by nightmare type.
 */
using DG.Tweening;
using ShineEngine;
using Spine.Unity;
using src.game.view.tool;
using System;
using System.Collections.Generic;
using Tripeaks.Framework.Utility;
using UnityEngine;
using UnityEngine.UI;

public class HNightmareEndGameUI : HGameUIBase
{
    /// <summary>
    /// Player handle read when the panel object is created; every role, activity and reward query
    /// below goes through it.
    /// </summary>
    public HPlayer hme = HGameC.player;

    UIModel_nightmareEndGameUI _model;
    //动画时长
    float _maskDuration = 0.5f; //遮罩动画时长
    float _rootMoveDownDuration = 0.5f; //Root下落时长
    float _rewardRootDownDuration = 0.5f; //奖励下落时长
    float _itemScaleDelay = 0.2f; //奖励Item缩放延迟时长
    float _itemScaleExpandDuration = 0.5f; //奖励Item缩放放大时长
    float _itemScaleShrinkDuration = 0.2f; //奖励Item缩放收缩时长
    float _spineMoveDuration = 0.5f; //人物位移时长
    float _rootExitDuration = 1.0f; //Root退出时长
    float _itemExitDuration = 0.5f; //奖励Item退出时长
    float _goldAndStarFlyDuration = 1.0f; //金币飞行时长
    float _rootStartPositionY = 1500; //root的初始位置
    /// <summary>
    /// On failure the boy spine slides from this x to _spineEndPositionX over _spineMoveDuration;
    /// on success it is placed at the end x directly.
    /// </summary>
    float _spineStartPositionX = -1700; //spine的初始位置
    float _donutAnKitStartPositionY = -1500; //甜圈人的初始位置位置
    float _donutAnKitEndPositionY = 1500; //甜圈人的结束位置位置
    float _doubleRootDownDuration = 0.3f;

    bool _result;//0:failed 1:success
    GMapLevelConfig _mapLevelConfig;

    private bool isAnimChange;

    /// <summary>
    /// Base rewards drive the fixed child elements under baseItemRoot, and the other list feeds the
    /// scroll view; both are rebuilt in InitRewardItemList and cleared in onExit.
    /// </summary>
    SList<RewardItem> _baseRewardDataList;
    SList<RewardItem> _rewardDataList;

    /// <summary>
    /// One wrapper per child of baseItemRoot, built once in init and disposed in dispose; its count
    /// caps how many base rewards can show.
    /// </summary>
    List<UIElement_endGameReward2Item> _baseRewardElementList;

    /// <summary>
    /// Alpha taken from the prefab's mask color in init; the mask fade-in starts from 0 and targets
    /// this value.
    /// </summary>
    float _maskImageAlpha; //遮罩图片Alpha
    /// <summary>
    /// Prefab y of baseItemRoot, restored by RefreshRewardList whenever the row is not moved to y
    /// 0.
    /// </summary>
    float _normalBaseItemRootY;

    bool _showItemX; //是否显示x，显示胜点就要隐藏x

    ResourceColumnShowTool _resourceColumnShowTool;

    int _nightmareId;
    GGameNightmareConfig _nightmareConfig;

    //Item排版参数
    float _normalScrollViewWidth; //正常宽度
    float _normalHorizontalSpace; //正常的item横向边距
    float _normalItemWidth; //正常的item宽度
    /// <summary>
    /// Number of items that fit across the normal width; InitScrollViewWidth compares the reward
    /// count against it.
    /// </summary>
    int _normalItemCount; //当前条件下正常可排的数量

    /// <summary>
    /// Prefab x of the boy spine, read in init before any slide moves it; used as both the slide
    /// target and the skip position.
    /// </summary>
    float _spineEndPositionX;
    float _battlePassBannerPositionY;

    /// <summary>
    /// Keeps a typed reference to the model so the rest of the class can reach its nodes without
    /// casting.
    /// </summary>
    protected override UIModel createModel()
	{
        return _model= new UIModel_nightmareEndGameUI();
    }

    /// <summary>
    /// Wires the buttons and the scroll view's per-item callback, then measures the scroll view;
    /// these measurements must be taken before any InitScrollViewWidth call rewrites its width and
    /// spacing.
    /// </summary>
    protected override void init()
    {
        base.init();

        _model.Button_back.click = OnClickButtonBack;
        _model.Button_Close.click = OnClickButtonClose;
        _model.Button_jump.click = OnClickButtonJump;
        _model.ScrollView_Item.setDataAction(RefreshRewardListItem);

        //记录正常宽度
        _normalScrollViewWidth = _model.ScrollView_Item.transform.sizeDelta.x;
        _normalHorizontalSpace = _model.ScrollView_Item.scrollView.getHorizontalSpace();
        _normalItemWidth = _model.ScrollView_Item.scrollView.getGridWidth();

        //计算正常情况下item的数量
        float diff = _normalScrollViewWidth - _normalItemWidth;
        float normalItemCountTemp = diff / (_normalItemWidth + _normalHorizontalSpace);
        _normalItemCount = (int)Math.Floor(normalItemCountTemp) + 1;

        _maskImageAlpha = _model.Image_mask.image.color.a;
        _normalBaseItemRootY = _model.baseItemRoot.transform.anchoredPosition.y;

        //初始化基础奖励Item
        InitBaseRewardElementList();

        //记录位移
        _spineEndPositionX = _model.spine_boy.transform.anchoredPosition.x;

        // Resource column with gold, whose plus button is hidden, and donut tokens; both click
        // handlers are empty.
        _resourceColumnShowTool = new ResourceColumnShowTool(_model.commonResourceColumn.gameObject);
        //金币
        int goldActiveIndex = _resourceColumnShowTool.AddResourceByCurrencyType((int)ECurrencyType.GOLD, () => { }, 0);
        _resourceColumnShowTool.SetImageAddActive(goldActiveIndex, false);
        _resourceColumnShowTool.AddResourceByCurrencyType((int)ECurrencyType.DONUT_TOKEN, () => { }, 0);
    }

    /// <summary>
    /// Releases what init built, namely each base reward element and the resource column tool, and
    /// nulls both references.
    /// </summary>
    protected override void dispose()
    {
        base.dispose();

        for (int i = 0; i < _baseRewardElementList.Count; i++)
        {
            _baseRewardElementList[i].doDispose();
        }
        _baseRewardElementList = null;

        //通用资源栏
        _resourceColumnShowTool.Dispose();
        _resourceColumnShowTool = null;
    }

    /// <summary>
    /// If the nightmare config is missing, this logs and returns before hiding the UI or reading
    /// the show arguments, so nothing is built or animated for that show.
    /// </summary>
    protected override void onEnter()
    {
        base.onEnter();

        _nightmareId = Singleton<CardConditionUtil>.Instance.getNightmareId();
        _nightmareConfig = GGameNightmareConfig.getG(_nightmareId);
        if (_nightmareConfig == null)
        {
            Ctrl.errorLog("找不到噩梦关卡:", _nightmareId);
            return;
        }

        GUIControl.setTouchEnabled(true);

        //先隐藏要播动画的对象
        HideAllUI();

        // Must follow HideAllUI, because it ends by starting the entry animation, which turns
        // nodes back on step by step.
        ParseShowArgs();
    }

    /// <summary>
    /// Resets per-show state so the next onEnter starts fresh. It clears the reward lists, cancels
    /// the reward pop timer, the step end timer and any item timers, kills the mask fade and every
    /// stored sequence, and drops the StepTool so that no delayed callback acts on the hidden
    /// panel.
    /// </summary>
    protected override void onExit()
    {
        base.onExit();

        _result = false;
        _mapLevelConfig = null;
        _baseRewardDataList?.clear();
        _baseRewardDataList = null;
        _rewardDataList?.clear();
        _rewardDataList = null;

        clearTimeOut(_curAnimationTimeOutIndex);
        clearTimeOut(_rewardRootTimeOutIndex);
        for (int i = 0; i < _step2TimeOutIndex.Count; i++)
        {
            clearTimeOut(_step2TimeOutIndex[i]);
        }
        _step2TimeOutIndex.Clear();
        _model.Image_mask.image.DOKill();

        _animationStepType = AnimationStepType.None;
        if (_stepTool != null)
        {
            _stepTool = null;
        }

        //杀掉动画Sequence
        if (_failedToGoldAnimationSequence != null)
        {
            _failedToGoldAnimationSequence.Kill();
            _failedToGoldAnimationSequence = null;
        }
        if (_rewardRootSequence != null)
        {
            _rewardRootSequence.Kill();
            _rewardRootSequence = null;
        }

        if (_doubleRootSequence != null)
        {
            _doubleRootSequence.Kill();
            _doubleRootSequence = null;
        }
    }

    void ParseShowArgs()
    {
        // _showArgs[0] must be a boxed bool, true for success; any other type throws on this cast.
        _result = (bool)_showArgs[0]; //0:failed 1:success

        // Item x marks show only on failure.
        _showItemX = !_result;

        int nrLv = hme.hrole.getNormalRealLevelLevel();
        // The level config comes from the role's current normal real level and test type;
        // RefreshRewardList and RefreshTextWinst read its useType.
        _mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), nrLv);

        //初始化UI
        InitUI();

        // RefreshUI reads the lists built by InitUI, so InitUI must run first.
        RefreshUI();
    }

    #region inti

    void InitUI()
    {
        InitRewardItemList();
    }

    #endregion

    #region refresh

    /// <summary>
    /// Plays sound 63 and refreshes every part of the panel before starting the entry animation;
    /// the final callback body does nothing, so the chain just ends by hiding the skip button.
    /// </summary>
    void RefreshUI()
    {
        GMainC.audio.playSoundByID(63);
        RefreshState();
        RefreshTextTitle();
        RefreshRewardList();
        RefreshDoubleTag();
        RefreshTextWinst();
        RefreshBoySpine();
        RefreshDialog();
        RefreshNewTowerBox();

        EnterAnimation(() =>
        {
            void wait() { }
            wait();
        });
    }

    /// <summary>
    /// Turns off every node that the entry animation later turns on, including the skip button, so
    /// each show starts from the same hidden state.
    /// </summary>
    void HideAllUI()
    {
        _model.Image_mask.setActive(false);
        _model.mainRoot.setActive(false);
        _model.texiao_shibai.setActive(false);
        _model.tryAgain_title.setActive(false);
        _model.welldone_title.setActive(false);
        _model.rewardRoot.setActive(false);
        _model.spine_boy.setActive(false);
        _model.spine_endPanel.setActive(false);
        _model.Image_Double.setActive(false);
        _model.limitTimePassLevelRoot.setActive(false);
        _model.limitTimePassLevelEffect.setActive(false);
        _model.Button_Close.setActive(false);
        SetButtonJumpActive(false);
    }

    /// <summary>
    /// Failure shows the back and close buttons and the failure effect; success shows only the
    /// receive button.
    /// </summary>
    void RefreshState()
    {
        _model.Button_back.setActive(!_result);
        _model.Button_receive.setActive(_result);
        _model.Button_Close.setActive(!_result);
        _model.texiao_shibai.setActive(!_result);
    }

    /// <summary>
    /// Wraps each existing child of baseItemRoot in prefab order and creates no children, so the
    /// prefab fixes the maximum number of base rewards.
    /// </summary>
    void InitBaseRewardElementList()
    {
        _baseRewardElementList = new List<UIElement_endGameReward2Item>();
        for (int i = 0; i < _model.baseItemRoot.transform.childCount; i++)
        {
            var child = _model.baseItemRoot.transform.GetChild(i);
            var element = new UIElement_endGameReward2Item();
            element.init(child.gameObject);
            _baseRewardElementList.Add(element);
        }
    }

    /// <summary>
    /// Pairs element i with reward i; elements past the data count are hidden, and data past the
    /// element count is not shown.
    /// </summary>
    void RefreshBaseRewardList()
    {
        for (int i = 0; i < _baseRewardElementList.Count; i++)
        {
            UIElement_endGameReward2Item itemUI = _baseRewardElementList[i];
            if (i < _baseRewardDataList.Count)
            {
                itemUI.setActive(true);
                RewardItem rewardItem = _baseRewardDataList[i];
                GViewUtils.SetImageItem(itemUI.Image_icon.imageLoader);
                itemUI.Image_icon.load(rewardItem.icon);
                // Gold counts get a length of 6 in SimplifyNumberLength, all other items 3.
                int numSize = rewardItem.currencyType == (int)ECurrencyType.GOLD ? 6 : 3;
                string count = NumberUtil.SimplifyNumberLength(rewardItem.count, numSize);
                itemUI.Text.setString("x" + count);
                itemUI.Image_x.setActive(_showItemX);
            }
            else
            {
                itemUI.setActive(false);
            }
        }
    }

    /// <summary>
    /// When useType is not 11 and there are no scroll rewards, the base row moves to y 0; otherwise
    /// it keeps its prefab y. The scroll view shows only when useType is not 11 and there is at
    /// least one reward, so InitScrollViewWidth never gets a count of 0 from here.
    /// </summary>
    void RefreshRewardList()
    {
        //先刷新基础奖励
        RefreshBaseRewardList();

        if (_mapLevelConfig.useType != 11 && _rewardDataList.Count <= 0)
        {
            _model.baseItemRoot.transform.anchoredPosition = new Vector2(_model.baseItemRoot.transform.anchoredPosition.x, 0);
        }
        else
        {
            _model.baseItemRoot.transform.anchoredPosition = new Vector2(_model.baseItemRoot.transform.anchoredPosition.x, _normalBaseItemRootY);
        }

        bool showScrollView = _mapLevelConfig.useType != 11 && _rewardDataList.Count > 0;
        _model.scrollViewBg.setActive(showScrollView);
        if (showScrollView)
        {
            //刷新ScrollViewWidth
            InitScrollViewWidth();
            //刷新ScrollProgress方便前面滑动
            _model.ScrollView_Item.scrollView.setScrollProgress(0);
            _model.ScrollView_Item.setDataList(_rewardDataList);
        }
    }

    /// <summary>
    /// Sets the label only when the part data's enterRate is above 1, for example rate 2 shows
    /// "x2"; this method does not change Image_Double's visibility.
    /// </summary>
    void RefreshDoubleTag()
    {
        if (hme.hrole.getHPartData().enterRate > 1)
        {
            _model.Text_Double.setString("x" + hme.hrole.getHPartData().enterRate.ToString());
        }
    }

    /// <summary>
    /// Plays the non-looping "shiluo" clip on track 0 and, when it completes, switches to the
    /// looping "shiluo_idle" on the same track.
    /// </summary>
    void RefreshBoySpine()
    {
        isAnimChange = true;
        string animationName = "shiluo";
        if (isAnimChange)
        {
            var trackEntry = _model.spine_boy.skeleton.AnimationState.SetAnimation(0, animationName, false);
            trackEntry.Complete += delegate (Spine.TrackEntry t)
            {
                animationName = "shiluo_idle";
                _model.spine_boy.skeleton.AnimationState.SetAnimation(0, animationName, true);
            };
        }
        else
        {
            _model.spine_boy.skeleton.AnimationState.SetAnimation(0, animationName, true);
        }
    }

    /// <summary>
    /// The dialog shows only on failure. Nightmare types 1 and 4 get NightmareEndGame2; any other
    /// type, or a missing config, gets NightmareEndGame.
    /// </summary>
    void RefreshDialog()
    {
        _model.dialog.setActive(!_result);

        if (!_result)
        {
            CardConditionUtil nightmareConfig = Singleton<CardConditionUtil>.Instance;
            GGameNightmareConfig nightCfg = GGameNightmareConfig.getG(nightmareConfig.getNightmareId());
            if (nightCfg != null)
            {
                if (nightCfg.nightmareType == 1 || nightCfg.nightmareType == 4)
                {
                    _model.Text_dialog.setString(GTextEnum.NightmareEndGame2);
                }
                else
                {
                    _model.Text_dialog.setString(GTextEnum.NightmareEndGame);
                }
            }
            else
            {
                _model.Text_dialog.setString(GTextEnum.NightmareEndGame);
            }
        }
    }

    /// <summary>
    /// The win-streak label can show only on failure in a NORMAL level. Activity 445 is checked
    /// first, using the streak from winningStreakRank entry 541; otherwise activity 29 is used,
    /// with the building group skin data for that activity's function id. A streak of 1 or more
    /// turns the label on, and missing data leaves it off.
    /// </summary>
    void RefreshTextWinst()
    {
        bool active = false;

        if (!_result && _mapLevelConfig.useType == (int)ERealLevelType.NORMAL)
        {
            //特殊处理 explanation 的活动由UI来判断 对应光耀生辉活动
            if (hme.hactivity.checkCanJoinActivityForHasJoin(445, false, false))
            {
                WinningStreakRankData data = hme.winningStreakRank.getHPartData().funcDataMap[541];
                if (data != null)
                {
                    active = data.winningStreakNum >= 1;
                }
            }
            else if (hme.hactivity.checkCanJoinActivityForHasJoin(29, false, false))
            {
                GActivityConfig cfg = GActivityConfig.getG(29);

                BuildingGroupSkinData data = hme.buildingGroupSkin.getBuildingGroupSkinData(cfg.functionID);
                if (data != null)
                {
                    active = data.winningStreakNum >= 1;
                }
            }
        }

        _model.Text_winst.setActive(active);
        if (active)
        {
            _model.Text_winst.setString(GTextEnum.WinningStreakName2);
        }
    }

    /// <summary>
    /// Sets only the button labels.
    /// </summary>
    void RefreshTextTitle()
    {
        _model.Text_Button_giveup.setString(GTextEnum.Give_up);
        _model.Text_Button_back.setString(GTextEnum.Text_return);
        _model.Text_Button_receive.setString(GTextEnum.Receive);
    }

    /// <summary>
    /// Scroll view callback: itemIndex picks the recycled grid view and dataIndex the reward; count
    /// formatting matches the base row.
    /// </summary>
    void RefreshRewardListItem(int itemIndex, int dataIndex)
    {
        var item = _model.ScrollView_Item.getGrid(itemIndex);
        RewardItem rewardItem = _rewardDataList.get(dataIndex);

        GViewUtils.SetImageItem(item.Image_icon.imageLoader);
        item.Image_icon.load(rewardItem.icon);
        int count = rewardItem.count;
        int numSize = rewardItem.currencyType == (int)ECurrencyType.GOLD ? 6 : 3; //金币大数值
        string countStr = NumberUtil.SimplifyNumberLength(count, numSize);
        item.Text.setString("x" + countStr);
        item.Image_x.setActive(_showItemX);
    }

    /// <summary>
    /// The tower box root is always hidden in this panel.
    /// </summary>
    void RefreshNewTowerBox()
    {
        _model.towerBoxRoot.setActive(false);
    }

    #endregion

    #region public

    #endregion

    #region click

    /// <summary>
    /// Plays sound 226, resumes the game that matches the nightmare type, then hides the panel.
    /// NORMAL, SHEEP and type 4 return through the card scene, while FLIPCARD and CHOOSE resume
    /// their own UIs; any other type only hides.
    /// </summary>
    void OnClickButtonBack()
    {
        PlaySoundByID(226);
        if (_nightmareConfig.nightmareType == (int)ENightmareType.NORMAL
            || _nightmareConfig.nightmareType == (int)ENightmareType.SHEEP
            || _nightmareConfig.nightmareType == 4)
        {
            HGameC.card.GetCardSceneBase().backToGame();
        }
        else if (_nightmareConfig.nightmareType == (int)ENightmareType.FLIPCARD)
        {
            HGameUI.nightmare.ResumeGame();
        }
        else if (_nightmareConfig.nightmareType == (int)ENightmareType.CHOOSE)
        {
            HGameUI.nightmareChoose.ResumeGame();
        }
        hide();
    }

    /// <summary>
    /// Hides first, logs a quit event with the level id, then branches on whether a card scene
    /// exists. With a scene, the type picks the finish log; type 4 instead reopens the enter-level
    /// panel and returns before onLevelFail, while the other types reach onLevelFail(true).
    /// </summary>
    public void OnClickButtonClose()
    {
        PlaySoundByID(226);
        hide();
        
        if (HGameC.card.GetCardSceneBase() != null)
        {
            GamePlus.Analysis.EventTracker.Instance()
                .Add("nightmare_level_id", _nightmareConfig.levelId)
                .LogEvent("nightmare_quit");

            if (_nightmareConfig.nightmareType == (int)ENightmareType.NORMAL)
            {
                GamePlus.utils.GamePlusLog.Instance.logNightmareFinishFail(_nightmareConfig.levelId);
            }
            else if (_nightmareConfig.nightmareType == (int)ENightmareType.SHEEP)
            {
                GamePlus.utils.GamePlusLog.Instance.logNightmareSheepEnd(0);
            }
            else if (_nightmareConfig.nightmareType == (int)ENightmareType.CHOOSE)
            {
                GamePlus.utils.GamePlusLog.Instance.logNightmareChooseEnd(0);
            }
            else if (_nightmareConfig.nightmareType == 4)
            {
                GamePlus.utils.GamePlusLog.Instance.logNightmareNormalVideoEnd(0);
                HGameUI.nightmareEnterLevel.Open(false, true);
                return;
            }
            hme.hrole.onLevelFail(true);
        }
        else
        {
            // Without a card scene: FLIPCARD finishes the flop card and reopens the enter-level
            // panel; CHOOSE finishes the level, hides the choose UI behind a loading screen and
            // calls onLevelFail; type 5 finishes the level and returns to the hall behind a
            // loading screen. Any other type only logs.
            GamePlus.Analysis.EventTracker.Instance()
                .Add("nightmare_level_id", _nightmareConfig.levelId)
                .LogEvent("nightmare_quit");

            if (_nightmareConfig.nightmareType == (int)ENightmareType.FLIPCARD)
            {
                hme.hrole.FinishNightmareFlopCard(false);

                HGameUI.nightmareEnterLevel.Open(false, true);
            }
            else if (_nightmareConfig.nightmareType == (int) ENightmareType.CHOOSE)
            {
                hme.hrole.FinishNightmareLevel(false);
                // The callback hides the choose UI only if it is still showing, then hides the
                // loading screen.
                HGameUI.loadScene.showLoad(2, () =>
                {
                    if (HGameUI.nightmareChoose.isShow)
                    {
                        HGameUI.nightmareChoose.hide();
                    }

                    HGameUI.loadScene.hideLoad();
                }, -1, 800);
                hme.hrole.onLevelFail(true);
            }
            else if (_nightmareConfig.nightmareType == 5)
            {
                hme.hrole.FinishNightmareLevel(false);
                HGameUI.loadScene.showLoad(2, () =>
                {
                    if (HGameUI.claspsRing.isShow)
                    {
                        HGameUI.claspsRing.hide();
                    }

                    HGameUI.loadScene.hideLoad();
                    NightmareAdCampaignUtil.Instance.GameBackToHall();
                }, -1, 800);
            }
        }
    }

    #endregion

    #region other

    /// <summary>
    /// One reward entry. addOneReward fills icon, count, functionID and firstWinPointsRate but
    /// leaves currencyType at its int default of 0, and the count formatting compares that value
    /// against GOLD.
    /// </summary>
    class RewardItem
    {
        public int functionID; //功能ID用于数据埋点
        public int currencyType;
        public string icon;
        public int count;
        public float firstWinPointsRate;//增幅百分比
    }

    /// <summary>
    /// Rebuilds both lists on each show. Rewards come from the role for the nightmare config's id,
    /// with each icon taken from its item config; every entry goes to the scroll list, and the base
    /// list is created empty here. A null list leaves both lists empty.
    /// </summary>
    void InitRewardItemList()
    {
        _rewardDataList = new SList<RewardItem>();
        _baseRewardDataList = new SList<RewardItem>();

        SList<ItemData> list = hme.hrole.getNightmareRewardById(_nightmareConfig.id);
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                addOneReward(GItemConfig.getG(list[i].id).icon, list[i].num);
            }
        }
    }

    /// <summary>
    /// Short form that uses functionID 0 and a rate of 1.
    /// </summary>
    void addOneReward(string icon, int count)
    {
        addOneReward(0, icon, count, 1);
    }

    void addOneReward(int functionID, string icon, int count, float firstWinPointsRate)
    {
        RewardItem item = new RewardItem();
        item.functionID = functionID;
        item.icon = icon;
        item.count = count;
        item.firstWinPointsRate = firstWinPointsRate;
        _rewardDataList.add(item);
    }

    /// <summary>
    /// Sizes the scroll view to the reward count. More items than fit get the normal width with a
    /// fixed spacing of 15, exactly the number that fits gets the normal width and spacing, and a
    /// single item gets the width of one item. For fewer items, the normal width is split into
    /// count + 1 slices.
    /// </summary>
    void InitScrollViewWidth()
    {
        float scrollViewWidth;
        float horizontalSpace;

        int itemCount = _rewardDataList.Count;

        if (itemCount > _normalItemCount)
        {
            scrollViewWidth = _normalScrollViewWidth;
            horizontalSpace = 15f;
        }
        else if (itemCount == _normalItemCount)
        {
            scrollViewWidth = _normalScrollViewWidth;
            horizontalSpace = _normalHorizontalSpace;
        }
        else //小于正常数量的数据需要计算牙膏
        {
            //第一个左间距
            if (itemCount <= 1)
            {
                scrollViewWidth = _normalItemWidth;
                horizontalSpace = _normalHorizontalSpace;
            }
            else
            {
                // Worked example with width 1000, item 200 and 3 rewards: half item 100, slice
                // 250, itemSpace 150, width 750 + 100 - 150 = 700; right edge 350, spacing 500 -
                // 100 - 350 = 50. The width is 3 items plus 2 gaps of 50, and in general the
                // spacing equals the slice minus the item width.
                float firstItemLeftSpace = _normalItemWidth / 2;
                //分成item间距
                float splitValue = _normalScrollViewWidth / (itemCount + 1);
                float itemSpace = splitValue - firstItemLeftSpace;
                scrollViewWidth = splitValue * itemCount + firstItemLeftSpace - itemSpace;

                //左做边距
                float itemWidthRight = splitValue + firstItemLeftSpace;
                horizontalSpace = splitValue * 2 - firstItemLeftSpace - itemWidthRight;
            }
        }

        //设置宽度
        _model.ScrollView_Item.transform.sizeDelta = new Vector2(scrollViewWidth, _model.ScrollView_Item.transform.sizeDelta.y);
        _model.ScrollView_Item.scrollView.setHorizontalSpace(horizontalSpace);
    }

    #endregion

    #region Animation

    /// <summary>
    /// The values double as StepTool ids: OpenMaskImage is 1, Step1_MainUIDown is 2 and
    /// AnimationOver is 5, matching the literal ids in EnterAnimation, so reordering the members
    /// breaks that match.
    /// </summary>
    enum AnimationStepType
    {
        None,
        OpenMaskImage,
        Step1_MainUIDown,
        Step2_ShowItems,
        Step3_PlayerEnter,
        AnimationOver,
        FailedToGoldAnimation
    }

    /// <summary>
    /// The step the skip button acts on; it is set when a step starts and reset to None when the
    /// step is skipped, so a second press falls to the default case.
    /// </summary>
    AnimationStepType _animationStepType;
    StepTool _stepTool;
    int _curAnimationTimeOutIndex;
    Sequence _failedToGoldAnimationSequence;
    int _rewardRootTimeOutIndex;
    Sequence _rewardRootSequence;
    Sequence _doubleRootSequence;
    /// <summary>
    /// Timer ids for the item pops of Step2_ShowItems, cleared on skip and on exit.
    /// </summary>
    List<int> _step2TimeOutIndex = new List<int>();

    /// <summary>
    /// Registers the chain: step 1 fades the mask in, step 2 shows the main root, and AnimationOver
    /// hides the skip button and runs callBack. Each step's callback reports its end through
    /// completeStep with the same id, and checkStep is called once every step is registered. The
    /// skip button stays visible for the whole chain.
    /// </summary>
    void EnterAnimation(Action callBack = null)
    {
        _animationStepType = AnimationStepType.None;
        SetButtonJumpActive(true);
        _stepTool = new StepTool();
        //遮罩出现
        _stepTool.addStep(1, OpenMaskImage);
        //节点下降
        _stepTool.addNext(2, EnterAnimationStep1);
        _stepTool.addNext((int)AnimationStepType.AnimationOver, () =>
        {
            SetButtonJumpActive(false);
            callBack?.Invoke();
        });
        _stepTool.checkStep();
    }

    void SetButtonJumpActive(bool active)
    {
        _model.Button_jump.setActive(active);
    }

    /// <summary>
    /// Dispatches on the current step; None, OpenMaskImage and AnimationOver do nothing, so the
    /// mask fade cannot be skipped.
    /// </summary>
    void OnClickButtonJump()
    {
        switch (_animationStepType)
        {
            case AnimationStepType.Step1_MainUIDown:
            {
                ForcedEndEnterAnimationStep1();
                break;
            }
            case AnimationStepType.Step2_ShowItems:
            {
                ForcedEndEnterAnimationStep2();
                break;
            }
            case AnimationStepType.Step3_PlayerEnter:
            {
                ForcedEndEnterAnimationStep3();
                break;
            }
            case AnimationStepType.FailedToGoldAnimation:
            {
                ForcedEndFailedToGoldAnimation();
                break;
            }
            default:break;
        }
    }

    /// <summary>
    /// Resets the state first, then completes the given step id so the chain moves on, and clears
    /// the step's end timer so that it cannot complete the same step a second time.
    /// </summary>
    void ForcedEndEnterAnimation(int animationStepType)
    {
        _animationStepType = AnimationStepType.None;
        _stepTool.completeStep(animationStepType);
        clearTimeOut(_curAnimationTimeOutIndex);
    }

    /// <summary>
    /// Step 1 ends when the mask fade-in finishes.
    /// </summary>
    void OpenMaskImage()
    {
        MaskImageEnable(true, () =>
        {
            _stepTool.completeStep((int)AnimationStepType.OpenMaskImage);
        });
    }

    /// <summary>
    /// Places the main root at the origin and plays "shengli" or "shibai" once on the end panel.
    /// After 570 ms the reward root pops from scale 0 to 1.07, then 0.95, then 1, over 50%, 30% and
    /// 20% of _rewardRootDownDuration (0.25, 0.15 and 0.1 s). The character enters at once, and the
    /// step completes after _rootMoveDownDuration, which is 500 ms.
    /// </summary>
    void EnterAnimationStep1()
    {
        _animationStepType = AnimationStepType.Step1_MainUIDown;
        _model.mainRoot.transform.anchoredPosition = Vector2.zero;
        _model.mainRoot.setActive(true);

        //播放全局动画
        string animationName = _result ? "shengli" : "shibai";
        _model.spine_endPanel.skeleton.AnimationState.SetAnimation(0, animationName, false);
        _model.spine_endPanel.setActive(true);

        //奖励像素滚下后放大
        _rewardRootTimeOutIndex = setTimeOut(() =>
        {
            _model.rewardRoot.transform.localScale = Vector3.zero;
            _model.rewardRoot.setActive(true);
            _rewardRootSequence = DOTween.Sequence();
            _rewardRootSequence.Append(_model.rewardRoot.transform.DOScale(Vector3.one * 1.07f, _rewardRootDownDuration * 0.5f));
            _rewardRootSequence.Append(_model.rewardRoot.transform.DOScale(Vector3.one * 0.95f, _rewardRootDownDuration * 0.3f));
            _rewardRootSequence.Append(_model.rewardRoot.transform.DOScale(Vector3.one * 1f, _rewardRootDownDuration * 0.2f));
        }, 570);

        //人物进入
        EnterAnimationStep3();

        //根节点下滑时间后代表动画结束
        _curAnimationTimeOutIndex = setTimeOut(() =>
        {
            _stepTool.completeStep((int)AnimationStepType.Step1_MainUIDown);
        }, (int)(_rootMoveDownDuration * 1000));
    }

    /// <summary>
    /// Skips Step1_MainUIDown: cancels the pop timer, kills its sequence and the double-tag
    /// sequence, snaps the reward root to full size and the character to its end x, then completes
    /// the step.
    /// </summary>
    void ForcedEndEnterAnimationStep1()
    {
        clearTimeOut(_rewardRootTimeOutIndex);
        _rewardRootSequence.Kill();
        _model.rewardRoot.transform.localScale = Vector3.one;
        _model.rewardRoot.setActive(true);

        _doubleRootSequence?.Kill();

        ForcedEndEnterAnimationStep3();

        ForcedEndEnterAnimation((int)AnimationStepType.Step1_MainUIDown);
    }

    /// <summary>
    /// Cancels the pending item timers and snaps every active grid item to scale 1 before
    /// completing Step2_ShowItems.
    /// </summary>
    void ForcedEndEnterAnimationStep2()
    {
        //清理计时器
        for (int i = 0; i < _step2TimeOutIndex.Count; i++)
        {
            int timerOutIndex = _step2TimeOutIndex[i];
            clearTimeOut(timerOutIndex);
        }

        _model.ScrollView_Item.gridForEach(activeItem =>
        {
            if (activeItem.gameObject.activeSelf)
            {
                DOTween.Kill(activeItem.root.transform);
                activeItem.root.transform.localScale = Vector3.one;
            }
        });

        ForcedEndEnterAnimation((int) AnimationStepType.Step2_ShowItems);
    }

    /// <summary>
    /// On failure the character slides in from _spineStartPositionX; on success it appears at the
    /// end x with no tween.
    /// </summary>
    void EnterAnimationStep3()
    {
        if (!_result)
        {
            _model.spine_boy.transform.anchoredPosition = new Vector2(_spineStartPositionX, _model.spine_boy.transform.anchoredPosition.y);
            _model.spine_boy.setActive(true);
            _model.spine_boy.transform.DOAnchorPosX(_spineEndPositionX, _spineMoveDuration);
        }
        else
        {
            _model.spine_boy.transform.anchoredPosition = new Vector2(_spineEndPositionX, _model.spine_boy.transform.anchoredPosition.y);
            _model.spine_boy.setActive(true);
        }
    }

    /// <summary>
    /// DOKill stops the slide where it is, so the end x is then set explicitly.
    /// </summary>
    void ForcedEndEnterAnimationStep3()
    {
        _model.spine_boy.transform.DOKill();
        _model.spine_boy.transform.anchoredPosition = new Vector2(_spineEndPositionX, _model.spine_boy.transform.anchoredPosition.y);
    }

    /// <summary>
    /// Ends the failed-to-gold step by hiding the skip button, collapsing root to scale 0, hiding
    /// the character and killing the sequence; the try-again title is placed at local y 190.
    /// </summary>
    void ForcedEndFailedToGoldAnimation()
    {
        _animationStepType = AnimationStepType.None;

        SetButtonJumpActive(false);
        _model.root.transform.DOKill();
        _model.root.transform.localScale = Vector3.zero;

        _model.spine_boy.transform.DOKill();
        _model.spine_boy.setActive(false);

        //杀掉动画Sequence
        _failedToGoldAnimationSequence.Kill();

        _model.tryAgain_title.transform.localPosition = 
            new Vector3(_model.tryAgain_title.transform.localPosition.x, 190, _model.tryAgain_title.transform.localPosition.z);
    }

    /// <summary>
    /// Show sets alpha to 0, turns the node on, fades to the prefab alpha, then calls callBack.
    /// Hide fades to 0, then turns the node off, resets its color to white and calls callBack. Both
    /// fades use _maskDuration.
    /// </summary>
    void MaskImageEnable(bool isActive, Action callBack = null)
    {
        if (isActive)
        {
            _model.Image_mask.image.color = new Color(0, 0, 0, 0);//跳过动画时候已经播放完
            _model.Image_mask.setActive(true);
            _model.Image_mask.image.DOFade(_maskImageAlpha, _maskDuration)
                .onComplete = () => { callBack?.Invoke(); };
        }
        else
        {
            _model.Image_mask.image.DOFade(0, _maskDuration).onComplete = () =>
            {
                _model.Image_mask.setActive(false);
                _model.Image_mask.image.color = Color.white;
                callBack?.Invoke();
            };
        }
    }
    #endregion
}
