/*
 * Runs a timed piggy bank. A qualifying purchase through endCharge opens it for piggyConsistTime
 * seconds and adds starting coins and a coin bet. Each level passed while it runs saves reward ×
 * coinBet / 100. After endTime the total can be claimed once, which grants the coins and resets
 * the data. Every coin and bet increase is also summed into player-save integers, and the open
 * flag and times in _d decide what the status methods report.
 */
using ShineEngine;
using TriPeaks.Global;
using UnityEngine;
using TriPeaks;

public class PiggyPart : PlayerBasePart
	{
		public HPlayer gme;
		
		private PiggyPartData _d;
		/** 人物 */
		public HPlayer hme;
		
		public override void setMe(Player player)
		{
			base.setMe(player);
			
			hme=(HPlayer)player;
		}
		/** 设置数据 */
		public override void setData(BaseData data)
		{
			base.setData(data);
			
			_d=(PiggyPartData)data;
		}
		/** 角色数据 */
		public PiggyPartData getGPartData()
		{
			return _d;
		}

		public override void construct()
		{
		}
		
		protected override void beforeMakeData()
		{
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

		public override void onFunctionOpen(int id)
		{
		}

		public override void onFunctionClose(int id)
		{
		}

		public override void onActivityClose(int id,bool atTime)
		{
		}

		public override void onActivityOpen(int id,bool atTime)
		{
		}
		
		public PiggyPartData getHPartData()
		{
			return _d;
		}
		
		protected override BaseData createPartData()
		{
			return new PiggyPartData();
		}
		
		public void levelPass(long reward)
		{
			if (canSaveCoin())
			{
				const int saveRate = 100;
				// coinBet acts as a percentage: reward 500 with coinBet 20 saves 100, and integer
				// division drops any fraction.
				long saveCoin = reward * _d.coinBet / saveRate;
                
				Debug.LogWarning("小猪存入 "+saveCoin);
                
				_d.accumulatedCoin += saveCoin;

				// The saved amount is cast to int for the player-save running sum.
				SetNewAccCoin((int)saveCoin);
			}
		}

		public bool canSaveCoin()
		{
			// Saving needs the activity to be joinable, the piggy to be open, and the current time
			// to be before endTime.
			bool activityTime = DateControl.getTimeMillis() < _d.endTime;
			return hme.hactivity.checkCanJoinActivityForG(ActivityType.piggy_bank, false) && activityTime &&
			       _d.isOpen;
		}

		public bool canClaimReward()
		{
			// Claiming becomes possible only after endTime passes while the piggy is still open.
			return DateControl.getTimeMillis() > _d.endTime && _d.isOpen;
		}
		
		public bool isPiggyFinish()
		{
			return !_d.isOpen;
		}

		public bool isPiggyLv()
		{
			int tempLevel = HGameC.player.hrole.getCurLevelLevel2();
			var levelCfg = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(),tempLevel);
			
			bool canSaveCoin = false;
			// Only the six balloon use types count, checked for the level from getCurLevelLevel2.
			switch (levelCfg.useType)
			{
				case MapLevelUseType.balloon1:
				case MapLevelUseType.balloon2:
				case MapLevelUseType.balloon3:
				case MapLevelUseType.balloon4:
				case MapLevelUseType.balloon5:
				case MapLevelUseType.balloon6:
					canSaveCoin = true;
					break;
			}
			return canSaveCoin && _d.isOpen;
		}

		public bool piggyShowLobby()
		{
			var activityConfig  = GActivityConfig.getG(ActivityType.piggy_bank);
			return hme.hactivity.checkCanJoinActivityForG(ActivityType.piggy_bank, false) || _d.isOpen;
		}

		public int hallPiggyStatus()
		{
			// 0 means not open, 1 means ended and waiting to be claimed, and 2 means running.
			if (!_d.isOpen)
			{
				return 0;
			}

			if (DateControl.getTimeMillis() > _d.endTime)
			{
				return 1;
			}

			return 2;
		}

		public bool piggyShowShop()
		{
			return hme.hactivity.checkCanJoinActivityForG(ActivityType.piggy_bank, false);
		}
		
		public void endCharge(ChargeResultData resultData)
		{
			// The purchase is ignored when the result is invalid, the activity is not joinable,
			// the good has no GPiggyBankConfig, or an open piggy has already ended and awaits
			// claiming. A purchase during the running window stacks onto the current run.
			if (!resultData.isValid)
			{
				return;
			}
			
			if (!hme.hactivity.checkCanJoinActivityForG(ActivityType.piggy_bank, false))
			{
				return;
			}
			var goldBuyConfig = GPiggyBankConfig.getG(resultData.goodId);

			if (goldBuyConfig == null)
			{
				return;
			}

			bool activityTime = DateControl.getTimeMillis() > _d.endTime;
			if (_d.isOpen && activityTime)
			{
				return;
			}

			var param = 2;
			// startTime 0 means no run is active, because reset also clears it, so this purchase
			// starts the timer. piggyConsistTime is scaled by TimeUtils.secondTime. The saved flag
			// is 1 for the purchase that starts a run and 2 for later ones.
			if (_d.startTime == 0)
			{
				me.debugLog("开启了存钱罐");
				_d.isOpen = true;
				_d.isPurchased = false;
				_d.startTime = DateControl.getTimeMillis();
				_d.endTime = _d.startTime + GGlobal.piggyConsistTime * TimeUtils.secondTime;
				param = 1;
			}
			HGameC.playerSave.setInt(ConstData.piggyBank, param);
			
			_d.accumulatedCoin += goldBuyConfig.initialCoin;
			_d.coinBet += goldBuyConfig.coinBet;
			
			SetNewAccCoin(goldBuyConfig.initialCoin);
			SetNewAccCoinBet(goldBuyConfig.coinBet);
		}

		private void SetNewAccCoin(int coinAdd)
		{
			// Keeps a running sum rather than the last value: 100 already stored plus 50 gives
			// 150.
			var tempCoinAdd = HGameC.playerSave.getInt(ConstData.piggyBankCoinAdd);

			HGameC.playerSave.setInt(ConstData.piggyBankCoinAdd, coinAdd + tempCoinAdd);
		}
		private void SetNewAccCoinBet(int coinBetAdd)
		{
			var tempBetAdd = HGameC.playerSave.getInt(ConstData.piggyBankBetAdd);

			HGameC.playerSave.setInt(ConstData.piggyBankBetAdd, tempBetAdd + coinBetAdd);
		}

		public void ClainRewardOffline()
		{
			// Offline work is queued only when a claim actually happened.
			var result = ClaimAllCoin();
			if (result)
			{
				var data = new PiggyRewardCWData();
				GameC.offline.addOfflineWork(data);
			}
		}

		private bool ClaimAllCoin()
		{
			// A claim needs an open piggy whose endTime has passed. reset at the end clears the
			// run, so the same coins cannot be claimed twice.
			if (!_d.isOpen || _d.endTime > DateControl.getTimeMillis())
			{
				me.debugLog("存钱罐还未结束,不能领取金币");
				return false;
			}
			
			hme.hrole.addCurrency(CurrencyType.Coin, _d.accumulatedCoin, AddPieceWayType.piggyReward);
			var list = new SList<ItemData>(1);
			var tempItem = new ItemData
			{
				id = 100001,
				num = (int)_d.accumulatedCoin,
			};
			list.add(tempItem);
			HGameUI.awesomeItem.Open(true, list);
			
			PeltaLor.Analysis.EventTracker.Instance().Add("piggy_gold_num", _d.accumulatedCoin).LogEvent("piggyBank_reward");
			
			reset();
			return true;
		}

		private void reset()
		{
			_d.startTime = 0;
			_d.endTime = 0;
			_d.accumulatedCoin = 0;
			_d.coinBet = 0;
			_d.isOpen = false;
			_d.isPurchased = true;
		}
		
		public long AccCoin()
		{
			return _d.accumulatedCoin;
		}
		
		public long EndTime()
		{
			return _d.endTime;
		}
		
		public int CoinBet()
		{
			return _d.coinBet;
		}
	}
