/*
 * Drives a community team-treasure activity panel with three parts: a paged team ranking list with
 * a floating row for the player's own rank, a bar of team score reward boxes, and a vertical
 * personal group-score bar with gift markers and fly-in score animations. init wires the buttons,
 * the ranking cell renderer and the player event listeners. onEnter checks community membership,
 * measures the ranking layout, and then either shows the join view or requests activity data. The
 * listeners then redraw the parts as events arrive. RefreshData rebuilds all of them in a fixed
 * order. _dataList and _selfInfo feed every ranking cell, rankingIndex and loadingPage track
 * paging, and _isFlyingScore keeps LoadGroupScore from redrawing during a score animation.
 */
using System;
using System.Linq;
using UnityEngine;
using ShineEngine;
using TriPeaks.Card;
using UnityEngine.UI;
using DG.Tweening;
using NativeStart;
using TriPeaks;
using src.game.view.tool;
using src.hotfix;
using Tripeaks.Framework.Utility;
using GamePlus.Analysis;
namespace hotfix;

/// <summary>
/// 团队排行榜活动
/// </summary>
public class HCommunityTeamTreasureUI : HGameUIBase
{
    /// <summary>
    /// Player wrapper read once when the panel object is built; every check and request below goes
    /// through it.
    /// </summary>
    public HPlayer hme = HGameC.player;

    private int _itemId = ItemConfig.Item_200060;

    private UIModel_communityTeamTreasureUI _model;
    private GCommunityConfig _mainConfig;
    private CommunityBadgesView _communityBadgesView;
    private CommunityActivityTeamTreasureData _activityData;

    /// <summary>
    /// Keeps the typed model in _model so the other methods can reach its named elements without
    /// casting.
    /// </summary>
    protected override ShineEngine.UIModel createModel()
    {
        return _model = new UIModel_communityTeamTreasureUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    /// <summary>
    /// One element per entry of _mainConfig.socreRewardIds. They are cloned on the first
    /// OnRefreshReward and reused on later calls, and dispose destroys them.
    /// </summary>
    private SList<UIElement_communityTeamTreasureRewardItem> _rewardItems = new SList<UIElement_communityTeamTreasureRewardItem>();

    /// <summary>
    /// Filled by GetLocalCorners in Unity's order (bottom-left, top-left, top-right, bottom-right),
    /// so index 0 gives the viewport bottom and index 1 gives its top.
    /// </summary>
    private Vector3[] _posArr = new Vector3[4];
    /// <summary>
    /// Anchored position of the ranking rect. It is added to the corners and to the self row's y so
    /// both are in the coordinate space of the self row's parent.
    /// </summary>
    private Vector3 _scrollPos = Vector3.zero;
    private EnterLevelBtnViewTool _enterLevelBtnViewTool;

    /// <summary>
    /// Runs once per panel instance. Everything registered here stays active across later enter and
    /// exit cycles.
    /// </summary>
    protected override void init()
    {
        base.init();
        _model.Button_close.click = hide;
        _model.Button_help.click = OnClickHelp;
        _model.Button_start.click = OnClickJoin;
        // Each visible ranking cell is filled by SetDataAction with its index into _dataList.
        _model.ranking.setDataActionWithIndex(SetDataAction);
        // Uses the first entry of the community config dictionary as the single source for reward
        // thresholds, box icons and the join tip icon.
        _mainConfig = GCommunityConfig.getGDic().First();
        //添加事件监听
        registPlayerEventListener(PlayerEventKeyType.COMMUNITY_BADGE, OnRefreshBadges);
        registPlayerEventListener(PlayerEventKeyType.RECEIVE_TREASURE_SCORE_REWARD, OnRefreshData);
        registPlayerEventListener(PlayerEventKeyType.RECEIVE_TEAM_TREASURE_SCORE_REWARD, OnRefreshReward);
        registPlayerEventListener(PlayerEventKeyType.COMMUNITY_RANKING, OnRefreshRanking);
        registPlayerEventListener(PlayerEventKeyType.SUBSECTION_RANKING, onFuncRefreshSubsectionRank);
        registPlayerEventListener(PlayerEventKeyType.SUBSECTION_RANK_REWARD_SCORE, onRefreshSubSectionRankRewardScore);
        registPlayerEventListener(PlayerEventKeyType.RECEIVE_COMMUNITY_TEAMTREASURE_REWARD, OnReceiveGroupScoreReward);

        // Every scroll move repositions the floating self row. Reaching the end of the list asks
        // for the next ranking page.
        _model.ranking.scrollView.setScrollPosChangeAction(SetProgressChangeAction);
        _model.ranking.scrollView.setEndAction(LoadNewRanking);

        _enterLevelBtnViewTool = new EnterLevelBtnViewTool(_model.enterLevelBtnView, OnClickEnterLevel);
        // The reward item and the self row are templates or placeholders. They stay hidden until
        // OnRefreshReward clones the template and RefreshRanking decides whether the self row is
        // shown.
        _model.communityTeamTreasureRewardItem.setActive(false);
        _model.selfItem.setActive(false);
    }

    protected override void onEnter()
    {
        base.onEnter();
        // Score thresholds for this activity. LoadGroupScore and GetScoreHeight read them, so they
        // must be loaded before any group-score redraw.
        needScoreDic = GCommunityConfig.scoreSectionTool.needScoreDic.get(_activityId);
        // Without a community the panel never shows its content: it opens the join tip for this
        // activity and hides itself before any layout or request work.
        if (!CheckHasCommunity())
        {
            _model.setActive(false);
            GFunctionConfig config = GFunctionConfig.getG(_activityId);
            HGameUI.communityJoinTip.SetData(config.showName, _activityId, _mainConfig.joinTipIcon).Open();
            Close();
            return;
        }
        _model.setActive(true);
        // Row height and spacing are kept so SetSelfPos can turn a rank into a y offset.
        _gridVerticalSpace = _model.ranking.scrollView.getVerticalSpace();
        _gridHeight = _model.ranking.scrollView.getGridHeight();
        _scrollHeight = _model.ranking.transform.anchoredPosition.y;
        _model.ranking.transform.GetLocalCorners(_posArr);
        _scrollPos = _model.ranking.transform.anchoredPosition;
        // Shifts the bottom-left and top-left corners into parent space. The self row is then
        // clamped between the viewport top and a point 100 units above the viewport bottom.
        _posArr[0] += _scrollPos;
        _posArr[1] += _scrollPos;
        _posTop = _posArr[1].y;
        _posBottom = _posArr[0].y + 100;
        //添加倒计时
        initTime(ActivityId.Communityteamtreasure, _model.node_time.gameObject.transform);
        // Paging restarts at page 0 on every entry.
        rankingIndex = 0;
        OnRefreshBadges();
        // When CheckCanJoin shows the join view it returns true, and no activity data is
        // requested. Otherwise a GetCommunityActivityDataRequest is sent and the redraw waits for
        // the resulting events.
        if (CheckCanJoin())
        {
            return;
        }
        C2S_GetActivity();
    }

    /// <summary>
    /// Shares the _clickTimePassData debounce with the join and claim buttons, so a quick second
    /// tap on any of them is ignored.
    /// </summary>
    private void OnClickEnterLevel()
    {
        if (!_clickTimePassData.isOver())
        {
            return;
        }
        _clickTimePassData.reStart();
        GMainC.audio.playSoundByID(AudioEnum.close, true);
        hme.hrole.enterMainLevel();
    }

    private void OnClickHelp()
    {
        HGameUI.activityImageHelp.ShowTips(GTextEnum.Teamtreasure_help_title, GTextEnum.Teamtreasure_help_desc, _activityId);
    }

    private float _posTop;
    private float _posBottom;
    private float _gridHeight;
    private float _scrollHeight;
    private float _gridVerticalSpace;

    /// <summary>
    /// Self row y = _selfPosY - offset + _scrollPos.y, clamped to [_posBottom, _posTop]. For
    /// example, rank 10 with a grid height of 100 and spacing of 10 gives _selfPosY = -990. If that
    /// lies below _posBottom the row sticks to the bottom edge until scrolling brings it into
    /// range.
    /// </summary>
    private void SetProgressChangeAction(float offset)
    {
        float y = 0;
        y = _selfPosY - offset + _scrollPos.y;
        y = Mathf.Clamp(y, _posBottom, _posTop);
        _model.selfItem.transform.anchoredPosition = new Vector3(_model.selfItem.transform.anchoredPosition.x, y, 0);
    }

    float _selfPosY = 0f;

    /// <summary>
    /// Rank 1 maps to offset 0, and each lower rank moves one row plus one spacing further down.
    /// Calling with offset 0 places the row as if the list were unscrolled.
    /// </summary>
    private void SetSelfPos()
    {
        _selfPosY = (_selfIndex - 1) * (-_gridHeight - _gridVerticalSpace);
        SetProgressChangeAction(0);
    }
    private void LockScroll()
    {
        // Scrolling is locked when the list has no more rows than the grid size minus two.
        _model.ranking.scrollView.lockScroll = _model.ranking.gridSize - 2 >= _dataList.Count;
        // Runs after RefreshRanking's own visibility choice and overrides it: the self row ends up
        // shown only for rank 5 or lower.
        _model.selfItem.setActive(_selfIndex > 4);
    }


    /// <summary>
    /// Highest reward threshold, taken from the last config entry. The team total text is capped at
    /// this value.
    /// </summary>
    private int _totalScore;
    /// <summary>
    /// Set while a next-page request is pending and cleared only by OnRefreshRanking. Until then
    /// further end-of-scroll calls are ignored.
    /// </summary>
    private bool isLoadingRanking = false;
    /// <summary>
    /// Highest ranking page requested so far.
    /// </summary>
    private int rankingIndex = 0;
    /// <summary>
    /// Number of page-arrival events OnRefreshRanking still skips before it rebuilds the list.
    /// </summary>
    private int loadingPage = 0;
    private UIElement_communityTeamTreasureItem _targetItem;
    private TeamTreasureInfo _selfInfo;

    /// <summary>
    /// 刷新排行榜
    /// </summary>
    private void RefreshRanking()
    {
        // Works out the last page the current list reaches: (count - 1) / page size. With 45 rows
        // and 20 per page that is 44 / 20 = 2, so pages 0, 1 and 2 are requested again. An empty
        // list gives -1 / 20, which truncates to 0.
        var tool = ((Player)hme).func.getSubsectionRankTool(_activityId).getPageShowTool();
        var list = tool.getList();
        rankingIndex = (list.Count - 1) / tool.getEachPageShowMax();
        tool.closePage();
        if (rankingIndex < 0)
        {
            rankingIndex = 0;
        }
        // Requesting pages 0..N produces N + 1 ranking events. Setting loadingPage to N makes
        // OnRefreshRanking skip the first N and rebuild once, on the last.
        loadingPage = rankingIndex;
        for (int i = 0; i <= rankingIndex; i++)
        {
            tool.setCurrentPage(i);
        }
    }

    /// <summary>
    /// 刷新排行榜(社区排行榜变化)
    /// </summary>
    private void OnRefreshRanking(object args = null)
    {
        // Event args are an int[] whose first element is the activity id. A null argument, as from
        // onRefreshSubSectionRankRewardScore, bypasses both the activity filter and the page-skip
        // count and rebuilds at once.
        if (args != null)
        {
            if (((int[])args)[0] != _activityId)
                return;
            if (loadingPage > 0)
            {
                loadingPage--;
                return;
            }
        }
        // Clears the loading guard so the next end-of-scroll can request another page.
        isLoadingRanking = false;
        _dataList.clear();
        PlayerSubsectionRankTool subsectionRankTool = ((Player)hme).func.getSubsectionRankTool(_activityId);
        var rankingList = subsectionRankTool.getPageShowTool().getList();
        for (int i = 0; i < rankingList.length(); i++)
        {
            var info = rankingList[i];
            // Index is the 1-based position in the page-show list and is used as the displayed
            // rank.
            TeamTreasureInfo data = new TeamTreasureInfo
            {
                Index = i + 1
            };
            _dataList.add(data);

            // Robot rows take their name and avatar from GRobotRankConfig and have no role, so
            // SetDataAction loads HeadIcon directly for them.
            if (info is RobotPlayerRankData robotData)
            {
                GRobotRankConfig robotConfig = GRobotRankConfig.getG(robotData.id);
                data.Count = robotData.value;
                data.Name = robotConfig.name;
                data.HeadIcon = robotConfig.avatar;
                continue;
            }

            // Real players are marked as self by matching the player id. Name and role are set
            // only when the show data is an HRoleShowData.
            if (info is PlayerRankData playerData)
            {
                if (playerData.showData.playerID == hme.hrole.playerID)
                {
                    data.IsSelf = true;
                }
                data.Count = playerData.value;
                if (playerData.showData is HRoleShowData role)
                {
                    data.Name = role.name;
                    data.role = role;
                }
            }
        }

        // _selfInfo is created once and reused. Its rank and _selfIndex change only when the self
        // show data is an HRoleShowData; otherwise the previous rank stays.
        PlayerRankData self = subsectionRankTool.getRankData();
        if (_selfInfo == null)
        {
            _selfInfo = new TeamTreasureInfo();
        }
        _selfInfo.Count = self.value;
        if (self.showData is HRoleShowData sr)
        {
            _selfInfo.IsSelf = true;
            _selfInfo.Name = sr.name;
            _selfInfo.role = sr;
            _selfInfo.Index = self.rank;//当时在社区的排名
            _selfIndex = _selfInfo.Index;
        }
        // Hides the self row for a zero score with a rank under 4, and otherwise fills it through
        // SetDataAction with index -1. LockScroll below can still change the visibility.
        if (_selfInfo.Count == 0 && _selfInfo.Index < 4)
        {
            _model.selfItem.setActive(false);
        }
        else
        {
            _model.selfItem.setActive(true);
            SetDataAction(_model.selfItem, -1);
        }
        SetSelfPos();
        LockScroll();
        // Handing over the list makes the ranking view call SetDataAction for its visible cells.
        _model.ranking.setDataList(_dataList);
    }

    /// <summary>
    /// Index -1 means the floating self row and reads _selfInfo; any other index reads _dataList.
    /// The self or other sub-layout is chosen by IsSelf, and only that one is filled.
    /// </summary>
    private void SetDataAction(UIElement_communityTeamTreasureRankingitem rankingElement, int index)
    {
        TeamTreasureInfo info = null;
        if (index == -1)
        {
            info = _selfInfo;
        }
        else
        {
            info = _dataList[index];
        }
        rankingElement.other.setActive(!info.IsSelf);
        rankingElement.self.setActive(info.IsSelf);
        int orderIndex = info.Index;
        var element = info.IsSelf ? rankingElement.self : rankingElement.other;
        element.Text_name.setString(info.Name);
        element.Image_number1.setActive(false);
        element.Image_number2.setActive(false);
        element.Image_number3.setActive(false);
        element.Image_number4.setActive(false);
        // Ranks 1 to 3 show their own medal image. Every other rank, including 0, shows the
        // generic badge with the number as text.
        switch (orderIndex)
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
                element.Text_index.setString(orderIndex.ToString());
                break;
        }
        element.Text_name.setString(info.Name);
        // Scores are capped for display, so 12345 is shown as 9999.
        var val = Mathf.Min(info.Count, 9999);
        element.Text_val.setString(val.ToString());

        // 头像处理
        Vector2 imageSize = new Vector2(108, 108);
        // Rows without a role, such as robots, load their configured icon and return early, so no
        // face border is loaded for them.
        if (info.role == null)
        {
            element.Image_head.imageLoader.load(info.HeadIcon);
            return;
        }
        // Facebook-bound players without a chosen portrait get a 75×75 head size instead of
        // 108×108.
        if (info.role.isBindFb && info.role.portraitID == 0) {
            imageSize = new Vector2(75, 75);
        }

        HGameC.playerUtil.SetHeadImg(element.Image_head.imageLoader, info.role, imageSize);
        element.Image_border.load(GRoleSkinConfig.getG(RoleSkinType.FaceBorder, info.role.frameID).iconPath);
    }

    /// <summary>
    /// 重刷总排行榜数据
    /// </summary>
    /// <param name="args"></param>
    private void onFuncRefreshSubsectionRank(object args = null)
    {
        if (args != null)
        {
            if ((int)args != _activityId)
                return;
        }
        var tool = ((Player)hme).func.getSubsectionRankTool(_activityId).getPageShowTool();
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
    /// Rebuilds the list from the data already held, without requesting pages.
    /// </summary>
    private void onRefreshSubSectionRankRewardScore()
    {
        OnRefreshRanking();
    }

    /// <summary>
    /// Requests the next page only when the list already fills every page asked for so far. With 20
    /// per page and rankingIndex 1 it needs 40 rows; 35 rows means the end was reached, and the
    /// guard stays set.
    /// </summary>
    private void LoadNewRanking()
    {
        if (isLoadingRanking)
        {
            return;
        }
        isLoadingRanking = true;
        PlayerSubsectionPageShowTool pageTool = ((Player)hme).func.getSubsectionRankTool(_activityId).getPageShowTool();
        var list = pageTool.getList();
        if (list != null && list.Count < pageTool.getEachPageShowMax() * (rankingIndex + 1))
        {
            return;
        }

        rankingIndex++;
        pageTool.setCurrentPage(rankingIndex);
    }

    /// <summary>
    /// Membership is judged only by a positive community id.
    /// </summary>
    private bool CheckHasCommunity()
    {
        return hme.community.getHPartData().communityID > 0;
    }

    /// <summary>
    /// Shows the help popup on the first opening of this activity and records that, so it appears
    /// once.
    /// </summary>
    private void CheckHelp()
    {
        if (hme.hactivity.CheckIsFirstOpen(_activityId))
        {
            OnClickHelp();
            hme.hactivity.SetIsFirstOpen(_activityId);
        }
    }

    /// <summary>
    /// Offline returns false without touching the layout. When the join check fails and the
    /// activity has not ended, the join view is shown and true is returned. In every other case the
    /// reward view is shown and false is returned.
    /// </summary>
    private bool CheckCanJoin()
    {
        if (!hme.hsystem.checkOnline(true))
        {
            return false;
        }

        if (!hme.hactivity.checkCanJoinActivityForHasJoin(_activityId, false, true, false) && !_isActivityEnd)
        {
            //活动加入但未开始
            _enterLevelBtnViewTool.SetActive(false);
            _model.startRoot.setActive(true);
            _model.rewardRoot.setActive(false);
            _model.Integral.setActive(false);
            return true;
        }
        _model.rewardRoot.setActive(true);
        _model.startRoot.setActive(false);
        _enterLevelBtnViewTool.SetActive(true);
        _model.Integral.setActive(true);
        return false;
    }

    /// <summary>
    /// 点击加入活动
    /// </summary>
    private void OnClickJoin()
    {
        if (!_clickTimePassData.isOver())
        {
            return;
        }
        _clickTimePassData.reStart();
        if (!hme.hsystem.checkOnline(true))
        {
            Close();
            return;
        }
        hme.hfunc.joinFunc(_activityId);
        hme.hrole.enterMainLevel();
    }

    /// <summary>
    /// The event argument is a boxed int activity id. Events for other activities are ignored.
    /// </summary>
    private void OnRefreshData(object obj)
    {
        if ((int)obj != _activityId)
        {
            return;
        }
        RefreshData();
    }

    /// <summary>
    /// Combines two sources: the player's activity data gives receiveSet (claimed reward indices),
    /// and the community data gives the team totalScore, which is 0 when the community data is
    /// absent.
    /// </summary>
    private void OnRefreshReward()
    {
        
        var activityData = (CommunityActivityPlayerTeamTreasureData)hme.community.GetActivityData(_activityId);
        _activityData = Singleton<CommunityControl>.Instance.GetActivityData(_activityId) as CommunityActivityTeamTreasureData;
        int score = _activityData?.totalScore ?? 0;
        // Box elements are built only on the first call. They are spread evenly along the slider,
        // so the last one sits at its right end; a 600-wide slider with 4 rewards puts them at
        // 150, 300, 450 and 600.
        if (_rewardItems.Count == 0)
        {
            foreach (var item in _mainConfig.socreRewardIds)
            {
                var go = GameObject.Instantiate(_model.communityTeamTreasureRewardItem.gameObject, _model.rewardRoot.transform.transform);
                go.SetActive(true);
                UIElement_communityTeamTreasureRewardItem element = new UIElement_communityTeamTreasureRewardItem();
                element.init(go);
                _rewardItems.add(element);
            }
            _totalScore = _mainConfig.socreRewardIds.Last().key;
            
            var everyWidth = _model.Slider.transform.rect.width / _rewardItems.Count;
            for (int i = 0; i < _rewardItems.length(); i++)
            {
                _rewardItems[i].transform.anchoredPosition = new Vector2(everyWidth * (i + 1), 0);
            }
        }
        _model.communityTeamTreasureRewardItem.setActive(false);
        //进度条
        int teamTotal = Mathf.Min(score, _totalScore);
        _model.Text_total.setString(teamTotal + "/" + _totalScore);
        for (int i = 0; i < _rewardItems.Count; i++)
        {
            UIElement_communityTeamTreasureRewardItem element = _rewardItems[i];
            DIntData configData = _mainConfig.socreRewardIds[i];
            // A claimed box is shown open even when the score has since dropped below its key. An
            // unclaimed box becomes claimable once score ≥ key.
            int state = 0;//0:关闭 1：可领取 2：已领取
            if (activityData.receiveSet.contains(i))
            {
                state = 2;
            }
            else if (score >= configData.key)
            {
                state = 1;
            }

            // Box icon arrays are indexed by reward position, so they need at least as many
            // entries as socreRewardIds.
            string[] box = _mainConfig.boxIcons;
            string[] boxOpen = _mainConfig.boxOpenIcons;
            //icon
            element.Image_box.load(box[i]);
            //openIcon
            element.Image_box_open.load(boxOpen[i]);
            element.effect.setActive(false);
            element.Image_box.setActive(true);
            element.Image_box_open.setActive(false);
            //奖励弹窗
            element.Button_box.click = () => { OnBoxClick(configData.value, element.Button_box.gameObject); };
            element.Text_val.setString(configData.key.ToString()); ;
            //根据状态刷新 奖励查看或奖励领取
            int index = i;
            switch (state)
            {
                case 1:
                    element.Button_box.click = () => { GainReward(index); };
                    element.effect.setActive(true);
                    break;
                case 2:
                    element.Image_box.setActive(false);
                    element.Image_box_open.setActive(true);
                    break;
            }
        }
        //进度条
        int receivedCount = activityData.receiveSet.Count;
        float currentValue = 0;
        if (receivedCount == _mainConfig.socreRewardIds.Length)
        {
            //已领取所有奖励
            currentValue = 1;
        }
        else
        {
            int reachedTimes = 0;
            int diffNum = 0;//分割进度差距
            int valueRemain = 0;
            // Counts thresholds reached and keeps the excess over the last one reached in loop
            // order. With keys 100, 300, 600, 1000 and score 400: reached = 2 and remainder = 100.
            for (int i = 0; i < _mainConfig.socreRewardIds.Length; i++)
            {
                var item = _mainConfig.socreRewardIds[i];
                if (score >= item.key)
                {
                    reachedTimes++;
                    valueRemain = score - item.key;
                }
            }
            if (reachedTimes >= _mainConfig.socreRewardIds.Length)
            {
                currentValue = 1;
            }
            else if (reachedTimes == 0)
            {
                diffNum = _mainConfig.socreRewardIds[reachedTimes].key;
                valueRemain = score;
                currentValue = valueRemain / (float)diffNum / _mainConfig.socreRewardIds.Length;
            }
            else
            {
                // Continuing the example: diff = 600 - 300 = 300, so value = 100/300/4 + 2/4 ≈
                // 0.583. A score of 50 with no threshold reached gives 50/100/4 = 0.125.
                diffNum = _mainConfig.socreRewardIds[reachedTimes].key - _mainConfig.socreRewardIds[reachedTimes - 1].key;
                currentValue = valueRemain / (float)diffNum / _mainConfig.socreRewardIds.Length + reachedTimes / (float)_mainConfig.socreRewardIds.Length;
            }
        }
        _model.Slider.SetManualValue(currentValue);
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <param name="index"></param>
    private void GainReward(int index)
    {
        if (!_clickTimePassData.isOver())
        {
            return;
        }
        _clickTimePassData.reStart();
        if (!hme.hsystem.checkOnline(true))
        {
            Close();
            return;
        }
        if (_isActivityEnd)
        {
            return;
        }

        LogGainReward(index);
        ReceiveCommunityTeamTreasureScoreRewardRequest.create(index).send();
    }

    /// <summary>
    /// Turns the reward's item pairs into bag items for the tooltip anchored on the clicked box.
    /// </summary>
    private void OnBoxClick(int rewardId, GameObject go)
    {
        DIntData[] rewards = RewardConfig.get(rewardId).items;
        SList<ItemData> items = new SList<ItemData>();
        foreach (var item in rewards)
        {
            items.add(((Player)me).bag.createItem(item.key, item.value));
        }
        HGameUI.itemTips.showTips(this, items, go);
    }

    /// <summary>
    /// Order matters: layout first, then help, ranking pages, reward bar, and the group score.
    /// _isFlyingScore is cleared just before LoadGroupScore so a stale flag cannot block the
    /// redraw.
    /// </summary>
    private void RefreshData()
    {
        CheckCanJoin();
        CheckHelp();
        RefreshRanking();
        OnRefreshReward();
        _isFlyingScore = false;
        LoadGroupScore();
        _enterLevelBtnViewTool.RefreshLevel();
    }

    /// <summary>
    /// This is also the COMMUNITY_BADGE listener. When community data is missing it asks for the
    /// community summary and returns, and it runs again when that event fires.
    /// </summary>
    private void OnRefreshBadges()
    {
        if (_communityBadgesView == null)
        {
            _communityBadgesView = new CommunityBadgesView(_model.communityBadgesView);
        }
        CommunityData community = Singleton<CommunityControl>.Instance.GetCommunityData();
        if (community == null)
        {
            //没数据了
            GetCommunitySimpleInfoRequest.create().send();
            return;
        }
        _communityBadgesView.UpdateBadges(community.communityBadge);
        _model.Text_community_name.setString(community.name);
    }

    private void C2S_GetActivity()
    {
        var request = GetCommunityActivityDataRequest.create(_activityId);
        request.send();
    }

    private SList<TeamTreasureInfo> _dataList = new SList<TeamTreasureInfo>();
    private int _selfIndex = 1;
    /// <summary>
    /// Shared click debounce for entering the level, joining and claiming boxes.
    /// </summary>
    private TimePassData _clickTimePassData = TimePassData.createForOver(100);

    /// <summary>
    /// 获得奖励
    /// </summary>
    /// <param name="rewardId"></param>
    public void LogRewardAchieve(int rewardId)
    {
        if (!CheckHasCommunity())
        {
            return;
        }
        if (!hme.hactivity.checkCanJoinActivityForHasJoin(_activityId, false, true, false))
        {
            return;
        }
        ActivityData activity = hme.hactivity.getActivity(_activityId);
        if (activity == null)
        {
            return;
        }
        long seconds = (DateControl.getTimeMillis() - activity.config.startTimeT.getPrevTime()) / 1000;
        EventTracker.Instance().Add("community_id", hme.community.getHPartData().communityID).Add("reward_id", rewardId).Add("time", seconds).LogEvent("community_teamtreasure_reward_achieve");
    }

    /// <summary>
    /// Maps a box index to the reward id stored as the config entry's value.
    /// </summary>
    private void LogGainReward(int rewardIndex)
    {
        DIntData config = _mainConfig.socreRewardIds[rewardIndex];
        LogReward(config.value);
    }

    private void LogReward(int rewardId)
    {
        EventTracker.Instance().Add("community_id", hme.community.getHPartData().communityID).Add("reward_id", rewardId).LogEvent("community_teamtreasure_reward_claim");
    }

    private void Close()
    {
        hide();
    }

    int _activityId = FunctionConfig.Community_team_treasure;

    protected override void onRefreshLanguage()
    {
        _model.Text_desc.setString(GTextEnum.Teamtreasure_tips_collect);
        _model.Text_start.setString(GTextEnum.Join_activity);
    }

    private bool _isActivityEnd = false;

    /// <summary>
    /// Setting _isActivityEnd blocks further claims and makes CheckCanJoin skip the join view. If
    /// the hide time has already passed, an end alert is shown and the panel closes immediately.
    /// </summary>
    protected override void onActivityEnd()
    {
        _isActivityEnd = true;
        GActivityConfig config = GActivityConfig.getG(_activityId);
        if (config == null)
        {
            return;
        }
        long nowTime = DateControl.getTimeMillis();
        if (config.cantSeeTimeT.getNextTime() - nowTime <= 0)
        {
            HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, hide);
            hide();
        }
    }

    /// <summary>
    /// Ascending score thresholds for the group-score bar; the last one is treated as the full
    /// total.
    /// </summary>
    SList<int> needScoreDic;
    bool _isFlyingScore;
    /// <summary>
    /// Delays in milliseconds for the gift entrance, matching how setTimeOut is used below.
    /// </summary>
    private const int ShowGiftEffect = 200;
    private const int ShowGiftDelay = 100;
    private const int ShowGiftInterval = 150;
    private const int ShowGiftFadeTime = 150;
    /// <summary>
    /// Height of a full group-score bar. Each threshold gets an equal part of it.
    /// </summary>
    private const float GroupScoreFullHeight = 570f;
    private const float ImageMaxScale = 1.3f;
    private const float ImageMaxScaleTime = 0.5f;
    private Tweener _maxTweener;
    private SList<UIElement_klondikeScoreGift> _giftElements = new SList<UIElement_klondikeScoreGift>();

    /// <summary>
    /// Skipped while a score fly-in is playing. A pending scoreToShow plays the animated gain once
    /// and is then reset to 0; otherwise the bar, text and steady effect are set straight from the
    /// current score.
    /// </summary>
    private void LoadGroupScore()
    {
        if (_isFlyingScore)
        {
            return;
        }
        var levelId = hme.hrole.getHPartData().levelLevel;
        var score = ((Player)hme).role.getCurrency(CurrencyType.KlondikeGroupScore);
        var dic = GCommunityConfig.scoreSectionTool.sectionToolDic.get(_activityId);
        int num = needScoreDic.Count;
        int total = needScoreDic[num - 1];
        if (hme.community.scoreToShow > 0)
        {
            ShowScore(hme.community.scoreToShow, total);
            hme.community.scoreToShow = 0;
        }
        else
        {
            var progress = score / (float)total;
            // The steady glow shows only while progress lies strictly between the global flash
            // bounds.
            if (progress > GGlobal.progressFlashMin && progress < GGlobal.progressFlashMax)
            {
                _model.Effect_score_up.setActive(false);
                _model.Effect_score_keep.setActive(true);
            }
            else
            {
                _model.Effect_score_up.setActive(false);
                _model.Effect_score_keep.setActive(false);
            }
            float currentHeight = GetScoreHeight(score);
            _model.slider_groupScore.transform.sizeDelta = new Vector2(_model.slider_groupScore.transform.sizeDelta.x, currentHeight);
            _model.Text_groupScore.setString(NumberUtil.SimplifyNumberLength(score, 3) ?? "");
            _model.Effect_score_keep.transform.localPosition = new Vector3(0, currentHeight);
        }
        var valueHeight = GroupScoreFullHeight / num;

        // The first call after entering builds one gift per threshold, each placed at a height of
        // segment × (i + 1) + 10. Later calls only refresh the open or closed icon and the pulse
        // of existing gifts.
        if (_giftElements.Count <= 0)
        {
            for (int i = 0; i < num; i++)
            {
                var target = needScoreDic[i];
                var reward = dic.get(target).get(levelId);
                var height = valueHeight * (i + 1) + 10f;
                var element = CreateGiftElement(height, i, score, target, reward);
                // Gifts start transparent at 0.1 scale and are revealed one by one. Gift i appears
                // at open-animation time + 200 + i × 150 ms, so the third gift appears 500 ms
                // after the panel's open animation.
                element.Image.image.color = new Color(1, 1, 1, 0);
                element.Image.transform.localScale = Vector3.one * 0.1f;
                // Remembers whether CreateGiftElement turned the claimable effect on, so it can be
                // restored once the gift has scaled in.
                bool isEffectActive = element.eff.gameObject.activeSelf;
                element.eff.setActive(false);
                element.Effect_tail.setActive(false);
                // Only the first gift gets a tail effect that flies along a quadratic path just
                // before the gifts appear.
                if (i == 0)
                {
                    setTimeOut(() =>
                        {
                            var t = element.Effect_tail;
                            t.setActive(true);
                            Vector3[] positions = CardUtility.CalculateQuadraticParameter(new Vector2(500, 200), Vector3.zero, new Vector2(100, -100));
                            t.transform.DOLocalPath(positions, 0.2f);
                        },
                        GGlobal.uiOpenCloseAnimationTime - ShowGiftDelay);
                }
                //逐个显示
                setTimeOut(() =>
                {
                    element.Image.image.DOFade(1, 0.15f);
                    element.Image.transform.DOScale(1, 0.15f).OnComplete(() => { element.eff.setActive(isEffectActive); });
                }, GGlobal.uiOpenCloseAnimationTime + ShowGiftEffect + i * ShowGiftInterval);
                _giftElements.add(element);
            }
        }
        else
        {
            for (int i = 0; i < _giftElements.Count; i++)
            {
                var target = needScoreDic[i];
                var element = _giftElements[i];
                var anim = element.Button.transform.GetComponent<Animator>();
                anim.enabled = false;
                element.eff.setActive(false);
                element.Image.load(hme.community.IsGetPointReward(i) ? GGlobal.cardSolitaireGroupRewardOpen : GGlobal.cardSolitaireGroupRewardClose);
                // The pulse animator and effect run only for gifts that are reached but not yet
                // claimed.
                if (score >= target && !hme.community.IsGetPointReward(i))
                {
                    anim.enabled = true;
                    element.eff.setActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Maps a score to a bar height piecewise linearly across equal segments. With thresholds 100,
    /// 300, 600 (190 per segment) and score 200: segment 1, so 190 + 190 × (200 - 100) / (300 -
    /// 100) = 285. Scores above the last threshold give the full 570.
    /// </summary>
    private float GetScoreHeight(long score)
    {
        float currentHeight;
        float valueHeight = GroupScoreFullHeight / needScoreDic.Count;
        int targetIndex = needScoreDic.Count;
        for (int i = 0; i < needScoreDic.Count; i++)
        {
            if (score <= needScoreDic[i])
            {
                targetIndex = i;
                break;
            }
        }

        if (targetIndex == needScoreDic.Count)
        {
            //已满
            currentHeight = GroupScoreFullHeight;
        }
        else
        {
            float currentHeight1 = valueHeight * targetIndex;
            long groupTargetNum = needScoreDic[targetIndex];
            long groupLastTarget = 0;
            if (targetIndex != 0)
            {
                groupLastTarget = needScoreDic[targetIndex - 1];
            }
            float currentHeight2 = valueHeight * (score - groupLastTarget) / (float)(groupTargetNum - groupLastTarget);
            currentHeight = currentHeight1 + currentHeight2;
            currentHeight = MathUtils.clamp(currentHeight, 0, GroupScoreFullHeight);
        }

        return currentHeight;
    }

    /// <summary>
    /// Clones the gift template under the group-score progress node at height y. A claimed gift
    /// gets no click handler at all.
    /// </summary>
    private UIElement_klondikeScoreGift CreateGiftElement(float y, int index, long currentScore, long score, int reward)
    {
        RectTransform clone = GameObject.Instantiate(_model.klondikeScoreGift.transform, _model.progress_groupScore.transform);
        UIElement_klondikeScoreGift gift = new UIElement_klondikeScoreGift();
        gift.init(clone.gameObject);
        gift.setActive(true);
        gift.transform.anchoredPosition = new Vector2(gift.transform.anchoredPosition.x, y);
        var anim = gift.Button.transform.GetComponent<Animator>();
        anim.enabled = false;
        gift.eff.setActive(false);
        gift.Image.load(hme.community.IsGetPointReward(index) ? GGlobal.cardSolitaireGroupRewardOpen : GGlobal.cardSolitaireGroupRewardClose);
        gift.Image_board.load(GGlobal.klondikeScoreGiftBoardPath);
        gift.Text_number.setString(NumberUtil.SimplifyNumberLength(score, 3) ?? "");
        if (currentScore >= score && !hme.community.IsGetPointReward(index))
        {
            anim.enabled = true;
            gift.eff.setActive(true);
        }
        if (hme.community.IsGetPointReward(index))
        {
            return gift;
        }
        gift.Button.click = () =>
        {
            // Reads the live currency at click time: enough score claims the gift if it is still
            // unclaimed and the player is online; too little shows the reward contents instead.
            if (((Player)hme).role.getCurrency(CurrencyType.KlondikeGroupScore) >= score)
            {
                if (hme.community.IsGetPointReward(index))
                {
                    return;
                }
                if (!hme.hsystem.checkOnline(true))
                {
                    return;
                }
                hme.community.SingleScoreRewardRequest(index);
            }
            else
            {
                HGameUI.itemTips.showTips(this, RewardConfig.get(reward).getShowItems(), gift.Button.gameObject, true, true);
            }
        };
        return gift;
    }

    /// <summary>
    /// Called on exit, so the next LoadGroupScore rebuilds the gifts and replays their entrance.
    /// </summary>
    private void DestroyGifts()
    {
        for (int i = 0, len = _giftElements.Count; i < len; i++)
        {
            GameObject.Destroy(_giftElements[i].gameObject);
        }

        _giftElements.clear();
    }

    /**
	 * 收到每一格的积分奖励
	 */
    private void OnReceiveGroupScoreReward(object obj)
    {
        int index;
        if (obj is int) {
            index = (int)obj;
        } else {
            return;
        }
        var levelId = hme.hrole.getHPartData().levelLevel;
        var reward = GCommunityConfig.scoreSectionTool.GetRewardIDByIndex(_activityId, index, levelId);
        LogReward(reward);

        try
        {
            // Builds a dark, 70%-opaque overlay from a 1×1 rect scaled to the screen size. It
            // stays hidden until the spine asset has loaded.
            var mask = new GameObject();
            mask.AddComponent<Image>().color = new Color(0, 0, 0, 0.7f);
            mask.transform.parent = _model.transform;
            RectTransform rt = mask.transform as RectTransform;
            if (rt != null)
            {
                rt.sizeDelta = new Vector2(1, 1);
            }
            mask.transform.localScale = new Vector3(BaseSetting.Real_Width, BaseSetting.Real_Height, 1);
            mask.transform.localPosition = new Vector3(1, 1, 1);
            mask.SetActive(false);
            LoadControl.loadOne(GGlobal.cardSolitaireGroupRewardSpine,
                () =>
            {
                var spineAnim = new GameObject();
                var cs = spineAnim.AddComponent<Spine.Unity.SkeletonGraphic>();
                var trans = cs.transform;
                trans.parent = _model.transform;
                trans.localScale = new Vector3(1.2f, 1.2f, 1);
                trans.localPosition = Vector3.zero;
                cs.gameObject.SetActive(true);
                cs.skeletonDataAsset = LoadControl.getResource(GGlobal.cardSolitaireGroupRewardSpine) as Spine.Unity.SkeletonDataAsset;
                cs.Initialize(false);
                mask.SetActive(true);
                cs.gameObject.SetActive(true);
                // Plays the claim animation once. On completion it destroys the spine object and
                // the mask, shows the reward popup, and redraws the group score so the gift
                // appears claimed.
                cs.AnimationState.SetAnimation(0, GGlobal.cardSolitaireGroupRewardSpineAction, false).Complete += (entry) =>
                {
                    cs.gameObject.SetActive(false);
                    mask.SetActive(false);
                    GameObject.Destroy(spineAnim);
                    GameObject.Destroy(mask);
                    HGameUI.awesomeItem.show(RewardConfig.get(reward).getShowItems());
                    LoadGroupScore();
                };
            });
        }
        catch (Exception e)
        {
            Ctrl.localLogError(e);
            HGameUI.awesomeItem.show(RewardConfig.get(reward).getShowItems());
        }
    }

    /// <summary>
    /// score is the newly gained amount. The bar first shows the pre-gain value (current - score),
    /// then 10 icons fly from the enter-level button to the bar. The displayed value tweens up to
    /// the current score over num × interval = 2 s.
    /// </summary>
    private void ShowScore(long score, long total)
    {
        _isFlyingScore = true;
        const int num = 10;
        const float speed = 1000;
        const float interval = 0.2f;
        const float delay = 0.01f;
        var groupScore = ((Player)hme).role.getCurrency(CurrencyType.KlondikeGroupScore);
        var currentScore = groupScore - score;
        var height = GetScoreHeight(currentScore);
        _model.slider_groupScore.transform.sizeDelta = new Vector2(_model.slider_groupScore.transform.sizeDelta.x, height);
        _model.Text_groupScore.setString(NumberUtil.SimplifyNumberLength(currentScore, 3) ?? "");
        _model.Effect_score_keep.transform.localPosition = new Vector3(0, height);
        FlyIcon(_model.enterLevelBtnView.transform.position, _model.progress_groupScore.transform, _model.progress_groupScore.transform.localPosition + new Vector3(-10, height), num, GGlobal.cardSolitairePointsIcon, Vector3.one, out var time,
            () =>
        {
            _isFlyingScore = false;
        }, speed, interval, delay, "icon");
        // Starts the tween after one flight duration, roughly when the first icon lands, while the
        // rest are still arriving.
        setTimeOut(
            () =>
        {
            _model.Effect_score_up.setActive(true);
            _model.Effect_score_keep.setActive(false);
            _model.Effect_score_up.transform.localPosition = new Vector3(0, height);
            DOTween.To(() => { return currentScore; },
                       s =>
                       {
                           var height = GetScoreHeight(s);
                           _model.slider_groupScore.transform.sizeDelta = new Vector2(_model.slider_groupScore.transform.sizeDelta.x, height);
                           _model.Effect_score_up.transform.localPosition = new Vector3(0, height);
                           _model.Text_groupScore.setString(NumberUtil.SimplifyNumberLength(s, 3) ?? "");
                       },
                groupScore,
                num * interval).OnComplete(
                    () =>
                {
                    var progress = groupScore / (float)total;
                    if (progress > GGlobal.progressFlashMin && progress < GGlobal.progressFlashMax)
                    {
                        _model.Effect_score_up.setActive(false);
                        _model.Effect_score_keep.setActive(true);
                    }
                    else
                    {
                        _model.Effect_score_up.setActive(false);
                        _model.Effect_score_keep.setActive(false);
                    }
                    float currentHeight = GetScoreHeight(groupScore);
                    _model.Effect_score_keep.transform.localPosition = new Vector3(0, currentHeight);
                });
        },
        (int)(time * 1000));
    }

    /// <summary>
    /// Creates num hidden icons at the world start position. Icon i is shown at i × interval +
    /// delay seconds, moves to end with an InCubic ease, vibrates lightly and destroys itself on
    /// arrival.
    /// </summary>
    private void FlyIcon(Vector3 start, Transform parent, Vector3 end, int num, string iconPath, Vector3 scale, out float duration, Action callback = null, float speed = 1000, float interval = 0.05f, float delay = 0.01f, string name = "icon")
    {
        duration = 0;
        for (int i = 0; i < num; i++)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent);
            go.AddComponent<ImageLoader>().load(iconPath);
            Transform t = go.transform;
            t.position = start;
            t.localScale = scale;
            go.SetActive(false);
            // Measured in the parent's local space after reparenting, the same space as end. With
            // a distance of 800 and a speed of 1000 each flight takes 0.8 s.
            float distance = Vector3.Distance(t.localPosition, end);
            var currentDuration = distance / speed;
            duration = currentDuration;
            float time = duration;
            setTimeOut(() =>
                       {
                           go.SetActive(true);
                           go.transform.DOLocalMove(end, time).SetEase(Ease.InCubic).OnComplete(() =>
                           {
                               VibrationControl.play(VibrationType.VERY_LIGHT_IMPACT);
                               GameObject.Destroy(go);
                           });
                       },
                       (int)(i * interval * 1000 + delay * 1000));
        }
        // The callback fires at num × interval + duration seconds; with 10 icons, a 0.2 s interval
        // and 0.8 s flights that is 2.8 s.
        setTimeOut(() => { callback?.Invoke(); }, (int)((num * interval + duration) * 1000));
    }

    /// <summary>
    /// Resets the self row offset and destroys the gifts, so each entry rebuilds them. The reward
    /// boxes survive until dispose.
    /// </summary>
    protected override void onExit()
    {
        base.onExit();
        _selfPosY = 0;
        HGameC.redPoint.refreshOne(ArrowConfig.activityInvite);
        DestroyGifts();
    }

    /// <summary>
    /// Releases the level button tool and destroys the reward box clones. After this the panel
    /// cannot redraw its rewards without rebuilding them.
    /// </summary>
    protected override void dispose()
    {
        base.dispose();
        _communityBadgesView = null;
        _enterLevelBtnViewTool.Dispose();
        _enterLevelBtnViewTool = null;
        foreach (var item in _rewardItems)
        {
            UIObject uiObj = item;
            GameObject.Destroy(uiObj.gameObject);
            uiObj.doDispose();
        }
        _rewardItems.clear();
    }
}
