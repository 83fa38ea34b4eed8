/*
 * Gives maze prop actions a shared lifecycle: Init stores a finish callback, subclasses schedule
 * their steps through setTimeOut, and ActionOver cancels every pending timer, marks the action
 * finished and fires the callback.
 */
using ShineEngine;
using UnityEngine;
using System;

namespace hotfix
{
    /// <summary>
    /// Plain data bundle of ids, a target position and the affected cells.
    /// </summary>
    public class ExcavateMazePropBaseAction
    {
        public int funcId;
        public int id;
        public int x;
        public int y;

        public SList<ExcavateMazeItemData> list;
    }

    public class ExcavateMazePropBase
    {
        public HPlayer hme = HGameC.player;

        public Action _finishCb;
        public bool isFinish = false;

        public virtual void Init(Action finishCb = null)
        {
            this._finishCb = finishCb;
            this.isFinish = false;
        }


        public virtual void UpdateView(int stpe)
        {
        }

        public virtual void ExecuteAction()
        {
        }

        public virtual void ActionOver()
        {
            clearAllTimeOut();
            isFinish = true;
            _finishCb?.Invoke();
            // Clearing the callback makes any later ActionOver call finish without invoking it
            // again.
            _finishCb = null;
        }

        #region TimeOut

        /// <summary>
        /// Indexes of timers started through setTimeOut, kept so ActionOver can cancel them.
        /// </summary>
        private IntSet _timeOutIndexSet = new IntSet();

        protected int setTimeOut(Action func, int delay)
        {
            int index = TimeDriver.instance.setTimeOut(func, delay);
            // An index of -1 is not recorded.
            if (index != -1)
            {
                _timeOutIndexSet.add(index);
            }
            return index;
        }

        protected void clearTimeOut(int index)
        {
            _timeOutIndexSet.remove(index);
            TimeDriver.instance.clearTimeOut(index);
        }

        protected void clearAllTimeOut()
        {
            if (_timeOutIndexSet.length() > 0)
            {
                _timeOutIndexSet.forEach((v) =>
                {
                    TimeDriver.instance.clearTimeOut(v);
                });
                _timeOutIndexSet.clear();
            }
        }

        #endregion
    }
}
