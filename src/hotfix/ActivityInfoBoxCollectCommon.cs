/*
 * Shows a treasure-box icon whose art is chosen by the current entry rate from GetEnterRate.
 * Whenever player event 746 fires, it redraws the icon and pops it. The base constructor adds the
 * listener before SetData assigns _model, and the handler reads _model when it runs.
 */
using DG.Tweening;
using Shine;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class ActivityInfoItemBoxCollectArg : ActivityInfoItemInfoArg
    {
    }

    /// <summary>
    ///宝箱收集
    /// </summary>
    public class ActivityInfoBoxCollectCommon : ActivityInfoItemBase
    {
        private ActivityInfoItemBoxCollectArg info;
        private UIElement_activityInfoCardCollect _model;

        public override void SetData(ActivityInfoItemInfoArg arg, UIElement element)
        {
            base.SetData(arg, element);
            info = arg as ActivityInfoItemBoxCollectArg;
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

            RefreshCard(GetEnterRate());
        }



        /// <summary>
        /// 刷新卡
        /// </summary>
        /// <param name="rate"></param>
        private void RefreshCard(int rate)
        {
            //平台大奖
            _model.cardRoot.setActive(true);
            // This item never shows the multiplier badge, only the box art.
            _model.rate.setActive(false);
            // Rates 3 and 4 share the third box image. Any other rate keeps whatever image the
            // icon already had.
            switch (rate)
            {
                case 1:
                    _model.icon.load("uiTexture/level/diaozhui_ui_baoxiang01.png");
                    break;
                case 2:
                    _model.icon.load("uiTexture/level/diaozhui_ui_baoxiang02.png");
                    break;
                case 3:
                case 4:
                    _model.icon.load("uiTexture/level/diaozhui_ui_baoxiang03.png");
                    break;
            }

            // The box background is always shown for this item, unlike the card-collect item,
            // which hides it.
            _model.icon_bg.setActive(true);
            _model.icon_bg.load("uiTexture/level/diaozhui_ui_baoxiangdiban.png");
        }

        /// <summary>
        /// Grows the icon to 1.2x over 0.2s, then settles it back to 1x over 0.4s with a bounce.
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
