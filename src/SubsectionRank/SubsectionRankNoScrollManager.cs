/*
 * Drives a horizontal, fixed-layout ranking list for one function id. It turns the player's cached
 * page of rank data into rank rows, binds them to a recycling scroll view, and keeps a separate
 * self widget that follows the player's slot. Call InitUi first to capture the widgets and measure
 * item and view widths, then OnEnter to show a placeholder self row and build the list.
 * OnFuncRefreshSubsectionPageShow rebuilds the rows when page data for this function arrives.
 * Every row, the self widget included, is styled by ShowRankItem and passed to the registered show
 * callback, while scrolling feeds ShowBigSelf to reposition the self widget.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

namespace SubsectionRank
{
    /// <summary>
    /// 无滑动排行榜管理器
    /// </summary>
    /// <typeparam name="T">ScrollView的item类型</typeparam>
    public class SubsectionRankNoScrollManager<T> : ISubsectionRankManager<T> where T : UIElement, new()
    {
        /// <summary>
        /// Supplies the background, border and gift asset names for ranks 1 to 3 and the final
        /// scale of the self widget.
        /// </summary>
        private readonly SubsectionRankUtil _util;

        private readonly int _functionId;
        /// <summary>
        /// Reward configs of this function, sorted by id. When there are at least three, entries 0,
        /// 1 and 2 supply the rewards for ranks 1, 2 and 3.
        /// </summary>
        private readonly List<GSubsectionRankRewardConfig> _rankingRewards;

        private UISScrollView<T> _scrollView;
        private T _self;
        private UIText _pointToRank;
        /// <summary>
        /// Receives the grid index of the row being drawn, or -1 when the row is the separate self
        /// widget.
        /// </summary>
        private Action<int, SubsectionRankUtil.RankShowData> _showItemCallback;

        private SubsectionRankUtil.RankItem _selfData;
        /// <summary>
        /// X offset of the player's slot from the start of the content, in item widths, before any
        /// scrolling is applied.
        /// </summary>
        private float _selfPosition;
        /// <summary>
        /// Once set through UpdateState, ShowList stops refreshing the list.
        /// </summary>
        private bool _isTimesUp = false;


        /// <summary>
        /// In a level rank, a header entry with number -2 comes before the real rows and shifts
        /// every slot by one.
        /// </summary>
        private bool _isLevelRank = false;
        private bool _isInit = false;
        /// <summary>
        /// Only true between OnEnter and OnExit. InitScroll does nothing while it is false.
        /// </summary>
        private bool _onShow = false;

        private float _itemWidth;
        /// <summary>
        /// Number of whole items that fit in the view, for example 1000 / 200 = 5.
        /// </summary>
        private int _screenItemNum;
        /// <summary>
        /// Rounded-up half of the visible count: 5 gives 3 and 4 gives 2.
        /// </summary>
        private int _screenMiddleNum;
        /// <summary>
        /// Shifts a content position so that slot 1 lands on the centre of the first visible item.
        /// </summary>
        private float _selfOffset;

        private float _selfY;
        private float _selfMiddle;
        /// <summary>
        /// Clamp bounds for the self widget: the view edges moved in by half an item, then widened
        /// by 30 on each side.
        /// </summary>
        private float _selfLeft;
        private float _selfRight;

        public SubsectionRankNoScrollManager(SubsectionRankUtil util, int functionId)
        {
            _util = util;
            _functionId = functionId;
            LongObjectMap<GSubsectionRankRewardConfig> configs = GSubsectionRankRewardConfig.getGDic();
            // Only configs whose functionID matches are kept, so the rank-to-reward lookups below
            // see this function's tiers alone.
            _rankingRewards = configs.Where(config => config.functionID == _functionId).OrderBy(config => config.id).ToList();

            _isInit = false;
        }

        private HPlayer _hme => HGameC.player;

        /// <summary>
        /// Rows bound to the scroll view. Indices match the scroll view's data indices, including
        /// the level-rank header.
        /// </summary>
        private readonly ShineEngine.SList<SubsectionRankUtil.RankItem> _dataList = new ShineEngine.SList<SubsectionRankUtil.RankItem>();



        /// <summary>
        /// Must run before OnEnter, which logs an error and does nothing while the manager is
        /// uninitialised.
        /// </summary>
        public void InitUi(UISScrollView<T> scrollView, T self, UIText text = null)
        {
            _scrollView = scrollView;
            _self = self;
            _pointToRank = text;

            _isInit = true;
            float viewWidth = scrollView.transform.sizeDelta.x;
            float viewX = scrollView.transform.localPosition.x;
            // One slot is an item's width plus the scroll view's horizontal spacing. All slot
            // maths uses this step.
            _itemWidth = self.transform.sizeDelta.x + scrollView.scrollView.getHorizontalSpace();
            _screenItemNum = (int)(viewWidth / _itemWidth);
            _screenMiddleNum = (_screenItemNum + 1) / 2;
            _selfOffset = -viewWidth / 2 - _itemWidth / 2 - scrollView.scrollView.getHorizontalSpace() / 2;

            _selfY = self.transform.localPosition.y;
            _selfMiddle = viewX;
            _selfLeft = viewX - viewWidth / 2 + _itemWidth / 2 - 30;
            _selfRight = viewX + viewWidth / 2 - _itemWidth / 2 + 30;
        }

        public void OnEnter(bool isShowSelf = true, bool isLevelRank = false, bool isFirstEffect = true, int moveTime = 0, int moveDelay = 0)
        {
            
            if (!_isInit)
            {
                Ctrl.localLogError("排行榜没有初始化，functionId:" + _functionId);
                return;
            }
            _onShow = true;

            // Stays hidden until OnFuncRefreshSubsectionPageShow has rows to bind.
            _scrollView.setActive(false);
            if (isShowSelf)
            {
                var role = _hme.role;
                // Placeholder shown before real data arrives: number -1 and count 0, so no rank
                // tier applies unless a range config starts at or below -1.
                SubsectionRankUtil.RankItem selfItem = new SubsectionRankUtil.RankItem()
                {
                    isSelf = true,
                    number = -1,
                    count = 0,
                    role = (HRoleShowData)role.createRoleShowData(),
                    nickname = role.name
                };
                ShowRankItem(-1, selfItem);
                _self.setActive(true);
            }
            else
            {
                _self.setActive(false);
            }

            _isLevelRank = isLevelRank;
            ShowList();

            if (_pointToRank != null)
            {
                var tool = _hme.func.getSubsectionPageShowTool(_functionId);
                if (tool == null) return;
                var pageRankList = tool.getList();
                // The prompt text is shown only when the cached page holds no entries.
                if (pageRankList == null || pageRankList.Count == 0)
                {
                    _pointToRank.setActive(true);
                    _pointToRank.setString(GTextEnum.PointToRank);
                }
                else
                {
                    _pointToRank.setActive(false);
                }
            }
        }


        public void UpdateState(bool isTimesUp)
        {
            _isTimesUp = isTimesUp;
        }

        public void SetShowItemCallback(Action<int, SubsectionRankUtil.RankShowData> showItemCallback)
        {
            _showItemCallback = showItemCallback;
        }

        /// <summary>
        /// Event handler and rebuild path. The args value, when given, is an int array whose first
        /// element is the function id of the refreshed page.
        /// </summary>
        public void OnFuncRefreshSubsectionPageShow(object args = null)
        {
            if (args != null)
            {
                int[] param = (int[])args;
                // Events for other ranking functions are ignored.
                if (param.Length > 0 && param[0] != _functionId)
                    return;
            }
            if (_scrollView == null || _scrollView.transform == null)
            {
                return;
            }
            var tool = _hme.func.getSubsectionRankTool(_functionId);
            var pageTool = tool?.getPageShowTool();
            var pageRankList = pageTool?.getList();
            // An empty page returns early and leaves the previously bound rows in place.
            if (pageRankList == null || pageRankList.Count == 0)
                return;
            _dataList.clear();
            if (_isLevelRank)
                _dataList.add(new SubsectionRankUtil.RankItem() { number = -2, isSelf = false });
            for (int i = 0; i < pageRankList.Count; i++)
            {
                var data = pageRankList[i];
                // Rank numbers come from the page order, 1-based, not from the data itself.
                var item = new SubsectionRankUtil.RankItem() { number = i + 1, isSelf = false };
                if (data is RobotPlayerRankData robotPlayerRankData)
                {
                    var robotConfig = GRobotRankConfig.getG(robotPlayerRankData.id);
                    // If no robot config is found, the row keeps a default count and has no name.
                    if (robotConfig != null)
                    {
                        item.count = robotPlayerRankData.value;
                        item.nickname = robotConfig.name;
                        item.avatar = robotConfig.avatar;
                    }
                }
                else if (data is PlayerRankData playerData)
                {
                    if (playerData.showData.playerID == _hme.hrole.playerID)
                        item.isSelf = true;
                    item.count = playerData.value;
                    if (playerData.showData is HRoleShowData roleData)
                    {
                        item.nickname = roleData.name;
                        item.role = roleData;
                    }
                }
                _dataList.add(item);
            }

            _scrollView.setDataAction(UpdateList);
            _scrollView.setDataList(_dataList);
            _scrollView.setActive(true);

            // Without a self widget, scroll tracking is simply registered.
            if (_self == null || _self.transform == null)
            {
                InitScroll();
                return;
            }
            _selfData = _dataList.FirstOrDefault(d => d.isSelf);
            if (_selfData != null)
            {
                _self.setActive(true);
                // For example, number 4 in a level rank gives 5 item widths, because the header
                // takes slot 0.
                _selfPosition = (_selfData.number + (_isLevelRank ? 1 : 0)) * _itemWidth;
                ShowRankItem(-1, _selfData);
                ScrollShowList();
                return;
            }

            // The player is ranked but not on this page. The self widget is placed one slot past
            // the end of the list and then clamped to the right edge.
            if (tool.getRankData() != null)
            {
                var role = _hme.role;
                _selfData = new SubsectionRankUtil.RankItem()
                {
                    isSelf = true,
                    number = tool.getRank(),
                    count = tool.getRankData().value,
                    role = (HRoleShowData)role.createRoleShowData(),
                    nickname = role.name
                };
                _self.setActive(true);
                _selfPosition = (_dataList.Count + 1) * _itemWidth;
                ShowRankItem(-1, _selfData);
                InitScroll();
                ShowBigSelf(0);
                return;
            }

            InitScroll();
        }

        private void ShowBigSelf(float position)
        {
            if (_util == null || _self == null || _self.transform == null)
                return;
            // Example with view width 1000, item width 200, no spacing and view x 0: offset -600.
            // Rank 1 at scroll 0 gives 200 - 0 - 600 = -400, the centre of the first slot. Rank 10
            // gives 1400 and is clamped to the right bound of 430.
            float targetPosition = _selfPosition - position + _selfOffset + _selfMiddle;
            if (targetPosition > _selfRight)
                targetPosition = _selfRight;
            if (targetPosition < _selfLeft)
                targetPosition = _selfLeft;
            _self.transform.localPosition = new Vector3(targetPosition, _selfY, 0);
        }

        private void LoadNewRanking()
        {
        }

        public void ShowList()
        {
            if (_isTimesUp) return;
            PlayerSubsectionRankTool tool = _hme.func.getSubsectionRankTool(_functionId);
            if (tool == null) return;

            PlayerSubsectionPageShowTool pageTool = tool.getPageShowTool();
            var pageRankList = pageTool.getList();
            // The cached page is rendered at once if present. The page tool is then closed and
            // reset to page 0.
            if (pageRankList != null && pageRankList.Count != 0)
                OnFuncRefreshSubsectionPageShow();
            pageTool.closePage();
            pageTool.setCurrentPage(0);
        }

        private void ShowRankItem(int index, SubsectionRankUtil.RankItem data)
        {
            SubsectionRankUtil.RankShowData showData = new SubsectionRankUtil.RankShowData()
            {
                isSelf = data.isSelf,
                number = data.number,
                role = data.role,
                avatar = data.avatar,
                nickname = data.nickname,
                count = data.count
            };
            // The fixed top-three styles are used only when at least three reward tiers exist.
            // Ranks past 3, and the -1 or -2 numbers, get the normal background.
            if (_rankingRewards.Count >= 3)
            {
                switch (data.number)
                {
                    case 1:
                        showData.rankingBg = _util.RANKING_BG_LEVEL1;
                        showData.rankingBorder = _util.RANKING_BORDER_LEVEL1;
                        showData.rankingGift = _util.RANKING_GIFT_LEVEL1;
                        showData.rankingReward = RewardConfig.get(_rankingRewards[0].rewardID).getShowItems();
                        break;
                    case 2:
                        showData.rankingBg = _util.RANKING_BG_LEVEL2;
                        showData.rankingBorder = _util.RANKING_BORDER_LEVEL2;
                        showData.rankingGift = _util.RANKING_GIFT_LEVEL2;
                        showData.rankingReward = RewardConfig.get(_rankingRewards[1].rewardID).getShowItems();
                        break;
                    case 3:
                        showData.rankingBg = _util.RANKING_BG_LEVEL3;
                        showData.rankingBorder = _util.RANKING_BORDER_LEVEL3;
                        showData.rankingGift = _util.RANKING_GIFT_LEVEL3;
                        showData.rankingReward = RewardConfig.get(_rankingRewards[2].rewardID).getShowItems();
                        break;
                    default:
                        showData.rankingBg = _util.RANKING_BG_NORMAL;
                        break;
                }
            }

            // An empty level-1 gift name switches to range tiers. These replace any gift and
            // reward set above with the icon and reward of the first tier that contains the rank.
            if (string.IsNullOrEmpty(_util.RANKING_GIFT_LEVEL1) && _rankingRewards.Count > 0)
            {
                showData.rankingGift = "";
                showData.rankingReward = null;
                bool rewardShowed = false;
                foreach (GSubsectionRankRewardConfig reward in _rankingRewards)
                {
                    // Ranges are half-open. A tier with rankMin 4 and rankMax 10 covers ranks 4 to
                    // 9.
                    if (reward.rankMin <= data.number && data.number < reward.rankMax)
                    {
                        showData.rankingGift = reward.rewardIcon;
                        showData.rankingReward = RewardConfig.get(reward.rewardID).getShowItems();
                        rewardShowed = true;
                        break;
                    }
                }
                if (!rewardShowed)
                {
                    GSubsectionRankRewardConfig last = _rankingRewards[_rankingRewards.Count - 1];
                    // The last tier also covers its own rankMax, so rank 10 still matches a final
                    // 4 to 10 tier.
                    if (data.number == last.rankMax)
                    {
                        showData.rankingGift = last.rewardIcon;
                        showData.rankingReward = RewardConfig.get(last.rewardID).getShowItems();
                    }
                }
            }

            // Any drawn row hides the prompt text.
            _pointToRank?.setActive(false);
            _showItemCallback?.Invoke(index, showData);
        }


        private void UpdateList(int itemIndex, int dataIndex)
        {
            var grid = _scrollView.getGrid(itemIndex);
            var data = _dataList[dataIndex];
            // The player's own row is hidden in the list because the separate self widget stands
            // in for it.
            if (data.isSelf)
            {
                grid.setActive(false);
            }
            else
            {
                ShowRankItem(itemIndex, data);
            }
        }

        private void ScrollShowList()
        {
            var scrollView = _scrollView;
            float position;
            // With 5 visible items, a middle of 3 and 20 rows: rank 2 gives 0, rank 18 (above 17)
            // gives the end at 15 widths, and rank 10 gives 7 widths, which centres it.
            if (_selfData.number < _screenMiddleNum
                || _dataList.Count < _screenItemNum)
            {
                position = 0;
            }
            else if (_selfData.number > _dataList.Count - _screenMiddleNum - (_isLevelRank ? 1 : 0))
            {
                position = (_dataList.Count - _screenItemNum) * _itemWidth;
            }
            else
            {
                position = (_selfData.number - _screenMiddleNum + (_isLevelRank ? 1 : 0)) * _itemWidth;
            }
            InitScroll();
            scrollView.scrollView.setScrollPosion(position);
            // Stores the player's displayed rank under key 1 of this function's saved values.
            _hme.hsystem.setFuncSaveKeepIntInt(_functionId, 1, _selfData.number);
        }

        private void InitScroll()
        {
            if (!_onShow || _scrollView == null || _scrollView.scrollView == null)
                return;
            // Tweens the self widget to its final scale over 0.2 seconds.
            if (_self != null && _self.transform != null)
                _self.transform.DOScale(Vector3.one * _util.SELF_ITEM_FINAL_SCALE, 0.2f);
            // From here on, every scroll position change moves the self widget through
            // ShowBigSelf.
            _scrollView.scrollView.setScrollPosChangeAction(ShowBigSelf);
        }

        public void OnExit()
        {
            // Clearing this flag makes any later InitScroll call a no-op.
            _onShow = false;
            _hme.func.getSubsectionPageShowTool(_functionId)?.closePage();
        }
    }
}
