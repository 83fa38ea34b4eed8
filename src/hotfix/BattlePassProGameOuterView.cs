/*
 * Drives the Battle Pass Pro entry button on the outer game screen for one fixed activity config.
 * RefreshBattlePass hides the button and shows it again only when the player can join the activity
 * and has data for it. InitBtnState then shows either a reward badge with the count of claimable
 * stages or a countdown to the activity's end. When stars were gained since the cached count, a
 * "+N" label appears 1.5 s later, floats up and fades out. ClearTime cancels both stored timers,
 * and it runs before a new countdown starts and when the button stays hidden.
 */
using DG.Tweening;
using ShineEngine;
using UnityEngine;

/// <summary>
/// BattlePassro入口(处理view)
/// </summary>
namespace hotfix
{
    public class BattlePassProGameOuterView
    {
        public HPlayer hme=HGameC.player;
        /// <summary>
        /// 数据与显示处理类
        /// </summary>
        private UIElement_gameOuterBattlePassPro _model; 
        /// <summary>
        /// 活动配置
        /// </summary>
        private GActivityConfig _activityConfig; 
        /// <summary>
        /// -1 means no star animation is pending; any other value blocks scheduling a second one
        /// until PlayStarAnimator runs.
        /// </summary>
        private int _tweenTimer=-1;

        public BattlePassProGameOuterView(UIElement_gameOuterBattlePassPro model)
        { 
            _model = model;
            _model.Button.click = OnClickBtnBattlePassPro;
        }

        public void Dispose()
        {
            ClearTime();
            // After Dispose the model is null; SetActive and the fade's OnComplete both check for
            // that.
            _model = null;
        }

        public int GetActivityId()
        {
            // Returns 0 until RefreshBattlePass has loaded a config.
            return _activityConfig?.id ?? 0;
        }

        public int GetBundleHotfixInfoID()
        {
            return _activityConfig?.bundleHotfixInfoID ?? 0;
        }

        public void SetActive(bool active)
        {
            // Skips the call when the object is already in the requested state.
            if (_model != null && _model.gameObject.activeSelf != active)
            {
                _model.setActive(active);
            }
        }

        /// <summary>
        /// 刷新通行证
        /// </summary>
        public void RefreshBattlePass()
        {
            SetActive(false);
            // The config is loaded before the eligibility check, so GetActivityId and
            // GetBundleHotfixInfoID return a value even when the button stays hidden.
            _activityConfig = GActivityConfig.getG(539);
            if (!hme.hactivity.checkCanJoinActivityForG(539) || !hme.battlePassPro.HasData(_activityConfig.functionID))
            {
                ClearTime();
                return;
            }

            SetActive(true);
            GameC.resourceInfo.checkDelayHotfix(_activityConfig.bundleHotfixInfoID);
            InitBtnState();
        }

        /// <summary>
        /// 初始化按钮状态
        /// </summary>
        private void InitBtnState() 
        {
            _model.addStarRoot.setActive(false);
            var redPointStatus = HGameC.redPoint.has(RedPointType.BattlePassProEnter);
            int functionId = _activityConfig.functionID;
            var rewardStage = hme.battlePassPro.HasReceiveReward(functionId);
            //有未领取的阶段奖励
            _model.rewardRoot.setActive(rewardStage > 0);
            // Exactly one of the reward badge and the countdown is shown.
            _model.countDownRoot.setActive(rewardStage<=0);
            if (rewardStage > 0)
            {
                _model.Text_num.setString(rewardStage.ToString());
                var totalStarNum = hme.battlePassPro.GetCurrentTotalStarNum(functionId);
                var cacheStarNum = hme.battlePassPro.CacheStartNumMap.get(functionId);
                // Stars gained since the cached count; for example, 35 total with 20 cached shows
                // +15. A result of zero or less leaves the label unchanged and schedules no
                // animation.
                var addStarNum = totalStarNum - cacheStarNum;
                if (addStarNum > 0)
                {
                    _model.Text_starNum.setString($"+{addStarNum}");
                    if (_tweenTimer == -1)
                    {
                        _tweenTimer = TimeDriver.instance.setTimeOut(PlayStarAnimator, 1500);
                    }
                }

            }
            else
            {
                RefreshCountdown();
            }
        }
        /// <summary>
        /// 播放星星动画
        /// </summary>
        private void PlayStarAnimator()
        {
            // Cleared first so a later InitBtnState can schedule the animation again.
            _tweenTimer = -1;
            _model.addStarRoot.setActive(true);
            
            var cg = _model.addStarRoot.transform.gameObject.GetComponent<CanvasGroup>();
            cg.alpha = 1;
            // The label starts fully opaque at y 96. Over 1.5 s it moves to y 26 while its alpha
            // drops to 0, and then it is hidden.
            _model.addStarRoot.transform.anchoredPosition = new Vector2(0, 96);
            
            _model.addStarRoot.transform.DOAnchorPosY(26,1.5f);
            DOTween.To(()=>1,x=>cg.alpha=x,0f,1.5f).OnComplete(() =>
            {
                if (_model != null)
                    _model.addStarRoot.setActive(false);
            });
        }
        /// <summary>
        /// 刷新倒计时
        /// </summary>
        private void RefreshCountdown()
        {
            //活动结束 停下动画
            ClearTime();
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
            if (_intervalTimeKey > 0)
            {
                TimeDriver.instance.clearInterval(_intervalTimeKey);
                _intervalTimeKey = -1;
            }
            if (_tweenTimer > 0)
            {
                TimeDriver.instance.clearTimeOut(_tweenTimer);
                _tweenTimer = -1;
            }
        }
        private int _intervalTimeKey = -1;
        private long _currentTime = -1;
        /// <summary>
        /// 倒计时检测回调
        /// </summary>
        /// <param name="obj"></param>
        private void OnCountDownInterval(int obj)
        {
            // At zero the entry is re-evaluated, which hides it if the player can no longer join.
            _currentTime -= 1000;
            if (_currentTime <= 0)
            {
                _currentTime = 0;
                ClearTime();
                RefreshBattlePass();
                return;
            }
            _model.Text_countDown.setString(TimeUtils.getDayOrTimeStringByMillis2(_currentTime,false,true)); 
        }

        /// <summary>
        /// BtnBattlePassPro按钮点击
        /// </summary>
        private void OnClickBtnBattlePassPro()
        {
            if (!hme.hsystem.checkOnline(true))
                return;
            // Does nothing when offline. If the activity's hotfix bundle is not ready, a prompt is
            // shown instead of the window.
            int bundleHotfixInfoID = _activityConfig.bundleHotfixInfoID;
            if (!GameC.resourceInfo.checkDelayHotfix(bundleHotfixInfoID))
            {
                DelayHotfixTool.showPromptText(bundleHotfixInfoID);
                return;
            }
            HGameUI.battlePassPro.Open(false,_activityConfig.functionID);
        }

    }
}
