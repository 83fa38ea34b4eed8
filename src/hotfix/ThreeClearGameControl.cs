/*
 * Runs the view side of one tile-matching round. It owns a ThreeClearTool for the rules and a
 * ThreeClearRestoreControl for the saved memento, builds pooled tile views from the tool's data,
 * and animates what the tool reports through its Undo, Eliminate, Hint and Shuffle events.
 * Eliminate and hint results are queued and played one at a time, with _selectList tracking the
 * select bar's order as each animation starts. Pass or fail is reported only once both queues and
 * their current entries are empty. A countdown and a scripted revive run on TimeDriver timers that
 * Exit clears. Init must run first, RegisterModel before any level is built, and SetData before
 * play so that the tool's events reach the handlers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MotionFramework.Resource;
using ShineEngine;
using DG.Tweening;
using Table;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace hotfix
{
    public class ThreeClearGameControl
    {
        /// <summary>
        /// Pass, Fail and LimitedTime are the end states tested by CheckCurIsEnd; None holds until
        /// the first round starts.
        /// </summary>
        public enum ThreeClearGameState
        {
            None,
            Playing,
            Pause,
            Hint,
            Pass,
            Fail,
            LimitedTime
        }

        public ThreeClearTool _threeClearTool;
        /// <summary>
        /// Init hands this and the tool to each other, so both share one memento.
        /// </summary>
        private ThreeClearRestoreControl _restoreControl;
        
        /// <summary>
        /// Views come from OnCreateGameItem and leave through GameItemPoolBack; the release
        /// function destroys them for good.
        /// </summary>
        private ObjectPool<ThreeClearGameItemView> _gameItemPool;
        /// <summary>
        /// Every view currently taken from the pool, so PrepareGame and Dispose can return or
        /// destroy them all.
        /// </summary>
        private List<ThreeClearGameItemView> _gameItems;
        /// <summary>
        /// Floor number (an item's Pos.z) mapped to an instantiated copy of a layer template.
        /// Entries are added on demand and never removed, so a later level reuses the copies made
        /// by earlier ones.
        /// </summary>
        private Dictionary<int, RectTransform> _floorTrans = new Dictionary<int, RectTransform>();
        
        /// <summary>
        /// Ids in the select bar in slot order; id i sits at GetSelectAreaPosition(i). It changes
        /// when each queued result is played, not when the tool changes its own SelectList.
        /// </summary>
        private List<int> _selectList = new List<int>();

        public event Action GamePassHandler;
        /// <summary>
        /// Receives Fail or LimitedTime.
        /// </summary>
        public event Action<ThreeClearGameState> GameFailHandler; 
        public event Action ItemClickHandler;
        /// <summary>
        /// Remaining countdown in milliseconds; the last tick can report a negative value.
        /// </summary>
        public event Action<long> LimitedTimeHandler;
        
        /// <summary>
        /// Item id mapped to its view. The handlers index it directly, so an id that RefreshGame
        /// never built throws KeyNotFoundException.
        /// </summary>
        private Dictionary<int, ThreeClearGameItemView> _gameItemDic = new Dictionary<int, ThreeClearGameItemView>();
        /// <summary>
        /// One cooldown shared by tile clicks and the three prop buttons. Each accepted action
        /// restarts it, and any action arriving before it is over is ignored.
        /// </summary>
        private TimePassData _propTimePassData = TimePassData.createForOver(300);

        private UIModel_threeClearUI _model;
        private Dictionary<int, List<List<int>>> _levelMap;
        private int _functionId;

        /// <summary>
        /// -1 means no revive timeout is pending; ClearReviveTime acts only on keys above zero.
        /// </summary>
        private int _reviveTimeKey = -1;
        /// <summary>
        /// Steps of the scripted revive: 1 is an undo and 3 is a shuffle. ExecuteRevive takes them
        /// in order.
        /// </summary>
        private Queue<int> _reviveQueue = new Queue<int>();

        private int _limitedTimeKey = -1;
        /// <summary>
        /// Millisecond timestamp the countdown runs from. On resume it is shifted so that paused
        /// time is not counted.
        /// </summary>
        private long _startGameTime;
        /// <summary>
        /// Limit in seconds, since it is multiplied by 1000 against millisecond clocks; zero or
        /// below turns the countdown off.
        /// </summary>
        private long _limitedTime = -1;

        public ThreeClearGameState _gameState  = ThreeClearGameState.None;
        
        /// <summary>
        /// Both helpers are created before either Init call so they can be handed to each other.
        /// The pool and list made here are used by every later member.
        /// </summary>
        public void Init()
        {
            _threeClearTool = new ThreeClearTool();
            _restoreControl = new ThreeClearRestoreControl();
            _restoreControl.Init(_threeClearTool);
            _threeClearTool.Init(_restoreControl);
            
            _gameItemPool = new ObjectPool<ThreeClearGameItemView>(OnCreateGameItem);
            _gameItemPool.setReleaseFunc(OnReleaseGameItem);
            _gameItems = new List<ThreeClearGameItemView>();
        }

        public void Dispose()
        {
            // Views still handed out are not covered by the pool's clear, so the loop below
            // disposes each one.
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

        // UI关闭时调用
        public void Exit()
        {
            // Stopping both timers keeps their callbacks from running after the UI has closed.
            ClearLimitedTime();
            ClearReviveTime();
        }

        /// <summary>
        /// Copies the layer template's GridLayoutGroup cell size and spacing into ThreeClearUtil's
        /// static fields, which GetSelectAreaPosition reads. It must run before any bar position is
        /// computed, and before the pool creates views from _model.
        /// </summary>
        public void RegisterModel(UIModel_threeClearUI model)
        {
            _model = model;
            
            GridLayoutGroup group = _model.layerMould.gameObject.GetComponent<GridLayoutGroup>();
            ThreeClearUtil.CellSize = group.cellSize;
            ThreeClearUtil.Spacing = group.spacing;
            ThreeClearUtil.CheckMiddlePosition();
        }

        // 需要重新注册时调用这里
        public void SetData(int limitedTime)
        {
            // Removing each handler before adding it means repeated SetData calls leave exactly
            // one subscription per event.
            _threeClearTool.UndoHandler -= OnUndo;
            _threeClearTool.UndoHandler += OnUndo;

            _threeClearTool.EliminateHandler -= OnEliminateHandler;
            _threeClearTool.EliminateHandler += OnEliminateHandler;
            
            _threeClearTool.HintHandler -= OnHintHandler;
            _threeClearTool.HintHandler += OnHintHandler;
            
            _threeClearTool.ShuffleHandler -= OnShuffleHandler;
            _threeClearTool.ShuffleHandler += OnShuffleHandler;
            
            // Only stored here; GameLaunch starts or reports the countdown.
            _limitedTime = limitedTime;
        }

        /// <summary>
        /// The callback gets -1 when the round is not Playing or the cooldown is still running;
        /// otherwise it gets whatever Hint returns. The cooldown restarts only when the tool is
        /// actually called.
        /// </summary>
        public void OnButtonHintClick(Action<int> callback)
        {
            if (_gameState != ThreeClearGameState.Playing)
            {
                callback(-1);
                return;
            }
            
            if (!_propTimePassData.isOver())
            {
                callback(-1);
                return;
            }
            
            _propTimePassData.reStart();
            int count = _threeClearTool.Hint();
            callback(count);
        }

        /// <summary>
        /// Same gate and cooldown as the hint button, around Shuffle.
        /// </summary>
        public void OnButtonShuffleClick(Action<int> callback)
        {
            if (_gameState != ThreeClearGameState.Playing)
            {
                callback(-1);
                return;
            }
            
            if (!_propTimePassData.isOver())
            {
                callback(-1);
                return;
            }
            
            _propTimePassData.reStart();
            int count = _threeClearTool.Shuffle();
            callback(count);
        }

        /// <summary>
        /// Same gate and cooldown as the hint button, around Undo. The visual undo happens in
        /// OnUndo.
        /// </summary>
        public void OnButtonUndoClick(Action<int> callback)
        {
            if (_gameState != ThreeClearGameState.Playing)
            {
                callback(-1);
                return;
            }
            
            if (!_propTimePassData.isOver())
            {
                callback(-1);
                return;
            }
            
            _propTimePassData.reStart();
            int count = _threeClearTool.Undo();
            callback(count);
        }

        private void OnReleaseGameItem(ThreeClearGameItemView itemView)
        {
            itemView.Dispose();       // 彻底销毁
        }

        /// <summary>
        /// Clones the model's item template under layerPool, so _model must already be registered.
        /// </summary>
        private ThreeClearGameItemView OnCreateGameItem()
        {
            ThreeClearGameItemView itemView = new ThreeClearGameItemView();
            itemView.Init(_model.threeClearGameItem.gameObject, _model.layerPool.transform);
            return itemView;
        }
        
        /// <summary>
        /// Only the list is emptied here; PrepareGame clears _gameItemDic separately.
        /// </summary>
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

        private void GameItemPoolBack(ThreeClearGameItemView itemView)
        {
            itemView.SetParent(_model.layerPool.transform);
            // Scale is reset because PlayEliminateAni shrinks eliminated views to zero before they
            // return.
            itemView.Transform.localScale = Vector3.one;
            itemView.OnBack();      // 非彻底销毁
            _gameItemPool.back(itemView);
        }

        /// <summary>
        /// Loads the stored memento before asking whether realLevel can be restored; RestoreGame
        /// relies on this load having happened.
        /// </summary>
        public int CheckIsNeedRestore(int realLevel)
        {
            _restoreControl.LoadMemento();
            return _restoreControl.CheckThreeClearRestore(realLevel);
        }

        public void ClearMemento()
        {
            _restoreControl.ClearMemento();
        }
        
        /// <summary>
        /// Killing _sequence skips its OnComplete, but the views it was animating are still in
        /// _gameItems, so ResetGameItemBackPool returns them. The queues are emptied so results
        /// from the previous round are never played.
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
        
        public void StartGame(int realLevel, bool needRandomDisturb)
        {
            _gameState = ThreeClearGameState.Playing;
            
            PrepareGame();
            
            // InitLevel is passed null for its second argument.
            _threeClearTool.InitLevel(realLevel, null);
            if (needRandomDisturb)
            {
                _threeClearTool.RandomDisturb();
            }
            RefreshGame(realLevel);
        }

        /// <summary>
        /// Rebuilds the round from the memento that CheckIsNeedRestore loaded. Bar tiles are placed
        /// straight into their slots, so _selectList is copied from the tool rather than built by
        /// animations.
        /// </summary>
        public void RestoreGame(int realLevel)
        {
            _gameState = ThreeClearGameState.Playing;
            
            PrepareGame();
            
            _threeClearTool.InitRestore(realLevel);
            for (int i = 0; i < _threeClearTool.SelectList.Count; i++)
            {
                _selectList.Add(_threeClearTool.SelectList[i]);    
            }
            RefreshGame(realLevel);
            
            // The restored state is saved back at once.
            _restoreControl.SaveMemento();
            // A board already solved on restore goes straight to Pass. Nothing is queued after
            // PrepareGame, so GamePassHandler fires immediately.
            if (_threeClearTool.CheckIsSuccess())
            {
                _gameState = ThreeClearGameState.Pass;
                EnterCheckCurGameState();
            }
        }
        
        /// <summary>
        /// Same rebuild as RestoreGame, except it loads the memento itself and saves nothing. The
        /// undo and shuffle steps come afterwards from GameLaunch's last branch.
        /// </summary>
        public void ReviveGame(int realLevel)
        {
            _gameState = ThreeClearGameState.Playing;
            
            PrepareGame();
            
            _restoreControl.LoadMemento();
            _threeClearTool.InitRestore(realLevel);
            for (int i = 0; i < _threeClearTool.SelectList.Count; i++)
            {
                _selectList.Add(_threeClearTool.SelectList[i]);    
            }
            RefreshGame(realLevel);
            if (_threeClearTool.CheckIsSuccess())
            {
                _gameState = ThreeClearGameState.Pass;
                EnterCheckCurGameState();
            }
        }

        /// <summary>
        /// Type 1 is a fresh start, 2 a resume, and any other value a revive. The resume branch
        /// only reports the remaining time once through SetLimitedTime; no interval is started on
        /// that path.
        /// </summary>
        public void GameLaunch(int type)
        {
            if (type == 1)              // 第一次启动游戏，记录时间
            {
                _startGameTime = DateControl.getTimeMillis();
                _restoreControl.SetEnterTime(_startGameTime);
                
                CheckLimitedTime();
            }
            else if (type == 2)         // 恢复时， 3消进入时间 = 启动游戏时间 + (暂停时间 - 3消进入时间)
            {
                // Uses the memento's launch and pause times, so the memento must be loaded first.
                RefreshRestoreEnterTime();
                
                _restoreControl.SetEnterTime(_startGameTime);
                
                SetLimitedTime();
            }
            else        // 玩上次的突然死亡，复活
            {
                // A revive restarts the clock from now, so the full limit is available again.
                _startGameTime = DateControl.getTimeMillis();
                _restoreControl.SetEnterTime(_startGameTime);
                
                ReviveLaunch();
                
                CheckLimitedTime();
            }
        }

        private void ClearReviveTime()
        {
            if (_reviveTimeKey > 0)
            {
                TimeDriver.instance.clearTimeOut(_reviveTimeKey);
                _reviveTimeKey = -1;
            }
        }
        
        /// <summary>
        /// Queues three undos and then a shuffle, and turns off building and UI touch until
        /// EndRevive restores it. The queue is not cleared first, so each call adds four more
        /// steps.
        /// </summary>
        public void ReviveLaunch()
        {
            _reviveQueue.Enqueue(1);
            _reviveQueue.Enqueue(1);
            _reviveQueue.Enqueue(1);
            _reviveQueue.Enqueue(3);

            GGameC.touch.SetBuildingAndUITouchEnable(false);
            
            CheckRevive();
        }

        private void CheckRevive()
        {
            if (_reviveQueue.Count == 0)
            {
                EndRevive();
                return;
            }
            ExecuteRevive();
        }

        private void EndRevive()
        {
            GGameC.touch.SetBuildingAndUITouchEnable(true);
        }

        /// <summary>
        /// When the tool returns 0, the next step waits for a 400 TimeDriver timeout; any other
        /// value moves on at once in the same call. Only steps 1 and 3 continue the chain, and
        /// those are the only values ReviveLaunch enqueues.
        /// </summary>
        private void ExecuteRevive()
        {
            int type = _reviveQueue.Dequeue();
            if (type == 1)                  // 撤销上一步操作
            {
                if (_threeClearTool.Undo() == 0)
                {
                    ClearReviveTime();
                    _reviveTimeKey = TimeDriver.instance.setTimeOut(() =>
                    {
                        CheckRevive();
                    }, 400);
                }
                else
                {
                    CheckRevive();
                }
            }

            if (type == 3)                  // 洗牌
            {
                if (_threeClearTool.Shuffle() == 0)
                {
                    ClearReviveTime();
                    _reviveTimeKey = TimeDriver.instance.setTimeOut(() =>
                    {
                        CheckRevive();
                    }, 400);
                }
                else
                {
                    CheckRevive();
                }
            }
        }
        
        /// <summary>
        /// Makes sure a layer copy exists for each floor, then builds views. Odd floors clone
        /// layer1 and even floors clone layer2: for example, floors 1 and 3 copy layer1 and floor 2
        /// copies layer2. Copies are added as siblings of their template.
        /// </summary>
        private void RefreshGame(int realLevel)
        {
            int totalFloor = _threeClearTool.GetFloorCount(realLevel);
            for (int floor = 1; floor <= totalFloor; floor++)
            {
                GameObject floorTrans;
                if (floor % 2 != 0)
                {
                    floorTrans = _model.layer1.gameObject;
                }
                else
                {
                    floorTrans = _model.layer2.gameObject;
                }

                // Existing copies are reused. Copies for floors above totalFloor, left over from
                // an earlier level, stay in place.
                if (!_floorTrans.ContainsKey(floor))
                {
                    _floorTrans.Add(floor, GameObject.Instantiate(floorTrans, floorTrans.transform.parent).GetComponent<RectTransform>());
                }
            }

            // Moving the bar to the last sibling draws it above every floor copy created above.
            _model.selectArea.transform.SetAsLastSibling();
            
            // 桌面上的棋子
            for (int i = 0; i < _threeClearTool.GameItemDataList.Count; i++)
            {
                ThreeClearGameItemData itemData = _threeClearTool.GameItemDataList[i];
                // Destroyed tiles get no view, and selected tiles are built in the bar loop below.
                if ( itemData.State != ThreeClearItemState.Destroy &&  itemData.State != ThreeClearItemState.Selected)
                {
                    ThreeClearGameItemView itemView = _gameItemPool.getOne();
                    _gameItems.Add(itemView);
                    _gameItemDic.Add(itemData.Id, itemView);
                    // The Freeze or Normal state is recomputed from CheckDesktopIsFreeze rather
                    // than kept from the stored data.
                    itemData.State = _threeClearTool.CheckDesktopIsFreeze(itemData)
                        ? ThreeClearItemState.Freeze : ThreeClearItemState.Normal;
                    
                    itemView.SetParent(_floorTrans[itemData.Pos.z]);
                    itemView.SetData(itemData);
                    itemView.SetDesktopPosition();
                    itemView.RegisterListener(OnGameItemClickHandler);
                }
            }

            // 选中区(顶栏)的棋子
            if (_threeClearTool.SelectList.Count > 0)
            {
                for (int i = 0; i < _threeClearTool.SelectList.Count; i++)    // 顶上的消除区
                {
                    int selectItemId = _threeClearTool.SelectList[i];
                    // Bar views are placed directly at slot i with no animation, matching the
                    // order copied into _selectList.
                    ThreeClearGameItemData selectItemData = _threeClearTool.GameItemDataDic[selectItemId];
                    
                    ThreeClearGameItemView selectItemView = _gameItemPool.getOne();
                    _gameItems.Add(selectItemView);
                    _gameItemDic.Add(selectItemData.Id, selectItemView);
                    selectItemView.SetParent(_model.selectArea.transform);
                    selectItemView.SetData(selectItemData);
                    selectItemView.SetPosition(GetSelectAreaPosition(i));
                    selectItemView.RegisterListener(OnGameItemClickHandler);
                }
            }
        }

        private void ClearLimitedTime()
        {
            if (_limitedTimeKey > 0)
            {
                TimeDriver.instance.clearInterval(_limitedTimeKey);
                _limitedTimeKey = -1;
            }
        }

        private long _curLimitedTime;
        /// <summary>
        /// One-off report with no interval. For example, start 10,000, limit 60 s and now 25,000
        /// give 10,000 + 60,000 - 25,000 = 45,000 ms left.
        /// </summary>
        private void SetLimitedTime()
        {
            if (_limitedTime <= 0)
            {
                return;
            }
        
            long curTime = DateControl.getTimeMillis();                 // 当前时间
            _curLimitedTime = _startGameTime + _limitedTime * 1000 - curTime;                  // 倒计时剩余多少 = 启动游戏时间 + 倒计时 - 当前时间 
            LimitedTimeHandler?.Invoke(_curLimitedTime);
        }
        
        /// <summary>
        /// Clears any running interval first so only one exists. After the first report, each tick
        /// subtracts the delay TimeDriver passes instead of reading the clock again.
        /// </summary>
        private void CheckLimitedTime()
        {
            if (_limitedTime <= 0)
            {
                return;
            }
            
            ClearLimitedTime();
            
            long curTime = DateControl.getTimeMillis();                 // 当前时间
            _curLimitedTime = _startGameTime + _limitedTime * 1000 - curTime;                  // 倒计时剩余多少 = 启动游戏时间 + 倒计时 - 当前时间 
            LimitedTimeHandler?.Invoke(_curLimitedTime);
            _limitedTimeKey = TimeDriver.instance.setInterval((delay) =>
            {
                _curLimitedTime -= delay;
                LimitedTimeHandler?.Invoke(_curLimitedTime);
                // A value of exactly 0 does not end the round; the next tick does.
                if (_curLimitedTime < 0)        // 超时结束
                {
                    ClearLimitedTime();
                    LimitedTimeEnd();
                }
            }, 1000); 
        }

        /// <summary>
        /// Stops the countdown and stores the pause timestamp in the memento. Resuming recomputes
        /// the start time from that timestamp.
        /// </summary>
        public void PauseGame()
        {
            ClearLimitedTime();
            
            long curTime = DateControl.getTimeMillis();
            _restoreControl.SetPauseTime(curTime);
        }

        /// <summary>
        /// Rebases the start time past the pause and starts a fresh interval.
        /// </summary>
        public void PauseRestoreGame()
        {
            RefreshRestoreEnterTime();
            
            _restoreControl.SetEnterTime(_startGameTime);
            CheckLimitedTime();
        }

        // 每次恢复修改一下时间
        public void RefreshRestoreEnterTime()
        {
            long restoreEnterTime = _restoreControl.GetMemento().GameLaunchTime;
            long restorePauseTime = _restoreControl.GetMemento().PauseGameTime;
            
            _startGameTime = restoreEnterTime;
            if (restorePauseTime != 0 && restorePauseTime > restoreEnterTime)
            {
                long curTime = DateControl.getTimeMillis();
                _startGameTime = curTime - (restorePauseTime - restoreEnterTime);
            }
        }

        /// <summary>
        /// Overwrites _startGameTime from the memento as a side effect before comparing the
        /// deadline with now.
        /// </summary>
        public bool CheckLimitedTimeEnd()
        {
            long curTime = DateControl.getTimeMillis();
            RefreshRestoreEnterTime();

            return _startGameTime + _limitedTime * 1000 < curTime;
        }

        /// <summary>
        /// Ignored once the round has already ended. Otherwise the round is marked LimitedTime, and
        /// the report can wait for queued animations to finish.
        /// </summary>
        private void LimitedTimeEnd()
        {
            if (CheckCurIsEnd())
            {
                return;
            }

            TestInfoLog("限时倒计时结束");
            _gameState = ThreeClearGameState.LimitedTime;
            _threeClearTool.SetEnd(false);
            EnterCheckCurGameState();
        }

        public bool CheckCurIsEnd()
        {
            return _gameState == ThreeClearGameState.Fail || _gameState == ThreeClearGameState.Pass || _gameState == ThreeClearGameState.LimitedTime;
        }
        
        /// <summary>
        /// Success is tested before failure, so a board matching both counts as a pass. This only
        /// sets the state; the report comes from EnterCheckCurGameState once animations have
        /// drained.
        /// </summary>
        private void CheckGameState()
        {
            if (_threeClearTool.CheckIsSuccess())
            {
                TestInfoLog("胜利了");
                _gameState = ThreeClearGameState.Pass;
                _threeClearTool.SetEnd(true);
                ClearLimitedTime();
                return;
            }

            if (_threeClearTool.CheckIsFail())
            {
                TestInfoLog("失败了");
                _gameState = ThreeClearGameState.Fail;
                _threeClearTool.SetEnd(false);
                ClearLimitedTime();
                return;
            }
        }

        /// <summary>
        /// The tool updates its data, and its events queue the animations; the state check follows
        /// right away.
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

        private bool _hintChecking;
        /// <summary>
        /// Hint results waiting to animate. _curHintResult is the one playing, and null means idle.
        /// </summary>
        private Queue<ThreeClearHintResult> _hintResultQueue = new Queue<ThreeClearHintResult>();
        private ThreeClearHintResult _curHintResult;
                
        /// <summary>
        /// Does nothing while any eliminate or hint result is pending or playing. Each completion
        /// path calls it again, so the end state is reported after the last animation. In the
        /// Playing state it does nothing.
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

            if (_gameState == ThreeClearGameState.Pass)
            {
                ClearLimitedTime();
                GamePassHandler?.Invoke();
                return;
            }

            if (_gameState == ThreeClearGameState.Fail || _gameState == ThreeClearGameState.LimitedTime)
            {
                ClearLimitedTime();
                GameFailHandler?.Invoke(_gameState);
                return;
            }
        }

        /// <summary>
        /// Runs immediately rather than through a queue. It returns the tile to its floor at a
        /// sibling index found by counting positive ids before it, row by row. For example, map
        /// [[5,0,7],[9]] with id 9 gives index 2, because 5 and 7 are counted and 0 is skipped.
        /// </summary>
        private void OnUndo(ThreeClearUndoResult undoResult)
        {
            int id = undoResult.Id;
            ThreeClearGameItemView itemView = _gameItemDic[id];
            ThreeClearGameItemData itemData = itemView.ItemData;
            itemView.Transform.SetParent(_floorTrans[itemData.Pos.z]);
            
            int index = 0;
            bool isFind = false;
            // The level map is keyed by floor; entries of 0 or below are empty cells and are not
            // counted.
            List<List<int>> map = _threeClearTool.LevelMap[itemData.Pos.z];
            for (int i = 0; i < map.Count; i++)
            {
                List<int> idList = map[i];
                for (int j = 0; j < idList.Count; j++)
                {
                    int tmpId = idList[j];
                    if (tmpId > 0)
                    {
                        if (tmpId == id)
                        {
                            isFind = true;
                            break;
                        }
                        index++;
                    }
                }

                if (isFind)
                {
                    break;
                }
            }
            // If the id is not found, the index is the count of all positive ids on the floor.
            itemView.Transform.SetSiblingIndex(index);
            
            // SelectIndex is the bar slot the tile leaves.
            int insertIndex = undoResult.SelectIndex;
            if (insertIndex <= _selectList.Count - 1)
            {
                // Tiles after the vacated slot slide one slot left. The positions come from the
                // list before the RemoveAt below, so the removal must stay after this loop.
                for (int i = insertIndex + 1; i <= _selectList.Count - 1; i++)
                {
                    int selectId = _selectList[i];
                    ThreeClearGameItemView selectItemView = _gameItemDic[selectId];
                    Vector2 targetPosition = GetSelectAreaPosition(i - 1);
                    selectItemView.PlayFlayToSelectAni(targetPosition);
                }
            }
            
            _threeClearTool.RefreshDesktopItemState();
            
            _selectList.RemoveAt(insertIndex);
            
            LogSelectItemInfo();
            
            itemView.PlayFlayToDesktopAni();
        }

        /// <summary>
        /// The tool has already rearranged the data. Each desktop view takes its new data, moves to
        /// the top of its floor's order in list order, and animates to its new spot. Bar and
        /// destroyed tiles are left untouched.
        /// </summary>
        private void OnShuffleHandler()
        {
            for (int i = 0; i < _threeClearTool.GameItemDataList.Count; i++)
            {
                ThreeClearGameItemData itemData = _threeClearTool.GameItemDataList[i];
                if ( itemData.State != ThreeClearItemState.Destroy &&  itemData.State != ThreeClearItemState.Selected)
                {
                    ThreeClearGameItemView itemView = _gameItemDic[itemData.Id];
                    itemView.SetParent(_floorTrans[itemData.Pos.z]);
                    itemView.SetData(itemData);
                    itemView.Transform.SetAsLastSibling();
                    itemView.PlayPosChangeAni();
                }
            }
        }

        private void OnHintHandler(ThreeClearHintResult hintResult)
        {
            _hintResultQueue.Enqueue(hintResult);
            CheckHintResultQueue();
        }

        /// <summary>
        /// Starts the next hint only when none is playing. The last tile's callback in HintExecute
        /// clears the slot and calls this again.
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
        /// Each tile in the hint flies into the bar at its InsertIndex. Only the last tile's
        /// completion triggers the match at EliminateEndIndex (when above -1) and releases the hint
        /// slot. Desktop states and the game state are updated at once, not after the animation.
        /// </summary>
        private void HintExecute(ThreeClearHintResult hintResult)
        {
            TestDebugLog(hintResult.ToString());

            for (int i = 0; i < hintResult.SelectList.Count; i++)
            {
                ThreeClearSelectItem selectItem = hintResult.SelectList[i];
                if (i == hintResult.SelectList.Count - 1)           // 最后一个，如果可以消，就直接加消除动画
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
            
            _threeClearTool.RefreshDesktopItemState();
            CheckGameState();
        }
        
        private void OnEliminateHandler(ThreeClearEliminateResult eliminateResult)
        {
            TestDebugLog(eliminateResult.ToString());
            _eliminateResultQueue.Enqueue(eliminateResult);
            CheckEliminateResult();
        }

        private Queue<ThreeClearEliminateResult> _eliminateResultQueue = new Queue<ThreeClearEliminateResult>();
        private List<ThreeClearGameItemView> _eliminateItemViews = new List<ThreeClearGameItemView>();
        private ThreeClearEliminateResult _curEliminateResult;
        /// <summary>
        /// Starts the next eliminate result only when idle. Its completion runs CheckSelectArea,
        /// which clears _curEliminateResult.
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
        /// Shifts the bar tiles at or after insertIndex one slot right, inserts the id, restacks
        /// the bar views in list order, then flies the tile in. For example, bar [A,B,C] with an
        /// insert at 1 moves B to slot 2 and C to slot 3, giving [A,X,B,C], and X flies to slot 1.
        /// An insert at Count skips the shift.
        /// </summary>
        private void EliminateExecute(int id, int insertIndex, Action callback)
        {
            ThreeClearGameItemView itemView = _gameItemDic[id];
            itemView.SetParent(_model.selectArea.transform);
            
            // 位置调整
            if (insertIndex <= _selectList.Count - 1)
            {
                for (int i = insertIndex; i <= _selectList.Count - 1; i++)
                {
                    int selectId = _selectList[i];
                    ThreeClearGameItemView selectItemView = _gameItemDic[selectId];
                    Vector2 targetPosition = GetSelectAreaPosition(i + 1);
                    selectItemView.PlaySelectMoveAni(targetPosition);
                }
            }
            
            _selectList.Insert(insertIndex, id);
            
            LogSelectItemInfo();
            
            // Restacking in list order keeps the bar views layered from left to right.
            for (int i = 0; i < _selectList.Count; i++)
            {
                int selectId = _selectList[i];
                _gameItemDic[selectId].Transform.SetAsLastSibling();
            }
            
            Vector2 position = GetSelectAreaPosition(insertIndex);
            itemView.PlayFlayToSelectAni(position, callback);
        }

        /// <summary>
        /// Clears the current result before going on, so the next queued one can start. With a
        /// match, the elimination callback continues the chain; without one, it continues here.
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
        /// endIndex is the last of three matched slots, so startIndex = endIndex - 2. For example,
        /// with six tiles and endIndex 3, slots 1 to 3 shrink into slot 1, and slots 4 and 5 slide
        /// to slots 1 and 2. The three ids leave _selectList at once, before the animation ends, so
        /// later inserts see the shorter bar.
        /// </summary>
        private void EliminateSelectItem(int endIndex)
        {
            int startIndex = endIndex - 3 + 1;
            Vector2 startPosition = GetSelectAreaPosition(startIndex);

            // A sequence that still exists means the previous batch was never pooled, so it is
            // returned here before the list is reused.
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
            for (int i = startIndex; i < _selectList.Count; i++)                // i < 最大下标
            {
                int selectId = _selectList[i];
                ThreeClearGameItemView selectItemView = _gameItemDic[selectId];
                if (i <= endIndex)              // 可以消的棋子
                {
                    _eliminateItemViews.Add(selectItemView);
                }
                else                            // 不会消的棋子
                {
                    // Every tile right of the match moves three slots left.
                    int index = i - 3;
                    Vector2 position = GetSelectAreaPosition(index);
                    selectItemView.PlaySelectMoveAni(position);
                }
            }
            
            PlayEliminateAni(startPosition, _eliminateItemViews, () =>
            {
                // The effect is turned off and on again so it restarts at the new spot.
                _model.effect_eliminate.transform.localPosition = startPosition;
                _model.effect_eliminate.setActive(false);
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

            // Each RemoveAt shifts later ids down, so three removals at startIndex drop slots
            // startIndex through endIndex.
            for (int i = 0; i < 3; i++)     // 删掉可以消除的 3 个
            {
                _selectList.RemoveAt(startIndex);
            }
            
            LogSelectItemInfo();
        }

        private Sequence _sequence;
        public void ClearTweener()
        {
            // Killing a running sequence does not fire its OnComplete, so EliminateSelectItem pools
            // the earlier batch itself. OnKill then nulls the field.
            if (_sequence != null && _sequence.IsPlaying())
            {
                _sequence.Kill();
            }
        }
        
        /// <summary>
        /// The move and the scale of every view are joined into one parallel 0.3 s sequence. OnKill
        /// nulls _sequence, so a non-null field means a sequence that has not been killed yet.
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

        private StringBuilder _debugSB = new StringBuilder();
        private void LogSelectItemInfo()
        {
        }
        
        /// <summary>
        /// Both log methods send the same prefixed message to Ctrl.localLog.
        /// </summary>
        public void TestDebugLog(string message, Action callback = null)
        {
            Ctrl.localLog($"ThreeClear--{message}");
        }
    
        public void TestInfoLog(string message, Action callback = null)
        {
            Ctrl.localLog($"ThreeClear--{message}");
        }
        
        /// <summary>
        /// x = (cell.x + spacing.x) * index - SelectMiddleX, with y always 0. For example, with
        /// cell 100, spacing 10 and SelectMiddleX 330, slot 0 sits at -330 and slot 3 at 0.
        /// </summary>
        private Vector2 GetSelectAreaPosition(int index)
        {
            return new Vector2
            {
                x = ( ThreeClearUtil.CellSize.x + ThreeClearUtil.Spacing.x) * index - ThreeClearUtil.SelectMiddleX,
                y = 0
            };
        }

        /// <summary>
        /// Forces a pass. The report still waits until any pending animations are done.
        /// </summary>
        public void GMVictory()
        {
            _gameState = ThreeClearGameState.Pass;
            _threeClearTool.SetEnd(true);
            EnterCheckCurGameState();
        }
    }
}
