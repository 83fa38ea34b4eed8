/*
 * Shows a portal activity's add-card count as "+N" and keeps the last count seen in the string-int
 * cache that all items share, under the key "addCardPortal_{functionId}". SetData must run first,
 * since every other method reads the arg, model and config it sets. When a level is entered,
 * RefreshUI shows the larger of the cached and current counts. PlayEnterLevelOpenAnim then shrinks
 * the text, swaps in the current count, grows it back and writes that count to the cache. At the
 * end of a lost game, the count shown is the cached count minus the config's fail reduction,
 * floored at zero.
 */
using System;
using DG.Tweening;
using Shine;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class ActivityInfoAddCardPortalCommon : ActivityInfoItemBase
    {
        private ActivityInfoAddCardPortalArg info;
        private UIElement_activityInfoAddCardPortalCommon _model;
        /// <summary>
        /// Config row looked up by functionId; PlayEndGameOpenAnim reads its failReduceCardNum.
        /// </summary>
        private GActivityAddCardNumPortalConfig _addCardNumPortalConfig;

        public override void SetData(ActivityInfoItemInfoArg arg, UIElement element)
        {
            base.SetData(arg, element);
            info = arg as ActivityInfoAddCardPortalArg;
            _model = element as UIElement_activityInfoAddCardPortalCommon;
            _addCardNumPortalConfig = GActivityAddCardNumPortalConfig.getG(arg.functionId);
        }

        public override void RefreshUI()
        {
            //进出显示
            if (info.isEnter)
            {
                // A value of zero or less means nothing has been cached for this function yet.
                int mapValue = GetStringIntMap(string.Format("addCardPortal_{0}", info.functionId));
                if (mapValue <= 0)
                {
                    //第一次进入，不播放动画
                    SetStringIntMap(string.Format("addCardPortal_{0}", info.functionId), info.itemData.num);
                    RefreshWinstAddCardNumPortal(info.itemData.num);
                }
                else
                {
                    // When the cache is higher than the current count, the old higher number stays
                    // on screen so that PlayEnterLevelOpenAnim can animate it down. For example,
                    // cache 5 and current 3 shows "+5" here.
                    if (mapValue > info.itemData.num)//减
                    {
                        RefreshWinstAddCardNumPortal(mapValue);
                    }
                    else
                    {
                        RefreshWinstAddCardNumPortal(info.itemData.num);
                    }
                }
            }
            else
            {
                RefreshWinstAddCardNumPortal(info.itemData.num);
            }
        }

        private void RefreshWinstAddCardNumPortal(int num)
        {
            _model.Text_addCardNum.setText("+" + num);
        }


        /// <summary>
        /// A win ends at once with no change to the text. A loss shows the reduced count without a
        /// tween, so _isPlaying is set and cleared within this call.
        /// </summary>
        public override void PlayEndGameOpenAnim(Action cb = null)
        {
            if (info.isWin)
            {
                _isPlaying = false;
                cb?.Invoke();
                return;
            }
            _isPlaying = true;

            int failreduceCardNum = _addCardNumPortalConfig.failReduceCardNum;
            int cacheNum = GetStringIntMap(string.Format("addCardPortal_{0}", info.functionId));
            _model.downArrow.setActive(true);//提前显示文本和图标

            // Example: cache 5 and reduction 2 give "+3"; cache 1 and reduction 2 give -1, which
            // is floored to "+0".
            int endNum = cacheNum - failreduceCardNum;
            if (endNum <= 0)
                endNum = 0;

            //文字变化
            RefreshWinstAddCardNumPortal(endNum);
            _isPlaying = false;
            cb?.Invoke();
        }
        public override void PlayEnterLevelOpenAnim(Action cb = null)
        {
            _isPlaying = true;
            int mapValue = GetStringIntMap(string.Format("addCardPortal_{0}", info.functionId));
            int num = info.itemData.num;
            // The animation runs only when the count dropped since the cached value. Otherwise the
            // callback fires at once.
            if (mapValue > num)
            {
                _model.downArrow.setActive(true);//提前显示文本和图标

                // The shrink and the regrow take 0.5s each, so the callback comes about 1s later
                // and IsPlaying stays true until then.
                _model.Text_addCardNum.transform.DOScale(0.0f, 0.5f).OnComplete(() =>
                 {
                     _model.downArrow.setActive(false);
                     //文字变化
                     RefreshWinstAddCardNumPortal(num);
                     _model.Text_addCardNum.transform.DOScale(1f, 0.5f).OnComplete(() =>
                          {
                              _isPlaying = false;
                              cb?.Invoke();
                          });
                 });
            }
            else
            {
                _isPlaying = false;
                cb?.Invoke();
            }

            // The cache is written as soon as the tween starts, not when it completes, so a
            // RefreshUI during the animation already sees the new count.
            SetStringIntMap(string.Format("addCardPortal_{0}", info.functionId), info.itemData.num);
        }


        protected override void ShowTip()
        {
            int val = info.itemData.num;
            string tip = _arg.isEnter ? _arg.config.enterTip : _arg.config.endGameTip;
            // The current count is put into the tip's {0} placeholder; the rest matches the base
            // ShowTip.
            tip = string.Format(tip, val);

            if (string.IsNullOrEmpty(tip))
                return;

            HGameUI.commonItemTips.showTips(_parent, 0, _element.transform.parent.gameObject, null, null, (int)CommonItemTips.TipType.Activity_info_enter,
                tip);
        }

    }
}
