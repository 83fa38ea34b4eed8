/*
 * Shows the card pack that the card-collect activity grants at the current entry rate, plus a
 * x2/x3/x4 badge for the pack count. If no pack applies, it falls back to the activity's default
 * icon. Event 746 redraws the pack and pops the icon. The handler can run before RefreshUI has
 * loaded cardConfig; GetCardIcon then returns empty and the default icon is shown.
 */
using DG.Tweening;
using Shine;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class ActivityInfoItemCardCollectArg : ActivityInfoItemInfoArg
    {
    }

    /// <summary>
    /// 卡牌收集
    /// </summary>
    public class ActivityInfoCardCollectCommon : ActivityInfoItemBase
    {
        private ActivityInfoItemCardCollectArg info;
        private UIElement_activityInfoCardCollect _model;
        /// <summary>
        /// Loaded in RefreshUI rather than SetData, so it stays null until the first refresh.
        /// </summary>
        private GCardCollectMainConfig cardConfig;


        public override void SetData(ActivityInfoItemInfoArg arg, UIElement element)
        {
            base.SetData(arg, element);
            info = arg as ActivityInfoItemCardCollectArg;
            _model = element as UIElement_activityInfoCardCollect;
        }
        protected override void RegisterListener()
        {
            AddListener(746, data =>
            {
                RefreshCard(GetEnterRate());
                IconScaleAnim();
            });
        }

        public override void RefreshUI()
        {
            cardConfig = GCardCollectMainConfig.getG(info.functionId);
            RefreshCard(GetEnterRate());
        }

        /// <summary>
        /// 获取平台倍率对应的卡牌图标
        /// </summary>
        /// <param name="rate"></param>
        /// <returns></returns>
        private string GetCardIcon(int rate)
        {
            string icon = string.Empty;

            if (cardConfig == null)
                return icon;

            // ratePackLevel is indexed by rate minus one, so rate must be between 1 and the table
            // length. Each entry's key is a card-pack config id and its value is the number of
            // packs.
            var v = cardConfig.ratePackLevel[rate - 1];

            int num = v.value;
            var packConfig = GCardCollectCardPackConfig.getG(v.key);

            if (num == 0 || packConfig == null)
                return icon;

            var itemConfig = GItemConfig.getG(packConfig.itemID);
            if (itemConfig == null)
                return icon;

            icon = itemConfig.icon;
            // Example: rate 2 reads entry 1; if its value is 3, the x3 badge is loaded. A count of
            // 1 or more than 4 shows no badge.
            if (num == 1)
            {
                _model.rate.setActive(false);
            }
            else
            {
                _model.rate.setActive(true);
                switch (num)
                {
                    case 2:
                        _model.rate.load(GGlobal.cardCollectPackNumX2);
                        break;
                    case 3:
                        _model.rate.load(GGlobal.cardCollectPackNumX3);
                        break;
                    case 4:
                        _model.rate.load(GGlobal.cardCollectPackNumX4);
                        break;
                    default:
                        _model.rate.setActive(false);
                        break;
                }
            }

            return icon;
        }


        /// <summary>
        /// 刷新卡
        /// </summary>
        /// <param name="rate"></param>
        private void RefreshCard(int rate)
        {
            // Empty means no pack applies at this rate.
            string icon = GetCardIcon(rate);

            if (string.IsNullOrEmpty(icon))
            {
                //默认的图标
                InitIcon(_model.icon);
                //不显示卡包
                _model.cardRoot.setActive(false);
            }
            else
            {
                _model.icon.load(icon);
                _model.cardRoot.setActive(true);
            }
            // The card item never shows the box background that the box-collect item uses.
            _model.icon_bg.setActive(false);
        }

        /// <summary>
        /// Same pop as the box item: 1.2x over 0.2s, then back to 1x over 0.4s with a bounce.
        /// </summary>
        private void IconScaleAnim()
        {
            var tran = _model.icon.transform;
            tran.DOScale(Vector3.one * 1.2f, 0.2f).OnComplete(() =>
            {
                tran.DOScale(Vector3.one, 0.4f).SetEase(Ease.OutBounce);
            });
        }
    }
}
