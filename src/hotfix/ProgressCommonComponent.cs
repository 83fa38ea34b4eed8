/*
 * Drives a Slider either by a direct fraction or by a score placed on a bar split into equal
 * segments, one per threshold given to Init. Score-based calls turn the score into a fill width
 * with CalculateProgressWidth and divide it by the fill rect's width measured at construction. The
 * animated variants tween the slider with DOTween and show the optional effect object while the
 * tween runs. On completion they hide it again and invoke the callback. ClearTweener stops a
 * running tween and hides the effect.
 */
using System;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
    public class ProgressCommonComponent
    {
        private Slider _slider;
        private float _progressWidth;
        private Tweener _tweener;
        private GameObject _effect;
        /// <summary>
        /// Ascending score thresholds, one per equal segment. This is null until Init, and while it
        /// is null score-based calls log an error and do nothing.
        /// </summary>
        private int[] _scores;

        public ProgressCommonComponent(Slider slider)
        {
            _slider = slider;
            // The fill width is read once, so later layout changes to the fill rect do not reach
            // the width math.
            _progressWidth = _slider.fillRect.rect.width;
        }

        public void Init(int[] scores, GameObject effect = null)
        {
            _scores = scores;
            _effect = effect;
            SetEffectActive(false);
        }
        
        public void OnExit()
        {
            ClearTweener();
        }

        public void ClearTweener()
        {
            // Only a playing tween is killed; the effect is hidden either way.
            if (_tweener != null && _tweener.IsPlaying())
            {
                _tweener.Kill();
            }
            
            SetEffectActive(false);
        }

        private void CheckFillActive(float progress)
        {
            // A value below 0.01, e.g. 0.005, hides the fill object entirely.
            if (progress < 0.01f)
            {
                _slider.fillRect.gameObject.SetActive(false);
            }
            else
            {
                _slider.fillRect.gameObject.SetActive(true);
            }
        }

        public void SetProgress(float progress)
        {
            _slider.value = progress;
            CheckFillActive(progress);
        }

        public void SetProgress(int score)
        {
            if (_scores == null)
            {
                Ctrl.errorLog("没有平均分段的排行榜");
                return;
            }

            float width = CalculateProgressWidth(score);
            // E.g. a width of 150 on a 400-wide fill gives 0.375.
            float progress = width / _progressWidth;
            SetProgress(progress);
        }

        public void SetProgressAni(int score, float duration, Action callback = null)
        {
            SetEffectActive(true);
            if (_scores == null)
            {
                Ctrl.errorLog("没有平均分段的排行榜");
                return;
            }

            float width = CalculateProgressWidth(score);
            float progress = width / _progressWidth;
            // Completion hides the effect and runs the callback. A kill only drops the reference,
            // so the effect is hidden only by whoever kills it, as ClearTweener does.
            _tweener = _slider.DOValue(progress, duration).OnComplete(() =>
            {
                _tweener = null;
                SetEffectActive(false);
                callback?.Invoke();
            }).OnKill(() =>
            {
                _tweener = null;
            });
            // The fill visibility check uses the target value at the start of the tween, not the
            // value shown at the end.
            CheckFillActive(progress);
        }

        public void SetProgressAni(float progress, float duration, Action callback = null)
        {
            SetEffectActive(true);
            _tweener = _slider.DOValue(progress, duration).OnComplete(() =>
            {
                _tweener = null;
                SetEffectActive(false);
                callback?.Invoke();
            }).OnKill(() =>
            {
                _tweener = null;
            });
            CheckFillActive(progress);
        }

        private void SetEffectActive(bool active)
        {
            if (_effect != null)
            {
                _effect.SetActive(active);
            }
        }

        /// <summary>
        /// Width of one segment, e.g. 100 for a 400-wide fill with 4 thresholds; returns 0 when no
        /// thresholds are set.
        /// </summary>
        public float GetOneWidth()
        {
            if (_scores == null)
            {
                Ctrl.errorLog("没有平均分段的排行榜");
                return 0;
            }
            return _progressWidth/_scores.Length;
        }
        /// <summary>
        /// 返回值为 当前得分在排行到这个分段条上的长度
        /// </summary>
        public float CalculateProgressWidth(int cureScore)
        {
            if (_scores == null)
            {
                Ctrl.errorLog("没有平均分段的排行榜");
                return 0;
            }

            // A score of exactly 0 maps to an empty bar without scanning the thresholds.
            if (cureScore == 0)
            {
                return 0;
            }
            float everyOnWidth = _progressWidth / _scores.Length;
            int index = 0;
            // index counts thresholds strictly below the score. With ascending thresholds, a score
            // equal to a threshold stays in that threshold's segment and fills it completely: 200
            // against {100,200} gives index 1 and width 200.
            for (int i = 0; i < _scores.Length; i++)
            {
                if (cureScore > _scores[i])
                {
                    index++;
                }
            }

            float progress = 0;
            // Only passing the last threshold fills the whole bar.
            if (index >= _scores.Length)
            {
                progress = _progressWidth;
            }
            else
            {
                float firstWidth = everyOnWidth * index;
                // The first segment runs from 0 up to the first threshold.
                int lastScore = 0;
                int cureEndScore = _scores[index];
                if (index != 0)
                {
                    lastScore = _scores[index - 1];
                }

                // Example: scores {100,200,300,400}, width 400, segments of 100. Score 150 gives
                // index 1 and 100 + 100/100*50 = 150. Score 200 gives 200. Score 350 gives index 3
                // and 300 + 100/100*50 = 350. Negative scores clamp to 0.
                float secondWidth = everyOnWidth/ (cureEndScore - lastScore) * (cureScore - lastScore);
                progress = MathUtils.clamp(firstWidth + secondWidth, 0, _progressWidth);
            }

            return progress;
        }
    }
}
