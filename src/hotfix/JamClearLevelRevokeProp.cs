/*
 * Records player actions for undo and replays them. Between a user-action start event and the end
 * event, the handlers fill actionMap with UseAction entries keyed by RevokePropActionType; on the
 * end event the map is pushed onto revokeQueue, which holds at most three entries, or the queue is
 * emptied if jams were eliminated. UseProp pops the newest map and hands it to the level manager's
 * DoRevokeAction. isUseThree lets an empty queue report UseUp after a full queue of three was
 * used, and RevokeQueueEmpty otherwise.
 */
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using static Hotfix.JamClearActivityManager;

namespace Hotfix
{
    /// <summary>
    /// 翻译名字：关卡撤销
    /// </summary>
    public class JamClearLevelRevokeProp : JamClearLevelPropBase
    {
        /// <summary>
        /// Oldest entry at index 0, newest at the end; SetData can replace this list with one
        /// supplied from outside.
        /// </summary>
        private List<Dictionary<RevokePropActionType, List<UseAction>>> revokeQueue;

        /// <summary>
        /// Handlers record only while this is true, between the start and end events.
        /// </summary>
        private bool playing = false;
        private Dictionary<RevokePropActionType, List<UseAction>> actionMap;

        //活动开始
        private int jamClearUserActionStart;

        //活动结束
        private int jamClearUserActionEnd;

        //果酱发生一次移动
        private int jamClearUserActionJamMove;

        //道具
        private int jamClearUserActionGridChangeAisle;

        //果酱状态切换
        private int jamClearUserActionJamChangeCanMove;

        //果酱从仓库掉落到地上
        private int jamClearUserActionWarehouseOutput;

        //果酱从收纳区去到消除区
        private int jamClearUserActionStorageAreaJamMove;

        //撤销了3步
        private bool isUseThree;

        /// <summary>
        /// Registers seven player listeners and keeps each returned id for Release; note the
        /// grid-aisle handler listens to JamClearUserActionJamMaxGrid and the can-move handler to
        /// JamClearUserActionAddJam.
        /// </summary>
        public override void Init()
        {
            base.Init();
            revokeQueue = new List<Dictionary<RevokePropActionType, List<UseAction>>>();

            //开始
            jamClearUserActionStart = HGameC.player.addListener((int)FireEnum.JamClearUserActionStart,
                OnEventUserActionStart);
            //结束
            jamClearUserActionEnd = HGameC.player.addListener((int)FireEnum.JamClearUserActionEnd,
                OnEventUserActionEnd);

            //果酱开始移动
            jamClearUserActionJamMove = HGameC.player.addListener((int)FireEnum.JamClearUserActionJamMove,
                OnEventUserActionMoveJam);

            //果酱从消除区去到网格上
            jamClearUserActionGridChangeAisle = HGameC.player.addListener((int)FireEnum.JamClearUserActionJamMaxGrid,
                OnEventUserActionGridChangeAisle);
            //道具钥匙、锁
            jamClearUserActionJamChangeCanMove = HGameC.player.addListener((int)FireEnum.JamClearUserActionAddJam,
                OnEventUserActionJamChangeCanMove);

            //果酱从仓库掉落
            jamClearUserActionWarehouseOutput = HGameC.player.addListener((int)FireEnum.JamClearUserActionWarehouseOutput,
                OnEventUserActionWarehouseOutput);

            jamClearUserActionStorageAreaJamMove = HGameC.player.addListener(
                (int)FireEnum.JamClearUserActionStorageAreaJamMove, OnEventUserActionMoveJamFormStorage);
            isUseThree = false;
        }

        /// <summary>
        /// Each listener is removed with the same event enum and stored id it was added with;
        /// clearing the queue also empties any list handed in through SetData, since it is the same
        /// object.
        /// </summary>
        public override void Release()
        {
            base.Release();
            HGameC.player.removeListener((int)FireEnum.JamClearUserActionStart, jamClearUserActionStart);

            HGameC.player.removeListener((int)FireEnum.JamClearUserActionEnd, jamClearUserActionEnd);

            HGameC.player.removeListener((int)FireEnum.JamClearUserActionJamMove, jamClearUserActionJamMove);

            HGameC.player.removeListener((int)FireEnum.JamClearUserActionJamMaxGrid, jamClearUserActionGridChangeAisle);

            HGameC.player.removeListener((int)FireEnum.JamClearUserActionAddJam, jamClearUserActionJamChangeCanMove);

            HGameC.player.removeListener((int)FireEnum.JamClearUserActionWarehouseOutput,
                jamClearUserActionWarehouseOutput);
            HGameC.player.removeListener((int)FireEnum.JamClearUserActionStorageAreaJamMove,
                jamClearUserActionStorageAreaJamMove);
            revokeQueue.Clear();
        }

        public void SetData(List<Dictionary<RevokePropActionType, List<UseAction>>> RevokeQueue)
        {
            // Stores the given list itself, so later pushes and pops change the caller's list, and
            // the list made in Init is dropped.
            revokeQueue = RevokeQueue;
        }

        /// <summary>
        /// Assumes the queue is not empty, which IsCanUseProp checks. Example: with three entries
        /// the flag turns true, and after three undos an empty queue reports UseUp; starting from
        /// two entries the flag stays false and the empty queue reports RevokeQueueEmpty.
        /// </summary>
        public override (bool, UsePropErrorCode) UseProp()
        {
            if (!isUseThree)
            {
                if (revokeQueue.Count == 3)
                {
                    isUseThree = true;
                }
            }

            // The newest action is undone first, and it is removed even if DoRevokeAction then
            // returns false.
            var tmpDatas = revokeQueue[revokeQueue.Count - 1];
            revokeQueue.RemoveAt(revokeQueue.Count - 1);
            return (Singleton<JamClearActivityManager>.Instance.levelManager.DoRevokeAction(tmpDatas),
                UsePropErrorCode.None);
        }

        public override (bool, UsePropErrorCode) IsCanUseProp()
        {
            // UseUp is reported only when the queue was emptied after holding three entries;
            // otherwise RevokeQueueEmpty.
            if (revokeQueue.Count == 0)
            {
                if (isUseThree)
                {
                    return (false, UsePropErrorCode.UseUp);
                }

                return (false, UsePropErrorCode.RevokeQueueEmpty);
            }

            return (true, UsePropErrorCode.None);
        }

        public void ClearQueue()
        {
            // Also resets the flag, so an empty queue afterwards reports RevokeQueueEmpty.
            revokeQueue.Clear();
            isUseThree = false;
        }

        public void OnEventUserActionStart()
        {
            playing = true;
            // Each action gets a new map; the map of the previous action stays in the queue
            // untouched.
            actionMap = new Dictionary<RevokePropActionType, List<UseAction>>();
        }

        public void OnEventUserActionEnd(object hasEliminate)
        {
            // A null payload counts as no elimination; a non-null payload must be a bool or the
            // cast throws.
            var isDelet = false;
            if (hasEliminate != null)
            {
                isDelet = (bool)hasEliminate;
            }

            // An end event with no matching start is ignored.
            if (!playing)
            {
                return;
            }

            playing = false;
            if (isDelet)
            {
                // An elimination wipes the undo history, so undo cannot reach back across it.
                revokeQueue.Clear();
                return;
            }

            bool isAllHasGood = true;
            // Looks up the key values 1 through 5 of RevokePropActionType; if the map holds every
            // one of them, the action is dropped without being queued and the queue is left as it
            // was.
            for (int i = 1; i <= 5; i++)
            {
                if (!actionMap.ContainsKey((RevokePropActionType)i))
                {
                    isAllHasGood = false;
                    break;
                }
            }

            if (isAllHasGood)
            {
                return;
            }

            // Drops the oldest entries so that, after the add below, at most three remain; with
            // three queued, the oldest is removed and the count stays three.
            while (revokeQueue.Count >= 3)
            {
                revokeQueue.RemoveAt(0);
            }

            // Any newly queued action resets the flag, so UseUp needs another full run of three
            // undos.
            isUseThree = false;
            revokeQueue.Add(actionMap);
        }

        //果酱移动
        public void OnEventUserActionMoveJam(object obj)
        {
            // The cast happens before the playing test; X, Y give the jam's original cell and
            // targetX carries the entity id.
            var jamInfo = (JamInfo)obj;
            int eliminateEntityId = jamInfo.targetX;
            int targetX = jamInfo.X;
            int targetY = jamInfo.Y;
            if (!playing)
            {
                return;
            }

            var useData = new UseAction();
            useData.eliminateEntityId = eliminateEntityId;
            useData.xPos = targetX;
            useData.yPos = targetY;
            if (!actionMap.TryGetValue(RevokePropActionType.JamMoveToOriginalGrid, out var list))
            {
                list = new List<UseAction>();
                actionMap.Add(RevokePropActionType.JamMoveToOriginalGrid, list);
            }

            list.Add(useData);
        }

        public void OnEventUserActionGridChangeAisle(object obj)
        {
            // Records the cell from the payload under GridChangeAisle; as with the jam-move
            // handler, the cast comes before the playing test.
            var jamInfo = (JamInfo)obj;
            if (!playing)
            {
                return;
            }

            var useData = new UseAction();
            useData.xPos = jamInfo.X;
            useData.yPos = jamInfo.Y;
            if (!actionMap.ContainsKey(RevokePropActionType.GridChangeAisle))
            {
                actionMap[RevokePropActionType.GridChangeAisle] = new List<UseAction>();
            }

            actionMap[RevokePropActionType.GridChangeAisle].Add(useData);
        }

        public void OnEventUserActionJamChangeCanMove(object obj)
        {
            if (!playing)
            {
                return;
            }

            // This event's payload is a JamClearGrid, not a JamInfo.
            var targetGrid = (JamClearGrid)obj;

            var useData = new UseAction();
            useData.xPos = targetGrid.x;
            useData.yPos = targetGrid.y;
            if (!actionMap.ContainsKey(RevokePropActionType.JamChangeCanMove))
            {
                actionMap[RevokePropActionType.JamChangeCanMove] = new List<UseAction>();
            }

            actionMap[RevokePropActionType.JamChangeCanMove].Add(useData);
        }

        public void OnEventUserActionWarehouseOutput(object obj)
        {
            if (!playing)
            {
                return;
            }

            var jamInfo = (JamInfo)obj;

            // Keeps both the warehouse cell the jam came from and the cell it landed on.
            var useData = new UseAction();
            useData.warehouseGridX = jamInfo.X;
            useData.warehouseGridY = jamInfo.Y;
            useData.xPos = jamInfo.targetX;
            useData.yPos = jamInfo.targetY;

            if (!actionMap.ContainsKey(RevokePropActionType.JamMoveToWarehouse))
            {
                actionMap[RevokePropActionType.JamMoveToWarehouse] = new List<UseAction>();
            }

            actionMap[RevokePropActionType.JamMoveToWarehouse].Add(useData);
        }

        public void OnEventUserActionMoveJamFormStorage(object obj)
        {
            if (!playing)
            {
                return;
            }

            // This event's payload is a boxed int index.
            var index = (int)obj;

            var useData = new UseAction();
            useData.eliminateEntityId = index;

            if (!actionMap.TryGetValue(RevokePropActionType.JamMoveToStorageArea, out var list))
            {
                list = new List<UseAction>();
                actionMap.Add(RevokePropActionType.JamMoveToStorageArea, list);
            }

            // Only one storage move is kept per action: a later event overwrites the first, so
            // events with index 4 and then 2 leave only 2.
            if (list.Count == 0)
            {
                list.Add(useData);
            }
            else
            {
                list[0] = useData;
            }
        }

        public List<Dictionary<RevokePropActionType, List<UseAction>>> GetRevokeQueue()
        {
            // Returns the live list, not a copy.
            return revokeQueue;
        }
    }
}
