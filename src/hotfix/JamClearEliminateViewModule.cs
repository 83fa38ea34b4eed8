/*
 * Drives the area where jams queue and are eliminated. Jams from the board or from the storage
 * output first move to a wait area, then are slotted next to jams of the same type among seven
 * area slots, and matched jams are moved to a separate list to play their elimination animation.
 * Arrival order is kept by waitAreaList, which the element callbacks OnEventJamMoveToWaitArea and
 * OnEventJamMoveToEliminateArea drain head first, while AssignJamGrid does the insertion and
 * relayout. Finished animations return elements to the shared entity pool and report the jam id
 * through the callback set by BindAnimEndCallback.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

namespace Hotfix
{
    //====================================
    //
    //果酱消除区域
    //====================================
    public class JamClearEliminateViewModule
    {
        /// <summary>
        /// Queue in arrival order. A jam is placed into the area only once it, and every jam ahead
        /// of it, has finished moving to the wait area.
        /// </summary>
        public List<WaitAreaData> waitAreaList;

        private List<Transform> eliminateAreaObjList;
        private List<JamClearEliminateElement> eliminateAreaJamList = new List<JamClearEliminateElement>(8);
        /// <summary>
        /// Holds elements already taken out of eliminateAreaJamList for elimination but still
        /// animating. They go back to the pool in OnEventEliminateAnimPlayEnd.
        /// </summary>
        private List<JamClearEliminateElement> eliminateAnimPlayingList = new List<JamClearEliminateElement>(8);

        private Transform eliminateAnimParent; //消除区域中每个果酱上的动画节点

        private Action<int> animEndCallback;

        private JamClearEntityPool entityPool;

        //初始化消除区域
        public void Init(List<JamData> sourceData, List<Transform> clearAreaObjList)
        {
            entityPool = Singleton <JamClearActivityManager>.Instance.levelManager.GetEntityPool();

            //先按果酱id排序
            List<JamClearEliminateElement> source = new List<JamClearEliminateElement>();
            for (int i = 0; i < sourceData.Count; i++)
            {
                JamClearEliminateElement element = entityPool.EliminateLeavePool();
                source.Add(element);
                sourceData[i].gameObject = entityPool.GameObjectLeavePool(JamClearActivityManager.ElementType.Jam, sourceData[i].jamType);
                element.BindElementData(sourceData[i], OnEventJamMoveToWaitArea, OnEventJamMoveToEliminateArea, OnEventEliminateAnimPlayEnd);
            }

            // Sorts by id, then gathers each type together: the first jam of a type is added, and
            // the same-type jams after it are taken from the end of the list. For ids 1A, 2B, 3A,
            // 4A this yields 1A, 4A, 3A, 2B, so groups follow the lowest id of each type.
            source.Sort((JamClearEliminateElement a, JamClearEliminateElement b) =>
            {
                return a.id.CompareTo(b.id);
            });

            for (int i = 0; i < source.Count; i++)
            {
                JamClearEliminateElement jam = source[i];
                if (jam == null)
                {
                    break;
                }

                int type = jam.jamType;
                eliminateAreaJamList.Add(jam);

                for (int j = source.Count - 1; j > i; j--)
                {
                    if (source[j].jamType == type)
                    {
                        eliminateAreaJamList.Add(source[j]);
                        source.RemoveAt(j);
                    }
                }

            }

            waitAreaList = new List<WaitAreaData>(8);
            eliminateAreaObjList = new List<Transform>(8);
            // clearAreaObjList needs at least eight entries: the first seven are the slots and the
            // eighth is the animation parent. An index above 6 in GetEliminateAreaByIndex throws,
            // so the area list must never hold more than seven jams when slots are assigned.
            for (int i = 0; i < 7; i++)
            {
                eliminateAreaObjList.Add(clearAreaObjList[i]);
            }
            this.eliminateAnimParent = clearAreaObjList[7];

            for (int i = 0; i < eliminateAreaJamList.Count; i++)
            {
                eliminateAreaJamList[i].InitEliminateAreaIndex(i, GetEliminateAreaByIndex(i));
            }
        }

        /// <summary>
        /// Returns every element held in the three lists to the pool. waitAreaList is checked for
        /// null because it only exists after Init.
        /// </summary>
        public void Release()
        {
            for (int i = 0; i < eliminateAreaJamList.Count; i++)
            {
                entityPool.EliminateElementEnterPool(eliminateAreaJamList[i]);
            }

            eliminateAreaJamList.Clear();

            if (waitAreaList != null)
            {
                for (int i = 0; i < waitAreaList.Count; i++)
                {
                    entityPool.EliminateElementEnterPool(waitAreaList[i].jamClassObj);
                }
                waitAreaList.Clear();
            }

            for (int i = 0; i < eliminateAnimPlayingList.Count; i++)
            {
                entityPool.EliminateElementEnterPool(eliminateAnimPlayingList[i]);
            }
            eliminateAnimPlayingList.Clear();

            animEndCallback = null;
        }

        public void BindAnimEndCallback(Action<int> callback)
        {
            animEndCallback = callback;
        }

        public Transform GetEliminateAreaByIndex(int index)
        {
            return eliminateAreaObjList[index];
        }

        public List<JamClearEliminateElement> GetJamList()
        {
            return eliminateAreaJamList;
        }

        public void JamToEliminateArea(JamData jamData, List<int> eliminateJamIdList)
        {
            JamClearEliminateElement view = entityPool.EliminateLeavePool();
            // The wait entry is added before MoveToWaitArea so that the arrival callback can find
            // it. moveEnd stays false until that callback fires.
            waitAreaList.Add(new WaitAreaData()
            {
                jamClassObj = view,
                moveEnd = false
            });
            view.BindElementData(jamData, OnEventJamMoveToWaitArea, OnEventJamMoveToEliminateArea, OnEventEliminateAnimPlayEnd);
            view.BindEliminateEntityIdList(eliminateJamIdList);
            view.MoveToWaitArea();
        }

        //storage是运行时从仓库输出的,没有走生成渠道
        public void JamToEliminateAreaFormStorage(int entityId, GameObject jamGameObject, int jamType, List<int> eliminateJamIdList)
        {
            JamClearEliminateElement view = entityPool.EliminateLeavePool();
            // Storage jams get a fresh JamData with an empty path list and isFormStorage set,
            // because they were never created from the level data.
            JamData jamData = new JamData()
            {
                id = entityId,
                pathList = new List<Vector2Int>(),
                jamType = jamType,
                gameObject = jamGameObject,
                isFormStorage = true
            };

            view.BindElementData(jamData, OnEventJamMoveToWaitArea, OnEventJamMoveToEliminateArea, OnEventEliminateAnimPlayEnd);
            waitAreaList.Add(new WaitAreaData()
            {
                jamClassObj = view
            });
            view.BindEliminateEntityIdList(eliminateJamIdList);
            view.MoveToWaitArea();
        }

        public void OnEventJamMoveToWaitArea(JamClearEliminateElement jam)
        {
            int index = -1;

            for (int i = 0; i < waitAreaList.Count; i++)
            {
                if (waitAreaList[i].jamClassObj == jam)
                {
                    index = i;
                    break;
                }
            }

            if (index == -1)
            {
                Ctrl.errorLog("error : JamClearEliminateViewModule.OnEventJamMoveToWaitArea() 没有找到对应的果酱");
                return;
            }

            // Only the head of the queue may enter the area. A later jam that finishes first just
            // marks moveEnd and waits for NextWaitJamToEliminateArea.
            if (index == 0)
            {
                waitAreaList.RemoveAt(0);
                AssignJamGrid(jam);
            }
            else
            {
                waitAreaList[index].moveEnd = true;
            }
        }

        public void OnEventJamMoveToEliminateArea(JamClearEliminateElement jam)
        {
            // A jam carrying eliminate ids completes a match. Each matching element in the
            // animating list starts its elimination animation, told whether it is the arriving jam
            // itself and given its position j among the ids, and each found id is removed. Any id
            // left over is logged and the list is dropped. A jam with no ids reports its id
            // through animEndCallback at once.
            if (jam.eliminateEntityIdList != null && jam.eliminateEntityIdList.Count > 0)
            {
                for (int i = eliminateAnimPlayingList.Count - 1; i >= 0; i--)
                {
                    for (int j = 0; j < jam.eliminateEntityIdList.Count; j++)
                    {
                        if (eliminateAnimPlayingList[i].id == jam.eliminateEntityIdList[j])
                        {
                            eliminateAnimPlayingList[i].PlayEliminateAnimation(eliminateAnimParent, jam.id == jam.eliminateEntityIdList[j], j);
                            jam.eliminateEntityIdList.RemoveAt(j);
                        }
                    }
                }

                GMainC.audio.playSoundByID(408, true);

                if (jam.eliminateEntityIdList.Count > 0)
                {
                    Ctrl.errorLog("error : JamClearEliminateViewModule.OnEventJamMoveToEliminateArea() 消除区域中没有找到对应的果酱");
                    jam.eliminateEntityIdList = null;
                }
            }
            else
            {
                if (animEndCallback != null)
                {
                    animEndCallback(jam.id);
                }
            }

            // When no queued jam is ready, the slots are reapplied without the insert animation,
            // so the remaining jams close up over the places of the removed ones.
            if (!NextWaitJamToEliminateArea())
            {
                for (int i = 0; i < eliminateAreaJamList.Count; i++)
                {
                    eliminateAreaJamList[i].UpdateEliminateAreaIndex(i, GetEliminateAreaByIndex(i), false);
                }
            }

        }

        public void OnEventEliminateAnimPlayEnd(JamClearEliminateElement eliminateClassObj, bool needCallManager)
        {
            // The id is read before the element goes back to the pool, which calls Reset on it.
            int id = eliminateClassObj.id;

            for (int i = 0; i < eliminateAnimPlayingList.Count; i++)
            {
                if (eliminateAnimPlayingList[i] == eliminateClassObj)
                {
                    eliminateAnimPlayingList.RemoveAt(i);
                }
            }

            entityPool.EliminateElementEnterPool(eliminateClassObj);

            if (needCallManager && animEndCallback != null)
            {
                animEndCallback(id);
            }
        }

        //从消除区域移除一个果酱后,将下一个果酱从等待区域移到消除区域
        public bool NextWaitJamToEliminateArea()
        {
            // Pops the head only once its move has finished, and returns whether a jam was placed.
            if (waitAreaList.Count > 0 && waitAreaList[0].moveEnd)
            {
                WaitAreaData waitAreaData = waitAreaList[0];
                waitAreaList.RemoveAt(0);
                AssignJamGrid(waitAreaData.jamClassObj);
                return true;
            }
            return false;
        }

        //分配果酱应该去的位置(格子),以及消除区域因为插入一个果酱导致格子改变而需要播放的移动动画
        public void AssignJamGrid(JamClearEliminateElement jam = null)
        {
            // Inserts after the last jam of the first run of the same type, or at the end if there
            // is none. For types A, A, B a new A goes to index 2, giving A, A, A, B, while a new C
            // goes to index 3.
            int insertIndex = 0;
            if (jam != null)
            {
                int type = jam.jamType;

                for (int i = 0; i < eliminateAreaJamList.Count; i++)
                {
                    if (eliminateAreaJamList[i].jamType == type)
                    {
                        insertIndex = i + 1;
                    }
                    else if (insertIndex > 0)
                    {
                        break;
                    }
                }

                if (insertIndex == 0)
                {
                    insertIndex = eliminateAreaJamList.Count;
                }

                eliminateAreaJamList.Insert(insertIndex, jam);
            }

            // Every slot is reassigned, and only the newly inserted jam gets true as the last
            // argument. A null jam just lays out the existing list again.
            for (int i = 0; i < eliminateAreaJamList.Count; i++)
            {
                eliminateAreaJamList[i].UpdateEliminateAreaIndex(i, GetEliminateAreaByIndex(i), jam != null && i == insertIndex);
            }

            // Jams whose ids the new jam carries are moved from the area list into the animating
            // list. The scan runs from the end so that a removal does not shift indexes not yet
            // visited. Their animation starts later, in OnEventJamMoveToEliminateArea.
            if (jam != null && jam.eliminateEntityIdList != null && jam.eliminateEntityIdList.Count > 0)
            {
                for (int i = eliminateAreaJamList.Count - 1; i >= 0; i--)
                {
                    for (int j = 0; j < jam.eliminateEntityIdList.Count; j++)
                    {
                        if (eliminateAreaJamList[i].id == jam.eliminateEntityIdList[j])
                        {
                            JamClearEliminateElement a = eliminateAreaJamList[i];
                            this.eliminateAnimPlayingList.Add(a);
                            eliminateAreaJamList.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the jam with this id, takes its GameObject off the element with UnBindGameObject
        /// before the element is pooled, lays out the remaining jams again and returns the
        /// GameObject. Returns null and changes nothing when the id is not in the area.
        /// </summary>
        public GameObject JamOutEliminateArea(int eliminateEntityId)
        {
            JamClearEliminateElement element = null;

            for (int i = 0; i < eliminateAreaJamList.Count; i++)
            {
                if (eliminateAreaJamList[i].id == eliminateEntityId)
                {
                    element = eliminateAreaJamList[i];
                    eliminateAreaJamList.RemoveAt(i);
                    break;
                }
            }

            if (element == null)
            {
                return null;
            }

            GameObject jamGameObj = element.UnBindGameObject();
            entityPool.EliminateElementEnterPool(element);

            //剔除了一个果酱后,重排列
            AssignJamGrid(null);

            return jamGameObj;
        }

        /// <summary>
        /// Forwards ChangeViewModule to every element in the area, the wait queue and the animating
        /// list.
        /// </summary>
        public void ChangeViewModule()
        {
            for (int i = 0; i < eliminateAreaJamList.Count; i++)
            {
                eliminateAreaJamList[i].ChangeViewModule();
            }

            for (int i = 0; i < waitAreaList.Count; i++)
            {
                waitAreaList[i].jamClassObj.ChangeViewModule();
            }

            for (int i = 0; i < eliminateAnimPlayingList.Count; i++)
            {
                eliminateAnimPlayingList[i].ChangeViewModule();
            }
        }

        public class WaitAreaData
        {
            public JamClearEliminateElement jamClassObj;
            public bool moveEnd;
        }
    }
}
