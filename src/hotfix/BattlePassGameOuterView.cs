/*
 * Drives the Battle Pass entry button on the outer game screen. RefreshBattlePass uses
 * BattlePassManager to decide between three cases: hide the button, show an ended activity
 * counting down to its hide time, or show a running activity with a countdown, red point and star
 * progress bar. Progress is kept as two sets of values: the _pre* fields hold what the bar last
 * showed, and _curStarNum, _curStageId and _totalStarNum hold the latest data. When the two
 * differ, RefreshProgress schedules PlayTween, which animates through every tier in between and
 * then copies the latest values into the _pre* fields. Timer keys are stored in fields, and
 * ClearTime runs before each new countdown starts so that only one interval ticks at a time.
 */
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using hotfix.BattlePass;

/// <summary>
/// BattlePass入口(处理view)
/// </summary>
namespace hotfix
{
    public class BattlePassGameOuterView
    {
        public HPlayer hme=HGameC.player;
        /// <summary>
        /// 数据与显示处理类
        /// </summary>
        private UIElement_gameOuterBattlePass _model;
        /// <summary>
        /// 活动配置
        /// </summary>
        private GActivityConfig _activityConfig;
        /// <summary>
        /// 进度条尺寸
        /// </summary>
        private Vector2 _progressSize;
        /// <summary>
        /// 当前关卡
        /// </summary>
        private int _curStageId;
        /// <summary>
        /// 最开始的倒计时文本颜色
        /// </summary>
        private Color _countDownStartColor;
        /// <summary>
        /// 是否结束状态
        /// </summary>
        private bool _isEndState;
        /// <summary>
        /// 是否开启中
        /// </summary>
        private bool _isActive;
        /// <summary>
        /// 当前档位星星数
        /// </summary>
        private long _curStarNum;
        /// <summary>
        /// 前一个档位星星数
        /// </summary>
        private long _preStarNum;
        /// <summary>
        /// 升级当前档位需要的星星数
        /// </summary>
        private long _needStarNum;
        /// <summary>
        /// 前一个档位总星星数
        /// </summary>
        private long _preTotalStarNum;
        /// <summary>
        /// 总星星数
        /// </summary>
        private long _totalStarNum;
        /// <summary>
        /// 是否已到达终点阶段
        /// </summary>
        private bool _isEndStage;
        /// <summary>
        /// 上一次关卡id
        /// </summary>
        private int _preStageId;
        /// <summary>
        /// 缓动相关
        /// </summary>
        class TweenData
        {
            /// <summary>
            /// Bar fill at the start and end of one segment, as fractions of the full bar width
            /// from 0 to 1.
            /// </summary>
            public float startProgress;
            public float endProgress;
            /// <summary>
            /// Star counts shown as the numerator; the number tween overwrites startNum while it
            /// runs.
            /// </summary>
            public int startNum;
            public int endNum;
            /// <summary>
            /// Stars needed to fill this segment's tier; it is shown as the denominator and both
            /// progress fractions are derived from it.
            /// </summary>
            public int totalNum;
        }
        /// <summary>
        /// 缓存显示当前档位的星星数
        /// </summary>
        private SList<int> _tempStarProgress = new SList<int>();
        /// <summary>
        /// Rebuilt by each PlayTween, with one entry per tier the bar passes through.
        /// </summary>
        private SList<TweenData> _tweenDataList = new SList<TweenData>();
        /// <summary>
        /// TimeDriver key of the running countdown interval; -1 means none, and ClearTime only
        /// cancels keys above 0.
        /// </summary>
        private int _intervalTimeKey = -1;
        /// <summary>
        /// Remaining milliseconds of the current countdown, lowered by 1000 on each one-second
        /// tick.
        /// </summary>
        private long _currentTime = -1;
        /// <summary>
        /// -1 means no progress tween is pending, so RefreshProgress may schedule one; a positive
        /// value is the key of the pending timer.
        /// </summary>
        private int _tweenTimer = -1;
        /// <summary>
        /// Reads the bar's full sizeDelta and the countdown's starting colour once. Later fills
        /// scale from that full width, and the colour can be restored after it turns red.
        /// RefreshLanguage runs here while _isActive is still false, so the countdown starts out
        /// showing the over text.
        /// </summary>
        public BattlePassGameOuterView(UIElement_gameOuterBattlePass model)
        {
            _model = model;
            _model.btn_battlePass.click = OnBattlePassClick;//ui入口点击事继登
            _progressSize = _model.img_progress.transform.sizeDelta;
            _countDownStartColor = _model.text_countDown.text.color;
            _model.text_open.setActive(false);
            _model.eff.setActive(false);
            RefreshLanguage();
        }

        public void Dispose()
        {
            ClearTime();
        }

        /// <summary>
        /// btnbattlepass按钮点击
        /// </summary>
        private void OnBattlePassClick()
        {
            // Leaves when offline. If the activity's hotfix bundle is not ready, it shows the
            // prompt instead of opening anything.
            if(!hme.hsystem.checkOnline(true))
                return;
            int bundleHotfixInfoID = _activityConfig.bundleHotfixInfoID;
            if (!GameC.resourceInfo.checkDelayHotfix(bundleHotfixInfoID))
            {
                DelayHotfixTool.showPromptText(bundleHotfixInfoID);
                return;
            }
            // Undoes the countdown-to-open swap that plays at the end of a filled segment, so the
            // button shows the countdown at normal scale again.
            _model.text_countDown.setActive(true);
            _model.text_open.setActive(false);
            _model.text_countDown.transform.localScale=Vector3.one;
            _model.text_open.transform.localScale=Vector3.one;
            // In the ended state the button stays visible, but clicking it opens nothing.
            if (!_isEndState)
            {
                BattlePassManager.Instance.Open(false, _activityConfig.functionID);
            }
        }

        /// <summary>
        /// 刷新通行证
        /// </summary> 
        public void RefreshBattlePass()
        {
            // The button is shown first so the branches below only need to hide it; each early
            // return either hides it or leaves it in the ended state.
            _model.setActive(true);
            var functionId = BattlePassManager.Instance.GetFunctionId();
            int activityId = -1;
            // A function id of 0 or below means no activity is running. The button then stays only
            // for an ended activity in which the player has earned at least one star.
            if (functionId <= 0)//活动结束了
            {
                _isActive=false;
                activityId = BattlePassManager.Instance.GetCanSeeActivityId();
                if (activityId > 0)//有活动数据
                {
                    _activityConfig = GActivityConfig.getG(activityId);
                    long currentTotalStarNum = BattlePassManager.Instance.GetCurrentTotalStarNum(_activityConfig.functionID);
                    if (currentTotalStarNum > 0)
                    {
                        RefreshActivityEnd();
                        return;
                    }
                    else
                    {
                        _model.setActive(false);
                        return;
                    }
                }
                else
                {
                    _model.setActive(false);
                    return;
                }
            }
            else//活动开启中
            {
                _isActive=true;
                _isEndState=false;
            }
            
            // From here the activity is running. It must pass the player's conditions, and then
            // the countdown, red point and progress are refreshed in that order.
            // RefreshCountdown's ClearTime sets a positive _tweenTimer back to -1, so
            // RefreshProgress can schedule a new tween afterwards.
            activityId = GActivityConfig.getIDByFunctionID(functionId);
            if (!HGameC.player.hactivity.CheckConditions(activityId))
            {
                _model.setActive(false);
                return;
            }
            _activityConfig = GActivityConfig.getG(activityId);
            GameC.resourceInfo.checkDelayHotfix(_activityConfig.bundleHotfixInfoID);
            _model.setActive(true);
            _curStageId = BattlePassManager.Instance.GetCurrentStageId(functionId);
            RefreshCountdown();
            RefreshRed();
            RefreshProgress();
        }

        /// <summary>
        /// 活动结束
        /// </summary>
        private void RefreshActivityEnd()
        {
            // Counts down to the activity's cantSee time rather than its end time, and hides the
            // button if that time has already passed. The bar is drawn empty with a fixed
            // denominator: 0 over 100 gives the text "0/ 100" and a fill of 0 times the full
            // width.
            _isEndState=true;
            ClearTime();
            long nowTime = DateControl.getTimeMillis();
            long endTime = ((ActivityConfig)_activityConfig).cantSeeTimeT.getNextTime();
            _currentTime = endTime - nowTime;
            if (_currentTime <= 0)
            {
                _model.setActive(false);
                return;
            }
            _model.text_countDown.text.text = GTextEnum.Text_over;
            // OnEndCountDownInterval only counts down; the text stays at the over string until the
            // button is hidden.
            _intervalTimeKey = TimeDriver.instance.setInterval(OnEndCountDownInterval, 1000);
            _model.red.setActive(false);
            long needStarNum = 0;
            int curStarNum = 100;
            _model.text_progress.setString(needStarNum + "/ " + curStarNum);
            float progress = (float)needStarNum / curStarNum;
            _model.img_progress.transform.sizeDelta = new Vector2(_progressSize.x * progress, _progressSize.y);
        }


        /// <summary>
        /// 活动结束
        /// </summary>
        /// <param name="obj"></param>
        private void OnEndCountDownInterval(int obj)
        {
            // Ticks once per second; when the remaining time reaches 0, the interval is cleared
            // and the button is hidden.
            _currentTime -= 1000;
            if (_currentTime <= 0)
            {
                _currentTime = 0;
                ClearTime();
                _model.setActive(false);
                return;
            }
        }
        
        /// <summary>
        /// 刷新倒计时
        /// </summary>
        private void RefreshCountdown()
        {
            //活动结束 停下动画
            ClearTime();
            // Nothing writes the countdown text here, so the first value appears on the first
            // tick, one second after this call.
            long nowTime = DateControl.getTimeMillis();
            long endTime = ((ActivityConfig)_activityConfig).endTimeT.getNextTime();
            _currentTime = endTime - nowTime;
            _intervalTimeKey = TimeDriver.instance.setInterval(OnCountDownInterval, 1000);
        }

        /// <summary>
        /// 清除时间
        /// </summary>
        private void ClearTime()
        {
            // Keys above 0 are live. Resetting them to -1 makes a second ClearTime call do
            // nothing.
            if (_intervalTimeKey > 0)
            {
                TimeDriver.instance.clearInterval(_intervalTimeKey);
                _intervalTimeKey = -1;
            }
            if (_tweenTimer > 0)
            {
                TimeDriver.instance.clearInterval(_tweenTimer);
                _tweenTimer = -1;
            }
        }

        /// <summary>
        /// 倒计时检测回调
        /// </summary>
        /// <param name="obj"></param>
        private void OnCountDownInterval(int obj)
        {
            // When the end time is reached, the whole entry is re-evaluated through
            // RefreshBattlePass, and only then is the over text written.
            _currentTime -= 1000;
            if (_currentTime <= 0)
            {
                _currentTime = 0;
                ClearTime();
                RefreshBattlePass();
                _model.text_countDown.text.text = GTextEnum.Text_over;
                return;
            }

            _model.text_countDown.text.text = TimeUtils.getDayOrTimeStringByMillis2(_currentTime,false,true);
            // Within the last hour (3,600,000 ms) the text turns red; otherwise the starting
            // colour is restored.
            if (_currentTime <= 3600000L)
            {
                _model.text_countDown.text.color = Color.red;
            }
            else
            {
                _model.text_countDown.text.color = _countDownStartColor;
            }
        }

        /// <summary>
        /// 刷新红点
        /// </summary>
        public void RefreshRed()
        {
            _model.red.setActive(HGameC.redPoint.has(RedPointType.BattlePassEnter));
        }

        /// <summary>
        /// 刷新进度条
        /// </summary>
        private void RefreshProgress()
        {
            var functionId = _activityConfig.functionID;
            var stageRewardItemData = BattlePassManager.Instance.GetStageRewardItemData(_activityConfig.functionID, _curStageId);
            _totalStarNum = BattlePassManager.Instance.GetCurrentTotalStarNum(_activityConfig.functionID);
            long curStarNum = 0;
            int needStarNum = 0;
            var specialBoxStarNum = BattlePassManager.Instance.GetSpecialBoxStarNum(functionId);
            // Once the total reaches the special box threshold, the bar cycles through repeating
            // tiers of the build box size. For example, with a threshold of 500, a tier of 50 and
            // 620 stars: (620 − 500) % 50 = 20, shown as 20/ 50.
            _isEndStage = _totalStarNum >=specialBoxStarNum;
            //当关卡大于终点
            if (_isEndStage)
            {
                var buildBoxStarNum = BattlePassManager.Instance.GetBuildBoxStarNum(functionId);
                curStarNum = (_totalStarNum - specialBoxStarNum) % buildBoxStarNum;
                needStarNum = buildBoxStarNum;
            }
            else
            {
                // Below that threshold, the bar shows the stars earned inside the current stage:
                // the total minus the stage's LastMaxStarNum, out of its NeedStarNum.
                curStarNum = _totalStarNum - stageRewardItemData.LastMaxStarNum;
                needStarNum = stageRewardItemData.NeedStarNum;
            }
            _needStarNum = needStarNum;
            _curStarNum = curStarNum;
            //重置播放(初始状态/星星数为0)
            if (_preStarNum == 0 || _totalStarNum == 0)
            {
                // The values saved here become the start point of the next PlayTween.
                _preStageId = _curStageId;
                this._preTotalStarNum = _totalStarNum;
                this._preStarNum = curStarNum;
            }
            //控制缓动播放频率
            else
            {
                // Otherwise nothing is drawn now. A tween is scheduled 500 ms later only when none
                // is pending or playing, and it reads the fields when it runs, so several
                // refreshes in that window animate once to the latest values.
                if (_tweenTimer == -1)
                {
                    _tweenTimer = TimeDriver.instance.setTimeOut(PlayTween, 500);
                }
                return;
            }

            _model.text_progress.setString(curStarNum + "/ " + needStarNum);
            // The fill is the fraction of stars times the full width; for example, 12/ 30 gives
            // 0.4 of the width.
            float progress = (float)curStarNum / needStarNum;
            _model.img_progress.transform.sizeDelta = new Vector2(_progressSize.x * progress, _progressSize.y);
        }

        /// <summary>
        /// 播放缓动
        /// </summary>
        private void PlayTween()
        {
            // _tempStarProgress is not cleared here; it is expected empty on entry and is cleared
            // in OnComplete.
            // 0 marks the sequence as playing, so ClearTime leaves it alone until OnComplete.
            _tweenTimer = 0;
            // _tweenDataList is reused across runs, so it is cleared first.
            _tweenDataList.clear();
            //到达终点阶段,按特殊奖池档位缓动
            if (_isEndStage)
            {
                var functionId = _activityConfig.functionID;
                var buildBoxStarNum = BattlePassManager.Instance.GetBuildBoxStarNum(functionId);
                // Counts the build-box tiers to pass, starting from the beginning of the tier the
                // bar last showed. For example, with a tier of 50, a saved count of 20 and 45 new
                // stars: ceil((45 + 20) / 50) = 2 segments, 20→50 then 0→15.
                var length = Mathf.CeilToInt((float)(_totalStarNum - _preTotalStarNum + _preStarNum) / buildBoxStarNum);
                for (int i = 0; i < length; i++)
                {
                    _tempStarProgress.add(buildBoxStarNum);
                }
            }
            //缓存显示当前档位的星星数
            else
            {
                // Adds one tier per stage, from the last shown stage through the current one
                // inclusive; the same stage at both ends gives a single segment.
                for (int curStageId = _preStageId; curStageId <= _curStageId; curStageId++)
                {
                    var stageRewardItemData = BattlePassManager.Instance.GetStageRewardItemData(_activityConfig.functionID, curStageId);
                    _tempStarProgress.add(stageRewardItemData.NeedStarNum);
                }
            }

            //将当前需要缓动的阶段存起来
            for (int i = 0; i < _tempStarProgress.Count; i++)
            {
                var tweenData = new TweenData();
                //首个缓动数据开始星星数(缓动前星星数为起始数,后续阶段星星数都是0)
                if (i == 0)
                {
                    // With more than one segment, the first fills to its tier's maximum. With only
                    // one, it goes straight from the old count to the current one; for example, 12
                    // to 20 of 30 gives progress 0.4 to about 0.67.
                    tweenData.startNum = (int)_preStarNum;
                    //当有下一进度需要播放时,缓动到最大进度
                    tweenData.endNum = (int)((_tempStarProgress.Count > 1)? _tempStarProgress[0] : _curStarNum);
                    tweenData.startProgress = (float)tweenData.startNum / _tempStarProgress[0];
                    tweenData.endProgress = (float)tweenData.endNum / _tempStarProgress[0];
                    tweenData.totalNum = _tempStarProgress[0];
                    _tweenDataList.add(tweenData);
                }
                //最终阶段, 缓动到当前星星数
                else if (i == _tempStarProgress.Count - 1)
                {
                    // Only reached when there are at least two segments, since a single segment is
                    // handled by the first branch.
                    tweenData.startNum = 0;
                    tweenData.endNum = (int)_curStarNum;
                    tweenData.startProgress = 0;
                    tweenData.endProgress = (float)tweenData.endNum / _tempStarProgress[i]; ;
                    tweenData.totalNum = _tempStarProgress[i];
                    _tweenDataList.add(tweenData);
                }
                //中间阶段, 进度条重头开始缓动到满
                else
                {
                    tweenData.startNum = 0;
                    tweenData.endNum = _tempStarProgress[i];
                    tweenData.startProgress = 0;
                    tweenData.endProgress = (float)tweenData.endNum / _tempStarProgress[i]; ;
                    tweenData.totalNum = _tempStarProgress[i];
                    _tweenDataList.add(tweenData);
                }
            }

            // Each segment takes 0.5 s, and the effect object stays visible for the whole
            // sequence.
            var duration = 0.5f;
            var sequence = DOTween.Sequence();
            _model.eff.setActive(true);
            foreach (var v in _tweenDataList)
            {
                // Snaps the text and bar to the segment's start, so each tier after the first
                // visibly restarts from empty.
                sequence.AppendCallback(() =>
                {
                    _model.text_progress.setString(v.startNum + "/ " + v.totalNum);
                    _model.img_progress.transform.sizeDelta = new Vector2(_progressSize.x * v.startProgress, _progressSize.y);
                });
                //进度条缓动
                sequence.Append(_model.img_progress.transform.DOSizeDelta(new Vector2(_progressSize.x * v.endProgress, _progressSize.y), duration));
                //数字缓动
                sequence.Join(DOTween.To(delegate() { return v.startNum; }, delegate (int x) 
                {
                    v.startNum = x;
                    _model.text_progress.setString(v.startNum + "/ " + v.totalNum);
                }, v.endNum, duration));
                // After a segment that ends full, the countdown shrinks to zero and the open text
                // grows in to replace it. The activeSelf check stops the swap from running again
                // once the countdown has been hidden.
                sequence.AppendCallback(() =>
                {
                    //需要触发倒计时
                    if (v.endProgress >= 1 && _model.text_countDown.gameObject.activeSelf)
                    {
                        _model.text_countDown.transform.DOScale(0, 0.5f).OnComplete(() =>
                        {
                            _model.text_countDown.setActive(false);
                            _model.text_open.setActive(true);
                            _model.text_open.transform.localScale = Vector3.zero;
                            _model.text_open.transform.DOScale(Vector3.one, 0.5f);
                        });
                    }
                });
            }
            // Saves the displayed state as the new _pre* values and sets _tweenTimer back to -1,
            // which lets RefreshProgress schedule the next tween.
            sequence.OnComplete(() =>
            {
                _model.eff.setActive(false);
                _preStarNum = _curStarNum;
                _tempStarProgress.clear();
                this._preTotalStarNum = _totalStarNum;
                _preStageId = _curStageId;
                _tweenTimer = -1;
            });
        }

        /// <summary>
        /// 测试
        /// </summary>
        private void Test()
        {
            // Fills _tempStarProgress with three fixed tiers and sets 12 current stars before
            // calling PlayTween. PlayTween then adds its own computed tiers to the same list.
            _tempStarProgress.clear();
            _tempStarProgress.add(30);
            _tempStarProgress.add(40);
            _tempStarProgress.add(50);

            _needStarNum = 30;
            _curStarNum = 12;
            PlayTween();
        }

        /// <summary>
        /// 刷新通行证文本语言
        /// </summary>
        public void RefreshLanguage()
        {
            // A running activity's countdown text is rewritten every second, so only the ended
            // state needs its text set here.
            if (!_isActive)
            {
                _model.text_countDown.setString(GTextEnum.Text_over);
            }
            _model.text_open.setString(GTextEnum.DriftingOpen);
        }

        /// <summary>
        /// 通行证新手引导
        /// </summary>
        public void ShowGuide()
        {
            if(!hme.hsystem.checkOnline(false))
                return;
            // Fires the guide event only when a function id exists and the player's level equals
            // the activity's open level exactly. It therefore triggers at that one level and not
            // above it.
            var functionId = BattlePassManager.Instance.GetFunctionId(true,true);
            if(functionId <= 0)
                return;
            var activityId=GActivityConfig.getIDByFunctionID(functionId);
            var activityConfig = GActivityConfig.getG(activityId);
            if (HGameC.player.hrole.getNormalLeveLevel() == activityConfig.openLevel)
            {
                GameC.guide.triggerEvent(UIEventName.BattlePassEnter);
            }
        }
    }
}
