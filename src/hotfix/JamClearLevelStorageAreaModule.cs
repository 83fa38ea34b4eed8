/*
 * Holds the jams in a storage area limited to containerMaxCount slots. Container order matches
 * seat order: the element at list index i sits in seat i, and its sateIndex is i. Init restores
 * elements from archived jam types, and OnEventUILoaded supplies the seat transforms; the two can
 * arrive in either order, and each binds views once both are present. Clicking an element calls
 * TryRemoveJamFromStorageArea. That method moves the jam to the eliminate area if there is room,
 * returns the element to the pool, and slides the rest down. GetAllJamTypeList yields types in
 * seat order, the same shape Init reads.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Hotfix
{
    public class JamClearLevelStorageAreaModule
    {
        private JamClearEntityPool entityPoolObj;
        private List<JamClearStorageAreaElement> container;
        private List<Transform> seatList;

        public void Init(List<int> archive,JamClearEntityPool entityPoolObj)
        {
            // 8 is only the initial list capacity. The real limit is containerMaxCount.
            container = new List<JamClearStorageAreaElement>(8);
            this.entityPoolObj = entityPoolObj;
            
            // Each archived type becomes a pooled element whose click callback is this module's
            // remove method. If the seats already exist, the element also gets a pooled GameObject
            // and is snapped into seat i right away.
            if(archive!=null)
                for (int i = 0; i < archive.Count; i++)
                {
                    var jamTemplate=entityPoolObj.StorageAreaElementLeavePool();
                    jamTemplate.InitFormArchive(archive[i],new StorageAreaBack(TryRemoveJamFromStorageArea));
                    container.Add(jamTemplate);
                    
                    if(seatList!=null)
                    {
                        jamTemplate.BindGameObject(entityPoolObj.GameObjectLeavePool(JamClearActivityManager.ElementType.Jam,archive[i]));
                        jamTemplate.BindSeat(i,seatList[i]);
                    }
                }
        }

        public void Release()
        {
            // Elements go back to the pool. The pool reference is cleared, so Init must run again
            // before the module is reused.
            for (int i = 0; i < container.Count; i++)
                entityPoolObj.StorageAreaElementEnterPool(container[i]);
            container.Clear();
            entityPoolObj = null;
        }
        public void OnEventUILoaded(Transform areaParent)
        {
            if (areaParent == null)
                return;
            // Seats are read from the last child backwards. With three children, seat 0 is child 2
            // and seat 2 is child 0.
            seatList=new List<Transform>();
            for (int i =containerMaxCount-1; i >= 0; i--)
                seatList.Add(areaParent.GetChild(i));

            // Elements restored before the UI loaded have no GameObject yet, so one is taken from
            // the pool by their jamType. Elements that already have one are only re-seated.
            if (container != null)
                for (int i = 0; i < container.Count; i++)
                {
                    if(container[i].gameObject==null)
                        container[i].BindGameObject(entityPoolObj.GameObjectLeavePool(JamClearActivityManager.ElementType.Jam,container[i].jamType));
                    container[i].BindSeat(i,seatList[i]);
                }
        }
        
        public void AddJamToStorageArea(int jamType,GameObject jamGameObject)
        {
            // A full area logs an error and ignores the jam.
            if (GetRemainSpace() <= 0)
            {
                ShineEngine.Ctrl.localLogError("error : JamClearLevelStorageAreaModule.AddJamToStorageArea remain space is not enough");
                return;
            }
            
            var jamTemplate=entityPoolObj.StorageAreaElementLeavePool();
            jamTemplate.InitFormRuntime(jamType,jamGameObject,new StorageAreaBack(TryRemoveJamFromStorageArea));
            container.Add(jamTemplate);
            // The new element's sateIndex is -1, so UpdateSeat always runs and tweens the given
            // GameObject into the next free seat. This requires that seatList is already built.
            jamTemplate.UpdateSeat(container.Count-1,seatList[container.Count-1]);
        }

        
        /// <summary>
        /// Returns whether the element actually left the storage area.
        /// </summary>
        public delegate bool StorageAreaBack(JamClearStorageAreaElement ss);
        public bool TryRemoveJamFromStorageArea(JamClearStorageAreaElement elementObj)
        {
            var remainSpace = Singleton<JamClearActivityManager>.Instance.levelManager.GetEliminateAreaRemainSpace();
            // With no room in the eliminate area, the element stays and false is returned.
            if (remainSpace <= 0)
                return false;

            var jamIndex = elementObj.sateIndex;
            // sateIndex is used as the list index, which relies on the index-equals-seat rule.
            container.RemoveAt(jamIndex);
            // The GameObject is detached before the element goes back to the pool, then handed to
            // the level manager to move.
            var gameObject=elementObj.UnBindGameObject();
            var jamType = elementObj.jamType;
            entityPoolObj.StorageAreaElementEnterPool(elementObj); 
            
            Singleton<JamClearActivityManager>.Instance.levelManager.JamMoveToEliminateFormStorage(gameObject, jamType);
            // After RemoveAt, later elements move down one place. Removing A from [A,B,C] leaves
            // [B,C], and this call tweens B to seat 0 and C to seat 1. An element already at its
            // index is skipped by UpdateSeat.
            UpdateAllSeat();
            return true;
        }

        private int containerMaxCount=3;
        public int GetRemainSpace()
        {
            return containerMaxCount - container.Count;
        }
        public void UpdateAllSeat()
        {
            for (int i = 0; i < container.Count; i++)
                container[i].UpdateSeat(i,seatList[i]);
        }

        public List<int> GetAllJamTypeList()
        {
            List<int> jamTypeList = new List<int>();

            for (int i = 0; i < container.Count; i++)
                jamTypeList.Add(container[i].jamType);
            
            return jamTypeList;
        }

        public void ChangeViewModule()
        {
            // Reapplies the manager's view mode to every element.
            for (int i = 0; i < container.Count; i++)
                container[i].ChangeViewModule();
        }
    }
}
