/*
 * Client-side player logic for the blackjack activity. StartGame checks a stake against the config
 * limits, the bundle state and the player's tickets, then sends the start request. The pending
 * running total is kept in accEnterCoin until the server reply reaches OnStartGame, which commits
 * it to _d.accBet and counts the round. FinisGame sends the finish request and adds a configured
 * score at once. OnFinishGame logs the payout and clears the per-round fields. The daily reset and
 * the activity reopening clear the accumulators, and a matching bundle purchase raises the limits.
 */
using Config.Shine;
using GamePlus.Analysis;
using GamePlus.utils;
using ShineEngine;
using TriPeaks.Global;
using TriPeaks.Test;

/// <summary>21点</summary>
public class BlackJackPart:PlayerBasePart
{
    /// <summary>
    /// Same object as the base player, cast once in setMe so later calls can reach hactivity and
    /// hrole.
    /// </summary>
    public HPlayer hme;
    private BlackJackPartData _d;
    /// <summary>
    /// Stake total that would result if the pending start succeeds; it is written to _d.accBet only
    /// in OnStartGame, so a rejected StartGame leaves the saved total unchanged.
    /// </summary>
    private int accEnterCoin;

         public override void  setMe(Player player)
        {
            base.setMe(player);
            hme = (HPlayer)player;
        }
        
        public override void  setData(BaseData data)
        {
            base.setData(data);
            _d = (BlackJackPartData)data;
        }
        
        public BlackJackPartData getHPartData()
        {
            return _d;
        }
        
        protected override BaseData createPartData()
        {
            return new BlackJackPartData();
        }
        
        public override void  init()
        {
        }

        ///<summary>析构</summary>
        public override void dispose()
        {
            
        }

        /// <summary>读取二进制后</summary>
        public override void afterReadData()
        {

        }

        /// <summary>构造</summary>
        public override void construct()
        {

        }

        ///<summary>创建数据前(测试代码用)</summary>
        protected override void beforeMakeData()
        {

        }
        
        //channel--活动--功能--角色

        public override void  onFunctionOpen(int id)
        {
            // Opening and closing the function both reset this kept string to "0".
            HGameC.player.system.saveKeepString(ConstData.BLACKJACK_GAMENUM_PERIOD, "0");
        }

        public override void onFunctionClose(int id)
        {
            HGameC.player.system.saveKeepString(ConstData.BLACKJACK_GAMENUM_PERIOD, "0");
        }

        public override void onActivityClose(int id, bool atTime)
        {
        }

        public override void onActivityOpen(int id, bool atTime)
        {
            if (id == ActivityConfig.BLACK_JACK_NEW)
            {
                // Reopening the activity clears the bet totals, the bet count, the score and the
                // bundle flag, so the limits return to the non-bundle values.
                _d.accBet = 0;
                _d.accBetNum = 0;
                _d.isBuyBundle = false;
                _d.totalScore = 0;
            }
        }
        
        /// <summary>21点结算</summary>
        public void levelResult(int bet, bool pass)
        {
            if (hme.hactivity.checkCanJoinActivityForG(ActivityConfig.BLACK_JACK_NEW) == false)
                return;
            if (pass == false)
            {
                return;
            }

            // The reward scales with the cards left over, for example 3 spare cards at bet 2 give
            // 6 of currency 24; a failed level gives nothing.
            var bornNum = HGameC.card.spareNum;
            hme.hrole.addCurrency(24,bornNum*bet, CurrencyChangeReasonType.TriBlackJackPassReward);
        }

         #region 21点

        /// <summary>开始游戏</summary>
        public void StartGame(int enterCoin)
        {
            if (hme.hactivity.checkCanJoinActivity(ActivityConfig.BLACK_JACK_NEW) == false)
                return;
            GActivityBlackJackConfig config = GActivityBlackJackConfig.getG(349);
            // Buying the bundle switches both the per-round maximum and the daily chip cap to the
            // bundle values.
            int limitBet = _d.isBuyBundle ? config.blackJackMaxBundleBet : config.blackJackMaxBet;
            if(enterCoin < config.blackJackMinBet || enterCoin > limitBet)
            {
                hme.warnLog("21点,下注金币不在区间内", enterCoin);
                return;
            }
            // The running total includes this stake, for example accBet 500 plus enterCoin 200
            // gives 700, which is rejected if the chip cap is 600.
            int nTotalBet = enterCoin + _d.accBet;
            int blackJackMaxChip = _d.isBuyBundle ? config.blackJackBundleChip : config.blackJackMaxChip;
            if (nTotalBet > blackJackMaxChip)
            {
                hme.warnLog("21点,超过今日最大下注金币", enterCoin);
                return;
            }
            // The count is the number of rounds already started, so with a maximum of 5 the sixth
            // start is refused.
            if (_d.accBetNum >= config.blackJackMaxBetNum)
            {
                hme.warnLog("21点,超过今日最大下注次数",enterCoin,_d.accBetNum);
                return;
            }
            if (!hme.hrole.hasCurrency(CurrencyType.TriTicket, enterCoin))
            {
                hme.warnLog("21点,下注金币不够", enterCoin);
                return;
            }
            // Stake kept until OnFinishGame, which logs a win as twice this value and then resets
            // it to -1.
            _d.enterCoin = enterCoin;
            accEnterCoin = nTotalBet;
            GamePlusLog.Instance.GpLogGoldSpend("gold_buy_prop",enterCoin, "blackjack_bet","blackjack_bet");
            StartJackBlackRequest.create(enterCoin).send();
        }

        public void OnStartGame(bool isWin)        
        {
            // Encodes the result as 1 for a win and 2 otherwise; -1 marks that no round is active.
            _d.isWin = isWin ? 1 : 2;
            _d.accBet = accEnterCoin;
            _d.accBetNum++;
            me.dispatch(GameEventType.OnBlackJackEnter);
        }

        /// <summary>结束游戏</summary>
        public void FinisGame(bool isWin, bool isDrawn)
        {
            // The score is added locally right after sending, without waiting for a reply; a draw
            // takes precedence over isWin.
            FinishBlackJackRequest.create(isDrawn,isWin).send();
            GActivityBlackJackConfig config = GActivityBlackJackConfig.getG(349);
            if (isDrawn)
            {
                _d.totalScore += config.drawnScore;
            }
            else
            {
                if (isWin)
                {
                    _d.totalScore += config.winScore;
                }
                else
                {
                    _d.totalScore += config.loseScore;
                }
            }
        }

        public void OnFinishGame()
        {
            if(_d.isWin == 1)
            {
            // A win is logged as double the stake, for example a stake of 300 logs 600.
            GamePlusLog.Instance.LogGoldReward( _d.enterCoin * 2,"blackjack_get");
             
            }
            _d.enterCoin = -1;
            _d.isWin = -1;
                 me.dispatch(GameEventType.OnBlacJacStartShow);
            // The coin text is refreshed on a later tick and reads the ticket count at that time.
            TimeDriver.instance.callLater(() =>
            {
                HGameUI.commonColumn.RefreshCoinText(HGameC.player.role.getCurrency(CurrencyType.TriTicket));
            });
        }
        
        public void EndCharge(ChargeResultData resultData)
        {
            GActivityBlackJackConfig config = GActivityBlackJackConfig.getG(349);
            // Only a valid result for the configured goods id sets the flag, and it stays set
            // until the activity reopens.
            if (resultData.isValid && resultData.goodId==config.blackJackGoodId)
            {

                _d.isBuyBundle = true;
            }   
        }

        #endregion
        
        public void OnZoneDaily()
        {
            // The daily reset clears only the bet amount and the bet count; the bundle flag and
            // the score are kept.
            _d.accBet = 0;
            _d.accBetNum = 0;
        }

        /// <summary>
        /// 获取21点当前排行榜工具
        /// </summary>
        /// <returns></returns>
        public PlayerSubsectionRankTool GetCurRankTool()
        {
            // Uses the same id 349 as the config lookups above.
            return me.func.getSubsectionRankTool(349);
        }
}
