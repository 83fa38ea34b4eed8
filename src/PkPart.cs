/*
 * Holds per-function PK round state and simulates the robot opponent's score on the client. Server
 * callbacks JoinBack and RewardBack set the round fields and dispatch refresh events. While the
 * player is in a round, positive PkScore currency gains add to the round score. The robot score is
 * saved in player save with a timestamp, and InitRobotScore advances it by one random step per
 * elapsed interval, capped by the robot config.
 */
using System;
using ShineEngine;
using UnityEngine;

public class PkPart:PlayerBasePart
	{
		public HPlayer hme;
		
		private PkPartData _d;

		/// <summary>
		/// A value of -1 means not computed yet; GetRobotScore then calls InitRobotScore.
		/// </summary>
		private long robotScore = -1;
		
		/// <summary>
		/// Player-save keys for the time of the last robot score save and for that score.
		/// </summary>
		private string robotTimeKey = "robotTimeKey";
		private string robotScoueKey = "robotScoueKey";
		
		public override void setMe(Player player)
		{
			base.setMe(player);
			
			hme=(HPlayer)player;
		}
		
		public override void setData(BaseData data)
		{
			base.setData(data);
			
			_d=(PkPartData)data;
		}

		public PkPartData getHPartData()
		{
			return _d;
		}

		protected override BaseData createPartData()
		{
			return new PkPartData();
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
			var funcId = GActivityConfig.getG(id).functionID;

			// Only activities whose function has a GPkMainConfig entry reset PK state.
			if(!GPkMainConfig.getGDic().contains(funcId))
				return;
			
			OnOpenFunc(funcId);
		}

		private void OnOpenFunc(int funcId)
		{
			// Creates the entry if it is missing, then resets it to an unjoined level 1 round with
			// no robot.
			PkData funcData = _d.funcMap.get(funcId);
			if (funcData == null)
			{
				funcData = new PkData();
				funcData.initDefault();
				_d.funcMap.put(funcId, funcData);
			}

			GPkMainConfig.getG(funcId);

			funcData.joinTime = 0;
			funcData.nextCanJoinTime = 0;
			funcData.rounds = 0;
			funcData.level = 1;
			funcData.currRoundScore = 0;
			funcData.robotId = 0;
		}

		public void JoinBack(int funcId, int rounds, int level, int robotId, long endTime)
		{
			PkData funcData = getHPartData().funcMap[funcId];
			funcData.rounds = rounds;
			funcData.level = level;
			funcData.robotId = robotId;
			funcData.currRoundScore = 0;
			var cfg = GPkLevelConfig.getG(funcId, level);
			// joinTime is derived from the server's end time, with gameTime in seconds: endTime
			// 1,000,000 ms and gameTime 600 give joinTime 400,000.
			funcData.joinTime = endTime - cfg.gameTime * 1000;
			// Resets the robot to 0 and saves the current time as its base, so the new round's
			// simulation starts from this moment.
			robotScore = 0;	
			SaveRobotScource();
			(hme).dispatch(GameEventType.PkRoundFresh);
			((HPlayer)hme).dispatch(GameEventType.activityStateRefresh, ActivityType.pk);
		}
		
		public void RewardBack(long nextCanJoinTime, int level, int robID)
		{
			PkData funcData = getHPartData().funcMap[PkMainId.id];
			funcData.nextCanJoinTime = nextCanJoinTime;
			// Clearing joinTime ends participation, so IsJoin turns false until the next JoinBack.
			funcData.joinTime = 0;
			funcData.currRoundScore = 0;
			funcData.level = level;
			funcData.robotId = robID;
			(hme).dispatch(GameEventType.PkRewardBack);
			((HPlayer)hme).dispatch(GameEventType.activityStateRefresh, ActivityType.pk);
			HGameC.redPoint.refreshOne(RedPointType.pk);
		}

		public void onAddCurrency(int currencyType, long value,int way)
		{
			// Only positive gains made while in a round count toward currRoundScore.
			if (currencyType == CurrencyType.PkScore && value > 0)
			{
				PkData funcData = getHPartData().funcMap[PkMainId.id];
				if (funcData != null)
				{
					if (IsJoin())
					{
						funcData.currRoundScore += value;
					}
				}
			}
		}
		
		/** 是否参加 */
		public bool IsJoin()
		{
			PkData funcData = getHPartData().funcMap[PkMainId.id];
			// A joinTime of 0 or less means the player is not in a round.
			if (funcData == null || funcData.joinTime <=0)
			{
				return false;
			}

			return true;
		}

		/** 是否待领奖 */
		public bool IsWaitReward()
		{
			if (!IsJoin())
			{
				return false;
			}

			var endTime = GetLevelEndTime();
			// A round waits for reward once its end time has passed and RewardBack has not yet
			// cleared joinTime.
			if (DateControl.getTimeMillis() > endTime)
			{
				return true;
			}

			return false;
		}

		/** 当前轮次结束时间 */
		public long GetLevelEndTime()
		{
			PkData funcData = getHPartData().funcMap[PkMainId.id];
			var cfg = GPkLevelConfig.getG(PkMainId.id, funcData.level);
			// gameTime is in seconds and joinTime in milliseconds, hence the factor 1000.
			return funcData.joinTime + cfg.gameTime * 1000;
		}
		
		/** 当前活动展示的时间*/
		public long GetActivityShowTime()
		{
			if (!IsJoin())
			{
				return GetActivityEndTime();
			}

			return GetLevelEndTime();
		}
		
		/** 当前活动结束时间 */
		public long GetActivityEndTime()
		{
			return GActivityConfig.getG(ActivityType.pk).endTimeT.getNextTime();
		}

		/** 获取战况按钮 */
		public string GetBattleResName()
		{
			InitRobotScore();

			// Shows the claim text unless the player's round score is below the robot's.
			if (getHPartData().funcMap[PkMainId.id].currRoundScore < GetRobotScore())
			{
				return GTextEnum.ActivityDount_btn4;
			}

			return GTextEnum.Text_claim;
		}

		public void InitRobotScore()
		{
			long nowTime = DateControl.getTimeMillis();

			var timeTmp = HGameC.playerSave.getStringLong(robotTimeKey);

			// Without a saved time, the elapsed time is 0, so no score is added.
			if (timeTmp<=0)
			{
				timeTmp = nowTime;
			}
			
			var scoreTmp = HGameC.playerSave.getStringLong(robotScoueKey);

			var funcData = getHPartData().funcMap[PkMainId.id];

			if (!IsJoin())
			{
				robotScore = 0;
			}
			else
			{
				if (IsWaitReward())
				{
					// After the round ends, time is capped at the round's end, so the robot stops
					// gaining.
					nowTime = Math.Min(nowTime, GetLevelEndTime());
				}
				
				var robotCfg = GPkRobotConfig.getG(funcData.robotId);

				var deltaTime = (nowTime - timeTmp) / 1000;

				// Counts whole intervals since the last save. 95 s with addSpaceTime 30 gives 3
				// random additions to the saved score before the maxScore cap.
				var addScoreNum = deltaTime / robotCfg.addSpaceTime;
				
				robotScore = scoreTmp;
				for (int i = 0; i < addScoreNum; i++)
				{
					robotScore += UnityEngine.Random.Range(robotCfg.addScore.key, robotCfg.addScore.value);
				}

				robotScore = Mathf.Min(robotCfg.maxScore, (int)robotScore);
			}

			// Saving also moves the base time to now. If the score is unchanged, the old base
			// stays, so partial intervals keep adding up across calls.
			if (robotScore != scoreTmp)
			{
				SaveRobotScource();
			}
		}

		public void SaveRobotScource()
		{
			HGameC.playerSave.setStringLong(robotTimeKey, DateControl.getTimeMillis());
			HGameC.playerSave.setStringLong(robotScoueKey, robotScore);
		}

		public long GetRobotScore()
		{
			if (robotScore < 0)
			{
				InitRobotScore();
			}

			// Any value still negative is reported as 0.
			if (robotScore < 0)
			{
				return 0;
			}

			return robotScore;
		}
	}
