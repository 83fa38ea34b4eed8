/*
 * Sorting helpers for the resident and task config lists shown in the UI. Both comparators read
 * each entry's state from the LteResidentSysControl caches and rank entries into three bands by
 * the states' enum order, then by ascending id within a band. When both entries have the same
 * state, every branch falls back to id order, so with empty caches (every state None) the list is
 * simply sorted by id.
 */
using Game;
using ShineEngine;
using UnityEngine;

namespace Hotfix
{
    /// <summary>
    /// Holds only static methods and keeps no state of its own.
    /// </summary>
    public class LteResidentSysUtils
    {
        // 居民数据排序
        public static void ResidentSort(SList<GLteResidentInfoConfig> _sList)
        {
            // A null or empty list is left untouched.
            if (_sList == null || _sList.length() <= 0)
                return;

            _sList.sort((GLteResidentInfoConfig a, GLteResidentInfoConfig b) =>
            {
                // The singleton is fetched on every comparison; without it the comparison falls
                // back to id order.
                var sys = Singleton<LteResidentSysControl>.Instance;
                if (sys == null)
                    return a.id - b.id;
                int state1 = (int)sys.GetResidentState(a.id);
                int state2 = (int)sys.GetResidentState(b.id);
                // First band: states at or above Unlock. Example: resident 9 in that band sorts
                // before resident 2 whose state is NotGot.
                if (state1 >= (int)LteResidentState.Unlock || state2 >= (int)LteResidentState.Unlock)
                {
                    if (state1 >= (int)LteResidentState.Unlock && state2 < (int)LteResidentState.Unlock)
                        return -1;
                    else if (state1 < (int)LteResidentState.Unlock && state2 >= (int)LteResidentState.Unlock)
                        return 1;
                    else if (state1 >= (int)LteResidentState.Unlock && state2 >= (int)LteResidentState.Unlock)
                    {
                        return a.id - b.id;
                    }
                }

                // Second band: states from NotGot up to, but not including, Unlock; these come
                // before anything below NotGot.
                if ((state1 < (int)LteResidentState.Unlock && state1 >= (int)LteResidentState.NotGot) || (state2 < (int)LteResidentState.Unlock && state2 >= (int)LteResidentState.NotGot))
                {
                    if ((state1 < (int)LteResidentState.Unlock && state1 >= (int)LteResidentState.NotGot) && state2 < (int)LteResidentState.NotGot)
                        return -1;
                    else if (state1 < (int)LteResidentState.NotGot && (state2 < (int)LteResidentState.Unlock && state2 >= (int)LteResidentState.NotGot))
                        return 1;
                    else if ((state1 < (int)LteResidentState.Unlock && state1 >= (int)LteResidentState.NotGot) && state2 < (int)LteResidentState.Unlock)
                    {
                        return a.id - b.id;
                    }
                }
                // Both entries below NotGot, or any case not caught above, sort by ascending id.
                return a.id - b.id;
            });
        }

        // 居民任务数据排序
        public static void ResidentTaskSort(SList<GLteResidentTaskConfig> _sList)
        {
            // A null or empty list is left untouched.
            if (_sList == null || _sList.length() <= 0)
                return;

            _sList.sort((GLteResidentTaskConfig a, GLteResidentTaskConfig b) =>
            {
                var sys = Singleton<LteResidentSysControl>.Instance;
                if (sys == null)
                    return a.id - b.id;
                int state1 = (int)sys.GetResidentTaskState(a.id);
                int state2 = (int)sys.GetResidentTaskState(b.id);
                // First band: task states at or above OnGoing, ordered by id among themselves.
                if (state1 >= (int)LteResidentTaskState.OnGoing || state2 >= (int)LteResidentTaskState.OnGoing)
                {
                    if (state1 >= (int)LteResidentTaskState.OnGoing && state2 < (int)LteResidentTaskState.OnGoing)
                        return -1;
                    else if (state1 < (int)LteResidentTaskState.OnGoing && state2 >= (int)LteResidentTaskState.OnGoing)
                        return 1;
                    else if (state1 >= (int)LteResidentTaskState.OnGoing && state2 >= (int)LteResidentTaskState.OnGoing)
                    {
                        return a.id - b.id;
                    }
                }

                // Second band: states from CanNotCD up to, but not including, OnGoing; these come
                // before any state below CanNotCD.
                if ((state1 < (int)LteResidentTaskState.OnGoing && state1 >= (int)LteResidentTaskState.CanNotCD) || (state2 < (int)LteResidentTaskState.OnGoing && state2 >= (int)LteResidentTaskState.CanNotCD))
                {
                    if ((state1 < (int)LteResidentTaskState.OnGoing && state1 >= (int)LteResidentTaskState.CanNotCD) && state2 < (int)LteResidentTaskState.CanNotCD)
                        return -1;
                    else if (state1 < (int)LteResidentTaskState.CanNotCD && (state2 < (int)LteResidentTaskState.OnGoing && state2 >= (int)LteResidentTaskState.CanNotCD))
                        return 1;
                    else if ((state1 < (int)LteResidentTaskState.OnGoing && state1 >= (int)LteResidentTaskState.CanNotCD) && state2 < (int)LteResidentTaskState.OnGoing)
                    {
                        return a.id - b.id;
                    }
                }
                // Tasks below CanNotCD, and any pair not decided above, sort by ascending id.
                return a.id - b.id;
            });
        }
    }

}
