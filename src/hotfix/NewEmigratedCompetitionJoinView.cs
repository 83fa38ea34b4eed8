/*
 * Runs the join panel of a competition activity. It wires the help, buy, join and close buttons
 * and fills a strip of reward items, either from a purchasable cheer gift or from a presented
 * reward. SetData must run before OpenJoinView or OpenNextTurnView, because both read _mainConfig
 * and _functionId. OpenJoinView always uses group level 1, while OpenNextTurnView uses the
 * player's current level, raised by one when the current rank is 1 and a next level is configured.
 * The cheer-gift path loads an operations-activity tool and config, shows either the buy button or
 * the "already" text, prices the button and passes the product's reward to SetJoinProp. Reward
 * rows are clones of a hidden template, pooled for reuse and destroyed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ShineEngine;
using Tripeaks.Utils;
using UnityEngine;

namespace hotfix
{
    public class NewEmigratedCompetitionJoinView
    {
        /// <summary>
        /// Read once when the view is constructed, so every lookup in this view goes through this
        /// player instance.
        /// </summary>
        public HPlayer hme = HGameC.player;

        private UIElement_newEmigratedCompetitionJoinView _uiElement;
        protected GEmigratedCompetitionMainConfig _mainConfig;
        private GEmigratedCompetitionGroupConfig _groupConfig;
        protected int _functionId;
        /// <summary>
        /// Click throttle created with 100. A buy is attempted only while it reports over, and each
        /// accepted tap restarts it, so repeat taps inside the window are dropped.
        /// </summary>
        private TimePassData _clickTimePassData = TimePassData.createForOver(100);
        /// <summary>
        /// Pooled reward rows. SetJoinProp hides them all, then reuses them by index, and creates
        /// new rows only when a reward has more items than the pool holds.
        /// </summary>
        private List<UIElement_itemCommon3> _joinViewItems = new List<UIElement_itemCommon3>();
        /// <summary>
        /// Cleared and then filled with the currency type and balance when a coin-priced gift is
        /// shown.
        /// </summary>
        private StringBuilder _logBuySb = new StringBuilder();
        /// <summary>
        /// Hidden template row. Its parent is both the container for clones and the strip that
        /// SetJoinProp shows or hides as a whole.
        /// </summary>
        protected UIElement_itemCommon3 _imageItemPrefab;
        private int _activityId;
        /// <summary>
        /// Both fields are set by RefreshCheerGiftFuncId. Until a cheer gift has been shown the
        /// config stays null and the buy click does nothing.
        /// </summary>
        private OperationsActivity1Tool _normalOPTool;
        private GOperationsActivity1Config _normalOPConfig;


        /// <summary>
        /// Must be called before any other method. Hiding the template keeps it out of the strip,
        /// so only clones are visible.
        /// </summary>
        public void Init(UIElement_newEmigratedCompetitionJoinView uiElement)
        {
            _uiElement = uiElement;
            _imageItemPrefab = _uiElement.item_prefab;
            _imageItemPrefab.setActive(false);

            _uiElement.Button_help.click = OnClickHelp;
            _uiElement.Button_buy.click = OnButtonBuyClick;
        }

        /// <summary>
        /// Destroys only the cloned rows and not the template. Clearing the pool afterwards makes a
        /// later SetJoinProp create fresh clones.
        /// </summary>
        public void Dispose()
        {
            if (_joinViewItems != null)
            {
                for (int i = 0; i < _joinViewItems.Count; i++)
                {
                    if (_joinViewItems[i].gameObject != null)
                    {
                        GameObject.Destroy(_joinViewItems[i].gameObject);
                    }
                }
                _joinViewItems.Clear();
            }
        }

        /// <summary>
        /// Takes the group config from the level stored in the player's competition data for this
        /// function id. The Open methods later overwrite it with the level they display.
        /// </summary>
        public void SetData(GEmigratedCompetitionMainConfig mainConfig)
        {
            _mainConfig = mainConfig;
            _functionId = mainConfig.id;
            _activityId = GActivityConfig.getIDByFunctionID(_functionId);
            var emigratedCompetitionData = hme.emigratedCompetition.GetEmigratedCompetitionData(_functionId);
            _groupConfig = GEmigratedCompetitionGroupConfig.getG(_functionId, emigratedCompetitionData.curLv);
            _uiElement.RawImage.load(_mainConfig.joinShowTitle);
        }

        /// <summary>
        /// Assigning replaces any earlier handler, so only the last action passed in runs on click.
        /// </summary>
        public virtual void SetJoinBtnListen(Action action)
        {
            _uiElement.Button_join.click = action;
        }

        public virtual void SetCloseBtnListen(Action action)
        {
            _uiElement.Button_close.click = action;
        }

        private void OnClickHelp()
        {
            // Keyed by the activity id derived in SetData, so help shows nothing useful before
            // SetData has run.
            HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", _activityId, true);
        }

        /// <summary>
        /// 购买礼包
        /// </summary>
        private void OnButtonBuyClick()
        {
            // Checks run in order: online, then throttle, then config. The throttle restarts
            // before the null-config check, so taps are rate-limited even when no gift is loaded.
            if (!hme.hsystem.checkOnline())
            {
                return;
            }
            if (!_clickTimePassData.isOver())
            {
                return;
            }

            _clickTimePassData.reStart();
            if (_normalOPConfig == null)
            {
                return;
            }
            VibrationControl.play(VibrationType.Click);
            _normalOPTool.buyOnce(_normalOPConfig.id);
        }

        public virtual void SetJoinViewActive(bool active)
        {
            _uiElement.setActive(active);
        }

        /// <summary>
        /// Shows the items of a reward. Example: a reward with 3 items and a pool of 2 hides both
        /// rows, reuses rows 0 and 1 and clones row 2. A rewardId of 0 or less hides the whole
        /// strip. An unknown id logs an error and leaves the strip shown with every row hidden.
        /// </summary>
        public void SetJoinProp(int rewardId)
        {
            for (int i = 0; i < _joinViewItems.Count; i++)
            {
                _joinViewItems[i].setActive(false);
            }

            if (rewardId > 0)
            {
                _imageItemPrefab.transform.parent.gameObject.SetActive(true);
                var rewardData = RewardConfig.get(rewardId);
                if (rewardData == null)
                {
                    Ctrl.localLogError($"没有的奖励配置， rewardId:{rewardId}");
                    return;
                }
                for (int i = 0; i < rewardData.items.Length; i++)
                {
                    if (i >= _joinViewItems.Count)
                    {
                        _joinViewItems.Add(CreateJoinViewItem());
                    }
                    var itemUIE = _joinViewItems[i];
                    itemUIE.setActive(true);
                    // Each reward item supplies an item id as key and an amount as value. The icon
                    // comes from the item config, and the amount is shown as "x" followed by the
                    // formatted number.
                    var gItem = GItemConfig.getG(rewardData.items[i].key);
                    itemUIE.Image_item.load(gItem.icon);
                    itemUIE.downText.setText($"x{GGameUtils.FormatCoinShow(rewardData.items[i].value, 5)}");
                }
            }
            else
            {
                _imageItemPrefab.transform.parent.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Does nothing if no tool exists for the function id, which leaves the buy button and
        /// "already" text hidden as the callers set them. Otherwise it shows exactly one of them:
        /// the text when the gift has been bought at least once, else the button.
        /// </summary>
        private void RefreshCheerGiftFuncId(int functionId)
        {
            _normalOPTool = hme.hfunc.getOperationsActivity1Tool(functionId);
            if (_normalOPTool == null)
            {
                return;
            }
            _normalOPConfig = hme.operationsActivity1.GetSingleConfig(functionId);
            var normalData = _normalOPTool.GetActivityInfoById(_normalOPConfig.id);
            if (normalData.buyTimes > 0)
            {
                _uiElement.Text_already.setActive(true);
            }
            else
            {
                _uiElement.Button_buy.setActive(true);
            }

            Ctrl.localLog($"礼包信息打印 functionId:{functionId} " + $"layer:{_normalOPConfig.layer} id:{_normalOPConfig.id}");

            // The product id indexes either the real-money shop or the coin shop, depending on the
            // config's currency type.
            int productShopId = _normalOPConfig.productId;
            _logBuySb.Clear();
            int reward = 0;
            // For real money, the button shows the platform price for the product with a dollar
            // icon, and a view-content event is logged. For coins, costCurrency[0] is the currency
            // type and costCurrency[1] the amount shown on the button.
            if (_normalOPConfig.shopCurrencyType == ShopCurrencyType.Rmb)
            {
                var shopConfig = GRmbShopConfig.getG(productShopId);
                _uiElement.Button_buy.setTextString($"{OsUtil.Price(productShopId)}");
                _uiElement.Image_buy_item.load(GGlobal.dollar_Icon);
                reward = shopConfig.rewardID;
                FbEventLog.Instance.log_view_content(productShopId);
            }
            else
            {
                var shopConfig = GCoinShopConfig.getG(productShopId);
                reward = shopConfig.rewardID;
                int coinCost = shopConfig.costCurrency[1];
                int coinType = shopConfig.costCurrency[0];
                _uiElement.Button_buy.setTextString(coinCost.ToString());
                _uiElement.Image_buy_item.load(GGlobal.gold_Icon);
                long currencyNum = hme.role.getCurrency(coinType);
                _logBuySb.Append(coinType + "," + currencyNum);
            }

            var rewardData = RewardConfig.get(reward);
            // The strip shows what the gift's shop product grants, not a reward taken from the
            // group config.
            SetJoinProp(reward);
        }


        /// <summary>
        /// 下一期需要加入的 界面内容
        /// </summary>
        private void SetNextJoinProp()
        {
            var curRank = hme.emigratedCompetition.GetCurRank(_functionId);
            var curLv = hme.emigratedCompetition.GetEmigratedCompetitionData(_functionId).curLv;
            if (curRank == 1)
            {
                var addConfig = GEmigratedCompetitionGroupConfig.getG(_functionId, curLv + 1);
                if (addConfig != null)
                {
                    curLv++;
                }
            }

            var groupConfig = GEmigratedCompetitionGroupConfig.getG(_functionId, curLv);
            _groupConfig = groupConfig;

            // The button and the text start hidden, so only the cheer-gift path can reveal one of
            // them.
            _uiElement.Text_already.setText(GTextEnum.Newracing_gettips);
            _uiElement.Text_already.setActive(false);
            _uiElement.Button_buy.setActive(false);
            if (groupConfig.cheerGiftFuncId > 0)
            {
                _uiElement.Text_giftName.setText(GTextEnum.Newracing_gift);
                _uiElement.Text_giftName.transform.parent.gameObject.SetActive(true);
                RefreshCheerGiftFuncId(groupConfig.cheerGiftFuncId);
            }
            else if (groupConfig.nextPresentedRewardId > 0)
            {
                _uiElement.Text_giftName.setText(GTextEnum.Newracing_reward);
                _uiElement.Text_giftName.transform.parent.gameObject.SetActive(true);
                SetJoinProp(groupConfig.nextPresentedRewardId);
            }
            else
            {
                _uiElement.Text_giftName.transform.parent.gameObject.SetActive(false);
            }

        }

        /// <summary>
        /// 加入下一期
        /// </summary>
        public virtual void OpenNextTurnView()
        {
            SetJoinViewActive(true);
            _uiElement.Text_title.setString(_mainConfig.joinShowTitleName);
            _uiElement.Button_join.setTextString(GTextEnum.EmigratedCompetition_join);
            _uiElement.Button_join.setTextString(GTextEnum.EmigratedCompetition_join);
            SetNextJoinProp();
        }

        /// <summary>
        /// 加入 -- > 礼包实际是加入第一期时赠送 根据GroupConfig最低级的id配置获取
        /// </summary>
        public virtual void OpenJoinView()
        {
            SetJoinViewActive(true);
            _uiElement.Text_title.setString(_mainConfig.joinShowTitleName);
            _uiElement.Button_join.setTextString(GTextEnum.EmigratedCompetition_join);

            // Level 1 is fixed here regardless of the player's stored level.
            var groupConfig = GEmigratedCompetitionGroupConfig.getG(_functionId, 1);
            _groupConfig = groupConfig;

            _uiElement.Text_already.setText(GTextEnum.Newracing_gettips);
            _uiElement.Text_already.setActive(false);
            _uiElement.Button_buy.setActive(false);
            if (groupConfig.cheerGiftFuncId > 0)
            {
                _uiElement.Text_giftName.setText(GTextEnum.Newracing_gift);
                _uiElement.Text_giftName.transform.parent.gameObject.SetActive(true);
                RefreshCheerGiftFuncId(groupConfig.cheerGiftFuncId);
            }
            else if (_mainConfig.presentedRewardId > 0)
            {
                _uiElement.Text_giftName.transform.parent.gameObject.SetActive(true);
                _uiElement.Text_giftName.setText(GTextEnum.Newracing_reward);
                SetJoinProp(_mainConfig.presentedRewardId);
            }
            else
            {
                _uiElement.Text_giftName.transform.parent.gameObject.SetActive(false);
            }

        }

        /// <summary>
        /// Clones the template under the same parent. The clone copies the template's inactive
        /// state, so SetJoinProp must activate it.
        /// </summary>
        private UIElement_itemCommon3 CreateJoinViewItem()
        {
            UIElement_itemCommon3 uiItem = new UIElement_itemCommon3()
            {
                name = "itemCommon3"
            };
            uiItem.init(GameObject.Instantiate(_imageItemPrefab.gameObject, _imageItemPrefab.transform.parent));
            return uiItem;
        }

        // 活动数据刷新
        public void OnRefreshOperationActivity(int functionId)
        {
            if (_groupConfig == null)
            {
                return;
            }
            if (_groupConfig.cheerGiftFuncId != functionId)
            {
                return;
            }
            _uiElement.Text_already.setActive(false);
            _uiElement.Button_buy.setActive(false);
            RefreshCheerGiftFuncId(functionId);
        }
    }
}
