/*
 * Drives a progress bar for a card-winning activity: it shows a stored count against the stage
 * target and animates toward the live count. SetData must run first. It caches the buff flag, the
 * live count and the target from config, and every other method reads these. RefreshUI paints the
 * stored value without animation. PlayEnterLevelOpenAnim then compares stored and live counts,
 * plays a drain or fill animation, and writes the live count back as the new stored value.
 * PlayEndGameOpenAnim marks a lost round only when _hasBuff is set.
 */
using UnityEngine;
using DG.Tweening;
using TriPeaks.Card;
using System;

namespace hotfix
{
    /// <summary>
	/// 赢取卡牌通用活动顶部入口
	/// </summary>
    public class ActivityInfoItemWinningCardCommon : ActivityInfoItemBase
    {
        private ActivityInfoItemWinningCardArg info;
        private UIElement_activityInfoItemWinningCardCommon _model;
        private bool _hasBuff;//已经买过了
        private int _itemId;//消耗品的id
        private int _curValue;//当前道具值
        private int _maxValue;//当前阶段最大值,
        public override void SetData(ActivityInfoItemInfoArg arg, ShineEngine.UIElement element)
        {
            // showTime is cleared before the base class sees the arg, so the base setup reads it
            // as false.
            arg.showTime = false;
            base.SetData(arg, element);
            info = arg as ActivityInfoItemWinningCardArg;
            _model = element as UIElement_activityInfoItemWinningCardCommon;
            _hasBuff = hme.winningCard.GetHasBuff(info.functionId);
            _curValue = hme.winningCard.GetWinningNum(info.functionId);
            var winDynamicItem = GWinningCardMainConfig.getG(info.functionId);
            _itemId = winDynamicItem.itemId;
            // _maxValue is the denominator of every bar ratio and the cap for every number shown
            // in the label.
            _maxValue = winDynamicItem.needValue;
        }

        public override void RefreshUI()
        {
            InitIcon(_model.icon);
            _model.effect.setActive(false);
            _model.itemFail.setActive(false);
            _model.flyEffect.setActive(false);
            //玩家在关卡内，无法播放进度动效时，需要用上次进入关卡时存储的值赋值成初始进度--注意当前活动类型为赢取卡牌，玩家生命值用完进入金币死亡关后，生命值重置为0，需要清空上次存储的进度
            int lastValue = GetStringIntMap(string.Format("winningCard_{0}", info.activityId));
            // Both entry branches end up showing the stored value, since when it equals the live
            // count the two are the same. The move to the live count is left for the open
            // animation.
            if (info.isEnter)
            {
                if (lastValue == _curValue)
                {
                    SetStepProgress(_curValue);
                }
                else
                {
                    SetStepProgress(lastValue);
                }
            }
            else
            {
                SetStepProgress(lastValue);
            }

            // The icon is grayed only outside a level, without a win, and with the buff held.
            var gray = !info.isEnter && !info.isWin && _hasBuff;
            GGameUtils.setGrayImage(_model.icon.image, gray);
        }
        //关卡外进度播放
        public override void PlayEnterLevelOpenAnim(Action cb = null)
        {
            //存储的进度值是否等于当前进度值
            int lastValue = GetStringIntMap(string.Format("winningCard_{0}", info.activityId));
            // Equal counts mean nothing changed since the last store, so the callback fires at
            // once and the stored value is left as it is.
            if (lastValue == _curValue)
            {
                _isPlaying = false;
                cb?.Invoke();
                return;
            }
            else if (lastValue > _curValue)
            {
                _isPlaying = true;
                PlayEnterFail(lastValue, () =>
                {
                    _isPlaying = false;
                    cb?.Invoke();
                });
            }
            // Fill animates only up to the target. With target 5, stored 2 and live 4, the bar
            // fills from 2 to 4. With stored 5 and live 7, sureValue is 5, no fill plays, and the
            // callback fires at once.
            int sureValue = _curValue > _maxValue ? _maxValue : _curValue;
            if (lastValue < sureValue)
            {
                _isPlaying = true;
                PlayEnterWin(lastValue, () =>
                {
                    _isPlaying = false;
                    cb?.Invoke();
                });
            }
            else if (lastValue < _curValue)
            {
                _isPlaying = false;
                cb?.Invoke();
            }
            //存储玩家当前进度
            SetStringIntMap(string.Format("winningCard_{0}", info.activityId), _curValue);
        }
        //点击提示
        protected override void ShowTip()
        {
            // The help tip opens only while the level-entry flag is set; otherwise a tap does
            // nothing here.
            if (info.isEnter)
            {
                HGameUI.activityImageHelp.ShowTips(GTextEnum.BattlePass_helpTitle, "", info.functionId);
            }
        }

        private void PlayEnterWin(int lastValue, Action cb = null)
        {
            // Waits 900 ms, then fills the bar to the live ratio over 0.3 s while the label counts
            // up from the stored value, capped at the target.
            setTimeOut(() =>
            {
                var targetValue = (float)_curValue / _maxValue;
                _model.effect.setActive(true);
                _model.Slider_progress.slider.DOValue(targetValue, 0.3f).OnComplete(() =>
                {
                    // The flying effect plays only if the buff is held and preItems has a node for
                    // this activity's item id. Otherwise the callback runs as soon as the bar
                    // finishes.
                    if (_hasBuff && info.preItems!= null && info.preItems.TryGetValue(_itemId, out var startNode))
                    {
                        // The effect is reset onto this element's origin, then moved under the
                        // parent view so its path can leave this element's bounds.
                        _model.flyEffect.transform.SetParent(_model.transform);
                        _model.flyEffect.transform.anchoredPosition = Vector3.zero;
                        _model.flyEffect.setActive(true);
                        _model.flyEffect.transform.SetParent(_parentView.GetModel().transform);
                        Vector3 one = _model.flyEffect.transform.position;
                        Vector3 five = startNode.position;
                        // The control point sits 3 units above the start, so the path arcs upward
                        // on its way to the node.
                        Vector3 two = new Vector3(one.x, one.y + 3f);
                        Vector3[] waypath = CardUtility.CalculateQuadraticParameter(one, five, two);
                        _model.flyEffect.transform.DOPath(waypath, 0.5f, PathType.CatmullRom, PathMode.Full3D).OnComplete(() =>
                        {
                            // Moving the effect back under this element keeps it in place for the
                            // next call.
                            _model.flyEffect.transform.SetParent(_model.transform);
                            _model.flyEffect.setActive(false);
                            cb?.Invoke();
                        });
                    }
                    else
                    {
                        cb?.Invoke();
                    }
                });
                DOTween.To(() => lastValue, x =>
                {
                    x = x > _maxValue ? _maxValue : x;
                    _model.Text_progress.setString(x + "/" + _maxValue);
                }, _curValue, 0.3f);
            }, 900);
        }

        private void PlayEnterFail(int lastValue, Action cb = null)
        {
            // Waits 300 ms, drains the bar to zero and counts the label from the stored value down
            // to the live one. The callback waits only for the bar tween.
            setTimeOut(() =>
            {
                _model.Slider_progress.slider.DOValue(0, 0.3f).OnComplete(() => { cb?.Invoke(); });
                DOTween.To(() => lastValue, x =>
                {
                    x = x > _maxValue ? _maxValue : x;
                    _model.Text_progress.setString(x + "/" + _maxValue);
                }, _curValue, 0.3f);
            }, 300);
        }

        private void SetStepProgress(int num)
        {
            // Clamps to the target: with target 10, a value of 12 shows a full bar and 10/10.
            num = num > _maxValue ? _maxValue : num;
            float targetValue = (float)num / _maxValue;
            _model.Slider_progress.slider.value = targetValue;
            _model.Text_progress.setString(num + "/" + _maxValue);
        }

        public override void PlayEndGameOpenAnim(Action cb = null)
        {
            // With a win or without the buff, no failure state is shown.
            if (info.isWin || !_hasBuff)
            {
                _isPlaying = false;
                cb?.Invoke();
                return;
            }

            //显示失败状态
            _model.itemFail.setActive(true);
            // The failure marker pulses between its scale and 1.5 times that scale, looping
            // without end. The callback does not wait for it.
            _model.itemFail.transform.DOScale(Vector3.one * 1.5f, 0.8f).SetLoops(-1, LoopType.Yoyo);
            _isPlaying = false;
            cb?.Invoke();
        }
    }
}
