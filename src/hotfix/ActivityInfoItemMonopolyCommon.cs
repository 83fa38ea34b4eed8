/*
 * Shows a monopoly activity item: its rank, a currency icon, and the points limit for the current
 * entry rate. The limit is raised on the first win when the config allows. RefreshUI loads the
 * drop config by functionId and fills the limit. Event 746 recomputes the limit for the new entry
 * rate. ShowTip puts the shown value into the tip text.
 */
using System;
using DG.Tweening;
using ShineEngine;
using src.game.view.tool;
using UnityEngine;

namespace hotfix
{
    public class ActivityInfoItemMonopolyArg : ActivityInfoItemInfoArg
    {
        public int rank;
    }

    public class ActivityInfoItemMonopolyCommon : ActivityInfoItemBase
    {
        private ActivityInfoItemMonopolyArg info;
        private UIElement_activityInfoItemMonopolyCommon _model;
        /// <summary>
        /// Per-rate limits, read at index rate - 1.
        /// </summary>
        private int[] itemLimit;
        private GLevelDropItemConfig config;
        /// <summary>
        /// Last value shown; 0 means no number is shown, and ShowTip then uses the common text.
        /// </summary>
        private int endValue;

        public override void SetData(ActivityInfoItemInfoArg arg, UIElement element)
        {
            base.SetData(arg, element);
            info = arg as ActivityInfoItemMonopolyArg;
            _model = element as UIElement_activityInfoItemMonopolyCommon;
        }

        protected override void RegisterListener()
        {
            // Event 746 refreshes the limit for the current entry rate; it is ignored until
            // InitDropData has loaded a config and limits.
            AddListener(746, (data) =>
            {
                if (config == null || itemLimit == null)
                {
                    return;
                }
                RefreshDropItemLimit(GetEnterRate());
            });
        }

        public override void RefreshUI()
        {
            InitIcon(_model.icon);
            InitDropData();

            // A rank of 0 or below hides the rank and rank-down marker together.
            if (info.rank <= 0)
            {
                _model.rank.setActive(false);
                _model.rankDown.setActive(false);
            }
            else
            {
                _model.rank.setActive(true);
                _model.rankDown.setActive(true);
                _model.rankText.setString(info.rank.ToString());
            }
            _model.Effect_bet.setActive(false);
        }

        private void InitDropData()
        {
            config = GLevelDropItemConfig.getG(info.functionId);
            if (config == null)
            {
                return;
            }
            
            int[] items;
            int[][] counts;
            // Only itemLimit is kept; the item ids and counts are not used here.
            LevelDropItemUtil.GetLevelDropItem(config.id, out items, out itemLimit, out counts);
            string currencyIconUrl = HGameC.player.collectExchange.getItemIcon(config.id); 
            _model.scoreIcon.load(currencyIconUrl);
            RefreshDropItemLimit(GetEnterRate());
        }

        public void RefreshDropItemLimit(int rate)
        {
            // Doubling needs both the first-pass flag and a first-win rate above 1.
            bool isFirstWinDouble = hme.hrole.getHPartData().isFirstPass && config.firstWinPointsRate > 1f;
            _isFirstWinDouble = isFirstWinDouble;
            _model.doubleImg.setActive(isFirstWinDouble);
            int value = 0;

            // The rate is 1-based; for example rate 2 reads itemLimit[1]. A rate above the array
            // length leaves value at 0, which clears the text.
            if (rate <= itemLimit.Length)
            {
                value = itemLimit[rate - 1];
            }
            
            if (value <= 0)
            {
                endValue = 0;
                _model.numText.setString(string.Empty);
                return;
            }

            endValue = value;
            // For example, a value of 7 with rate 1.5 gives 10.5, which rounds up to 11.
            if (isFirstWinDouble)
            {
                // 向上取整
                endValue = (int)Math.Ceiling(value * config.firstWinPointsRate);
            }
            
            _model.numText.setString(endValue.ToString());
            ScaleAnim(_model.numText.transform);
        }
        
        /// <summary>
        /// With no value the common text is shown. Otherwise the enter or end-game tip gets
        /// endValue placed in its slot, and an empty tip shows nothing.
        /// </summary>
        protected override void ShowTip()
        {
            if (endValue <= 0)
            {
                HGameUI.commonItemTips.showTips(_parent, 0, _element.transform.parent.gameObject, null, null, 3, GTextEnum.Infolist_common_2);
                return;
            }
            string msgTip = _arg.isEnter ? _arg.config.enterTip : _arg.config.endGameTip;
            if (string.IsNullOrEmpty(msgTip))
            {
                return;
            }
            msgTip = string.Format(msgTip, endValue);
            HGameUI.commonItemTips.showTips(_parent, 0, _element.transform.parent.gameObject, null, null, 3, msgTip);
        }

        /// <summary>
        /// The bet effect plays on the score icon only when first-win doubling is on.
        /// </summary>
        public override void PlayEnterLevelBetAnim(int mainRate)
        {
            if (!_isFirstWinDouble)
            {
                return;
            }
            PlayBetAnim(_model.scoreIcon.transform, _model.Effect_bet.gameObject);
        }
    }
}
