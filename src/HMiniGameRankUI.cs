/*
 * Shows a paged mini-game leaderboard with a pinned row for the player's own rank. onEnter needs a
 * RankViewParam as the first show argument; it collects the function's reward configs, measures
 * the scroll view's bounds, starts a countdown and asks the page tool to reload every page held so
 * far. Ranking events rebuild _dataList from the tool's list, and the self row is filled through
 * the same SetDataAction the list cells use. Scrolling moves the self row with its list position,
 * clamped inside the view, and reaching the end requests the next page.
 */
using System;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using hotfix;

public class HMiniGameRankUI : HGameUIBase
{
    public HPlayer hme=HGameC.player;
    
    UIModel_miniGameRankUI _model;
    /// <summary>
    /// Self row's y within the list content, set by SetSelfPos and shifted by scrolling in
    /// SetProgressChangeAction.
    /// </summary>
    private float _selfPosY;
    /// <summary>
    /// Upper clamp for the self row: the scroll view's top edge in its parent's space.
    /// </summary>
    private float _posTop;

    /// <summary>
    /// Lower clamp: the bottom edge plus 100, raised by one grid height when the activity has
    /// ended.
    /// </summary>
    private float _posBottom;

    private Vector3 _scrollPos = Vector3.zero;
    private SList<RankItem> _dataList = new SList<RankItem>();

    /// <summary>
    /// Local corners of the scroll view; Unity fills them bottom-left, top-left, top-right,
    /// bottom-right, and only entries 0 and 1 are read.
    /// </summary>
    private Vector3[] _posArr = new Vector3[4];
    private RankItem _selfInfo;
    /// <summary>
    /// Set when a next page is requested and cleared when a rebuild runs; while set, further
    /// end-of-scroll requests are ignored.
    /// </summary>
    bool isLoadingRanking = false;
    /// <summary>
    /// rankingIndex is the highest page requested; loadingPage counts matching page events still to
    /// skip before a rebuild.
    /// </summary>
    int rankingIndex = 0,loadingPage=0;

    /// <summary>
    /// The player's 1-based rank, which drives the self row's position and visibility.
    /// </summary>
    private int _selfIndex = 1;
    
    private float _gridVerticalSpace;
    private float _gridHeight;
    private float _scrollHeight;

    /// <summary>
    /// True when the activity can no longer be joined; it limits the list to the top three and
    /// keeps the join button hidden.
    /// </summary>
    public bool IsActivityEnd;

    private SList<GSubsectionRankRewardConfig> _rankingRewards;
    int _functionId;

    int _activityId;
    int _realLevel;
    
    MiniGameUtil.RankViewParam _viewParam;
    
    Vector2 _buttonJoinNormalPos;
    
    protected override UIModel createModel()
    {
        return _model=new UIModel_miniGameRankUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();

        _model.Button_close.click = OnButtonCloseClick;

        _model.ranking.setDataActionWithIndex(SetDataAction);
        _model.ranking.scrollView.setScrollPosChangeAction(SetProgressChangeAction);
        _model.ranking.scrollView.setEndAction(LoadNewRanking);
        registPlayerEventListener(60, OnRefreshRanking);
        registPlayerEventListener(632, onRefreshSubSectionRankRewardScore);
        registPlayerEventListener(61, onFuncRefreshSubsectionRank);
        
        _model.Button_join.click = OnButtonJoinClick;
        
        // Saved so CheckEmpty can place the join button relative to its designed position.
        _buttonJoinNormalPos = _model.Button_join.transform.anchoredPosition;
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();

        _viewParam = null;

        // Without a RankViewParam the UI closes at once.
        if (_showArgs != null && _showArgs.Length > 0)
        {
            if (_showArgs[0] is MiniGameUtil.RankViewParam)
            {
                _viewParam = (MiniGameUtil.RankViewParam) _showArgs[0];
            }
        }

        if (_viewParam == null)
        {
            hide();
            return;
        }

        _functionId = _viewParam.FunctionId;
        // Both the local and the base function ids are set; rank tool and reward lookups read the
        // base one.
        _functionID = _viewParam.FunctionId;

        int currentLevel = hme.miniGame.getCurLevel(_functionId);
        _realLevel = hme.miniGame.getRealLevelByLevel(_functionId, currentLevel);

        _activityId = GActivityConfig.getIDByFunctionID(_functionId);

        _model.Image_title.setText(GTextEnum.Millionaire_title);
        CheckActivityEnd();
        // 生成奖励列表
        _rankingRewards = new SList<GSubsectionRankRewardConfig>();
        GSubsectionRankRewardConfig.getGDic().forEach((fid, data) =>
        {
            if (data.functionID == _functionID)
            {
                _rankingRewards.add(data);
            }
        });

        _gridVerticalSpace = _model.ranking.scrollView.getVerticalSpace();
        _gridHeight = _model.ranking.scrollView.getGridHeight();
        _scrollHeight = _model.ranking.transform.anchoredPosition.y;

        // Corners are moved into the parent's space by adding the anchored position; for example,
        // a top corner at local y 400 with the view anchored at y -50 gives _posTop 350.
        _model.ranking.transform.GetLocalCorners(_posArr);
        _scrollPos = _model.ranking.transform.anchoredPosition;
        _posArr[0] += _scrollPos;
        _posArr[1] += _scrollPos;
        _posTop = _posArr[1].y;
        _posBottom = _posArr[0].y + 100F;

        rankingIndex = 0;

        InitTime();
        
        _model.Image_title.setString(GTextEnum.Minigame_rank_titile);
        _model.mailText.setString(GTextEnum.Minigame_rank_tips);
        _model.Text_empty.setString(GTextEnum.Minigame_rank_join);
        _model.Text.setString(GTextEnum.ThreeClear_start);
        
        RefreshRanking();

        GMiniGameMainConfig miniGameMainConfig = GMiniGameMainConfig.getG(_functionId);
        _model.Image_tips.load(miniGameMainConfig.joinRankIcon);
        
        // Only non-looping games, with neither a loop start nor a loop end, hide the join button
        // past the last level, and that path skips the cost display.
        if (miniGameMainConfig.loopLevelEnd <= 0 && miniGameMainConfig.loopLevelStart <= 0)
        {
            if ((currentLevel > miniGameMainConfig.levelMax))
            {
                _model.Button_join.setActive(false);
                
                return;
            }
        }
        
        RefreshEnterCost();
        _model.Button_join.setActive(!IsActivityEnd);
    }

    protected override void onExit()
    {
        base.onExit();
    }

    void InitTime()
    {
        GActivityConfig config = GActivityConfig.getG(_activityId);

        if (config == null)
            return;

        // While the activity is joinable, the base timer runs against it; otherwise the countdown
        // runs to the time the rank stops being visible, then the UI hides.
        if (hme.hactivity.checkCanJoinActivityForG(_activityId))
        {
            initTime(_activityId, _model.node_time2.transform);
        }
        else
        {
            // 是否可见时间
            long currentTime = DateControl.getTimeMillis();
            long countDownTimeS = config.cantSeeTimeT.getNextTime() - currentTime;
            initTime(countDownTimeS, () => { hide(); }, OnActivityTimeTick);
        }
    }

    void OnActivityTimeTick(long currentTime)
    {
        var timeStr = TimeUtils.getDayOrTimeStringByMillis2(currentTime, false, true);
        _model.node_time2.Text_time.setText(timeStr);
    }

    void OnButtonJoinClick()
    {
        // Hides first, then lets the caller start the game.
        hide();
        _viewParam.StartGameHandler?.Invoke();
    }

    void OnButtonCloseClick()
    {
        hide();
        _viewParam.HideHandler?.Invoke();
    }

    void CheckActivityEnd()
    {
        IsActivityEnd = !hme.hactivity.checkCanJoinActivityForG(_activityId);
        _model.mail.setActive(IsActivityEnd);
    }

    void RefreshEnterCost()
    {
        var miniGameLevelGiftConfig = GMiniGameLevelGiftConfig.getG(_functionId, _realLevel);
        _model.Image_currencyIcon.setActive(false);
        _model.Text_cost.setActive(false);
        // The cost is shown only for a currency key above zero; otherwise both cost widgets stay
        // hidden.
        if (miniGameLevelGiftConfig.enterLevelCost != null && miniGameLevelGiftConfig.enterLevelCost.key > 0)
        {
            _model.Image_currencyIcon.setActive(true);
            _model.Text_cost.setActive(true);
            var currencyId = miniGameLevelGiftConfig.enterLevelCost.key;
            var cost = miniGameLevelGiftConfig.enterLevelCost.value;
            var configG = GCurrencyConfig.getG(currencyId);
            _model.Image_currencyIcon.load(configG.icon);
            _model.Text_cost.setString("x" + cost);
        }
    }

    void RefreshRanking()
    {
        var tool = hme.func.getSubsectionRankTool(_functionID).getPageShowTool();
        var list = tool.getList();
        // A stored per-function flag, keyed function id times 1000 plus 2 (7002 for function 7),
        // together with a non-empty held list triggers an immediate rebuild from that list.
        if (HGameC.player.system.getKeepBoolean(_functionID * 1000 + 2) && list != null && list.length() > 0)
        {
            OnRefreshRanking();
        }
        
        // Highest page already held: 25 entries at 10 per page give 24 / 10 = 2, and an empty list
        // gives -1 / 10, which truncates to 0.
        rankingIndex = (list.length() - 1) / tool.getEachPageShowMax();
        tool.closePage();
        if (rankingIndex < 0)
        {
            rankingIndex = 0;
        }
        // After the page state is closed, pages 0 to rankingIndex are requested again; with pages
        // 0 to 2, the first two matching ranking events only decrement loadingPage and the third
        // rebuilds.
        loadingPage = rankingIndex;
        for (int i = 0; i <= rankingIndex; i++)
        {
            tool.setCurrentPage(i);
        }

        CheckEmpty(list);
    }

    GSubsectionRankRewardConfig GetRankReward(int rank)
    {
        return GSubsectionRankRewardConfig.getGSubsectionRankRewardConfig(_functionID, rank);
    }

    void SetDataAction(UIElement_miniGameRankItem rankingElement, int index)
    {
        RankItem rankItem = null;
        // Index -1 means the pinned self row built from _selfInfo; any other index reads
        // _dataList.
        if (index == -1)
        {
            rankItem = _selfInfo;
        }
        else
        {
            rankItem = _dataList[index];
        }

        var rankNum = rankItem.Index;

        var rankRewardConfig = rankItem.rankRewardConfig;
        rankingElement.other.setActive(!rankItem.IsSelf);
        rankingElement.self.setActive(rankItem.IsSelf);
        UIElement_miniGameRankOtherItem element = rankItem.IsSelf ? rankingElement.self : rankingElement.other;
        SetRankElementReward(element, rankRewardConfig);
        element.Text_name.setString(rankItem.Name);
        element.Image_number1.setActive(false);
        element.Image_number2.setActive(false);
        element.Image_number3.setActive(false);
        element.Image_number4.setActive(false);

        string colorHex;
        string resPath;
        // Ranks 1 to 3 each get their own badge, outline colour and background, and every other
        // rank shares the fourth style.
        switch (rankNum)
        {
            case 1:
                element.Image_number1.setActive(true);
                colorHex = "B75F09";
                resPath = "activityRes/miniGame/texture/paihangbang_ui_bg_01.png";
                break;
            case 2:
                element.Image_number2.setActive(true);
                colorHex = "496DA6";
                resPath = "activityRes/miniGame/texture/paihangbang_ui_bg_02.png";
                break;
            case 3:
                element.Image_number3.setActive(true);
                colorHex = "8B3F1B";
                resPath = "activityRes/miniGame/texture/paihangbang_ui_bg_03.png";
                break;
            default:
                element.Image_number4.setActive(true);
                colorHex = "8B3F1B";
                resPath = "activityRes/miniGame/texture/paihangbang_ui_bg_04.png";
                break;
        }

        element.Text_index.setString(rankNum.ToString());
        element.Image_bg_other.load(resPath);
        NicerOutline Outline = element.Text_index.gameObject.GetComponent<NicerOutline>();
        Color color = GGameUtils.HexToColor(colorHex);
        Outline.effectColor = color;
        element.Text_name.setString(rankItem.Name);
        // The displayed value is capped, so 12345 shows as 9999.
        var count = Mathf.Min(rankItem.Count, 9999);
        element.Text_val.setString(count.ToString());
        element.Text_ValueName.setString(GTextEnum.Minigame_rank_level);
        var headSize = new Vector2(120F, 120F);
        // Player rows carry role data for the head and frame; rows without it load a head icon,
        // resize it once loaded and use a fixed frame.
        if (rankItem.role != null)
        {
            HGameC.playerUtil.SetHeadImg(element.Image_head.imageLoader, rankItem.role, headSize);
            element.Image_border.load(GRoleSkinConfig.getG(2, rankItem.role.frameID).iconPath);
        }
        else
        {
            element.Image_head.imageLoader.load(rankItem.HeadIcon);
            element.Image_head.imageLoader.setOverFunc(() =>
            {
                element.Image_head.transform.sizeDelta = headSize;
            });
            element.Image_border.load(GRoleSkinConfig.getG(2, 12).iconPath);
        }
    }

    void SetRankElementReward(UIElement_miniGameRankOtherItem element, GSubsectionRankRewardConfig rankRewardConfig)
    {
        // Ranks without a reward config hide the reward icon entirely.
        if (rankRewardConfig == null)
        {
            element.Image_reward.setActive(false);
            return;
        }

        element.Image_reward.setActive(true);
        element.Image_reward_1.setActive(false);
        
        var rewardConfig = RewardConfig.get(rankRewardConfig.rewardID);
        // The tips open only if the reward id resolves, while the icon is shown either way.
        element.Button_reward.click = () =>
        {
            if (rewardConfig != null)
                HGameUI.itemTips.showTips(HGameUI.monopolyRank, rewardConfig.items, element.Button_reward.gameObject);
        };
        element.Image_reward_1.setActive(true);
        element.Image_reward_1.load(rankRewardConfig.rewardIcon);
    }

    void SetProgressChangeAction(float offset)
    {
        var selfY = 0F;
        // The self row follows its list position as content scrolls; for example, _selfPosY -440,
        // offset 100 and scroll y 0 give -540, which is then clamped between _posBottom and
        // _posTop so the row pins to an edge.
        selfY = _selfPosY - offset + _scrollPos.y;

        selfY = Mathf.Clamp(selfY, _posBottom, _posTop);
        _model.self.transform.anchoredPosition = new Vector3(_model.self.transform.anchoredPosition.x, selfY, 0);
    }

    void LoadNewRanking()
    {
        if (isLoadingRanking)
            return;
        isLoadingRanking = true;
        var tool = hme.func.getSubsectionRankTool(_functionID).getPageShowTool();

        var list = tool.getList();

        // If the held list has fewer entries than the pages requested so far would fill, no
        // further page exists and nothing is requested; 15 entries at 10 per page with
        // rankingIndex 1 stop here, and the loading flag stays set until the next rebuild.
        if (list != null && list.length() < tool.getEachPageShowMax() * (rankingIndex + 1))
        {
            return;
        }

        ++rankingIndex;
        tool.setCurrentPage(rankingIndex);
    }
    
    bool CheckEmpty(SList<KeyData> list = null)
    {
        // Returns true for a null or empty list, showing the empty state with the join button at
        // its saved position; a non-empty list lowers the button by 50 and returns false.
        if (list == null || list.length() <= 0)
        {
            _model.nor.setActive(false);
            _model.empty.setActive(true);

            _model.Button_join.transform.anchoredPosition = _buttonJoinNormalPos;
        }
        else
        {
            _model.nor.setActive(true);
            _model.empty.setActive(false);

            _model.Button_join.transform.anchoredPosition = new Vector2(_buttonJoinNormalPos.x, _buttonJoinNormalPos.y - 50F);
            return false;
        }
        return true;
    }
    
    private void OnRefreshRanking(object args = null)
    {
        // Event arguments are an int array whose first entry is the function id; calls without
        // arguments skip both the function filter and the page countdown.
        if (args != null)
        {
            if (((int[]) args)[0] != _functionID)
            {
                return;
            }

            if (loadingPage > 0)
            {
                --loadingPage;
                return;
            }
        }

        isLoadingRanking = false;
        _dataList.clear();

        var tool = hme.func.getSubsectionRankTool(_functionID);

        var list = tool.getPageShowTool().getList();

        // An empty list leaves _dataList cleared and returns before the self row is touched.
        if (CheckEmpty(list))
            return;

        int tempCount = -1;
        if (IsActivityEnd)
        {
            _model.mail.setActive(true);
            // After the activity ends, only the first three entries are listed.
            tempCount = 3;
        }
        else
        {
            _model.mail.setActive(false);
        }
        
        // 生成列表
        for (int i = 0; i < list.length(); i++)
        {
            if (tempCount > 0 && i >= tempCount)
                break;
            
            var show = list[i];
            // A rank is the list position plus one, and the reward is looked up by that rank.
            RankItem rankItem = new RankItem()
            {
                Index = i + 1,
                rankRewardConfig = GetRankReward(i +
                                                 1)
            };
            _dataList.add(rankItem);
            // Entries are either robot or player rank data; a player entry whose id matches the
            // local player is flagged as self and drawn in the self style.
            var robot = show as RobotPlayerRankData;
            if (robot != null)
            {
                var robotRankConfig = GRobotRankConfig.getG(robot.id);
                rankItem.Count = robot.value;
                rankItem.Name = robotRankConfig.name;
                rankItem.HeadIcon = robotRankConfig.avatar;
            }
            else
            {
                var playerData = show as PlayerRankData;
                if (playerData != null)
                {
                    if (playerData.showData.playerID == hme.hrole.playerID)
                    {
                        rankItem.IsSelf = true;
                    }

                    rankItem.Count = playerData.value;
                    if(playerData.showData is HRoleShowData roleShowData)
                    {
                        rankItem.Name = roleShowData.name;
                        rankItem.role = roleShowData;
                    }
                }
            }
        }

        var selfPlayerRankData = tool.getRankData();
        if (_selfInfo == null)
        {
            _selfInfo = new RankItem();
        }
        _selfInfo.Count = selfPlayerRankData.value;
        // Name, rank and reward are taken from the tool's own rank data only when it carries role
        // show data; otherwise the earlier values remain.
        if (selfPlayerRankData.showData is HRoleShowData roleShowData1)
        {
            _selfInfo.IsSelf = true;
            _selfInfo.Name = roleShowData1.name;
            _selfInfo.role = roleShowData1;
            _selfInfo.Index = selfPlayerRankData.rank;
            _selfInfo.rankRewardConfig = GetRankReward(_selfInfo.Index);
            _selfIndex = _selfInfo.Index;
        }
        // Hides the self row for a zero value with a rank below 4, though LockScroll below sets
        // its visibility again from _selfIndex.
        if (_selfInfo.Count == 0 && _selfInfo.Index < 4)
        {
            _model.self.setActive(false);
        }
        else
        {
            _model.self.setActive(true);
            SetDataAction(_model.self, -1);
        }

        SetSelfPos();

        LockScroll();
        _model.ranking.setDataList<RankItem>(_dataList);
    }

    void SetSelfPos()
    {
        // Content y of the self row: rank 5 with grid height 100 and spacing 10 gives 4 × -110 =
        // -440.
        _selfPosY = (_selfIndex - 1) * (-_gridHeight - _gridVerticalSpace);

        // 所绑定的开服活动结束
        if (IsActivityEnd)
        {
            // The bottom clamp is raised by one grid height only when the activity has ended; both
            // paths then place the row at zero scroll offset.
            _posBottom = _posArr[0].y + 100F + _gridHeight;
            SetProgressChangeAction(0);
        }
        else
        {
            SetProgressChangeAction(0);
        }
    }

    void LockScroll()
    {
        // Scrolling is locked when the rows fit: a grid of 8 cells locks it for 6 or fewer
        // entries.
        _model.ranking.scrollView.lockScroll = (_model.ranking.gridSize - 2 >= _dataList.length());

        // This overrides the visibility set in OnRefreshRanking, so ranks 1 to 4 never get the
        // pinned row.
        _model.self.setActive(_selfIndex > 4);
    }

    private void onRefreshSubSectionRankRewardScore()
    {
        OnRefreshRanking();
    }

    private void onFuncRefreshSubsectionRank(object args = null)
    {
        // Arguments here are a plain int function id, and null passes the filter.
        if (args != null && ((int) args) != _functionID)
        {
            return;
        }

        // Re-requests pages 0 to rankingIndex as RefreshRanking does, but without recomputing
        // rankingIndex from the held list.
        var tool = hme.func.getSubsectionRankTool(_functionID).getPageShowTool();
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
    /// View data for one leaderboard row; Index is the 1-based rank and IsSelf selects the self
    /// layout.
    /// </summary>
    public class RankItem
    {
        public int Index;
        public string Name;
        public string HeadIcon;
        public long Count;
        public HRoleShowData role;

        public bool IsSelf;

        public GSubsectionRankRewardConfig rankRewardConfig;
    }
}
