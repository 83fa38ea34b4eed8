/*
 * Tracks staged rewards for each function ID: each entry holds a progress counter and the set of
 * phase indexes already claimed. Activity-open and function-open callbacks reset or seed the
 * counter. levelResult then moves it forward according to the configured award type.
 * receivePhasedAward checks the thresholds locally before sending a claim request, and the success
 * callback records the claimed index and refreshes the red point. The counter of the
 * consecutive-win promo entry also chooses an extra pre-level item. All state lives in _d, so
 * setData must run before the query and update methods.
 */
using ShineEngine;
using TriPeaks;

public class PhasedAwardPart:PlayerBasePart
	{
		/** 人物 */
		public HPlayer hme;
		
		/** 数据 */
		private PhasedAwardPartData _d;
		
		public override void setMe(Player player)
		{
			base.setMe(player);
			
			// The cast to HPlayer throws if the player is some other Player subtype; hme is what
			// every later method uses to reach role, activity and function state.
			hme=(HPlayer)player;
		}
		
		public override void setData(BaseData data)
		{
			base.setData(data);
			
			// Every award method below reads funcDataMap through this cached, typed data.
			_d=(PhasedAwardPartData)data;
		}
		
		public PhasedAwardPartData getHPartData()
		{
			return _d;
		}
		
		protected override BaseData createPartData()
		{
			return new PhasedAwardPartData();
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

		#region 活动消息
		/** 当活动开启时(回退前调用) */
		public override void onActivityOpen(int id,bool atTime)
		{
			base.onActivityOpen(id,atTime);

			// The activity reaches award config through its function ID. An ID of 0 or less, or
			// one without a GPhasedAwardConfig, leaves the data untouched.
			int function=GActivityConfig.getG(id).functionID;

			if(function > 0 && GPhasedAwardConfig.getG(function)!=null)
			{
				PhasedAwardFunOneData oneData = _d.funcDataMap.get(function);

				// A function that has config but no map entry is skipped here rather than created,
				// so the reset only touches entries that already exist.
				if(oneData != null)
				{
					oneData.phasedValue = 0;
				}
			}
		}
		/** 当功能开启时(回退前调用) */
		public override void onFunctionOpen(int id)
		{
			GPhasedAwardConfig gPhasedAwardConfig=	GPhasedAwardConfig.getG(id);

			// Only becomeFatTime awards are seeded on open, with the player's current level,
			// because their thresholds are levels rather than counts. The entry for id is used
			// without a null check, so it is expected to exist.
			if(gPhasedAwardConfig!=null && gPhasedAwardConfig.type == GPhasedAwardType.becomeFatTime)
			{
				_d.funcDataMap.get(id).phasedValue=hme.hrole.getHPartData().levelLevel;
			}
		}
		/** 当功能关闭时(回退前调用) */
		public override void onFunctionClose(int id)
		{
		}
		/// <summary>
		/// 闯关结算
		/// </summary>
		/// <param name="pass">true 正常过关 false 正常失败</param>
		public void levelResult(bool pass)
		{
			// Returning from the lambda skips only the current entry; the remaining entries are
			// still visited.
			_d.funcDataMap.forEach((k,v)=>{
				int activityId = GActivityConfig.getIDByFunctionID(k);
				// Entries tied to an activity the player cannot join are skipped. So is the result
				// recorded while the player's level equals that activity's openLevel.
				if(activityId > 0 && !hme.hactivity.checkCanJoinActivity(activityId))
					return;
				
				if (activityId > 0 &&
				    GActivityConfig.getG(activityId).openLevel == hme.hrole.getHPartData().levelLevel)
					return;

				if(hme.hfunc.isFunctionOpen(k))
				{
					var type = GPhasedAwardConfig.getG(k).type;

					switch (type)
					{
						// becomeFatTime stores the current level on a pass; a failure leaves the
						// stored level as it was.
						case GPhasedAwardType.becomeFatTime:
						{
							if(pass)
							{
								v.phasedValue = hme.hrole.getHPartData().levelLevel;
							}
							break;
						}
						// throughLevelCount counts every pass and is never lowered by a failure.
						case GPhasedAwardType.throughLevelCount:
						{
							if(pass)
							{
								v.phasedValue++;
							}
							break;
						}
						// throughHasCoinLevelCount behaves as a streak: a pass, pass, fail, pass
						// sequence ends at 1, because any failure resets it to 0.
						case GPhasedAwardType.throughHasCoinLevelCount:
						{
							if(pass)
							{
								v.phasedValue++;
							}
							else
							{
								v.phasedValue = 0;
							}
							break;
						}
					}
				}
			});
		}
		
		/** 表示阶段奖励领取 请求 */
		public void receivePhasedAward(int functionID,int index)
		{
			// These checks return silently for an unknown function, an index past the configured
			// phases, an index already claimed, or progress below phaseds[index]. With phaseds
			// {3,5,10} and phasedValue 5, indexes 0 and 1 pass and index 2 does not.
			if(!_d.funcDataMap.contains(functionID))
				return;
			
			var data = _d.funcDataMap.get(functionID);
			var cfg  = GPhasedAwardConfig.getG(functionID);
			
			if(index >= cfg.phaseds.Length)
				return;
			
			if(data.receiveSet.contains(index))
				return;
			
			if(data.phasedValue < cfg.phaseds[index])
				return;

			// Only the request is sent here; receiveSet changes later, in
			// onReceivePhasedAwardSuccess.
			me.send(ReceivePhasedAwardRequest.create(functionID,index));
		}
		
		/** 表示阶段奖励领取 服务器返回成功 */
		public void onReceivePhasedAwardSuccess(int functionID,int index)
		{
			if(!_d.funcDataMap.contains(functionID))
				return;
			
			var data = _d.funcDataMap.get(functionID);
			// The index is recorded before the event and the red point refresh, so anything they
			// trigger already sees the claim in IsReceive, IsReceiveAll and HasRedPoint.
			data.receiveSet.add(index);
			GameC.player.dispatch(GameEventType.BeckinReceive);
			GameC.redPoint.refreshOne(RedPointType.phaseAward);
		}

		/** 阶段奖励是否已领取 */
		public bool IsReceive(int functionID,int index)
		{
			if(!_d.funcDataMap.contains(functionID))
				return false;
			
			var data =_d.funcDataMap.get(functionID);
			
			return  data.receiveSet.contains(index);
		}

		/** 阶段奖励是否全部领取 */
		public bool IsReceiveAll(int functionID)
		{
			// Compares counts only: the result is true once receiveSet holds as many indexes as
			// the config has phases. It expects an entry for functionID.
			return _d.funcDataMap.get(functionID).receiveSet.Count == GPhasedAwardConfig.getG(functionID).phaseds.Length;
		}

		/// <summary>
		/// 是否显示红点
		/// </summary>
		/// <returns></returns>
		public bool HasRedPoint(int functionID)
		{
			var data = _d.funcDataMap.get(functionID);
			var cfg = GPhasedAwardConfig.getG(functionID);
			
			// Returns true at the first threshold that is reached but unclaimed. With phaseds
			// {3,5,10}, value 6 and claimed {0}, index 1 makes it true.
			for (int i = 0; i < cfg.phaseds.Length; i++)
			{
				if(data.phasedValue >= cfg.phaseds[i] && !data.receiveSet.contains(i))
				{
					return true;
				}
			}

			return false;
		}
		
		/// <summary>
		/// 奖励领取 图标上面的文字
		/// </summary>
		/// <returns></returns>
		public string IconText(int functionID)
		{
			string text = "";
			var data = _d.funcDataMap.get(functionID);
			var cfg = GPhasedAwardConfig.getG(functionID);

			// Uses the first threshold not yet reached. becomeFatTime shows that target level,
			// while throughLevelCount shows the remaining difference, so target 10 with value 7
			// gives "Lv.3". Other types, or a value past every threshold, give the empty string.
			foreach (var temp in cfg.phaseds)
			{
				if(data.phasedValue < temp)
				{
					switch (cfg.type)
					{
						case GPhasedAwardType.becomeFatTime:
						{
							return $"Lv.{temp}";
						}
						case GPhasedAwardType.throughLevelCount:
						{
							return $"Lv.{temp - data.phasedValue}";
						}
					}
				}
			}

			return text;
		}
		
		/// <summary>
		/// 优惠特惠礼包礼包是否显示
		/// </summary>
		/// <returns></returns>
		public bool containsItem(int itemId)
		{
		
			// Only the first shown item of each reward in the consecutive-win promo config is
			// compared with itemId.
			var config = GPhasedAwardConfig.getG(PhasedAwardType.consecutiveWinPromo);

			for (int i = 0; i < config.rewardIDs.Length; i++)
			{
				var list = RewardConfig.get(config.rewardIDs[i]).getShowItems();
				if(list.Count > 0 && list[0].id == itemId)
				{
					return true;
				}
			}
			return false;
		}

		public void getAddHandProp(ref SList<int> preProp)
		{
			// Adds at most one item to preProp. That happens only while gift_acc_hand_in is
			// joinable and the level from getCurRealLevelLevel2 has use type tanker; the item is
			// picked from the current consecutive-win count.
			if (hme.hactivity.checkCanJoinActivityForG(ActivityType.gift_acc_hand_in))
			{
				int random = hme.hrole.getCurRealLevelLevel2();
				GMapLevelConfig levelCfg = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(),random);

				if (levelCfg.useType != MapLevelUseType.tanker)
				{
					return;
				}

				int lastWinTimes = _d.funcDataMap.get(PhasedAwardType.consecutiveWinPromo).phasedValue;
				
				int addHandId = getLastWinAddHandWinItemId(lastWinTimes);
				
				if (addHandId != -1)
				{
					preProp.add(addHandId);
				}
			}
		}

		/// <summary>
		/// 获得增手的连胜次数 (如切割版奖励数量必须严格按照配置表顺序排列)
		/// </summary>
		/// <returns>-1 代表当前没有增手；否则返回连胜次数</returns>
		public int getLastWinAddHandWinTimes()
		{
			int lastWinTimes = -1;
			
			if (hme.hactivity.checkCanJoinActivityForG(ActivityType.gift_acc_hand_in))
			{
				PhasedAwardFunOneData phasedFuncData = _d.funcDataMap.get(PhasedAwardType.consecutiveWinPromo);
				GPhasedAwardConfig acc_hand_in_cfg = GPhasedAwardConfig.getG(PhasedAwardType.consecutiveWinPromo);
				lastWinTimes = phasedFuncData.phasedValue;
				
				// 设置连击上限
				int lastWinTimesMax = acc_hand_in_cfg.rewardIDs.Length;
				// With 7 wins and 5 rewardIDs this yields 5. The method returns -1 when the
				// activity cannot be joined.
				lastWinTimes = lastWinTimes > lastWinTimesMax ? lastWinTimesMax : lastWinTimes;
			}

			return lastWinTimes;
		}
		
		/// <summary>
		/// 根据当前的连击次数获得使用的增手的id
		/// </summary>
		/// <param name="nowLastWinTimes">当前的连胜次数</param>
		/// <returns>根据当前的连击次数获得使用的增手的id</returns>
		public int getLastWinAddHandWinItemId(int nowLastWinTimes)
		{
			GPhasedAwardConfig acc_hand_in_cfg = GPhasedAwardConfig.getG(PhasedAwardType.consecutiveWinPromo);
			// A count of 0 or less gives no item. Count n reads rewardIDs[n-1], capped at the last
			// entry, so 2 wins uses rewardIDs[1]; a reward with no shown items also yields -1.
			if (nowLastWinTimes > 0)
			{
				if (nowLastWinTimes >= acc_hand_in_cfg.rewardIDs.Length)
				{
					nowLastWinTimes = acc_hand_in_cfg.rewardIDs.Length;
				}
				var list = RewardConfig.get(acc_hand_in_cfg.rewardIDs[nowLastWinTimes-1]).getShowItems();
				if(list.Count > 0)
				{
					return list[0].id;
				}
			}

			return -1;
		}
		
		#endregion
}
