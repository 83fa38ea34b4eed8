/*
 * Keeps one ContinuousLevelData per function id in _d.funcMap for activities listed in
 * GContinuousLevelMainConfig, counting wins and claimed stage rewards. onActivityOpen creates an
 * entry the first time such a function opens. levelLevelUp and IsHaveShowReward work on the
 * FunctionType.BattlePassLevelKeep entry, and AddReward records a claim under any function id.
 */
using ShineEngine;
using TriPeaks.Global;


/// <summary> 限时活动保底 </summary>
public class ContinuousLevelPart:PlayerBasePart
{
	public HPlayer hme;

	private ContinuousLevelPartData _d;
	
	public override void setMe(Player player)
	{
		base.setMe(player);

		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);

		_d=(ContinuousLevelPartData)data;
	}

	public ContinuousLevelPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new ContinuousLevelPartData();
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

	public override void onActivityOpen(int id,bool atTime)
	{
		base.onActivityOpen(id,atTime);
		var activityConfig = GActivityConfig.getG(id);
		int funcId = activityConfig.functionID;
		// Activities whose function has no continuous level config are ignored.
		if (!GContinuousLevelMainConfig.getGDic().contains(funcId))
			return;

		OnOpenFunc(funcId);
	}

	private void OnOpenFunc(int funcId)
	{
		// An existing entry is kept, so winningNum and receiveIDs carry over when the activity
		// opens again.
		if(_d.funcMap.get(funcId) == null)
		{
			ContinuousLevelData data = new ContinuousLevelData();
			data.initDefault();
			_d.funcMap.put(funcId,data);
		}
	}

	public void levelLevelUp()
	{
		var activityData = getHPartData().funcMap[FunctionType.BattlePassLevelKeep];
		if (activityData == null)
			return;
		// A win is counted only while the event is open and its entry exists.
		if (!hme.funEventGroup.isEventOpen(FunctionType.BattlePassLevelKeep))
			return;
		activityData.winningNum++;
	}

	public bool IsHaveShowReward()
	{
		if (!hme.funEventGroup.isEventOpen(FunctionType.BattlePassLevelKeep))
			return false;
		bool isHave = false;
		GContinuousLevelMainConfig config = GContinuousLevelMainConfig.getG(FunctionType.BattlePassLevelKeep);
		ContinuousLevelData data = getHPartData().funcMap[FunctionType.BattlePassLevelKeep];
		if (data == null)
		{
			// Creates the entry on demand if the event is open but no data exists yet.
			OnOpenFunc(FunctionType.BattlePassLevelKeep);
			data = getHPartData().funcMap[FunctionType.BattlePassLevelKeep];
		}

		for (int i = 0; i < config.stageRewards.Length; i++)
		{
			// A stage key is both the win threshold and the id stored when claimed. With keys 3, 5
			// and 10, six wins and receiveIDs {3}, key 5 is claimable, so the result is true.
			if (data.winningNum >= config.stageRewards[i].key && !data.receiveIDs.contains(config.stageRewards[i].key))
			{
				isHave = true;
				break;
			}
		}
		
		return isHave;
	}
	
	public void AddReward(int func,int value)
	{
		// The value should be a stageRewards key for IsHaveShowReward to treat that stage as
		// claimed.
		getHPartData().funcMap[func].receiveIDs.add(value);
	}
}
