/*
 * Keeps the player's gashapon state per function ID in funcDataMap. When a level is passed, it
 * adds a score that depends on difficulty to each open gashapon event and to the gashapon
 * activity. It also applies updates pushed in through initGashapon and the refresh methods.
 * initGashapon must store an entry before refreshGashapon or refreshGashaponNextGroup runs, since
 * those fetch the entry without checking that it exists. Each update method dispatches a UI event
 * after changing the data.
 */
using ShineEngine;
using TriPeaks.Game;

/// <summary>
/// 扭蛋活动Part(triPeaksA)
/// </summary>
public class GashaponPart:PlayerBasePart
{
	public HPlayer hme;

	private GashaponPartData _d;

	//override

	public override void setMe(Player player)
	{
		base.setMe(player);

		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);

		_d=(GashaponPartData)data;
	}

	public GashaponPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new GashaponPartData();
	}

	/** 构造(创建用) */
	public override void init()
	{
		
	}
	/** 析构 */
	public override void dispose()
	{

	}

	public override void afterReadData()
	{
		
	}
	
	public override void construct()
	{
		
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

	/// <summary>
	/// 游戏结果
	/// </summary>
	public void levelResult(GMapLevelConfig levelConfig,bool pass)
	{
		if(pass)
		{
			// Each event function in the gashapon function's event-group set earns score only if
			// three things hold: this part has an entry for it, the event is open, and the event's
			// fun data is not null.
			GFunctionConfig.getG(GGlobal.FunctionID_Gashapon).funEventGroupIDSet.forEach((functionID) =>
			{
				if(_d.funcDataMap.contains(functionID) && hme.funEventGroup.isEventOpen(functionID, -1,true))
				{
					var data = hme.funEventGroup.getFunData(functionID, -1, true);
					if (data != null)
					{
						doRefreshFun(levelConfig.difficultyType, functionID);
					}
				}
			});

			// The activity is checked on its own, after the event functions, so a single passed
			// level can credit several entries.
			if (_d.funcDataMap.contains(GGlobal.FunctionID_GashaponActivity) && hme.hactivity.checkCanJoinActivity(GActivityType.Gashapon, false))
			{
				doRefreshFun(levelConfig.difficultyType, GGlobal.FunctionID_GashaponActivity);
			}
		}
	}

	private void doRefreshFun(int difficultyType,int functionID)
	{
		// Only functions whose shop currency is Candy collect score; any other currency type
		// leaves the entry unchanged.
		if(GGashaponInfoConfig.getG(functionID).shopCurrencyType!=CurrencyType.Candy)
			return;
		
		_d.funcDataMap.get(functionID).score += getRewardScoreNum(difficultyType, functionID);
	}

	public int getRewardScoreNum(int difficultyType,int functionID)
	{
		var conf = GGashaponInfoConfig.getG(functionID);
		var score = 0;
		// Maps difficulty to a config column: for example, Hard reads hardReward and Nightmare
		// reads superHardReward. A difficulty not listed here returns 0.
		switch(difficultyType)
		{
			case MapDifficultyType.Normal:
				score = conf.normalReward;
				break;
			case MapDifficultyType.Hard:
				score = conf.hardReward;
				break;
			case MapDifficultyType.Nightmare:
				score = conf.superHardReward;
				break;
		}
		return score;
	}
	
	#region 
	
	/// <summary>
	/// 初始话play
	/// </summary>
	public void initGashapon(int functionID,GashaponFunOneData oneData)
	{
		// Replaces any existing entry for the function ID.
		_d.funcDataMap.put(functionID, oneData);
		
		me.dispatch(GamePlayEventType.Refresh_Gashapon_Info, null);
	}
	
	/// <summary>
	/// 刷新
	/// </summary>
	public void refreshGashapon(int functionID,int hitIndex, DIntData toItem)
	{
		// Records a hit index in the current group's set; the entry must already exist.
		_d.funcDataMap.get(functionID).hitIndexSets.add(hitIndex);
		me.dispatch(GamePlayEventType.Refresh_Gashapon,new object[]{hitIndex,toItem});
	}
	
	public void refreshGashaponNextGroup(int functionID,int index)
	{
		var data = _d.funcDataMap.get(functionID);
		
		data.index = index;
		// Starting a new group sets its index and empties the hit set, so hits from the previous
		// group do not carry over.
		data.hitIndexSets.clear();
		
		me.dispatch(GamePlayEventType.Gashapon_MoveNextRoundUI, null);
	}

	public void onRefreshGashaponScore(int functionID,int score)
	{
		// Unknown function IDs are ignored. For known ones the score is overwritten, not added to.
		if (!_d.funcDataMap.contains(functionID))
		{
			return;
		}
		_d.funcDataMap.get(functionID).score = score;
		me.dispatch(GamePlayEventType.Gashapon_Refresh_Score, null);
	}
	
	#endregion
}
