/*
 * Drives the views of the tile-matching board on top of ThreeClearTool, which holds the rules and
 * the board data. Init wires the tool, its restore control and a view pool. RegisterModel must run
 * before views are made, because pooled views and layout sizes come from the model. StartGame
 * resets the views, lets the tool build the level, then spawns one view per desktop tile and per
 * slot tile. Clicks go to the tool, which reports back through its Eliminate, Hint, Undo and
 * Shuffle events. Eliminate and hint results are queued and animated one at a time, and the pass
 * or fail events wait until both queues are empty and nothing is playing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using Model;

namespace hotfix
{
    public class ThreeClearMainGameControl
    {
        
        /// <summary>
        /// Public so callers can reach the rules object directly. All board data read here
        /// (GameItemDataList, SelectList, LevelMap) comes from it.
        /// </summary>
        public ThreeClearTool _threeClearTool;
        
        private ThreeClearRestoreEmptyControl _restoreControl;
        /// <summary>
        /// OnCreateGameItem builds new views from the model's template, and OnReleaseGameItem is
        /// registered as the pool's release callback.
        /// </summary>
        private ObjectPool<ThreeClearGameItemView> _gameItemPool;
        /// <summary>
        /// Every view currently taken from the pool, desktop and slot alike, so that
        /// ResetGameItemBackPool can return them all at once.
        /// </summary>
        private List<ThreeClearGameItemView> _gameItems;
        
        /// <summary>
        /// Per-floor offsets indexed by floor minus one. RefreshGame reads one entry per floor, so
        /// the list needs at least as many entries as the level has floors.
        /// </summary>
        public List<Vector2> moveDeltaList;
        
        //model
        private UIModel_threeClearMainUI _model;
        //各层级关卡
        private Dictionary<int, List<List<int>>> _levelMap;
        /// <summary>
        /// Maps a floor number (from 1) to its layer container. Each container is cloned from
        /// layer1 the first time a floor is seen and reused in later games.
        /// </summary>
        private Dictionary<int, RectTransform> _floorTrans = new Dictionary<int, RectTransform>();
        
        private int _functionId;
        private long _startGameTime;
        
        //游戏相关
        public ThreeClearGameControl.ThreeClearGameState _gameState;
        //选择区
        private List<int> _selectList = new List<int>();
        /// <summary>
        /// Key--Id
        /// </summary>
        private Dictionary<int, ThreeClearGameItemView> _gameItemDic = new Dictionary<int, ThreeClearGameItemView>();
        /// <summary>
        /// A single cooldown shared by tile clicks and all three props. Each accepted action
        /// restarts it, and an action that arrives while it runs is refused.
        /// </summary>
        private TimePassData _propTimePassData = TimePassData.createForOver(300);
        
        /// <summary>
        /// At most one hint result plays at a time. Later results wait in the queue until the last
        /// tile of the current hint lands.
        /// </summary>
        private ThreeClearHintResult _curHintResult;
        private Queue<ThreeClearHintResult> _hintResultQueue = new Queue<ThreeClearHintResult>();
       
        /// <summary>
        /// At most one eliminate result plays at a time. CheckSelectArea clears it when its flight
        /// ends.
        /// </summary>
        private ThreeClearEliminateResult _curEliminateResult;
        private Queue<ThreeClearEliminateResult> _eliminateResultQueue = new Queue<ThreeClearEliminateResult>();
        /// <summary>
        /// Views being shrunk into the first slot of a triple by _sequence. It is a field so that
        /// an interrupted sequence can still return them to the pool.
        /// </summary>
        private List<ThreeClearGameItemView> _eliminateItemViews = new List<ThreeClearGameItemView>();
        
        /// <summary>
        /// The current elimination tween. Its OnKill handler sets it back to null.
        /// </summary>
        private Sequence _sequence;
        private StringBuilder _debugSB = new StringBuilder();

        #region 初始化相关

        /// <summary>
        /// The tool and the restore control reference each other, so both are constructed before
        /// either Init runs.
        /// </summary>
        public void Init()
        {
            _threeClearTool = new ThreeClearTool();
            _restoreControl = new ThreeClearRestoreEmptyControl();
            _restoreControl.Init(_threeClearTool);
            _threeClearTool.Init(_restoreControl);
            _gameItemPool = new ObjectPool<ThreeClearGameItemView>(OnCreateGameItem);
            _gameItemPool.setReleaseFunc(OnReleaseGameItem);
            _gameItems = new List<ThreeClearGameItemView>();
            
        }
        

        /// <summary>
        /// Disposes the pool, the views still in use and the tool. The floor layers in _floorTrans
        /// are left in place.
        /// </summary>
        public void Dispose()
        {
            _gameItemPool.clear();
            if (_gameItems != null)
            {
                for (int i = 0; i < _gameItems.Count; i++)
                {
                    _gameItems[i].Dispose();
                }
                _gameItems.Clear();
            }
            
            _threeClearTool?.Dispose();
            _gameItemDic.Clear();
        }

        /// <summary>
        /// Copies the grid's cell size and spacing into ThreeClearUtil statics and recomputes the
        /// centre offsets. Every desktop and slot position computed later depends on this having
        /// run.
        /// </summary>
        public void RegisterModel(UIModel_threeClearMainUI model)
        {
            _model = model;
            GridLayoutGroup gridLayoutGroup = _model.layerMould.gameObject.GetComponent<GridLayoutGroup>();
            ThreeClearUtil.CellSize = gridLayoutGroup.cellSize;
            ThreeClearUtil.Spacing = gridLayoutGroup.spacing;
            ThreeClearUtil.CheckMiddlePosition();
        }

        /// <summary>
        /// Each handler is removed before it is added, so calling this again does not subscribe it
        /// twice.
        /// </summary>
        public void SetData( int limitedTime )
        {
            _threeClearTool.UndoHandler -= OnUndo;
            _threeClearTool.UndoHandler += OnUndo;
            _threeClearTool.EliminateHandler -= OnEliminateHandler;
            _threeClearTool.EliminateHandler += OnEliminateHandler;
            _threeClearTool.HintHandler -= OnHintHandler;
            _threeClearTool.HintHandler += OnHintHandler;
            _threeClearTool.ShuffleHandler -= OnShuffleHandler;
            _threeClearTool.ShuffleHandler += OnShuffleHandler;
        }
        #endregion

        #region 道具
        /// <summary>
        /// Passes -1 to the callback when the game is not Playing or the shared cooldown is still
        /// running. Otherwise it restarts the cooldown and passes on the tool's result.
        /// </summary>
        public void OnButtonHintClick(Action<int> callback)
        {
            if (_gameState != ThreeClearGameControl.ThreeClearGameState.Playing)
            {
                callback.Invoke(-1);
                return;
            }

            if (!_propTimePassData.isOver())
            {
                callback.Invoke(-1);
                return;
            }

            _propTimePassData.reStart();
            int result = _threeClearTool.Hint();
            callback.Invoke(result);
        }
        /// <summary>
        /// Uses the same gate as hint. The board views are rebuilt by OnShuffleHandler when the
        /// tool raises ShuffleHandler.
        /// </summary>
        public void OnButtonShuffleClick(Action<int> callback)
        {
            if (_gameState != ThreeClearGameControl.ThreeClearGameState.Playing)
            {
                callback.Invoke(-1);
                return;
            }

            if (!_propTimePassData.isOver())
            {
                callback.Invoke(-1);
                return;
            }
            
            _propTimePassData.reStart();
            int result = _threeClearTool.Shuffle();
            callback.Invoke(result);
        }

        /// <summary>
        /// Uses the same gate as hint. The view side of the undo is handled by OnUndo when the tool
        /// raises UndoHandler.
        /// </summary>
        public void OnButtonUndoClick(Action<int> callback)
        {
            if (_gameState != ThreeClearGameControl.ThreeClearGameState.Playing)
            {
                callback.Invoke(-1);
                return;
            }
            
            if (!_propTimePassData.isOver())
            {
                callback.Invoke(-1);
                return;
            }
            _propTimePassData.reStart();
            
            int result = _threeClearTool.Undo();
            callback.Invoke(result);
        }

        
        #endregion


        #region GameItem相关

        private void OnReleaseGameItem(ThreeClearGameItemView itemView)
        {
            itemView.Dispose();
        }

        /// <summary>
        /// Reads _model, so RegisterModel must have been called before the pool first needs a new
        /// view.
        /// </summary>
        private ThreeClearGameItemView OnCreateGameItem()
        {
            ThreeClearGameItemView itemView = new ThreeClearGameItemView();
            itemView.Init(_model.threeClearGameItem.gameObject, _model.layerPool.transform);
            return itemView;
        }

        private void ResetGameItemBackPool()
        {
            if (_gameItems != null)
            {
                for (int i = 0; i < _gameItems.Count; i++)
                {
                    GameItemPoolBack(_gameItems[i]);
                }

                _gameItems.Clear();
            }
        }

        /// <summary>
        /// Resets the scale because PlayEliminateAni shrinks eliminated views to zero, and a reused
        /// view would otherwise start at that scale.
        /// </summary>
        private void GameItemPoolBack(ThreeClearGameItemView itemView)
        {
            itemView.SetParent(_model.layerPool.transform);
            itemView.Transform.localScale = Vector3.one;
            itemView.OnBack();
            _gameItemPool.back(itemView);
        }
        #endregion

        /// <summary>
        /// Kills any running elimination tween before pooling the views, and drops queued and
        /// current results so nothing from the previous game is replayed.
        /// </summary>
        private void PrepareGame()
        {
            _model.effect_eliminate.setActive(false);
            _sequence?.Kill();
            ResetGameItemBackPool();
            
            _selectList.Clear();
            _gameItemDic.Clear();
            _eliminateResultQueue.Clear();
            _curEliminateResult = null;
            _hintResultQueue.Clear();
            _curHintResult = null;
        }
        
        /// <summary>
        /// InitLevel must come before RefreshGame, because the views are built from the data the
        /// tool has just loaded.
        /// </summary>
        public void StartGame(int realLevel,ThreeClearInfoCollection infoCollection)
        {
            _gameState = ThreeClearGameControl.ThreeClearGameState.Playing;
            PrepareGame();
            _threeClearTool.InitLevel(realLevel, infoCollection);
            RefreshGame(realLevel);
        }

        private void RefreshGame(int realLevel)
        {
            // Floors are numbered from 1. A layer is cloned from layer1 only for a floor not seen
            // before, and each layer is placed at its moveDeltaList offset, so floor 2 uses
            // moveDeltaList[1].
            int floorCount = _threeClearTool.GetFloorCount(realLevel);
            for (int i = 1; i <= floorCount; i++)
            {
                GameObject sourceObj = _model.layer1.gameObject;
                RectTransform rectTransform;
                if (!_floorTrans.ContainsKey(i))
                {
                    GameObject obj = UnityEngine.Object.Instantiate(sourceObj, sourceObj.transform.parent);
                    rectTransform = obj.GetComponent<RectTransform>();
                    _floorTrans.Add(i, rectTransform);
                }
                else
                {
                    rectTransform = _floorTrans[i];
                }
                rectTransform.transform.localPosition = Vector3.zero + (Vector3)moveDeltaList[i - 1];
            }

            // Moving the slot area to the end of the sibling order makes slot tiles draw above
            // every floor clone.
            _model.selectArea.transform.SetAsLastSibling();
            
            //刷新桌面
            for (int i = 0; i < _threeClearTool.GameItemDataList.Count; i++)
            {
                ThreeClearGameItemData itemData = _threeClearTool.GameItemDataList[i];
                // Tiles that are destroyed or sitting in the slot get no desktop view. The rest
                // get Freeze or Normal from the tool's cover check, assigned directly, so
                // StateHandler is not raised.
                if (itemData.State != ThreeClearItemState.Destroy && itemData.State != ThreeClearItemState.Selected )
                {
                    ThreeClearGameItemView itemView = _gameItemPool.getOne();
                    _gameItems.Add(itemView);
                    // Ids must be unique, because Dictionary.Add throws on a repeat. PrepareGame
                    // clears the dictionary first for that reason.
                    _gameItemDic.Add(itemData.Id, itemView);

                    if (_threeClearTool.CheckDesktopIsFreeze(itemData))
                    {
                        itemData.State = ThreeClearItemState.Freeze;
                    }
                    else
                    {
                        itemData.State = ThreeClearItemState.Normal;
                    }
                    itemView.SetParent( _floorTrans[itemData.Pos.z]);
                    itemView.SetData(itemData);
                    itemView.SetDesktopPosition();
                    itemView.RegisterListener(OnGameItemClickHandler);
                }
            }
            
           
            //刷新选择区
            if (_threeClearTool.SelectList.Count > 0)
            {
                // Restores slot tiles from the tool's list in order, placing the i-th one at slot
                // i.
                for (int i = 0; i < _threeClearTool.SelectList.Count; i++)
                {
                    int id = _threeClearTool.SelectList[i];
                    ThreeClearGameItemData itemData = _threeClearTool.GameItemDataDic[id];
                    ThreeClearGameItemView itemView = _gameItemPool.getOne();
                    _gameItems.Add(itemView);
                    _gameItemDic.Add(itemData.Id, itemView);
                    itemView.SetParent(_model.selectArea.transform);
                    itemView.SetData(itemData);
                    itemView.SetPosition(GetSelectAreaPosition(i));
                    itemView.RegisterListener(OnGameItemClickHandler);
                }
            }
        }

        /// <summary>
        /// Success is checked before failure, so a move that clears the board counts as a pass.
        /// Only the state is set here; the pass and fail events wait for EnterCheckCurGameState.
        /// </summary>
        private void CheckGameState()
        {
            if (_threeClearTool.CheckIsSuccess())
            {
                TestInfoLog("胜利了");
                _gameState = ThreeClearGameControl.ThreeClearGameState.Pass;
                _threeClearTool.SetEnd(true);
                return;
            }
            
            //无可用与无剩余方块消除，则失败
            if (_threeClearTool.CheckIsFail())
            {
                TestInfoLog("失败了");
                _gameState = ThreeClearGameControl.ThreeClearGameState.Fail;
                _threeClearTool.SetEnd(false);
                return;
            }
        }

        public event Action GamePassHandler;
        public event Action<ThreeClearGameControl.ThreeClearGameState> GameFailHandler;
        public event Action ItemClickHandler;
        
        /// <summary>
        /// Clicks during the cooldown are dropped silently. CheckGameState runs right after the
        /// tool applies the move, while its animation may still be queued.
        /// </summary>
        private void OnGameItemClickHandler(ThreeClearGameItemData itemData)
        {
            if (!_propTimePassData.isOver())
            {
                return;
            }
            
            _propTimePassData.reStart();
            GMainC.audio.playSoundByID(365, true);

            _threeClearTool.EliminateDesktopItem(itemData);
            ItemClickHandler?.Invoke();
            CheckGameState();
        }


        /// <summary>
        /// Returns early while any eliminate or hint result is playing or queued. It runs again
        /// when eliminate animations finish, so the end event waits for them.
        /// </summary>
        private void EnterCheckCurGameState()
        {
            if (_eliminateResultQueue.Count > 0 || _curEliminateResult != null)
            {
                return;
            }

            if (_hintResultQueue.Count > 0 || _curHintResult != null)
            {
                return;
            }
            
            if (_gameState == ThreeClearGameControl.ThreeClearGameState.Pass)
            {
                GamePassHandler?.Invoke();
                return;
            }

            if (_gameState == ThreeClearGameControl.ThreeClearGameState.Fail || _gameState == ThreeClearGameControl.ThreeClearGameState.LimitedTime)
            {
                GameFailHandler?.Invoke(_gameState);
                return;
            }
        }

        #region 操作相关

        /// <summary>
        /// Moves the view back onto its floor. Its sibling index becomes the number of positive ids
        /// before it in that floor's LevelMap, so draw order follows level order. For example, if
        /// row 0 is [5,0,7] and id 9 starts row 1, id 9 gets index 2.
        /// </summary>
        private void OnUndo(ThreeClearUndoResult undoResult)
        {
            int id = undoResult.Id;
            ThreeClearGameItemView itemView = _gameItemDic[id];
            ThreeClearGameItemData itemData = itemView.ItemData;
            itemView.Transform.SetParent(_floorTrans[itemData.Pos.z]);
            int parentIndex = 0;

            bool isOk = false;
            var two = _threeClearTool.LevelMap[itemData.Pos.z];
            for (int i = 0; i < two.Count; i++)
            {
                var one = two[i];
                for (int j = 0; j < one.Count; j++)
                {
                    int oneId = one[j];
                    if (oneId > 0)
                    {
                        if (oneId == id)
                        {
                            isOk = true;
                            break;
                        }

                        parentIndex++;
                    }
                }

                if (isOk)
                {
                    break;
                }
            }
            
            itemView.Transform.SetSiblingIndex(parentIndex);

            // Slot tiles after the undone one are animated one place to the left to close the gap.
            // Undoing index 2 of 5 sends indices 3 and 4 to positions 2 and 3.
            int selectIndex = undoResult.SelectIndex;
            if (selectIndex <= _selectList.Count - 1)
            {
                for (int i = selectIndex; i <= _selectList.Count - 1; i++)
                {
                    int selectId = _selectList[i];
                    ThreeClearGameItemView selectItemView = _gameItemDic[selectId];
                    Vector2 position = GetSelectAreaPosition(i - 1);
                    selectItemView.PlayFlayToSelectAni(position);
                }
            }
            
            // Desktop states are refreshed before the slot entry is removed and the tile flies
            // back.
            _threeClearTool.RefreshDesktopItemState();
            _selectList.RemoveAt(selectIndex);
            LogSelectItemInfo();
            itemView.PlayFlayToDesktopAni();
        }

        /// <summary>
        /// Rebinds every desktop view to its tile's new data and animates it. Each view is moved
        /// last among its siblings in turn, so the final draw order on each floor follows
        /// GameItemDataList.
        /// </summary>
        private void OnShuffleHandler()
        {
            for (int i = 0; i < _threeClearTool.GameItemDataList.Count; i++)
            {
                ThreeClearGameItemData item = _threeClearTool.GameItemDataList[i];
                if (item.State != ThreeClearItemState.Destroy && item.State != ThreeClearItemState.Selected)
                {
                    ThreeClearGameItemView itemView = _gameItemDic[item.Id];
                    itemView.SetParent(_floorTrans[item.Pos.z]);
                    itemView.SetData(item);
                    itemView.Transform.SetAsLastSibling();
                    itemView.PlayPosChangeAni();
                }
            }
        }

        /// <summary>
        /// Reads the tool's slot list, not the view-side _selectList.
        /// </summary>
        public int GetSpareCount()
        {
            return _threeClearTool.SelectList.Count;
        }

        /// <summary>
        /// Counts tiles that are neither destroyed nor in the slot.
        /// </summary>
        public int GetDeskCount()
        {
            int count = 0;
            for (int i = 0; i < _threeClearTool.GameItemDataList.Count; i++)
            {
                ThreeClearGameItemData item = _threeClearTool.GameItemDataList[i];
                if (item.State != ThreeClearItemState.Destroy && item.State != ThreeClearItemState.Selected)
                {
                    count++;
                }
            }
            return count;
        }
        
        private void OnHintHandler(ThreeClearHintResult hintResult)
        {
            _hintResultQueue.Enqueue(hintResult);
            CheckHintResultQueue();
        }

        /// <summary>
        /// Starts the next hint only when none is playing. The final flight callback of the running
        /// hint clears _curHintResult and calls back here.
        /// </summary>
        private void CheckHintResultQueue()
        {
            if (_hintResultQueue.Count == 0)
            {
                return;
            }
            
            if (_curHintResult != null)
            {
                return;
            }

            _curHintResult = _hintResultQueue.Dequeue();
            HintExecute(_curHintResult);
        }
        
        /// <summary>
        /// Flies each hinted tile into its slot, and only the last flight carries a callback. That
        /// callback removes the completed triple when EliminateEndIndex is set, then starts the
        /// next queued hint. The desktop refresh and the game-state check run at once, before any
        /// flight ends.
        /// </summary>
        private void HintExecute(ThreeClearHintResult hintResult)
        {
            TestDebugLog(hintResult.ToString());
            for (int i = 0; i < hintResult.SelectList.Count; i++)
            {
                ThreeClearSelectItem selectItem = hintResult.SelectList[i];
                if (i == hintResult.SelectList.Count - 1)
                {
                    EliminateExecute(selectItem.Id, selectItem.InsertIndex, () =>
                    {
                        if (hintResult.EliminateEndIndex > -1)
                        {
                            EliminateSelectItem(hintResult.EliminateEndIndex);
                        }

                        _curHintResult = null;
                        CheckHintResultQueue();
                    });
                }
                else
                {
                    EliminateExecute(selectItem.Id, selectItem.InsertIndex, null);

                }
            }
            //flay 刷新状态
            _threeClearTool.RefreshDesktopItemState();
            CheckGameState();
        }
        #endregion

        private void OnEliminateHandler(ThreeClearEliminateResult eliminateResult)
        {
            TestDebugLog(eliminateResult.ToString());
            
            _eliminateResultQueue.Enqueue(eliminateResult);
            CheckEliminateResult();
        }

        /// <summary>
        /// Only one result plays at a time. The flight callback goes to CheckSelectArea, which
        /// clears the current result and pulls the next one.
        /// </summary>
        private void CheckEliminateResult()
        {
            if (_eliminateResultQueue.Count == 0)
            {
                return;
            }

            if (_curEliminateResult != null)
            {
                return;
            }

            _curEliminateResult = _eliminateResultQueue.Dequeue();
            
            EliminateExecute(_curEliminateResult.Id, _curEliminateResult.InsertIndex, () =>
            {
                CheckSelectArea();
            });
        }

        /// <summary>
        /// Inserts id into _selectList at insertIndex, first sliding the tiles from that slot
        /// onward one place right: inserting at 1 into [a,b,c] moves b and c to slots 2 and 3.
        /// Every slot view is then moved to the end of the sibling order, in slot order, so later
        /// slots draw on top. Finally the new tile flies to its slot and calls callback on arrival.
        /// The method throws if id has no view in _gameItemDic.
        /// </summary>
        private void EliminateExecute(int id , int insertIndex, Action callback)
        {
            ThreeClearGameItemView itemView = _gameItemDic[id];
            itemView.SetParent(_model.selectArea.transform);
            
            if (insertIndex <= _selectList.Count - 1)
            {
                for (int i = insertIndex;i <= _selectList.Count - 1; i++)
                {
                    int selectId = _selectList[i];
                    ThreeClearGameItemView selectItemView = _gameItemDic[selectId];
                    Vector2 position = GetSelectAreaPosition(i+1);
                    selectItemView.PlaySelectMoveAni(position);
                }
            }
            _selectList.Insert(insertIndex, id);
            LogSelectItemInfo();
            
            for (int i = 0; i < _selectList.Count; i++)
            {
                int selectId = _selectList[i];
                _gameItemDic[selectId].Transform.SetAsLastSibling();
            }
            Vector2 position1 = GetSelectAreaPosition(insertIndex);
            itemView.PlayFlayToSelectAni(position1,  callback);
        }

        /// <summary>
        /// Clears the current result before acting so CheckEliminateResult can start the next one.
        /// When there is a triple to remove, the next result waits for EliminateSelectItem's
        /// animation to finish.
        /// </summary>
        private void CheckSelectArea()
        {
            int endIndex = _curEliminateResult.EliminateEndIndex;
            _curEliminateResult = null;
            if (endIndex > -1)
            {
                EliminateSelectItem(endIndex);
            }
            else
            {
                CheckEliminateResult();
                EnterCheckCurGameState();
            }
        }
        /// <summary>
        /// Removes the ClearCount (3) slots that end at endIndex, so endIndex 4 covers slots 2 to
        /// 4. Those views shrink into slot 2, and later slots slide left by 3 (slot 5 goes to slot
        /// 2). If an earlier elimination tween is still alive, it is killed and its views are
        /// pooled here, because its completion callback will not run.
        /// </summary>
        private void EliminateSelectItem(int endIndex)
        {
            int startIndex = endIndex - ThreeClearUtil.ClearCount + 1;
            Vector2 startPosition = GetSelectAreaPosition(startIndex);
            if (_sequence != null)
            {
                _sequence.Kill();
                for (int i = 0; i < _eliminateItemViews.Count; i++)
                {
                    GameItemPoolBack(_eliminateItemViews[i]);
                    _gameItems.Remove(_eliminateItemViews[i]);
                }
            }
            _eliminateItemViews.Clear();
            for (int i = startIndex; i < _selectList.Count; i++ )
            {
                int id = _selectList[i];
                ThreeClearGameItemView itemView = _gameItemDic[id];
                if (i <= endIndex)
                {
                    _eliminateItemViews.Add(itemView);
                }
                else
                {
                    int newIndex = i - ThreeClearUtil.ClearCount;
                    Vector2 newPosition = GetSelectAreaPosition(newIndex);
                    itemView.PlaySelectMoveAni(newPosition);
                }
            }

            PlayEliminateAni(startPosition,_eliminateItemViews, () =>
            {
                // Turning the effect off and then on restarts it at the triple's position.
                _model.effect_eliminate.transform.localPosition = startPosition;
                _model.effect_eliminate.setActive( false);
                _model.effect_eliminate.setActive(true);
                
                
                for (int i = 0; i < _eliminateItemViews.Count; i++)
                {
                    ThreeClearGameItemView itemView = _eliminateItemViews[i];
                    GameItemPoolBack(itemView);
                    _gameItems.Remove(itemView);
                    
                }
                
                CheckEliminateResult();
                EnterCheckCurGameState();
            });
            
            // _selectList is trimmed right away, before the animation ends, so later inserts work
            // with the new indices.
            for (int i = 0; i < ThreeClearUtil.ClearCount; i++)
            {
                _selectList.RemoveAt(startIndex);
            }
            LogSelectItemInfo();
        }

        /// <summary>
        /// Only a sequence that is still playing is killed.
        /// </summary>
        public void ClearTweener()
        {
            if (_sequence != null && _sequence.IsPlaying())
            {
                _sequence.Kill();
            }
        }

        /// <summary>
        /// All the moves and scales are joined, so they run together over 0.3 seconds. The callback
        /// runs only on completion, not when the sequence is killed.
        /// </summary>
        public void PlayEliminateAni(Vector2 position, List<ThreeClearGameItemView> itemViews, Action callback = null)
        {
            ClearTweener();
            _sequence = DOTween.Sequence();
            for (int i = 0; i < itemViews.Count; i++)
            {
                _sequence.Join(itemViews[i].Transform.DOLocalMove(position, 0.3f));
                _sequence.Join(itemViews[i].Transform.DOScale(Vector3.zero, 0.3f));
            }

            _sequence.OnComplete(() =>
            {
                callback?.Invoke();
            });
            _sequence.OnKill(() =>
            {
                _sequence = null;
            });
        }

        #region 相关信息

        private void LogSelectItemInfo()
        {
        }
        
        #endregion
        
        #region 临时方法

        public void TestDebugLog(string message, Action callback = null)
        {
            ShineEngine.Ctrl.localLog("ThreeClear--" + message);
        }
        
        public void TestInfoLog(string message, Action callback = null)
        {
            ShineEngine.Ctrl.localLog("ThreeClear--" + message);
        }
        
        /// <summary>
        /// Slot x is the index times the step (cell plus spacing), minus SelectMiddleX, which
        /// centres the SelectCount (7) slots on 0. With a step of 100, SelectMiddleX is 300, so
        /// slot 0 sits at -300 and slot 6 at 300.
        /// </summary>
        private Vector2 GetSelectAreaPosition(int index)
        {
            Vector2 pos = new Vector2();
            pos.y = 0;
            pos.x = (ThreeClearUtil.CellSize.x + ThreeClearUtil.Spacing.x) * index - ThreeClearUtil.SelectMiddleX;
            return pos;
        }
        
        /// <summary>
        /// Forces a pass, and fires GamePassHandler immediately when no result is animating.
        /// </summary>
        public void GMVictory()
        {
            _gameState = ThreeClearGameControl.ThreeClearGameState.Pass;
            _threeClearTool.SetEnd(true);
            EnterCheckCurGameState();
        }
        #endregion
    }
}
