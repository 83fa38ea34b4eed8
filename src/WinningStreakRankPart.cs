/*
 * Keeps a winning streak score per function id. Opening an activity with a winning streak config
 * resets that function's total score, streak and claimed reward indexes. Each level result adds a
 * streak based score for every running function the player has joined. Scores come from per entry
 * rate lists indexed by the current streak, crossed score thresholds are logged, and closing the
 * activity removes the function's data.
 */
using System.Linq;
using GamePlus.utils;
using ShineEngine;
using GGame;
using TriPeaks;
using Board;
using Better.Linq;
using BoardStar;
using TriPeaks.Global;

public class WinningStreakRankPart : PlayerBasePart
{
	/** 角色自身 */
	public HPlayer hme;
	
	private WinningStreakRankPartData _d;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		hme = (HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d = (WinningStreakRankPartData)data;
	}
	
	/**获取数据*/
	public WinningStreakRankPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new WinningStreakRankPartData();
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
		var functionId = GActivityConfig.getG(id).functionID;
		var config = GWinningStreakMainConfig.getG(functionId);
		if (config == null)
		{
			return;
		}
		WinningStreakRankData data = _d.funcDataMap.get(functionId);
		if (data == null)
		{
			data = new WinningStreakRankData();
			data.initDefault();
			_d.funcDataMap.put(functionId, data);
		}
		
		data.totalScore = 0;
		data.winningStreakNum = 0;
		data.gainScoreRewardIndexSet.clear();
		// The saved CHARTS_MAX_STEP is reset to "-1" together with the scores.
		HGameC.playerSave.setString(ConstData.CHARTS_MAX_STEP, "-1");
	}

	private bool isRunning(int functionId)
	{
		int activityId = GActivityConfig.getIDByFunctionID(functionId);
		// 地图系列的玩法，使用皇家狂欢节的活动状态判定
		if (functionId == 541)
		{
			activityId = 445;
		}
		// Any function other than 541 is checked with its own activity.
		return hme.hactivity.checkCanJoinActivityForG(activityId);
	}
	
	public void levelResult(bool result, int enterRate)
	{
		_d.funcDataMap.forEach((functionId, data) =>
		{
			if (!isRunning(functionId))
			{
				return;
			}

			if (!hme.hfunc.hasJoinFuncByFuncId(functionId))
			{
				return;
			}
			
			if (result)
			{
				// Uses the streak before this win, so the first win reads index 0. With baseScore
				// {10, 20, 30}, four wins in a row add 10, 20, 30 and 30.
				int score = GetSuccessScore(functionId, enterRate, data.winningStreakNum);
				data.winningStreakNum ++;
				
				var lastScore = data.totalScore;
				
				data.totalScore += score;
				LogScorePhaseFinish(functionId, lastScore, data.totalScore);
				if (score > 0)
				{
					// The score is recorded under the first activity whose functionID matches, if
					// any.
					var activityConfig = GActivityConfig.getGDic().FirstOrDefault(c => c.functionID == functionId);
					if (activityConfig != null)
					{
						hme.hrole.activityDeltaNum.put(activityConfig.id, score);
					}
				}
			}
			else
			{
				// A loss resets only the streak; totalScore is kept.
				data.winningStreakNum = 0;
			}
		});
		
	}

	public int GetSuccessScore(int functionId,int enterRate, int winningStreakNum)
	{
		var config = GWinningStreakMainConfig.getG(functionId);
		int[] scoreList = config.baseScore;

		// enterRate 2, 3 and 4 select their own lists; any other value keeps baseScore.
		switch (enterRate)
		{
			case 2:
				scoreList = config.doubleRateScore;
				break;
			case 3:
				scoreList = config.tripleRateScore;
				break;
			case 4:
				scoreList = config.quattuorRateScore;
				break;
		}
		
		// The index is clamped to the list range, so streaks past the end repeat the last score.
		var targetIndex = winningStreakNum;
		if (targetIndex >= scoreList.Length)
		{
			targetIndex = scoreList.Length - 1;
		}
		else if(targetIndex < 0)
		{
			targetIndex = 0;
		}
		
		return scoreList[targetIndex];
	}

	public void GainReward(int functionId, int rewardIndex)
	{
		var data = _d.funcDataMap.get(functionId);
		if (data == null)
		{
			return;
		}

		// Without data for the function nothing is recorded or dispatched; otherwise event 607
		// carries the function id and reward index.
		data.gainScoreRewardIndexSet.add(rewardIndex);
		
		object[] param = { functionId, rewardIndex };
		hme.dispatch(607, param);
	}
	
	/// <summary>
	/// 取得积分图标
	/// </summary>
	public string GetScoreIcon(int functionId)
	{
		return GSubsectionRankConfig.getG(functionId)?.desIcon;
	}

	public override void onActivityClose(int id, bool atTime)
	{
		// 清理待领取数据
		var functionId = GActivityConfig.getG(id).functionID;
		
		if (_d.funcDataMap.contains(functionId))
		{
			_d.funcDataMap.remove(functionId);
		}
		
		HGameC.playerSave.setString(ConstData.CHARTS_MAX_STEP, "-1");
	}


	public void LogScorePhaseFinish(int functionId, int lastScore, int score)
	{
		// Logs each threshold t crossed by this gain, lastScore < t <= score. With thresholds 100
		// and 200, going from 90 to 210 logs both, while going from 100 to 150 logs none.
		GWinningStreakMainConfig.scoreSectionTool.needScoreDic.get(functionId).forEach(stateScore =>
		{
			if (stateScore > lastScore && stateScore <= score)
			{
				GamePlusLog.Instance.GpLogActivityScorePhaseFinish(functionId, stateScore);
			}
		});
	}
}
