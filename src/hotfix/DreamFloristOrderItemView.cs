/*
 * Runs a countdown label for an order that updates once per second, next to a serializable record
 * of an order id, a state and two millisecond times. SetInterval cancels any earlier timer and
 * draws the starting value at once. It then registers a 1000 ms interval that subtracts the
 * reported delay and redraws. Close and Dispose both cancel that timer, so a view can be reused by
 * calling SetInterval again.
 */
using System;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix {
    [Serializable]
    public class DreamFloristOrderCacheData {
        public int OrderId;
        public int State;
        public long nextRefreshOrderTime;
        public long orderFinalTime;
    }

    public class DreamFloristOrderItemView {

        public int Index;
        private UIText _uiText;
        long _curTime;
        private int _timeKey = -1;

        public void Dispose() {
            ClearTimeKey();
        }

        public void Close() {
            ClearTimeKey();
        }

        private void ClearTimeKey() {
            // A key of zero or less means no timer is running, which is why the reset value is -1.
            if (_timeKey > 0) {
                TimeDriver.instance.clearInterval(_timeKey);
                _timeKey = -1;
            }
        }
        
        public void SetInterval(UIText text,long curTime) {
            ClearTimeKey();
            _uiText = text;
            _curTime = curTime;
            RefreshTurnTime(_curTime);
            
            _timeKey = TimeDriver.instance.setInterval((delay) => {
                _curTime-= delay;
                RefreshTurnTime(_curTime);
            }, 1000);
        }

        private void RefreshTurnTime(long time) {
            // Once the remaining time passes zero, the label stays at zero instead of showing a
            // negative time.
            if (time <= 0) {
                time = 0;
            }
            _uiText.setString(TimeUtils.getDayOrTimeStringByMillis2(time, false, true) + "");
        }
    }
}
