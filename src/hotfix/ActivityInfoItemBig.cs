/*
 * Shows how many points a drop-item activity gives at the current entry rate, doubled when this is
 * the level's first pass. On entry, RefreshUI caches the first-pass flag under
 * "bigActivityDouble_{functionId}". InitDropData then loads the drop config and the per-rate limit
 * table and calls RefreshDropItemLimit, which event 746 calls again later. The resulting endValue
 * feeds the tip, and _isFirstWinDouble decides whether PlayEnterLevelBetAnim pulses the score
 * icon.
 */
using System;
using Shine;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class ActivityInfoItemBigArg : ActivityInfoItemInfoArg
    {
        /// <summary>
        /// 显示图标
        /// </summary>
        public string scoreIcon;
        /// <summary>
        /// 胜利条件
        /// </summary>
        public int score;
        /// <summary>
        /// 最大胜利条件
        /// </summary>
        public int maxScore;

    }

    /// <summary>
    /// 大奖活动
    /// </summary>
    public class ActivityInfoItemBigCommon : ActivityInfoItemBase
    {
        private ActivityInfoItemBigArg info;
        private UIElement_activityInfoItemBigCommon _model;
        /// <summary>
        /// Point limit for each entry rate, indexed by rate minus one and filled by InitDropData.
        /// </summary>
        private int[] itemLimit;
        private GLevelDropItemConfig config;
        /// <summary>
        /// Last points value shown; ShowTip uses it as well.
        /// </summary>
        private int endValue;

        public override void SetData(ActivityInfoItemInfoArg arg, UIElement element)
        {
            base.SetData(arg, element);
            info = arg as ActivityInfoItemBigArg;
            _model = element as UIElement_activityInfoItemBigCommon;
        }

        protected override void RegisterListener()
        {
            AddListener(746, data =>
            {
                // The listener exists from construction, so it does nothing until InitDropData has
                // loaded the config and the table.
                if (config == null || itemLimit == null)
                    return;
                RefreshDropItemLimit(GetEnterRate());
            });
        }
        public override void RefreshUI()
        {
            //缓存第一次通关数据
            if (_arg.isEnter)
            {
                //进关
                SetStringIntMap(string.Format("bigActivityDouble_{0}", _arg.functionId), GetIsFirstPass() ? 1 : 0);
            }

            _model.Effect_bet.setActive(false);
            //ui相关数据初始化
            InitIcon(_model.icon);

            InitDropData();
        }


        private void InitDropData()
        {
            config = GLevelDropItemConfig.getG(info.functionId);
            if (config == null)
                return;

            int[] lv;
            int[][] rate;
            // Only the item-limit table is kept; the level and rate outputs are discarded.
            LevelDropItemUtil.GetLevelDropItem(config.id, out lv, out itemLimit, out rate);

            string exchangeIcon = HGameC.player.collectExchange.getItemIcon(config.id);
            _model.scoreIcon.load(exchangeIcon);

            RefreshDropItemLimit(GetEnterRate());
        }

        public void RefreshDropItemLimit(int rate)
        {
            // Doubling needs both the cached first-pass flag and a config rate above 1.
            bool isDouble = GetStringIntMap(string.Format("bigActivityDouble_{0}", _arg.functionId)) == 1 && config.firstWinPointsRate > 1;
            _isFirstWinDouble = isDouble;
            _model.doubleImg.setActive(isDouble);
            int num = 0;
            // Rates larger than the table leave num at 0, so the zero branch below is taken.
            if (rate <= itemLimit.Length)
                num = itemLimit[rate - 1];

            if (num <= 0)
            {
                //测试是平台数据异常导致num=0，显示0不显示-1
                endValue = 0;
                _model.numText.setString(endValue.ToString());

                _model.doubleCom.setActive(false);
                return;
            }

            _model.doubleCom.setActive(true);

            endValue = num;
            if (isDouble)
            {
                // Rounded up: a limit of 5 with a rate of 1.5 gives 7.5, which is shown as 8.
                endValue = (int)Math.Ceiling(num * config.firstWinPointsRate);
            }
            _model.numText.setString(endValue.ToString());
            // The pop plays only when a positive value is shown.
            ScaleAnim(_model.numText.transform, 0.3f);
        }

        protected override void ShowTip()
        {
            // With no points, a fixed common text is shown in place of the configured tip.
            if (endValue <= 0)
            {
                HGameUI.commonItemTips.showTips(_parent, 0, _element.transform.parent.gameObject, null, null, (int)CommonItemTips.TipType.Activity_info_enter,
                    GTextEnum.Infolist_common_2);
                return;
            }

            string tip = _arg.isEnter ? _arg.config.enterTip : _arg.config.endGameTip;

            if (string.IsNullOrEmpty(tip))
                return;

            tip = string.Format(tip, endValue);
            HGameUI.commonItemTips.showTips(_parent, 0, _element.transform.parent.gameObject, null, null, (int)CommonItemTips.TipType.Activity_info_enter,
                    tip);

        }

        /// <summary>
        /// mainRate is not read; the pulse depends only on the first-pass doubling.
        /// </summary>
        public override void PlayEnterLevelBetAnim(int mainRate)
        {
            if (!_isFirstWinDouble)
                return;

            PlayBetAnim(_model.scoreIcon.transform, _model.Effect_bet.gameObject);
        }
    }
}
