/*
 * Runs a multi-rank PVP activity screen that opens on an int function id passed as the first show
 * argument. onEnter checks the id and the online state, then goes one of three ways: straight to
 * the main panel if a rank is already joined, to a one-time constellation intro, or to the
 * selection panel for a saved or random rank. The main panel has two tabs, and the last one chosen
 * is kept in player save. The personal tab is a paged scroll list with a pinned, animated self
 * row, and the organization tab has one row per rank id, sorted by score. Both tabs share four
 * reward-tier slots on the left, whose effects are lit by the current rank. Player events rebuild
 * either list when new page data arrives, using counters and flags held in fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using hotfix;
using src.game.view.tool;

/// <summary>
/// init runs once and registers listeners and builds helpers; onEnter runs on every show and resets
/// the panels before routing, so per-show state must be reset there or in OpenMain.
/// </summary>
public class HPvpMultipleRankUI : HGameUIBase
{
    /// <summary>
    /// Captured once when the instance is built; every later call goes through this reference.
    /// </summary>
    public HPlayer hme = HGameC.player;

    /**时间tool点击时间检查*/
    private TimePassData _clickTimePassData = TimePassData.createForOver(100);
    /// <summary>
    /// Assigned inside createModel, so it is set before init reads any widget from it.
    /// </summary>
    private UIModel_pvpMultipleRankUI _model;
    private PvpMultipleRankConstellationPanel _constellationPanel;
    private PvpMultipleRankSelectPanel _selectPanel;
    //当前星座信息
    private GPvpMultipleRankConfig _pvpMultipleRankConfig;

    /// <summary>
    /// Activity-level function id from the show argument; the organization rank tool, the
    /// organization rewards and the selection flow are keyed by it.
    /// </summary>
    private int _functionId;
    /// <summary>
    /// onEnter unboxes this to int, so the first show argument must be a boxed int.
    /// </summary>
    private object data => _showArgs[0];
    /// <summary>
    /// Sub-rank the player joined, resolved in OpenMain; the personal rank tool, the personal
    /// rewards and the unlock threshold are keyed by it.
    /// </summary>
    private int _rankFunctionId;
    private int _activityId;

    /// <summary>
    /// Organization rank and score of the player's sub-rank, rewritten on each organization refresh
    /// and left at 0 when that sub-rank is missing from the page data.
    /// </summary>
    public int camp_rank;
    public int camp_num;
    /// <summary>
    /// Personal rank and score taken from selfData after each personal rebuild.
    /// </summary>
    public int player_camp_rank;
    public int player_camp_num;

    //进入关卡按钮
    private EnterLevelBtnViewTool _enterLevelBtnViewTool;


    //视图状态
    private ViewState _viewState;

    private SelectStateItem _personSelectStateItem;
    private SelectStateItem _organizationSelectStateItem;
    /// <summary>
    /// Player-save key for the last tab: "0" reopens the organization tab, and any other stored
    /// number reopens the personal tab.
    /// </summary>
    private const string PvpMultipleViewStateKey = "PvpMultipleViewStateKey";

    /// <summary>
    /// Make each tab request its first page only once per OpenMain; OpenMain clears both, so
    /// switching tabs back and forth does not refetch.
    /// </summary>
    private bool _isRequestPersonal;
    private bool _isRequestOrganization;

    /// <summary>
    /// 活动是否结束
    /// </summary>
    public bool IsActivityEnd{get;set;}



    #region override

    protected override ShineEngine.UIModel createModel()
    {
        // Stores the model in the field as a side effect, so the rest of the class can use the
        // typed model.
        return _model = new UIModel_pvpMultipleRankUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    public void TestLog(string message)
    {
    }

    protected override void init()
    {
        base.init();

        // Event 716 routes to OnJoinRank, which swaps the selection panel for the main panel.
        registPlayerEventListener(716, OnJoinRank);

        //刷新界面显示
        registPlayerEventListener(PlayerEventKeyType.功能_刷新页面显示, this.OnFuncRefreshPageShow);
        // Rebuild request that re-pulls every personal page loaded so far; see
        // onFuncRefreshSubsectionRank.
        registPlayerEventListener(PlayerEventKeyType.功能_分页刷新排行榜, this.onFuncRefreshSubsectionRank);

        _constellationPanel = new PvpMultipleRankConstellationPanel(_model);
        _selectPanel = new PvpMultipleRankSelectPanel(_model);

        _model.Button_close.click = OnButtonCloseClick;
        _model.Button_help.click = OnButtonHelpClick;
        _model.Button_organization.click = OnButtonOrganizationClick;
        _model.Button_person.click = OnButtonPersonClick;

        _personSelectStateItem = new SelectStateItem(_model.Button_person);
        _organizationSelectStateItem = new SelectStateItem(_model.Button_organization);

        // Binds the row renderer; the personal rebuild binds it again before each setDataList.
        _model.sScrollView_list.setDataAction(OnRankDataAction);

        // Must run before any showReward or RefreshLeftReward call, because those read the slot
        // map and the slot list that this fills.
        InitRankReward();

        _enterLevelBtnViewTool = new EnterLevelBtnViewTool(_model.enterLevelBtnView,OnButtonEnterLevelClick);
    }

    /// <summary>
    /// Also disposes the organization row views and the enter button tool, which this class created
    /// itself.
    /// </summary>
    protected override void dispose()
    {
        base.dispose();
        _constellationPanel.Dispose();
        _selectPanel.Dispose();
        organizationRankDispose();

        _enterLevelBtnViewTool.Dispose();
        _enterLevelBtnViewTool = null;
    }

    protected override void onEnter()
    {
        base.onEnter();

        // Throws on unboxing if the argument is not a boxed int.
        _functionId = (int)this.data;
        if (!GPvpMultipleRankConfig.isFunctionById(_functionId))
        {
            this.hide();
            return;
        }

        // Offline players get no screen at all; the tab buttons repeat this check.
        if (!hme.hsystem.checkOnline())
        {
            this.hide();
            return;
        }

        _activityId = GActivityConfig.getIDByFunctionID(_functionId);

        // On the first open of this activity, the intro flag is cleared and the saved
        // constellation is set to 0, which the check further down reads as "none saved", and then
        // the activity is marked as opened.
        if (hme.hactivity.CheckIsFirstOpen(_activityId))
        {
            hme.pvpMultipleRank.SetPlayStartAniState(_functionId, false);
            hme.pvpMultipleRank.SetSelectConstellation(0);
            hme.hactivity.SetIsFirstOpen(_activityId);
        }

        // Hides every panel first, so each branch below shows only what it needs.
        _constellationPanel.Close();
        _selectPanel.Close();
        _model.mainPanel.setActive(false);
        _model.bgPanel.setActive(false);

        if (hme.pvpMultipleRank.CheckIsSelectRank(_functionId))
        {
            OpenMain();
            return;
        }

        // The background is shown only for the intro and selection flows; OpenMain does not turn
        // it on.
        _model.bgPanel.setActive(true);

        // The intro plays once per function id; the flag is set right after opening, so closing
        // the intro early does not replay it, and its close callback continues to the selection
        // panel.
        if (!hme.pvpMultipleRank.CheckIsPlayStartAni(_functionId))
        { //还没播放过星座ani
            _constellationPanel.Open(OnConstellationPanelClose);
            hme.pvpMultipleRank.SetPlayStartAniState(_functionId, true);
            return;
        }

        //如果已经保存了星座
        int constellationId = hme.pvpMultipleRank.CheckIsSelectConstellation();
        // A saved constellation id above 0 reopens its rank; otherwise a random rank of this
        // function is preselected.
        if (constellationId > 0)
        {
            OpenSelectPanelByConstellationId(constellationId);
            return;
        }

        RandomOpenSelectPanel();
    }

    protected override void onExit()
    {
        base.onExit();
    }

    protected override void onActivityEnd()
    {
        // Shows the end tip before hiding, so the player sees why the screen closed.
        HGameUI.getTips().showText(GTextEnum.Activity_end);
        hide();
    }

    /// <summary>
    /// 关闭
    /// </summary>
    void OnButtonCloseClick()
    {
        this.hide();
    }

    /// <summary>
    /// 帮助
    /// </summary>
    void OnButtonHelpClick()
    {
        HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", _activityId,true);
    }

    /// <summary>
    /// 进入战斗
    /// </summary>
    void OnButtonEnterLevelClick()
    {
        // Drops clicks that come before the throttle interval has passed, then restarts the
        // interval for the next click.
        if (!_clickTimePassData.isOver())
        {
            return;
        }
        _clickTimePassData.reStart();

        // Records which function the level entry came from before entering the main level.
        hme.hrole.SetPreEnterLevelFunctionId(_functionId);
        hme.hrole.enterMainLevel();
    }
    
    /// <summary>
    /// 组织
    /// </summary>
    void OnButtonOrganizationClick()
    {
        // Going offline while on the main panel closes the whole screen instead of switching tabs.
        if(!hme.hsystem.checkOnline())
        {
            this.hide();
            return;
        }
        OpenOrganizationView();
        _personSelectStateItem.SetSelect(false);
        _organizationSelectStateItem.SetSelect(true);
        // Persists the tab choice that OpenMain reads on the next entry.
        HGameC.playerSave.setString(PvpMultipleViewStateKey, "0");
    }

    /// <summary>
    /// 个人
    /// </summary>
    void OnButtonPersonClick()
    {
        if (!hme.hsystem.checkOnline())
        {
            this.hide();
            return;
        }
        OpenPersonRankListView();
        _personSelectStateItem.SetSelect(true);
        _organizationSelectStateItem.SetSelect(false);
        HGameC.playerSave.setString(PvpMultipleViewStateKey, "1");
    }

    /// <summary>
    /// Called once the player has joined a rank: hides the selection UI and its background, then
    /// builds the main panel.
    /// </summary>
    private void OnJoinRank()
    {
        _selectPanel.Close();
        _model.bgPanel.setActive(false);
        OpenMain();
    }

    /// <summary>
    /// Null args skip both id filters, and the personal refresh's page counter too, forcing both
    /// lists to rebuild.
    /// </summary>
    private void OnFuncRefreshPageShow(object args = null)
    {
        OnFuncRefreshPageShow_PlayRank(args);
        OnFuncRefreshPageShow_NormalRank(args);
    }

    #endregion




    #region 个人排行榜

    /// <summary>
    /// Seconds between the self-row grow and the scroll tween; multiplied by 1000 when passed to
    /// setTimeOut.
    /// </summary>
    private float _rankUpScrollDelay = 0.3f;

    /// <summary>
    /// Row height used to turn a rank into a scroll offset: rank n sits at n * -125, so rank 7 is
    /// at -875.
    /// </summary>
    private const float ChartsItemHeight = 125f;
    /// <summary>
    /// Rows for the personal scroll view; the player's row is kept here but hidden in the list,
    /// because the pinned self element draws it.
    /// </summary>
    private SList<ChartsItem> dataList = new SList<ChartsItem>();
    /// <summary>
    /// Head sizes; OpenMain picks curPlayerSize from these by the login platform, and showOther
    /// picks per row by portrait id.
    /// </summary>
    private Vector2 avatarSize = new Vector2(200, 200);
    private Vector2 avatarFbSize = new Vector2(140, 140);
    /// <summary>
    /// Player's row from the latest personal rebuild; null only while a rebuild is in progress.
    /// </summary>
    private ChartsItem selfData;

    /// <summary>
    /// 播放星座界面关闭回调
    /// </summary>
    /// <param name="constellationId"></param>
    private void OnConstellationPanelClose(int constellationId)
    {
        // Selection after the intro opens with its animation, unlike the other entry paths.
        OpenSelectPanelByConstellationId(constellationId, true);
    }

    /// <summary>
    /// 打开选择界面(通过星座id)
    /// </summary>
    /// <param name="constellationId"></param>
    private void OpenSelectPanelByConstellationId(int constellationId, bool isAni = false)
    {
        // A rank id of 0 means the constellation has no rank for this function; the error is
        // logged and the code falls back to a random rank instead of failing.
        int rankId = hme.pvpMultipleRank.GetRankIdByConstellationId(_functionId, constellationId);
        if (rankId == 0)
        {
            Ctrl.localLogError("选择的星座没有对应排行榜吗,星座：" + constellationId);
            RandomOpenSelectPanel();
            return;
        }
        // Saves the constellation only once a valid rank has been found, so the next entry reopens
        // the same one.
        hme.pvpMultipleRank.SetSelectConstellation(constellationId);
        OpenSelectPanel(rankId, isAni);
    }

    /// <summary>
    /// 随机打开个排行榜选择界面
    /// </summary>
    private void RandomOpenSelectPanel()
    {
        // Candidate rank ids for this function come from the config map; one is chosen with
        // MathUtils.randomRange(0, Count).
        SList<int> mapList = GPvpMultipleRankConfig.FunctionMap.get(_functionId);
        int index = MathUtils.randomRange(0, mapList.Count);
        OpenSelectPanel(mapList.get(index));
    }

    /// <summary>
    /// 打开选择界面
    /// </summary>
    private void OpenSelectPanel(int rankId,bool isAni = false)
    {
        TestLog("默认选择排行榜 " + rankId);
        // Opened without animation unless reached from the intro callback.
        _selectPanel.Open(_functionId, rankId, isAni);
    }

    /// <summary>
    /// 打开主界面
    /// </summary>
    private void OpenMain()
    {
        _model.mainPanel.setActive(true);
        // Resolves the joined sub-rank first, because the config, the reward lists, the unlock
        // checks and the rank tools below are all keyed by it.
        _rankFunctionId = hme.pvpMultipleRank.GetSubRankFunctionId(_functionId);
        
        _pvpMultipleRankConfig = GPvpMultipleRankConfig.getG(_functionId, _rankFunctionId);
        RefreshLanguage();
        InitTime();

        _enterLevelBtnViewTool.SetActive(true);
        _enterLevelBtnViewTool.RefreshLevel();
        // Clears the old reward lists before they are replaced, because the next line builds new
        // ones.
        _rewards?.Clear();
        _organizationRewards?.Clear();
        LongObjectMap<GNormalRankInfoRewardConfig> dic = GNormalRankInfoRewardConfig.getGDic();
        // Personal tiers match the sub-rank id and organization tiers match the activity id, each
        // sorted by id. The order matters: showReward maps index 0 to 3 onto the four slots and
        // treats the last entry as the end tier, whose upper bound is inclusive.
        _rewards = dic.Where(config => config.functionID == _rankFunctionId).OrderBy(config => config.id).ToList();
        _organizationRewards = dic.Where(config => config.functionID == _functionId).OrderBy(config => config.id).ToList();
        // Resets the per-entry state, so the tab opened next fetches its first page again and
        // recomputes the organization position.
        _organizationRank = 0;
        _isRequestPersonal = false;
        _isRequestOrganization = false;
        // The self head size follows the login platform string read from the role part data.
        bool isFb = "facebook".Equals(me.role.getPartData().platform);
        curPlayerSize = isFb ? avatarFbSize : avatarSize;
        // Reuses the tab click handlers so the online check, the first-page request and the tab
        // highlight all happen on entry too.
        if (HGameC.playerSave.getStringNum(PvpMultipleViewStateKey) == 0)
        {
            OnButtonOrganizationClick();
        }
        else
        {
            OnButtonPersonClick();
        }
    }

    private void InitTime()
    {
        // Starts the activity countdown under node_time2 through the base class helper.
        initTime(_activityId, _model.node_time2.transform);
    }

    private void RefreshLanguage()
    {
        _organizationSelectStateItem.SetText(GTextEnum.Magic_school_rank_school);
        _personSelectStateItem.SetText(GTextEnum.Magic_school_rank_personal);
        _model.personalRank_Text_title.setText(_pvpMultipleRankConfig.name);
    }

    /// <summary>
    /// 打开个人排行榜锁定界面
    /// </summary>
    private void OpenPersonalRankLockView()
    {
        // Unlock progress is the player's score item count against the sub-rank's minValue. For
        // example, 30 of 100 shows "30/100" with the bar at 0.3; this is only called when the
        // count is below minValue, so the fill stays under 1.
        NormalRankInfoConfig config = NormalRankInfoConfig.get(_rankFunctionId);
        int count = hme.hbag.getItemNum(_pvpMultipleRankConfig.scoreItemId);
        _model.rankLock_Text_score.setText(count + "/" + config.minValue);
        float rate = (float) count / config.minValue;
        _model.rankLock_Slider.image.fillAmount = rate;
        _model.rankLock_Text_title.setText(_pvpMultipleRankConfig.name);
        _model.rankLock_Text_content.setText(string.Format(GTextEnum.Magic_school_unlock_personal, config.minValue.ToString()));
    }

    /// <summary>
    /// 打开组织排行榜锁定界面
    /// </summary>
    private void OpenOrganizationRankLockView()
    {
        // Organization unlocking uses the same sub-rank threshold and score item as the personal
        // tab.
        NormalRankInfoConfig config = NormalRankInfoConfig.get(_rankFunctionId);
        int count = hme.hbag.getItemNum(_pvpMultipleRankConfig.scoreItemId);
        _model.organizationLock_Text_score.setText(count + "/" + config.minValue);
        float rate = (float) count / config.minValue;
        _model.organizationLock_Slider.image.fillAmount = rate;
        _model.organizationLock_Text_content.setText(string.Format(GTextEnum.Magic_school_unlock_school, config.minValue.ToString()));
    }

    /// <summary>
    /// 打开个人排行榜界面
    /// </summary>
    private void OpenPersonRankListView()
    {
        // Unlocked means the player holds at least minValue of the score item; below that, the
        // own-row area (bottom3) is hidden and the lock panel is shown instead.
        NormalRankInfoConfig config = NormalRankInfoConfig.get(_rankFunctionId);
        int count = hme.hbag.getItemNum(_pvpMultipleRankConfig.scoreItemId);
        // The first page is requested only on the first visit to this tab after OpenMain; later
        // visits reuse the list already built.
        if (!_isRequestPersonal)
        {
            showPlayerRankList();
            _isRequestPersonal = true;
        }
        _model.list.setActive(true);
        _model.organizationRoot.setActive(false);
        if (count >= config.minValue)
        {
            _model.bottom3.setActive(true);
            _model.personalRankLockView.setActive(false);
        }
        else
        {
            _model.bottom3.setActive(false);
            _model.personalRankLockView.setActive(true);
            OpenPersonalRankLockView();
        }
        // Marks this tab as active, so refreshes that arrive later light reward slots only for
        // this tab.
        _viewState = ViewState.Persional;

        // Rebuilds the reward icons for personal tiers, then lights the slot for the player's
        // rank, or for 0 if no self row exists yet.
        showReward(_itemCommonShowTools,_rewards);
        showLeftNoneEff();
        RefreshLeftReward(selfData == null ? 0 : selfData.number);
    }


    /// <summary>
    /// 刷新页面显示
    /// </summary>
    private void OnFuncRefreshPageShow_PlayRank(object args = null)
    {
        // Args are an int array whose first element is a rank function id; events for other
        // sub-ranks are ignored.
        if (args != null)
        {
            int[] temp = (int[])args;
            if (temp[0] != _rankFunctionId)
            {
                return;
            }
            // Skips the events of pages requested by onFuncRefreshSubsectionRank: loadingPage
            // counts down on each matching event, and only the event that finds it at 0 rebuilds.
            // With rankingIndex 2, the first two matching events are skipped and the third
            // rebuilds.
            if (loadingPage > 0)
            {
                loadingPage--;
                return;
            }
        }
        onFuncRefreshSubsectionPageShow();
        // Copies the rebuilt self row into the public fields, or leaves them at 0 when there is
        // none.
        player_camp_rank = 0;
        player_camp_num = 0;
        if (selfData != null)
        {
            player_camp_rank = selfData.number;
            player_camp_num = (int)selfData.count;
        }
    }
    /// <summary>
    /// 刷新功能分页显示
    /// </summary>
    private void onFuncRefreshSubsectionPageShow(object args = null)
    {
        // Clears the paging guard, so scrolling to the bottom can request the next page again.
        isLoadingRanking = false;
        PlayerRankTool tool = hme.func.getRankTool(_rankFunctionId);
        SList<KeyData> crankList = tool.getPageShowTool().getList();
        // Rebuilds from scratch on each call; selfData is found again in the new list.
        dataList.clear();
        selfData = null;
        // The shown rank is the position in the tool's list plus 1, not a rank field from the
        // data.
        for (int i = 0; i < crankList.Count; i++)
        {
            var data = crankList[i];
            ChartsItem row = new ChartsItem
            {
                number = i + 1,
                isSelf = false
            };
            // Robot rows take name and avatar from robot config and leave role null, so the
            // renderers fall back to the avatar path and the fixed border.
            if (data is RobotPlayerRankData robot)
            {
                var robotConfig = GRobotRankConfig.getG(robot.id);
                row.count = robot.value;
                row.nickname = robotConfig.name;
                row.avatar = robotConfig.avatar;
            }else if (data is PlayerRankData rankData)
            {
                // The player's row is recognised by player id, and selfData points at the same
                // object that sits in dataList.
                if (rankData.showData.playerID == hme.hrole.playerID)
                {
                    row.isSelf = true;
                    selfData = row;
                }
                row.count = rankData.value;
                if (rankData.showData is HRoleShowData showData)
                {
                    row.nickname = showData.name;
                    row.role = showData;
                }
            }

            // After the activity ends, only the top three rows are kept; a self row ranked below 3
            // then keeps selfData set but is left out of dataList.
            if (IsActivityEnd)
            {
                if (row.number <= 3)
                {
                    dataList.add(row);
                }
            }
            else
            {
                dataList.add(row);
            }
        }

        UISScrollView<UIElement_pvpMultipleRankItem> view = _model.sScrollView_list;
        view.setDataAction(OnRankDataAction);
        // If the player was not in the loaded pages, a self row is appended with the tool's own
        // rank and score, or with rank 0 and score 0 when the tool has no rank data for the
        // player.
        if (selfData == null)
        {
            //排行榜数据里没有自己的数据
            if (tool.getRankData() != null)
            {
                selfData = new ChartsItem
                {
                    isSelf = true,
                    number = tool.getRank(),
                    role = hme.hrole.createRoleShowData() as HRoleShowData,
                    nickname = me.role.name,
                    count = tool.getRankData().value
                };
            }
            else
            {
                selfData = new ChartsItem
                {
                    isSelf = true,
                    number = 0,
                    role = hme.hrole.createRoleShowData() as HRoleShowData,
                    nickname = me.role.name,
                    count = 0
                };
            }
            dataList.add(selfData);
        }
        // Binds the new rows; OnRankDataAction hides the self row inside the list.
        view.setDataList(dataList);

        var self = _model.self;
        if (dataList.Count > 0)
        {
            if (selfData != null)
            {
                showSelf(self, selfData);
                // At activity end the list holds at most four rows, so ranks above 3 are clamped
                // to slot 4. For example, rank 7 gives -500 after the end and -875 before it.
                int rank = selfData.number > 3 ? 4 : selfData.number;
                selfPosition = (IsActivityEnd ? rank : selfData.number) * -ChartsItemHeight;
                scrollShowList();
            }
            else
            {
                //没有最后一行自己的数据
                if (tool.getRankData() != null)
                {
                    ChartsItem item = new ChartsItem
                    {
                        isSelf = true,
                        number = tool.getRank(),
                        role = hme.hrole.createRoleShowData() as HRoleShowData,
                        nickname = me.role.name,
                        count = tool.getRankData().value
                    };
                    showSelf(self, item);
                    if (_viewState == ViewState.Persional)
                    {
                        showLeftNoneEff();
                        RefreshLeftReward(item.number);
                    }
                    selfPosition = (dataList.Count + 1) * -ChartsItemHeight;
                    showBigSelf(0);
                    view.scrollView.setScrollPosChangeAction(showBigSelf);
                }
            }
        }
        else
        {
            //没有自己的记录
            selfData = new ChartsItem
            {
                isSelf = true,
                number = 0,
                role = hme.hrole.createRoleShowData() as HRoleShowData,
                nickname = me.role.name,
                count = 0
            };
            dataList.add(selfData);
            view.setDataList(dataList);
            showSelf(self, selfData);
            int rank = selfData.number > 3 ? 4 : selfData.number;
            selfPosition = (IsActivityEnd ? rank : selfData.number) * -ChartsItemHeight;
            scrollShowList();
        }
    }

    /// <summary>
    /// Only turns effects on and never off; every caller runs showLeftNoneEff first, so that slots
    /// lit for an earlier rank are cleared.
    /// </summary>
    private void RefreshLeftReward(int rank)
    {
        for (int i = 0; i < _rankRewardItems.size(); i++)
        {
            RankRewardItem item = _rankRewardItems[i];
            // A RankMax of -1 means the tier has no upper end. Other tiers are half-open,
            // [RankMin, RankMax), except the last, which includes RankMax. Every tier containing
            // the rank is lit. A rank of 0 lights no tier whose RankMin is 1 or more.
            if (item.RankMax == -1)
            {
                if (rank >= item.RankMin)
                {
                    item.SetEffectActive(true);
                }
            }
            else
            {
                if (rank >= item.RankMin && (rank < item.RankMax || (item.IsEnd && rank <= item.RankMax)))
                {
                    item.SetEffectActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Turns every reward slot effect off; it is paired with RefreshLeftReward so that only the
    /// current rank's slot stays lit.
    /// </summary>
    private void showLeftNoneEff()
    {
        for (int i = 0; i < _rankRewardItems.size(); i++)
        {
            RankRewardItem item = _rankRewardItems[i];
            item.SetEffectActive(false);
        }
    }

    /// <summary>
    /// 显示个人排行榜数据
    /// </summary>
    private void showPlayerRankList()
    {
        // Requests the first page, then rebuilds at once from whatever list the tool holds; later
        // page-show events rebuild again.
        hme.func.getRankTool(_rankFunctionId).getPageShowTool().getFirstPage();
        onFuncRefreshSubsectionPageShow();
    }
    /// <summary>
    /// 用动画显示
    /// </summary>
    private void scrollShowList()
    {
        showLeftNoneEff();
        
        float finalPos;
        // Rank saved by the previous call, under int slot 3 for this function; this method
        // overwrites it with the current rank, so the animation compares against the last rank
        // shown.
        int previousRank = hme.hsystem.getFuncSaveKeepIntInt(_functionId, 3);

        var scrollList = _model.sScrollView_list;
        var self = _model.self;
        // Detaches the pinned-row tracker, so showBigSelf does not move the self row while the
        // scroll is set up and animated; every exit path below reattaches it.
        scrollList.scrollView.setScrollPosChangeAction(null);
        // The start position shows the last five rows, moved up so that it is no further down than
        // three rows above the previous rank, and never above 0. For example, with 20 rows and a
        // previous rank of 10, max(-1875, -875) gives -875; with 3 rows, 250 is clamped to 0.
        var curPos = (dataList.Count - 5) * -ChartsItemHeight;
        if (previousRank > 0)
        {
            curPos = Math.Max(curPos, (previousRank - 3) * -ChartsItemHeight);
        }
        curPos = Math.Min(0f, curPos);
        scrollList.scrollView.setScrollPosion(curPos);

        // Target position: the top when the rank is under 3 or there are fewer than 5 rows; the
        // bottom five rows when the rank is in the last three; otherwise three rows above the
        // rank, so 10 of 20 gives -875.
        if (selfData.number < 3 || dataList.Count < 5)
        {
            finalPos = 0;
        }else if (selfData.number > dataList.Count - 3)
        {
            finalPos = (dataList.Count - 5) * -ChartsItemHeight;
        }
        else
        {
            finalPos = (selfData.number-3) * -ChartsItemHeight;
        }

        // Animates when the start is further down the list than the target, or when the rank
        // number dropped since the last call. A previous rank of 0 never counts as an improvement.
        if (curPos < finalPos || selfData.number < previousRank)
        {
            if (!_isMoving)
            {
                // While an animation is running, a new rebuild returns here without touching the
                // scroll or the saved rank.
                if (_isScrolling)
                {
                    return;
                }

                _isScrolling = true;

                if (_isWaitingMove)
                {
                    if (_moveTimerIndex > 0)
                    {
                        TimeDriver.instance.clearTimeOut(_moveTimerIndex);
                        _moveTimerIndex = -1;
                    }
                    var botTrans = _model.bottom3.transform;
                    botTrans.localPosition = new Vector2(botTrans.localPosition.x, 0);
                }
                // The self row starts centred at rest scale, grows for 0.8 s, waits
                // _rankUpScrollDelay, and then the list scrolls to the target.
                self.transform.localPosition = new Vector3(0, 0, 0);
                self.transform.localScale = Vector3.one * SELF_ITEM_FINAL_SCALE;

                _currentTween = self.transform.DOScale(Vector3.one * SELF_ITEM_BIG_SCALE, 0.8f)
                    .SetEase(Ease.InOutQuart).OnComplete(() =>
                    {
                        var distance = finalPos - curPos;
                        setTimeOut(()=>
                        {
                            // Scroll time is 0.2 s per row travelled, clamped to 0.5 to 2 s. For
                            // example, 1000 units is 8 rows, so 1.6 s; one row, 0.2 s, is raised
                            // to 0.5 s.
                            var duration = Math.Abs(distance) / ChartsItemHeight * 0.2f;
                            duration = MathUtils.clamp(duration, 0.5f, 2f);
                            _currentTween = DOTween.To(() => curPos, pos => {
                                curPos = pos;
                                scrollList.scrollView.setScrollPosion(curPos);
                            }, finalPos, duration).SetEase(Ease.InOutQuart).OnComplete(() =>
                                {
                                    // Rank 1 moves the self row up to the top slot (250) and rank
                                    // 2 moves it to one row height (125); other ranks stay
                                    // centred. Each then shrinks back to rest scale, clears
                                    // _isScrolling and relights the reward slot if the personal
                                    // tab is still active.
                                    if (selfData.number == 1)
                                    {
                                        _currentTween = self.transform.DOLocalMoveY(SELF_ITEM_TOP_Y, 0.2f)
                                            .OnComplete(() =>
                                            {
                                                _currentTween = self.transform.DOScale(Vector3.one * SELF_ITEM_FINAL_SCALE, 0.1f)
                                                    .SetEase(Ease.InQuart)
                                                    .OnComplete(() =>
                                                    {
                                                        _isScrolling = false;
                                                        if (_viewState == ViewState.Persional)
                                                        {
                                                            showLeftNoneEff();
                                                            RefreshLeftReward(selfData.number);
                                                        }
                                                    });
                                                scrollList.scrollView.setScrollPosChangeAction(showBigSelf);
                                            });
                                        return;
                                    }
                                    if (selfData.number == 2)
                                    {
                                        _currentTween = self.transform.DOLocalMoveY(ChartsItemHeight, 0.2f)
                                            .OnComplete(() =>
                                            {
                                                _currentTween = self.transform.DOScale(Vector3.one * SELF_ITEM_FINAL_SCALE, 0.1f)
                                                    .SetEase(Ease.InQuart)
                                                    .OnComplete(() =>
                                                    {
                                                        _isScrolling = false;
                                                        if (_viewState == ViewState.Persional)
                                                        {
                                                            showLeftNoneEff();
                                                            RefreshLeftReward(selfData.number);
                                                        }
                                                    });
                                                scrollList.scrollView.setScrollPosChangeAction(showBigSelf);
                                            });
                                        return;
                                    }
                                    _currentTween = self.transform.DOScale(Vector3.one * SELF_ITEM_FINAL_SCALE, 0.1f)
                                        .SetEase(Ease.InQuart)
                                        .OnComplete(() =>
                                        {
                                            _isScrolling = false;
                                            if (_viewState == ViewState.Persional)
                                            {
                                                showLeftNoneEff();
                                                RefreshLeftReward(selfData.number);
                                            }
                                        });
                                    scrollList.scrollView.setScrollPosChangeAction(showBigSelf);
                                });
                        }, (int)(_rankUpScrollDelay * 1000));
                    });
                // The new rank is saved as soon as the animation starts, so a rebuild before it
                // ends compares against this rank.
                hme.hsystem.setFuncSaveKeepIntInt(_functionId, 3, selfData.number);
                return;
            }
        }

        // No animation: light the reward slot, reattach the tracker, jump to the target and set
        // rest scale.
        if (_viewState == ViewState.Persional)
        {
            showLeftNoneEff();
            RefreshLeftReward(selfData.number);
        }
        scrollList.scrollView.setScrollPosChangeAction(showBigSelf);
        scrollList.scrollView.setScrollPosion(finalPos);
        self.transform.localScale = Vector3.one * SELF_ITEM_FINAL_SCALE;
        hme.hsystem.setFuncSaveKeepIntInt(_functionId, 3, selfData.number);
    }

    /// <summary>
    /// 刷新功能排行榜
    /// </summary>
    private void onFuncRefreshSubsectionRank(object args = null)
    {
        // Unlike the page-show event, args here are a boxed int rank function id.
        if(args!=null)
        {
            if((int)args!=_rankFunctionId)
            {
                return;
            }
        }
        PlayerPageShowTool tool = hme.func.getRankTool(_rankFunctionId).getPageShowTool();
        // Closes the loaded pages, then requests pages 0 through rankingIndex again, so the list
        // regains the depth the player had scrolled to; loadingPage makes the personal refresh
        // ignore all but the last of these events.
        tool.closePage();
        if (rankingIndex < 0)
        {
            rankingIndex = 0;
        }
        loadingPage = rankingIndex;
        for (int i = 0; i <= rankingIndex; i++)
        {
            tool.setCurrentPage(i);
        }
    }

    /// <summary>
    /// Vertical limits and offset for the pinned self row: its y is kept within -250 to 250, and
    /// 376 aligns its list position with the viewport.
    /// </summary>
    private float SELF_ITEM_TOP_Y = 250f;
    private float SELF_ITEM_MIDDLE_Y = 0;
    private float SELF_ITEM_BOTTOM_Y = -250f;
    private float SELF_ITEM_SCROLL_OFFSET = 376f;
    private float SELF_ITEM_X = 0;
    private float SELF_ITEM_FINAL_SCALE = 1.02f;
    private float SELF_ITEM_BIG_SCALE = 1.1f;

    /// <summary>
    /// Scroll offset of the player's row (rank * -ChartsItemHeight), set before scrollShowList
    /// runs.
    /// </summary>
    private float selfPosition;

    /// <summary>
    /// 滚动的时候self固定显示
    /// </summary>
    private void showBigSelf(float position)
    {
        // The pinned row follows its list position and sticks at the top or bottom edge when it
        // scrolls out. For example, selfPosition -875 at scroll -500 gives 1 and stays there,
        // while at scroll 0 it gives -499, clamped to -250.
        var y = (float) (selfPosition - position + SELF_ITEM_SCROLL_OFFSET);
        if (y > SELF_ITEM_TOP_Y)
        {
            y = SELF_ITEM_TOP_Y;
        }

        if (y < SELF_ITEM_BOTTOM_Y)
        {
            y = SELF_ITEM_BOTTOM_Y;
        }
        _model.self.transform.localPosition = new Vector3(SELF_ITEM_X, y, 0);

        // Scrolling past the point where four rows remain requests the next page; with 20 rows,
        // that is past 2000.
        var maxHeight = (dataList.Count - 4) * ChartsItemHeight;
        if (-position > maxHeight)
        {
            LoadNewRanking();
        }
    }


    /// <summary>
    /// Latest tween in the self-row animation chain; each step overwrites it.
    /// </summary>
    private Tweener _currentTween;
    private bool _isScrolling;

    /// <summary>
    /// Set while a page request is pending; cleared by the personal rebuild.
    /// </summary>
    private bool isLoadingRanking;
    /// <summary>
    /// Index of the deepest page requested; the subsection refresh uses it to reload every page up
    /// to it.
    /// </summary>
    private int rankingIndex = 0;
    private int loadingPage = 0;

    private int _moveTime;
    private bool _isWaitingMove;
    private bool _isMoving;
    private int _moveTimerIndex;

    private const int ShowGiftEffect = 200;
    private const int ShowGiftDelay = 100;
    private const int ShowGiftInterval = 150;
    private const int ShowGiftFadeTime = 150;

    private Vector2 curPlayerSize;
    /// <summary>
    /// 滚动后加载新的排行榜数据
    /// </summary>
    private void LoadNewRanking()
    {
        // Only one page request at a time; the flag stays set until the next personal rebuild.
        if (isLoadingRanking) return;
        isLoadingRanking = true;
        PlayerPageShowTool tool = hme.func.getRankTool(_rankFunctionId).getPageShowTool();
        var list = tool.getList();
        if (list != null)
        {
            // A list shorter than the page size times the pages requested means the last page was
            // partial, so nothing more is requested, and the flag stays set until the next
            // rebuild. For example, with 20 per page and rankingIndex 0, 15 rows stops here, while
            // 20 rows asks for page 1.
            if (list.Count < tool.getEachPageShowMax() * (rankingIndex + 1))
            {
                //没有更多数据
                return;
            }
        }

        rankingIndex++;
        tool.setCurrentPage(rankingIndex);
    }



    /// <summary>
    /// 排行榜数据显示
    /// </summary>
    /// <param name="itemIndex"></param>
    /// <param name="dataIndex"></param>
    void OnRankDataAction(int itemIndex, int dataIndex)
    {
        // Grids are recycled: itemIndex is the visual cell and dataIndex the row in dataList.
        UIElement_pvpMultipleRankItem item = _model.sScrollView_list.getGrid(itemIndex);
        ChartsItem data = dataList[dataIndex];
        // The player's row is drawn by the pinned self element, so its cell in the list is hidden.
        if (data.isSelf)
        {
            item.setActive(false);
            return;
        }
        
        showOther(item, data);
    }

    /// <summary>
    /// 显示排行榜自己的数据
    /// </summary>
    /// <param name="element"></param>
    /// <param name="data"></param>
    void showSelf(UIElement_pvpMultipleRankItem element, ChartsItem data)
    {
        // Hidden first, so a null row leaves the element hidden.
        element.setActive(false);
        if (data == null)
        {
            return;
        }
        element.setActive(true);

        //self
        element.other.setActive(false);
        element.self.setActive(true);

        element.Image_self_number.setActive(false);
        element.Image_self_number1.setActive(false);
        element.Image_self_number2.setActive(false);
        element.Image_self_number3.setActive(false);
        element.Image_self_number4.setActive(false);
        // Ranks 1 to 3 use badge images; any other rank, 0 included, shows a number capped at
        // "999+", so rank 1500 shows "999+".
        switch (data.number)
        {
            case 1:
                element.Image_self_number1.setActive(true);
                break;
            case 2:
                element.Image_self_number2.setActive(true);
                break;
            case 3:
                element.Image_self_number3.setActive(true);
                break;
            default:
                element.Image_self_number.setActive(true);
                element.Text_self_number.setString((data.number > 999 ? 999 : data.number) + (data.number > 999 ? "+" : ""));
                break;
        }

        
        // Uses personal tiers only: the first tier whose [rankMin, rankMax) holds the rank wins,
        // and the last tier also accepts rankMax. With no match, the gift box stays hidden.
        List<GNormalRankInfoRewardConfig> rewards = _rewards;
        element.Image_self_gift_box.setActive(false);

        for (int i = 0; i < rewards.Count; i++)
        {
            GNormalRankInfoRewardConfig reward = rewards[i];
            if ((reward.rankMin <= data.number && data.number < reward.rankMax) ||
                (i == rewards.Count - 1 && reward.rankMin <= data.number && data.number <= reward.rankMax))
            {
                element.Image_self_gift_box.setActive(true);
                element.Image_self_gift_box.gameObject.GetComponent<ImageLoader>().load(reward.rewardIcon);
                // The click handler builds item data from the tier's reward config each time, and
                // anchors the tips on the gift box.
                element.Image_self_gift_box.click = () =>
                {
                    DIntData[] items = RewardConfig.get(reward.rewardID).items;
                    SList<ItemData> items2 = new SList<ItemData>();
                    foreach (var itemD in items)
                    {
                        items2.add(me.bag.createItem(itemD.key, itemD.value));
                    }
                    HGameUI.itemTips.showTips(this, items2, element.Image_self_gift_box.gameObject);
                };
                break;
            }
        }

        //头像
        if (data.role != null)
        {
            HGameC.playerUtil.SetHeadImg(element.Image_self_head.imageLoader, data.role, curPlayerSize);
            element.Image_self_border.load(GRoleSkinConfig.getG(2, data.role.frameID).iconPath);
        }
        else
        {
            element.Image_self_head.imageLoader.load(data.avatar);
            element.Image_self_head.imageLoader.setOverFunc(() =>
            {
                element.Image_self_head.transform.sizeDelta = curPlayerSize;
            });
            element.Image_self_border.load(GRoleSkinConfig.getG(2, 12).iconPath);
        }
        element.Text_self_nickname.setString(GGameUtils.RankPlayerItemName(data.nickname));
        var count = data.count;
        element.Text_self_count.setString(hme.pvpMultipleRank.GetShowRank(count));
        ShowItemIcon(element.Image_self_icon);
    }

    /// <summary>
    /// 设置图标
    /// </summary>
    private void ShowItemIcon(UIImageLoader imageLoader)
    {
        // Shows the icon of the rank's score item next to the score.
        GItemConfig itemConfig = GItemConfig.getG(_pvpMultipleRankConfig.scoreItemId);
        imageLoader.load(itemConfig.icon);
    }

    //其他人
    void showOther(UIElement_pvpMultipleRankItem element, ChartsItem data)
    {
        element.setActive(false);
        if (data == null)
        {
            return;
        }
        element.setActive(true);

        //other
        element.other.setActive(true);
        element.self.setActive(false);
        element.Image_other_number.setActive(false);
        element.Image_other_number1.setActive(false);
        element.Image_other_number2.setActive(false);
        element.Image_other_number3.setActive(false);
        element.Image_other_number4.setActive(false);
        // Unlike the self row, other ranks show the plain number with no 999+ cap.
        switch (data.number)
        {
            case 1:
                element.Image_other_number1.setActive(true);
                break;
            case 2:
                element.Image_other_number2.setActive(true);
                break;
            case 3:
                element.Image_other_number3.setActive(true);
                break;
            default:
                element.Image_other_number.setActive(true);
                element.Text_other_number.setString(string.Format("{0}", data.number));
                break;
        }

        List<GNormalRankInfoRewardConfig> rewards = _rewards;
        element.Image_other_gift_box.setActive(false);

        // Same tier lookup as showSelf, against the personal tiers.
        for (int i = 0; i < rewards.Count; i++)
        {
            GNormalRankInfoRewardConfig reward = rewards[i];
            if ((reward.rankMin <= data.number && data.number < reward.rankMax) ||
                (i == rewards.Count - 1 && reward.rankMin <= data.number && data.number <= reward.rankMax))
            {
                element.Image_other_gift_box.setActive(true);
                element.Image_other_gift_box.gameObject.GetComponent<ImageLoader>().load(reward.rewardIcon);
                element.Image_other_gift_box.click = () =>
                {
                    DIntData[] items = RewardConfig.get(reward.rewardID).items;
                    SList<ItemData> items2 = new SList<ItemData>();
                    foreach (var itemD in items)
                    {
                        items2.add(me.bag.createItem(itemD.key, itemD.value));
                    }
                    HGameUI.itemTips.showTips(this, items2, element.Image_other_gift_box.gameObject);
                };
                break;
            }
        }

        //头像
        Vector2 otherHeadSize =
            (data.role != null && data.role.portraitID == 0) ? avatarFbSize : avatarSize;
        element.Image_other_head.transform.sizeDelta = avatarSize;
        if (data.role != null)
        {
            HGameC.playerUtil.SetHeadImg(element.Image_other_head.imageLoader, data.role, otherHeadSize);
            element.Image_other_border.load(GRoleSkinConfig.getG(2, data.role.frameID).iconPath);
        }
        else
        {
            element.Image_other_head.imageLoader.load(data.avatar);
            element.Image_other_head.imageLoader.setOverFunc(() =>
            {
                element.Image_other_head.transform.sizeDelta = otherHeadSize;
            });
            element.Image_other_border.load(GRoleSkinConfig.getG(2, 12).iconPath);
        }
        element.Text_other_nickname.setString(GGameUtils.RankPlayerItemName(data.nickname));
        element.Text_other_count.setString(hme.pvpMultipleRank.GetShowRank(data.count));
        ShowItemIcon(element.Icon);
    }

    /// <summary>
    /// Two-state tab button; its constructor needs "Image_select" and "Image_noSelect" children,
    /// each with a "Text" child holding a Text component.
    /// </summary>
    private class SelectStateItem
    {
        private UIButton _uiButton;
        private GameObject _selectObj;
        private GameObject _noSelectObj;

        private Text _selectText;
        private Text _noSelectText;

        public SelectStateItem(UIButton uiButton)
        {
            _uiButton = uiButton;
            _selectObj = _uiButton.transform.Find("Image_select").gameObject;
            _noSelectObj = _uiButton.transform.Find("Image_noSelect").gameObject;

            _selectText = _selectObj.transform.Find("Text").GetComponent<Text>();
            _noSelectText = _noSelectObj.transform.Find("Text").GetComponent<Text>();
        }


        /// <summary>
        /// Writes both labels, so the text stays the same whichever state is shown.
        /// </summary>
        public void SetText(string text)
        {
            _selectText.text = text;
            _noSelectText.text = text;
        }

        /// <summary>
        /// Exactly one of the two state objects is active.
        /// </summary>
        public void SetSelect(bool select)
        {
            _selectObj.SetActive(select);
            _noSelectObj.SetActive(!select);
        }
    }

    /// <summary>
    /// One personal list row: number is the rank shown (0 means unranked), count is the score, and
    /// role is null for robots.
    /// </summary>
    private class ChartsItem
    {
        public bool isSelf;
        public int number;

        public HRoleShowData role;

        public string avatar;

        public string nickname;
        public long count;
    }
    #endregion


    #region 组织排行榜

    /// <summary>
    /// Sort key for one organization row: Id is a rank id from the function map, Score and Rank
    /// come from the page data, or 0 when missing.
    /// </summary>
    private struct OrganizationItemData
    {
        public int Id;
        public int Score;
        public int Rank;
    }
    
    /// <summary>
    /// Active tab; refreshes use it to decide which tab's rank lights the reward slots.
    /// </summary>
    public enum ViewState
    {
        Organization,
        Persional
    }

    /// <summary>
    /// Row views created on demand and reused across refreshes, with index i matching the i-th rank
    /// id of the function map.
    /// </summary>
    private List<hotfix.PvpMultipleOrganizationItemView> _organizationItemViews = new List<PvpMultipleOrganizationItemView>();
    /// <summary>
    /// Page data keyed by RankData.key and looked up by rank id; cleared on every refresh.
    /// </summary>
    private LongObjectMap<RankData> _normalRankDic = new LongObjectMap<RankData>();
    private SList<OrganizationItemData> _dataList = new SList<OrganizationItemData>();
    private SList<ItemCommonShowTool> _itemCommonShowTools = new SList<ItemCommonShowTool>();
    private SList<ItemCommonShowTool> _organizationCommonShowTools = new SList<ItemCommonShowTool>();
    /// <summary>
    /// 1-based sorted position of the player's sub-rank among the organization rows, or 0 before
    /// the first refresh.
    /// </summary>
    private int _organizationRank;
    /// <summary>
    /// Tier lists built in OpenMain; they must be non-empty when showReward runs, because it reads
    /// the last entry.
    /// </summary>
    private List<GNormalRankInfoRewardConfig> _rewards;
    private List<GNormalRankInfoRewardConfig> _organizationRewards;

    /// <summary>
    /// 显示组织排行榜
    /// </summary>
    private void ShowOrganizationRank()
    {
        // Requests the first page, then rebuilds at once from the current list; later page-show
        // events rebuild again.
        hme.func.getNormalRankTool(_functionId).getPageShowTool().getFirstPage();
        RefreshOrganizationView();
    }

    /// <summary>
    /// 刷新功能排行榜
    /// </summary>
    private void OnFuncRefreshPageShow_NormalRank(object args = null)
    {
        // Args are an int array whose first element must equal the activity function id; null args
        // always rebuild.
        if (args != null)
        {
            int[] temp = (int[])args;
            if (temp[0] != _functionId)
            {
                return;
            }
        }
        RefreshOrganizationView();
        camp_rank = 0;
        camp_num = 0;
        // Reads the player's sub-rank out of the map just rebuilt, so this must follow
        // RefreshOrganizationView.
        if (_normalRankDic.contains(_rankFunctionId))
        {
            camp_rank = _normalRankDic.get(_rankFunctionId).rank;
            camp_num = (int)_normalRankDic.get(_rankFunctionId).value;
        }
    }

    private void RefreshOrganizationView()
    {
        var normalTool = hme.func.getNormalRankTool(_functionId);
        SList<KeyData> crankList = normalTool.getPageShowTool().getList();
        _dataList.clear();
        _normalRankDic.clear();

        //初始化缓存数据
        for (int i = 0; i < crankList.size(); i++)
        {
            // Entries that are not RankData are skipped.
            RankData rankData = crankList[i] as RankData;
            if (rankData != null)
            {
                TestLog(string.Format("key:{0}, rank:{1}, value:{2}", rankData.key, rankData.rank, rankData.value));
                _normalRankDic.put(rankData.key, rankData);
            }
        }

        SList<int> idList = GPvpMultipleRankConfig.FunctionMap.get(_functionId);
        int oldCount = _organizationItemViews.Count;
        var viewList = new List<UIElement_pvpMultipleOrganizationView>();
        // Wraps every sibling of the template row; the i-th sibling becomes the view of the i-th
        // rank id, so the parent needs at least as many children as the map has ids.
        var parent = _model.pvpMultipleOrganizaitonView.transform.parent;
        int count = parent.childCount;
        for (int i = 0; i < count; i++)
        {
            var child = parent.GetChild(i);
            UIElement_pvpMultipleOrganizationView view = new UIElement_pvpMultipleOrganizationView();
            view.init(child.gameObject);
            viewList.Add(view);
        }
        //刷新界面
        int peopleCount = 0;
        for (int i = 0; i < idList.Count; i++)
        {
            GPvpMultipleRankConfig config = GPvpMultipleRankConfig.getG(_functionId, idList[i]);
            PvpMultipleOrganizationItemView view;
            if (oldCount > i)
            {
                view = _organizationItemViews[i];
            }
            else
            {
                view = new PvpMultipleOrganizationItemView();
                view.Init(viewList[i]);
                _organizationItemViews.Add(view);
            }
            // Rebinds config on every refresh, so reused views follow the current sub-rank.
            view.SetConfig(config, _rankFunctionId);

            RankData rankData = _normalRankDic.get(idList[i]);
            int score = 0;
            int rank = 0;
            if (rankData != null)
            {
                score = (int)rankData.value;
                rank = rankData.rank;
            }
            // peopleCount counts ranks whose score is strictly above their standard score; every
            // row receives the same total.
            if (score > config.organizationStandardScore)
            {
                peopleCount++;
            }
            _dataList.add(new OrganizationItemData { Id = idList[i], Score = score, Rank = rank });
        }
        // Sorts by score, highest first, with ties going to the lower stored rank.
        _dataList.sort((x, y) =>
        {
            if (x.Score == y.Score)
            {
                return x.Rank.CompareTo(y.Rank);
            }
            return y.Score.CompareTo(x.Score);
        });
        NormalRankInfoConfig config2 = NormalRankInfoConfig.get(_rankFunctionId);
        // Gift boxes are shown only after the player unlocks, using the same threshold as the lock
        // views.
        bool isShowGiftBox = hme.hbag.getItemNum(_pvpMultipleRankConfig.scoreItemId) >= config2.minValue;

        //计算真实Rank
        int lastScore = -1;
        int lastRank = -1;
        for (int i = 0; i < _dataList.length(); i++)
        {
            var data = _dataList.get(i);
            var view = GetOrganizationItemViewById(data.Id);
            // The player's position is the plain sorted index, not adjusted for ties.
            if (data.Id == _rankFunctionId)
            {
                _organizationRank = i + 1;
            }
            var score = data.Score;
            var realRank = -1;
            if (score == lastScore)
            {
                realRank = lastRank;
            }
            else
            {
                lastRank = i + 1;
                lastScore = score;
            }
            view.SetData(i + 1, score, peopleCount, realRank);
            view.SetGiftBoxActive(isShowGiftBox);
        }
        
        // Relights the reward slot only when the organization tab is the active one.
        if (_viewState == ViewState.Organization)
        {
            showLeftNoneEff();
            RefreshLeftReward(_organizationRank);
        }
    }

    private PvpMultipleOrganizationItemView GetOrganizationItemViewById(int rankId)
    {
        PvpMultipleOrganizationItemView element = null;
        // Linear search over the row views by their RankId.
        for (int i = 0; i < _organizationItemViews.Count; i++)
        {
            element = _organizationItemViews[i];
            if (rankId == element.RankId)
            {
                break;
            }
        }
        return element;
    }
    
    public void organizationRankDispose()
    {
        // Disposes every row view and empties the list, so a later refresh would create new views.
        if (_organizationItemViews != null)
        {
            for (int i = 0; i < _organizationItemViews.Count; i++)
            {
                _organizationItemViews[i].Dispose();
            }
            _organizationItemViews.Clear();
        }
    }

    /// <summary>
    /// 打开组织排行榜界面
    /// </summary>
    private void OpenOrganizationView()
    {
        //排行列表
        _model.list.setActive(false);
        //组织
        _model.organizationRoot.setActive(true);
        // The first page is requested on the first visit after OpenMain; the rebuild also sets
        // _organizationRank before the slot is lit below.
        if(!_isRequestOrganization)
        {
            ShowOrganizationRank();
            _isRequestOrganization = true;
        }
        NormalRankInfoConfig config = NormalRankInfoConfig.get(_rankFunctionId);
        // Unlocking uses the sub-rank threshold against the player's score item count.
        if (hme.hbag.getItemNum(_pvpMultipleRankConfig.scoreItemId) >= config.minValue)
        {
            _model.organizationLockView.setActive(false);
        }
        else
        {
            _model.organizationLockView.setActive(true);
            OpenOrganizationRankLockView();
        }
        _viewState = ViewState.Organization;
        // Rebuilds the reward slots with organization tiers, replacing the personal ones, then
        // lights the slot for the organization position.
        showReward(_organizationCommonShowTools, _organizationRewards);

        showLeftNoneEff();
        RefreshLeftReward(_organizationRank);
    }
    #endregion

    #region 四档奖励展示

    /// <summary>
    /// Slots keyed 1 to 4; showReward looks them up by tier index plus 1, and any tier past the
    /// fourth finds no slot.
    /// </summary>
    private IntObjectMap<RankRewardItem> rankRewardItemDic = new IntObjectMap<RankRewardItem>();
    private SList<RankRewardItem> _rankRewardItems = new SList<RankRewardItem>();
    private void InitRankReward()
    {
        rankRewardItemDic.clear();
        // The first slot's root sits two levels above prize_1_up, because that slot has separate
        // up and down item rows; the others sit one level above.
        rankRewardItemDic.put(1, CreateRankRewardItem(_model.prize_1_up.transform.parent.parent, 1));
        rankRewardItemDic.put(2, CreateRankRewardItem(_model.prize_2.transform.parent, 2));
        rankRewardItemDic.put(3, CreateRankRewardItem(_model.prize_3.transform.parent, 3));
        rankRewardItemDic.put(4, CreateRankRewardItem(_model.prize_4.transform.parent, 4));
        _rankRewardItems.clear();
        // RefreshLeftReward checks every slot on its own, so the order of this list does not
        // matter.
        rankRewardItemDic.forEachValue(item =>
        {
            _rankRewardItems.add(item);
        });
    }

    private RankRewardItem CreateRankRewardItem(Transform prize, int index)
    {
        return new RankRewardItem(prize, index);
    }

    private void showReward(SList<ItemCommonShowTool> itemCommonShowTools, List<GNormalRankInfoRewardConfig> rewards)
    {
        // Clears the old tools and destroys the old icons; Unity destroys objects at the end of
        // the frame, so the child loops count the old children before the new ones are added.
        itemCommonShowTools.clear();
        DestroyRewardGameObj();
        SList<ItemData> datas = new SList<ItemData>();
        rankMax = rewards[rewards.Count - 1].rankMax;
        for (int i = 0; i < rewards.Count; i++)
        {
            // Tiers after the first show at most three items.
            SList<ItemData> showItems = RewardConfig.get(rewards[i].rewardID).getShowItems();
            if (i >= 1)
            {
                showItems.cutToLength(3);
            }
            switch (i)
            {
                case 0:
                    for (int j = 0; j < showItems.Count; j++)
                    {
                        // The first tier splits its items across two rows, with the first
                        // ceil(n/2) on top; 5 items go 3 up and 2 down.
                        if (j < Math.Ceiling(showItems.Count / 2f))
                        {
                            toAddItemChild(true, _model.prize_1_up.transform, itemCommonShowTools);
                        }
                        else
                        {
                            toAddItemChild(true, _model.prize_1_down.transform, itemCommonShowTools);
                        }
                    }
                    break;
                case 1:
                    for (int j = 0; j < showItems.Count; j++)
                    {
                        toAddItemChild(true, _model.prize_2.transform, itemCommonShowTools);
                    }
                    break;
                case 2:
                    for (int j = 0; j < showItems.Count; j++)
                    {
                        toAddItemChild(true, _model.prize_3.transform, itemCommonShowTools);
                    }
                    break;
                case 3:
                    for (int j = 0; j < showItems.Count; j++)
                    {
                        toAddItemChild(true, _model.prize_4.transform, itemCommonShowTools);
                    }
                    break;
            }
            // Passes each slot its range, and flags the last tier, whose upper bound is inclusive.
            if (rankRewardItemDic.get(i + 1) != null)
            {
                rankRewardItemDic.get(i + 1).SetRank(rewards[i].rankMin, rewards[i].rankMax, rewards.Count - 1 == i);
            }
            // Items are collected in the same tier order as the cells were created, so tool i
            // shows item i. Only tiers 0 to 3 create cells, so extra items get no cell.
            datas.addAll(showItems);
        }
        for (int i = 0; i < itemCommonShowTools.length(); i++)
        {
            itemCommonShowTools.get(i).itemData(datas.get(i));
            itemCommonShowTools.get(i).setActive(true);
        }
    }

    private void toAddItemChild(bool isShowX1, Transform fatherTrans, SList<ItemCommonShowTool> itemCommonShowTools)
    {
        // Clones the item prefab into the row; SetParent(false) keeps local values, which are then
        // copied from the prefab.
        GameObject cang = UnityEngine.GameObject.Instantiate(_model.item_prefab.gameObject);
        cang.transform.SetParent(fatherTrans.transform, false);
        cang.name = fatherTrans.name + "__";
        cang.transform.localRotation = _model.item_prefab.gameObject.transform.localRotation;
        cang.transform.localPosition = _model.item_prefab.gameObject.transform.localPosition;
        cang.transform.localScale = _model.item_prefab.gameObject.transform.localScale;
        UIElement_itemCommon2 uIElement_itemCommon2 = new UIElement_itemCommon2();
        uIElement_itemCommon2.init(cang);
        // Wraps the clone in a tool with its text above; the tool order matches the order of the
        // collected items.
        itemCommonShowTools.add(new ItemCommonShowTool(uIElement_itemCommon2, CommonTextPosition.UP, isShowX1));
    }

    private int rankMax;

    private void DestroyRewardGameObj()
    {
        for (int i = 0; i < _model.prize_1_up.transform.childCount; i++)
        {
            UnityEngine.Object.Destroy(_model.prize_1_up.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _model.prize_1_down.transform.childCount; i++)
        {
            UnityEngine.Object.Destroy(_model.prize_1_down.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _model.prize_2.transform.childCount; i++)
        {
            UnityEngine.Object.Destroy(_model.prize_2.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _model.prize_3.transform.childCount; i++)
        {
            UnityEngine.Object.Destroy(_model.prize_3.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _model.prize_4.transform.childCount; i++)
        {
            UnityEngine.Object.Destroy(_model.prize_4.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// One left-side reward slot; its root needs "Image", "Text" and "eff" children, and Index is
    /// its 1-based position.
    /// </summary>
    private class RankRewardItem
    {
        public int Index;
        private Image _image;
        private Text _text;
        private GameObject _effect;
        public int RankMin;
        public int RankMax;
        public bool IsEnd;

        public RankRewardItem(Transform root, int index)
        {
            _image = root.Find("Image").GetComponent<Image>();
            _text = root.Find("Text").GetComponent<Text>();
            _effect = root.Find("eff").gameObject;
            Index = index;
        }

        public void SetEffectActive(bool active)
        {
            _effect.SetActive(active);
        }

        /// <summary>
        /// RankMin, RankMax and IsEnd are stored as given; only the local rankMax changes, so
        /// RefreshLeftReward keeps its own inclusive check.
        /// </summary>
        public void SetRank(int rankMin, int rankMax, bool isEnd)
        {
            RankMin = rankMin;
            RankMax = rankMax;
            IsEnd = isEnd;
            _image.gameObject.SetActive(false);
            _text.gameObject.SetActive(false);
            // An end tier with a finite max and distinct bounds has its local max raised by one,
            // so the label includes that max: 11 to 20 shows "11~20", while a non-end tier from 4
            // to 10 shows "4~9".
            if (isEnd && rankMin != rankMax && rankMax != -1)
            {
                rankMax += 1;
            }
            if (rankMax - rankMin > 1)
            { //显示%~%
                _text.gameObject.SetActive(true);
                _text.text = string.Format("{0}~{1}", rankMin.ToString(), (rankMax - 1).ToString());
            }
            else if (rankMax == -1)
            { //显示%+
                _text.gameObject.SetActive(true);
                _text.text = string.Format("{0}+", rankMin.ToString());
            }
            else
            {
                // A one-rank tier whose rank equals the slot index uses the slot's image in slots
                // 1 to 3 and the number in slot 4; any other one-rank tier shows the number.
                if (rankMin == Index)
                {
                    if (Index == 4)
                    {
                        _text.gameObject.SetActive(true);
                        _text.text = rankMin.ToString();
                    }
                    else
                    {
                        _image.gameObject.SetActive(true);
                    }
                }
                else
                { //显示%
                    _text.gameObject.SetActive(true);
                    _text.text = rankMin.ToString();
                }
            }
        }
    }

    #endregion
}
