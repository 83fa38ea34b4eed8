/*
 * Drives a horizontal ranking list for one function id, plus a separate floating item that shows
 * the local player. OnEnter resets state and calls ShowList to request ranking pages. Each
 * page-refresh event reaches OnFuncRefreshSubsectionPageShow, which rebuilds the rows, binds them
 * to the scroll view and places the floating item. All scroll positions are counted in item widths
 * computed by InitUi, so InitUi must run before OnEnter. When the saved rank number is greater
 * than the new one, ScrollShowList animates through ScrollListView, StartScroll, ScrollMoveSelf
 * and EndScroll, and then InitScroll hands scrolling back to the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

namespace SubsectionRank
{
	public class SubsectionRankNoAnimManager<T> : ISubsectionRankManager<T> where T : UIElement, new()
	{
		/// <summary>
		/// Supplies the self-item scales, the ranking background, border and gift art, and the
		/// entrance slide duration.
		/// </summary>
		private readonly SubsectionRankUtil _util;

		private readonly int _functionId;

		/// <summary>
		/// Only this function id's reward configs, sorted by id. ShowRankItem treats the first
		/// three as ranks 1 to 3 when at least three exist.
		/// </summary>
		private readonly List<GSubsectionRankRewardConfig> _rankingRewards;

		private UISScrollView<T> _scrollView;

		private T _self;
		private UIText _pointToRank;

		private Action<int, SubsectionRankUtil.RankShowData> _showItemCallback;

		/// <summary>
		/// Rows bound to the scroll view. In level-rank mode, index 0 is a placeholder row with
		/// number -2.
		/// </summary>
		private readonly SList<SubsectionRankUtil.RankItem> _dataList = new SList<SubsectionRankUtil.RankItem>();
		private SubsectionRankUtil.RankItem _selfData;
		/// <summary>
		/// Scroll-space position of the player's slot, used by ShowBigSelf.
		/// </summary>
		private float _selfPosition;
		/// <summary>
		/// False until ScrollShowList has run once. The first run jumps the scroll position before
		/// any animation.
		/// </summary>
		private bool _isAlreadyScroll;
		/// <summary>
		/// While set, ShowList requests nothing.
		/// </summary>
		private bool _isTimesUp;

		private Tweener _tweener;

		private bool _isLevelRank;
		private bool _isFirstEffect;

		private bool _isInit;
		/// <summary>
		/// Set once the list has been placed, or once the entrance slide has finished.
		/// </summary>
		public bool IsReady;

		/// <summary>
		/// Only one extra page request from LoadNewRanking can be pending. The flag is cleared when
		/// a refresh is handled.
		/// </summary>
		private bool _isLoadingRanking;
		private int _rankingPage;
		/// <summary>
		/// Number of refresh events still to skip. If ShowList requests pages 0 to 2, it stores 2,
		/// the first two events are skipped and the third rebuilds the list.
		/// </summary>
		private int _loadingPage;

		/// <summary>
		/// Tweens and delayed callbacks check this flag so they stop acting after OnExit.
		/// </summary>
		private bool _onShow;

		private float _itemWidth;
		/// <summary>
		/// Whole items that fit in the view width, rounded down.
		/// </summary>
		private int _screenItemNum;
		/// <summary>
		/// Middle slot, 1-based: 5 items give 3, 4 items give 2.
		/// </summary>
		private int _screenMiddleNum;
		private float _selfOffset;
		private float _selfY;
		private float _selfMiddle;
		/// <summary>
		/// Left and right clamp limits for the floating item: the first and last visible slot
		/// centres, pushed 30 units further out.
		/// </summary>
		private float _selfLeft;
		private float _selfRight;
		private HPlayer _hme => HGameC.player;

		public SubsectionRankNoAnimManager(SubsectionRankUtil util, int functionId)
		{
			_util = util;
			_functionId = functionId;
			LongObjectMap<GSubsectionRankRewardConfig> gDic = GSubsectionRankRewardConfig.getGDic();
			// Filters the global reward table down to this function id.
			_rankingRewards = (from config in gDic
			where config.functionID == _functionId
			orderby config.id
			select config).ToList();
			_isInit = false;
			IsReady = false;
		}

		~SubsectionRankNoAnimManager()
		{
			// Stops a running tween if the manager is collected without OnExit.
			_tweener?.Kill();
		}

		public void InitUi(UISScrollView<T> scrollView, T self, UIText text = null)
		{
			_scrollView = scrollView;
			_self = self;
			_pointToRank = text;
			_isInit = true;
			// Example: view width 1000 and item width 180 with spacing 20 give _itemWidth 200, 5
			// screen items, middle 3, and _selfOffset -500-100-10 = -610.
			float x = scrollView.transform.sizeDelta.x;
			float x2 = scrollView.transform.localPosition.x;
			_itemWidth = self.transform.sizeDelta.x + scrollView.scrollView.getHorizontalSpace();
			_screenItemNum = (int)(x / _itemWidth);
			_screenMiddleNum = (_screenItemNum + 1) / 2;
			_selfOffset = (0f - x) / 2f - _itemWidth / 2f - scrollView.scrollView.getHorizontalSpace() / 2f;
			_selfY = self.transform.localPosition.y;
			_selfMiddle = x2;
			_selfLeft = x2 - x / 2f + _itemWidth / 2f - 30f;
			_selfRight = x2 + x / 2f - _itemWidth / 2f + 30f;
		}

		public void OnEnter(bool isShowSelf = true, bool isLevelRank = false, bool isFirstEffect = true, int moveTime = 0, int moveDelay = 0)
		{
			// Without InitUi, the widths used below would all be zero, so entry is refused.
			if (!_isInit)
			{
				Ctrl.localLogError("排行榜没有初始化，functionId:" + _functionId);
				return;
			}
			_onShow = true;
			// The list stays hidden until OnFuncRefreshSubsectionPageShow has rows to show.
			_scrollView.setActive(false);
			if (isShowSelf)
			{
				// Placeholder self row with number -1, which gets the plain background, shown
				// until real rank data arrives.
				SubsectionRankUtil.RankItem rankItem = new SubsectionRankUtil.RankItem
				{
					isSelf = true,
					number = -1,
					count = 0L,
					role = _hme.role.createRoleShowData() as HRoleShowData,
					nickname = _hme.role.name
				};
				ShowRankItem(-1, rankItem);
				_self.setActive(true);
			}
			else
			{
				_self.setActive(false);
			}
			_isAlreadyScroll = false;
			_isLevelRank = isLevelRank;
			_isFirstEffect = isFirstEffect;
			_isLoadingRanking = true;
			_rankingPage = 0;
			_loadingPage = 0;
			// May rebuild the list at once from cached pages before the checks below.
			ShowList();
			if (_pointToRank != null)
			{
				PlayerSubsectionPageShowTool subsectionPageShowTool = _hme.func.getSubsectionPageShowTool(_functionId);
				if (subsectionPageShowTool == null)
				{
					return;
				}
				SList<KeyData> rankList = subsectionPageShowTool.getList();
				// The point-to-rank hint shows only when this function has no ranking entries yet.
				if (rankList == null || rankList.Count == 0)
				{
					_pointToRank.setActive(true);
					(_pointToRank as UIText).setString(GTextEnum.PointToRank);
				}
				else
				{
					_pointToRank.setActive(false);
				}
			}
		}

		public void OnExit()
		{
			_onShow = false;
			// Closes the page tool so that paging starts from scratch on the next entry.
			_hme.func.getSubsectionPageShowTool(_functionId)?.closePage();
			_tweener?.Kill();
		}

		public void UpdateState(bool isTimesUp)
		{
			_isTimesUp = isTimesUp;
		}

		public void SetShowItemCallback(Action<int, SubsectionRankUtil.RankShowData> showItemCallback)
		{
			_showItemCallback = showItemCallback;
		}

		public void OnFuncRefreshSubsectionPageShow(object args = null)
		{
			if (args != null)
			{
				// A non-empty payload names the function id the refresh is for, and events for
				// other ids are ignored. ShowList calls with null args, which skips both checks.
				int[] payload = args as int[];
				if (payload.Length != 0 && payload[0] != _functionId)
				{
					return;
				}
				if (_loadingPage > 0)
				{
					_loadingPage--;
					return;
				}
			}
			if (_scrollView == null || _scrollView.transform == null)
			{
				return;
			}
			// Re-arms LoadNewRanking for the next page.
			_isLoadingRanking = false;
			PlayerSubsectionRankTool subsectionRankTool = _hme.func.getSubsectionRankTool(_functionId);
			SList<KeyData> sList = subsectionRankTool?.getPageShowTool()?.getList();
			if (sList == null || sList.Count == 0)
			{
				return;
			}
			// Read before the rebuild. It tells whether the self item was already visible, which
			// decides the entrance slide below.
			bool activeSelf = _self.gameObject.activeSelf;
			_dataList.clear();
			if (_isLevelRank)
			{
				_dataList.add(new SubsectionRankUtil.RankItem
				{
					number = -2,
					isSelf = false
				});
			}
			for (int i = 0; i < sList.Count; i++)
			{
				KeyData keyData = sList[i];
				SubsectionRankUtil.RankItem rankItem = new SubsectionRankUtil.RankItem
				{
					number = i + 1,
					isSelf = false
				};
				if (keyData is RobotPlayerRankData robotPlayerRankData)
				{
					// A robot entry without a config keeps a null name and zero count.
					GRobotRankConfig gRobotRankConfig = GRobotRankConfig.getG(robotPlayerRankData.id);
					if (gRobotRankConfig != null)
					{
						rankItem.count = robotPlayerRankData.value;
						rankItem.nickname = gRobotRankConfig.name;
						rankItem.avatar = gRobotRankConfig.avatar;
					}
				}
				else if (keyData is PlayerRankData playerRankData)
				{
					// The player's own row is found by player id. UpdateList hides it because the
					// floating item shows it instead.
					if (playerRankData.showData.playerID == _hme.hrole.playerID)
					{
						rankItem.isSelf = true;
					}
					rankItem.count = playerRankData.value;
					if (playerRankData.showData is HRoleShowData hRoleShowData)
					{
						rankItem.nickname = hRoleShowData.name;
						rankItem.role = hRoleShowData;
					}
				}
				_dataList.add(rankItem);
			}
			_scrollView.setDataAction(UpdateList);
			_scrollView.setDataList(_dataList);
			_scrollView.setActive(true);
			if (_self == null || _self.transform == null)
			{
				// There is no floating item, so scroll interaction is enabled without any
				// positioning.
				InitScroll();
				return;
			}
			_selfData = _dataList.FirstOrDefault((SubsectionRankUtil.RankItem d) => d.isSelf);
			if (_selfData != null)
			{
				// Rank number saved from the previous visit under key 1. A value of zero or less
				// means none was saved.
				int funcSaveKeepIntInt = _hme.hsystem.getFuncSaveKeepIntInt(_functionId, 1);
				_self.setActive(true);
				// Example: number 7 in level-rank mode, with width 200, gives (7+1)*200 = 1600.
				_selfPosition = (_selfData.number + (_isLevelRank ? 1 : 0)) * _itemWidth;
				ShowRankItem(-1, _selfData);
				ScrollShowList();
				// The entrance slide plays only on a first visit, when the item was hidden and the
				// effect is enabled. The list parent starts 2000 units to the right and eases
				// back, and IsReady waits for the tween to finish.
				if (funcSaveKeepIntInt <= 0 && !activeSelf && _isFirstEffect)
				{
					float slideOffset = 2000f;
					Transform transform = _scrollView.transform.parent.transform;
					Vector3 localPosition = transform.localPosition;
					transform.localPosition = new Vector3(localPosition.x + slideOffset, localPosition.y);
					_tweener = transform.DOLocalMoveX(localPosition.x, _util.SHOW_RANK_LIST_TIME).SetEase(Ease.InOutExpo).OnComplete(OnShowEffectComplete);
					return;
				}
				IsReady = true;
				return;
			}
			// The player ranks beyond the loaded pages. Its slot is placed one past the last row,
			// so ShowBigSelf clamps it to the right edge.
			if (subsectionRankTool.getRankData() != null)
			{
				SubsectionRankUtil.RankItem rankItem = new SubsectionRankUtil.RankItem
				{
					isSelf = true,
					number = subsectionRankTool.getRank(),
					count = subsectionRankTool.getRankData().value,
					role = _hme.role.createRoleShowData() as HRoleShowData,
					nickname = _hme.role.name
				};
				_self.setActive(true);
				_selfPosition = (_dataList.Count + 1) * _itemWidth;
				ShowRankItem(-1, rankItem);
				InitScroll();
				ShowBigSelf(0f);
				IsReady = true;
				return;
			}
			InitScroll();
			IsReady = true;
		}

		/// <summary>
		/// Runs on every scroll change once InitScroll has registered it. It keeps the floating
		/// item over the player's slot within the view.
		/// </summary>
		private void ShowBigSelf(float position)
		{
			if (_util == null || _self == null || _self.transform == null)
			{
				return;
			}
			// Slot position minus scroll, shifted into view coordinates and by the view's x.
			// Example: slot 1400, scroll 600, offset -610 and view x 0 give 190 before clamping.
			float selfX = _selfPosition - position + _selfOffset + _selfMiddle;
			if (selfX > _selfRight)
			{
				selfX = _selfRight;
			}
			if (selfX < _selfLeft)
			{
				selfX = _selfLeft;
			}
			_self.transform.localPosition = new Vector3(selfX, _selfY);
			// Example: 20 rows and 5 on screen at width 200 put the threshold at 3200, one item
			// past the farthest scroll (15*200).
			float nextPageStart = (float)(_dataList.Count - _screenItemNum + 1) * _itemWidth;
			if (position > nextPageStart)
			{
				LoadNewRanking();
			}
		}

		/// <summary>
		/// Requests the next page only if the loaded list fills every page up to the current one.
		/// With 50 per page on page 0, 50 rows load page 1. With 37 rows nothing is requested and
		/// the guard stays set, so no later request is made.
		/// </summary>
		private void LoadNewRanking()
		{
			if (!_isLoadingRanking)
			{
				_isLoadingRanking = true;
				PlayerSubsectionPageShowTool subsectionRankTool = HGameC.player.func.getSubsectionRankTool(_functionId).getPageShowTool();
				SList<KeyData> rankList = subsectionRankTool.getList();
				if (rankList == null || rankList.Count >= subsectionRankTool.getEachPageShowMax() * (_rankingPage + 1))
				{
					_rankingPage++;
					subsectionRankTool.setCurrentPage(_rankingPage);
				}
			}
		}

		public void ShowList()
		{
			if (_isTimesUp)
			{
				return;
			}
			PlayerSubsectionRankTool subsectionRankTool = _hme.func.getSubsectionRankTool(_functionId);
			if (subsectionRankTool == null)
			{
				return;
			}
			PlayerSubsectionPageShowTool pageShowTool = subsectionRankTool.getPageShowTool();
			SList<KeyData> rankList = pageShowTool.getList();
			if (rankList != null && rankList.Count != 0)
			{
				// Last page index of the cached list: 120 rows at 50 per page give 2.
				_rankingPage = (rankList.Count - 1) / pageShowTool.getEachPageShowMax();
				OnFuncRefreshSubsectionPageShow();
			}
			// All pages are then requested again from page 0. _loadingPage makes only the final
			// reply trigger a rebuild.
			pageShowTool.closePage();
			if (_rankingPage < 0)
			{
				_rankingPage = 0;
			}
			_loadingPage = _rankingPage;
			for (int i = 0; i <= _rankingPage; i++)
			{
				pageShowTool.setCurrentPage(i);
			}
		}

		/// <summary>
		/// Builds the display data for a row, or for the floating item when index is -1. It hands
		/// the data to the callback registered through SetShowItemCallback.
		/// </summary>
		private void ShowRankItem(int index, SubsectionRankUtil.RankItem data)
		{
			SubsectionRankUtil.RankShowData rankShowData = new SubsectionRankUtil.RankShowData
			{
				isSelf = data.isSelf,
				number = data.number,
				role = data.role,
				avatar = data.avatar,
				nickname = data.nickname,
				count = data.count
			};
			// Numbers -1 and -2 and any rank above 3 fall to the default background.
			if (_rankingRewards.Count >= 3)
			{
				switch (data.number)
				{
				default:
					rankShowData.rankingBg = _util.RANKING_BG_NORMAL;
					break;
				case 1:
					rankShowData.rankingBg = _util.RANKING_BG_LEVEL1;
					rankShowData.rankingBorder = _util.RANKING_BORDER_LEVEL1;
					rankShowData.rankingGift = _util.RANKING_GIFT_LEVEL1;
					rankShowData.rankingReward = RewardConfig.get(_rankingRewards[0].rewardID).getShowItems();
					break;
				case 2:
					rankShowData.rankingBg = _util.RANKING_BG_LEVEL2;
					rankShowData.rankingBorder = _util.RANKING_BORDER_LEVEL2;
					rankShowData.rankingGift = _util.RANKING_GIFT_LEVEL2;
					rankShowData.rankingReward = RewardConfig.get(_rankingRewards[1].rewardID).getShowItems();
					break;
				case 3:
					rankShowData.rankingBg = _util.RANKING_BG_LEVEL3;
					rankShowData.rankingBorder = _util.RANKING_BORDER_LEVEL3;
					rankShowData.rankingGift = _util.RANKING_GIFT_LEVEL3;
					rankShowData.rankingReward = RewardConfig.get(_rankingRewards[2].rewardID).getShowItems();
					break;
				}
			}
			// When no level-1 gift art is set, gifts come from reward ranges instead. rankMin is
			// inclusive and rankMax exclusive, except that a number equal to the last config's
			// rankMax also matches it.
			if (string.IsNullOrEmpty(_util.RANKING_GIFT_LEVEL1) && _rankingRewards.Count > 0)
			{
				rankShowData.rankingGift = "";
				rankShowData.rankingReward = null;
				bool matched = false;
				{
					foreach (GSubsectionRankRewardConfig rankingReward in _rankingRewards)
					{
						if (rankingReward.rankMin <= data.number && data.number < rankingReward.rankMax)
						{
							rankShowData.rankingGift = rankingReward.rewardIcon;
							rankShowData.rankingReward = RewardConfig.get(rankingReward.rewardID).getShowItems();
							matched = true;
							break;
						}
					}
					if (!matched)
					{
						GSubsectionRankRewardConfig gSubsectionRankRewardConfig = _rankingRewards[_rankingRewards.Count - 1];
						if (data.number == gSubsectionRankRewardConfig.rankMax)
						{
							rankShowData.rankingGift = gSubsectionRankRewardConfig.rewardIcon;
							rankShowData.rankingReward = RewardConfig.get(gSubsectionRankRewardConfig.rewardID).getShowItems();
						}
					}
				}
			}
			_pointToRank?.setActive(false);
			_showItemCallback?.Invoke(index, rankShowData);
		}

		private void UpdateList(int itemIndex, int dataIndex)
		{
			T grid = _scrollView.getGrid(itemIndex);
			SubsectionRankUtil.RankItem rankItem = _dataList[dataIndex];
			if (rankItem.isSelf)
			{
				// This grid cell is the player's own row, and the floating item shows it instead.
				grid.setActive(false);
			}
			else
			{
				ShowRankItem(itemIndex, rankItem);
			}
		}

		private void ScrollShowList()
		{
			UISScrollView<T> scroll = _scrollView;
			float scrollPosion = scroll.scrollView.getScrollPosion;
			int funcSaveKeepIntInt = _hme.hsystem.getFuncSaveKeepIntInt(_functionId, 1);
			float targetPos;
			if (!_isAlreadyScroll)
			{
				// On the first pass the floating item is centred, and the scroll listener is
				// removed so ShowBigSelf cannot move it.
				_self.transform.localPosition = new Vector3(_selfMiddle, _selfY);
				scroll.scrollView.setScrollPosChangeAction(null);
				// The scroll starts at the end of the list, or at the saved rank's slot if that is
				// nearer, and never below 0.
				scrollPosion = (float)(_dataList.Count - _screenItemNum) * _itemWidth;
				if (funcSaveKeepIntInt > 0)
				{
					scrollPosion = Math.Min(scrollPosion, (float)(funcSaveKeepIntInt - _screenMiddleNum) * _itemWidth);
				}
				scrollPosion = Math.Max(0f, scrollPosion);
				scroll.scrollView.setScrollPosion(scrollPosion);
			}
			// targetPos centres the player's slot, clamped to the list's start and end. Example:
			// middle 3, number 10, width 200 give (10-3)*200 = 1400.
			if (_selfData.number < _screenMiddleNum || _dataList.Count < _screenItemNum)
			{
				targetPos = 0f;
			}
			else if (_selfData.number > _dataList.Count - _screenMiddleNum - (_isLevelRank ? 1 : 0))
			{
				targetPos = (float)(_dataList.Count - _screenItemNum) * _itemWidth;
			}
			else
			{
				targetPos = (float)(_selfData.number - _screenMiddleNum + (_isLevelRank ? 1 : 0)) * _itemWidth;
			}
			// An unchanged rank on a later pass, or a worse rank, needs no animation. A saved
			// number greater than the current one animates from the old slot toward the new one.
			if (funcSaveKeepIntInt == _selfData.number && _isAlreadyScroll)
			{
				InitScroll();
			}
			else if (funcSaveKeepIntInt > _selfData.number)
			{
				if (Math.Abs(scrollPosion) < float.Epsilon)
				{
					// When the scroll sits at 0, the floating item starts over the old rank's
					// slot.
					_self.transform.localPosition = new Vector3((float)(funcSaveKeepIntInt - _screenMiddleNum + (_isLevelRank ? 1 : 0)) * _itemWidth + _selfMiddle, _selfY);
				}
				ScrollListView(scrollPosion, targetPos);
			}
			else
			{
				InitScroll();
				scroll.scrollView.setScrollPosion(targetPos);
			}
			// Saving the current number makes the next visit animate only from this rank.
			_hme.hsystem.setFuncSaveKeepIntInt(_functionId, 1, _selfData.number);
			_isAlreadyScroll = true;
		}

		private void ScrollListView(float curPos, float finalPos)
		{
			// The item starts at its final scale and grows to the big scale. The scroll starts 500
			// ms later.
			_self.transform.localScale = Vector3.one * _util.SELF_ITEM_FINAL_SCALE;
			_tweener = _self.transform.DOScale(_util.SELF_ITEM_BIG_SCALE, 0.2f);
			bool isPositive = curPos > finalPos;
			_scrollView.scrollView.setScrollPosChangeAction(null);
			TimeDriver.instance.setTimeOut(delegate
			{
				StartScroll(curPos, finalPos, isPositive);
			}, 500);
		}

		private void StartScroll(float curPos, float finalPos, bool isPositive)
		{
			if (_onShow)
			{
				// Takes half a second per item width of distance, kept between 0.5 and 2 seconds.
				// Example: 1400 units at width 200 is 7 items, 3.5 s, clamped to 2 s.
				float duration = Math.Abs(finalPos - curPos) / _itemWidth * 0.5f;
				duration = MathUtils.clamp(duration, 0.5f, 2f);
				_tweener = DOTween.To(() => curPos, delegate(float pos)
				{
					if (_onShow && _scrollView != null && !(_scrollView.scrollView == null))
					{
						_scrollView.scrollView.setScrollPosion(pos);
					}
				}, finalPos, duration).SetEase(Ease.InOutQuart).OnComplete(delegate
				{
					ScrollMoveSelf(finalPos);
				});
			}
		}

		private void ScrollMoveSelf(float finalPos)
		{
			if (!_onShow || _scrollView == null || _scrollView.scrollView == null)
			{
				return;
			}
			// Near the start of the list the player's slot lies left of the middle, so the item
			// slides left by that gap.
			if (_selfData.number < _screenMiddleNum)
			{
				_tweener = _self.transform.DOLocalMoveX((0f - (float)(_screenMiddleNum - _selfData.number) + (_isLevelRank ? 1 : 0)) * _itemWidth + _selfMiddle, 0.5f).OnComplete(EndScroll);
			}
			else if (Math.Abs(finalPos) < float.Epsilon)
			{
				_tweener = _self.transform.DOLocalMoveX((float)(_selfData.number - _screenMiddleNum + (_isLevelRank ? 1 : 0)) * _itemWidth + _selfMiddle, 0.5f).OnComplete(EndScroll);
			}
			else
			{
				// Near the end of the list, the rows after the player decide how far right of the
				// middle its slot lies.
				int itemsAfterSelf = _dataList.Count - _selfData.number - (_isLevelRank ? 1 : 0);
				if (itemsAfterSelf < _screenMiddleNum - 1)
				{
					_tweener = _self.transform.DOLocalMoveX((float)(_screenMiddleNum - 1 - itemsAfterSelf) * _itemWidth + _selfMiddle, 0.5f).OnComplete(EndScroll);
				}
				else
				{
					_tweener = _self.transform.DOLocalMoveX(_selfMiddle, 0.5f).OnComplete(EndScroll);
				}
			}
		}

		private void EndScroll()
		{
			// User scrolling is re-enabled 300 ms after the floating item settles.
			TimeDriver.instance.setTimeOut(InitScroll, 300);
		}

		private void InitScroll()
		{
			if (!_onShow || _scrollView == null || _scrollView.scrollView == null)
			{
				return;
			}
			if (_self != null && _self.transform != null)
			{
				// Shrinks the floating item back from the enlarged scale used during the
				// animation.
				_self.transform.DOScale(Vector3.one * _util.SELF_ITEM_FINAL_SCALE, 0.2f);
			}
			_scrollView.scrollView.setScrollPosChangeAction(ShowBigSelf);
			_scrollView.scrollView.setEndAction(() =>
			{
				if (_dataList.Count > _screenItemNum)
				{
					float scrollPos = _scrollView.scrollView.getScrollPosion;
					if (!(scrollPos < 0f) && !(scrollPos > (float)(_dataList.Count - _screenItemNum) * _itemWidth))
					{
						// When a drag ends inside the scroll range, the scroll snaps to the
						// nearest item. Example: 1290 at width 200 gives 6.45, rounded to 6, so it
						// snaps to 1200 in 0.225 s.
						scrollPos = (int)(scrollPos / _itemWidth + 0.5f) * _itemWidth;
						_tweener = DOTween.To(() => _scrollView.scrollView.getScrollPosion, delegate(float value)
						{
							if (_onShow && _scrollView != null && !(_scrollView.scrollView == null))
							{
								_scrollView.scrollView.setScrollPosion(value);
							}
						}, scrollPos, Math.Abs(_scrollView.scrollView.getScrollPosion - scrollPos) / _itemWidth * 0.5f);
					}
				}
			});
		}

		private void OnShowEffectComplete()
		{
			// Completion of the entrance slide started in OnFuncRefreshSubsectionPageShow.
			IsReady = true;
		}
	}
}
