/*
 * Base for one entry in a list of activity info items, shown when entering a level or after a
 * game. It holds the arg, UI element and parent, and it tracks listener handles, an interval
 * handle and timeout handles so that OnExit or Dispose can release them together. Subclasses
 * override RegisterListener, which runs from the constructor before SetData, then SetData,
 * RefreshUI and the open-animation hooks. Callers read IsPlaying to learn when an animation has
 * ended. It also provides tween helpers, a flying-icon effect, the shared string-int cache and the
 * current entry rate.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class ActivityInfoItemInfoArg
    {
        /// <summary>
        /// IsOpen checks this id only when isActivity is true; otherwise it checks functionId.
        /// </summary>
        public int activityId;
        /// <summary>
        /// 活动开启，功能开启
        /// </summary>
        public bool isActivity;
        /// <summary>
        /// activityId等于开启
        /// </summary>
        public int functionId;
        /// <summary>
        /// 配置表
        /// </summary>
        public GActivityInfoListConfig config;
        /// <summary>
        /// 进关赢利消耗
        /// </summary>
        public bool isEnter;
        /// <summary>
        /// 小红点
        /// </summary>
        public bool isRed;
        /// <summary>
        /// 赢利
        /// </summary>
        public bool isWin;
        /// <summary>
        /// 关卡赢利数据
        /// </summary>
        public LevelWinningActivityItem winstData;
        /// <summary>
        /// 图标飞翔起点
        /// </summary>
        public Transform flyStart;
        /// <summary>
        /// 是否显示剩余时间信息
        /// </summary>
        public bool showTime = true;
    }

    /// <summary>
    /// Base item: a click either jumps to a configured UI or shows a tip, and timed work is tracked
    /// so it can be cancelled on exit.
    /// </summary>
    public class ActivityInfoItemBase
    {
        protected ActivityInfoItemInfoArg _arg;
        protected ActivityInfoItemView _parentView;
        protected UIElement _element;
        protected HGameUIBase _parent;
        protected Transform _itemParent;

        /// <summary>
        /// Handles returned by hme.addListener, kept so that RemoveListener can unregister every
        /// one of them.
        /// </summary>
        protected List<int> listenerIndexs;

        public bool isDispose { get { return _isDiespos; } }
        private bool _isDiespos;

        /// <summary>
        /// Set by subclasses while an open animation runs and cleared just before the completion
        /// callback.
        /// </summary>
        protected bool _isPlaying;
        public bool IsPlaying { get { return _isPlaying; } }

        /// <summary>
        /// Set by the big-prize item when the first-pass doubling applies; it decides whether the
        /// entry-bet pulse plays.
        /// </summary>
        protected bool _isFirstWinDouble;

        /// <summary>
        /// As a field initializer, this is set before the constructor body runs, so AddListener can
        /// use it from RegisterListener.
        /// </summary>
        public HPlayer hme = HGameC.player;


        /// <summary>
        /// RegisterListener is virtual and called here, so an override runs before the subclass's
        /// constructor body and before SetData. Its handlers must cope with unset data.
        /// </summary>
        public ActivityInfoItemBase()
        {
            listenerIndexs = new List<int>();
            RegisterListener();
        }

        protected virtual void RegisterListener()
        {
        }

        /// <summary>
        /// Records the index so that the listener can later be removed by RemoveListener.
        /// </summary>
        protected void AddListener(int eventType, Action<object> cb)
        {
            int index = hme.addListener(eventType, cb);
            listenerIndexs.Add(index);
        }

        /// <summary>
        /// Clears the disposed flag so an item can take new data. Listeners that Dispose or OnExit
        /// removed are not added again here.
        /// </summary>
        public virtual void SetData(ActivityInfoItemInfoArg arg, UIElement element)
        {
            _arg = arg;
            _element = element;
            _isDiespos = false;
        }
        public void SetParent(HGameUIBase parent, Transform itemParent, ActivityInfoItemView view)
        {
            _parent = parent;
            _itemParent = itemParent;
            _parentView = view;
        }

        public virtual void RefreshUI()
        {

        }

        public virtual void PlayEndGameOpenAnim(Action cb = null)
        {
            _isPlaying = false;
            cb?.Invoke();
        }

        public virtual void PlayEnterLevelOpenAnim(Action cb = null)
        {
            _isPlaying = false;
            cb?.Invoke();
        }

        /// <summary>
        /// Uses the item's own config icon when one is set, and otherwise the function config's
        /// drawIcon. If neither exists, nothing is loaded.
        /// </summary>
        public virtual void InitIcon(ShineEngine.UIImageLoader icon)
        {
            if (string.IsNullOrEmpty(_arg.config.icon))
            {
                GFunctionConfig config = GFunctionConfig.getG(_arg.functionId);
                if (config != null)
                {
                    icon.load(config.drawIcon);
                }
            }
            else
            {
                icon.load(_arg.config.icon);
            }
        }

        /// <summary>
        /// Activities are checked through the activity module and functions through the function
        /// event group; the item is open only if the chosen check passes.
        /// </summary>
        public bool IsOpen()
        {
            if (_arg.isActivity)
            {
                if (!hme.hactivity.checkCanJoinActivityForG(_arg.activityId))
                {
                    return false;
                }
            }
            else
            {
                if (!hme.funEventGroup.isEventOpen(_arg.functionId, -1, true))
                {
                    return false;
                }
            }
            return true;
        }

        #region 计时器
        /// <summary>
        /// Timeout handles still pending, so that clearAllTimeOut can cancel them.
        /// </summary>
        private IntSet _timeOutIndexSet = new IntSet();/// 延时索引

        protected int _timeId = -1;
        /// <summary>
        /// A returned index of -1 is not stored, since there is nothing to cancel.
        /// </summary>
        protected int setTimeOut(Action func, int delay)
        {
            int index = TimeDriver.instance.setTimeOut(func, delay);
            if (index != -1)
                _timeOutIndexSet.add(index);
            return index;
        }
        protected void clearTimeOut(int index)
        {
            _timeOutIndexSet.remove(index);
            TimeDriver.instance.clearTimeOut(index);
        }
        /// <summary>
        /// Destroys fly icons that are still hidden and waiting for their timeout, then cancels
        /// every pending timeout. Icons already in flight have left the pending list and destroy
        /// themselves when their path ends.
        /// </summary>
        protected void clearAllTimeOut()
        {
            for (int i = 0; i < _pendingFlyIcons.Count; i++)
            {
                if (_pendingFlyIcons[i] != null)
                    GameObject.Destroy(_pendingFlyIcons[i]);
            }
            _pendingFlyIcons.Clear();
            if (_timeOutIndexSet.length() > 0)
            {
                _timeOutIndexSet.forEach((v) =>
                {
                    TimeDriver.instance.clearTimeOut(v);
                });
                _timeOutIndexSet.clear();
            }
        }
        /// <summary>
        /// Only one interval runs per item. The callback also fires once with 0 right away, so the
        /// first display does not wait a second.
        /// </summary>
        protected void IntervalTime(Action<int> cb = null)
        {
            ClearInterval();
            _timeId = TimeDriver.instance.setInterval((val) =>
            {
                cb?.Invoke(val);
            }, 1000);
            cb?.Invoke(0);
        }
        #endregion


        #region 子类调用

        /// <summary>
        /// Expiry is handled as a full Dispose, so later clicks are ignored.
        /// </summary>
        public virtual void OnTimeEnd()
        {
            Dispose();
        }

        /// <summary>
        /// A jump to a UI takes priority; the tip is shown only when no jump happens.
        /// </summary>
        public virtual void OnClick()
        {
            if (isDispose)
                return;

            if (!JumpUI())
                ShowTip();
        }

        /// <summary>
        /// Uses enterTip on level entry and endGameTip otherwise; an empty tip shows nothing.
        /// </summary>
        protected virtual void ShowTip()
        {
            string tip = _arg.isEnter ? _arg.config.enterTip : _arg.config.endGameTip;

            if (string.IsNullOrEmpty(tip))
                return;

            HGameUI.commonItemTips.showTips(_parent, 0, _element.transform.parent.gameObject, null, null, (int)CommonItemTips.TipType.Activity_info_enter,
                tip);
        }

        /// <summary>
        /// A jump happens only on entry, when the config allows it with a positive UI id, and only
        /// if that UI exists and is an HGameUIBase. It opens that UI with this functionId.
        /// </summary>
        protected virtual bool JumpUI()
        {
            bool result = false;

            //只能进关
            if (!_arg.isEnter)
                return result;

            if (_arg.config.isJump && _arg.config.jumpUI > 0)
            {
                GameUIBase ui = HGameC.ui.getUIByID(_arg.config.jumpUI);
                if (ui != null)
                {
                    HGameUIBase currentUI = ui as HGameUIBase;

                    if (currentUI != null)
                    {
                        currentUI.Open(false, _arg.functionId);
                        return true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Runs the same cleanup as Dispose but leaves isDispose false, so the item still responds
        /// to clicks.
        /// </summary>
        public virtual void OnExit()
        {
            ClearInterval();
            RemoveListener();

            clearAllTimeOut();
        }

        public virtual void Dispose()
        {
            ClearInterval();
            RemoveListener();

            clearAllTimeOut();
            _isDiespos = true;
        }

        /// <summary>
        /// -1 marks that no interval is running.
        /// </summary>
        protected void ClearInterval()
        {
            if (_timeId >= 0)
            {
                TimeDriver.instance.clearInterval(_timeId);
                _timeId = -1;
            }
        }
        protected void RemoveListener()
        {
            for (int i = 0; i < listenerIndexs.Count; i++)
            {
                int index = listenerIndexs[i];
                hme.removeListener(index);
            }
            listenerIndexs.Clear();
        }

        #endregion

        #region 动画

        /// <summary>
        /// Starts from zero scale, overshoots to 1.2x and settles at 1x, each step taking dt. The
        /// default gives 0.6s in total.
        /// </summary>
        public void ScaleAnim(Transform tran, float dt = 0.3f, Action cb = null)
        {
            tran.gameObject.SetActive(true);
            tran.localScale = Vector3.zero;
            tran.DOScale(Vector3.one * 1.2f, dt).OnComplete(() =>
            {
                tran.DOScale(Vector3.one, dt).OnComplete(() =>
                {
                    cb?.Invoke();
                });
            });
        }

        /// <summary>
        /// framAction receives the current value and the absolute step since the previous frame.
        /// For example, tweening 0 to 10 through 3, 7 and 10 reports steps 3, 4 and 3.
        /// </summary>
        public void NumChangeAnim(int start, int end, float dt, Action<int, int> framAction = null, Action cb = null)
        {
            int num = start;
            int disValue = 0;
            DOTween.To(() => { return start; }, x =>
                 {
                     disValue = Math.Abs(num - x);
                     num = x;
                     framAction?.Invoke(x, disValue);
                 }, end, dt).OnComplete(() =>
                 {
                     cb?.Invoke();
                 });
        }

        /// <summary>
        /// 晃动
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public Tween PlayShakeAni(GameObject obj)
        {
            Tween t = null;

            Vector3 q = obj.transform.localRotation.eulerAngles;
            q = new Vector3(q.x, q.y, q.z);
            t = obj.transform.DOLocalRotate(new Vector3(q.x, q.y, q.z + 20), 0.1f).SetEase(Ease.Linear).OnComplete(() =>
            {
                obj.transform.DOLocalRotate(new Vector3(q.x, q.y, q.z - 20), 0.1f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    obj.transform.DOLocalRotate(new Vector3(q.x, q.y, q.z), 0.1f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        t = null;
                    });
                });
            });

            return t;
        }


        /// <summary>
        /// Tweens an integer from curValue to toValue over 0.5s and passes each value to framCb as
        /// a float.
        /// </summary>
        public void PlayProgressAnim(int curValue, int toValue, int maxValue, Action<float> framCb = null, Action cb = null)
        {
            int curNum = curValue;
            DOTween.To(() => { return curNum; }, x =>
            {
                curNum = x;
                framCb?.Invoke(curNum);
            }, toValue, 0.5f).OnComplete(() =>
            {
                cb?.Invoke();
            });
        }

        /// <summary>
        /// 奖励图标飞翔动画
        /// </summary>
        protected void FlyIconAnim(string icon, Vector3 startTran, Transform endTran, Transform parent, Action cb = null, int num = 10)
        {
            FlyIcon(startTran, endTran, parent, icon, () =>
            {
                cb?.Invoke();
            }, num);
        }

        /// <summary>
        /// With an empty icon, the callback runs at once and nothing is spawned. Otherwise num
        /// hidden icons are placed within 0.5 units of start and revealed one after another, each
        /// flying along a curve through a random midpoint to end.
        /// </summary>
        private void FlyIcon(Vector3 start, Transform end, Transform parent, string icon, System.Action callback, int num = 10)
        {
            if (string.IsNullOrEmpty(icon))
            {
                callback?.Invoke();
                return;
            }
            for (int i = 0; i < num; i++)
            {
                GameObject obj = new GameObject("sourceIcon");
                obj.transform.SetParent(parent);
                obj.AddComponent<ImageLoader>().load(icon);
                Transform trans = obj.transform;

                trans.position = start + RandomPosition(0.5f, 0.5f);
                trans.localScale = Vector3.one;
                obj.SetActive(false);
                // Tracked until it is revealed, so that clearAllTimeOut can destroy icons that
                // have not launched yet.
                _pendingFlyIcons.Add(obj);

                setTimeOut(() =>
                {
                    _pendingFlyIcons.Remove(obj);
                    obj.SetActive(true);

                    Vector3 t = trans.position;
                    Vector3 mid = t + RandomPosition(1f, 1.5f);

                    var wayPoints = new Vector3[] { t, mid, end.position };
                    // end.position is read when the icon launches, so a moving target is followed
                    // only up to that moment.
                    trans.DOPath(wayPoints, duration, PathType.CatmullRom, PathMode.Full3D, 10).SetEase(Ease.InCirc).OnComplete(() =>
                        {
                            //震动
                            VibrationControl.play(VibrationType.Medium);
                            end.DOScale(Vector3.one * 1.2f, 0.1f).OnComplete(() =>
                            {
                                end.DOScale(Vector3.one, 0.1f);
                            });
                            GameObject.Destroy(obj);
                        });
                }, (int)(i * interval * 1000 + delay * 1000));
            }
            // With 10 icons: the last one launches at 0.46s and lands at 2.46s, and this callback
            // fires at (10 × 0.05 + 2) × 1000 = 2500ms, after every icon has landed.
            setTimeOut(() =>
              {
                  callback?.Invoke();
              }, (int)((num * interval + duration) * 1000));
        }

        /// <summary>
        /// Flight time of each icon, in seconds.
        /// </summary>
        float duration = 2f;
        float delay = 0.01f;
        /// <summary>
        /// Seconds between icon launches; the delay above is added to every launch.
        /// </summary>
        float interval = 0.05f;
        private List<GameObject> _pendingFlyIcons = new List<GameObject>();

        protected Vector3 RandomPosition(float deltaX, float deltaY)
        {
            // The Vector2 is widened to a Vector3 with z set to zero, so the offset stays in the
            // plane.
            Vector2 position = new Vector2(MathUtils.randomRangeF(-deltaX, deltaX), MathUtils.randomRangeF(-deltaY, deltaY));
            return position;
        }

        #endregion


        /// <summary>
        /// The cache lives in the ActivityInfoItemManager singleton, so values outlive this item.
        /// Each subclass prefixes its keys with functionId.
        /// </summary>
        protected void SetStringIntMap(string key, int intValue)
        {
            ActivityInfoItemManager.Instance.SetStringIntMapData(key, intValue);
        }

        protected int GetStringIntMap(string key)
        {
            return ActivityInfoItemManager.Instance.GetStringIntMapData(key);
        }




        #region 进关翻倍
        virtual public void PlayEnterLevelBetAnim(int mainRate) { }

        Vector3 _tempBetScale = Vector3.zero;
        /// <summary>
        /// The scale is captured on the first call, so a call during an earlier pulse does not grow
        /// the object from an enlarged size. It pulses to 1.4x and back in 0.25s each, with the
        /// effect visible meanwhile.
        /// </summary>
        public void PlayBetAnim(Transform betObj, GameObject effect_bet)
        {
            if (_tempBetScale == Vector3.zero)
            {
                _tempBetScale = betObj.localScale;
            }
            effect_bet.SetActive(true);
            betObj.DOScale(_tempBetScale * 1.4f, 0.25f).OnComplete(() =>
            {
                betObj.DOScale(_tempBetScale, 0.25f).OnComplete(() =>
                {
                    //10.87想要的效果是中间放大，最后回来
                    effect_bet.SetActive(false);
                });
            });
        }

        /// <summary>
        /// A positive current function id from multiCore means its own entry rate applies.
        /// Otherwise the role's main entry rate is used.
        /// </summary>
        protected int GetEnterRate()
        {
            int funtionId = hme.multiCore.GetCurrFuncId();
            if (funtionId > 0)
            {
                return hme.multiCore.GetEnterRate(funtionId);
            }
            else
            {
                return (int)hme.hrole.mainEnterRate;
            }
        }

        /// <summary>
        /// Uses the same source choice as GetEnterRate.
        /// </summary>
        protected bool GetIsFirstPass()
        {
            var funtionId = hme.multiCore.GetCurrFuncId();
            if (funtionId > 0)
            {
                return hme.multiCore.IsFirstPass();
            }
            else
            {
                return hme.hrole.getHPartData().isFirstPass;
            }
        }

        #endregion

    }
}
