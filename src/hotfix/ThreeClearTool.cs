/*
 * Implements the rules of a tile-stacking match game. It builds a per-floor grid of item ids from
 * level layouts, decides which items are covered, and moves picked items into a selection row
 * where three of the same kind are removed; undo, hint and shuffle tools work on the same state.
 * Init must supply the restore control, then InitLevel or InitRestore must fill LevelMap,
 * _gameItemDataDic and _gameItemDataList before any move. Each action changes the item data first,
 * then RefreshMap rebuilds the grid from the item list, the action is appended to _operationList,
 * a memento is saved, and one of the events tells listeners what changed. Coverage comes from
 * up/bottom node links in multi-core mode and otherwise from a geometric check of the floors
 * above.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    /// <summary>
    /// 叠叠乐工具
    /// </summary>
    public class ThreeClearTool
    {
        /// <summary>
        /// 关卡地图，数组中索引对应的元素UniqueId
        /// </summary>
        public Dictionary<int, List<List<int>>> LevelMap = new Dictionary<int, List<List<int>>>();

        /// <summary>
        /// 选择列表，存储元素Id
        /// </summary>
        private List<int> _selectList = new List<int>();

        /// <summary>
        /// 操作列表
        /// </summary>
        private List<ThreeClearOperation> _operationList = new List<ThreeClearOperation>();

        /// <summary>
        /// 元素数据，key是元素Id
        /// </summary>
        private Dictionary<int, ThreeClearGameItemData> _gameItemDataDic = new Dictionary<int, ThreeClearGameItemData>();

        /// <summary>
        /// 元素数据，list是为了方便保存
        /// </summary>
        private List<ThreeClearGameItemData> _gameItemDataList = new List<ThreeClearGameItemData>();

        /// <summary>
        /// Use counts per prop key. Undo adds to key 1, Hint to key 2 and Shuffle to key 3 through
        /// AddPropUse. InitRestore replaces this dictionary with the memento's one.
        /// </summary>
        private Dictionary<int, int> _propUseCount = new Dictionary<int, int>();

        /// <summary>
        /// With a fixed seed of 1000, every new instance produces the same sequence of shuffle and
        /// disturb choices for the same order of calls.
        /// </summary>
        private System.Random _random = new System.Random(1000);

        /// <summary>
        /// Kinds that Shuffle plans to bring to the top floor, each with how many items of that
        /// kind to move.
        /// </summary>
        private List<ThreeClearItemInfo> _tempNeedItemList = new List<ThreeClearItemInfo>();
        /// <summary>
        /// Shuffle: item kind mapped to the ids of desktop items (Active or None) of that kind,
        /// used as the pool to draw moved items from.
        /// </summary>
        private Dictionary<int, List<int>> _tempDesktopItemDic = new Dictionary<int, List<int>>(20);
        /// <summary>
        /// Shuffle: item kind mapped to the ids of selected items of that kind.
        /// </summary>
        private Dictionary<int, List<int>> _tempSelectItemDic = new Dictionary<int, List<int>>(20);
        /// <summary>
        /// Shuffle: floor mapped to the ids of items on that floor, built only for floors that had
        /// an Active item.
        /// </summary>
        private Dictionary<int, List<int>> _tempActiveIdsByFloorItemDic = new Dictionary<int, List<int>>(20);
        /// <summary>
        /// Ids that Shuffle lays out at random on the top floor. One floor has room for at most 60
        /// of them.
        /// </summary>
        private List<int> _tempTopActiveIds = new List<int>(100);
        /// <summary>
        /// Floors that hold at least one Active item when Shuffle starts.
        /// </summary>
        private List<int> _tempActiveFloor = new List<int>(20);
        private StringBuilder _debugSB = new StringBuilder();

        /// <summary>
        /// Holds the current positions of one floor's items while RandomDisturbByIds hands them out
        /// again.
        /// </summary>
        private List<ThreeClearGameItemPos> _tempRandomDisturbPos = new List<ThreeClearGameItemPos>();
        /// <summary>
        /// GetItemIdsByFloor returns this same list, so each call overwrites the result of the
        /// previous call.
        /// </summary>
        private List<int> _tempItemIds = new List<int>();
        
        /// <summary>
        /// 消除一个选中区元素
        /// </summary>
        public event Action<ThreeClearUndoResult> UndoHandler;

        /// <summary>
        /// 使用一个桌面上的元素
        /// </summary>
        public event Action<ThreeClearEliminateResult> EliminateHandler;

        /// <summary>
        /// 提示
        /// </summary>
        public event Action<ThreeClearHintResult> HintHandler;

        /// <summary>
        /// 洗牌
        /// </summary>
        public event Action ShuffleHandler;

        /// <summary>
        /// 选择的元素列表
        /// </summary>
        public List<int> SelectList => _selectList;

        /// <summary>
        /// Returns the live list, so callers that change it change the tool's state directly.
        /// </summary>
        public List<ThreeClearOperation> OperationList => _operationList;

        public Dictionary<int, ThreeClearGameItemData> GameItemDataDic => _gameItemDataDic;

        /// <summary>
        /// List order matters to callers. Shuffle and RandomDisturb re-sort it by floor, row and
        /// column.
        /// </summary>
        public List<ThreeClearGameItemData> GameItemDataList => _gameItemDataList;

        public int GetLevel => _level;

        /// <summary>
        /// 撤销次数
        /// </summary>
        public int UndoUseCount => _undoCount;

        /// <summary>
        /// 道具使用次数 key是TSThreeClearProp
        /// </summary>
        public Dictionary<int, int> PropUseCount => _propUseCount;

        /// <summary>
        /// Adds one to the count for the prop key, starting at 1 on first use. The null check
        /// covers a restored memento whose dictionary was null.
        /// </summary>
        public void AddPropUse(int prop)
        {
            if (_propUseCount == null)
            {
                _propUseCount = new Dictionary<int, int>();
            }

            if (_propUseCount.ContainsKey(prop))
            {
                _propUseCount[prop]++;
            }
            else
            {
                _propUseCount.Add(prop, 1);
            }
        }

        /// <summary>
        /// 是否是新核心的玩法
        /// </summary>
        private bool _isMultiCoreType;

        /// <summary>
        /// 游戏中的关卡数据 key是第几层
        /// </summary>
        public Dictionary<int, Dictionary<int, List<int>>> LevelGameItems;

        /// <summary>
        /// 当前关卡
        /// </summary>
        private int _level;

        /// <summary>
        /// Source and target of the saved game state. InitLevel, InitRestore and every action call
        /// it directly, so Init must run first.
        /// </summary>
        private ThreeClearRestoreControl _restoreControl;

        /// <summary>
        /// 撤销次数
        /// </summary>
        private int _undoCount;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="restoreControl"></param>
        public void Init(ThreeClearRestoreControl restoreControl)
        {
            _restoreControl = restoreControl;
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // Drops every subscriber, so no Undo, Eliminate, Hint or Shuffle result is delivered
            // afterwards.
            UndoHandler = null;
            EliminateHandler = null;
            HintHandler = null;
            ShuffleHandler = null;
        }

        /// <summary>
        /// 获得该关卡对应的层数
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public int GetFloorCount(int level)
        {
            // Floor count of the level. LevelGameItems must already hold the level; a missing
            // level throws KeyNotFoundException.
            return LevelGameItems[level].Count;
        }

        /// <summary>
        /// Flat layout of one floor, read in rows of 12. An entry greater than 0 is an item kind;
        /// any other value is an empty cell. Floors are numbered from 1.
        /// </summary>
        public List<int> GetItemsByFloor(int level, int floor)
        {
            return LevelGameItems[level][floor];
        }

        /// <summary>
        /// 初始化还原数据
        /// </summary>
        /// <param name="level"></param>
        public void InitRestore(int level)
        {
            // Rebuilds the game from the memento instead of the level data. Only the grid shape
            // comes from the level layout.
            _level = level;
            var floorCount = GetFloorCount(level);
            _selectList.Clear();
            LevelMap.Clear();
            _operationList.Clear();
            _gameItemDataDic.Clear();
            _gameItemDataList.Clear();
            // The operations, items, selection, undo count and prop counts are taken from the
            // memento. _isMultiCoreType is not set here and keeps its earlier value.
            _operationList = _restoreControl.GetMemento().OperationList;
            _gameItemDataList = _restoreControl.GetMemento().GameItemDataList;
            _selectList = _restoreControl.GetMemento().SelectList;
            // The restore state stays on while a game is running. SetEnd and InitLevel turn it
            // off.
            _restoreControl.SetRestoreState(true);
            _undoCount = _restoreControl.GetMemento().UndoUseCount;
            _propUseCount = _restoreControl.GetMemento().PropUseCount;

            // Builds an empty grid with the layout's shape: cell j goes to row j/12 in append
            // order, so it lands in column j%12. For example, entry 25 goes to row 2, column 1.
            // Every cell starts at -1.
            var dic = new Dictionary<int, List<List<int>>>();
            for (int i = 1; i <= floorCount; i++)
            {
                var floorDatas = GetItemsByFloor(level, i);
                var floorList = new List<List<int>>();
                dic.Add(i, floorList);
                for (int j = 0; j < floorDatas.Count; j++)
                {
                    var rowIndex = j / 12;
                    if (rowIndex + 1 > floorList.Count)
                    {
                        floorList.Add(new List<int>());
                    }

                    floorList[rowIndex].Add(-1);
                }
            }

            LevelMap = dic;

            // Puts every item still on the desktop (Active or None) back into its cell. Pos.z is
            // the floor, Pos.y the row and Pos.x the column.
            for (int i = 0; i < _gameItemDataList.Count; i++)
            {
                var dic2 = _gameItemDataList[i];
                if (dic2.State == ThreeClearItemState.Active || dic2.State == ThreeClearItemState.None)
                {
                    LevelMap[dic2.Pos.z][dic2.Pos.y][dic2.Pos.x] = dic2.Id;
                }
            }

            // The dictionary and the list refer to the same item objects, so a state change made
            // through either one shows in both.
            for (int i = 0; i < _gameItemDataList.Count; i++)
            {
                var item = _gameItemDataList[i];
                _gameItemDataDic.Add(item.Id, item);
            }

            // Every id in the restored selection is forced to Selected, whatever state was stored
            // for it.
            for (int i = 0; i < _selectList.Count; i++)
            {
                var itemId = _selectList[i];
                _gameItemDataDic[itemId].State = ThreeClearItemState.Selected;
            }

            for (int i = 0; i < _gameItemDataList.Count; i++)
            {
                var dic2 = _gameItemDataList[i];
                if (dic2.State == ThreeClearItemState.Active || dic2.State == ThreeClearItemState.None)
                {
                    LevelMap[dic2.Pos.z][dic2.Pos.y][dic2.Pos.x] = dic2.Id;
                }
            }
        }

        /// <summary>
        /// 初始化关卡
        /// </summary>
        /// <param name="level"></param>
        public void InitLevel(int level, ThreeClearInfoCollection infoCollection = null)
        {
            // Multi-core mode is on only when an infoCollection is passed. In that mode, coverage
            // comes from the node links it sets up.
            _level = level;
            _isMultiCoreType = infoCollection != null;
            var floorCount = GetFloorCount(level);
            _selectList.Clear();
            LevelMap.Clear();
            _operationList.Clear();
            _gameItemDataDic.Clear();
            _gameItemDataList.Clear();
            _undoCount = 0;
            _propUseCount.Clear();
            // A new game starts with a fresh memento, the restore state off, and undo and prop
            // counters at zero.
            _restoreControl.CreateMemento();
            _restoreControl.SetRestoreState(false);

            var dic = new Dictionary<int, List<List<int>>>();
            // Ids are handed out as 1, 2, 3... in floor order and then layout order, only for
            // non-empty cells. So every real id is positive, and -1 in the grid always means
            // empty.
            int id = 1;
            for (int i = 1; i <= floorCount; i++)
            {
                var floorDatas = GetItemsByFloor(level, i);
                var floorList = new List<List<int>>();
                dic.Add(i, floorList);
                for (int j = 0; j < floorDatas.Count; j++)
                {
                    var rowIndex = j / 12;
                    if (rowIndex + 1 > floorList.Count)
                    {
                        floorList.Add(new List<int>());
                    }

                    var itemId = floorDatas[j];
                    if (itemId > 0)
                    {
                        ThreeClearGameItemData data = new ThreeClearGameItemData();
                        // SetData receives the new id, the flat layout index j, the floor i and
                        // the item kind, and derives the position from them.
                        data.SetData(id, j, i, itemId);
                        // Links the item to the items above and below it. With a null collection
                        // this belongs to the non-multi-core path.
                        data.SetUpBottomNodes(infoCollection);
                        _gameItemDataDic.Add(id, data);
                        floorList[rowIndex].Add(id);
                        _gameItemDataList.Add(data);

                        id++;
                    }
                    else
                    {
                        floorList[rowIndex].Add(-1);
                    }
                }
            }

            LevelMap = dic;
        }

        /// <summary>
        /// 检查桌面上这个元素是否已经被遮挡，意味着无法点击那个传入的item
        /// </summary>
        /// <param name="itemData"></param>
        /// <returns></returns>
        public bool CheckDesktopIsFreeze(ThreeClearGameItemData itemData)
        {
            // In multi-core mode an item is covered exactly while it still has up nodes. Otherwise
            // the geometric check below decides.
            if (_isMultiCoreType)
            {
                return itemData.HasUpNodes();
            }
            return CheckDesktopIsFreezeOld(itemData);
        }

        /// <summary>
        /// Checks every floor above the item. Floors that are an odd distance apart are offset by
        /// half a cell, so four cells overlap the item; floors an even distance apart are aligned,
        /// so only the same cell overlaps. Example: an item on floor 3 at x=4, y=2 is checked at
        /// (3,2), (4,2), (3,3) and (4,3) on floor 4, and at (4,2) on floor 5.
        /// </summary>
        private bool CheckDesktopIsFreezeOld(ThreeClearGameItemData itemData)
        {
            int floor = itemData.Pos.z;
            int x = itemData.Pos.x;
            int y = itemData.Pos.y;
            //从上面向下方查
            var floor1 = floor + 1;
            // An item on the top floor, or on a floor with nothing above it, is never covered.
            if (LevelMap.ContainsKey(floor1) == false)
            {
                return false;
            }

            bool isFreeze = false;
            // Assumes floors are numbered 1 to Count with no gaps, as built by InitLevel and
            // InitRestore.
            for (int i = floor1; i <= LevelMap.Count; i++)
            {
                int currFloor = i;
                var floorMap = LevelMap[currFloor];
                if ((i - floor) % 2 != 0)
                {
                    ThreeClearGameItemPos itemPos1, itemPos2, itemPos3, itemPos4;
                    // The offset direction depends on the parity of the item's own floor: odd
                    // floors check x-1..x and y..y+1, even floors check x..x+1 and y-1..y.
                    if (floor % 2 != 0)
                    {
                        itemPos1 = new ThreeClearGameItemPos() { x = x - 1, y = y };
                        itemPos2 = new ThreeClearGameItemPos() { x = x, y = y };

                        itemPos3 = new ThreeClearGameItemPos() { x = x - 1, y = y + 1 };
                        itemPos4 = new ThreeClearGameItemPos() { x = x, y = y + 1 };
                    }
                    else
                    {
                        itemPos1 = new ThreeClearGameItemPos() { x = x, y = y - 1 };
                        itemPos2 = new ThreeClearGameItemPos() { x = x + 1, y = y - 1 };

                        itemPos3 = new ThreeClearGameItemPos() { x = x, y = y };
                        itemPos4 = new ThreeClearGameItemPos() { x = x + 1, y = y };
                    }

                    if (CheckPositionHasItem(itemPos1, floorMap))
                    {
                        isFreeze = true;
                        break;
                    }

                    if (CheckPositionHasItem(itemPos2, floorMap))
                    {
                        isFreeze = true;
                        break;
                    }

                    if (CheckPositionHasItem(itemPos3, floorMap))
                    {
                        isFreeze = true;
                        break;
                    }

                    if (CheckPositionHasItem(itemPos4, floorMap))
                    {
                        isFreeze = true;
                        break;
                    }

                    // Skips the aligned single-cell check, which applies only to floors an even
                    // distance away.
                    continue;
                }

                ThreeClearGameItemPos itemPos = new ThreeClearGameItemPos() { x = x, y = y };
                if (CheckPositionHasItem(itemPos, floorMap))
                {
                    isFreeze = true;
                    break;
                }
            }

            return isFreeze;
        }

        /// <summary>
        /// 检查地图上是否存在该位置有对应的元素
        /// </summary>
        /// <param name="itemPos"></param>
        /// <param name="floorMap"></param>
        /// <returns></returns>
        private bool CheckPositionHasItem(ThreeClearGameItemPos itemPos, List<List<int>> floorMap)
        {
            // The grid is 12 columns by 5 rows. Positions outside it count as empty, so edge items
            // are not covered by cells that don't exist. The bounds test runs first so the index
            // lookup never goes out of range.
            return itemPos.x >= 0 && itemPos.x < 12 && itemPos.y >= 0 && itemPos.y < 5 &&
                   floorMap[itemPos.y][itemPos.x] > 0;
        }

        /// <summary>
        /// 检查桌面所有元素是否已经被消除
        /// </summary>
        /// <returns></returns>
        public bool CheckIsSuccess()
        {
            // Success means no cell on any floor holds an id greater than 0. The break leaves only
            // the current row, but once result is false it stays false.
            var result = true;
            for (int i = 1; i <= LevelMap.Count; i++)
            {
                var currFloor = i;
                var floorItem = LevelMap[currFloor];
                foreach (var rowList in floorItem)
                {
                    foreach (var colItem in rowList)
                    {
                        if (colItem > 0)
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 检查选中区是否已经放满了，地方超过7个
        /// </summary>
        /// <returns></returns>
        public bool CheckIsFail()
        {
            // Seven or more items in the selection row counts as a loss.
            return _selectList.Count >= 7;
        }

        /// <summary>
        /// 设置结算
        /// </summary>
        /// <param name="isPass"></param>
        public void SetEnd(bool isPass)
        {
            // Only a loss is recorded with SetDefeat. Both outcomes turn the restore state off.
            if (isPass == false)
            {
                _restoreControl.SetDefeat();
            }

            _restoreControl.SetRestoreState(false);
        }

        /// <summary>
        /// 使用撤销
        /// 返回错误码
        /// </summary>
        public int Undo()
        {
            // Returns 0 on success, 2 when there is nothing to undo, and 1 when the undo limit is
            // reached. Only the last operation can be undone, and only if it is a plain Select.
            // After an elimination, hint or shuffle the last entry has another type, so Undo
            // returns 2.
            if (_operationList.Count == 0)
            {
                return 2;
            }

            var lastIndex = _operationList.Count - 1;
            var lastOp = _operationList[lastIndex];
            if (lastOp.OperationState != ThreeClearOperationState.Select)
            {
                return 2;
            }

            // At most 3 undos in a row. Picking an item, Hint and Shuffle all reset _undoCount to
            // 0.
            if (_undoCount >= 3)
            {
                return 1;
            }

            ThreeClearUndoResult result = new ThreeClearUndoResult();
            var itemData = _gameItemDataDic[lastOp.Id];
            int selectListIndex = -1;
            // Finds the item's slot in the selection so the view knows which slot to remove.
            for (int i = 0; i < _selectList.Count; i++)
            {
                if (_selectList[i] == itemData.Id)
                {
                    selectListIndex = i;
                    break;
                }
            }

            if (selectListIndex > -1)
            {
                _selectList.RemoveAt(selectListIndex);
            }
            else
            {
                Ctrl.localLogError("怎么回事？选择区里没有元素？ " + itemData.ToString());
            }

            // Puts the item back in its original cell as Active. In multi-core mode it is re-added
            // as an up node to each item below it, which reverses RemoveUpNodes in
            // EliminateDesktopById.
            LevelMap[itemData.Pos.z][itemData.Pos.y][itemData.Pos.x] = itemData.Id;
            itemData.ChangeState(ThreeClearItemState.Active);
            if (itemData.BottomNodes != null)
            {
                for (int i = 0; i < itemData.BottomNodes.Count; i++)
                {
                    // Each bottom node is looked up by UniqueId with a linear search through all
                    // items.
                    for (int j = 0; j < _gameItemDataList.Count; j++)
                    {
                        if (_gameItemDataList[j].UniqueId == itemData.BottomNodes[i])
                        {
                            _gameItemDataList[j].AddUpNodes(itemData.UniqueId);
                        }
                    }
                }
            }

            _operationList.RemoveAt(lastIndex);
            result.Id = lastOp.Id;
            result.SelectIndex = selectListIndex;
            // Rebuilds the grid from the item list. The restored item is now Active, so it appears
            // in its cell again.
            RefreshMap();
            // Listeners are notified before _undoCount is increased, so they still see the old
            // count.
            UndoHandler?.Invoke(result);
            _undoCount++;
            AddPropUse(1);
            // The memento is saved only after every state change is done, so a restore sees the
            // undo complete.
            _restoreControl.SaveMemento();
            return 0;
        }

        /// <summary>
        /// 消除桌面上的元素
        /// </summary>
        /// <param name="itemData"></param>
        public void EliminateDesktopItem(ThreeClearGameItemData itemData)
        {
            // Order: move the item into the selection, record a Select, then check for a triple
            // and record an Eliminate if one was found. Example: with selection [A,A,B], picking
            // an A inserts it at index 2, giving [A,A,A,B]. The triple ends at index 2, and
            // removing it leaves [B].
            EliminateDesktopById(itemData.Id, out var insertIndex);
            _operationList.Add(new ThreeClearOperation(ThreeClearOperationState.Select) { Id = itemData.Id });
            ThreeClearEliminateResult eliminateResult = new ThreeClearEliminateResult();
            var endIndex = -1;
            var needDestroyIds = CheckEliminateSelect(out endIndex);
            if (needDestroyIds != null)
            {
                eliminateResult.EliminateList = needDestroyIds;
                eliminateResult.EliminateEndIndex = endIndex;
                _operationList.Add(new ThreeClearOperation(ThreeClearOperationState.Eliminate)
                { EliminateList = needDestroyIds });
            }
            else
            {
                // Without a triple the item stays in the selection as Selected, the state
                // EliminateDesktopById already gave it.
                itemData.ChangeState(ThreeClearItemState.Selected);
            }

            // Any pick resets the undo count, which makes three more undos available.
            _undoCount = 0;

            _restoreControl.SaveMemento();

            eliminateResult.InsertIndex = insertIndex;
            eliminateResult.Id = itemData.Id;
            RefreshMap();
            // Recomputes Active or None for the remaining desktop items, since the picked item may
            // have been covering some of them.
            RefreshDesktopItemState();
            EliminateHandler?.Invoke(eliminateResult);
        }

        /// <summary>
        /// Removes the item's UniqueId from every item's up nodes, which frees the items under it
        /// in multi-core mode. It then clears the item's cell and inserts it into the selection
        /// just after the last item of the same kind, or at the end if there is none. Example:
        /// [A,A,B,C] plus a B gives index 3, so [A,A,B,B,C]; a new kind D goes at index 4.
        /// </summary>
        private void EliminateDesktopById(int id, out int insertIndex)
        {
            var itemData = _gameItemDataDic[id];
            for (int i = 0; i < _gameItemDataList.Count; i++)
            {
                _gameItemDataList[i].RemoveUpNodes(itemData.UniqueId);
            }

            var floorMap = LevelMap[itemData.Pos.z];
            // An item whose cell is already empty is only logged; the method carries on and clears
            // the cell anyway.
            if (floorMap[itemData.Pos.y][itemData.Pos.x] <= 0)
            {
                Ctrl.localLogError("怎么回事？这个位置上本来就没有元素 " + itemData.ToString());
            }

            floorMap[itemData.Pos.y][itemData.Pos.x] = -1;
            itemData.ChangeState(ThreeClearItemState.Selected);

            insertIndex = 0;
            if (_selectList.Count > 0)
            {
                insertIndex = _selectList.Count;
                for (int i = 0; i < _selectList.Count; i++)
                {
                    var selectId = _selectList[i];
                    if (_gameItemDataDic[selectId].ItemId == itemData.ItemId)
                    {
                        insertIndex = i + 1;
                    }
                }
            }

            _selectList.Insert(insertIndex, itemData.Id);
        }

        /// <summary>
        /// 检查选中区里是否存在三个同种类的元素，存在则进行消除
        /// 该方法返回需要消除的元素，以及结束消除的索引
        /// </summary>
        /// <param name="eliminateEndIndex"></param>
        /// <returns></returns>
        private List<int> CheckEliminateSelect(out int eliminateEndIndex)
        {
            // Finds the first run of three adjacent items of one kind. The insertion rule keeps
            // same-kind items together. Item kinds are always positive, so starting at 0 means the
            // first item always starts a new run. Returns null with an end index of -1 when there
            // is no triple.
            int lastItemId = 0;
            var itemCount = 0;
            eliminateEndIndex = -1;
            for (int i = 0; i < _selectList.Count; i++)
            {
                var itemId = _selectList[i];
                var data = _gameItemDataDic[itemId];
                if (lastItemId != data.ItemId)
                {
                    lastItemId = data.ItemId;
                    itemCount = 1;
                }
                else
                {
                    itemCount++;
                    if (itemCount == 3)
                    {
                        eliminateEndIndex = i;
                        break;
                    }
                }
            }

            if (eliminateEndIndex > -1)
            {
                List<int> eliminateList = new List<int>();
                // The run starts two slots before its end. Example: end 4 gives mIndex 2.
                // RemoveAt(2) three times removes the original items at 2, 3 and 4, because the
                // list shifts down after each removal.
                var mIndex = eliminateEndIndex - 3 + 1;
                for (int i = 0; i < 3; i++)
                {
                    eliminateList.Add(_selectList[mIndex]);
                    _selectList.RemoveAt(mIndex);
                }

                for (int i = 0; i < eliminateList.Count; i++)
                {
                    var itemId = eliminateList[i];
                    // The three removed items become Destroy, so RefreshMap and
                    // RefreshDesktopItemState skip them from now on.
                    _gameItemDataDic[itemId].ChangeState(ThreeClearItemState.Destroy);
                }

                return eliminateList;
            }

            return null;
        }

        /// <summary>
        /// 提示
        /// </summary>
        public int Hint()
        {
            // Picks a kind and pulls enough desktop items to complete a triple. If the selection
            // holds a pair, one more of that kind is needed. If it has no pair, the kind of the
            // first selected item is used and two are needed; with more than 5 selected this is
            // refused with 2. With an empty selection, three of the first kind found on the grid
            // are needed.
            var lastItemId = 0;
            int selectId = 0;
            var selectCount = 0;

            if (_selectList.Count > 0)
            {
                var compareItemId = 0;
                var compareCount = 0;
                for (int i = 0; i < _selectList.Count; i++)
                {
                    var itemId = _selectList[i];
                    var data = _gameItemDataDic[itemId];
                    if (compareItemId != data.ItemId)
                    {
                        compareItemId = data.ItemId;
                        compareCount = 1;
                    }
                    else
                    {
                        compareCount++;
                        if (compareCount == 2)
                        {
                            // lastItemId holds an item id here and serves only as a "kind chosen"
                            // flag; selectId holds the kind.
                            lastItemId = itemId;
                            selectCount = 1;
                            selectId = data.ItemId;
                            break;
                        }
                    }
                }

                if (lastItemId == 0)
                {
                    lastItemId = _selectList[0];
                    var selectItemData = _gameItemDataDic[lastItemId];
                    selectCount = 2;
                    selectId = selectItemData.ItemId;
                    if (_selectList.Count > 5)
                    {
                        DebugLog("位置不够");
                        return 2;
                    }
                }
            }
            else
            {
                selectCount = 3;
            }

            List<int> desktopDataList = new List<int>();
            var isFind = false;
            // Scans floors from the top down, then rows and columns in order, taking grid items
            // whether they are covered or not. With an empty selection, the first item found fixes
            // the kind. If fewer than selectCount items are found, the ones found are still used;
            // only finding none returns 2.
            for (int i = LevelMap.Count; i >= 1; i--)
            {
                var currFloor = i;
                var floorMap = LevelMap[currFloor];
                for (int j = 0; j < floorMap.Count; j++)
                {
                    var row = floorMap[j];
                    for (int k = 0; k < row.Count; k++)
                    {
                        var itemId = row[k]; //桌面的元素Id
                        if (itemId > 0 && lastItemId == 0)
                        {
                            lastItemId = itemId;
                            selectId = _gameItemDataDic[lastItemId].ItemId;
                        }

                        if (itemId > 0 && _gameItemDataDic[itemId].ItemId == selectId)
                        {
                            desktopDataList.Add(itemId);
                            if (desktopDataList.Count == selectCount)
                            {
                                isFind = true;
                                break;
                            }
                        }
                    }

                    if (isFind)
                    {
                        break;
                    }
                }

                if (isFind)
                {
                    break;
                }
            }

            if (desktopDataList.Count == 0)
            {
                return 2;
            }

            ThreeClearHintResult hintResult = new ThreeClearHintResult();
            List<ThreeClearSelectItem> selectItemList = new List<ThreeClearSelectItem>();
            for (int j = 0; j < desktopDataList.Count; j++)
            {
                var itemId = desktopDataList[j];
                var desktopItemData = _gameItemDataDic[itemId];
                // Destroy is set first, but EliminateDesktopById then sets Selected. Each pulled
                // item is recorded as its own Select.
                desktopItemData.ChangeState(ThreeClearItemState.Destroy);
                EliminateDesktopById(desktopItemData.Id, out var insertIndex);
                selectItemList.Add(new ThreeClearSelectItem()
                { Id = desktopItemData.Id, InsertIndex = insertIndex });
                _operationList.Add(
                    new ThreeClearOperation(ThreeClearOperationState.Select) { Id = desktopItemData.Id });
            }

            var endIndex = -1;
            // The triple check runs once, after all pulled items are inserted, so at most one
            // triple is removed.
            var needDestroyIds = CheckEliminateSelect(out endIndex);
            // A Hint entry is appended last, so an Undo straight after a hint returns 2.
            _operationList.Add(new ThreeClearOperation(ThreeClearOperationState.Hint));
            hintResult.SelectList = selectItemList;
            hintResult.EliminateEndIndex = endIndex;
            hintResult.EliminateList = needDestroyIds;
            _undoCount = 0;
            AddPropUse(2);
            RefreshMap();
            _restoreControl.SaveMemento();
            HintHandler?.Invoke(hintResult);

            return 0;
        }

        /// <summary>
        /// Returns 0 or 2. The mode depends on the selection: 1 when it is empty, 2 when every
        /// selected item is one kind, 3 otherwise. It clears all node links, moves desktop items of
        /// the needed kinds to random cells on the top floor, reshuffles positions on the other
        /// active floors, and from then on uses geometric coverage.
        /// </summary>
        public int Shuffle()
        {
            var shuffleType = 0;
            _tempSelectItemDic.Clear();
            if (_selectList.Count == 0)
            {
                shuffleType = 1; //全刷新
            }
            else
            {
                for (int i = 0; i < _selectList.Count; i++)
                {
                    var selectItemId = _selectList[i];
                    var gameData = _gameItemDataDic[selectItemId];
                    if (_tempSelectItemDic.ContainsKey(gameData.ItemId) == false)
                    {
                        _tempSelectItemDic.Add(gameData.ItemId, new List<int>());
                    }

                    _tempSelectItemDic[gameData.ItemId].Add(gameData.Id);
                }

                //只有一种的话，一个个的刷
                if (_tempSelectItemDic.Count == 1)
                {
                    shuffleType = 2;
                }
                else
                {
                    shuffleType = 3;
                }
            }

            // More than 5 distinct selected kinds is refused with 2.
            if (_tempSelectItemDic.Count > 5)
            {
                return 2;
            }

            _tempNeedItemList.Clear();
            _tempDesktopItemDic.Clear();
            _tempTopActiveIds.Clear(); //最顶层可用的Id
            _tempActiveFloor.Clear(); //每一层的可用Id
            _tempActiveIdsByFloorItemDic.Clear(); //某个层的那些itemId
            //把桌面元素按层级分类，最顶层和其他层级
            var curTopFloor = GetCurTopFloor();
            for (int i = 0; i < _gameItemDataList.Count; i++)
            {
                var gameItemData = _gameItemDataList[i];
                // All up and bottom links are cleared because positions are about to change. Since
                // _isMultiCoreType is set to false later, coverage after a shuffle is geometric
                // only.
                if (gameItemData.UpNodes != null)
                {
                    gameItemData.UpNodes.Clear();
                }

                if (gameItemData.BottomNodes != null)
                {
                    gameItemData.BottomNodes.Clear();
                }

                // Active items are counted toward the top-floor set and the list of active floors.
                // Both Active and covered (None) items go into the per-kind pool of candidates to
                // move.
                if (gameItemData.State == ThreeClearItemState.Active)
                {
                    if (gameItemData.Pos.z == curTopFloor)
                    {
                        _tempTopActiveIds.Add(gameItemData.Id);
                    }

                    if (_tempActiveFloor.Contains(gameItemData.Pos.z) == false)
                    {
                        _tempActiveFloor.Add(gameItemData.Pos.z);
                    }

                    if (_tempDesktopItemDic.ContainsKey(gameItemData.ItemId) == false)
                    {
                        _tempDesktopItemDic.Add(gameItemData.ItemId, new List<int>());
                    }

                    _tempDesktopItemDic[gameItemData.ItemId].Add(gameItemData.Id);
                }

                if (gameItemData.State == ThreeClearItemState.None)
                {
                    if (_tempDesktopItemDic.ContainsKey(gameItemData.ItemId) == false)
                    {
                        _tempDesktopItemDic.Add(gameItemData.ItemId, new List<int>());
                    }

                    _tempDesktopItemDic[gameItemData.ItemId].Add(gameItemData.Id);
                }
            }

            // A floor has 60 cells (12 by 5), so a full top floor leaves no room for moved items.
            if (_tempTopActiveIds.Count >= 60)
            {
                return 2;
            }


            //查看可用的各种类数量，选择出几个缺少较多的元素，补全，因为是从某一层获取，所以都重新随机摆放位置
            if (shuffleType == 1)
            {
                // Mode 1: two random kinds from the desktop, three items each. Type 2 means the
                // items are drawn at random from the pool.
                List<int> desktopItemIds = _tempDesktopItemDic.Keys.ToList();
                GetRandomDesktopNeedItem(2, desktopItemIds, _tempNeedItemList);
            }
            else if (shuffleType == 2)
            {
                // Mode 2: the missing count of the selected kind, drawn from the end of its pool,
                // plus three items of one random other kind. Example: 2 selected of kind K means 1
                // K plus 3 of a random kind.
                var itemId = _tempSelectItemDic.Keys.ToList()[0];
                _tempNeedItemList.Add(new ThreeClearItemInfo()
                {
                    ItemId = itemId,
                    ItemCount = 3 - _tempSelectItemDic[itemId].Count, Type = 1
                });
                _tempSelectItemDic.Remove(itemId);
                List<int> desktopItemIds = _tempDesktopItemDic.Keys.ToList();
                desktopItemIds.Remove(itemId);
                GetRandomDesktopNeedItem(1, desktopItemIds, _tempNeedItemList);
            }
            else
            {
                // Mode 3: the selected kinds are sorted by count, largest first, and the top two
                // get 3 minus their count each. Mode 3 means at least two kinds, so itemIds[1]
                // exists. Example: K:2, L:1, M:1 needs 1 K, plus 2 of L or M depending on the
                // sort.
                List<int> itemIds = _tempSelectItemDic.Keys.ToList();
                itemIds.Sort((x, y) =>
                {
                    return _tempSelectItemDic[y].Count.CompareTo(_tempSelectItemDic[x].Count);
                });
                for (int i = 0; i < 2; i++)
                {
                    var itemId = itemIds[i];
                    _tempNeedItemList.Add(new ThreeClearItemInfo()
                    {
                        ItemId = itemId,
                        ItemCount = 3 - _tempSelectItemDic[itemId].Count
                    });
                }
            }

            //把缺少的元素分散进桌面可用的level里
            var tempIds = new List<int>();
            // For each need, takes up to ItemCount ids from that kind's pool: a random index for
            // Type 2, otherwise the last entry. If the pool runs out, it stops quietly, so fewer
            // items may move.
            for (int i = 0; i < _tempNeedItemList.Count; i++)
            {
                var itemInfo = _tempNeedItemList[i];
                for (int j = 0; j < itemInfo.ItemCount; j++)
                {
                    if (_tempDesktopItemDic.ContainsKey(itemInfo.ItemId) &&
                        _tempDesktopItemDic[itemInfo.ItemId].Count != 0)
                    {
                        var randomIndex = _tempDesktopItemDic[itemInfo.ItemId].Count - 1;
                        if (itemInfo.Type == 2)
                        {
                            randomIndex = _random.Next(0, _tempDesktopItemDic[itemInfo.ItemId].Count);
                        }

                        var desktopItemId = _tempDesktopItemDic[itemInfo.ItemId][randomIndex];
                        tempIds.Add(desktopItemId);
                        _tempDesktopItemDic[itemInfo.ItemId].RemoveAt(randomIndex);
                    }
                }
            }

            // Adds the drawn ids to the top-floor set, skipping duplicates. The 60-cell limit is
            // checked again.
            for (int i = 0; i < tempIds.Count; i++)
            {
                var id = tempIds[i];
                if (_tempTopActiveIds.Contains(id) == false)
                {
                    _tempTopActiveIds.Add(id);
                }
            }

            if (_tempTopActiveIds.Count > 60)
            {
                return 2;
            }

            //最顶层随机摆放位置
            var floorPosList = GetTopRandomPos(_tempTopActiveIds.Count, curTopFloor);
            RandomItemPos(_tempTopActiveIds, floorPosList);
            //其他层随机摆放位置
            for (int i = 0; i < _gameItemDataList.Count; i++)
            {
                var data = _gameItemDataList[i];
                if (_tempActiveFloor.Contains(data.Pos.z))
                {
                    if (_tempActiveIdsByFloorItemDic.ContainsKey(data.Pos.z) == false)
                    {
                        _tempActiveIdsByFloorItemDic.Add(data.Pos.z, new List<int>());
                    }

                    _tempActiveIdsByFloorItemDic[data.Pos.z].Add(data.Id);
                }
            }

            // Each active floor other than the top one gets fresh distinct random cells for every
            // item grouped on it.
            for (int i = 0; i < _tempActiveFloor.Count; i++)
            {
                var floor = _tempActiveFloor[i];
                if (floor != curTopFloor && _tempActiveIdsByFloorItemDic.ContainsKey(floor))
                {
                    var itemIds = _tempActiveIdsByFloorItemDic[floor];
                    var posList = GetTopRandomPos(itemIds.Count, floor);
                    RandomItemPos(itemIds, posList);
                }
            }

            // Re-sorts the item list by floor, row and column, matching grid order.
            _gameItemDataList.Sort(OnGameItemDataSort);

            RefreshMap();
            // Coverage is geometric from now on; the node links were cleared above.
            _isMultiCoreType = false;
            RefreshDesktopItemState();
            _undoCount = 0;
            AddPropUse(3);
            _operationList.Add(new ThreeClearOperation(ThreeClearOperationState.Shuffle));
            _restoreControl.SaveMemento();
            ShuffleHandler?.Invoke();
            return 0;
        }

        /// <summary>
        /// 刷新地图
        /// </summary>
        private void RefreshMap()
        {
            //清空地图
            for (int i = 1; i <= LevelMap.Count; i++)
            {
                var curFloor = i;
                var floorData = LevelMap[curFloor];
                for (int j = 0; j < floorData.Count; j++)
                {
                    var rowList = floorData[j];
                    for (int k = 0; k < rowList.Count; k++)
                    {
                        rowList[k] = -1;
                    }
                }
            }

            for (int i = 0; i < _gameItemDataList.Count; i++)
            {
                var dic = _gameItemDataList[i];
                if (dic.State == ThreeClearItemState.Active || dic.State == ThreeClearItemState.None)
                {
                    LevelMap[dic.Pos.z][dic.Pos.y][dic.Pos.x] = dic.Id;
                }
            }
        }

        /// <summary>
        /// Picks kindCount distinct random kinds and removes each one from the given list. Stops
        /// early if the list runs out.
        /// </summary>
        private void GetRandomDesktopNeedItem(int kindCount, List<int> desktopItemIdList,
            List<ThreeClearItemInfo> needItemList)
        {
            for (int i = 0; i < kindCount; i++)
            {
                if (desktopItemIdList.Count == 0)
                {
                    break;
                }

                var index = _random.Next(0, desktopItemIdList.Count);
                var itemId = desktopItemIdList[index];
                needItemList.Add(new ThreeClearItemInfo() { ItemId = itemId, ItemCount = 3, Type = 2 });
                desktopItemIdList.RemoveAt(index);
            }
        }

        /// <summary>
        /// Gives each id a random position from the list and removes that position, so no two ids
        /// share a cell. The list needs at least as many positions as ids; otherwise Next(0,0)
        /// returns 0 and indexing the empty list throws.
        /// </summary>
        private void RandomItemPos(List<int> tempIds, List<ThreeClearGameItemPos> floorPosList)
        {
            for (int i = 0; i < tempIds.Count; i++)
            {
                var id = tempIds[i];
                var posIndex = _random.Next(0, floorPosList.Count);
                var floorPos = floorPosList[posIndex];
                _gameItemDataDic[id].Pos = floorPos;
                floorPosList.RemoveAt(posIndex);
            }
        }

        /// <summary>
        /// Draws count distinct cell indices from 0 to 59 and turns each into a position on the
        /// given floor with ThreeClearUtil.CreateItemPos. count must not exceed 60.
        /// </summary>
        private List<ThreeClearGameItemPos> GetTopRandomPos(int count, int floor)
        {
            var posList = new List<ThreeClearGameItemPos>();
            List<int> tempIndexList = new List<int>(60);
            for (int i = 0; i < 60; i++)
            {
                tempIndexList.Add(i);
            }

            for (int i = 0; i < count; i++)
            {
                var index = _random.Next(0, tempIndexList.Count);
                ThreeClearGameItemPos ThreeClearGameItemPos = ThreeClearUtil.CreateItemPos(tempIndexList[index], floor);
                tempIndexList.RemoveAt(index);
                posList.Add(ThreeClearGameItemPos);
            }

            return posList;
        }

        /// <summary>
        /// Highest floor among all items, in any state. Returns 1 even if the list is empty.
        /// </summary>
        private int GetCurTopFloor()
        {
            var curFloor = 1;
            for (int i = 0; i < _gameItemDataList.Count; i++)
            {
                var data = _gameItemDataList[i];
                if (data.Pos.z > curFloor)
                {
                    curFloor = data.Pos.z;
                }
            }

            return curFloor;
        }

        /// <summary>
        /// Only desktop items change state: a covered item becomes None, an uncovered one Active.
        /// Selected and destroyed items keep their state.
        /// </summary>
        public void RefreshDesktopItemState()
        {
            for (int i = 0; i < _gameItemDataList.Count; i++)
            {
                var data = _gameItemDataList[i];
                if (data.State != ThreeClearItemState.Destroy && data.State != ThreeClearItemState.Selected)
                {
                    ThreeClearItemState state;
                    if (CheckDesktopIsFreeze(data))
                    {
                        state = ThreeClearItemState.None;
                    }
                    else
                    {
                        state = ThreeClearItemState.Active;
                    }

                    data.ChangeState(state);
                }
            }
        }

        /// <summary>
        /// Orders items by floor, then row, then column, all ascending.
        /// </summary>
        private int OnGameItemDataSort(ThreeClearGameItemData x, ThreeClearGameItemData y)
        {
            if (x.Pos.z != y.Pos.z)
            {
                return x.Pos.z.CompareTo(y.Pos.z);
            }

            if (x.Pos.y != y.Pos.y)
            {
                return x.Pos.y.CompareTo(y.Pos.y);
            }

            return x.Pos.x.CompareTo(y.Pos.x);
        }

        /// <summary>
        /// Swaps positions among the items already on each floor, without using new cells. The
        /// upper bound of the loop is recomputed each pass.
        /// </summary>
        public void RandomDisturb()
        {
            for (int i = 1; i <= GetCurTopFloor(); i++)
            {
                var itemIds = GetItemIdsByFloor(i);
                RandomDisturbByIds(itemIds);
            }

            _gameItemDataList.Sort(OnGameItemDataSort);
        }

        /// <summary>
        /// Collects the floor's current positions, then hands them out again at random, so each
        /// item gets one of that floor's original positions. The shared list from GetItemIdsByFloor
        /// is used up within this call.
        /// </summary>
        private void RandomDisturbByIds(List<int> tempItemIds)
        {
            _tempRandomDisturbPos.Clear();
            for (int i = 0; i < tempItemIds.Count; i++)
            {
                var id = tempItemIds[i];
                var itemData = _gameItemDataDic[id];
                _tempRandomDisturbPos.Add(itemData.Pos);
            }

            RandomItemPos(tempItemIds, _tempRandomDisturbPos);
        }

        private List<int> GetItemIdsByFloor(int floor)
        {
            _tempItemIds.Clear();
            for (int i = 0; i < _gameItemDataList.Count; i++)
            {
                var item = _gameItemDataList[i];
                if (item.Pos.z == floor)
                {
                    _tempItemIds.Add(item.Id);
                }
            }

            return _tempItemIds;
        }

        private void DebugLog(string message)
        {
            // Prefixes every message so log lines from this tool can be told apart.
            ShineEngine.Ctrl.localLog("threeClearTool--" + message);
        }
    }
}
