/*
 * Shows a paged leaderboard for one subsection rank board, with a row pinned for the local player.
 * onEnter picks the board ID, collects its reward tiers, measures the scroll view's corners and
 * asks the rank tool again for every page it already holds. The tool answers through player
 * events, and OnRefreshRanking rebuilds _dataList into RankItem rows once the last requested page
 * has come in. Reaching the end of the scroll asks for one more page, and scroll offset changes
 * move the pinned self row so it tracks its list slot, clamped to the view's edges. When the
 * activity can no longer be joined, only the top three rows are built.
 */
using System;
using UnityEngine;
using ShineEngine;
using src.game.view.tool;

/// <summary>
/// 大富豪 排行榜
/// </summary>
public class HMonopolyRankUI : HGameUIBase
{
	/** 玩家 */
	public HPlayer hme = HGameC.player;

	private UIModel_monopolyRankUI _model;
	private Vector3 _scrollPos=Vector3.zero;
	private SList<RankItem> _dataList = new SList<RankItem>();
	/// <summary>
	/// Offset of the player's own row from the top of the list, negative downward; set by
	/// SetSelfPos and read on every scroll change.
	/// </summary>
	private float _selfPosY;
	/// <summary>
	/// Clamp bounds for the pinned self row: the view's top edge, and its bottom edge plus 100,
	/// raised by one row height when the activity has ended.
	/// </summary>
	private float _posTop;
	private float _posBottom;
	private Vector3[] _posArr =new Vector3[4];//0 左下,1 左上,2 右上,3 右下
	private RankItem _selfInfo;
	/// <summary>
	/// Set while a next-page request is pending; only OnRefreshRanking clears it, so end-of-scroll
	/// calls are ignored until then.
	/// </summary>
	private bool isLoadingRanking;
	private int _selfIndex = 1;
	/// <summary>
	/// Highest zero-based page index requested so far.
	/// </summary>
	private int rankingIndex=0;
	/// <summary>
	/// Countdown of matching refresh events to skip, set to rankingIndex when pages 0 to
	/// rankingIndex are requested, so the list is rebuilt only on the last one.
	/// </summary>
	private int loadingPage;
	private int _rankingID;

	private float _gridVerticalSpace;
	private float _gridHeight;
	private float _scrollHeight;

	public bool IsActivityEnd = false;

	/** 排名奖励表 */
	private SList< GSubsectionRankRewardConfig> _rankingRewards;

	protected override UIModel createModel()
	{
		return _model = new UIModel_monopolyRankUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();

		_model.Button_close.click = () =>
		{
			hide();
		};

		_model.ranking.setDataActionWithIndex(SetDataAction);

		_model.ranking.scrollView.setScrollPosChangeAction(SetProgressChangeAction);
		_model.ranking.scrollView.setEndAction(LoadNewRanking);

		// 监听 排行榜刷新
		registPlayerEventListener(60, OnRefreshRanking);
		registPlayerEventListener(632, onRefreshSubSectionRankRewardScore);
		registPlayerEventListener(61, onFuncRefreshSubsectionRank);
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		if (_showArgs.Length !=0) {
			// The first show argument selects the board; 256 is used when none is given.
			_rankingID = (int) _showArgs[0];
		} else {
			_rankingID = 256;
		}

		_model.Image_title.setText(GTextEnum.Millionaire_title);

		CheckActivityEnd();

		
		// Reward tiers are the configs whose functionID equals this board, kept in dictionary
		// order, which GetRankReward scans first-match.
		_rankingRewards =new SList<GSubsectionRankRewardConfig>();
		GSubsectionRankRewardConfig.getGDic().forEach((fid, data) =>
		{
			if (data.functionID == _rankingID) {
				_rankingRewards.add(data);
			}
		});

		_gridVerticalSpace = _model.ranking.scrollView.getVerticalSpace();
		_gridHeight=_model.ranking.scrollView.getGridHeight();
		_scrollHeight=_model.ranking.transform.anchoredPosition.y;
		// Local corners of the ranking rect are shifted by its anchored position into the parent's
		// space; corner 1 (top-left) gives the top clamp and corner 0 (bottom-left) plus 100 the
		// bottom clamp.
		_model.ranking.transform.GetLocalCorners(_posArr);
		_scrollPos=_model.ranking.transform.anchoredPosition;
		_posArr[0] += _scrollPos;
		_posArr[1] += _scrollPos;
		_posTop=_posArr[1].y ;
		_posBottom= _posArr[0].y+ 100;
		rankingIndex = 0;
		// With no list this shows the empty state until the first refresh event fills the board.
		CheckEmpty();
		initTime(45, _model.node_time.gameObject.transform);

		RefreshRanking();
	}

	private void CheckActivityEnd() {
		if (!hme.hactivity.checkCanJoinActivityForG(45)) {
			IsActivityEnd = true;
			return;
		}
		IsActivityEnd = false;
	}

	private void RefreshRanking() {
		var arankingData=hme.func.getSubsectionRankTool(_rankingID);
		var subsectionPageShowTool = arankingData.getPageShowTool();
		var list = subsectionPageShowTool.getList();
		// Counts the pages already cached so all of them are requested again: with 25 entries and
		// 10 per page, (25-1)/10 = 2, so pages 0 to 2 are reloaded; an empty list with 1 per page
		// gives -1, clamped below.
		rankingIndex = (list.Count - 1) / subsectionPageShowTool.getEachPageShowMax();
		subsectionPageShowTool.closePage();
		if (rankingIndex < 0) rankingIndex = 0;
		loadingPage = rankingIndex;
		for (int i = 0; i <= rankingIndex; i++) {
			subsectionPageShowTool.setCurrentPage(i);
		}
	}

	private GSubsectionRankRewardConfig GetRankReward(int rank) {
		if (_rankingRewards.Count > 0) {
			for (int i = 0; i < _rankingRewards.Count; i++) {
				GSubsectionRankRewardConfig data = _rankingRewards[i];
				// First matching tier wins: with tiers [1,4) and [4,11), rank 3 takes the first
				// and rank 10 the second; a tier with negative rankMax matches any positive rank
				// that reaches it. Null when no tier matches.
				if (data.rankMin <= rank && rank < data.rankMax) {
					return data;
				}
				if (data.rankMax < 0 && rank > 0) {
					return data;
				}
			}
		}
		return null;
	}

	private void SetDataAction(UIElement_monopolyRankItem rankingElement,int index)
	{
		RankItem data = null;
		// Index -1 binds the pinned self row from _selfInfo; any other index reads the scrolled
		// list.
		if (index== -1 ) {
			data = _selfInfo;
		} else {
			data= _dataList[index];
		}
		rankingElement.other.setActive(!data.IsSelf);
		rankingElement.self.setActive(data.IsSelf);
		int rank = data.Index;

		//排名条奖励
		GSubsectionRankRewardConfig rankRewardConfig = data.rankRewardConfig;
		var element = data.IsSelf ? rankingElement.self : rankingElement.other;
		SetRankElementReward(element, rankRewardConfig);
		
		element.Text_name.setString(data.Name);

		element.Image_number1.setActive(false);
		element.Image_number2.setActive(false);
		element.Image_number3.setActive(false);
		element.Image_number4.setActive(false);

		// Ranks 1 to 3 each have their own badge; any other rank uses the fourth image with the
		// number written on it.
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

		element.Text_name.setString(data.Name);

		// The shown value is capped at 9999, so a count of 12000 reads 9999.
		float count = Mathf.Min(data.Count, 9999);
		element.Text_val.setString(count +"");

		
		var headSize = new Vector2(108, 108);
		if (data.role != null) {
			// The portrait is drawn at 75x75 instead of 108x108 when isBindFb is set and
			// portraitID is 0.
			if (data.role.isBindFb && data.role.portraitID == 0) {
				headSize = new Vector2(75, 75);
			}
			HGameC.playerUtil.SetHeadImg(element.Image_head.imageLoader, data.role,headSize);
			element.Image_border.load(GRoleSkinConfig.getG(2, data.role.frameID).iconPath);

		} else {
			// Rows without role data, such as robot entries, load the config avatar path, take the
			// 108x108 size once loading finishes and get a fixed frame.
			element.Image_head.imageLoader.load(data.HeadIcon);
			element.Image_head.imageLoader.setOverFunc(() => {
				element.Image_head.transform.sizeDelta = headSize;
			});
			element.Image_border.load(GRoleSkinConfig.getG(2, 12).iconPath);
		}
	}

	private void SetRankElementReward(UIElement_monopolyRankOtherItem element,GSubsectionRankRewardConfig rankRewardConfig) {
		if (rankRewardConfig == null) {
			element.Image_reward.setActive(false);
		} else {
			element.Image_reward.setActive(true);
			element.Image_reward_1.setActive(false);
			RewardConfig itemRewardConfig = RewardConfig.get(rankRewardConfig.rewardID);
			// The click handler is replaced on every bind, because list elements are reused across
			// rows.
			element.Button_reward.click = () => {
				if (itemRewardConfig != null) {
					HGameUI.itemTips.showTips(HGameUI.monopolyRank, itemRewardConfig.items, element.Button_reward.gameObject,true);
				}
			};
			element.Image_reward_1.setActive(true);
			element.Image_reward_1.load(rankRewardConfig.rewardIcon);
		}
	}

	private void SetProgressChangeAction(float offset)
	{
		float posY=0;
		// The row follows its list slot as the view scrolls, then sticks at the top or bottom
		// edge; rank 6 with row height 100 and spacing 10 gives _selfPosY -550, placed at -550
		// minus the offset plus the view's y, then clamped.
		posY = _selfPosY - offset+_scrollPos.y;
		posY=Mathf.Clamp(posY, _posBottom, _posTop);
		_model.self.transform.anchoredPosition = new Vector3(_model.self.transform.anchoredPosition.x, posY, 0);
	}

	//加载下一页排名
	private void LoadNewRanking() {

		if (isLoadingRanking) return;
		isLoadingRanking = true;

		var subsectionRankTool = hme.func.getSubsectionRankTool(_rankingID);
		var pageShowTool = subsectionRankTool.getPageShowTool();
		SList<KeyData> list = pageShowTool.getList();
		// No further page when the cached list falls short of full pages up to the current index:
		// with 10 per page, rankingIndex 1 and 15 entries (15 < 20) it returns here with
		// isLoadingRanking still set.
		if (list != null && list.Count < pageShowTool.getEachPageShowMax() * (rankingIndex + 1)){
			return;
		} 
		rankingIndex++;
		pageShowTool.setCurrentPage(rankingIndex);
	}

	private bool CheckEmpty(SList<KeyData> list = null) {
		if (list == null || list.Count <= 0) {
			_model.nor.setActive(false);
			_model.empty.setActive(true);
			return true;
		} else {
			_model.nor.setActive(true);
			_model.empty.setActive(false);
			return false;
		}
	}

	private void OnRefreshRanking(object args = null) {
		// A null argument, as from the reward-score event, always rebuilds; an ID argument must
		// match this board and first uses up the loadingPage countdown.
		if (args != null) {
			var id = (int) args;
			if (id != _rankingID) {
				return;
			}
			if (loadingPage > 0) {
				loadingPage--;
				return;
			}
		}
		isLoadingRanking = false;
		_dataList.clear();

		var ranData = hme.func.getSubsectionRankTool(_rankingID);
		var rankingList = ranData.getPageShowTool().getList();
		if (CheckEmpty(rankingList)) {
			return;
		}
		// -1 means no limit; once the activity has ended only the first three rows are built and
		// the mail node is shown.
		int limitCount = -1;
		if (IsActivityEnd) {
			_model.mail.setActive(true);
			limitCount = 3;
		} else {
			_model.mail.setActive(false);
		}
		//玩家信息
		for (int i = 0; i < rankingList.Count; i++) {
			if (limitCount > 0) {
				if (i >= limitCount) {
					break;
				}
			}
			var cloudValue = rankingList[i];
			RankItem rowData=new RankItem();
			// Ranks are 1-based list positions, not values from the data.
			rowData.Index =i + 1;
			rowData.rankRewardConfig = GetRankReward(i + 1);
			_dataList.add(rowData);
			// Robot entries take name and avatar from GRobotRankConfig; player entries keep their
			// role data and are flagged IsSelf when the ID matches the local player.
			if (cloudValue is RobotPlayerRankData) {
				GRobotRankConfig config = GRobotRankConfig.getG((cloudValue as RobotPlayerRankData).id);
				rowData.Count = (cloudValue as RobotPlayerRankData).value;
				rowData.Name = config.name;
				rowData.HeadIcon = config.avatar;
			}
			else if (cloudValue is PlayerRankData) {
				PlayerRankData playerRankingElement = cloudValue as PlayerRankData;
				if (playerRankingElement.showData.playerID == hme.hrole.playerID) {
					rowData.IsSelf = true;
				}
				rowData.Count = playerRankingElement.value;
				var roleData= playerRankingElement.showData as HRoleShowData ;
				if (roleData != null)
				{
					rowData.role = roleData;
					rowData.Name = roleData.name;
				}
			}
		}

		PlayerRankData selfRankData = ranData.getRankData();
		// _selfInfo is reused across refreshes, so when showData is not HRoleShowData the previous
		// name, role and rank remain.
		if (_selfInfo == null) _selfInfo = new RankItem();
		_selfInfo.Count = selfRankData.value;

		var roleShowData = selfRankData.showData as HRoleShowData ;
		if (roleShowData != null)
		{
			_selfInfo.IsSelf = true;
			_selfInfo.Name = roleShowData.name;
			_selfInfo.role = roleShowData;
			_selfInfo.Index = selfRankData.rank;
			_selfIndex = _selfInfo.Index;
		}

		// LockScroll runs afterwards and sets the self row's visibility again from _selfIndex > 4,
		// which is the state left in place.
		if (_selfInfo.Count == 0 && _selfInfo.Index < 4) {
			_model.self.setActive(false);
		}
		else {
			_model.self.setActive(true);
			SetDataAction(_model.self, -1);
		}

		SetSelfPos();
		LockScroll();
		_model.ranking.setDataList(_dataList);
	}

	private void SetSelfPos() {
		// Each row steps down by its height plus spacing, so rank 1 sits at 0.
		_selfPosY = (_selfIndex - 1) * (-_gridHeight - _gridVerticalSpace);
		if (IsActivityEnd) {
			// After the activity ends the bottom clamp sits one row height above the value set in
			// onEnter.
			_posBottom = _posArr[0].y + 100 + _gridHeight;
			SetProgressChangeAction(0);
		} else {
			SetProgressChangeAction(0);
		}
	}

	private void LockScroll() {
		// Scrolling is locked when the rows fit with two grid slots to spare: with gridSize 8, six
		// or fewer rows lock it.
		_model.ranking.scrollView.lockScroll = _model.ranking.gridSize - 2 >= _dataList.Count;
		_model.self.setActive(_selfIndex > 4 );
	}

	private void onRefreshSubSectionRankRewardScore() {
		OnRefreshRanking();
	}

	private void onFuncRefreshSubsectionRank(object args = null) {
		// Same reload as RefreshRanking, but keeps rankingIndex so every page the player has
		// scrolled through is requested again.
		if (args != null && (int)args != _rankingID) {
			return;
		}
		var subsectionRankTool = hme.func.getSubsectionRankTool(_rankingID);
		var pageShowTool = subsectionRankTool.getPageShowTool();
		pageShowTool.closePage();
		if (rankingIndex < 0) rankingIndex = 0;
		loadingPage = rankingIndex;
		for (int i = 0; i <= rankingIndex; i++) {
			pageShowTool.setCurrentPage(i);
		}
	}

	protected override void onExit()
	{
		base.onExit();
	}

	//item数据
	public class RankItem
	{
		/// <summary>
		/// 1-based rank shown in the row and used for the badge and reward lookup.
		/// </summary>
		public int Index;
		/** 名称 */
		public string Name;
		/** 头像 */
		public string HeadIcon;
		/** 排行数值 */
		public long Count;
		/** 玩家数据 */
		public HRoleShowData role = null;
		/** 是否是自己 */
		public bool IsSelf = false;
		/** 排名奖励配置 */
		public GSubsectionRankRewardConfig rankRewardConfig;
	}
}
