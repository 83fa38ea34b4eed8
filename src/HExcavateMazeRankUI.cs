/*
 * Shows a paged leaderboard for the maze activity, with a pinned row for the local player that
 * moves as the list scrolls. On enter it resolves the function and activity ids, measures the
 * scroll grid, starts a countdown and re-requests pages 0 to rankingIndex from the page-show tool.
 * Player events then rebuild the row list from the tool's current list. Scrolling to the end
 * requests one more page, guarded by isLoadingRanking. rankingIndex and loadingPage are shared by
 * the refresh, load-more and function-refresh paths; loadingPage counts refresh events to skip
 * while several pages are re-requested.
 */
using System;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 迷宫-排行
/// </summary>
public class HExcavateMazeRankUI : HGameUIBase
{
    private UIModel_excavateMazeRankUI _model;

    /// <summary>
    /// Captured by the field initializer, so it holds whatever HGameC.player was when this UI
    /// object was constructed.
    /// </summary>
    public HPlayer hme = HGameC.player;

    /// <summary>
    /// Unclamped y offset of the local player's row inside the list, derived from its rank in
    /// SetSelfPos.
    /// </summary>
    private float _selfPosY;
    /// <summary>
    /// Upper clamp for the pinned row's y, in the same parent space as its anchoredPosition.
    /// </summary>
    private float _posTop;
    /// <summary>
    /// Lower clamp for the pinned row's y; set 100 above the list's bottom corner, and one grid
    /// height higher again once the activity has ended.
    /// </summary>
    private float _posBottom;

    private Vector3 _scrollPos = Vector3.zero;
    
    private readonly SList<RankItem> _dataList = new SList<RankItem>();
    /// <summary>
    /// Receives the four corners from GetLocalCorners; only index 0 (bottom-left) and 1 (top-left)
    /// are read.
    /// </summary>
    private readonly Vector3[] _posArr = new Vector3[4];

    /// <summary>
    /// One-based rank of the local player; stays 1 until a refresh reads real show data.
    /// </summary>
    private int _selfIndex = 1;
    private RankItem _selfInfo;
    /// <summary>
    /// True while a next-page request is outstanding; cleared by OnRefreshRanking or when no
    /// further page exists.
    /// </summary>
    private bool isLoadingRanking = false;

    // 加载的最大下标
    private int rankingIndex = 0;
    // 单次加载的页数（用于加载活动开始时取消刷新的那一次的数据）
    private int loadingPage = 0;

    private float _gridVerticalSpace;   //元素纵向间距
    private float _gridHeight;          //每个元素的高度
    private float _scrollHeight;        //滚动区域的高度
    public bool IsActivityEnd = false;
    private SList<GSubsectionRankRewardConfig> _rankingRewards;

    private int _functionId;
    private int _activityId;

    protected override UIModel createModel()
    {
        // Keeps the typed model so later methods can reach the generated fields.
        return _model = new UIModel_excavateMazeRankUI();
    }

    /** 注册功能处理 */
    protected override void registLogics()
    {
        base.registLogics();
    }

    /** 添加监听 */
    protected override void init()
    {
        base.init();
        _model.Button_close.click = OnButtonCloseClick;
        // The list calls SetDataAction with the element and its row index whenever it fills a
        // cell.
        _model.ranking.setDataActionWithIndex(SetDataAction);
        _model.ranking.scrollView.setScrollPosChangeAction(SetProgressChangeAction);
        // Reaching the end of the scroll view asks for the next page.
        _model.ranking.scrollView.setEndAction(LoadNewRanking);

        //玩家事件
        registPlayerEventListener(HDiyFuncType.SubsectionRank_RefreshRank, OnRefreshRanking);
        registPlayerEventListener(HActivityTopicType.SubSectionRankRewardScore, onRefreshSubSectionRankRewardScore);
        registPlayerEventListener(HDiyFuncType.FuncRefreshSubsectionRank, onFuncRefreshSubsectionRank);
        _model.Button_join.click = OnButtonJoinClick;
    }

    protected override void onEnter()
    {
        base.onEnter();
        _functionId = HDiyFuncType.Excavate_Maze_Ranking;
        // The activity id must be resolved before CheckActivityEnd and InitTime, which both use
        // it.
        _activityId = GActivityConfig.getIDByFunctionID(_functionId);

        _model.Text_title.setText(GTextEnum.Millionaire_title);
        
        // Must run before RefreshRanking, because building the rows reads IsActivityEnd.
        CheckActivityEnd();
        
        _rankingRewards = new SList<GSubsectionRankRewardConfig>();
        GSubsectionRankRewardConfig.getGDic().forEach((fid, data) =>
        {
            if (data.functionID == _functionId)
            {
                _rankingRewards.add(data);
            }
        });

        _gridVerticalSpace = _model.ranking.scrollView.getVerticalSpace();
        _gridHeight = _model.ranking.scrollView.getGridHeight();
        _scrollHeight = _model.ranking.transform.anchoredPosition.y;

        // The corners are local to the list rect, so adding its anchoredPosition moves them into
        // the parent space; e.g. bottom y -400 with anchored y 50 gives _posBottom -250.
        _model.ranking.transform.GetLocalCorners(_posArr);
        _scrollPos = _model.ranking.transform.anchoredPosition;
        _posArr[0] += _scrollPos;
        _posArr[1] += _scrollPos;
        _posTop = _posArr[1].y;
        _posBottom = _posArr[0].y + 100;

        rankingIndex = 0;
        InitTime();
        _model.Text_title.setString(GTextEnum.Minigame_rank_titile);
        _model.mailText.setString(GTextEnum.Minigame_rank_tips);
        _model.Text_empty.setString(GTextEnum.Activity_treasuredig_new_desc8);
        _model.Text.setString(GTextEnum.Activity_treasuredig_new_desc10);

        // Runs last, after the grid sizes and clamp bounds it relies on have been set.
        RefreshRanking();
    }

    private void RefreshRanking()
    {
        PlayerSubsectionPageShowTool pageShowTool =
            hme.func.getSubsectionRankTool(_functionId).getPageShowTool();
        var pageData = pageShowTool.getList();
        // With the keep flag set and rows already cached, the list is built at once from cached
        // data, before the pages are re-requested.
        if (HGameC.player.system.getKeepBoolean(_functionId * 1000 + 2) &&
            pageData != null && pageData.Count > 0)
        {
            OnRefreshRanking();
        }

        // Index of the last loaded page; e.g. 25 rows at 10 per page gives 24/10 = 2. C# integer
        // division truncates toward zero, so an empty list gives 0.
        rankingIndex = (pageData.Count - 1) / pageShowTool.getEachPageShowMax();
        pageShowTool.closePage();

        if (rankingIndex < 0)
        {
            rankingIndex = 0;
        }

        // OnRefreshRanking skips this many refresh events, so only the response to the final page
        // rebuilds the list; with index 2, two events are skipped and the third rebuilds.
        loadingPage = rankingIndex;
        for (int i = 0; i <= rankingIndex; i++)
        {
            pageShowTool.setCurrentPage(i);
        }

        // Uses the list read before closePage to choose between the normal and empty panels.
        CheckEmpty(pageData);
    }

    private void InitTime()
    {
        var aConfig = GActivityConfig.getG(_activityId);
        if (aConfig == null)
        {
            return;
        }

        // A joinable activity uses the shared countdown on node_time2; otherwise it counts down to
        // the next cantSeeTime and then hides the UI.
        if (hme.hactivity.checkCanJoinActivityForG(_activityId))
        {
            initTime(_activityId, _model.node_time2.transform);
        }
        else
        {
            long curTime = DateControl.getTimeMillis();
            long offsetTime = aConfig.cantSeeTimeT.getNextTime() - curTime;
            initTime(offsetTime, () =>
            {
                hide();
            }, OnActivityTimeTick);
        }
    }

    void OnActivityTimeTick(long currentTime)
    {
        // Shows the remaining milliseconds as a day or time string.
        string timeStr = TimeUtils.getDayOrTimeStringByMillis2(currentTime);
        _model.node_time2.Text_time.setText(timeStr);
    }

    private void CheckActivityEnd()
    {
        if (!hme.hactivity.checkCanJoinActivityForG(_activityId))
        {
            IsActivityEnd = true;
        }
        else
        {
            IsActivityEnd = false;
        }

        // Once joining is no longer possible, the mail notice replaces the join button.
        _model.mail.setActive(IsActivityEnd);
        _model.Button_join.setActive(!IsActivityEnd);
    }

    bool CheckEmpty(SList<KeyData> list = null)
    {
        // Returns true for null or empty lists and shows the empty panel; otherwise it shows the
        // normal panel.
        if (list == null || list.Count <= 0)
        {
            _model.nor.setActive(false);
            _model.empty.setActive(true);
            return true;
        }
        else
        {
            _model.nor.setActive(true);
            _model.empty.setActive(false);
        }

        return false;
    }

    void OnRefreshRanking(object args = null)
    {
        // Events pass an int array whose first entry is the function id; direct calls pass null
        // and always rebuild.
        if (args != null)
        {
            if (((int[]) args)[0] != _functionId)
            {
                return;
            }
            if (loadingPage > 0)
            {
                loadingPage--;
                return;
            }
        }

        // Clearing the flag lets the next end-of-scroll request another page.
        isLoadingRanking = false;
        _dataList.clear();

        PlayerSubsectionRankTool tool = hme.func.getSubsectionRankTool(_functionId);
        var rankList = tool.getPageShowTool().getList();

        if (CheckEmpty(rankList))
        {
            return;
        }

        // -1 means no limit; after the activity ends only the top three rows are built.
        int maxCount = -1;
        if (IsActivityEnd)
        {
            _model.mail.setActive(true);
            maxCount = 3;
        }
        else
        {
            _model.mail.setActive(false);
        }

        for (var i = 0; i < rankList.Count; i++)
        {
            if (maxCount > 0 && i >= maxCount)
            {
                break;
            }

            KeyData data = rankList[i];
            RankItem rankItem = new RankItem
            {
                Index = i + 1,
                rankRewardConfig = GetRankReward(i + 1),
            };
            _dataList.add(rankItem);
            
            // Robot rows take their name and avatar from the robot config; real players keep their
            // show data so the head and frame can be drawn from it.
            if (data is RobotPlayerRankData robotData)
            {
                GRobotRankConfig robotRankConfig = GRobotRankConfig.getG(robotData.id);
                rankItem.Count = robotData.value;
                rankItem.Name = robotRankConfig.name;
                rankItem.HeadIcon = robotRankConfig.avatar;
            }
            else if (data is PlayerRankData realData)
            {
                if (realData.showData.playerID == hme.hrole.playerID)
                {
                    rankItem.IsSelf = true;
                }

                rankItem.Count = realData.value;
                if (realData.showData is HRoleShowData showData)
                {
                    rankItem.Name = showData.name;
                    rankItem.role = showData;
                }
            }
        }

        //自己排名
        PlayerRankData selfRankData = tool.getRankData();
        // One self row is reused across refreshes; only its fields are overwritten.
        if (_selfInfo == null)
        {
            _selfInfo = new RankItem();
        }

        _selfInfo.Count = selfRankData.value;

        HRoleShowData showData2 = selfRankData.showData as HRoleShowData;
        if (showData2 != null)
        {
            _selfInfo.IsSelf = true;
            _selfInfo.Name = showData2.name;
            _selfInfo.role = showData2;
            _selfInfo.Index = selfRankData.rank;
            _selfInfo.rankRewardConfig = GetRankReward(_selfInfo.Index);
            _selfIndex = _selfInfo.Index;
        }

        // LockScroll later sets the pinned row's visibility again from _selfIndex, so its final
        // state follows that rule.
        if (_selfInfo.Count == 0 && _selfInfo.Index < 4)
        {
            _model.self.setActive(false);
        }
        else
        {
            _model.self.setActive(true);
            SetDataAction(_model.self, -1);
        }

        // The pinned row is placed and the scroll lock set before the data list is handed over and
        // the cells are filled.
        SetSelfPos();
        LockScroll();
        _model.ranking.setDataList(_dataList);
    }

    private void onRefreshSubSectionRankRewardScore()
    {
        OnRefreshRanking();
    }

    private GSubsectionRankRewardConfig GetRankReward(int rank)
    {
        // May return null for ranks without a reward, which SetRankElementReward handles.
        return GSubsectionRankRewardConfig.getGSubsectionRankRewardConfig(_functionId, rank);
    }

    void SetSelfPos()
    {
        // Rows are spaced by height plus spacing, moving downward; e.g. height 100, spacing 10 and
        // rank 5 give 4 × -110 = -440.
        _selfPosY = (_selfIndex - 1) * (-_gridHeight - _gridVerticalSpace);

        if (IsActivityEnd)
        {
            _posBottom = _posArr[0].y + 100 + _gridHeight;
            SetProgressChangeAction(0);
        }
        else
        {
            SetProgressChangeAction(0);
        }
    }

    void LockScroll()
    {
        // Locks scrolling when the grid has room to spare, e.g. a gridSize of 8 with 6 rows gives
        // 6 >= 6, which is locked.
        _model.ranking.scrollView.lockScroll = _model.ranking.gridSize - 2 >= _dataList.Count;
        _model.self.setActive(_selfIndex > 4);
    }

    void SetDataAction(UIElement_excavateMazeRankItem rankingElement, int index)
    {
        RankItem item = null;
        // Index -1 fills the pinned row from _selfInfo; any other index reads _dataList.
        if (index == -1)
        {
            item = _selfInfo;
        }
        else
        {
            item = _dataList[index];
        }

        rankingElement.other.setActive(!item.IsSelf);
        rankingElement.self.setActive(item.IsSelf);

        int realIndex = item.Index;
        var rankReward = item.rankRewardConfig;
        UIElement_excavateMazeRankOtherItem element = item.IsSelf ? rankingElement.self : rankingElement.other;

        SetRankElementReward(element, rankReward);
        element.Text_name.setString(item.Name);

        element.Image_number1.setActive(false);
        element.Image_number2.setActive(false);
        element.Image_number3.setActive(false);
        element.Image_number4.setActive(false);

        // Ranks 1 to 3 show medal images; every other rank shows the fourth image with its number
        // as text.
        switch (realIndex)
        {
            case 1:
                element.Image_number1.setActive(true);
                break;
            case 2:
                element.Image_number2.setActive(true);
                break;
            case 3:
                element.Image_number3.setActive(true);
                break;
            default:
                element.Image_number4.setActive(true);
                element.Text_index.setString(realIndex.ToString());
                break;
        }

        element.Text_name.setString(item.Name);
        long value = item.Count;
        // The displayed value is capped at 9999, so 12345 shows as 9999.
        float lastV = Mathf.Min(value, 9999);
        element.Text_val.setString(lastV.ToString());
        element.Text_ValueName.setString(GTextEnum.Activity_treasuredig_new_desc9);

        var headSize = new Vector2(108, 108);
        if (item.role != null)
        {
            // Accounts bound to Facebook with no portrait use a smaller 75×75 head.
            if (item.role.isBindFb && item.role.portraitID == 0)
            {
                headSize = new Vector2(75, 75);
            }

            HGameC.playerUtil.SetHeadImg(element.Image_head.imageLoader, item.role, headSize);
            
            element.Image_border.
                load(GRoleSkinConfig.getG(GRoleSkinType.headFrame,item.role.frameID).iconPath);
            // Real players are finished here; the code below only runs for robot rows, which have
            // no role.
            return;
        }

        element.Image_head.imageLoader.load(item.HeadIcon);
        element.Image_head.imageLoader.setOverFunc(() =>
        {
            element.Image_head.transform.sizeDelta = headSize;
        });
        // Robot rows always use head frame 12.
        element.Image_border.load(GRoleSkinConfig.getG(GRoleSkinType.headFrame,12).iconPath);
    }

    void onFuncRefreshSubsectionRank(object args = null)
    {
        // The event arg is a boxed int function id; a null arg still refreshes.
        if (args != null && (int)args != _functionId)
        {
            return;
        }
        
        PlayerSubsectionPageShowTool pageShowTool = hme.func.getSubsectionRankTool(_functionId).getPageShowTool();

        pageShowTool.closePage();

        if (rankingIndex < 0)
        {
            rankingIndex = 0;
        }

        // Re-requests every page loaded so far, skipping all responses but the last, as in
        // RefreshRanking.
        loadingPage = rankingIndex;
        for (int i = 0; i <= rankingIndex; i++)
        {
            pageShowTool.setCurrentPage(i);
        }
    }
    
    void SetRankElementReward(UIElement_excavateMazeRankOtherItem element,
        GSubsectionRankRewardConfig rankRewardConfig)
    {
        // Rows without a reward config hide the whole reward area.
        if (rankRewardConfig == null)
        {
            element.Image_reward.setActive(false);
            return;
        }

        element.Image_reward.setActive(true);

        element.Image_reward_1.setActive(false);

        RewardConfig rewardConfig = RewardConfig.get(rankRewardConfig.rewardID);

        // Clicking shows the reward items as tips anchored to the button, and does nothing when no
        // RewardConfig is found for the id.
        element.Button_reward.click = () =>
        {
            if (rewardConfig != null)
            {
                HGameUI.itemTips.showTips(HGameUI.monopolyRank, rewardConfig.items,
                    element.Button_reward.gameObject, true);
            }
        };

        element.Image_reward_1.setActive(true);
        element.Image_reward_1.load(rankRewardConfig.rewardIcon);
    }

    void SetProgressChangeAction(float offset)
    {
        float y = 0;

        // Moves the pinned row opposite to the scroll offset and clamps it inside the visible
        // area; e.g. -440 - 0 + 50 = -390, which stays as it is if it lies between the bounds.
        y = _selfPosY - offset + _scrollPos.y;
        y = Mathf.Clamp(y, _posBottom, _posTop);


        _model.self.transform.anchoredPosition = new Vector3(_model.self.transform.anchoredPosition.x, y);
    }

    private void LoadNewRanking()
    {
        if (isLoadingRanking)
        {
            return;
        }

        isLoadingRanking = true;

        PlayerSubsectionPageShowTool pageShowTool =
            hme.func.getSubsectionRankTool(_functionId).getPageShowTool();
        var pageData = pageShowTool.getList();

        // A list shorter than the pages loaded times the page size means the last page was
        // partial, e.g. 17 rows < 10 × 2, so there is nothing more to load.
        if (pageData != null && pageData.Count < pageShowTool.getEachPageShowMax() * (rankingIndex + 1))
        {
            isLoadingRanking = false;
            return;
        }

        rankingIndex++;

        // The flag stays set until the page's refresh event reaches OnRefreshRanking.
        pageShowTool.setCurrentPage(rankingIndex);
    }

    void OnButtonJoinClick()
    {
        hide();
    }

    void OnButtonCloseClick()
    {
        hide();
    }

    protected override void onExit()
    {
        base.onExit();
    }

    /** 析构函数 */
    protected override void dispose()
    {
        base.dispose();
    }

    /// <summary>
    /// One displayed row; Index is the one-based rank, and role is null for robots, whose HeadIcon
    /// is used instead.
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
