/*
 * Base class for replaying one recorded card-game command. A command receives its record through
 * SetCommandData, acts in an overriding Execute, then calls ExecuteTimeOut. ExecuteTimeOut waits
 * for the gap to the next record's timestamp before invoking the playback callback, so the replay
 * follows the recorded pacing. Overrides must call the base Execute first; otherwise the callback
 * is never stored and never invoked.
 */
using System;
using TriPeaks;
using UnityEngine;

namespace hotfix
{
    public abstract class CardInnerCommand
    {
        /// <summary>
        /// Handle returned by TimeDriver.setTimeOut; -1 until a timer has been set.
        /// </summary>
        private int _timeoutIndex = -1;

        /// <summary>
        /// Taken from HGameC.cardRecord when the command object is constructed, not when it
        /// executes.
        /// </summary>
        protected CardRecordControl _cardRecordControl = HGameC.cardRecord;

        protected Action PlaybackHandler;

        protected CardRecordCommandData _commandData;

        /// <summary>
        /// Readable label that some commands set during Execute; stays empty for the others.
        /// </summary>
        public string Description = "";

        /// <summary>
        /// Last wait computed by ExecuteTimeOut; 0 until it runs.
        /// </summary>
        private long _delay;

        public long Delay
        {
            get { return _delay; }
        }

        public int[] GetArgs()
        {
            return this._commandData.args;
        }

        public HGameInnerPlaybackUI GetGameInner()
        {
            return (HGameInnerPlaybackUI)HGameC.card.GetGameInnerUI();
        }


        public virtual void SetCommandData(CardRecordCommandData commandData)
        {
            this._commandData = commandData;
        }

        public virtual void ExecuteRecord()
        {
        }

        public virtual void ClearRecord()
        {
        }

        public virtual void Execute(Action playback)
        {
            PlaybackHandler = playback;
        }

        /// <summary>
        /// The wait is the gap to the next record plus additional. E.g. this record at 1000 and the
        /// next at 1600, with the default 100, give 700. A wait above 1,800,000 (60*30*1000) logs
        /// an error but still waits. A wait of 0 or less invokes the callback synchronously with no
        /// timer.
        /// </summary>
        public void ExecuteTimeOut(int additional = 100)
        {
            _delay = CalculateInterval();
            _delay += additional;

            if (_delay > 0)
            {
                if (_delay > 60 * 30 * 1000)
                {
                    ShineEngine.Ctrl.localLogError("操作间隔了半小时？");
                }

                _timeoutIndex = ShineEngine.TimeDriver.instance.setTimeOut(OnTimeOut, (int)_delay);
            }
            else
            {
                PlaybackHandler?.Invoke();
            }
        }

        /// <summary>
        /// The next record is found from the control's current command index, while the gap is
        /// measured from this command's own timestamp. The last record in the list always gets a
        /// fixed 100.
        /// </summary>
        protected long CalculateInterval()
        {
            if (_cardRecordControl.GetCommandIndex == _cardRecordControl.GetSerialization.commandDataList.Count - 1)
            {
                return 100;
            }

            var nextIndex = _cardRecordControl.GetCommandIndex + 1;
            var nextTimeStamp = _cardRecordControl.GetSerialization.commandDataList.get(nextIndex).timeStamp;
            return nextTimeStamp - this._commandData.timeStamp;
        }

        private void OnTimeOut()
        {
            PlaybackHandler?.Invoke();
        }

        /// <summary>
        /// Both log methods have empty bodies, so calls to them have no effect.
        /// </summary>
        public void TestPlaybackLog(string message)
        {
        }

        public void TestPlaybackErrorLog(string message)
        {
        }
    }
}
