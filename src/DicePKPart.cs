/*
 * Keeps dice PK state for each function id (streaks, game count, current robot level), sends start
 * and end requests to the server, and logs analytics events. Opening an activity resets its
 * function's state. A start response stores the robot level and an end response clears it, so a
 * nonzero robot level marks a game in progress. After data is read, each such unfinished game in a
 * joinable activity is reported to the server as a loss.
 */
using System.Text;
using GamePlus.Analysis;
using ShineEngine;
using TriPeaks.Global;
using TriPeaks.UI;

public class DicePKPart : PlayerBasePart
{
	public HPlayer hme;

	private DicePKPartData _d;

	/// <summary>
	/// Reused buffer for reward logging, cleared on each call.
	/// </summary>
	private StringBuilder _sb = new StringBuilder();

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme = (HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d = (DicePKPartData)data;
	}

	public DicePKPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new DicePKPartData();
	}

	public override void init()
	{
	}

	public override void dispose()
	{
	}

	public override void afterReadData()
	{
		if (_d != null && _d.funcMap != null)
		{
			// A robot level above 0 means a game was started but not ended, so it is closed out as
			// a loss.
			_d.funcMap.forEach(delegate(int functionId, DicePKData data)
			{
				int iDByFunctionID = GActivityConfig.getIDByFunctionID(functionId);
				if (hme.hactivity.checkCanJoinActivityForG(iDByFunctionID) && data.robotLevelConfigId > 0)
				{
					LevelEndRequest(functionId, isWin: false);
				}
			});
		}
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
		int functionID = GActivityConfig.getG(id).functionID;
		GDicePkMainConfig gDicePkMainConfig = GDicePkMainConfig.getG(functionID);
		if (gDicePkMainConfig != null)
		{
			InitData(functionID);
		}
	}

	private void InitData(int functionId)
	{
		// Creates a default record only if there is none, but always resets the streaks, game
		// count and robot level, so reopening an activity restarts its state.
		if (_d.funcMap.get(functionId) == null)
		{
			DicePKData dicePKData = new DicePKData();
			dicePKData.initDefault();
			_d.funcMap.put(functionId, dicePKData);
		}
		DicePKData dicePKData2 = _d.funcMap.get(functionId);
		dicePKData2.winningStreak = 1;
		dicePKData2.losingStreak = 0;
		dicePKData2.gameNum = 0;
		dicePKData2.robotLevelConfigId = 0;
	}

	public DicePKData GetDicePKData(int functionId)
	{
		// Creates the record on first access, so callers never get null for a function id.
		if (!_d.funcMap.contains(functionId))
		{
			InitData(functionId);
		}
		return _d.funcMap.get(functionId);
	}

	public void StartGameRequest(int functionId)
	{
		DicePkStartGameRequest.create(functionId).send();
	}

	public void OnStartGameResponse(int functionId, int robotLevelId)
	{
		DicePKData dicePKData = GetDicePKData(functionId);
		dicePKData.robotLevelConfigId = robotLevelId;
		me.dispatch(749);
	}

	public void LevelEndRequest(int functionId, bool isWin)
	{
		DicePKData dicePKData = hme.dicePK.GetDicePKData(functionId);
		// Sends the robot level stored by the last start response.
		DicePkLevelEndRequest.create(functionId, dicePKData.robotLevelConfigId, isWin).send();
	}

	public void OnLevelEndResponse(int functionId, int robotLevelId, bool isWin)
	{
		DicePKData dicePKData = GetDicePKData(functionId);
		// Clearing the robot level marks the game as ended, so afterReadData will not report it
		// again.
		dicePKData.robotLevelConfigId = 0;
	}

	public void ClearGuide()
	{
		HGameC.player.system.saveKeepInt(916001, 0);
		HGameC.player.system.saveKeepInt(916002, 0);
		HGameC.player.system.saveKeepInt(916004, 0);
		HGameC.player.system.saveKeepInt(916005, 0);
	}

	public void Log_dicePK_open(int functionId, int openType)
	{
		// Only openType is sent; functionId is not part of the event.
		EventTracker.Instance().Add("open_type", openType).LogEvent("dicePK_open");
	}

	public void Log_dickPK_play(int functionId, int totalScore, int robotScore, int robotID, string scoreDetails, bool isWin)
	{
		EventTracker.Instance().Add("total_score", totalScore).Add("robot_score", robotScore)
			.Add("robot_id", robotID)
			.Add("score_details", scoreDetails)
			.Add("dicePK_result", isWin)
			.LogEvent("dickPK_play");
	}

	public void Log_dicePK_reward(int functionId, SList<ItemData> reward)
	{
		_sb.Clear();
		// Builds "id:num" pairs joined by commas with no trailing comma. For example, items 5×3
		// and 7×1 give "5:3,7:1", and an empty list logs an empty string.
		for (int i = 0; i < reward.Count; i++)
		{
			_sb.Append(reward[i].id + ":" + reward[i].num);
			if (i < reward.Count - 1)
			{
				_sb.Append(",");
			}
		}
		EventTracker.Instance().Add("PK_rewards", _sb.ToString()).LogEvent("dicePK_reward");
	}

	public void Log_dicePK_itemPack(int functionId, int ad_pay, string itemPack_payment)
	{
		EventTracker.Instance().Add("ad_pay", ad_pay.ToString()).Add("itemPack_payment", itemPack_payment)
			.LogEvent("dicePK_itemPack");
	}

	public void Log_dickPK_rewardPack(int functionId, string rewardPack_Payment, int rewardId)
	{
		// Logs the reward config's display string for the items rather than the raw reward id.
		string showItemsStr = RewardConfig.get(rewardId).getShowItemsStr();
		EventTracker.Instance().Add("rewardPack_Payment", rewardPack_Payment).Add("rewardPack_reward", showItemsStr)
			.LogEvent("dickPK_rewardPack");
	}
}
