/*
 * Drives a horizontally scrolling ranking list with a separate floating item for the local player,
 * fed by the player's subsection page-show tool for one function id. InitUi must run before
 * OnEnter, which resets state, shows cached rows through ShowList, requests every page up to the
 * cached one and can slide the panel in from off screen. Each page reply reaches
 * OnFuncRefreshSubsectionPageShow, which rebuilds the rows, finds the player's entry and hands off
 * to ScrollShowList. When the saved rank is worse than the new one, ScrollListView, StartScroll,
 * ScrollMoveSelf and EndScroll run in turn to animate the climb, and InitScroll then re-attaches
 * the scroll listeners. All steps share the layout fields from InitUi, the saved rank in slot 1
 * and the _onShow flag that OnExit clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace SubsectionRank
{
    /// <summary>
    /// T is the item type used both for the list's grid rows and for the floating self item, so
    /// both are drawn through the same show callback.
    /// </summary>
    public class SubsectionRankManager<T> : ISubsectionRankManager<T> where T : UIElement, new()
    {
        private HPlayer _hme => HGameC.player;

        private readonly SubsectionRankUtil _util;
        private readonly int _functionId;
        private readonly List<GSubsectionRankRewardConfig> _rankingRewards;
        /// <summary>
        /// Rows given to the scroll view; on level ranks index 0 is a placeholder numbered -2, and
        /// every other row is numbered by its list position starting at 1.
        /// </summary>
        private readonly SList<SubsectionRankUtil.RankItem> _dataList = new SList<SubsectionRankUtil.RankItem>();

        private UISScrollView<T> _scrollView;
        /// <summary>
        /// Floating item for the local player, positioned apart from the grid; the player's own
        /// grid row is hidden by UpdateList.
        /// </summary>
        private T _self;
        private UIText _pointToRank;

        /// <summary>
        /// Receives the grid index (-1 for the floating self item) and the prepared display data
        /// for every item shown.
        /// </summary>
        private Action<int, SubsectionRankUtil.RankShowData> _showItemCallback;

        private SubsectionRankUtil.RankItem _selfData = null;
        /// <summary>
        /// Offset of the player's cell within the scroll content in pixels: (rank, plus 1 on level
        /// ranks) * _itemWidth, or one cell past the last row when the player is ranked but not in
        /// the loaded list.
        /// </summary>
        private float _selfPosition = 0;
        /// <summary>
        /// Set after the first ScrollShowList, which then keeps the current scroll position instead
        /// of jumping to the list end or the previously saved rank.
        /// </summary>
        private bool _isAlreadyScroll = false;
        private bool _isTimesUp = false;
        /// <summary>
        /// Holds only the most recently started tween, so OnExit and the finalizer kill that one
        /// alone.
        /// </summary>
        private Tweener _tweener = null;

        private bool _isLevelRank = false;
        private bool _isFirstEffect = false;

        private bool _isInit = false;

        /// <summary>
        /// The constructor clears this and OnEnter does not; it turns true once rows and the self
        /// item are placed, or when the first-entry slide finishes in exw.
        /// </summary>
        public bool IsReady = false;
        private bool _isLoadingRanking = false;
        /// <summary>
        /// Index of the last page requested from the page-show tool.
        /// </summary>
        private int _rankingPage = 0;
        /// <summary>
        /// Number of upcoming refresh events that carry arguments and are dropped without
        /// rebuilding, so only the last of a burst of page requests rebuilds the list.
        /// </summary>
        private int _loadingPage = 0;
        /// <summary>
        /// True while OnEnter's delayed slide-in timer is pending.
        /// </summary>
        private bool _isWaitingMove = false;
        /// <summary>
        /// True from ScrollListView until InitScroll; MoveAnimation reads it to snap the panel in
        /// place instead of sliding.
        /// </summary>
        private bool _isUpScrolling = false;
        /// <summary>
        /// True while the slide-in tween runs; ScrollShowList then jumps straight to the target
        /// instead of animating.
        /// </summary>
        private bool _isMoving = false;
        /// <summary>
        /// Timer id from TimeDriver; -1 means no pending slide-in.
        /// </summary>
        private int _moveTimerIndex = -1;
        /// <summary>
        /// Cleared by OnExit; pending timeouts and tween setters check it and stop touching the
        /// view after exit.
        /// </summary>
        private bool _onShow = false;

        //item的大小属性
        private float _itemWidth = 0;
        /// <summary>
        /// Derived in InitUi: how many whole items fit across the view, and the 1-based position of
        /// the centre one.
        /// </summary>
        private int _screenItemNum = 0;
        private int _screenMiddleNum = 0;
        private float _selfOffset = 0;

        /// <summary>
        /// Cached in InitUi: the self item's fixed y, the view's centre x, and the left and right
        /// limits the self item is clamped to.
        /// </summary>
        private float _selfY = 0;
        private float _selfMiddle = 0;
        private float _selfLeft = 0;
        private float _selfRight = 0;

        /// <summary>
        /// Picks the reward configs for this function id only.
        /// </summary>
        public SubsectionRankManager(SubsectionRankUtil util, int functionId)
        {
            this._util = util;
            this._functionId = functionId;

            //排序
            var list = GSubsectionRankRewardConfig.getGDic();
            // Sorted by id so that index 0–2 give the rewards for ranks 1–3 in ShowRankItem, and
            // the last element supplies the rank-max fallback there.
            _rankingRewards = list.Where(config => config.functionID == this._functionId).OrderBy(config => config.id).ToList();

            _isInit = false;
            IsReady = false;
        }

        /// <summary>
        /// Stops the stored tween when the manager is garbage-collected.
        /// </summary>
        ~SubsectionRankManager()
        {
            _tweener?.Kill();
        }

        /// <summary>
        /// Must be called before OnEnter; it caches the views and derives the layout numbers from
        /// the current sizes, so later resizes are not picked up.
        /// </summary>
        public void InitUi(UISScrollView<T> scrollView, T self, UIText text = null)
        {
            _scrollView = scrollView;
            _self = self;
            _pointToRank = text;
            this._isInit = true;
            //初始化item的大小属性
            var width = scrollView.transform.sizeDelta.x;
            var x = scrollView.transform.transform.localPosition.x;
            this._itemWidth = self.transform.sizeDelta.x + scrollView.scrollView.getHorizontalSpace();
            // Example: view width 1000, item width 180 and spacing 20 give _itemWidth 200 and 5
            // items on screen; (5 + 1) / 2 makes the middle item 3 (for 4 items it would be 2).
            this._screenItemNum = (int)(width / this._itemWidth); // 屏幕上水平item的数量
            this._screenMiddleNum = (this._screenItemNum + 1) / 2; //正中item的下标
            // With the numbers above this is -500 - 100 - 10 = -610; ShowBigSelf adds it to the
            // cell offset to turn scroll space into local x.
            this._selfOffset = -width / 2 - this._itemWidth / 2 - scrollView.scrollView.getHorizontalSpace() / 2;

            this._selfY = self.transform.transform.localPosition.y;
            this._selfMiddle = x;
            // The limits lie 30 pixels past the centres of the outermost visible items; with view
            // x 0 and the numbers above they are -430 and 430.
            this._selfLeft = x - width / 2 + this._itemWidth / 2 - 30;
            this._selfRight = x + width / 2 - this._itemWidth / 2 + 30;
        }

        /// <summary>
        /// moveTime and moveDelay are in milliseconds; a positive moveTime slides the list panel in
        /// from the right after the delay.
        /// </summary>
        public void OnEnter(bool isShowSelf = true, bool isLevelRank = false, bool isFirstEffect = true, int moveTime = 0, int moveDelay = 0)
        {
            if (!this._isInit)
            {
                Ctrl.localLogError("排行榜没有初始化，functionId:" + this._functionId);
                return;
            }

            _onShow = true;
            // Kept hidden until OnFuncRefreshSubsectionPageShow has rows to show.
            this._scrollView.setActive(false);
            if (isShowSelf)
            {
                // Placeholder shown before rank data arrives: number -1 and count 0, so
                // ShowRankItem gives it no top-three styling or range reward.
                SubsectionRankUtil.RankItem self = new SubsectionRankUtil.RankItem
                {
                    isSelf = true,
                    number = -1,
                    count = 0,
                    role = (HRoleShowData)this._hme.role.createRoleShowData(),
                    nickname = this._hme.role.name
                };
                // Index -1 tells the callback this is the floating self item, not a grid row.
                ShowRankItem(-1, self);
                this._self.setActive(true);
            }
            else
            {
                this._self.setActive(false);
            }

            // Clears the animation flags from any previous visit and marks a load in progress
            // until the first refresh arrives.
            this._isMoving = false;
            this._isUpScrolling = false;
            this._isWaitingMove = false;
            this._isAlreadyScroll = false;
            this._isLevelRank = isLevelRank;
            this._isFirstEffect = isFirstEffect;
            this._isLoadingRanking = true;
            this._rankingPage = 0;
            this._loadingPage = 0;

            // May rebuild the list at once from cached data, before the slide-in state below is
            // set, and then requests the pages again.
            this.ShowList();

            // Runs after ShowRankItem, which always hides this text, so the "not ranked" hint can
            // come back when the first page is empty.
            if (_pointToRank != null)
            {
                var tool = this._hme.func.getSubsectionPageShowTool(this._functionId); // 第一页数据
                if (tool == null)
                {
                    // Returning here also skips the slide-in setup below.
                    return;
                }

                var list = tool.getList();
                if (list == null || list.Count == 0)
                {
                    this._pointToRank.setActive(true);
                    this._pointToRank.setString(GTextEnum.PointToRank);
                }
                else
                {
                    this._pointToRank.setActive(false);
                }
            }

            if (moveTime <= 0)
            {
                return;
            }

            //处理移动到屏幕外
            var screenWidth = BaseSetting.Real_Width;
            // The parent of the scroll view is moved, not the view itself; it starts one screen
            // width to the right, and the rank text starts one screen width to the left, fully
            // transparent.
            var baseTransform = this._scrollView.transform.transform.parent.transform;
            var scrollViewPos = baseTransform.localPosition;
            baseTransform.localPosition = new Vector3(screenWidth, scrollViewPos.y);
            if (_pointToRank != null)
            {
                var pointToRankPos = _pointToRank.transform.localPosition;
                _pointToRank.transform.localPosition = new Vector2(-screenWidth, pointToRankPos.y);
                _pointToRank.text.color = new Color(1, 1, 1, 0);
            }

            // Cancels a slide-in still pending from an earlier OnEnter.
            if (_moveTimerIndex > 0)
            {
                TimeDriver.instance.clearTimeOut(_moveTimerIndex);
                _moveTimerIndex = -1;
            }

            _tweener?.Kill();

            // A delayed start marks _isWaitingMove so ScrollShowList can cancel the timer and snap
            // the panel in place if a rank-up needs the view first.
            if (moveDelay > 0)
            {
                _isWaitingMove = true;
                _moveTimerIndex = TimeDriver.instance.setTimeOut(() => this.MoveAnimation(moveTime), moveDelay);
            }
            else
            {
                // Without a delay the slide still starts on a later tick, not inside this call.
                TimeDriver.instance.callLater(() => this.MoveAnimation(moveTime));
            }
        }

        /// <summary>
        /// Slides the list panel and rank text back to x 0 with an exponential ease over moveTime
        /// milliseconds.
        /// </summary>
        private void MoveAnimation(int moveTime)
        {
            if (moveTime <= 0)
            {
                return;
            }

            _isWaitingMove = false;

            // If the rank-up scroll has already started, the view is snapped in place and the
            // slide is skipped.
            if (_isUpScrolling)
            {
                var upTransform = this._scrollView.transform.transform.parent.transform;
                upTransform.localPosition = new Vector2(0, upTransform.localPosition.y);
                if (_pointToRank != null)
                {
                    var upPointPos = _pointToRank.transform.localPosition;
                    _pointToRank.transform.localPosition = new Vector2(0, upPointPos.y);
                    _pointToRank.text.color = new Color(1, 1, 1, 1);
                }

                return;
            }

            // Cleared by the tween's completion; ScrollShowList checks it to skip its own
            // animation.
            _isMoving = true;
            var tf = this._scrollView.transform.transform.parent.transform;
            _tweener = tf.DOLocalMoveX(0, moveTime / 1000f).SetEase(Ease.InOutExpo).OnComplete(() => { _isMoving = false; });
            //移动排名
            if (_pointToRank != null)
            {
                // These two tweens are not stored in _tweener.
                _pointToRank.transform.DOLocalMoveX(0, moveTime / 1000f).SetEase(Ease.InOutExpo);
                _pointToRank.text.DOFade(1f, moveTime / 1000f);
            }
        }

        /// <summary>
        /// Clearing _onShow first makes any pending StartScroll and running tween setters return
        /// without touching the view.
        /// </summary>
        public void OnExit()
        {
            this._onShow = false;
            this._hme.func.getSubsectionPageShowTool(this._functionId)?.closePage();

            if (_moveTimerIndex > 0)
            {
                TimeDriver.instance.clearTimeOut(_moveTimerIndex);
                _moveTimerIndex = -1;
            }

            this._tweener?.Kill();
        }

        /// <summary>
        /// When true, ShowList returns before requesting any pages.
        /// </summary>
        public void UpdateState(bool isTimesUp)
        {
            this._isTimesUp = isTimesUp;
        }

        public void SetShowItemCallback(Action<int, SubsectionRankUtil.RankShowData> showItemCallback)
        {
            this._showItemCallback = showItemCallback;
        }

        /// <summary>
        /// args, when given, is an int array whose first element is the function id the refresh is
        /// for; ShowList calls this with no args so cached data is shown without this filter.
        /// </summary>
        public void OnFuncRefreshSubsectionPageShow(object args = null)
        {
            if (args != null)
            {
                int[] args2 = (int[])args;
                if (args2.Length > 0)
                {
                    if (args2[0] != this._functionId)
                    {
                        return;
                    }
                }

                // Example: pages 0–2 requested with _loadingPage 2; the first two matching
                // refreshes decrement it to 0 and return, the third rebuilds.
                if (_loadingPage > 0)
                {
                    _loadingPage--;
                    return;
                }
            }

            if (this._scrollView == null || this._scrollView.transform == null)
            {
                return;
            }

            // Clears the guard that LoadNewRanking sets.
            this._isLoadingRanking = false;

            PlayerSubsectionRankTool tool = this._hme.func.getSubsectionRankTool(this._functionId);
            var pageShowTool = tool?.getPageShowTool(); // 第一页数据
            SList<KeyData> list = pageShowTool?.getList();
            if (list == null || list.Count == 0)
            {
                return;
            }

            // Read before the rebuild: it is false only when OnEnter ran with isShowSelf false and
            // no rebuild since has shown the self item, which the first-entry effect needs.
            bool showSelf = this._self.gameObject.activeSelf;
            this._dataList.clear();
            if (this._isLevelRank)
            {
                this._dataList.add(new SubsectionRankUtil.RankItem { number = -2, isSelf = false });
            }

            for (int i = 0; i < list.Count; i++)
            {
                var data = list[i];
                SubsectionRankUtil.RankItem item = new SubsectionRankUtil.RankItem();
                // Numbers come from list position, not from the entry, so they assume the list is
                // in rank order starting at 1.
                item.number = i + 1;
                item.isSelf = false;

                // A robot whose config is missing keeps only its number, with no name, avatar or
                // count.
                if (data is RobotPlayerRankData robotPlayerRankData)
                {
                    GRobotRankConfig robot = GRobotRankConfig.getG(robotPlayerRankData.id);
                    if (robot != null)
                    {
                        item.count = robotPlayerRankData.value;
                        item.nickname = robot.name;
                        item.avatar = robot.avatar;
                    }
                }
                else if (data is PlayerRankData playerRankData)
                {
                    // Only a player entry whose id matches the local player is flagged as self;
                    // its grid row will be hidden and drawn by the floating item.
                    if (playerRankData.showData.playerID == _hme.hrole.playerID)
                    {
                        item.isSelf = true;
                    }

                    item.count = playerRankData.value;

                    if (playerRankData.showData is HRoleShowData hRoleShowData)
                    {
                        item.nickname = hRoleShowData.name;
                        item.role = hRoleShowData;
                    }
                }

                this._dataList.add(item);
            }

            // The data action is set before the list so the grid fills its rows through
            // UpdateList.
            _scrollView.setDataAction(UpdateList);
            this._scrollView.setDataList(this._dataList);
            _scrollView.setActive(true);

            //设置自己头像和位置,要在设置了数据之后走，否则会被覆盖

            if (_self == null || _self.transform == null)
            {
                // Without a self item only the scroll listeners are attached.
                InitScroll();
                return;
            }

            // First flagged row only; a duplicate self entry would be ignored.
            this._selfData = this._dataList.FirstOrDefault(d => d.isSelf);

            if (_selfData != null)
            {
                // Read before ScrollShowList, which overwrites slot 1 with the new rank.
                int lastRank = this._hme.hsystem.getFuncSaveKeepIntInt(_functionId, 1);
                this._self.setActive(true);
                // Example: rank 4 on a level rank with _itemWidth 200 gives (4 + 1) * 200 = 1000.
                this._selfPosition = (_selfData.number + (this._isLevelRank ? 1 : 0)) * this._itemWidth;
                ShowRankItem(-1, this._selfData);
                ScrollShowList();

                //第一次进排行榜时，有动画
                if (lastRank <= 0 && !showSelf && this._isFirstEffect && !_isMoving && !_isWaitingMove)
                {
                    // This branch runs when no rank was saved yet, the self item was hidden before
                    // this refresh, the first effect is enabled and no slide-in is running or
                    // pending: the panel is pushed 2000 pixels right and eased back, and IsReady
                    // waits for exw.
                    float toDownX = 2000;
                    var baseTransform = this._scrollView.transform.transform.parent.transform;
                    var scrollViewPos = baseTransform.localPosition;
                    baseTransform.localPosition = new Vector3(scrollViewPos.x + toDownX, scrollViewPos.y);
                    _tweener = baseTransform.DOLocalMoveX(scrollViewPos.x, _util.SHOW_RANK_LIST_TIME).SetEase(Ease.InOutExpo).OnComplete(exw);
                }
                else
                {
                    IsReady = true;
                }

                return;
            }

            // The player has a rank but is not among the loaded rows.
            var rankData = tool.getRankData();
            if (rankData != null)
            {
                //走这里的是排行榜特殊情况，排行榜list有数据，但是自己不在list中，为了处理这种情况
                SubsectionRankUtil.RankItem self = new SubsectionRankUtil.RankItem
                {
                    isSelf = true,
                    number = tool.getRank(),
                    count = rankData.value,
                    role = (HRoleShowData)this._hme.role.createRoleShowData(),
                    nickname = this._hme.role.name
                };
                // Placed one cell beyond the last loaded row, e.g. 10 rows and _itemWidth 200 give
                // 2200.
                this._self.setActive(true);
                // 是最后一个item再往下移动一个
                this._selfPosition = (_dataList.Count + 1) * _itemWidth;
                ShowRankItem(-1, self);
                InitScroll();
                // Positions the self item immediately for scroll position 0; with the InitUi
                // numbers above 2200 - 610 = 1590 is clamped to the right limit 430.
                ShowBigSelf(0);
                IsReady = true;
            }
            else
            {
                // 自己没在排行榜内
                InitScroll();
                // Not ranked at all: the self item keeps whatever OnEnter showed.
                IsReady = true;
            }
        }

        /// <summary>
        /// Scroll-position listener: keeps the floating self item over its cell as the list moves
        /// and asks for the next page near the end.
        /// </summary>
        private void ShowBigSelf(float position)
        {
            if (_util == null || _self == null || _self.transform == null)
            {
                return;
            }

            //计算自己相对大小位置
            var tempPositionX = this._selfPosition - position + _selfOffset + _selfMiddle;

            // Example: _selfPosition 800, scroll 0, offset -610, centre 0 gives 190, inside the
            // limits; at scroll 2000 it would be -1810, clamped to -430.
            if (tempPositionX > _selfRight)
            {
                tempPositionX = _selfRight;
            }

            if (tempPositionX < _selfLeft)
            {
                tempPositionX = _selfLeft;
            }

            this._self.transform.localPosition = new Vector3(tempPositionX, _selfY, 0);

            // 加载下一页上榜
            var loadLimit = (_dataList.Count - _screenItemNum + 1) * _itemWidth;
            if (position > loadLimit)
            {
                LoadNewRanking();
            }
        }

        /// <summary>
        /// Requests the next page, at most one at a time; the guard is cleared only by a refresh.
        /// </summary>
        private void LoadNewRanking()
        {
            if (this._isLoadingRanking)
            {
                return;
            }

            this._isLoadingRanking = true;

            // 排行榜显示的总数
            var rankingTool = HGameC.player.func.getSubsectionRankTool(this._functionId);
            // Gets the tools without null checks.
            var pageShowTool = rankingTool.getPageShowTool();
            SList<KeyData> list = pageShowTool.getList();
            // A list shorter than pages * page size means the last page was not full, so no
            // further page is requested.
            if (list != null && list.Count < pageShowTool.getEachPageShowMax() * (this._rankingPage + 1))
            {
                return;
            }

            _rankingPage++;
            pageShowTool.setCurrentPage(this._rankingPage);
        }

        /// <summary>
        /// Shows cached rows first, then re-requests every page from 0 to the cached page count so
        /// the data is refreshed.
        /// </summary>
        public void ShowList()
        {
            if (_isTimesUp)
            {
                return;
            }

            var tool = this._hme.func.getSubsectionRankTool(this._functionId);
            if (tool == null)
            {
                return;
            }

            var pageShowTool = tool.getPageShowTool();

            // 可以先取本地数据
            var list = pageShowTool.getList();
            if (list != null && list.Count != 0)
            {
                // Example: 45 cached entries with 20 per page give page index 2.
                _rankingPage = (list.Count - 1) / pageShowTool.getEachPageShowMax();
                OnFuncRefreshSubsectionPageShow();
            }

            // Closes the page before requesting pages again.
            pageShowTool.closePage();
            if (_rankingPage < 0)
            {
                _rankingPage = 0;
            }

            //设置 _loadingPage 来限制请求
            _loadingPage = _rankingPage;
            for (var page = 0; page <= _rankingPage; page++)
            {
                pageShowTool.setCurrentPage(page);
            }
        }

        /// <summary>
        /// Builds the display data for one row or the self item (index -1) and passes it to the
        /// callback.
        /// </summary>
        private void ShowRankItem(int index, SubsectionRankUtil.RankItem data)
        {
            SubsectionRankUtil.RankShowData show = new SubsectionRankUtil.RankShowData
            {
                isSelf = data.isSelf,
                number = data.number,
                role = data.role,
                avatar = data.avatar,
                nickname = data.nickname,
                count = data.count
            };

            //特殊排行榜设置
            if (_rankingRewards.Count >= 3)
            {
                // Only with at least three reward configs: ranks 1–3 take special art and the
                // rewards of the first three configs, and every other number, including -1 and -2,
                // gets the normal background.
                switch (data.number)
                {
                    case 1:
                        show.rankingBg = this._util.RANKING_BG_LEVEL1;
                        show.rankingBorder = this._util.RANKING_BORDER_LEVEL1;
                        show.rankingGift = this._util.RANKING_GIFT_LEVEL1;
                        show.rankingReward = RewardConfig.get(_rankingRewards[0].rewardID).getShowItems();
                        break;
                    case 2:
                        show.rankingBg = this._util.RANKING_BG_LEVEL2;
                        show.rankingBorder = this._util.RANKING_BORDER_LEVEL2;
                        show.rankingGift = this._util.RANKING_GIFT_LEVEL2;
                        show.rankingReward = RewardConfig.get(_rankingRewards[1].rewardID).getShowItems();
                        break;
                    case 3:
                        show.rankingBg = this._util.RANKING_BG_LEVEL3;
                        show.rankingBorder = this._util.RANKING_BORDER_LEVEL3;
                        show.rankingGift = this._util.RANKING_GIFT_LEVEL3;
                        show.rankingReward = RewardConfig.get(_rankingRewards[2].rewardID).getShowItems();
                        break;
                    default:
                        show.rankingBg = this._util.RANKING_BG_NORMAL;
                        break;
                }
            }

            // With no level-1 gift art, rewards come from rank ranges instead, replacing any gift
            // and reward set above while keeping the background and border.
            if (string.IsNullOrEmpty(_util.RANKING_GIFT_LEVEL1) && _rankingRewards.Count > 0)
            {
                show.rankingGift = "";
                show.rankingReward = null;
                bool inRank = false;
                foreach (var rewardConfig in _rankingRewards)
                {
                    // rankMax is exclusive and the first matching config in id order wins.
                    if (rewardConfig.rankMin <= data.number && data.number < rewardConfig.rankMax)
                    {
                        show.rankingGift = rewardConfig.rewardIcon;
                        show.rankingReward = RewardConfig.get(rewardConfig.rewardID).getShowItems();
                        inRank = true;
                        break;
                    }
                }

                if (!inRank)
                {
                    // 单人排行榜每个榜单只配一个宝箱
                    var lastReward = _rankingRewards[_rankingRewards.Count - 1];
                    // Example: configs [1,2), [2,4), [4,10): rank 10 matches no range but equals
                    // the last rankMax, so it gets the last reward; rank 11 gets none.
                    if (data.number == lastReward.rankMax)
                    {
                        show.rankingGift = lastReward.rewardIcon;
                        show.rankingReward = RewardConfig.get(lastReward.rewardID).getShowItems();
                    }
                }
            }

            // 有数据出现后，隐藏“还未上榜”
            _pointToRank?.setActive(false);
            // The placeholder row on level ranks also goes through this with number -2.
            _showItemCallback?.Invoke(index, show);
        }

        /// <summary>
        /// Grid fill callback: itemIndex is the visible grid slot, dataIndex the row in _dataList.
        /// </summary>
        private void UpdateList(int itemIndex, int dataIndex)
        {
            var scrollItem = this._scrollView.getGrid(itemIndex);
            var data = this._dataList[dataIndex];
            if (data.isSelf)
            {
                // The player's own row is hidden because the floating self item stands in for it.
                scrollItem.setActive(false);
                return;
            }

            ShowRankItem(itemIndex, data);
        }

        /// <summary>
        /// Chooses the start and target scroll positions for the player's rank, animates a rank
        /// rise, and saves the new rank in slot 1.
        /// </summary>
        private void ScrollShowList()
        {
            var scrollView = this._scrollView;
            float finalPos = scrollView.scrollView.getScrollPosion;

            if (!this._isAlreadyScroll)
            {
                // The listener is removed while the start position is set so ShowBigSelf does not
                // move the self item during setup.
                this._self.transform.localPosition = new Vector3(_selfMiddle, _selfY, 0);
                scrollView.scrollView.setScrollPosChangeAction(null);
                // On first display the start defaults to the end of the list.
                finalPos = (this._dataList.Count - this._screenItemNum) * this._itemWidth;

                int lastRank = this._hme.hsystem.getFuncSaveKeepIntInt(_functionId, 1);
                if (lastRank > 0)
                {
                    // Example: 30 rows, 5 on screen, _itemWidth 200 give an end of 5000; a saved
                    // rank 12 with middle 3 gives (12 - 3) * 200 = 1800, so scrolling starts at
                    // 1800.
                    finalPos = Math.Min(finalPos, (lastRank - this._screenMiddleNum) * this._itemWidth);
                }

                finalPos = Math.Max(0, finalPos);
                scrollView.scrollView.setScrollPosion(finalPos);
            }

            float endPos;
            if (this._selfData.number < this._screenMiddleNum || this._dataList.Count < this._screenItemNum)
            {
                // Target position: 0 when the rank is before the middle slot or the list is
                // shorter than the screen, the list end when the rank is among the last
                // half-screen, otherwise the rank centred; e.g. rank 8, middle 3, _itemWidth 200
                // give 1000.
                endPos = 0;
            }
            else if (this._selfData.number > this._dataList.Count - this._screenMiddleNum - (this._isLevelRank ? 1 : 0)) //包含第一项永远在最上面
            {
                endPos = (this._dataList.Count - this._screenItemNum) * this._itemWidth;
            }
            else
            {
                endPos = (this._selfData.number - this._screenMiddleNum + (this._isLevelRank ? 1 : 0)) * this._itemWidth;
            }

            // Previous rank from slot 1; 0 when none was saved.
            int curRank = this._hme.hsystem.getFuncSaveKeepIntInt(_functionId, 1);
            // Same rank after a first display: only the listeners are re-attached and the position
            // is left alone.
            if (curRank == this._selfData.number && this._isAlreadyScroll)
            {
                InitScroll();
            }
            else if (curRank > this._selfData.number)
            {
                // A larger saved number means the player moved up, which gets the animated climb.
                if (this._isMoving)
                {
                    // 刚动画移动到中间，此时直接往上滑
                    InitScroll();
                    // While the panel is sliding in, the list jumps to the target with no climb
                    // animation.
                    scrollView.scrollView.setScrollPosion(endPos);
                }
                else
                {
                    // A pending slide-in is cancelled and the panel snapped in place so the climb
                    // is visible.
                    if (this._isWaitingMove)
                    {
                        if (_moveTimerIndex > 0)
                        {
                            TimeDriver.instance.clearTimeOut(_moveTimerIndex);
                            _moveTimerIndex = -1;
                        }

                        var baseTransform = this._scrollView.transform.transform.parent.transform;
                        baseTransform.localPosition = new Vector2(0, baseTransform.localPosition.y);
                        if (_pointToRank != null)
                        {
                            var pointToRankPos = _pointToRank.transform.localPosition;
                            _pointToRank.transform.localPosition = new Vector2(0, pointToRankPos.y);
                            _pointToRank.text.color = new Color(1, 1, 1, 1);
                        }
                    }

                    if (Math.Abs(finalPos) < float.Epsilon)
                    {
                        //改变自己的位置
                        var x = (curRank - this._screenMiddleNum + (_isLevelRank ? 1 : 0)) * this._itemWidth + _selfMiddle;
                        // At start 0 the self item starts at its old rank's x; e.g. saved rank 5,
                        // middle 3, _itemWidth 200 give 400 right of centre.
                        this._self.transform.localPosition = new Vector3(x, _selfY, 0);
                    }

                    // Climbs from the start position to the target.
                    ScrollListView(finalPos, endPos);
                }
            }
            else
            {
                // First display, a lower rank or no saved rank: jump straight to the target.
                InitScroll();
                scrollView.scrollView.setScrollPosion(endPos);
            }

            // The saved rank is always overwritten, so the next visit animates only from this
            // rank.
            this._hme.hsystem.setFuncSaveKeepIntInt(_functionId, 1, this._selfData.number);
            this._isAlreadyScroll = true;
        }

        /// <summary>
        /// Enlarges the self item and waits 500 ms before scrolling; the listener is removed so
        /// ShowBigSelf does not pull the self item off centre during the climb.
        /// </summary>
        private void ScrollListView(float curPos, float finalPos)
        {
            _isUpScrolling = true;
            //变大特效，标志正在滑动
            this._self.transform.localScale = Vector3.one * _util.SELF_ITEM_FINAL_SCALE;
            _tweener = this._self.transform.DOScale(this._util.SELF_ITEM_BIG_SCALE, 0.2f);

            var isPositive = curPos > finalPos;
            _scrollView.scrollView.setScrollPosChangeAction(null);
            // This timer is not tracked, so StartScroll checks _onShow itself.
            TimeDriver.instance.setTimeOut(() => this.StartScroll(curPos, finalPos, isPositive), 500);
        }

        /// <summary>
        /// Tweens the scroll position from the start to the target, then moves the self item to its
        /// final place.
        /// </summary>
        private void StartScroll(float curPos, float finalPos, bool isPositive)
        {
            if (!this._onShow)
            {
                //已经退出
                return;
            }

            // Half a second per item, clamped to 0.5–2 s; e.g. 800 pixels at _itemWidth 200 is 4
            // items, 2 s, and 1 item is 0.5 s.
            var speed = Math.Abs(finalPos - curPos) / this._itemWidth * 0.5f;
            speed = MathUtils.clamp(speed, 0.5f, 2f);

            // The setter re-checks the view every frame so an exit mid-tween leaves the view
            // untouched.
            _tweener = DOTween.To(() => curPos, pos =>
            {
                if (!this._onShow || this._scrollView == null || this._scrollView.scrollView == null)
                {
                    return;
                }

                _scrollView.scrollView.setScrollPosion(pos);
            }, finalPos, speed).SetEase(Ease.InOutQuart).OnComplete(() => ScrollMoveSelf(finalPos));
        }

        /// <summary>
        /// After the climb the list can no longer move, so the self item is moved off centre to its
        /// real cell near either end.
        /// </summary>
        private void ScrollMoveSelf(float finalPos)
        {
            // Example: middle 3, rank 1, not a level rank: two items left of centre.
            if (this._selfData.number < _screenMiddleNum)
            {
                _tweener = this._self.transform.DOLocalMoveX((-(_screenMiddleNum - this._selfData.number) + (_isLevelRank ? 1 : 0)) * _itemWidth + _selfMiddle, 0.5f).OnComplete(EndScroll);
            }
            else if (Math.Abs(finalPos) < float.Epsilon)
            {
                var x = (this._selfData.number - _screenMiddleNum + (_isLevelRank ? 1 : 0)) * _itemWidth + _selfMiddle;
                _tweener = this._self.transform.DOLocalMoveX(x, 0.5f).OnComplete(EndScroll);
            }
            else
            {
                // Rows after the player's; when fewer than middle - 1 remain, the self item moves
                // right by the shortfall, e.g. middle 3 and 0 rows left give 2 items.
                int leftNum = this._dataList.Count - this._selfData.number - (this._isLevelRank ? 1 : 0);
                if (leftNum < _screenMiddleNum - 1)
                {
                    var x = (_screenMiddleNum - 1 - leftNum) * _itemWidth + _selfMiddle;
                    _tweener = this._self.transform.DOLocalMoveX(x, 0.5f).OnComplete(EndScroll);
                }
                else
                {
                    _tweener = this._self.transform.DOLocalMoveX(_selfMiddle, 0.5f).OnComplete(EndScroll);
                }
            }
        }

        /// <summary>
        /// Waits 300 ms after the self item settles before restoring normal scrolling.
        /// </summary>
        private void EndScroll()
        {
            TimeDriver.instance.setTimeOut(InitScroll, 300);
        }

        /// <summary>
        /// Restores normal scrolling: shrinks the self item, re-attaches ShowBigSelf and snaps to
        /// whole items when a drag ends.
        /// </summary>
        private void InitScroll()
        {
            // Cleared before the guard so an exit still ends the climb state.
            this._isUpScrolling = false;
            if (!_onShow || this._scrollView == null || this._scrollView.scrollView == null)
            {
                return;
            }

            //变小特效，标志正在滑动
            if (_self != null && _self.transform != null)
            {
                this._self.transform.DOScale(Vector3.one * _util.SELF_ITEM_FINAL_SCALE, 0.2f);
            }
            _scrollView.scrollView.setScrollPosChangeAction(ShowBigSelf);
            // Snapping is skipped when all rows fit on screen or the position is outside 0 to the
            // list end.
            _scrollView.scrollView.setEndAction(() =>
            {
                if (this._dataList.Count <= _screenItemNum)
                {
                    return;
                }

                var pos = _scrollView.scrollView.getScrollPosion;
                if (pos < 0)
                {
                    return;
                }

                if (pos > (this._dataList.Count - _screenItemNum) * this._itemWidth)
                {
                    return;
                }

                // Rounds to the nearest item; e.g. 530 at _itemWidth 200 gives 2.65 + 0.5, cut to
                // 3, so 600, reached in 70 / 200 * 0.5 = 0.175 s.
                pos = (int)(pos / _itemWidth + 0.5f) * _itemWidth;
                _tweener = DOTween.To(() => _scrollView.scrollView.getScrollPosion, value =>
                {
                    if (!_onShow || this._scrollView == null || this._scrollView.scrollView == null)
                    {
                        return;
                    }

                    _scrollView.scrollView.setScrollPosion(value);
                }, pos, Math.Abs(_scrollView.scrollView.getScrollPosion - pos) / this._itemWidth * 0.5f);
            });
        }

        /// <summary>
        /// Completion handler of the first-entry slide in OnFuncRefreshSubsectionPageShow.
        /// </summary>
        private void exw()
        {
            IsReady = true;
        }
    }
}
