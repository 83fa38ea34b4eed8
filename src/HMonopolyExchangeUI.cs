/*
 * Drives the monopoly exchange window. On enter it sets the texts, switches the common currency
 * column to dice and builds the exchange offer. The offer is shown only when the player's
 * getNewAbnTestType value is listed in the config's openConvertAbnTest. It is picked from
 * convertRatio by how many exchanges the player has already made. Clicking exchange sends a
 * convert request when online. OnExchangeBack then shows the reward, hides this window once that
 * popup closes and logs the exchange. The reward-pack buttons refresh on
 * MONOPOLY_EXCHANGE_REWARD_UPDATE.
 */
using System;
using GamePlus.Analysis;
using ShineEngine;
using Tripeaks.Framework.Utility;

public class HMonopolyExchangeUI : HGameUIBase
    {
        public HPlayer hme = HGameC.player;
        private UIModel_monopolyExchangeUI _model;
        /// <summary>
        /// rewardID, costCount and getCount are cached by RushExchange and read later by
        /// OnExchangeBack for the reward popup and the log.
        /// </summary>
        private int rewardID;
        private int costCount;
        private int getCount;

        protected override UIModel createModel()
        {
            return _model = new UIModel_monopolyExchangeUI();
        }

        protected override void registLogics()
        {
            base.registLogics();
        }

        protected override void init()
        {
            base.init();

            _model.Button_close.click = hide;
            _model.levelbtn.click = OnClickToLevel;
            _model.exchangebtn.click = OnClickExchange;
            _model.rewardPack.click = OnClickRewardPack;
            _model.rewardPackAdd.click = OnClickRewardPackAdd;

            // Re-evaluates the visibility of both reward-pack buttons whenever the exchange reward
            // data changes.
            registPlayerEventListener(PlayerEvent.MONOPOLY_EXCHANGE_REWARD_UPDATE, RushReward);
        }

        protected override void dispose()
        {
            base.dispose();
        }

        protected override void onEnter()
        {
            base.onEnter();
            
            _model.title.setString(GTextEnum.Monopoly_exchange_title);
            _model.dse.setString(GTextEnum.Monopoly_exchange_dse);

            // Puts dice in the shared currency column while this window is open.
            HGameUI.commonColumn.ChangeToCurrency((int)ResourceType.MonopolyDice);
            RushLevel();
            RushExchange();
            RushReward();
        }

        private void RushLevel()
        {
            _model.levelbtn.setTextString(GTextEnum.Fish_exchange_btn);
        }
        
        private void RushExchange()
        {
            GMonopolyNewMainConfig con = GMonopolyNewMainConfig.getG(HConst.MonopolyNew.NewMonopoly);
            bool isOpen = false;
            // Scans every entry, and any single match opens the exchange panel.
            for (int i = 0; i < con.openConvertAbnTest.Length; i++)
            {
                if (con.openConvertAbnTest[i] == hme.hrole.getNewAbnTestType())
                {
                    isOpen = true;
                }
            }

            if (isOpen)
            {
                _model.exchangeRoot.setActive(true);

                MonopolyNewData data = hme.monopolyNew.getHPartData().funcMap[HConst.MonopolyNew.NewMonopoly];
                // Clamps to the last ratio entry; e.g. with three entries, convertNum 0 picks
                // index 0 and convertNum 5 picks index 2.
                int index = Math.Min(con.convertRatio.Length - 1, data.convertNum);
                GCoinShopConfig coinShop = GCoinShopConfig.getG(con.convertRatio[index]);
                // Without a shop config it returns with exchangeRoot already active and the cost
                // and count texts unchanged.
                if (coinShop == null)
                {
                    return;
                }
                // costCurrency is read as [currency type, amount].
                int[] cost = coinShop.costCurrency;
                var costType = cost[0];
                costCount = cost[1];

                // The exchange button is grayed while the player holds less than costCount of
                // costType.
                if (!hme.hrole.hasCurrency(costType, costCount))
                {
                    GGameUtils.setGrayButton(_model.exchangebtn, true, false);
                }
                else
                {
                    GGameUtils.setGrayButton(_model.exchangebtn, false, true);
                }

                rewardID = coinShop.rewardID;
                SList<ItemData> changeList = RewardConfig.get(coinShop.rewardID).getShowItems();
                // A reward with no show items hides the panel; otherwise the first item's count
                // becomes getCount and is shown as "X" plus the number.
                if (changeList.Count == 0)
                {
                    _model.exchangeRoot.setActive(false);
                }
                else
                {
                    getCount = changeList[0].num;
                    _model.exchangecount.setString("X" + getCount);
                }

                // Written even when the panel was just hidden for an empty reward.
                _model.exchangeCost.setString("X" + costCount);
            }
            else
            {
                _model.exchangeRoot.setActive(false);
            }
        }

        private void OnClickToLevel()
        {
            hide();
            hme.hrole.enterMainLevel();
        }

        private void OnClickExchange()
        {
            // Offline players get no request sent.
            if (!HGameC.player.hsystem.checkOnline())
            {
                return;
            }

            MonopolyNewConvertRequest.create(HConst.MonopolyNew.NewMonopoly).send();
        }

        public void OnExchangeBack()
        {
            // Uses the rewardID cached by the last RushExchange call, so RushExchange must have
            // run for this window first.
            SList<ItemData> changeList = RewardConfig.get(rewardID).getShowItems();
            HGameUI.awesomeItem.show(changeList);
            HGameUI.awesomeItem.setHideOverCall(() => { hide(); });
            
            // convertNum is read at log time, after the exchange has been processed.
            MonopolyNewData data = hme.monopolyNew.getHPartData().funcMap[HConst.MonopolyNew.NewMonopoly];
            EventLog.Instance().Add("exchange_spend", costCount)
                    .Add("exchange_time", data.convertNum)
                    .Add("get_dice_num", getCount)
                    .LogEventThinkData("exchange_dice");
        }

        protected override void onExit()
        {
            base.onExit();
        }

        private void RushReward()
        {
            _model.rewardPack.setActive(hme.monopolyNew.IsRewardShow());
            _model.rewardPackAdd.setActive(hme.monopolyNew.IsRewardAddShow());
        }

        private void OnClickRewardPack()
        {
            HGameUI.monopolyReward.show();
        }
        
        private void OnClickRewardPackAdd()
        {
            HGameUI.monopolyRewardAdd.show();
        }

        /// <summary>
        /// Also switches the column to dice, so returning to this window restores it.
        /// </summary>
        public override bool ShowOwnColumn()
        {
            HGameUI.commonColumn.ChangeToCurrency((int)ResourceType.MonopolyDice);
            return true;
        }
    }
