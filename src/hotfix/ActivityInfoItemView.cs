/*
 * Shows one activity info card: it clones a prefab and fills it through an item object and UI
 * element fetched from ActivityInfoItemManager. It also drives a winning-streak badge, a countdown
 * label and an event listener. SetData must run before the time, bet and listener features work,
 * because they read the stored argument and item object. The badge compares the new streak data
 * with the streak, score and win/fail state saved per functionId in playerSave, then may animate
 * the score from the old value to the new one after a delay. Each timeout, interval, listener and
 * some tweens are recorded so that Clear can cancel them when the view exits or is disposed.
 */
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
    public class ActivityInfoItemView
    {
        private UIElement_activityInfoItem _model;
        private ActivityInfoItemBase _infoItemBase;
        private ActivityInfoItemInfoArg _arg;
        private Animation _animation;
        private HGameUIBase _parent;
        /// <summary>
        /// True when no item object is attached or the attached one reports itself disposed.
        /// </summary>
        public bool IsDispose => _infoItemBase is not { isDispose: false };
        
        /// <summary>
        /// Also counts the badge score animation, which runs for more than two seconds after
        /// SetData.
        /// </summary>
        public bool IsPlaying => _infoItemBase is { IsPlaying: true } || _isWinstAnim;

        /// <summary>
        /// Captured once when the view is built; listeners are added to and removed from this
        /// player.
        /// </summary>
        public HPlayer hme = HGameC.player;
        /// <summary>
        /// Handles returned by hme.addListener, kept so RemoveListener can detach every listener
        /// this view added.
        /// </summary>
        protected List<int> listenerIndexs;
        
        /// <summary>
        /// Id of the repeating countdown interval; -1 means none is running.
        /// </summary>
        protected int _timeId = -1;
        /// <summary>
        /// Pending TimeDriver timeouts started through setTimeOut, so Clear can cancel them before
        /// their callbacks touch cleared state.
        /// </summary>
        private IntSet _timeOutIndexSet = new IntSet();
        /// <summary>
        /// Set while a delayed badge score animation is queued or running, and cleared when it
        /// finishes or on Clear.
        /// </summary>
        private bool _isWinstAnim = false;



        /// <summary>
        /// Clones the prefab under parent at once. The button forwards clicks only while an item
        /// object is attached, so clicks after Clear do nothing.
        /// </summary>
        public ActivityInfoItemView(GameObject element, Transform parent)
        {
            _model = Create(element, parent);
            _animation = _model.ani.transform.GetComponent<Animation>();
            _model.btn.click = () =>
            {
                if (_infoItemBase != null)
                {
                    _infoItemBase.OnClick();
                }
            };
        }

        private void RegisterListener()
        {
            // When event 746 fires while the badge is active in enter mode, fresh streak data
            // replaces the stored data and the badge is redrawn without animation.
            AddListener(746, (data) =>
            {
                
                if (_arg != null && _arg.winstData.active && _arg.isEnter)
                {
                    _arg.winstData = Singleton<ActivityInfoItemManager>.Instance.RefreshWinstData(_arg.winstData);
                    ShowWinst(_arg, false);
                }
            });
        }
        
        protected void AddListener(int eventType, System.Action<object> cb)
        {
            int index = hme.addListener(eventType, cb);
            if (listenerIndexs == null)
                listenerIndexs = new List<int>();
            listenerIndexs.Add(index);
        }

        /// <summary>
        /// Every sub-prefab is hidden first so that only the element chosen for this data stays
        /// visible when the view is reused for another activity type. SetParent on the item must
        /// come before its SetData, and _arg must be stored before ShowTime and ShowWinst, which
        /// read it.
        /// </summary>
        public void SetData(ActivityInfoItemInfoArg data)
        {
            HideAllElement(); //隐藏之前的预制体
            _arg = data;
            _infoItemBase = Singleton<ActivityInfoItemManager>.Instance.GetActivityInfoItemView(data);
            var element = Singleton<ActivityInfoItemManager>.Instance.GetUIElement(data, _model);
            element.setActive(true);
            _infoItemBase.SetParent(this._parent, _model.transform, this);
            _infoItemBase.SetData(data, element);
            _infoItemBase.RefreshUI();
            ShowRedPoint(data);
            ShowTime(data);

            ShowWinst(data);
            RegisterListener();
        }

        public void PlayShakeAnim()
        {
            if (_animation != null)
            {
                _animation.Play();
            }
        }

        private void RefreshWinst(ActivityInfoItemInfoArg data)
        {
        }
        private void ShowWinst(ActivityInfoItemInfoArg data, bool isAnim = true)
        {
            var winstItem = data.winstData;
            if (data.winstData.active)
            {
                _model.winst.setActive(true);
                // Values saved by the previous display of this activity: streak, score and win
                // state (1 win, 0 fail).
                int winningStreakNum = HGameC.playerSave.getStringNum($"winist_{_arg.functionId}");
                int num = HGameC.playerSave.getStringNum($"winist_score_{_arg.functionId}");
                int state = HGameC.playerSave.getStringNum($"winist_state_{_arg.functionId}");
                // Outside enter mode the badge shows the plain result with no animation and
                // records only the state. The saved streak and score stay unchanged, so the next
                // enter-mode display still compares against them.
                if (!data.isEnter)
                {
                    _model.winst_Fx.setActive(data.isWin);
                    _model.winst_score_new.setActive(true);
                    _model.winst_bg_win.setActive(data.isWin);
                    _model.winst_bg_fail.setActive(!data.isWin);
                    _model.winst_score_new.setString("+" + _arg.winstData.num);
                    if (data.isWin)
                    {
                        HGameC.playerSave.setStringNum($"winist_state_{_arg.functionId}", 1);
                    }
                    else
                    {
                        HGameC.playerSave.setStringNum($"winist_state_{_arg.functionId}", 0);
                    }
                    
                    return;
                }
                
                // Example: saved streak 2, score 30, state 1, and new streak 3 with num 40. The
                // first branch keeps num at 30, shows "+30", then animates to "+40" and saves
                // state 1.
                if (winstItem.winningStreakNum >= 0 || winningStreakNum > 0)
                {
                    if (winstItem.winningStreakNum > winningStreakNum || state == 1)
                    {
                        // The win branch starts the display from the smaller of the new and saved
                        // scores. The fail branch starts from the larger.
                        if (winstItem.num < num)
                        {
                            num = winstItem.num;
                        }
                        SetWinistState(true,num,isAnim);
                        HGameC.playerSave.setStringNum($"winist_state_{_arg.functionId}", 1);
                    }
                    else if (winstItem.winningStreakNum < winningStreakNum || state == 0)
                    {
                        if (winstItem.num > num)
                        {
                            num = winstItem.num;
                        }
                        SetWinistState(false,num,isAnim);
                        HGameC.playerSave.setStringNum($"winist_state_{_arg.functionId}", 0);
                    }
                }
                else
                {
                    if (winningStreakNum > 0)
                    {
                        winningStreakNum = 0;
                    }
                    // With no current or saved streak, the starting value equals the current
                    // score, so SetWinistState shows it without animation.
                    num = winstItem.num;
                    SetWinistState(false, num , isAnim);
                }
                
                
                
                // The new streak and score become the baseline for the next comparison, whichever
                // branch ran.
                HGameC.playerSave.setStringNum($"winist_{_arg.functionId}", winstItem.winningStreakNum);
                HGameC.playerSave.setStringNum($"winist_score_{_arg.functionId}", winstItem.num);
                
                
            }
            else
            {
                _model.winst.setActive(false);
            }
        }

        /// <summary>
        /// Clears the badge animation flag. The callback runs here only when the argument is not in
        /// enter mode.
        /// </summary>
        public void PlayWinstAnim(System.Action cb=null)
        {
            _isWinstAnim = false;
            if (!_arg.isEnter)
            {
                cb?.Invoke();
                return;
            }
        }

        private void PlayWinToFailWinstAnim(LevelWinningActivityItem item,System.Action cb=null)
        {

            cb?.Invoke();
        }

        /// <summary>
        /// Tweens an integer from start to end over dt seconds. Each frame reports the value and
        /// its absolute change since the previous frame, e.g. 10 then 13 gives (13, 3).
        /// </summary>
        private void NumChangeAnim(int start,int end,float dt,System.Action<int,int> framAction=null,System.Action cb = null)
        {
            int num = start;
            int disValue = 0;
            DOTween.To(() => start, x =>
            {
                disValue = (int)System.Math.Abs(num - x);
                num = x;
                framAction?.Invoke(x,disValue);
            }, end, dt).onComplete = () =>
            {
                cb?.Invoke();
            };
        }

        /// <summary>
        /// After 100 ms, which Clear can cancel, the glow effect moves from the argument's flyStart
        /// to end over one second and then hides. Without a flyStart, the callback runs at once.
        /// </summary>
        private void FlyAnim(Transform end, System.Action _callBack)
        {
            setTimeOut(() =>
            {
                if (_arg != null && _arg.flyStart != null)
                {
                    _model.winst_Fx_Guangdian.transform.position = _arg.flyStart.position;
                    _model.winst_Fx_Guangdian.setActive(true);
                    _model.winst_Fx_Guangdian.transform.DOMove(end.position, 1f).onComplete = () =>
                    {
                        _model.winst_Fx_Guangdian.setActive(false);
                        _callBack?.Invoke();
                    };
                }
                else
                {
                    _callBack?.Invoke();
                }
            }, 100);
        }
        
        /// <summary>
        /// Pops the badge from double size down to normal in 0.3 s, switches it to the win state,
        /// then pulses the streak number to 1.2x and back, about 0.9 s in all.
        /// </summary>
        private void PlayFailToWinWinistAnim(LevelWinningActivityItem item,System.Action cb = null)
        {
            this._model.winst.transform.localScale = Vector3.one * 2;
            this._model.winst.setActive(true);
            this._model.winst.transform.DOScale(Vector3.one, 0.3f).onComplete = () =>
            {
                SetWinistState(true,item.num,true);
                this._model.winst_num.transform.DOScale(Vector3.one * 1.2f, 0.3f).onComplete = () =>
                {
                    this._model.winst_num.transform.DOScale(Vector3.one, 0.3f).onComplete = () =>
                    {
                        cb?.Invoke();
                    };
                };
            };
        }
        private void PlayWinToWinWinistAnim(LevelWinningActivityItem item,System.Action cb = null)
        {
            this._model.winst_num.setString(item.winningStreakNum.ToString());
            this._model.winst_num.transform.DOScale(Vector3.one * 1.2f, 0.3f).onComplete = () =>
            {
                this._model.winst_num.transform.DOScale(Vector3.one, 0.3f).onComplete = () =>
                {
                    cb?.Invoke();
                };
            };
        }
        
        /// <summary>
        /// The new score grows from zero to 1.7x, then settles at 1.5x, 0.3 s per step.
        /// </summary>
        private void PlayWinistAnim(System.Action cb = null)
        {
            this._model.winst_score_new.transform.localScale = Vector3.zero;
            this._model.winst_score_new.transform.DOScale(Vector3.one*1.7f, 0.3f).onComplete = () =>
            {
                this._model.winst_score_new.transform.DOScale(Vector3.one * 1.5f, 0.3f).onComplete = () =>
                {
                    cb?.Invoke();
                };
            };
        }

        /// <summary>
        /// Negative scores show as zero. When the shown value differs from the current score and
        /// isAnim is set, the badge first shows _num, then after 2 s plays the glow flight and
        /// animates to the current score. Otherwise it shows the current score at once.
        /// </summary>
        private void SetWinistState(bool isWinist, int _num,bool isAnim = true)
        {
            if (_num < 0)
            {
                _num = 0;
            }
            
            _model.winst_Fx.setActive(false);
            _model.winst_score_new.setActive(true);
            _model.winst_bg_win.setActive(isWinist);
            _model.winst_bg_fail.setActive(!isWinist);
            _model.winst_score_new.setText("");
        
            if (isWinist)
            {
                _model.winst_score_new.setText("+" + _num);
                if (_num != _arg.winstData.num && isAnim)
                {
                    _isWinstAnim = true;
                    setTimeOut(() =>
                    {
                        FlyAnim(_model.winst_score_new.transform, () =>
                        {
                            PlayWinistAnim(() =>
                            {
                                _model.winst_score_new.setString("+" + _arg.winstData.num);
                                // The effect is switched on only in the win state and only after
                                // the pop finishes.
                                _model.winst_Fx.setActive(true);
                                _isWinstAnim = false;
                            });
                        });
                    },2000);
                }
                else
                {
                    _model.winst_score_new.setText("+" + _arg.winstData.num);
                    _model.winst_Fx.setActive(true);
                }
            }
            else
            {
                _model.winst_score_new.setText("+" + _num);
                if (_num != _arg.winstData.num && isAnim)
                {
                    _isWinstAnim = true;
                    setTimeOut(() =>
                    {
                        FlyAnim(_model.winst_score_new.transform, () =>
                        {
                            // In the fail state the old score drops to local Y 10 and fades out.
                            // The new value fades to half, rises to Y 85 and fades to full. The
                            // flag clears as the last fade starts.
                            _model.winst_score_new.gameObject.transform.DOLocalMoveY(10f, 0.5f).onComplete = () =>
                            {
                                DOTweenModuleUI.DOFade(_model.winst_score_new.text, 0f, 0.5f).onComplete = () =>
                                {
                                    _model.winst_score_new.setText("+" + _arg.winstData.num);
                                    DOTweenModuleUI.DOFade(_model.winst_score_new.text, 0.5f, 0.25f).onComplete = () =>
                                    {
                                        _model.winst_score_new.gameObject.transform.DOLocalMoveY(85f, 0.5f).onComplete = () =>
                                        {
                                            DOTweenModuleUI.DOFade(_model.winst_score_new.text, 1f, 0.25f);
                                            _isWinstAnim = false;
                                        };
                                    };
                                };
                            };
                        });
                    },2000);
                }
                else
                {
                    _model.winst_score_new.setText("+" + _arg.winstData.num);
                    _model.winst_Fx.setActive(false);
                }

               
                
                
            }

            
        }
        
        /// <summary>
        /// With no item attached, the callback still runs so the caller's animation chain
        /// continues.
        /// </summary>
        public void PlayEndGameAnim(System.Action cb = null)
        {
            if (_infoItemBase != null)
            {
                _infoItemBase.PlayEndGameOpenAnim(cb);
            }
            else
            {
                cb?.Invoke();
            }
            
        }
        
        public void PlayEnterLevelAnim(System.Action cb = null)
        {
            if (_infoItemBase != null)
            {
                _infoItemBase.PlayEnterLevelOpenAnim(cb);
            }
            else
            {
                cb?.Invoke();
            }
            
        }
        
        /// <summary>
        /// Hides every known sub-prefab. A new element type must be added here or it stays visible
        /// after the view is reused.
        /// </summary>
        private void HideAllElement()
        {
            _model.activityInfoItemCommon.setActive(false);
            _model.activityInfoCardCollect.setActive(false);
            _model.activityInfoItemBigCommon.setActive(false);
            _model.activityInfoItemEscapeCommon.setActive(false);
            _model.activityInfoItemEmigratedCommon.setActive(false);
            _model.activityInfoItemTreasureHuntCommon.setActive(false);
            _model.activityInfoItemStarAddCommon.setActive(false);
            _model.activityInfoItemMonopolyCommon.setActive(false);
            _model.activityInfoItemKiteCommon.setActive(false);
            _model.activityInfoAddCardPortalCommon.setActive(false);
            _model.activityInfoItemActivityBoxCommon.setActive(false);
            _model.activityInfoItemWinningCardCommon.setActive(false);
            _model.activityInfoItemPKCommon.setActive(false);
        }

        private void ShowRedPoint(ActivityInfoItemInfoArg data)
        {
            _model.red.setActive(data.isRed);
        }

        public void ShowTime(ActivityInfoItemInfoArg data)
        {
            // Expired activities stop any countdown and notify the item, even when the label is
            // not meant to be shown.
            if (Singleton<ActivityInfoItemManager>.Instance.GetActivityLastTime(_arg)<=0)
            {
                ClearInterval();
                _infoItemBase.OnTimeEnd();
                return;
            }
            if (!data.showTime)
            {
                _model.time.setActive(false);
                return;
            }
            ShowActivityTime(_model.time);
        }

        /// <summary>
        /// Any earlier interval is cleared first so that only one countdown updates this label. The
        /// direct refresh fills the text at once instead of after the first one-second tick.
        /// </summary>
        private void ShowActivityTime(UIText text)
        {
            ClearInterval();
            text.setActive(true);
            _timeId = TimeDriver.instance.setInterval(val =>
            {
                RefreshTimeText(text);
            },1000);
            RefreshTimeText(text);
        }

        private void RefreshTimeText(UIText text)
        {
            if (text==null)
            {
                Ctrl.localLogError("吊坠text报空");
                return;
            }
            if (_arg==null)
            {
                Ctrl.localLogError("吊坠参数arg报空");
                return;
            }
            var time = Singleton<ActivityInfoItemManager>.Instance.GetActivityLastTime(_arg);
            // The countdown ends itself when the remaining time reaches zero, so OnTimeEnd runs
            // once per expiry from this path.
            if (time<=0)
            {
                ClearInterval();
                this._infoItemBase.OnTimeEnd();
                return;
            }
            // The remaining time from the manager is formatted by TimeUtils.
            string timeStr = TimeUtils.getDayOrTimeStringByMillis2(time,false,true);
            text.setString(timeStr);
        }

        private UIElement_activityInfoItem Create(GameObject obj, Transform parent)
        {
            // The clone is a child of parent and is bound to a fresh model that is made visible.
            var go = GameObject.Instantiate(obj, parent);
            UIElement_activityInfoItem model = new UIElement_activityInfoItem();
            model.init(go);
            model.setActive(true);
            return model;
        }

        public void SetActive(bool b)
        {
            _model.setActive(b);
        }


        public void SetParent(HGameUIBase parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Releases state but keeps the GameObject, so the view can be filled again with SetData.
        /// </summary>
        public void OnExit()
        {
            Clear();
        }

        public void SetPosition(Vector2 pos)
        {
            _model.transform.anchoredPosition = pos;
            // Resets rotation on the animated child, so a reused view starts upright whatever the
            // shake animation left behind.
            _model.ani.transform.localRotation = Quaternion.identity;
        }

        public Vector2 GetPostion()
        {
            return _model.transform.anchoredPosition;
        }

        public void SetSizeData(Vector2 sizeData)
        {
            _model.transform.sizeDelta = sizeData;
        }
        

        /// <summary>
        /// Clear runs before the GameObject is destroyed, so no timer or listener callback reaches
        /// the destroyed objects.
        /// </summary>
        public void Dispose()
        {
            Clear();
            if (_model.gameObject != null)
            {
                GameObject.Destroy(_model.gameObject);
            }
        }

        /// <summary>
        /// Delayed badge callbacks dereference _arg, so the pending timeouts and the tweens on the
        /// glow and score objects are cancelled here as _arg becomes null. Tweens on other targets
        /// are not killed here.
        /// </summary>
        private void Clear()
        {
            _arg = null;
            clearAllTimeOut();
            DOTween.Kill(_model.winst_Fx_Guangdian.transform);
            DOTween.Kill(_model.winst_score_new.transform);
            DOTween.Kill(_model.winst_score_new.text);
            _isWinstAnim = false;
            ClearInterval();
            RemoveListener();
            if (_infoItemBase!=null)
            {
                _infoItemBase.OnExit();
            }
            _infoItemBase = null;
        }

        private void ClearInterval()
        {
            if (_timeId>=0)
            {
                TimeDriver.instance.clearInterval(_timeId);
                _timeId = -1;
            }
        }
        
        /// <summary>
        /// Listeners are removed by handle, and the list is emptied so a second call does nothing.
        /// </summary>
        protected void RemoveListener()
        {
            if (listenerIndexs == null)
                return;
            for (int i = 0;i<listenerIndexs.Count;++i)
            {
                int index = listenerIndexs[i];
                hme.removeListener(index);
            }
            listenerIndexs.Clear();
        }

        /// <summary>
        /// TimeDriver returns -1 when it schedules nothing, and that value is not recorded.
        /// </summary>
        private int setTimeOut(System.Action func,int delay)
        {
            int index = TimeDriver.instance.setTimeOut(func,delay);
            if (index!=-1)
            {
                _timeOutIndexSet.add(index);
            }
            return index;
        }

        private void clearTimeOut(int index)
        {
            _timeOutIndexSet.remove(index);
            TimeDriver.instance.clearTimeOut(index);
        }

        /// <summary>
        /// Cancels every recorded timeout and forgets them, the step that stops queued badge
        /// animations.
        /// </summary>
        private void clearAllTimeOut()
        {
            if (_timeOutIndexSet.length()>0)
            {
                _timeOutIndexSet.forEach((v) =>
                {
                    TimeDriver.instance.clearTimeOut(v);
                });
                _timeOutIndexSet.clear();
            }
        }

        /// <summary>
        /// Assumes SetData has attached an item object.
        /// </summary>
        public void PlayEnterLevelBetAnim(int mainRate)
        {
            _infoItemBase.PlayEnterLevelBetAnim(mainRate);
        }

        public UIElement_activityInfoItem GetModel()
        {
            return _model;
        }
    }
}
