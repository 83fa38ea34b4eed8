/*
 * Builds a virtualised vertical list of activity info entries for level entry or game end. OnEnter
 * fetches the entry arguments, decides whether to show anything, lays out one ScrollViewItem per
 * argument and slides the list in. Per-frame callbacks registered through setFrame show or hide
 * items as the content moves and remove any entry whose view has disposed itself, collapsing it
 * with an animation. Views come from an object pool and go back to it when hidden, and touch input
 * is disabled while removal or open animations run. OnExit must clear the items and frame
 * callbacks before the next OnEnter.
 */
using DG.Tweening;
using System;
using UnityEngine;
using ShineEngine;

namespace hotfix
{
	///<summary>
	///关卡信息活动view
	///</summary>
    public class ActivityInfoListView
	{
		/// <summary>
		/// Every view ever created is also recorded in _itemViews, so Dispose can destroy the views
		/// that are still in the pool.
		/// </summary>
		UIElement_activityInfoListView _model;

		/// <summary>
		/// 关卡信息活动Item缓存池
		/// </summary>
		ObjectPool<ActivityInfoItemView> _itemViewPool;

		/// <summary>
		/// 所有活动item
		/// </summary>
		SList<ActivityInfoItemView> _itemViews;

		/// <summary>
		/// 活动滚动控制item数据
		/// </summary>
		SList<ActivityInfoListUtil.ScrollViewItem> _scrollViewItems;

        /// <summary>
        /// Holds the items whose open animation is running; OnCheckAnimOver polls it until none are
        /// still playing.
        /// </summary>
        private SList<ActivityInfoListUtil.ScrollViewItem> _playingViewItems;

        HGameUIBase parent;
        /// <summary>
        /// 头部偏移值
        /// </summary>
        float _itemEnterOffset = 0f;
		/// <summary>
		/// 尾部偏移值
		/// </summary>
		float _itemEndOffset =0f;

		/// <summary>
		/// 滚动item间隔
		/// </summary>
		private float _itemEnterSpacing;

		/// <summary>
		/// 滚动内容长度
		/// </summary>
		float _contentHeight =0f;
		/// <summary>
		/// The content's starting anchored position, used to reset the content on each refresh and
		/// as the x for ListMove.
		/// </summary>
		Vector2  _startRewardRootPos;
		Vector2 _tempContentPos = Vector2.zero;
		Vector2 _tempLastContentPos = Vector2.zero;
		/// <summary>
		/// The content must move more than this many units since the last check before item
		/// visibility is recomputed.
		/// </summary>
		float _tempScrollViewUpdateOffset = 20f;
		/// <summary>
		/// 内容重设总位置
		/// </summary>
		Vector2 _endItemPosition;
		private float _showHeight;
		private float _contentPosRightY;
		private float _contentPosLeftY;

        /// <summary>
        /// 是否进入游戏
        /// </summary>
        bool _isEnter;
        /// <summary>
        /// 游戏结束是否通关
        /// </summary>
        bool _isPass;

		/// <summary>
		/// Indexes of all frame callbacks registered through setFrame, so ClearAllFrame can cancel
		/// them together.
		/// </summary>
		IntSet _frameIndexSet = new IntSet();
        private Transform _flyStart;
        private SList<ActivityInfoItemInfoArg> activityInfoItemInfoArgs;
		private bool isShow = false;
		public HPlayer hme = HGameC.player;

		private Vector2 itemSizeData;
        private bool isPlayCloseMoveAnim = false;
        /// <summary>
        /// Holds the close tween, so OnEnter and PlayOpenMoveAnim can complete it at once; this
        /// runs its completion, which hides and clears the old items.
        /// </summary>
        private Tweener tweener;

        public ActivityInfoListView(UIElement_activityInfoListView element, HGameUIBase uiBase)
		{
			parent = uiBase;
			_model = element;
			_itemViewPool = new ObjectPool<ActivityInfoItemView>(OnCreateRewardView);
			_itemViewPool.setReleaseFunc(OnReleaseRewardView);
			_itemViews = new SList<ActivityInfoItemView>();
            _scrollViewItems = new SList<ActivityInfoListUtil.ScrollViewItem>();
            // Captured once, so later refreshes restore the content to its original position.
            _startRewardRootPos = _model.Content.transform.anchoredPosition;
		}

		public void Init()
        {
        }

        private bool CheckShow()
        {
            if (!hme.hsystem.checkOnline(false))
                return false;

            // Nothing shows when offline, when there are no entries, or when the current activity
            // type is above zero.
            if (activityInfoItemInfoArgs.Count <= 0 || !CheckLevelType())
                return false;

            return true;
        }
		public void OnEnter(bool isEnter, bool pass, Transform start, Func<bool, int, System.Object> getComponent = null)
        {
            _isEnter = isEnter;
            _isPass = pass;
            _flyStart = start;
            activityInfoItemInfoArgs = Singleton<ActivityInfoItemManager>.Instance.GetDataList(_isEnter, _isPass, start, getComponent);
            // Finishing a pending close tween first clears the old items, so they do not mix with
            // the new ones.
            if (tweener != null)
                tweener.Complete();
            isPlayCloseMoveAnim = false;

            isShow = CheckShow();


            if (!isShow)
            {
                _model.setActive(false);
                return;
            }
            _model.setActive(true);
            RefreshItemView();
            PlayOpenMoveAnim();
		}

		private void RefreshItemView()
		{
			// Each item takes its y offset from the template item's height. With height 200, items
			// sit at 0, -(200+spacing), -2(200+spacing), and so on.
			itemSizeData = _model.activityInfoItem.transform.sizeDelta;
			float itemEnterOffset = _itemEnterOffset ;
            for (int i = 0; i < activityInfoItemInfoArgs.Count; i++)
            {
                ActivityInfoItemInfoArg itemInfo = activityInfoItemInfoArgs[i];
                if (i != 0)
                {
                    itemEnterOffset += itemSizeData.y + _itemEnterSpacing;
                }
				// Items are appended without clearing, so an earlier OnExit or close animation
				// must already have emptied the list.
				var item = new ActivityInfoListUtil.ScrollViewItem(new Vector2(0, -itemEnterOffset), 
                                                          _model.activityInfoItem.transform.sizeDelta,
                                                          itemInfo, 
                                                          i,
                                                          GetItemView,
                                                          RecycleRewardView);
                item.SetVerticalSpace(_itemEnterSpacing);
                item.SetParent(parent);
                _scrollViewItems.add(item);
            }
			// Content height runs to the bottom of the last item plus the tail offset. Three items
			// of height 200 give 2×(200+spacing) + 200 + the end offset.
			_contentHeight = itemEnterOffset+itemSizeData.y+ _itemEndOffset;
			//设置大小
			SetContentSize(new Vector2(itemSizeData.x, _contentHeight));
			SetContentPosition(_startRewardRootPos);
			_showHeight = parent.gameObject.transform.GetComponent<RectTransform>().sizeDelta.y;
			InitScrollView(); 
			// Runs one frame immediately, so visible items appear before the first per-frame tick.
			OnFrame(0);
			setFrame(OnFrame);
			setFrame(OnCheckDispose);
			// Re-arms the dispose check for the freshly built list.
			checkDispose = true;
		}

        private void PlayOpenMoveAnim()
        {
            if (tweener != null)
                tweener.Complete();
            // The list starts at y 1500 and tweens to 0 over 0.5s; the visible items shake once it
            // arrives.
            _model.list.transform.anchoredPosition = new Vector2(_model.list.transform.anchoredPosition.x, 1500f);
            _model.list.transform.DOAnchorPosY(0f, 0.5f).OnComplete(() => {
                for (int i = 0; i < _scrollViewItems.Count; i++)
                {
                    var item = _scrollViewItems[i];
                    if (item.IsShow && item.View != null)
                    {
                        item.View.PlayShakeAnim();
                    }
                }
            });
        }

        public void PlayCloseMoveAnim()
        {
            isPlayCloseMoveAnim = true;
            // When the slide-out ends, every item is hidden and the list is cleared. OnExit(false)
            // relies on this and skips its own hiding while the tween runs.
            tweener = _model.list.transform.DOAnchorPosY(1500f, 0.5f).OnComplete(()=>{
                if (_scrollViewItems != null && _scrollViewItems.Count > 0)
                {
                    for (int i = 0; i < _scrollViewItems.Count; i++)
                    {
                        _scrollViewItems[i].DynamicHide();
                    }
                    _scrollViewItems.clear();
                }
                tweener = null;
            });
        }

        int animFramIndex = -1;
        public void PlayOpenAnim()
        {
            if (!isShow)
                return;
            // Touch stays off until OnCheckAnimOver sees every started animation finish; if no
            // item is visible, it is re-enabled at once.
            GUIControl.setTouchEnabled(false, 30000);
            _playingViewItems = new SList<ActivityInfoListUtil.ScrollViewItem>();
            for (int i = 0; i < _scrollViewItems.Count; i++)
            {
                var item = _scrollViewItems[i];
                if (item.IsShow && item.View != null)
                {
                    // Entering a level plays the enter and win animations, while game end plays
                    // only the end-game animation.
                    if (_isEnter)
                    {
                        item.View.PlayEnterLevelAnim();
                        item.View.PlayWinstAnim();
                    }
                    else
                        item.View.PlayEndGameAnim();
                    _playingViewItems.add(item);
                }
            }
            if(_playingViewItems.Count>0)
            {
                animFramIndex = setFrame(OnCheckAnimOver);
            }
            else
            {
                GUIControl.setTouchEnabled(true, 30000);
            }
        }

        private  bool CheckLevelType()
        {
            if (HGameC.player.hrole.getCurActivityType() > 0)
                return false;
            return true;
        }

        private void SetContentSize(Vector2 size)
		{
			_model.Content.transform.sizeDelta = size;
		}

		private void SetContentPosition(Vector2 pos)
		{
			_model.Content.transform.anchoredPosition = pos;
		}

		private void InitScrollView()
		{
			_tempContentPos = Vector2.zero;
			// The last position is placed just past the update threshold, so the first OnFrame
			// always runs UpdateRefreshView.
			_tempLastContentPos = new Vector2(0, _tempScrollViewUpdateOffset + 1);
		}

        private ActivityInfoItemView GetItemView()
        {
            return _itemViewPool.getOne();
        }

        /// <summary>
        /// A recycled view is deactivated and exited before it returns to the pool, so a reused
        /// view starts without the old entry's state.
        /// </summary>
        private void RecycleRewardView(ActivityInfoItemView view)
        {
            if (view != null)
            {
                view.SetActive(false);
                view.OnExit();
                _itemViewPool.back(view);
            }
        }

        ActivityInfoItemView OnCreateRewardView()
        {
            ActivityInfoItemView item = new ActivityInfoItemView(_model.activityInfoItem.gameObject, _model.Content.transform);
            _itemViews.add(item);
            return item;
        }

        void OnReleaseRewardView(ActivityInfoItemView view)
		{
			view.Dispose();
		}

		/// <summary>
		/// 添加帧检测
		/// </summary>
		/// <param name="func"></param>
		private int setFrame(Action<int> func)
		{
			// An index of -1 means nothing was registered, so it is not recorded.
			int index = TimeDriver.instance.setFrame(func);
			if (index != -1)
				_frameIndexSet.add(index);

			return index;
		}

		/// <summary>
		/// 删除帧检测
		/// </summary>
		/// <param name="index"></param>
		private void RevmoeFrame(int index)
		{
			if (_frameIndexSet.length() > 0)
			{
				TimeDriver.instance.clearFrame(index);
				_frameIndexSet.remove(index);
			}
		}

		/// <summary>
		/// 清空帧检测
		/// </summary>
		private void ClearAllFrame()
		{
			if (_frameIndexSet.length() > 0)
			{
				_frameIndexSet.forEach((v) =>
				{
					TimeDriver.instance.clearFrame(v);
				});
				_frameIndexSet.clear();
			}
		}

		/// <summary>
		/// When isHideItem is false and the close slide is running, the items are left for the
		/// tween's completion to hide. Frame callbacks are cleared in every case.
		/// </summary>
		public void OnExit(bool isHideItem = true)
		{
            if (isHideItem || !isPlayCloseMoveAnim)
            {
                if (_scrollViewItems != null && _scrollViewItems.Count > 0)
                {
                    for (int i = 0; i < _scrollViewItems.Count; i++)
                    {
                        _scrollViewItems[i].DynamicHide();
                    }
                    _scrollViewItems.clear();
                }
            }
            ClearAllFrame();
        }

		private void OnFrame(int obj)
		{
			_tempContentPos = _model.Content.transform.anchoredPosition;
			//顶部检查坐标值
			_contentPosRightY = _tempContentPos.y + _showHeight;
			//底部检查坐标值
			_contentPosLeftY = -_tempContentPos.y;

			//检查坐标位置刷新创建销毁ui
			if (Math.Abs(_tempLastContentPos.y - _tempContentPos.y) > _tempScrollViewUpdateOffset)
			{
                _tempLastContentPos = _tempContentPos;
				UpdateRefreshView();
			}
			OnScrolling(_contentPosLeftY / 1000f);
		}
        /// <summary>
        /// Only one removal runs at a time; RemoveItem's completion sets this back to true.
        /// </summary>
        bool checkDispose = true;
        private void OnCheckDispose(int obj)
        {
            if (!checkDispose)
                return;
            for (int i = 0; i < _scrollViewItems.Count; i++)
            {
                // Finds the first shown item whose view has disposed itself and starts collapsing
                // it.
                if (_scrollViewItems[i].IsShow && _scrollViewItems[i].View != null && _scrollViewItems[i].View.IsDispose)
                {
                    checkDispose = false;
                    RemoveItem(_scrollViewItems[i]._index);
                    break;
                }
            }
        }

        private void OnCheckAnimOver(int obj)
        {
            if (_playingViewItems == null || _playingViewItems.Count <= 0)
                return;
            bool isPlaying = false;
            for (int i = 0; i < _playingViewItems.Count; i++)
            {
                // Every playing item is checked, so touch comes back only after the last one
                // finishes.
                if (_playingViewItems[i].View.IsPlaying)
                    isPlaying = true;
            }
            if (!isPlaying)
            {
                RevmoeFrame(animFramIndex);
                _playingViewItems.clear();
                GUIControl.setTouchEnabled(true, 30000);
            }
        }

        private void UpdateRefreshView()
		{
			for (int i = 0; i < _scrollViewItems.Count; i++)
			{
				float tempPositionLeftY = _scrollViewItems[i].GetCheckPositionLeftY();
				float tempPositionRightY = _scrollViewItems[i].GetCheckPositionRightY();

				// An item is shown when its check range lies inside the current window and hidden
				// otherwise, which returns its view to the pool.
				if (tempPositionLeftY > -_contentPosRightY && tempPositionRightY < _contentPosLeftY)
				{
					_scrollViewItems[i].DynamicShow();
				}
				else
				{
					_scrollViewItems[i].DynamicHide();
				}
			}
		}

		private void OnScrolling(float rateX)
		{
      
		}

		Vector2 GetItemPos(int index)
		{
			if(_scrollViewItems==null)
			{
				return Vector2.zero;
			}
			Vector2 pos = Vector2.zero;
			// An index past the end falls back to the last item's position.
			if (index < _scrollViewItems.Count)
			{
				pos = _scrollViewItems[index].GetPosition();
			}
			else
			{
				pos = _scrollViewItems[_scrollViewItems.Count - 1].GetPosition();
			}
			return pos;
		}

		private void ListMove(int index, bool isAnim=true, Action cb=null)
		{
			var pos  = GetItemPos(index);
            // Scrolls the content so the item sits one spacing from the top, never below 0. An
            // item at y -420 with spacing 10 gives a content y of 430.
            float offset = _itemEnterSpacing - pos.y;
            if (offset < 0)
                offset = 0;
            pos.x = _startRewardRootPos.x;
			pos.y = offset;

			if(isAnim)
				_model.Content.transform.DOAnchorPos(pos, 0.5f, false).OnComplete(() =>
				{
					cb?.Invoke();
				});
			else
            {
                SetContentPosition(pos);
                cb?.Invoke();
			}
        }

        public void RemoveItem(int index)
        {
            if (index >= _scrollViewItems.Count)
            {
                return;
            }
            if (HGameUI.commonItemTips.isShow)
                HGameUI.commonItemTips.hide();

            GUIControl.setTouchEnabled(false, 30000);
            SList<ActivityInfoListUtil.ScrollViewItem> otherList = new SList<ActivityInfoListUtil.ScrollViewItem>();
            // Later items shift their index down by one now, so they match their positions once
            // this entry is removed.
            if (index + 1 < _scrollViewItems.Count)
            {
                for (int i = index + 1; i < _scrollViewItems.Count; i++)
                {
                    otherList.add(_scrollViewItems[i]);
                    _scrollViewItems[i]._index--;
                }
            }
            var scrollItem = _scrollViewItems.get(index);
            // The item's height tweens to 0 over 0.8s. Each step moves the following items by the
            // step's value and refreshes visibility, so the gap closes smoothly.
            scrollItem.SetSizeDataY(0, 0.8f, (y) => {
                for (int i = 0; i < otherList.Count; i++)
                {
                    otherList[i].SubPostionY(y);
                    UpdateRefreshView();
                }
            }, () => {
                // Once collapsed, the content shrinks by one item height and scrolls up by the
                // same amount, clamped at 0. The view is recycled unless that has already
                // happened, and the entry is removed.
                _contentHeight -= itemSizeData.y;
                SetContentSize(new Vector2(itemSizeData.x, _contentHeight));
                float y = _model.Content.transform.anchoredPosition.y - itemSizeData.y;
                if (y <= 0)
                    y = 0;
                _model.Content.transform.anchoredPosition = new Vector2(_model.Content.transform.anchoredPosition.x, y);

                if (!scrollItem.IsRecycle)
                    RecycleRewardView(scrollItem.View);

                _scrollViewItems.remove(index);
                checkDispose= true;
                GUIControl.setTouchEnabled(true, 30000);
            });
        }

        /// <summary>
        /// The pool is cleared first, and then every view ever created is disposed, including views
        /// that were out of the pool.
        /// </summary>
        public void Dispose()
        {
            _itemViewPool?.clear();
            _itemViewPool = null;
            if (_itemViews != null)
            {
                for (int i = 0; i < _itemViews.Count; i++)
                {
                    _itemViews.get(i).Dispose();
                }
                _itemViews.clear();
                _itemViews = null;
            }

            _scrollViewItems?.clear();
            _scrollViewItems = null;
        }

        public void RefreshBet(int mainRate)
        {
            if (!isShow)
                return;
            for (int i = 0; i < _scrollViewItems.Count; i++)
            {
                var item = _scrollViewItems[i];
                if (item.IsShow && item.View != null)
                {
                    // Bet animations play only on level entry; otherwise the loop returns at the
                    // first shown item, and nothing plays.
                    if (!_isEnter)
                        return;
                    item.View.PlayEnterLevelBetAnim(mainRate);
                }
            }
        }
    }
}
