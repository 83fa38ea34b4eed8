/*
 * Client-side part for a multi-rank PVP activity in which the player joins one sub-rank linked to
 * constellations. Server-side state per function lives in _d.funcDataMap, where subRankId 0 means
 * no sub-rank has been joined. Two flags are kept locally in HGameC.playerSave: whether the start
 * animation has played, stored per function, and the selected constellation id, stored under one
 * shared key. Activity open and reset both reinitialize the function's entry and clear both flags.
 * A join response sets subRankId, logs the choice, clears the flags and dispatches a refresh.
 */
using ShineEngine;
using UnityEngine;

/** 该文件为代码工具自动生成 重写部分功能*/
public class PvpMultipleRankPart:PlayerBasePart
{
	public HPlayer hme;
	
	private PvpMultipleRankPartData _d;

	#region 
	// 参与星座
	private const string IsPlayStartAniKey = "PvpMultipleRankIsPlayStartAni{0}";
	// 已经参与星座
	private const string SelectConstellation = "PvpMultipleRankSelectConstellation";
	/// <summary>
	/// Used by GetShowRank to append "k" to a score counted in thousands.
	/// </summary>
	private const string _scoreFormat = "{0}k";
	#endregion
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		_d=(PvpMultipleRankPartData)data;
	}
	
	public PvpMultipleRankPartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		return new PvpMultipleRankPartData();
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

	public override void onActivityOpen(int id, bool atTime)
    {
        base.onActivityOpen(id, atTime);
		resetData(id);
    }

	public override void onActivityReset(int id, bool atTime)
    {
        base.onActivityReset(id, atTime);
		resetData(id);
    }

	private void resetData(int activityID)
	{
		int functionId = GActivityConfig.getG(activityID).functionID;
        
		// Activities whose function is not a multi-rank function are skipped.
		if (!GPvpMultipleRankConfig.isFunctionById(functionId))
			return;

        PvpMultipleRankData data = _d.funcDataMap.get(functionId);

        if (data == null)
        {
            data = new PvpMultipleRankData();
			data.initDefault();

            _d.funcDataMap.put(functionId, data);
        }
        else
        {
			// An existing entry is reinitialized in place rather than replaced.
			data.initDefault();
        }

		// Zero marks "no sub-rank joined", which CheckIsSelectRank and getCollectItemConfig test
		// for.
		data.subRankId = 0;
		SetPlayStartAniState(functionId, false);
		// The constellation key is not per function, so a reset of any function clears it.
		SetSelectConstellation(0);
	}

	/// <summary>
	/// Creates a default entry on first access, so callers never get null. This means read-only
	/// queries can add map entries.
	/// </summary>
	public PvpMultipleRankData GetPvpMultipleRankData(int functionId)
    {
        PvpMultipleRankData pvpMultipleRankData = _d.funcDataMap.get(functionId);
        if (pvpMultipleRankData == null)
        {
            pvpMultipleRankData = new PvpMultipleRankData();
			pvpMultipleRankData.initDefault();

			_d.funcDataMap.put(functionId, pvpMultipleRankData);
        }
        return pvpMultipleRankData;
    }

	#region 功能操作相关
	// 参加某个分组
	public void JoinRankRequest(int functionId, int rankId)
	{
		// subRankId is not changed here. It is set in OnJoinRankResponse.
		PvpMultipleRankParticipationSubRankRequest.create(functionId, rankId).send();
	}
	#endregion
	#region 从服务器收到消息相关
	// 响应参加具体的小段位成功
	public void OnJoinRankResponse(int functionId, int rankId)
	{
		GetPvpMultipleRankData(functionId).subRankId = rankId;
		LogCampChoose(rankId);
		// After a successful join, the animation flag and the stored constellation are cleared.
		SetPlayStartAniState(functionId, false);
		SetSelectConstellation(0);
		hme.dispatch(GameEventType.RefreshPVPMultipleRankData);
	}
	#endregion
	#region 客户端自己的数据相关
	// 根据ID查询是否播放过选择的动画
	public bool CheckIsPlayStartAni(int functionId)
	{
		return HGameC.playerSave.getBool(string.Format(IsPlayStartAniKey, functionId.ToString()));
	}
	// 设置是否播放过选择动画
	public void SetPlayStartAniState(int functionId, bool state)
	{
		HGameC.playerSave.setBool(string.Format(IsPlayStartAniKey, functionId.ToString()), state);
	}
	// 查询自己选择的星座ID，没有选择返回 0
	public int CheckIsSelectConstellation()
	{
		return HGameC.playerSave.getStringNum(SelectConstellation);
	}
	// 设置自己选择的星座ID，未选择时设置为 0
	public void SetSelectConstellation(int id)
	{
		HGameC.playerSave.setString(SelectConstellation, id.ToString());
	}
	// 判断是否选择分榜
	public bool CheckIsSelectRank(int functionId)
	{
		// Any positive subRankId counts as joined.
		return GetPvpMultipleRankData(functionId).subRankId > 0;
	}
	// 获取分榜的功能ID
	public int GetSubRankFunctionId(int functionId)
	{
		return GetPvpMultipleRankData(functionId).subRankId;
	}
	// 通过开始界面选择的星座ID查找应该接收匹配那个分榜的信息，找不到返回 0
	public int GetRankIdByConstellationId(int functionId, int constellationId)
	{
		int rankId = 0;
		// Ranks are checked in config list order, and the first rank whose constellation list
		// contains the id wins.
		SList<int> rankList = GPvpMultipleRankConfig.FunctionMap.get(functionId);
        for (int i = 0; i < rankList.Count; i++)
        {
            int checkRankId = rankList.get(i);
			GPvpMultipleRankConfig config = GPvpMultipleRankConfig.getG(functionId, checkRankId);
			for (int j = 0; j < config.constellationIds.Length; j++)
			{
				if (config.constellationIds[j] == constellationId)
				{
					rankId = checkRankId;
					return rankId;
				}
			}
		}
		return rankId;
	}
	// 分数物品sn需要通过协议接口查询到，这里由客户端配表默认处理
	public ItemConfig getCollectItemConfig(int functionId)
	{
		PvpMultipleRankData pvpMultipleRankData = GetPvpMultipleRankData(functionId);
        // With no sub-rank joined there is no score item, so null is returned.
        if (pvpMultipleRankData.subRankId <= 0)
            return null;

        return GItemConfig.getG(GPvpMultipleRankConfig.getG(functionId, pvpMultipleRankData.subRankId).scoreItemId);
	}
	// 进入界面时，选中某个阵营的情况下记录
	public void LogCampChoose(int rankId)
	{
		((GamePlus.Analysis.EventLog)GamePlus.Analysis.EventTracker.Instance()).Add("choose_camp_id", rankId.ToString()).LogEvent("Astrorank_choose");
    }
	// 获取显示的字符串格式
	public string GetShowRank(long score)
	{
		// Scores up to 9998 print as is. From 9999 they are divided by 1000, so 9999 gives "9k"
		// and 12345 gives "12k", and the result is capped at "9999k".
		if (score < 9999L)
			return score.ToString();
		long showScore = score / 1000L;
		if (showScore > 9999L)
			showScore = 9999L;
		return string.Format(_scoreFormat, showScore.ToString());
	}
	#endregion
}
