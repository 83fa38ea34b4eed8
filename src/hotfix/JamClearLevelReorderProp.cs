/*
 * Shuffles jams on the ground. UseProp collects every jam cell and every empty cell, RandomJamPos
 * gives each jam a random cell from the combined pool, and the level manager's DoReorder applies
 * and animates the moves. isAnimPlaying is set from DoReorder's result and cleared by the callback
 * passed to it, and IsCanUseProp refuses while it is set. EmptyGrid and JamInfo carry cell
 * coordinates between the level manager and the prop scripts.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using static Hotfix.JamClearActivityManager;

namespace Hotfix
{
    /// <summary>
    /// startHasJam marks a pool cell that came from a jam's starting position, so the shuffle can
    /// tell freed cells apart from newly filled ones.
    /// </summary>
    public class EmptyGrid
    {
        public int X, Y;
        public bool startHasJam;
    }

    /// <summary>
    /// X, Y is a grid cell and targetX, targetY a destination; the undo script's jam-move handler
    /// reads targetX as an entity id instead.
    /// </summary>
    public class JamInfo
    {
        public int X, Y;
        public int targetX, targetY;
        public int jamType;
        public JamClearElementBase elementObj;
    }

    /// <summary>
    /// 翻译名字：道具重排
    /// </summary>
    public class JamClearLevelReorderProp : JamClearLevelPropBase
    {
        /// <summary>
        /// True from a successful DoReorder until its completion callback runs.
        /// </summary>
        private bool isAnimPlaying;

        public override void Release()
        {
            base.Release();
            isAnimPlaying = false;
        }

        public override (bool, UsePropErrorCode) UseProp()
        {
            var allJamList = Singleton<JamClearActivityManager>.Instance.levelManager.GetAllJamGridInfoInGround();
            var allEmptyGridList = Singleton<JamClearActivityManager>.Instance.levelManager.GetAllEmptyInfoGrid();

            // RandomJamPos returns (moves, cells that had a jam and end empty, cells that were
            // empty and get a jam); the second list is bound to tampJamMap and the third to
            // tampEmptyMap, and both are passed to DoReorder in that order.
            var (tampCurList, tampJamMap, tampEmptyMap) = RandomJamPos(allJamList, allEmptyGridList);
            var result = false;
            var (b, usePropErrorCode) = Singleton<JamClearActivityManager>.Instance.levelManager.DoReorder(tampCurList,
                tampJamMap, tampEmptyMap, () => { isAnimPlaying = false; });
            result = b;
            // When DoReorder fails the flag stays false, so the prop can be tried again at once.
            isAnimPlaying = result;
            return (result, usePropErrorCode);
        }

        public override (bool, UsePropErrorCode) IsCanUseProp()
        {
            // With no jams on the ground this reports NoJamInGround before the animation test is
            // reached.
            if (Singleton<JamClearActivityManager>.Instance.levelManager.GetAllJamGridInfoInGround().Count == 0)
            {
                return (false, UsePropErrorCode.NoJamInGround);
            }

            if (isAnimPlaying)
            {
                return (false, UsePropErrorCode.ReorderAnimPlaying);
            }

            return (true, UsePropErrorCode.None);
        }

        /// <summary>
        /// Both input lists are changed: each jam's cell is appended to the empty-cell list and
        /// allJamList is emptied. Example: jams at A and B with C empty gives the pool {C, A, B};
        /// each jam takes a random cell, and the one left over lands in the empty map only if it is
        /// A or B.
        /// </summary>
        public (List<JamInfo>, List<Vector2Int>, List<Vector2Int>) RandomJamPos(List<JamInfo> allJamList,
            List<EmptyGrid> allEmptyGridList)
        {
            for (var i = 0; i < allJamList.Count; i++)
            {
                var item = allJamList[i];
                allEmptyGridList.Add(new EmptyGrid() { X = item.X, Y = item.Y, startHasJam = true });
            }

            var tampJamMap = new List<Vector2Int>(8);
            var tampCurList = new List<JamInfo>(8);
            // The pool always holds at least as many cells as there are jams left, since every jam
            // added its own cell, so Random.Range never gets an empty range.
            while (allJamList.Count > 0)
            {
                // Random.Range with int arguments excludes the upper bound, so any index into the
                // pool can be picked.
                var emptyGridIndex = UnityEngine.Random.Range(0, allEmptyGridList.Count);
                var targetGrid = allEmptyGridList[emptyGridIndex];
                allEmptyGridList.RemoveAt(emptyGridIndex);
                // Jams are taken from the front in list order; only the target cell is random.
                var jamIndex = 0;
                var currJam = allJamList[jamIndex];
                allJamList.RemoveAt(jamIndex);
                tampCurList.Add(new JamInfo() { X = currJam.X, Y = currJam.Y, targetX = targetGrid.X, targetY = targetGrid.Y });
                // A target that started empty is newly filled, so it is recorded; a target that
                // had a jam stays occupied and needs no entry.
                if (!targetGrid.startHasJam)
                {
                    tampJamMap.Add(new Vector2Int() { x = targetGrid.X, y = targetGrid.Y });
                }
            }

            var tampEmptyMap = new List<Vector2Int>(8);
            for (var i = 0; i < allEmptyGridList.Count; i++)
            {
                var item = allEmptyGridList[i];
                // Leftover cells that started with a jam are now empty; leftover cells that were
                // already empty are not listed.
                if (item.startHasJam)
                {
                    tampEmptyMap.Add(new Vector2Int() { x = item.X, y = item.Y });
                }
            }

            return (tampCurList, tampEmptyMap, tampJamMap);
        }
    }
}
