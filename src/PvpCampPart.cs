/*
 * Client-side part for a two-camp PVP activity. It keeps the player's camp and score in
 * PvpCampPartData, where campType -1 means no camp has been joined. joinCamp, commitItem and
 * GetCampScore run local checks and then only send requests. The reply handlers
 * onRefreshPVPCampType, onRefreshSinglePVPCampScore and both onReGetPVPCampScore overloads write
 * into _d and dispatch refresh events. commitItem saves the committed item count in addScore, and
 * the PVPCampInfoData overload of onReGetPVPCampScore later adds that count to _d.score. Rank
 * lookups pick one of two subsection rank tools according to campType.
 */
using ShineEngine;
using GamePlus.Analysis;
using TriPeaks.Global;

/** 该文件为代码工具自动生成 重写部分功能*/
public class PvpCampPart:PlayerBasePart
{
	/// <summary>
	/// The same player object as `me`, cast to HPlayer in setMe so the h-prefixed subsystems can be
	/// reached.
	/// </summary>
	public HPlayer hme;
	
	/// <summary>
	/// Assigned in setData. Every camp and score check in this class reads it.
	/// </summary>
	private PvpCampPartData _d;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		_d=(PvpCampPartData)data;
	}
	
	public PvpCampPartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		return new PvpCampPartData();
	}
	
	public override void init()
	{
		
	}
	
	public override void dispose()
	{
		
	}
	
	public override void afterReadData()
	{
		
	}

	public bool needPlayExitAnim = false;
	/// <summary>
	/// Item count from the last commitItem. It stays pending until
	/// onReGetPVPCampScore(PVPCampInfoData) adds it to _d.score and sets it back to 0.
	/// </summary>
	private int addScore;
	/// <summary>
	/// Camp totals and jackpot. The int overload of onReGetPVPCampScore writes into this instance,
	/// and the other overload replaces it.
	/// </summary>
	public PVPCampInfoData infoData = new PVPCampInfoData();

	public override void construct()
	{
		// OnItemRefresh receives the changed item id and refreshes the commit red point when that
		// id is the commit item.
		me.addListener(GameEventType.ItemCountRefresh, OnItemRefresh);
	}

	protected override void beforeMakeData()
	{
		
	}

	public override void onFunctionOpen(int id)
	{
		
	}

	public override void onFunctionClose(int id)
	{
		
	}

	public override void onActivityOpen(int id, bool atTime)
    {
        base.onActivityOpen(id, atTime);

		// Only this activity id clears the camp. With -1, joinCamp may send again and the
		// camp-bound methods return early.
		if (id == ActivityType.RankJuniorNormalPVPCamp)
        {
            _d.campType = -1;
            _d.score = 0;
        }
    }

	public override void onActivityClose(int id, bool atTime)
    {
        base.onActivityClose(id, atTime);
    }

	public void joinCamp(int campType)
	{
		// A player who already has a camp cannot send another join.
		if(_d.campType != -1)
			return;
		
		GActivityPVPCampInfoConfig config = GActivityPVPCampInfoConfig.getConfig();

		// The coin check is local only. No coins are deducted here.
		if (!hme.role.hasCurrency(CurrencyType.Coin, config.joinCostCoin))
		{
			return;
		}

		// campType is not set here. It changes only when onRefreshPVPCampType is called.
		me.send(JoinPVPCampRequest.create(campType));
	}

	public void commitItem()
	{
		if(_d.campType == -1)
			return;

        if (!hme.hactivity.checkCanJoinActivityForG(ActivityType.RankJuniorNormalPVPCamp))
        {
            return;
        }

        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }

        GActivityPVPCampInfoConfig config = GActivityPVPCampInfoConfig.getConfig();
        int scoreItemNum = me.bag.getItemNum(config.commitItemID);
        // With no commit items, nothing is sent and addScore keeps its old value.
        if (scoreItemNum == 0)
            return;

		// The whole stack counts as score. For example, 5 items set addScore to 5, which is added
		// on the score reply.
		addScore = scoreItemNum;
    
        hme.hrole.delayRefreshCoin.reStart();   //Item刷新很滞后

        me.send(CommitPVPCampItemRequest.create());
		GameC.redPoint.refreshOne(RedPointType.PVPCampCommitItem);
		
        ((EventLog)EventTracker.Instance()).Add("submit_token", scoreItemNum).Add("remain_token", "0").Add("rank", GetSelfRank()).LogEvent("pvp_submit");
    }

	public void GetCampScore()
    {
		
		if (_d.campType == -1)
            return;

        // Score is only requested for a player who has joined a camp.
        me.send(GetPVPCampScoreRequest.create());
    }

	// 派系变动时，派系排行要变动
    public void getRankInfo()
    {
		if (_d.campType == -1)
			return;

		PlayerSubsectionRankTool curSubsectionRankTool = null;
		// Each camp has its own rank function, so the tool depends on campType.
		if(_d.campType == GameDefine.PVPCamp_Camp1)
			curSubsectionRankTool = me.func.getSubsectionRankTool(FunctionType.PVPCampRankType1);
		else if(_d.campType == GameDefine.PVPCamp_Camp2)
			curSubsectionRankTool = me.func.getSubsectionRankTool(FunctionType.PVPCampRankType2);
		
		// Closes the current page and then moves the rank list back to its first page (0).
		curSubsectionRankTool.getPageShowTool().closePage();
		curSubsectionRankTool.getPageShowTool().setCurrentPage(0);
    }

    public void onRefreshPVPCampType(int campType)
    {
        _d.campType = campType;

		// Any campType other than 1, including 2, maps to rank type 2.
		int curFunctionType = campType == 1 ? FunctionType.PVPCampRankType1 : FunctionType.PVPCampRankType2;
		((EventLog)EventTracker.Instance()).Add("groupid", campType).Add("functionid", curFunctionType).LogEvent("PVP_group_choose");

		// The event is dispatched before the new score request goes out.
		me.dispatch(GameEventType.PvpCampScoreRefresh);
		GetCampScore();
    }

	/// <summary>
	/// The logged gain is taken from the old _d.score before it is overwritten. For example, 10
	/// then 25 logs score 15 and total_score 25.
	/// </summary>
	public void onRefreshSinglePVPCampScore(int score)
	{
		// 自已为红方胜利时发
		int curFunctionType = _d.campType == 1 ? FunctionType.PVPCampRankType1 : FunctionType.PVPCampRankType2;
		((EventLog)EventTracker.Instance()).Add("score", (score - _d.score)).Add("total_score", score).Add("functionid", curFunctionType).LogEvent("PVP_score_submit");

		_d.score = score; 

		me.dispatch(GameEventType.PvpCampScoreRefresh);
	}

	public void onReGetPVPCampScore(PVPCampInfoData infoData)
	{
		// Adds the pending commit count. For example, score 30 and addScore 5 give 35, and zeroing
		// addScore stops a second reply from counting it twice.
		_d.score += addScore;
		addScore = 0;

		// When called from the int overload, this assigns the same instance back.
		this.infoData = infoData; 

		me.dispatch(GameEventType.PvpCampScoreComit);
	}

	/// <summary>
	/// Fills the current infoData and routes through the other overload, so any pending addScore is
	/// applied here too.
	/// </summary>
	public void onReGetPVPCampScore(int camp1Score,int camp2Score,int jackpotCoin)
	{
		infoData.camp1Score = camp1Score;
		infoData.camp2Score = camp2Score;
		infoData.jackpotCoin = jackpotCoin;

		onReGetPVPCampScore(infoData);
	}

	public PlayerSubsectionRankTool GetCurSubRankTool()
	{
		// Every campType other than Camp1, including -1, falls through to the rank type 2 tool.
		if (_d.campType == GameDefine.PVPCamp_Camp1)
			return me.func.getSubsectionRankTool(FunctionType.PVPCampRankType1);
		else
			return me.func.getSubsectionRankTool(FunctionType.PVPCampRankType2);
	}

	// 判断传入函数ID是否是当前派系的
	public bool isRightCampInRank(int functionId)
	{
		// Uses the same camp-to-rank mapping as GetCurSubRankTool.
		int curFunctionType = _d.campType == GameDefine.PVPCamp_Camp1 ? FunctionType.PVPCampRankType1 : FunctionType.PVPCampRankType2;
        if (functionId == curFunctionType)
            return true;
		return false;
	}

	// 判断是否有物品可以提交，作为跳转红点判断条件
	public bool hasPVPCampRedPoint()
	{
		GActivityPVPCampInfoConfig config = GActivityPVPCampInfoConfig.getConfig();
        // True when the bag holds at least one commit item. Camp and activity state are not
        // checked.
        return me.bag.getItemNum(config.commitItemID)>0;
	}

	public void OnItemRefresh(object obj)
	{
		// The event payload is unboxed as an item id. Only a change to the commit item refreshes
		// the red point.
		if (((int)obj).Equals(GActivityPVPCampInfoConfig.getConfig().commitItemID))
		{
			GameC.redPoint.refreshOne(RedPointType.PVPCampCommitItem);
		}
	}

	public int GetSelfRank()
	{
		// Rank comes from whichever camp tool GetCurSubRankTool selects.
		return GetCurSubRankTool().getRank();
	}

	public PlayerRankData GetSelfRankData()
	{
		return GetCurSubRankTool().getRankData();
	}
}
