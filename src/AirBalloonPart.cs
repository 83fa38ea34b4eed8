/*
 * Tracks per-function hot-air-balloon progress for the player, where each function id maps to an
 * AirBalloonData holding stage number, stage config id, balloon HP, per-stage step counts,
 * streak-task state and per-stage streak reward slots. onActivityOpen creates or resets that entry
 * and clears the three local save keys. levelResult then advances or rewinds progress after each
 * level. The Gain* methods check that data and send claim requests for stage or streak rewards.
 * canGetReward and HasReward read the same maps to report whether anything can be claimed.
 */
using GameFramework;
using ShineEngine;
using GamePlus.Analysis;
using TriPeaks.Global;

/// <summary>
/// 热气球部件
/// </summary>
public class AirBalloonPart:PlayerBasePart
{
	/** hplayer */
	public HPlayer hme;
	
	/** 数据部件 */
	private AirBalloonPartData _d;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		
		// Stored as HPlayer so the part can reach hfunc, hactivity, advertise and dispatch.
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		_d=(AirBalloonPartData)data;
	}
	
	/** 获取部件数据 */
	public AirBalloonPartData getHPartData()
	{
		return _d;
	}
	
	/** 创建部件数据 */
	protected override BaseData createPartData()
	{
		return new AirBalloonPartData();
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

	//=============logic==============
	public override void onActivityOpen(int id, bool atTime)
	{
		base.onActivityOpen(id, atTime);

		// Activity 481 also dispatches event 631 before the normal reset; the event carries the
		// activity id.
		if (id == 481)
		{
			hme.dispatch(631, id);
		}

		var funcId = GActivityConfig.getG(id).functionID;
		// Activities whose function has no balloon main config stop here, so they leave no balloon
		// data and no cleared save keys.
		if (null == GAirBalloonMainConfig.getG(funcId))
		{
			return;
		}

		var fd = _d.functionDataMap.get(funcId);
		if (null == fd)
		{
			// A first open gets default-initialised data; a repeat open resets the existing entry
			// in place, so the map key and object stay the same.
			fd = new AirBalloonData();
			fd.initDefault();
			_d.functionDataMap.put(funcId, fd);
		}
		else
		{
			fd.joinActivityTime = 0;
			fd.stageNum = 0;
			fd.stageId = 0;
			fd.curHp = 0;
			// A task index of -1 means no streak task is active, and levelResult stops streak
			// counting at that point.
			fd.winningTaskIndex = -1;
			fd.winningStreakNum = 0;
			fd.winningStreakTaskTime = 1;
			fd.gainedRewardStageNumSet.clear();
			fd.stageStepInfoMap.clear();
			fd.winningRewardRecords.clear();
		}

		// The locally saved HP, step and stage strings are emptied on every qualifying open, so
		// stale local values are not used after the reset.
		HGameC.playerSave.setString(ConstData.AIR_BALLOON_HP, "");
		HGameC.playerSave.setString(ConstData.AIR_BALLOON_STEP, "");
		HGameC.playerSave.setString(ConstData.AIR_BALLOON_STAGE, "");
	}

	public void OnJoinActivity(int activityId)
	{
		hme.hfunc.joinFunc(activityId);
	}

	public int GetStageRewards(int functionId, int stageId)
	{
		var stageConfig = GAirBalloonStageConfig.getG(functionId, stageId);
		var stageRewards = stageConfig.stageRewards;
		// The configured stage reward goes through the advertise part for this function id before
		// it is returned.
		return hme.advertise.getAdTypeValue(functionId, stageRewards);
	}

	public bool CheckIsJoinActivity(int functionId)
	{
		var data = _d.functionDataMap.get(functionId);
		if(null == data)
		{
			return false;
		}
		else
		{
			// A join time of 0 counts as not joined, and onActivityOpen sets 0 on reset.
			return data.joinActivityTime > 0;
		}
	}

	public int GetWinningRewards(int functionId)
	{
		var data = _d.functionDataMap.get(functionId);
		if (null == data)
		{
			return 0;
		}
		// Returns the first positive streak reward recorded for the current stage, or 0 when there
		// is none.
		if (data.winningRewardRecords.contains(data.stageNum))
		{
			var rewardArray = data.winningRewardRecords[data.stageNum];
			foreach (var reward in rewardArray)
			{
				if (reward > 0)
				{
					return reward;
				}
			}
		}
		return 0;
	}

	public AirBalloonData UpdateLocalData(int funcId)
	{
		// Returns the existing entry, or puts a new one that has not had initDefault called,
		// unlike onActivityOpen.
		AirBalloonData fd;
		if (_d.functionDataMap.contains(funcId))
		{
			fd = _d.functionDataMap.get(funcId);
		}
		else
		{
			fd = new AirBalloonData();
			_d.functionDataMap.put(funcId, fd);
		}
		return fd;
	}

	public void GainWinningRewards(int funcId, int stageNum, int step)
	{
		var data = _d.functionDataMap.get(funcId);
		if (null == data)
		{
			return;
		}
		var mainConfig = GAirBalloonMainConfig.getG(funcId);
		if (null == mainConfig)
		{
			return;
		}
		// The step is 1-based: it is rejected when the stage has no progress or the step is past
		// it, and the slot read is step - 1. For example, stage progress 6 and step 4 checks slot
		// 3.
		var stageMaxStep = data.stageStepInfoMap.get(stageNum);
		if (stageMaxStep <= 0)
		{
			return;
		}
		var winningRewardArray = data.winningRewardRecords.get(stageNum);
		if (null == winningRewardArray || winningRewardArray.length() <= 0)
		{
			return;
		}
		if (step > stageMaxStep)
		{
			return;
		}
		if (winningRewardArray.get(step - 1) <= 0)
		{
			return;
		}		
		ReceiveAirBalloonGainWinningRewardRequest.create(funcId, stageNum, step).send();
	}

	public void GainStageRewards(int funcId, int curStageNum)
	{
		var data = _d.functionDataMap.get(funcId);
		if (null == data)
		{
			return;
		}
		var mainConfig = GAirBalloonMainConfig.getG(funcId);
		if (null == mainConfig)
		{
			return;
		}
		// Stages are numbered from 1. With curStageNum 3 and gained set {1}, requests go out for
		// stages 2 and 3.
		for (int n = 0; n < curStageNum; n++)
		{
			if (!data.gainedRewardStageNumSet.contains(n + 1))
			{
				ReceiveAirBalloonGainStageRewardRequest.create(funcId, n + 1).send();
			}
		}
	}

	public bool GainWinningStageRewards(int funcId, int curStageNum)
	{
		var data = _d.functionDataMap.get(funcId);
		if (null == data)
		{
			return false;
		}

		int cnt = 0;
		// Counts unclaimed stages among the completed ones (1 to stageNum - 1). With fewer than 3,
		// nothing is sent and false is returned.
		for (int n = 0; n < data.stageNum - 1; n++)
		{
			if (!data.gainedRewardStageNumSet.contains(n + 1))
			{
				cnt++;
			}
		}
		if (cnt < 3)
		{
			return false;
		}

		// Each positive slot in every stage's record is claimed with a 1-based step, matching
		// GainWinningRewards. The stage claims that follow are the same as in GainStageRewards.
		data.winningRewardRecords.forEach((k, v) => 
		{
			for (int i = 0; i < v.Count; i++)
			{
				if (v[i] > 0)
				{
					ReceiveAirBalloonGainWinningRewardRequest.create(funcId, k, i + 1).send();
				}
			}
		});
		for (int n = 0; n < curStageNum; n++)
		{
			if (!data.gainedRewardStageNumSet.contains(n + 1))
			{
				ReceiveAirBalloonGainStageRewardRequest.create(funcId, n + 1).send();
			}
		}
		return true;
	}

	public void levelResult(int bet, bool result)
	{
		//目前活动一和活动二最多只会有一个活动
		if (!hme.hactivity.checkCanJoinActivityForHasJoin(480, false, true, false))
		{
			return;
		}

		// Every function entry is updated, but functions that are not currently open are skipped.
		_d.functionDataMap.forEach((functionId, data) =>
		{
			if (!hme.hfunc.isFunctionOpen(functionId))
			{
				return;
			}
			var mainConfig = GAirBalloonMainConfig.getG(functionId);
			if (!result)
			{
				//气球减1
				data.curHp--;
				// A loss always breaks the streak, even when HP is still above zero.
				data.winningStreakNum = 0;
				var winningRewardArray = data.winningRewardRecords.get(data.stageNum);
				//气球到0了重新计算阶段和阶段进度
				if (data.curHp <= 0)
				{
					//阶段进度归0
					data.stageStepInfoMap.put(data.stageNum, 0);
					//气球回满
					data.curHp = mainConfig.maxHp;

					// When the balloon runs out, that stage's progress goes back to 0 and each
					// positive streak slot in its record is set to 0.
					if (null != winningRewardArray)
					{
						var winningRewardList = winningRewardArray.getValues();
						for (int num = 0; num < winningRewardList.Length; num++)
						{
							if (winningRewardList[num] > 0)
							{
								winningRewardList[num] = 0;
							}
						}
                    }
				}
			}
			else
			{
                var addNum = bet;
                // The bet picks a step increment from addRateStep, and out-of-range bets use the
                // first entry. For example, with addRateStep [1,2,3], bet 2 adds 2 and bet 5 adds
                // 1.
                if (addNum < 1 || addNum > mainConfig.addRateStep.Length)
				{
					addNum = 1;
				}
				var stepAdd = mainConfig.addRateStep[addNum - 1];
				var stageStep = data.stageStepInfoMap.get(data.stageNum);
				stageStep += stepAdd;
				var config = GAirBalloonStageConfig.getG(functionId, data.stageId);
				if (null == config)
				{
					ShineEngine.Ctrl.localLog("配置未找到 GAirBalloonStageConfig functionId : "+functionId+" "+data.stageId);
					return;
				}
				
				// For example, with totalStep 10 and progress 8 + 2 = 10, the stage is capped at
				// 10, stageNum increases and 0 steps carry into the new stage.
				if (stageStep < config.totalStep)
				{
					data.stageStepInfoMap.put(data.stageNum, stageStep);
                }
                else
				{
					data.stageStepInfoMap.put(data.stageNum, config.totalStep);
					//完成本关
					var preStageNum = data.stageNum;
					data.stageNum++;
					stageStep -= config.totalStep;
					data.stageStepInfoMap.put(data.stageNum, stageStep);
					//换配置
					var nextConfig = GAirBalloonStageConfig.getG(functionId, data.stageId + 1);
					if (nextConfig != null)
					{
						config = nextConfig;
						data.stageId++;
					}
					//放连赢占位
					var winningRewardArray = data.winningRewardRecords.get(data.stageNum);
					if (null == winningRewardArray)
					{
						winningRewardArray = new IntList(config.totalStep);
						data.winningRewardRecords.put(data.stageNum, winningRewardArray);
					}
					// totalStep zeros are appended to the new stage's record whether the list was
					// just created or already existed.
					for (int n = 0; n < config.totalStep; n++)
					{
						winningRewardArray.add(0);
					}
					//清除之前阶段连赢占位
					var winningRewardArrayPrev = data.winningRewardRecords.get(preStageNum);
					if (null != winningRewardArrayPrev)
					{
						var hasWinningReward = false;
						foreach (var reward in winningRewardArrayPrev.getValues())
						{
							if (reward > 0)
							{
								hasWinningReward = true;
                                    break;
							}
						}
						if (false == hasWinningReward)
						{
							data.winningRewardRecords.remove(preStageNum);
						}
					}
				}
				data.winningStreakNum++;
				var taskIndex = data.winningTaskIndex;
				if (taskIndex < 0)
				{
					return;
				}
				var needWinningNum = mainConfig.winningNumPools[taskIndex];
				// When the streak reaches the active task's target, the finish is logged and any
				// positive reward is written to the current stage's record at the current step
				// index. The streak then restarts and the task round count increases.
				if (data.winningStreakNum >= needWinningNum)
				{
					WinningTaskFinishLog(data, needWinningNum);
					var rewardValue = mainConfig.winningRewadPools[taskIndex];
                    
                    if (rewardValue > 0)
                    {//数组包含, 涉及到气球跨阶段的情况
                        data.winningRewardRecords.get(data.stageNum).set(stageStep, rewardValue);
                    }

                    data.winningStreakNum = 0;
					data.winningStreakTaskTime++;
				}
			}
        });
    }
	
	public bool HasReward()
	{
		//目前活动一和活动二最多只会有一个活动
		if (!hme.hactivity.checkCanJoinActivityForHasJoin(480, false, true, false))
		{
			return false;
		}

		// Returns true as soon as any function entry has something to claim, checked in sorted key
		// order.
		var functionIdList = _d.functionDataMap.getSortedKeyList();
		if (null == functionIdList)
		{
			return false;
		}

		foreach (var functionId in functionIdList)
		{
			if (canGetReward(functionId))
			{
				return true;
			}
		}
		return false;
	}

	public bool canGetReward(int functionId)
	{
		var data = _d.functionDataMap.get(functionId);
		if (null == data)
		{
			return false;
		}

		//最后一阶段额外奖励
		if (data.stageNum > 1)
		{
			var winRewards = data.winningRewardRecords.get(data.stageNum - 1);
			var winIndex = GetStreakRewardIndex(winRewards);
			if (winIndex >= 0 && data.stageStepInfoMap[data.stageNum - 1] > winIndex)
			{
				return true;
			}
		}
		var winRewardArray = data.winningRewardRecords.get(data.stageNum);
		var streakIndex = GetStreakRewardIndex(winRewardArray);
		if (streakIndex >= 0 && data.stageStepInfoMap[data.stageNum] > streakIndex)
		{
			return true;
		}
		//阶段奖励
		for (int n = 0; n < data.stageNum - 1; n++)
		{
			if (!data.gainedRewardStageNumSet.contains(n + 1))
			{
				return true;
			}
		}

		return false;
	}

	public int GetStreakRewardIndex(IntList rewardRecords)
	{
		// Returns the first index holding a positive reward, or -1 for a null list or one with no
		// positive value.
		int streakIndex = -1;
		if (rewardRecords == null)
		{
            return streakIndex;
		}
		for (int j = 0; j < rewardRecords.Count; j++)
		{
			if (rewardRecords[j] > 0)
			{
				streakIndex = j;
				break;
			}
		}
		return streakIndex;
	}

	/// <summary>
	/// 通过funcId获取指定气球数据的血量
	/// </summary>
	public int GetCurHpByFuncId(int funcId)
	{
		// Each missing level, whether part data, map or entry, yields 0 instead of failing.
		if (null != _d && null != _d.functionDataMap && _d.functionDataMap.contains(funcId))
		{
			return  _d.functionDataMap[funcId].curHp;
		}
		return 0;
	}

	public void WinningTaskAppearLog(AirBalloonData data, int functionId)
	{
		var mainConfig = GAirBalloonMainConfig.getG(functionId);			
		// An index outside the pool, including -1, means no task to log.
		if (data.winningTaskIndex < 0 || data.winningTaskIndex >= mainConfig.winningNumPools.Length)
		{
			return;
		}
        
		EventTracker.Instance().Add("appear_num", data.stageNum). //第几关
			Add("streak_task_num", mainConfig.winningNumPools[data.winningTaskIndex]). //需要连赢次数
			Add("streak_task_time", data.winningStreakTaskTime). //连赢任务第几次循环
			LogEvent("airBalloon_streak_task_appear");
    }

	void WinningTaskFinishLog(AirBalloonData data, int needWinningNum)
	{
		EventTracker.Instance().Add("appear_num", data.stageNum). //第几关
			Add("streak_task_num", needWinningNum). //需要连赢次数
			Add("streak_task_time", data.winningStreakTaskTime). //连赢任务第几次循环
			LogEvent("airBalloon_streak_task_finish");
	}
}
