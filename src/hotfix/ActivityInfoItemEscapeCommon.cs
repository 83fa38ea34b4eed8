/*
 * Shows an escape activity's player count as "count/max", a fail marker and a reward box. When
 * entering, RefreshUI shows playerCount and shows the box if the run is finished. After the game
 * it shows afterPlayerCount on a win and playerCount on a loss. On a win with a changed count,
 * PlayEndGameOpenAnim counts from afterPlayerCount up to playerCount.
 */
using System;
using DG.Tweening;
using ShineEngine;
using src.game.view.tool;
using UnityEngine;

namespace hotfix
{
    public class ActivityInfoItemEscapeArg : ActivityInfoItemInfoArg
    {
        /// <summary>
        /// Start value of the end-game count; playerCount is the value it ends on, and maxPlayer is
        /// the denominator.
        /// </summary>
        public int afterPlayerCount;
        public int playerCount;
        public bool isFinish;
        public int maxPlayer;
    }

    public class ActivityInfoItemEscapeCommon : ActivityInfoItemBase
    {
        private ActivityInfoItemEscapeArg info;
        private UIElement_activityInfoItemEscapeCommon _model;

        public override void SetData(ActivityInfoItemInfoArg arg, UIElement element)
        {
            base.SetData(arg, element);
            info = arg as ActivityInfoItemEscapeArg;
            _model = _element as UIElement_activityInfoItemEscapeCommon;
        }

        public override void RefreshUI()
        {
            InitIcon(_model.icon);
            if (info.isEnter)
            {
                _model.fail.setActive(false);
                _model.numText.setString($"{info.playerCount}/{info.maxPlayer}");
                _model.boxReward.setActive(info.isFinish);
            }
            else
            {
                _model.boxReward.setActive(false);
                if (info.isWin)
                {
                    _model.numText.setString($"{info.afterPlayerCount}/{info.maxPlayer}");
                }
                else
                {
                    _model.numText.setString($"{info.playerCount}/{info.maxPlayer}");
                    // On a loss the box shows only when the count did not change and the run is
                    // finished.
                    if (info.afterPlayerCount == info.playerCount && info.isFinish)
                    {
                        _model.boxReward.setActive(info.isFinish);
                    }
                }
                
                _model.fail.setActive(!info.isWin);
            }
        }

        public override void PlayEnterLevelOpenAnim(Action cb = null)
        {
            base.PlayEnterLevelOpenAnim(cb);
        }

        public override void PlayEndGameOpenAnim(Action cb = null)
        {
            if (info.isEnter)
            {
                _isPlaying = false;
                cb?.Invoke();
                return;
            }
            if (!info.isWin)
            {
                _isPlaying = false;
                cb?.Invoke();
                return;
            }

            // Equal counts leave nothing to animate; for example 5 and 5 finish at once.
            if (info.afterPlayerCount == info.playerCount)
            {
                _isPlaying = false;
                cb?.Invoke();
                return;
            }
            
            _isPlaying = true;
            
            // The box appears only for a finished run, with a scale pulse.
            _model.boxReward.setActive(info.isFinish);

            if (info.isFinish)
            {
                ScaleAnim(_model.boxReward.transform);
            }
            // The number is enlarged to 1.2 while counting and set back to 1.0 when the count
            // completes.
            _model.numText.transform.DOScale(1.2f, 0.3f);

            // For example, afterPlayerCount 3, playerCount 5 and maxPlayer 10 step the text from
            // "3/10" and always end on "5/10".
            NumChangeAnim(info.afterPlayerCount, info.playerCount, 0.5f, (num, disValue) =>
            {
                _model.numText.setString($"{num}/{info.maxPlayer}");
            }, () =>
            {
                _model.numText.transform.DOScale(1.0f, 0.3f);
                _model.numText.setString($"{info.playerCount}/{info.maxPlayer}");
                cb?.Invoke();
                _isPlaying = false;
            });
        }
    }
}
