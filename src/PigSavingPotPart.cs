/*
 * Manages savings pots keyed by function ID; each entry holds a pot config ID, the stored currency
 * and the time the pot became full. On every level-up, levelLevelUpAddGold adds the amount
 * computed by GetSaveGold, which is capped at the pot's max. RefreshPot instead replaces an entry
 * with values supplied from outside, then compares old and new to choose which analytics events to
 * log. afterReadData logs a generate event once per activity end time by keeping that time in the
 * system part. GetSaveGold also leaves its last amount and ratio in public fields for display.
 */
using System;
using ShineEngine;
using TriPeaks.Global;
using Tripeaks.Utils;

public class PigSavingPotPart:PlayerBasePart
	{
		/** 人物 */
		public HPlayer hme;

		private PigSavingPotPartData _d;

		/// <summary>
		/// Last amount GetSaveGold computed past its early returns. Every level-up pass overwrites
		/// it, including for pots that gain nothing because they are full.
		/// </summary>
		public int AddGoldToShow;

		/// <summary>
		/// The raw savingPotRatio of that pot, before the floor of 1 that GetSaveGold applies in
		/// its own calculation.
		/// </summary>
		public float AddGoldRatioToShow;
		
		public override void setMe(Player player)
		{
			base.setMe(player);

			hme=(HPlayer)player;
		}
		
		public override void setData(BaseData data)
		{
			base.setData(data);

			_d=(PigSavingPotPartData)data;
		}

		public PigSavingPotPartData getHPartData()
		{
			return _d;
		}

		protected override BaseData createPartData()
		{
			return new PigSavingPotPartData();
		}

		public override void init()
		{
			
		}

		public override void dispose()
		{
			
		}

		public override void afterReadData()
		{
			// For each pot tied to an activity, compares the activity's next end time with the
			// value saved under PIGSAVINGPOT. Only when they differ does it log a generate event
			// and save the new time, so reloading within the same activity period does not log
			// again.
			_d.funcMap.forEach((funcId,data)=>{
				try
				{
					//获取活动是否已经开启
					var activityID = GActivityConfig.getIDByFunctionID(funcId);
					if (activityID > 0)
					{
						var config = GActivityConfig.getG(activityID);
						var compareValue = hme.hsystem.getKeepLong(ConstData.PIGSAVINGPOT);
						var target = ((ActivityConfig)config).endTimeT.getNextTime();
						if (compareValue == target)
						{
							return;
						}

						LogGenerate(data);
						hme.hsystem.saveKeepLong(ConstData.PIGSAVINGPOT, target);
					}
				}
				catch (Exception e)
				{
					// Errors are caught per entry, so one failing entry does not stop the rest.
					Ctrl.localLogError(e);
				}
				
			});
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
		
		public void levelLevelUp()
		{
			//增加币
			levelLevelUpAddGold();
		}

		public void levelLevelUpAddGold()
		{
			_d.funcMap.forEach((funcId,data)=>{
				var addCount = GetSaveGold(funcId);
				if (addCount > 0)
				{
					var orignCount = data.currencyNum;
					data.currencyNum += addCount;
					var config = GPigSavingPotConfig.getG(data.potId);
					//如果存钱罐刚满，则记录存满时间
					if (orignCount != config.max && data.currencyNum == config.max)
					{
						data.savingFullTime = ((Player)hme).getTimeMillis();
					}
					
					LogSaving(data, addCount);
				}
			});
		}
		
		
		public int GetSaveGold(int funcId)
		{
			//这个功能对应的活动No
			var activityId = GActivityConfig.getIDByFunctionID(funcId);
			// Returns 0 when the function has no activity, the activity is not joinable, the pot
			// is missing or has no valid ID, or its config is missing.
			if(activityId <= 0)
			{
				return 0;
			}
			//活动已关闭或关卡没解锁
			if(!((Player)hme).activity.checkCanJoinActivity(activityId,false))
			{
				return 0;
			}
			
			var potData = _d.funcMap[funcId];
			if (null == potData || potData.potId <= 0)
			{
				return 0;
			}
			var config = GPigSavingPotConfig.getG(potData.potId);
			if (null == config)
			{
				return 0;
			}

			// Amount is baseNum × max(savingPotRatio, 1) × the role's enterRate, truncated to int
			// and capped at the room left. With baseNum 20, ratio 1.5 and enterRate 2 this gives
			// 60, but with 980 of 1000 stored it gives 20.
			var num = config.baseNum;
			var ratio = config.savingPotRatio;
			if (ratio < 1)
			{
				ratio = 1;
			}
			var mul =  ((HRolePartData)(hme.hrole.getHPartData())).enterRate;
			var addNum = (int)(num * ratio * mul);
			if (potData.currencyNum + addNum > config.max)
			{
				addNum = (int)(config.max - potData.currencyNum);
			}

			AddGoldToShow = addNum;
			AddGoldRatioToShow = config.savingPotRatio;
			return addNum;
		}

		/// <summary>
		/// Returns -1 only when there is no entry; a pot ID of 0 or less is returned as is.
		/// </summary>
		public int GetPotId(int funcId)
		{
			var potData = _d.funcMap[funcId];
			if (null == potData)
			{
				return -1;
			}
			return potData.potId;
		}

		public void RefreshPot(int funcId, int potId, long currencyNum, long savingFullTime)
		{
			var oldData = _d.funcMap.get(funcId);
			// A new object replaces the entry instead of editing the old one, so
			// PigSavingPotRefreshed listeners receive both the old and the new state.
			PigSavingPotData newData = new PigSavingPotData();
			newData.initDefault();
			newData.potId = potId;
			newData.currencyNum = currencyNum;
			newData.savingFullTime = savingFullTime;
			
			_d.funcMap.put(funcId, newData);
			((HPlayer)hme).dispatch(GameEventType.PigSavingPotRefreshed, new object[]{funcId,oldData,newData});

			try
			{
				// No previous valid pot means only a generate is logged. A changed pot ID, or the
				// same pot emptied from a positive amount, logs a purchase of the old pot and then
				// a generate. A higher amount logs the saved delta, and anything else logs
				// nothing.
				if (null == oldData || oldData.potId <= 0)
				{
					if (newData.potId > 0)
					{
						LogGenerate(newData);
					}
				}
				else
				{
					if (oldData.potId != newData.potId)
					{
						LogBuy(oldData);
						LogGenerate(newData);
					}
					else
					{
						if (newData.currencyNum == 0 && oldData.currencyNum > 0)
						{
							LogBuy(oldData);
							LogGenerate(newData);
						}
						else if (newData.currencyNum > oldData.currencyNum)
						{
							LogSaving(newData, newData.currencyNum - oldData.currencyNum);
						}
					}
				}
			}
			catch (Exception e)
			{
				// A logging failure is caught here, so the map update and event above still stand.
				Ctrl.errorLog(e);
			}
		}

		private void LogGenerate(PigSavingPotData data)
		{
			try
			{
				if (null == data || data.potId <= 0)
				{
					return;
				}
				var config = GPigSavingPotConfig.getG(data.potId);
				if (null == config)
				{
					return;
				}
				// coin_returnnum is reported as returnRatio times max.
				PeltaLor.Analysis.EventTracker.Instance()
				                 .Add("rmbshop_id", config.buyPrice)
				                 .Add("purchase_price", OsUtil.Price(config.buyPrice))
				                 .Add("coin_max", config.max)
				                 .Add("coin_basenum", config.baseNum)
				                 .Add("coin_savingrotio", config.savingPotRatio)
				                 .Add("coin_returnnum", config.returnRatio * config.max)
				                 .LogEventThinkData("piggybank_generate");
			}
			catch (Exception e)
			{
				Ctrl.errorLog(e);
			}
		}

		private void LogBuy(PigSavingPotData data)
		{
			try
			{
				if (null == data || data.potId <= 0)
				{
					return;
				}
				var config = GPigSavingPotConfig.getG(data.potId);
				if (null == config)
				{
					return;
				}
				PeltaLor.Analysis.EventTracker.Instance()
				                 .Add("rmbshop_id", config.buyPrice)
				                 .Add("purchase_price", OsUtil.Price(config.buyPrice))
				                 .LogEventThinkData("piggybank_purchase");
			}
			catch (Exception e)
			{
				Ctrl.errorLog(e);
			}
		}

		/// <summary>
		/// delta is the amount just added, while coin_savingall is the new total.
		/// </summary>
		private void LogSaving(PigSavingPotData newData, long delta)
		{
			try
			{
				if (null == newData || newData.potId <= 0)
				{
					return;
				}
				
				PeltaLor.Analysis.EventTracker.Instance()
				                 .Add("coin_savingall", newData.currencyNum)
				                 .Add("coin_current", delta)
				                 .LogEventThinkData("piggybank_saving");
			}
			catch (Exception e)
			{
				Ctrl.errorLog(e);
			}
		}

		public long GetCurrentNum(int funcId)
		{
			// A missing pot, or one without a valid ID, reports 0 stored; GetMaxNum treats it the
			// same way.
			var potData = _d.funcMap.get(funcId);
			if (null == potData || potData.potId <= 0)
			{
				return 0;
			}
			return potData.currencyNum;
		}

		public long GetMaxNum(int funcId)
		{
			var potData = _d.funcMap.get(funcId);
			if (null == potData || potData.potId <= 0)
			{
				return 0;
			}
			var config = GPigSavingPotConfig.getG(potData.potId);
			if (null == config)
			{
				return 0;
			}
			return config.max;
		}

		public bool IsFull(int funcId)
		{
			// A missing pot compares 0 with 0 and so counts as full.
			return GetCurrentNum(funcId) >= GetMaxNum(funcId);
		}
	}
