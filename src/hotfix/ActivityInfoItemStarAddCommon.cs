/*
 * Shows a star-collecting activity card with a rank, a reward box and a progress bar measured
 * against a list of score thresholds. The last threshold is the maximum score. The manager's
 * string-int map holds a per-activity score and rank under "starAdd_" and "starAddRank_" keys.
 * Entering a level writes both values. After a win, RefreshUI draws the bar from the older cached
 * score, so that PlayEndGameOpenAnim can animate from there to totalScore and then store it. The
 * animation climbs one threshold at a time through recursion. _isPlaying stays true until the
 * final callback runs.
 */
using System;
using System.Linq;
using DG.Tweening;
using ShineEngine;
using TMPro;
using Tripeaks.UI;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;
namespace hotfix
{
        /// <summary>
        /// rewards is read as rising thresholds: InitScore takes its last entry as maxScore, and
        /// GetStageByScore returns the first entry above a score, so the list needs at least one
        /// entry. A negative rank hides the rank badge.
        /// </summary>
        public class ActivityInfoItemStarAddArg: ActivityInfoItemInfoArg
        {
                public int rank;
                public SList<int> rewards;
                public int totalScore;
                public string icon;
        }
        public class ActivityInfoItemStarAddCommon:ActivityInfoItemBase
        {
                private ActivityInfoItemStarAddArg info;
                private UIElement_activityInfoItemStarAddCommon _model;
                /// <summary>
                /// Set from the cached score, not from totalScore, so its meaning depends on
                /// whether RefreshUI stored the new score first.
                /// </summary>
                private bool isAllFinish;
                private SList<int> rewards;
                private int maxScore;
                private int totalScore;
                public override void SetData(ActivityInfoItemInfoArg arg,UIElement element)
                {
                        base.SetData(arg,element);
                        info = arg as ActivityInfoItemStarAddArg;
                        _model = element as UIElement_activityInfoItemStarAddCommon;
                }

                public override void RefreshUI()
                {
                        InitIcon(_model.icon);
                        InitRank();
                        // Must run before CheckAllFinish and SetProress below, which read rewards,
                        // maxScore and totalScore from it.
                        InitScore();
                        _model.rankDown.setActive(false);
                        if (info.isEnter)
                        {
                                // Entering a level caches the current score and rank; the
                                // after-game refresh later compares against these values.
                                Singleton<ActivityInfoItemManager>.Instance.SetStringIntMapData(
                                        $"starAdd_{info.functionId}", totalScore
                                );
                                Singleton<ActivityInfoItemManager>.Instance.SetStringIntMapData(
                                        $"starAddRank_{info.functionId}",info.rank
                                );
                                // This runs after the store above, so on entry it compares the
                                // current totalScore with maxScore.
                                isAllFinish = CheckAllFinish();
                                //初始化进度
                                SetProress(totalScore);
                        }
                        else
                        {
                                // Here the cache still holds the score from before this game, so a
                                // game that has just reached the maximum is not yet treated as
                                // finished and can still animate.
                                isAllFinish = CheckAllFinish();
                                if (info.isWin)
                                {
                                        int beforeScore =
                                                Singleton<ActivityInfoItemManager>.Instance.GetStringIntMapData(
                                                        $"starAdd_{info.functionId}"
                                                );
                                        // A cached value of zero or below is treated as a start
                                        // from 0.
                                        if (beforeScore <= 0)
                                        {
                                                beforeScore = 0;
                                        }

                                        // When the score changed, the bar is drawn at the old
                                        // score so the end-game animation can grow it to
                                        // totalScore.
                                        if (beforeScore != totalScore)
                                        {
                                                SetProress(beforeScore);
                                        }
                                        else
                                        {
                                                //初始化进度
                                                SetProress(totalScore);
                                        }
                                }
                                else
                                {
                                        int changeUiInt=
                                                Singleton<ActivityInfoItemManager>.Instance.GetStringIntMapData(
                                                        $"starAddRank_{info.functionId}"
                                                );
                                        // The rankDown marker appears only when the rank number is
                                        // smaller than the cached one, and only after a loss. The
                                        // cache is then updated, so the marker shows once for each
                                        // change.
                                        if (info.rank<changeUiInt)
                                        {
                                                _model.rankDown.setActive(true);
                                                Singleton<ActivityInfoItemManager>.Instance.SetStringIntMapData(
                                                        $"starAddRank_{info.functionId}",info.rank
                                                );
                                        }
                                        else
                                        {
                                                _model.rankDown.setActive(false);
                                        }
                                        
                                        //初始化进度
                                        SetProress(totalScore);
                                }
                        }
                        // The slider component is hidden in every branch, after the progress has
                        // been set.
                        _model.sliderCom.setActive(false);
                }

                private void InitRank()
                {
                        if (info.rank < 0)
                        {
                                _model.rank.setActive(false);
                                return;
                        }
                        _model.rank.setActive(true);
                        _model.rankText.setString(info.rank.ToString());
                }

                /// <summary>
                /// Maps a cumulative score to the index of the first threshold it has not reached.
                /// With thresholds 100, 300 and 600, a score of 250 gives 1, a score of 0 gives 0,
                /// and any score of 600 or more gives the last index, 2. It falls back to -1 if no
                /// entry exceeds the score.
                /// </summary>
                private int GetStageByScore(int score)
                {
                        if (score >= maxScore)
                        {
                                return rewards.Count - 1;
                        }

                        for (int i = 0; i < rewards.Count; i++)
                        {
                                var info = rewards[i];
                                var index = i;
                                if (score < info)
                                {
                                        return index;
                                }
                        }

                        return -1;
                }

                private bool CheckAllFinish()
                {
                        if (Singleton<ActivityInfoItemManager>.Instance.GetStringIntMapData(
                                    $"starAdd_{info.functionId}"
                            )>=maxScore)
                        {
                                return true;
                        }
                        return false;
                        
                }

                private void InitScore()
                {
                        rewards = info.rewards;
                        maxScore = rewards[rewards.Count - 1];
                        totalScore = info.totalScore;
                
                }

                public override void PlayEnterLevelOpenAnim(Action cb = null)
                {
                        base.PlayEnterLevelOpenAnim(cb);
                
                }

                public override void PlayEndGameOpenAnim(Action cb = null)
                {
                        // With nothing to animate, the callback runs and totalScore is stored, so
                        // the next comparison starts from the current value.
                        if (isAllFinish || !info.isWin)
                        {
                                _isPlaying = false;
                                cb?.Invoke();
                                Singleton<ActivityInfoItemManager>.Instance.SetStringIntMapData(
                                        $"starAdd_{info.functionId}", totalScore
                                );
                                return;
                        }

                        _isPlaying = true;
                                var beforeScore =
                                        Singleton<ActivityInfoItemManager>.Instance.GetStringIntMapData(
                                                $"starAdd_{info.functionId}"
                                        );
                                if (beforeScore <= 0)
                                {
                                        beforeScore = 0;
                                }

                                // After the bar animation, the box shrinks to zero over 0.3 s and
                                // then ScaleAnim restores it; the callback runs and _isPlaying
                                // clears only at the very end. The cache below is written as soon
                                // as the animation starts, not when it ends.
                                if (beforeScore != totalScore)
                                {
                                        PlayLvUpAnim(beforeScore,
                                                () =>
                                                {
                                                        _model.box.transform
                                                                .DOScale(
                                                                        Vector3.zero,
                                                                        0.3f
                                                                ).onComplete=() =>
                                                        {
                                                                ScaleAnim(
                                                                        _model.box.transform,
                                                                        0.3f,
                                                                        () =>
                                                                        {
                                                                                _isPlaying =
                                                                                        false;
                                                                                cb?.Invoke();
                                                                        }
                                                                );
                                                        };
                                                }
                                        );

                                        Singleton<ActivityInfoItemManager>.Instance.SetStringIntMapData(
                                                $"starAdd_{info.functionId}", totalScore
                                        );
                                        return;
                                }
                                else
                                {
                                        cb?.Invoke();
                                        _isPlaying = false;
                                }
                }

                private void Fly(Action cb = null)
                {
                        var icon = info.icon;
                        FlyIconAnim(
                                icon, Vector3.zero, _model.icon.transform, _parent.gameObject.transform,
                                cb, 10
                        );
                }

                /// <summary>
                /// afterScore is the score to animate from. Example with thresholds 100, 300 and
                /// 600, going from 250 to 450: stages 1 and 2 differ, so the bar plays 250 to 300
                /// out of 300, resets to 0/600, and after 500 ms recurses with rewards[1] = 300.
                /// That call finds both values in stage 2 and plays 300 to 450 out of 600.
                /// </summary>
                private void PlayLvUpAnim(int afterScore, Action cb = null)
                {
                        var afterStage = GetStageByScore(afterScore);
                        var curStage = GetStageByScore(totalScore);
                        if (afterStage == curStage)
                        {
                                var maxScore1 = GetStageMaxScore(afterStage);
                                var curScore1 = afterScore;
                                var toScore = totalScore;
                                PlayProgress(curScore1, toScore, maxScore1, cb);
                                return;
                        }
                        else
                        {
                                if (curStage > afterStage)
                                {
                                        var maxScore = GetStageMaxScore(afterStage);
                                        var curScore = afterScore;
                                        PlayProgress(curScore, maxScore,
                                                maxScore, () =>
                                                {
                                                        // Stops once the stage just filled is the last
                                                        // threshold, because there is no next stage to reset
                                                        // to.
                                                        if (afterStage + 1 >= rewards.Count)
                                                        {
                                                                cb?.Invoke();
                                                                return;
                                                        }

                                                        var newMaxSCore =
                                                                afterStage + 1;
                                                        _model.slider.value=0;
                                                        _model.scoreText.setString(
                                                                $"{0}/{GetStageMaxScore(newMaxSCore)}"
                                                        );
                                                        setTimeOut(() =>
                                                        {
                                                                PlayLvUpAnim(
                                                                        rewards[
                                                                                        afterStage]
                                                                                ,
                                                                        cb
                                                                );
                                                        },500);
                                                }
                                        );
                                }
                        }
                }

                private int GetStageMaxScore(int index)
                {
                        return rewards[index];
                }

                /// <summary>
                /// Converts a cumulative score into the amount earned inside stage index, clamped
                /// at 0; with thresholds 100 and 300, index 1 and score 250 give 150.
                /// </summary>
                private int GetStageScore(int index, int score)
                {
                        var nowScore = 0;
                        if (index - 1 >= 0)
                        {
                                nowScore = score - rewards[index - 1];
                        }
                        else
                        {
                                nowScore = score;
                        }

                        if (nowScore <= 0)
                        {
                                nowScore = 0;
                        }

                        return nowScore;
                }


                /// <summary>
                /// Shows the cumulative score against the threshold of its current stage. With
                /// thresholds 100, 300 and 600 and a score of 250, the text reads "250/300" and the
                /// bar is about 0.83. Nothing is drawn once every threshold has been reached.
                /// </summary>
                private void SetProress(int score)
                {
                        if (isAllFinish)
                        {
                                return;
                        }

                        var index = GetStageByScore(score);
                        var maxScore1 = rewards[index];
                        var curScore1 = GetStageScore(index, score);
                        _model.scoreText.setString(
                                $"{score}/{maxScore1}"
                        );
                        var num = (float)score / maxScore1;
                        _model.slider.value = num;
                }
                
                /// <summary>
                /// PlayProgressAnim reports each intermediate value as num, which drives both the
                /// bar fraction and the "num/max" text; cb is passed through for when the animation
                /// ends.
                /// </summary>
                private void PlayProgress(int curValue, int toValue, int maxValue, Action cb = null)
                {
                        PlayProgressAnim(curValue,toValue,maxValue,(num) =>
                        {
                                _model.slider.value = (float)num / maxValue;
                                _model.scoreText.setString(
                                        $"{num}/{maxValue}"
                                );
                        },cb);
                }
        }
}
