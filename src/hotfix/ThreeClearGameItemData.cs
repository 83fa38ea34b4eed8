/*
 * Holds the serializable state of one tile: its grid position, item kind, state, and the tiles
 * above and below it. SetData turns a flat index and a floor into a position and a UniqueId.
 * SetUpBottomNodes then takes the UpNodes and BottomNodes lists from a ThreeClearInfoCollection
 * lookup. AddUpNodes and RemoveUpNodes keep UpNodes free of repeats, and HasUpNodes reports
 * whether anything still lies above. ChangeState raises StateHandler on every call, even when the
 * state is unchanged, so listeners can refresh either way.
 */
using System;
using System.Collections.Generic;

namespace hotfix
{
    [System.Serializable]
    public class ThreeClearGameItemData
    {
        public ThreeClearGameItemPos Pos;
        public int ItemId;
        public ThreeClearItemState State;
        public int Index;
        public int Id;
        public  List<int> UpNodes;
        public  List<int> BottomNodes;
        public int UniqueId;
        
        public event Action StateHandler;
        
        /// <summary>
        /// Index is row-major over Column (12) cells, so index 27 gives y = 2 and x = 27 - 24 = 3.
        /// UniqueId puts the floor in the thousands: floor 2 at index 27 gives 2000 + 24 + 3 =
        /// 2027.
        /// </summary>
        public void SetData(int id, int index, int floor, int itemId)
        {
            Index = index;
            Id = id;

            Pos = new ThreeClearGameItemPos();
            ItemId = itemId;
            Pos.y = index / ThreeClearUtil.Column;
            if (index < ThreeClearUtil.Column)
            {
                Pos.x = index;
            }
            else
            {
                Pos.x = index - Pos.y * ThreeClearUtil.Column;
            }
            Pos.z = floor;
            UniqueId = Pos.z * 1000 + Pos.y * ThreeClearUtil.Column + Pos.x;
        }

        public override string ToString()
        {
            return "Id:" + Id + " ItemId:" + ItemId+ ", Pos:" + Pos.ToString() + ", State:" + State;
        }

        /// <summary>
        /// The log line is written only on a real change, but State is set and StateHandler is
        /// raised on every call.
        /// </summary>
        public void ChangeState(ThreeClearItemState state)
        {
            if (State != state)
            {
                ShineEngine.Ctrl.localLog(string.Format("状态改变：{0}变为{1}", ToString(), state));
                
            }
            State = state;
            StateHandler?.Invoke();
        }

        public  void SetUpBottomNodes(ThreeClearInfoCollection infoCollection)
        {
            if (infoCollection == null)
            {
                return;
            }
            // NodeInfoArray is flat, with one Row*Column block per floor and floors counted from
            // 1. Floor 2, y 2, x 3 gives 60 + 24 + 3 = 87.
            int index = (Pos.z - 1) * ThreeClearUtil.Column * ThreeClearUtil.Row + Pos.y * ThreeClearUtil.Column + Pos.x;
            UpNodes = infoCollection.NodeInfoArray[index].UpNodes;
            BottomNodes = infoCollection.NodeInfoArray[index].BottomNodes;
        }

        public void RemoveUpNodes(int uniqueId)
        {
            if (UpNodes == null)
            {
                return;
            }

            if (UpNodes.Contains(uniqueId))
            {
                UpNodes.Remove(uniqueId);
            }
        }

        /// <summary>
        /// This does nothing while UpNodes is null, that is before SetUpBottomNodes has run with a
        /// collection. An id already present is skipped, so the list holds no duplicates.
        /// </summary>
        public void AddUpNodes(int uniqueId)
        {
            if (UpNodes == null)
            {
                return;
            }

            if (!UpNodes.Contains(uniqueId))
            {
                UpNodes.Add(uniqueId);
            }

        }

        public bool HasUpNodes()
        {
            if (UpNodes == null)
            {
                return false;
            }
            return UpNodes.Count > 0;
        }
    }
}
