/*
 * Base class for battle pass entry widgets. onEnter resolves the function id (from the activity
 * row, or taken directly) and loads the main config. When CheckOpen passes, it stores the stage
 * the score falls in and calls Refresh, which subclasses extend through InitInfo. Currency-change,
 * reward and VIP-purchase events reach RefreshNum and the virtual hooks once a subclass calls
 * AddListener. Dispose removes those listeners and the countdown timer. PlaySliderAnim replays
 * progress from the last recorded score to the current one, stage by stage.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;

namespace hotfix
{
    public class ActivityBattlePassView
    {
        public HPlayer hme = HGameC.player;
        protected UnityEngine.GameObject _modelObj;

        /// <summary>
        /// Decides whether open state and end time come from the activity tables or from the
        /// function event group.
        /// </summary>
        protected bool _isActivity;
        protected bool _showInfo;
        protected int _activityId;
        protected int _functionId;
        protected bool _showSilderAnim;
        /// <summary>
        /// Countdown interval id, -1 when none runs.
        /// </summary>
        protected int _timeId = -1;
        protected UISlider _silder;
        protected UIText _silderText;
        protected UIText _stageText;
        protected GActivityBattlePassMainConfig _mainConfig;
        protected ActivityBattlePassItemData curStageConfig;
        /// <summary>
        /// Ids returned by addListener, kept so Dispose removes exactly these; AddListener must run
        /// before Dispose.
        /// </summary>
        protected List<int> listenerIndexs;

        protected void AddListener()
        {
            listenerIndexs = new List<int>();
            int callBack = hme.addListener((int)EventEnum.CURRENCY_CHANGE, this.OnEvtRefreshCurrency);
            listenerIndexs.Add(callBack);
            int callBack1 = hme.addListener((int)PlayerEventType.ActivityBattlePassReward, OnActivityBattlePassReward);
            listenerIndexs.Add(callBack1);
            int callBack2 = hme.addListener((int)PlayerEventType.ActivityBattlePassBuyVip, OnActivityBattlePassBuyVip);
            listenerIndexs.Add(callBack2);
        }

        /// <summary>
        /// acId is an activity id when isActivity is true, otherwise a function id.
        /// </summary>
        public virtual void onEnter(int acId, bool showInfo, bool isActivity = true,bool showSilderAnim = false)
        {
            _isActivity = isActivity;
            if (_isActivity)
            {
                _activityId = acId;
                var config = GActivityConfig.getG(_activityId);
                _functionId = config.functionID;
            }
            else
            {
                _functionId = acId;
            }

            _mainConfig = GActivityBattlePassMainConfig.getG(_functionId);
            _showSilderAnim = showSilderAnim;
            // When closed, CheckOpen has already hidden the model and nothing else is set up.
            if (CheckOpen())
            {
                //当要播放动画的时候，需要先得到之前的显示，如进度Slider从之前的到现在的值
                if(_showSilderAnim)
                {
                    var lastCSource = hme.activityBattlePass.GetLastTopViewSource(_functionId);
                    curStageConfig = Singleton<ActivityBattlePassControl>.Instance.GetCurIndex(_functionId,lastCSource);
                }
                else
                {
                    curStageConfig = Singleton<ActivityBattlePassControl>.Instance.GetCurIndex(_functionId);
                }
                
                _showInfo = showInfo;
                Refresh();
            }
        }

        protected virtual void Refresh()
        {
            // Refresh, InitInfo and ShowActivityTime each clear the interval first, so at most one
            // countdown runs per view.
            ClearInterval();
            InitInfo();
        }

        protected virtual void InitInfo()
        {
            ClearInterval();
        }

        public void SetShowInfo(bool show)
        {
            if (CheckOpen())
            {
                _showInfo = show;
                InitInfo();
            }
        }

        /// <summary>
        /// Ticks every 1000 ms, and also draws once immediately so the text does not wait a second.
        /// </summary>
        protected void ShowActivityTime(UIText text)
        {
            ClearInterval();
            _timeId = TimeDriver.instance.setInterval(val =>
            {
                RefreshActivityTime(text);
            },1000);
            RefreshActivityTime(text);
        }
        
        
        private void RefreshActivityTime(UIText text)
        {
            // Remaining milliseconds: the activity end time minus now, or the event's remaining
            // time.
            long realTimeMillis = 0;
            if (_isActivity)
            {
                realTimeMillis = GActivityConfig.getG(_activityId).endTimeT.getNextTime() -
                                 DateControl.getTimeMillis();
            }
            else
            {
                realTimeMillis = hme.funEventGroup.getEventLastTime(_functionId);
            }
            // At or past the end, the view removes its listeners and timer and hides itself;
            // because Dispose is virtual, subclass cleanup runs too.
            if (realTimeMillis <= 0)
            {
                Dispose();
                _modelObj.SetActive(false);
                return;
            }

            var timeStr = TimeUtils.getDayOrTimeStringByMillis2(realTimeMillis, false, true);
            text.setString(timeStr);
        }

        /// <summary>
        /// Checks join or open state first, then that a main config exists; any failure hides the
        /// model, and success shows it.
        /// </summary>
        protected virtual bool CheckOpen()
        {
            if (_isActivity)
            {
                if (!hme.hactivity.checkCanJoinActivityForG(_activityId))
                {
                    _modelObj.SetActive(false);
                    return false;
                }
            }
            else    
            {
                if (!hme.funEventGroup.isEventOpen(_functionId, -1, true))
                {
                    _modelObj.SetActive(false);
                    return false;
                }
            }

            if (_mainConfig == null)
            {
                _modelObj.SetActive(false);
                return false;
            }

            _modelObj.SetActive(true);
            return true;
        }

        protected void ClearInterval()
        {
            if (_timeId >= 0)
            {
                TimeDriver.instance.clearInterval(_timeId);
                _timeId = -1;
            }
        }

        protected virtual void RefreshNum()
        {
            // Recomputes the stage from the current score; subclasses redraw after calling this.
            curStageConfig = Singleton<ActivityBattlePassControl>.Instance.GetCurIndex(_mainConfig.id);
        }

        
        private void OnEvtRefreshCurrency(object args)
        {
            // The argument is the changed currency id; only a change of this pass's score currency
            // triggers a refresh.
            int id = args == null ? 0 : (int) args;
            if (_mainConfig != null && id == _mainConfig.scoreCurrency)
            {
                RefreshNum();
            }
        }
	
        public virtual void Dispose()
        {
            ClearInterval();
            for (int i = 0; i < listenerIndexs.Count; i++)
            {
                int callBack = listenerIndexs[i];
                hme.removeListener(callBack);
            }

            listenerIndexs.Clear();
        }

        //不论是否打开，可能被关闭
        public virtual void onExit()
        {
            // Only the countdown stops here; listeners stay registered until Dispose.
            ClearInterval();
        }

        public void OpenActivityBattleUI()
        {
            // Nothing happens while offline; when online, only an error is logged.
            if(!hme.hsystem.checkOnline(true))
                return;

            Ctrl.localLogError("触发 删除battlepass");
        }

        public void PlaySliderAnim(Action cb = null)
        {
            // The score read here becomes the recorded last score at the end of this method,
            // before any animation finishes.
            var curSource = (int)hme.hrole.getCurrency(_mainConfig.scoreCurrency);
            if (_showSilderAnim)
            {
                var lastCSource = hme.activityBattlePass.GetLastTopViewSource(_functionId);
                // The animation plays only when the score grew since the last recorded display;
                // otherwise the current state is drawn and cb runs at once.
                if (curSource > lastCSource)
                {
                    curStageConfig = Singleton<ActivityBattlePassControl>.Instance.GetCurIndex(_functionId,lastCSource);
                    //判断显示的当前阶段如果已经是循环奖励，则不播放动画，直接显示
                    if (curStageConfig.isLoopItem)
                    {
                        curStageConfig = Singleton<ActivityBattlePassControl>.Instance.GetCurIndex(_functionId);
                        InitInfo();
                        cb?.Invoke();
                    }
                    else
                    {
                        // Touch is disabled for the animation and re-enabled in PlayAnim's
                        // completion, with 30000 passed both times.
                        GUIControl.setTouchEnabled(false, 30000);
                        InitInfo();
                        PlayAnim(cb);
                    }
                    
                }
                else
                {
                    InitInfo();
                    cb?.Invoke();
                }
            }
            else
            {
                InitInfo();
                cb?.Invoke();
            }
            hme.activityBattlePass.SetLastTopViewSource(_functionId,curSource);
        }
        
        private void PlayAnim(Action cb)
        {
            // Built at the current score and shared by every recursive step.
            var list = Singleton<ActivityBattlePassControl>.Instance.GetBattlePassStageRewardConfigs(_functionId);
            PlayLastTopViewAnim(list, curStageConfig, () =>
            {
                // Afterwards the stage is recomputed from the current score, so the final display
                // matches the data.
                curStageConfig = Singleton<ActivityBattlePassControl>.Instance.GetCurIndex(_functionId);
                InitInfo();
                GUIControl.setTouchEnabled(true, 30000);
                cb?.Invoke();
            });
        }

        /// <summary>
        /// Recursively animates from stageData to the stage holding the current score. Example:
        /// needs 100 and 200, last score 50 and current score 180. The first stage fills 50→100,
        /// then the second resets to 0/200 and the recursive call animates 0→80.
        /// </summary>
        private void PlayLastTopViewAnim(SList<ActivityBattlePassItemData> list, ActivityBattlePassItemData stageData,
            Action cb = null)
        {
            var curSource = (int)hme.hrole.getCurrency(_mainConfig.scoreCurrency);
            var newStageData = Singleton<ActivityBattlePassControl>.Instance.GetStageDataBySource(_functionId, list, curSource);
            // Same stage: animate to the new value, or finish at once when the value is unchanged.
            if (stageData.stageIndex == newStageData.stageIndex)
            {
                if (stageData.value == newStageData.value)
                {
                    cb?.Invoke();
                    return;
                }

                PlayProgressAnim(stageData.value, newStageData.value, stageData.neexValue, () =>
                {
                    cb?.Invoke();
                });

                return;
            }
            else if (newStageData.stageIndex > stageData.stageIndex)
            {
                // Later stage: fill this stage to its need, then continue with the next entry.
                PlayProgressAnim(stageData.value, stageData.neexValue, stageData.neexValue, () =>
                {
                    // list[stageIndex] is the following entry only when stage ids run 1, 2, 3 in
                    // list order; reaching the loop item ends the chain.
                    if (stageData.stageIndex - 1 < list.Count && !list[stageData.stageIndex].isLoopItem)
                    {
                        var nextStage = list[stageData.stageIndex];
                        if (nextStage.stageIndex == newStageData.stageIndex)
                        {
                            // The target stage is copied before being zeroed, so the list entry
                            // keeps its real value. The recursive GetStageDataBySource call
                            // returns that entry and compares against it; zeroing it would end the
                            // chain at 0.
                            nextStage = nextStage.CopyData();
                        }

                        nextStage.value = 0;
                        _stageText.setString(nextStage.lv.ToString());
                        _silder.value = 0f;
                        _silderText.setString( string.Format("{0}/{1}", 0, nextStage.neexValue));
                        PlayLastTopViewAnim(list, nextStage, cb);
                        return;
                    }

                    cb?.Invoke();
                });
                return;
            }

            // A stage lower than the one shown is not animated.
            cb?.Invoke();
        }

        /// <summary>
        /// Tweens an integer from curValue to toValue over 0.5 s, redrawing the slider as curNum /
        /// maxValue and the text as curNum/maxValue at each step, then runs cb.
        /// </summary>
        private void PlayProgressAnim(int curValue, int toValue, int maxValue, Action cb = null)
        {
            int curNum = curValue;
            DOTween.To(() => curNum, (x) =>
                {
                    curNum = x;
                    _silder.value = (float) curNum / maxValue;
                    _silderText.setString( string.Format("{0}/{1}",  curNum,  maxValue));
                }, toValue, 0.5f)
                .onComplete = () =>
            {
                cb?.Invoke();
            };
        }

        /// <summary>
        /// Hooks for subclasses; the base ignores reward and VIP-purchase events.
        /// </summary>
        protected virtual void OnActivityBattlePassReward()
        {
        }

        protected virtual void OnActivityBattlePassBuyVip()
        {
            
        }
    }

}
