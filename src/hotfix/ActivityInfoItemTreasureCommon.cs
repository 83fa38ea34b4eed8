/*
 * Shows a treasure-hunt activity card with a bar toward the next stage's reward, that stage's
 * reward item, and a countdown for an active double buff. InitData runs at the start of every
 * RefreshUI. It loads the config for functionId and the per-stage progress amounts and reward ids
 * chosen through hme.treasureHunt2, then turns the total progress into a stage and an in-stage
 * score. Progress is cached in the manager's map under a "treasureScore_" key. Entering a level
 * stores it. After a win, the card first shows the cached earlier progress, then
 * PlayEndGameOpenAnim flies the icon, fills the bar stage by stage, swaps the reward item if the
 * stage advanced, and stores the new progress.
 */
using System;
using DG.Tweening;
using ShineEngine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
namespace hotfix
{
        public class ActivityInfoItemTreasureArg:ActivityInfoItemInfoArg
        {
                
        }
        public class ActivityInfoItemTreasureCommon:ActivityInfoItemBase
        {
                private ActivityInfoItemTreasureArg info;
                private UIElement_activityInfoItemTreasureHuntCommon _model;
                /// <summary>
                /// Indexed by stage together with adProgressPoints; each entry is a RewardConfig id
                /// for that stage's reward.
                /// </summary>
                private int[] adRewardItems;
                /// <summary>
                /// Per-stage amounts, not running totals: the progress needed to finish stage i is
                /// the sum of entries 0 through i.
                /// </summary>
                private int[] adProgressPoints;
                private GActivityTreasureHuntConfig treasureHuntConfig;
                private StageInfo curStageInfo;
                /// <summary>
                /// Total progress across all stages, as reported by hme.treasureHunt2.
                /// </summary>
                private int taskProcess;

                /// <summary>
                /// Holds the stage reached and the progress already made inside that stage.
                /// </summary>
                public class StageInfo
                {
                        public int stageIndex;
                        public int curScore;
                }

                public override void SetData(ActivityInfoItemInfoArg arg,UIElement element)
                {
                        base.SetData(arg,element);
                        info = arg as ActivityInfoItemTreasureArg;
                        _model = element as UIElement_activityInfoItemTreasureHuntCommon;
                }

                private void InitData()
                {
                        treasureHuntConfig = GActivityTreasureHuntConfig.getG(info.functionId);
                        var subType = hme.hrole.getAbnTestType();
                        adProgressPoints = hme.treasureHunt2.getAdTypeValue(info.functionId,treasureHuntConfig.GetProgressPoints(subType));
                        adRewardItems = hme.treasureHunt2.getAdTypeValue(info.functionId,treasureHuntConfig.GetRewardItems(false,subType));
                        taskProcess=hme.treasureHunt2.taskProcess(info.functionId);
                        curStageInfo = GetStageInfoByScore(taskProcess);
                }

                public override void RefreshUI()
                {
                        InitData();
                        _model.scoreIcon.load(treasureHuntConfig.viewShowIcon);
                        InitIcon(_model.icon);
                        RefreshDoubleBuff();
                        
                        if (info.isEnter)
                        {
                                Singleton<ActivityInfoItemManager>.Instance.SetStringIntMapData(
                                        $"treasureScore_{info.functionId}", taskProcess
                                );
                                InitCurrent(curStageInfo);
                        }
                        else
                        {
                                if (info.isWin)
                                {
                                        var beforeScore =
                                                Singleton<ActivityInfoItemManager>.Instance.GetStringIntMapData(
                                                        $"treasureScore_{info.functionId}"
                                                );
                                        // When progress changed since entry, the older stage is
                                        // drawn so the end-game animation can advance it; the
                                        // cache is left for PlayEndGameOpenAnim to update.
                                        if (beforeScore != taskProcess)
                                        {
                                                var beforeStageInfo = GetStageInfoByScore(beforeScore);        //初始化进度
                                                InitCurrent(beforeStageInfo);
                                                return;
                                        }
                                        //初始化进度
                                        InitCurrent(curStageInfo);
                                }
                                else
                                {
                                        // After a loss there is no animation, so the cache is
                                        // brought up to date right away.
                                        Singleton<ActivityInfoItemManager>.Instance.SetStringIntMapData(
                                                $"treasureScore_{info.functionId}", taskProcess
                                        );
                                        //初始化进度
                                        InitCurrent(curStageInfo);
                                }
                        }
                        
                }

                /// <summary>
                /// The buff badge starts hidden and stays hidden once every reward of the activity
                /// has been claimed.
                /// </summary>
                private void RefreshDoubleBuff()
                {
                        _model.treasureHuntBuff.setActive(false);
                        //检查是否任务已经全部完成
                        if (HGameC.player.treasureHunt2.finishAllReward(info.functionId))
                        {
                                return;
                        }

                        //检查double Buff是否有效
                        RefreshDoubleBuffTimeShow();
                }
                
                private void RefreshDoubleBuffTimeShow()
                {
                        _model.treasureHuntBuff.setActive(false);
                        if (!hme.treasureHunt2.CheckHasDoubleBuff(info.functionId))
                        {
                                return;
                        }

                        //活动时间和buff时间取最小值
                        var activityEndTime = GActivityConfig.getG(GActivityConfig.getIDByFunctionID(info.functionId)).endTimeT;
                        long activityendTimeMillis = activityEndTime.getNextTime();
                        long endTime = hme.treasureHunt2.GetDoubleBuffTime(info.functionId);
                        if (endTime > activityendTimeMillis)
                        {
                                endTime = activityendTimeMillis;
                        }
                        long now = DateControl.getTimeMillis();
                        // An already expired buff dispatches event 555 and leaves the badge hidden
                        // without starting a timer.
                        if (endTime <= now)
                        {
                                hme.dispatch(555,null);
                                return;
                        }
                        _model.treasureHuntBuff.setActive(true);
                        long curDoubleBuffTime = endTime - now;
                        //调用间隔计时方法
                        IntervalTime((delay) =>
                        {
                                // Each tick subtracts its delay from the captured remaining time.
                                // At zero the timer stops, event 555 is dispatched and the badge
                                // is hidden; the text is still written once with the final value.
                                curDoubleBuffTime -= delay;
                                if (curDoubleBuffTime <= 0)
                                {
                                        ClearInterval();
                                        //重新计算buff结束刷新界面
                                        hme.dispatch(555,null);
                                        _model.treasureHuntBuff.setActive(false);
                                }
                                var tString = TimeUtils.getDayOrTimeStringByMillis2(curDoubleBuffTime,false,true);
                                _model.Text_treasureHuntBuff.setString(tString);
                        });
                }

                /// <summary>
                /// Walks the per-stage amounts as running totals. Each total at or below the score
                /// counts as a finished stage, and the first total above it sets the in-stage
                /// score. With amounts 10, 20 and 30 and a score of 25, the totals are 10, 30 and
                /// 60, giving stage 1 and an in-stage score of 15. A score of 60 finishes all three
                /// stages, so with three rewards the stage clamps to 2 and the in-stage score
                /// becomes that stage's full amount, 30.
                /// </summary>
                private StageInfo GetStageInfoByScore(int score)
                {
                        var info = new StageInfo();
                        //当前到达的阶段数量
                        var stageCount = 0;
                        var nowScore=-1;
                        int count = 0;
                        for (var i = 0; i < adProgressPoints.Length; i++)
                        {
                                var pro = count;
                                count += adProgressPoints[i];
                                if (count <= score)
                                {
                                        stageCount++;
                                }
                                else
                                {
                                        // Only the first unfinished stage sets the in-stage score;
                                        // later stages are skipped by the -1 check.
                                        if (nowScore == -1)
                                        {
                                                nowScore = score - pro;
                                        }
                                }
                        }

                        // Past the last reward the stage is pinned to the final reward and shown
                        // as full.
                        if (adRewardItems.Length <= stageCount)
                        {
                                stageCount = adRewardItems.Length - 1;
                                nowScore=getProgress(stageCount);
                        }
                        info.stageIndex=stageCount;
                        info.curScore= nowScore;
                        return info;
                }

                /// <summary>
                /// The bar is drawn only when the stage's reward list is non-empty. Its fraction is
                /// the in-stage score over that stage's amount, so 15 of 20 fills 0.75.
                /// </summary>
                private void InitCurrent(StageInfo info)
                {
                        var stageCount = info.stageIndex;
                        var score = info.curScore;
                        var rewards= RewardConfig.get(adRewardItems[stageCount]);
                        if (rewards.items.Length != 0 )
                        {
                                var finalScore = getProgress(stageCount);
                                // A stage shown exactly full that isn't the last progress point is
                                // displayed as an empty bar against the next stage's amount.
                                if (score == finalScore&&(stageCount<(adProgressPoints.Length-1)))
                                {
                                        var totalScore = adProgressPoints[stageCount + 1];
                                        _model.scoreText.setString($"{0}/{totalScore}");
                                        _model.Image_fill.image.fillAmount=0;
                                }
                                else
                                {
                                        _model.scoreText.setString($"{score}/{finalScore}");
                                        _model.Image_fill.image.fillAmount=score/(float)finalScore;
                                }
                        }
                        InitItem(info);
                }

                /// <summary>
                /// Shows the first item of the stage's reward with its count and hides the activity
                /// icon; a reward with no items shows the activity icon instead.
                /// </summary>
                private void InitItem(StageInfo info)
                {
                        var stageCount = info.stageIndex;
                        var gItems=  RewardConfig.get(adRewardItems[stageCount]);
                        if (gItems.items.Length!=0)
                        {
                                var item = gItems.items[0];
                                var gconfig = GItemConfig.getG(item.key);
                                _model.itemIcon.load(gconfig.icon);
                                _model.itemNumText.setString($"x{item.value}");
                                _model.item.setActive(true);
                                _model.icon.setActive(false);
                        }
                        else
                        {
                                _model.item.setActive(false);
                                _model.icon.setActive(true);
                        }
                }

                /// <summary>
                /// An index past the end returns the last amount, which is how the clamped final
                /// stage keeps a valid target.
                /// </summary>
                private int getProgress(int index)
                {
                        if (adProgressPoints.Length <= index)
                        {
                                return adProgressPoints[adProgressPoints.Length - 1];
                        }
                        return adProgressPoints[index];
                }

                public override void PlayEnterLevelOpenAnim(Action cb = null)
                {
                        base.PlayEnterLevelOpenAnim(cb);
                }

                /// <summary>
                /// A loss stores the new progress and finishes at once. An inactive activity
                /// finishes without touching the cache. Otherwise the cached value, read into
                /// afterScore, is the progress to animate from.
                /// </summary>
                public override void PlayEndGameOpenAnim(Action cb = null)
                {

                        if (!info.isWin)
                        {
                                _isPlaying = false;
                                cb?.Invoke();
                                Singleton<ActivityInfoItemManager>.Instance.SetStringIntMapData(
                                        $"treasureScore_{info.functionId}", taskProcess
                                );
                                return;
                        }

                        //活动已经结束
                        if (!hme.treasureHunt2.isTreasureActive(info.functionId))
                        {
                                _isPlaying = false;
                                cb?.Invoke();
                                return;
                        }
                        var afterScore =
                                Singleton<ActivityInfoItemManager>.Instance.GetStringIntMapData(
                                        $"treasureScore_{info.functionId}"
                                );
                        if (afterScore <= 0)
                        {
                                afterScore = 0;
                        }

                        if (afterScore != taskProcess)
                        {
                                var afterStage = GetStageInfoByScore(afterScore);
                                // The reward item is swapped with a shrink-and-grow effect only
                                // when the stage index moved forward.
                                var isUpLv = curStageInfo.stageIndex > afterStage.stageIndex;
                                _isPlaying = true;
                                Fly(()=>
                                {
                                        PlayLvUpAnim(afterScore,
                                                ()=>
                                                {
                                                        //如果是是满了升级就播动画 没满就直接输出
                                                        if (isUpLv)
                                                        {
                                                                _model.itemIcon.transform
                                                                        .DOScale(
                                                                                Vector3.zero,
                                                                                0.3f
                                                                        ).onComplete=() =>
                                                                {
                                                                        InitItem(curStageInfo);
                                                                        ScaleAnim(_model.itemIcon.transform,0.3f,()=>
                                                                        {
                                                                                _isPlaying=false;
                                                                                cb?.Invoke();
                                                                        }
                                                                        ); 
                                                                };

                                                        }
                                                        else
                                                        {
                                                                _isPlaying = false;
                                                                cb?.Invoke();
                                                        }
                                                });
                                });

                                // The cache is written as soon as the animation starts, so a later
                                // refresh compares against the new progress.
                                Singleton<ActivityInfoItemManager>.Instance.SetStringIntMapData(
                                        $"treasureScore_{info.functionId}", taskProcess
                                );
                                return;
                        }


                        _isPlaying = false;
                        cb?.Invoke();
                }

                private void Fly(Action cb = null)
                {
                        FlyIconAnim(
                                treasureHuntConfig.viewShowIcon, Vector3.zero, _model.icon.transform,
                                _parent.gameObject.transform, cb, 10
                        );
                }

                /// <summary>
                /// Animates from the stage of afterScore to curStageInfo. Example with amounts 10,
                /// 20 and 30, going from 5 to 25: stage 0 differs from stage 1, so the bar plays 5
                /// to 10 out of 10, resets to 0/20, and after 500 ms recurses with the running
                /// total through stage 0, which is 10. That call lands in stage 1 with 0 and plays
                /// 0 to 15 out of 20.
                /// </summary>
                private void PlayLvUpAnim(int afterScore, Action cb = null)
                {
                        var afterStage = GetStageInfoByScore(afterScore);
                        var curStage = curStageInfo;
                        if (afterStage.stageIndex == curStage.stageIndex)
                        {
                                var maxScore1 = getProgress(afterStage.stageIndex);
                                var curScore1 = afterStage.curScore;
                                var toScore = curStageInfo.curScore;
                                PlayProgress(curScore1, toScore, maxScore1, cb);
                                return;
                        }
                        else
                        {
                                if (curStage.stageIndex > afterStage.stageIndex)
                                {
                                        var maxScore = getProgress(afterStage.stageIndex);
                                        var curScore = afterStage.curScore;
                                        var minScore = curStageInfo.curScore;
                                        PlayProgress(curScore, maxScore,
                                                maxScore, () =>
                                                {
                                                        // Stops after filling the last progress point,
                                                        // because there is no next stage to reset to.
                                                        if (afterStage.stageIndex + 1 >= adProgressPoints.Length)
                                                        {
                                                                cb?.Invoke();
                                                                return;
                                                        }

                                                        var newMaxSCore = 
                                                                getProgress(afterStage.stageIndex + 1);
                                                                _model.Image_fill.image.fillAmount=0;
                                                        _model.scoreText.setString(
                                                                $"{0}/{newMaxSCore}"
                                                        );
                                                        setTimeOut(() =>
                                                        {
                                                                PlayLvUpAnim(
                                                                        GetStageProgressCount(afterStage.stageIndex)
                                                                        ,cb);
                                                        },500);
                                                       
                                                }
                                        );
                                }
                        }

                }

                /// <summary>
                /// Sums the per-stage amounts from stage 0 through index, which gives the total
                /// progress at which the next stage begins; with 10, 20 and 30, index 1 gives 30. A
                /// null or empty array gives 0.
                /// </summary>
                private int GetStageProgressCount(int index)
                {
                        var progress = 0;
                        if(adProgressPoints!=null&&adProgressPoints.Length!=0)
                        {
                                for (int i = 0; i < adProgressPoints.Length; i++)
                                {
                                        if (i <= index)
                                        {
                                                progress+=adProgressPoints[i];
                                        }
                                        else
                                        {
                                                return progress;
                                        }
                                }
                        }
                        return progress;
                }

                /// <summary>
                /// PlayProgressAnim reports each intermediate value as num, which drives the fill
                /// fraction and the "num/max" text; cb is passed through for when the animation
                /// ends.
                /// </summary>
                private void PlayProgress(int curValue, int toValue, int maxValue, Action cb = null)
                {
                        PlayProgressAnim(curValue,toValue,maxValue,(num) =>
                        {
                                _model.Image_fill.image.fillAmount=(float)num/maxValue;
                                _model.scoreText.setString(
                                        $"{num}/{maxValue}"
                                );
                        },cb);
                }
        }
}
