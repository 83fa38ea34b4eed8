/*
 * Shows a vertical leaderboard for one subsection-rank function in a scroll list. onEnter selects
 * the function and requests pages 0 through the last one the held entries fill. Matching refresh
 * events reach OnRefreshRanking, which rebuilds up to showCount top rows and appends the player's
 * own row when they are missing from them. SetDataAction draws each row on demand, the scroll end
 * calls LoadNewRanking for one more page, and loadingPage and isLoadingRanking coordinate these
 * calls.
 */
using System;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
	public class VerticalRankView3
	{
		public HPlayer hme = HGameC.player;
		private UIElement_verticalRank3 _model;
		private HGameUIBase _parent;
		private int _functionId;
		private int _selfIndex = 1;
		private int rankingIndex = 0;
		private int loadingPage = 0;
		/// <summary>
		/// Blocks further page requests until OnRefreshRanking, the only place that clears it,
		/// runs.
		/// </summary>
		private bool isLoadingRanking = false;
		private SList<RankItem> _dataList = new SList<RankItem>();
		private RankItem _selfInfo = null;
		private int showCount = 0;
		private Action _enterAnim = null;
		private Action _emptyFun = null;
		/// <summary>
		/// Tracks the last result of CheckEmpty so callbacks fire only on a change. Its false start
		/// means an initially filled list never triggers the enter animation.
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

		public VerticalRankView3(HGameUIBase parent, UIElement_verticalRank3 element)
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
		/// A function without a rank tool hides the widget and stops here. Otherwise showCount,
		/// which defaults to 3, bounds the top rows built later.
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
			// When the flag stored at funcId * 1000 + 2 is set and the page tool already holds
			// entries, rows are built at once before the pages are requested again.
			if (HGameC.player.system.getKeepBoolean(_functionId * 1000 + 2) && list != null && list.Count > 0)
			{
				OnRefreshRanking();
			}

			// Last filled page index: 7 entries at 5 per page give (7 - 1) / 5 = 1, so pages 0 and
			// 1 are requested. An empty list yields 0, or -1 at 1 per page, clamped below to 0.
			rankingIndex = (list.Count - 1) / pageTool.getEachPageShowMax();
			pageTool.closePage();
			if (rankingIndex < 0) rankingIndex = 0;
			// With rankingIndex + 1 pages requested, OnRefreshRanking ignores the first
			// rankingIndex matching events and rebuilds on the one after.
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
			// The value -1 selects the stored self row. Other values index _dataList, whose last
			// entry is the self row when one was appended.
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
			// Only ranks 1, 2 and 3 have dedicated badges. Every other rank, 0 included, uses the
			// fourth badge plus a text number.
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
			// The displayed value never exceeds 9999, so a count of 20000 shows 9999.
			float kda = Mathf.Min(_data.Count, 9999);
			element.Text_val.setString(kda.ToString());
			GSubsectionRankRewardConfig config = _data.rankRewardConfig;
			SetRankElementReward(element, config);
			// Head size defaults to 108x108.
			Vector2 headSize = new Vector2(108f,108f);
			if (_data.role != null)
			{
				// A role with isBindFb set and portraitID 0 gets a 75x75 head instead.
				if (_data.role.isBindFb && _data.role.portraitID == 0)
				{
					headSize = new Vector2(75f,75f);
				}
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
			// Only one next-page request may run at a time.
			if (isLoadingRanking) return;
			isLoadingRanking = true;
			PlayerSubsectionPageShowTool pageTool = hme.func.getSubsectionRankTool(_functionId).getPageShowTool();
			SList<KeyData> list = pageTool.getList();
			// Stops when the requested pages are not all full. At 5 per page with rankingIndex 2,
			// 12 entries is under 15, so nothing is requested and the flag set above remains until
			// OnRefreshRanking.
			if (list != null && list.Count < pageTool.getEachPageShowMax() * (rankingIndex + 1))
			{
				return;
			}

			rankingIndex++;
			pageTool.setCurrentPage(rankingIndex);
		}

		private bool CheckEmpty(SList<KeyData> list = null)
		{
			// A null or empty list counts as empty and makes this return true. Callbacks fire only
			// on a flip between the two states.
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
			// Events carry an int[] whose first element must equal this function id. While
			// loadingPage is above zero, an event is consumed by counting down. Without args the
			// rebuild always runs.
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
			// Rows get rank i + 1 from their list position, up to showCount rows. Robot entries
			// take name and avatar from their config, and player entries take them from their show
			// data.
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
						// Finding the player here flags the row and suppresses the separate self
						// row.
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
			// For a player outside the top rows, a self row from the tool's rank data is appended.
			// Name, role and rank are filled only for HRoleShowData, leaving Index 0 otherwise.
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
			_model.ranking.setDataList(_dataList);
		}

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
		/// args here is a boxed int function id, unlike the int[] of OnRefreshRanking. The same
		/// page range is requested again and loadingPage is reset to match it.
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

		/// <summary>
		/// Looks up the reward by function and 1-based rank. A null result hides the row's reward
		/// icon.
		/// </summary>
		private GSubsectionRankRewardConfig GetRankReward(int rank)
		{
			return GSubsectionRankRewardConfig.getGSubsectionRankRewardConfig(_functionId, rank);
		}

		public void Dispose()
		{
		}
	}
}
