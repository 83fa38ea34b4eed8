/*
 * Shows a vertical leaderboard for one subsection-rank function. onEnter picks the function and
 * requests ranking pages. OnRefreshRanking rebuilds a short top list, plus the player's own row
 * when they are absent from it, and hands it to the scroll list, whose item callback SetDataAction
 * draws each row. Reaching the scroll end requests another page through LoadNewRanking, while
 * rankingIndex, loadingPage and isLoadingRanking track the requested pages across these paths.
 */
using System;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
	public class VerticalRankView2
	{
		public HPlayer hme = HGameC.player;
		private UIElement_verticalRank2 _model;
		private HGameUIBase _parent;
		private int _functionId;
		private int _selfIndex = 1;
		private int rankingIndex = 0;
		private int loadingPage = 0;
		/// <summary>
		/// Set while a next-page request is pending, and only OnRefreshRanking clears it.
		/// </summary>
		private bool isLoadingRanking = false;
		private SList<RankItem> _dataList = new SList<RankItem>();
		private RankItem _selfInfo = null;
		private int showCount = 0;
		private Action _enterAnim = null;
		private Action _emptyFun = null;
		/// <summary>
		/// Last state seen by CheckEmpty. Because it starts false, a first empty check fires the
		/// empty callback, but a first non-empty check does not fire the enter animation.
		/// </summary>
		private bool isEmpty = false;
		private SList<GSubsectionRankRewardConfig> _rankingRewards;
		private Vector2 _bgRankSize;
		private PlayerSubsectionRankTool _subsectionRankTool;

		public class RankItem
		{
			public int Index;
			public string HeadIcon;
			public string Name;
			public bool IsRewardLock;
			public long Count;
			public HRoleShowData role;
			public bool IsSelf;
			public GSubsectionRankRewardConfig rankRewardConfig;
		}

		public VerticalRankView2(HGameUIBase parent, UIElement_verticalRank2 element)
		{
			_parent = parent;
			_model = element;
			_model.ranking.setDataActionWithIndex(SetDataAction);
			_model.ranking.scrollView.setScrollPosChangeAction(SetProgressChangeAction);
			_model.ranking.scrollView.setEndAction(LoadNewRanking);
			_bgRankSize = _model.bg_rank.transform.sizeDelta;
		}

		public void Init(Action onClick = null, Action enterAnim = null, Action emptyFun = null)
		{
			if (onClick != null)
			{
				_model.btn.click = onClick;
			}

			_enterAnim = enterAnim;
			_emptyFun = emptyFun;
		}

		/// <summary>
		/// Without a rank tool the widget is hidden and nothing is requested.
		/// </summary>
		public void onEnter(int funId, int showCount = 3)
		{
			_functionId = funId;
			_subsectionRankTool = hme.func.getSubsectionRankTool(_functionId);
            if (_subsectionRankTool == null)
            {
                _model.setActive(false);
                return;
            }

            _model.setActive(true);
            _rankingRewards = new SList<GSubsectionRankRewardConfig>();
			GSubsectionRankRewardConfig.getGDic().forEach((fid, data) =>
			{
				if (data.functionID == _functionId)
				{
					_rankingRewards.add(data);
				}
			});
			this.showCount = showCount;
			_model.Text_empty.setString(GTextEnum.Minigame_rank_nothing);
			RefreshRanking();
		}

		/// <summary>
		/// 刷新排行数据
		/// </summary>
		private void RefreshRanking()
		{
			PlayerSubsectionPageShowTool pageTool = hme.func.getSubsectionRankTool(_functionId).getPageShowTool();
			SList<KeyData> list = pageTool.getList();
			// The stored flag at funcId * 1000 + 2 lets rows the page tool already holds show at
			// once, before any page is requested again.
			if (HGameC.player.system.getKeepBoolean(_functionId * 1000 + 2) && list != null && list.Count > 0)
			{
				OnRefreshRanking();
			}

			// This is the last page the held entries fill: 25 entries at 10 per page give (25 - 1)
			// / 10 = 2, so pages 0 to 2 are requested. An empty list gives 0, or -1 at 1 per page,
			// which the clamp turns into 0.
			rankingIndex = (list.Count - 1) / pageTool.getEachPageShowMax();
			pageTool.closePage();
			if (rankingIndex < 0) rankingIndex = 0;
			// OnRefreshRanking skips this many matching events, one fewer than the pages requested
			// below, and rebuilds on the next one.
			loadingPage = rankingIndex;
			for (int i = 0; i <= rankingIndex; i++)
			{
				pageTool.setCurrentPage(i);
			}

			CheckEmpty(list);
		}

		private void SetDataAction(UIElement_verticalRankItem2 element, int index)
		{
			RankItem _data = null;
			// Index -1 draws the stored self row. Any other index reads _dataList, where an
			// appended self row sits last.
			if (index == -1)
			{
				_data = _selfInfo;
			}
			else
			{
				_data = _dataList[index];
			}

			int rank = _data.Index;
			element.Text_name.setString(_data.Name);
			element.Image_number1.setActive(false);
			element.Image_number2.setActive(false);
			element.Image_number3.setActive(false);
			element.Image_number4.setActive(false);
			// Ranks 1 to 3 get their own badge. Any other rank, including 0, shows the generic
			// badge with the number as text.
			switch (rank)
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
					element.Text_index.setString(rank.ToString());
					break;
			}

			element.Text_name.setString(_data.Name);
			// The count is capped for display, so 12345 shows as 9999.
			float kda = Mathf.Min(_data.Count, 9999);
			element.Text_val.setString(kda.ToString());
			GSubsectionRankRewardConfig config = _data.rankRewardConfig;
			SetRankElementReward(element, config);
			Vector2 headSize = new Vector2(120f,120f);
			// Rows with role data load the player head and frame border. Other rows, as built for
			// robots, load the configured avatar and resize it once loading finishes.
			if (_data.role != null)
			{
				HGameC.playerUtil.SetHeadImg(element.Image_head.imageLoader,_data.role, headSize);
				element.Image_border.load(GRoleSkinConfig.getG(2, _data.role.frameID).iconPath);
			}
			else
			{
				element.Image_head.imageLoader.load(_data.HeadIcon);
				element.Image_head.imageLoader.setOverFunc(() =>
				{
					element.Image_head.transform.sizeDelta = headSize;
				});
				element.Image_border.load(GRoleSkinConfig.getG(2, 12).iconPath);
			}
			
			element.effect_self.setActive(_data.IsSelf);
		}
		
		/// <summary>
		/// 展示排行奖励
		/// </summary>
		private void SetRankElementReward(UIElement_verticalRankItem2 element, GSubsectionRankRewardConfig rankRewardConfig)
		{
			if (rankRewardConfig == null)
			{
				element.icon.setActive(false);
				return;
			}

			element.icon.setActive(true);
			element.icon.load(rankRewardConfig.rewardIcon);
		}

		private void SetProgressChangeAction(float offset)
		{
		}

		private void LoadNewRanking()
		{
			if (isLoadingRanking) return;
			isLoadingRanking = true;
			PlayerSubsectionPageShowTool pageTool = hme.func.getSubsectionRankTool(_functionId).getPageShowTool();
			SList<KeyData> list = pageTool.getList();
			// A last page that is not full means there is nothing more to load. At 10 per page
			// with rankingIndex 1, 15 entries is under 20, so no page is requested and
			// isLoadingRanking stays set.
			if (list != null && list.Count < pageTool.getEachPageShowMax() * (rankingIndex + 1))
			{
				return;
			}

			rankingIndex++;
			pageTool.setCurrentPage(rankingIndex);
		}

		private bool CheckEmpty(SList<KeyData> list = null)
		{
			// Returns true for a null or empty list. Each callback fires only when the state
			// flips.
			if (list == null || list.Count <= 0)
			{
				if (!isEmpty)
				{
					_emptyFun?.Invoke();
					isEmpty = true;
				}

				_model.rankRoot.setActive(false);
				_model.emptyRoot.setActive(true);
			}
			else
			{
				if (isEmpty)
				{
					_enterAnim?.Invoke();
					isEmpty = false;
				}

				_model.rankRoot.setActive(true);
				_model.emptyRoot.setActive(false);
				return false;
			}


			return true;
		}

		public void OnRefreshRanking(object args = null)
		{
			// Event calls pass an int[] whose first element is a function id, and other ids are
			// ignored. While loadingPage is positive, an event only counts down. Calls without
			// args always rebuild.
			if (args != null)
			{
				if (((int[])args)[0] != _functionId)
				{
					return;
				}

				if (loadingPage > 0)
				{
					loadingPage--;
					return;
				}
			}

			isLoadingRanking = false;
			_dataList.clear();
			PlayerSubsectionRankTool rank = hme.func.getSubsectionRankTool(_functionId);
			if (rank == null)
			{
				return;
			}

			SList<KeyData> list = rank.getPageShowTool().getList();
			if (CheckEmpty(list))
			{
				return;
			}
			
			bool hasSelf = false;
			_selfInfo = null;
			// Keeps at most showCount rows, ranked from 1 by list position. An entry that is
			// neither robot nor player data keeps only its rank and reward.
			for (int i = 0; i < list.Count; i++)
			{
				if (_dataList.Count >= showCount)
				{
					break;
				}

				KeyData keyData = list[i];
				RankItem topItem = new RankItem()
				{
					Index = i + 1,
					rankRewardConfig = GetRankReward(i + 1),
				};
				RobotPlayerRankData robotData = keyData as RobotPlayerRankData;
				if (robotData != null)
				{
					GRobotRankConfig config = GRobotRankConfig.getG(robotData.id);
					topItem.Count = robotData.value;
					topItem.Name = config.name;
					topItem.HeadIcon = config.avatar;
				}
				else
				{
					PlayerRankData role = keyData as PlayerRankData;
					if (role != null)
					{
						if (role.showData.playerID == hme.hrole.playerID)
						{
							topItem.IsSelf = true;
							hasSelf = true;
						}

						topItem.Count = role.value;
						HRoleShowData showData = role.showData as HRoleShowData;
						if (showData !=null)
						{
							topItem.Name = showData.name;
							topItem.role = showData;
						}
					}
				}

				_dataList.add(topItem);
			}
			// When the player is not in the top rows, a row built from the tool's own rank data is
			// appended. Its name and rank are set only for HRoleShowData; otherwise Index stays 0.
			if (!hasSelf)
			{
				PlayerRankData rankData = rank.getRankData();
				if (_selfInfo == null)
				{
					_selfInfo = new RankItem();
				}

				_selfInfo.Count = rankData.value;
				HRoleShowData showData = rankData.showData as HRoleShowData;
				if (showData != null)
				{
					_selfInfo.IsSelf = true;
					_selfInfo.Name = showData.name;
					_selfInfo.role = showData;
					_selfInfo.Index = rankData.rank;
					_selfIndex = _selfInfo.Index;
				}

				_dataList.add(_selfInfo);
			}
			RefreshBgRank(hasSelf);
			_model.ranking.setDataList(_dataList);
		}

		/// <summary>
		/// Each call starts from the size stored at construction, so calls do not accumulate. A
		/// height of 400 with spacing 10 and grid height 100 becomes 510.
		/// </summary>
		private void RefreshBgRank(bool hasSelf)
		{
			if (hasSelf)
			{
				_model.bg_rank.transform.sizeDelta = _bgRankSize;
				return;
			}
			float vSpace = _model.ranking.scrollView.getVerticalSpace();
			float gridHeight = _model.ranking.scrollView.getGridHeight();
			_model.bg_rank.transform.sizeDelta = new Vector2(_bgRankSize.x,_bgRankSize.y + vSpace + gridHeight);
		}
		
		public void onRefreshSubSectionRankRewardScore()
		{
			PlayerSubsectionRankTool rank = hme.func.getSubsectionRankTool(_functionId);
			if (rank == null) return;
			OnRefreshRanking();
		}
		
		/// <summary>
		/// Here args is a boxed int function id, not an int[]. Pages 0 through rankingIndex are
		/// requested again without recomputing rankingIndex from the list.
		/// </summary>
		public void onFuncRefreshSubsectionRank(object args = null)
		{
			if (args != null)
			{
				int refreshType = (int)args;
				if (refreshType != _functionId)
					return;
			}
			PlayerSubsectionRankTool rank = hme.func.getSubsectionRankTool(_functionId);
			if (rank == null)
			{
				return;
			}
			PlayerSubsectionPageShowTool pageTool = rank.getPageShowTool();
			pageTool.closePage();
			if (rankingIndex < 0) rankingIndex = 0;
			loadingPage = rankingIndex;
			for (int i = 0; i <= rankingIndex; i++)
			{
				pageTool.setCurrentPage(i);
			}
		}

		private GSubsectionRankRewardConfig GetRankReward(int rank)
		{
			return GSubsectionRankRewardConfig.getGSubsectionRankRewardConfig(_functionId, rank);
		}

		public void Dispose()
		{
		}
	}
}
