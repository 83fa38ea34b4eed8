/*
 * Runs a two-phase notice loop on a NotifyVerticalView. After an idle wait of _interval seconds it
 * starts a repeating timer that pushes a notice naming a random robot into the view every
 * _showWait seconds. Start supplies the format string and begins the cycle. Stop clears both
 * timers and closes the view, and Dispose also releases the view. InsetOwnNotify adds a chosen
 * notice alongside the random ones.
 */
using System;
using ShineEngine;
using UnityEngine;
using hotfix.GameNotify;


namespace hotfix
{
    public class NotifyVerticalPresenter
    {
        private NotifyVerticalView _notifyVerticalView;

        private int _interval;
        private float _showWait;
        private int _itemSpeed;

        private bool _isUseNotify;

        private string _showFormat;

        /// <summary>
        /// -1 means no timer; CleatNotifyTimeState only clears positive keys.
        /// </summary>
        private int _intervalTimeKey = -1;
        private int _timeOutTimeKey = -1;

        private SList<GRobotRankConfig> _robotRankConfigs;

        public NotifyVerticalPresenter(NotifyVerticalView notifyVerticalView)
        {
            _notifyVerticalView = notifyVerticalView;
            _notifyVerticalView.SetActive(false);

            // Defaults are a 1 s idle wait, 1 s between notices, item speed 40, and random notices
            // on.
            _interval = 1;
            _isUseNotify = true;
            _showWait = 1;
            _itemSpeed = 40;
        }

        /// <param name="isUserNotify">是否使用随机通知</param>
        /// <param name="interval">间隔时间</param>
        /// <param name="showWait">暂停时间，1秒随机播放一条通知</param>
        /// <param name="speed">移动速度</param>
        public void SetNotifyParameter(bool isUserNotify,int interval,float showWait,int speed,string showFormat)
        {
            _interval = interval;
            _isUseNotify = isUserNotify;
            _showWait = showWait;
            _itemSpeed = speed;
            _showFormat = showFormat;
            // Speed goes to the view right away; interval and wait apply the next time the cycle
            // starts.
            _notifyVerticalView.SetParameter(_itemSpeed);
        }

        public void Start(string showFormat)
        {
            _showFormat = showFormat;
            
            EnterInterval();
        }

        public void Stop()
        {
            CleatNotifyTimeState();

            _notifyVerticalView.Close();
        }

        public void Dispose()
        {
            CleatNotifyTimeState();
            _notifyVerticalView.Dispose();
            _notifyVerticalView = null;
        }

        private void CleatNotifyTimeState()
        {
            if (_timeOutTimeKey > 0)
            {
                TimeDriver.instance.clearTimeOut(_timeOutTimeKey);
                _timeOutTimeKey = -1;
            }

            if (_intervalTimeKey > 0)
            {
                TimeDriver.instance.clearTimeOut(_intervalTimeKey);
                _intervalTimeKey = -1;
            }
        }

        private void EnterInterval()
        {
            if (!_isUseNotify)
            {
                return;
            }
            CleatNotifyTimeState();
            //前半段 空闲时间
            _timeOutTimeKey = TimeDriver.instance.setTimeOut(EnterShowWait, _interval * 1000);
        }

        //后半段 显示时间
        private void EnterShowWait()
        {
            // The timeout has already fired, so its key is dropped before the repeating key is
            // stored.
            _timeOutTimeKey = -1;
            _intervalTimeKey = TimeDriver.instance.setInterval((interval) =>
            {
                InsetRandomNotify();
            }, (int) (_showWait * 1000));
        }

        //随机插入队列
        private void InsetRandomNotify()
        {
            // Ticks while offline return early without stopping the timer.
            if (!HGameC.player.hsystem.checkOnline(false))
            {
                return;
            }
            if (_robotRankConfigs == null)
            {
                // The robot list is loaded once and reused on later ticks.
                var dic = GRobotRankConfig.getGDic();
                _robotRankConfigs = dic.getValueList();
            }
            //随机一个人名
            var randomIndex = UnityEngine.Random.Range(0, _robotRankConfigs.Count);
            var config = _robotRankConfigs.get(randomIndex);
            if (_notifyVerticalView == null)
            {
                return;
            }
            _notifyVerticalView.NotifyShow(new NotifyVerticalParameter
            {
                Content = string.Format(_showFormat,config.name),
            },false);
        }

        //插入自己选择的
        public void InsetOwnNotify(NotifyVerticalParameter parameter)
        {
            // Obeys the same switch as the random notices, but the online check applies only to
            // the random ones.
            if (!_isUseNotify)
            {
                return;
            }
            if (_notifyVerticalView == null)
            {
                return;
            }
            _notifyVerticalView.NotifyShow(parameter, true);
        }
    }
}
