/*
 * Serializable snapshot of a game in progress: level, state, operation history, slot order, every
 * tile's data, prop use counts, undo count and two timestamps.
 */
using System.Collections.Generic;

namespace hotfix
{
    [System.Serializable]
    public class ThreeClearMemento
    {
        public int Level;
        public int State;
        public List<ThreeClearOperation> OperationList = new List<ThreeClearOperation>();
        public List<int> SelectList = new List<int>();
        public List<ThreeClearGameItemData> GameItemDataList = new List<ThreeClearGameItemData>();
        public Dictionary<int, int> PropUseCount = new Dictionary<int, int>();
        public int UndoUseCount;
        public long GameLaunchTime;
        public long PauseGameTime;
    }
}
