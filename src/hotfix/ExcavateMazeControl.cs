/*
 * Runs the client side of a grid digging game. It builds one data object per cell, sends dig and
 * prop-use requests to the server, and, when results come back, plays reward, chest, barrier and
 * prop animations on the matching cell views. Barrier and prop animations are tracked by per-frame
 * polls that wait until every queued action reports isFinish, then rebuild all cell data and
 * return the state machine to Nor. The state machine has four states: Nor, UseProp, UsePropAction
 * and BarrierAction. It gates input and decides which callbacks restore Nor. SetData sizes the
 * grid from xMax and yMax, which Init reads from config, and Dispose cancels any frame polls still
 * registered.
 */
using System;
using _FileLoad.config;
using GamePlus.utils;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class ExcavateMazeControl : Singleton<ExcavateMazeControl>
    {
        /// <summary>
        /// The field initializer runs once, when the singleton is constructed, so this reference is
        /// captured at that moment rather than read from HGameC on each use.
        /// </summary>
        public HPlayer hme = HGameC.player;
        public const int Row = 1;
        public const int Column = 2;
        public const int ThreeClear = 3;
        /// <summary>
        /// Guide kinds of a dug cell, as CheckGuideItemTypeByPos returns them.
        /// </summary>
        public const int BoxType = (int) ExcavateMazeGuideType.Treasure;
        public const int DoorType = (int) ExcavateMazeGuideType.Door;
        public const int KeyType = (int) ExcavateMazeGuideType.Key;
        public const int PropType = (int) ExcavateMazeGuideType.showReward;
        /// <summary>
        /// Set by Init. It is copied into each cell when SetData builds the grid and sent with
        /// every dig and prop request, so it should hold the current function before SetData runs.
        /// </summary>
        public int functionId;
        /// <summary>
        /// Looked up by Init from the role's test type and functionId. Only mapSize is read from it
        /// here.
        /// </summary>
        private GExcavateMazeMainConfig _config;

        /// <summary>
        /// Grid width and height. Init replaces the 5 by 6 defaults with the configured mapSize,
        /// and every loop and the excavateDatas array depend on them, so they must match the array
        /// SetData built.
        /// </summary>
        public int xMax = 5;
        public int yMax = 6;
        /// <summary>
        /// Recreated at each OnUseProp. ShowRewardList stores merged rewards here while a prop
        /// action runs.
        /// </summary>
        public SList<ItemData> propPointRewardList;
        /// <summary>
        /// PropExcavateMaze appends the position of every cell a prop touched.
        /// </summary>
        public SList<DIntData> propLatticeList;

        /// <summary>
        /// Both hold the same cell objects. The array is indexed [x, y], and the list is filled row
        /// by row (y outer, x inner), so a cell's list position equals its Index.
        /// </summary>
        private ExcavateMazeItemData[,] excavateDatas;
        private SList<ExcavateMazeItemData> excavateDataList;
        /// <summary>
        /// Indices of every frame callback registered through setFrame, kept so ClearAllFrame can
        /// cancel them all.
        /// </summary>
        private readonly IntSet _frameIndexSet = new IntSet();
        
        private SList<ExcavateMazeBarrierBase> barrierActionList;
        /// <summary>
        /// -1 means no barrier poll is registered. ExecuteBarrierAction registers a poll only then,
        /// so all barrier actions started meanwhile share one poll and one list.
        /// </summary>
        private int barrierFrame = -1;
        private SList<ExcavateMazePropBase> propActoinList;
        /// <summary>
        /// Same rule as barrierFrame, but for prop actions.
        /// </summary>
        private int propFrame = -1;

        /// <summary>
        /// Throttle shared by Excavate and UserProp. A click is dropped until this 500 timer is
        /// over, and each accepted click restarts it.
        /// </summary>
        private readonly TimePassData _clickTimePassData = TimePassData.createForOver(500);
        public ExcavateMazeSelectTargetTool SelectTargetTool;
        public ExcavateMazeBarrierActionTool BarrierActionTool;

        private MazeState _mazeState;
        public MazeState MazeState => _mazeState;
        /// <summary>
        /// Prop chosen by OnClickProp; -1 means none. ExitState resets it to -1 each time the
        /// UseProp state is left.
        /// </summary>
        public int curSelecltPropId;
        /// <summary>
        /// Cell sent with the last prop request. OnUseProp reads its coordinates from here instead
        /// of from its own arguments.
        /// </summary>
        private DIntData usePropPos;
        /// <summary>
        /// Used as a counter: each entry is one black-hole event that arrived while no handler was
        /// set.
        /// </summary>
        public SList<int> barrierBlackHoles;
        /// <summary>
        /// One-shot handler. AddBarrierBlackHoles runs it and clears it.
        /// </summary>
        private Action blackHoleAction;
        /// <summary>
        /// Records which prop the last OnUseProp ran, even after curSelecltPropId has been reset.
        /// </summary>
        public int pointPropId;
        public bool isShowRewardList;

        /// <summary>
        /// Key and door cells stored by SetDoorKeyPos and returned unchanged by the getters below.
        /// </summary>
        private DIntData keyPos;
        private DIntData doorPos;

        /// <summary>
        /// The body is empty, so calls to it have no effect and handle is never run.
        /// </summary>
        public void TestLog(string message, Action handle = null)
        {
           
        }

        /// <summary>
        /// Resets all transient state, then rebuilds the grid and every cell's data. Init should
        /// have run first so xMax and yMax hold the configured size.
        /// </summary>
        public void SetData()
        {
            isShowRewardList = false;
            curSelecltPropId = -1;
            blackHoleAction = null;
            SelectTargetTool = new ExcavateMazeSelectTargetTool();
            BarrierActionTool = new ExcavateMazeBarrierActionTool();
            barrierBlackHoles = new SList<int>();
            // If the previous state was UseProp, leaving it hides the prop UI and clears the
            // selection. Any other previous state ends in Nor as well.
            ChangeState(MazeState.Nor);
            
            barrierActionList = new SList<ExcavateMazeBarrierBase>();
            propActoinList = new SList<ExcavateMazePropBase>();
            // Index runs row-major. In a 5-wide grid, cell x=2, y=1 gets Index 1*5+2 = 7.
            var index = 0;
            excavateDatas = new ExcavateMazeItemData[xMax, yMax];
            excavateDataList = new SList<ExcavateMazeItemData>();
            for (var j = 0; j < yMax; j++)
            {
                for (var i = 0; i < xMax; i++)
                {
                    var data = new ExcavateMazeItemData();
                    data.x = i;
                    data.y = j;
                    data.Index = index;
                    data.funcId = functionId;
                    excavateDatas[i, j] = data;
                    excavateDataList.add(data);
                    index++;
                }
            }

            // A null list takes the regular branch, so every newly built cell is initialized and
            // its state refreshed.
            ResetAllDataByServer(null);
        }

        /// <summary>
        /// mapSize.key becomes the width xMax and mapSize.value the height yMax. Both are used when
        /// SetData next allocates the grid.
        /// </summary>
        public void Init(int funcId)
        {
            functionId = funcId;
            _config = GExcavateMazeMainConfig.getG(hme.hrole.getNewAbnTestType(), functionId);
            xMax = _config.mapSize.key;
            yMax = _config.mapSize.value;
        }

        //挖掘
        public void Excavate(int x, int y)
        {
            // Offline clicks and clicks inside the throttle window return silently. The timer
            // restarts only after both checks pass, so rejected clicks do not extend the wait.
            if (!hme.hsystem.checkOnline())
            {
                return;
            }

            if (!_clickTimePassData.isOver())
            {
                return;
            }
            _clickTimePassData.reStart();

            var itemData = GetDataByPos(x, y);
            // For an unlocked cell, the dig stops unless the cell is already Received, Door, Key
            // or BoxReceived, or CheckExcavatePhy passes. Locked cells skip this check and go
            // straight to IsCanExcavate.
            if (!itemData.isLock)
            {
                if (itemData.state != ExcavateMazeItemState.Received &&
                    itemData.state != ExcavateMazeItemState.Door &&
                    itemData.state != ExcavateMazeItemState.Key &&
                    itemData.state != ExcavateMazeItemState.BoxReceived &&
                    !HGameUI.excavateMaze.CheckExcavatePhy()
                    )
                {
                    return;
                }   
            }
            // The request is sent only from the IsCanExcavate callback. The server's reply then
            // drives OnExcavateReward, OnExcavateMazeOpenBox or OnExcavateMazeBarrier.
            itemData.IsCanExcavate(()=>
            {
                // During the tutorial, a guide event fires before the request is sent.
                if (HGameC.tutorial.isTutorial()) GameC.guide.triggerEvent(1288);
                hme.excavateMaze.SendExcavateMazeExcavate(functionId, x, y);
            });
        }

        //重置数据
        public void ResetAllDataByServer(SList<ExcavateMazeItemData> list = null)
        {
            // A null or empty list falls to the regular branch, which covers the whole grid. Both
            // branches run in two passes: every target cell is unlocked first, and only then is
            // each one re-initialized. This way no cell's Init, ResetData or RefreshState runs
            // while a later cell still has its old lock.
            if (list != null && list.Count > 0)//全部刷新
            {
                for (var i = 0; i < list.Count; i++)
                {
                    list[i].isLock = false;
                }

                for (var i = 0; i < list.Count; i++)
                {
                    var data = list[i];
                    data.Init();
                    data.ResetData();
                    data.RefreshState();
                }
            }
            else//常规重置
            {
                for (var j = 0; j < yMax; j++)
                {
                    for (var i = 0; i < xMax; i++)
                    {
                        excavateDatas[i, j].isLock = false;
                    }
                }

                for (var j = 0; j < yMax; j++)
                {
                    for (var i = 0; i < xMax; i++)
                    {
                        var data = excavateDatas[i, j];
                        data.Init();
                        data.ResetData();
                        data.RefreshState();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the live array, not a copy, so callers that write to it change the grid.
        /// </summary>
        public ExcavateMazeItemData[,] GetDatas()
        {
            return excavateDatas;
        }

        //打开宝箱
        public void OnExcavateMazeOpenBox(int x, int y, ExcavateMazeGridData mapData, Action cb = null)
        {
            // Acts only when the reward's item config is Treasure. For any other item type the
            // cell is untouched and cb is not invoked.
            ExcavateMazeItemData itemData = excavateDatas[x, y];
            var itemConfig = GExcavateMazeItemConfig.getG(mapData.reward.id);
            if (itemConfig.itemType == (int) ExcavateMazeItemType.Treasure)
            {
                // The cell data is marked received before the animation starts, so it is already
                // final while the chest plays.
                itemData.state = ExcavateMazeItemState.Received;
                var item = GetItemByPos(x, y);
                itemData.isBoxReceived = true;
                var reward = RewardConfig.get(itemConfig.arg[0]);
                var showItme = reward.getShowItems();
                // After the chest animation the cell view is redrawn and the reward popup is
                // shown. The state returns to Nor and cb runs only when that popup closes.
                item.PlayBoxAnim(() => { item.InitItem(itemData.itemId, false);
                    GamePlusLog.Instance.LogReward(showItme, "dig_treasure_reward");
                    HGameUI.awesomeItem.show(showItme);
                    HGameUI.awesomeItem.setHideOverCall(() => { 
                        ChangeState(MazeState.Nor);
                        cb?.Invoke();
                    });
                });
            }
        }

        //处理障碍物
        public void OnExcavateMazeBarrier(int x, int y, ExcavateMazeGridData mapData, Action cb = null, int propId = 0 )
        {
            // RemoveBarrier lowers the barrier by one layer, or clears it for a Three prop, and
            // returns the matching animation. If it returns null, cb runs at once. mapData is not
            // read here.
            var data = excavateDatas[x, y];
            var action = RemoveBarrier(data.barrierId, x, y, propId);
            if (action != null)
            {
                ExecuteBarrierAction(data.GetBarrierData(action.id), action, cb);
            }
            else
            {
                cb?.Invoke();
            }
        }

        //开始挖到奖励
        public void OnExcavateReward(int x, int y, ExcavateMazeGridData mapData, Action cb = null)
        {
            // With no cell view, cb fires at once and the cell keeps its old item data.
            var itemData = excavateDatas[x, y];
            var itemConfig = GExcavateMazeItemConfig.getG(mapData.reward.id);
            var item = GetItemByPos(x, y);
            if (item == null)
            {
                cb?.Invoke();
                return;
            }
            // The reward id and its config are copied into the cell so that RefreshState and later
            // scans see the revealed item.
            itemData.itemId = mapData.reward.id;
            itemData.itemConfig = GExcavateMazeItemConfig.getG(mapData.reward.id);
            itemData.isReceived = mapData.reward.isOpen;
            // A barrier id above zero means the revealed cell also holds a barrier.
            if (mapData.barrier.id > 0)//格子有障碍物
            {
                var barrierConfig = GExcavateMazeBarrierConfig.getG(mapData.barrier.id);
                // Outside a prop action, the barrier's appearance animation plays now and restores
                // Nor when it ends. During a prop action, the barrier is only recorded and its
                // icon refreshed, with no animation started here.
                if (_mazeState != MazeState.UsePropAction)
                {
                    itemData.RefreshState();
                    var newAction = AddBarrier(mapData.barrier.id, x, y, mapData.barrier.type);
                    ExecuteBarrierAction(itemData.GetBarrierData(), newAction, () =>
                    {
                        ChangeState(MazeState.Nor);
                        cb?.Invoke();
                    });
                }
                else
                {
                    AddBarrier(mapData.barrier.id, x, y, mapData.barrier.type);
                    item.RefreshBarrierUI(itemData.barrierId);
                }
                
                if (barrierConfig.barrierType != (int) ExcavateMazeBarrierType.Stone) item.InitItem(itemData.itemId, true);//石头类型的第一次点击不显示底图
            }
            else//没有障碍物
            {
                // Outside a prop action, cb waits for the reveal to finish and the state returns
                // to Nor. During a prop action, the reveal starts with no callback and cb fires
                // immediately.
                if (_mazeState != MazeState.UsePropAction)
                {
                    itemData.RefreshState();
                    item.InitItem(itemData.itemId, true);
                    ShowGetItem(itemConfig.id, item, () => {
                        ChangeState(MazeState.Nor);
                        cb?.Invoke();
                    });
                }
                else
                {
                    item.InitItem(itemData.itemId, true);
                    ShowGetItem(itemConfig.id, item, null);
                    cb?.Invoke();
                }
            }
        }


        //播放道具挖出动画
        public void ShowGetItem(int itemId, ExcavateMazeItem itemView, Action cb = null)
        {
            // An unknown item id ends at once with cb.
            var itemConfig = GExcavateMazeItemConfig.getG(itemId);
            if (itemConfig == null)
            {
                cb?.Invoke();
                return;
            }

            switch ((ExcavateMazeItemType)itemConfig.itemType)
            {
                case ExcavateMazeItemType.Treasure:
                    // The chest tip receives cb and decides when it runs.
                    itemView.ShowBoxTip(cb);
                    break;

                case ExcavateMazeItemType.Reward:
                    // On a plain dig, the reward is logged and shown in a popup, and cb runs after
                    // the popup closes and the item is hidden. During a prop or barrier action,
                    // only the scale animation plays and cb fires at once.
                    if (_mazeState != MazeState.UsePropAction && _mazeState != MazeState.BarrierAction)
                    {
                        var reward = RewardConfig.get(itemConfig.arg[0]);
                        var showItme = reward.getShowItems();
                        GamePlusLog.Instance.LogReward(showItme, "dig_treasure_reward");
                        itemView.PlayItemScaleAnim(() =>
                        {
                            HGameUI.awesomeItem.show(showItme);
                            HGameUI.awesomeItem.setHideOverCall(() =>
                            {
                                itemView.SetItemShow(false);
                                cb?.Invoke();
                            });
                        });
                    }
                    else
                    {
                        itemView.PlayItemScaleAnim(null);
                        cb?.Invoke();
                    }



                    break;
                // Other item types, such as key or door, only play the scale animation, and cb
                // does not wait for it.
                default:
                    itemView.PlayItemScaleAnim();
                    cb?.Invoke();
                    break;
            }
        }

        //根据坐标获取数据
        public ExcavateMazeItemData GetDataByPos(int x, int y)
        {
            // There is no bounds check. Coordinates outside 0..xMax-1 or 0..yMax-1 throw
            // IndexOutOfRangeException.
            return excavateDatas[x, y];
        }

        //根据坐标拿item
        public ExcavateMazeItem GetItemByPos(int x, int y)
        {
            // Callers here treat a null view as a cell that has no display and skip their work.
            return HGameUI.excavateMaze.GetItem(x, y);
        }


        //设置黑洞行为
        public void SetBlackHolesAction(Action cb)
        {
            // Replaces any earlier handler. It runs on the next AddBarrierBlackHoles call.
            blackHoleAction = cb;
        }

        //获取障碍物黑洞
        public bool GetBarrierBlackHoles()
        {
            // Consumes one queued black-hole event. After two AddBarrierBlackHoles calls with no
            // handler set, two calls here return true and the third returns false.
            if (barrierBlackHoles.Count > 0)
            {
                barrierBlackHoles.remove(barrierBlackHoles.Count - 1);
                return true;
            }

            return false;
        }

        //增加障碍物黑洞
        public void AddBarrierBlackHoles()
        {
            // A set handler receives the event and is cleared, so it runs at most once per
            // SetBlackHolesAction. With no handler, the event is queued for GetBarrierBlackHoles.
            if (blackHoleAction != null)
            {
                blackHoleAction?.Invoke();
                blackHoleAction = null;
            }
            else
            {
                barrierBlackHoles.add(1);
            }
        }



        //增加障碍
        public ExcavateMazeBarrierBaseAction AddBarrier(int id, int x, int y, int barrierType)
        {
            // Builds typed barrier data for one cell from config, attaches it to the cell, marks
            // the cell covered, and stores barrierId and brrierType. It then asks
            // BarrierActionTool for the appearance action. Returns null when the cell, its view or
            // the config is missing, or when the config type is not Chain, Stone or BlackHole. The
            // switch uses the config's type, while the barrierType argument is only stored on the
            // cell.
            var data = excavateDatas[x, y];
            if (data == null) return null;
            var itemObj = GetItemByPos(x, y);
            if (itemObj == null) return null;
            var barrierConfig = GExcavateMazeBarrierConfig.getG(id);
            if (barrierConfig == null) return null;
            switch ((ExcavateMazeBarrierType) barrierConfig.barrierType)
            {
                case ExcavateMazeBarrierType.Chain:
                    var iceBarrierData = new ExcavateMazeBarrierChainData();
                    iceBarrierData.funcId = data.funcId;
                    // The layer count comes from the config's first argument. Each ordinary hit in
                    // RemoveBarrier lowers it by one.
                    iceBarrierData.layer = barrierConfig.arg[0];
                    iceBarrierData.id = barrierConfig.id;
                    iceBarrierData.config = barrierConfig;
                    iceBarrierData.x = x;
                    iceBarrierData.y = y;
                    iceBarrierData.BarrierType = (int) ExcavateMazeBarrierType.Chain;
                    data.ChainData = iceBarrierData;
                    data.isCover = true;
                    data.barrierId = barrierConfig.id;
                    data.brrierType = barrierType;
                    // A chain also keeps the list of cells it locks, chosen by SelectTargetTool
                    // from the chain's position.
                    iceBarrierData.lockList = SelectTargetTool.GetChainLockTarget(x, y);
                    iceBarrierData.actionData = BarrierActionTool.AddChainAction(iceBarrierData);
                    return iceBarrierData.actionData;
                case ExcavateMazeBarrierType.Stone:
                    var stoneBarrierData = new ExcavateMazeBarrierStoneData();
                    stoneBarrierData.funcId = data.funcId;
                    stoneBarrierData.layer = barrierConfig.arg[0];
                    stoneBarrierData.id = barrierConfig.id;
                    stoneBarrierData.config = barrierConfig;
                    stoneBarrierData.x = x;
                    stoneBarrierData.y = y;
                    stoneBarrierData.BarrierType = (int) ExcavateMazeBarrierType.Stone;
                    data.StoneData = stoneBarrierData;
                    data.isCover = true;
                    data.barrierId = barrierConfig.id;
                    data.brrierType = barrierType;
                    stoneBarrierData.actionData = BarrierActionTool.AddStoneAction(stoneBarrierData);
                    return stoneBarrierData.actionData;
                // A black hole has no layer count, so RemoveBarrier clears it in a single hit.
                case ExcavateMazeBarrierType.BlackHole:
                    var blackHoleBarrierData = new ExcavateMazeBarrierBlackHoleData();
                    blackHoleBarrierData.funcId = data.funcId;
                    blackHoleBarrierData.id = barrierConfig.id;
                    blackHoleBarrierData.config = barrierConfig;
                    blackHoleBarrierData.x = x;
                    blackHoleBarrierData.y = y;
                    blackHoleBarrierData.BarrierType = (int) ExcavateMazeBarrierType.BlackHole;
                    data.BlackHoleData = blackHoleBarrierData;
                    data.isCover = true;
                    data.barrierId = barrierConfig.id;
                    data.brrierType = barrierType;

                    blackHoleBarrierData.actionData = BarrierActionTool.AddBlackHoleAction(blackHoleBarrierData);
                    return blackHoleBarrierData.actionData;
            }

            return null;
        }

        //移除障碍
        public ExcavateMazeBarrierBaseAction RemoveBarrier(int id, int x, int y, int propId = 0)
        {
            // Reads the cell's existing Chain, Stone or BlackHole data, picked by the type in the
            // config for id. AddBarrier must have attached data of that type first. Returns null
            // when the cell, its view or the config is missing.
            var data = excavateDatas[x, y];
            if (data == null) return null;
            var itemObj = GetItemByPos(x, y);
            if (itemObj == null) return null;
            var barrierConfig = GExcavateMazeBarrierConfig.getG(id);
            if (barrierConfig == null) return null;
            GExcavateMazePropConfig propConfig = null;
            if (propId > 0)
            {
                propConfig = GExcavateMazePropConfig.getG(propId);
            }
            // The layer count before the hit is passed to the action so it can animate from the
            // old layer to the new one.
            var oldLayer = 0;
            ExcavateMazeBarrierBaseAction actionData = null;
            switch ((ExcavateMazeBarrierType) barrierConfig.barrierType)
            {
                
                case ExcavateMazeBarrierType.Chain:
                    var iceBarrierData = data.ChainData;
                    oldLayer = iceBarrierData.layer;
                    // A Three-type prop clears every layer at once; any other hit removes one. A
                    // chain at layer 3 drops to 2 on a dig, or to 0 with a Three prop.
                    if (propId > 0 && propConfig.propType == (int) ExcavateMazePropType.Three)
                    {
                        iceBarrierData.layer = 0;
                    }
                    else
                    {
                        iceBarrierData.layer--;
                    }
                    

                    // At zero or below, the cell is uncovered, barrierId becomes -1, and the
                    // DieProcess variant of the action is requested instead of the plain one.
                    if (iceBarrierData.layer <= 0)
                    {
                        data.barrierId = -1;
                        data.isCover = false;
                        actionData = BarrierActionTool.RemoveChainAction(data.ChainData, oldLayer, (int) ExcavateMazeBarrierChainType.DieProcess);
                    }
                    else
                    {
                        actionData = BarrierActionTool.RemoveChainAction(data.ChainData, oldLayer);
                    }


                    break;
                case ExcavateMazeBarrierType.Stone:
                    var stoneBarrierData = data.StoneData;
                    oldLayer = stoneBarrierData.layer;
                    if (propId > 0 && propConfig.propType == (int) ExcavateMazePropType.Three)
                    {
                        stoneBarrierData.layer = 0;
                    }
                    else
                    {
                        stoneBarrierData.layer--;
                    }
                    

                    // Same rule as chains: at zero the cell is uncovered and the DieProcess action
                    // is requested.
                    if (stoneBarrierData.layer <= 0)
                    {
                        actionData = BarrierActionTool.RemoveStoneAction(stoneBarrierData, oldLayer, (int) ExcavateMazeBarrierStoneType.DieProcess);
                        data.barrierId = -1;
                        data.isCover = false;
                    }
                    else
                    {
                        actionData = BarrierActionTool.RemoveStoneAction(stoneBarrierData, oldLayer);
                    }

                    break;
                case ExcavateMazeBarrierType.BlackHole:
                    // A black hole is always removed in one step, and the cell is uncovered at
                    // once.
                    var blackHoleBarrierData = data.BlackHoleData;
                    actionData = BarrierActionTool.RemoveBlackHoleAction(blackHoleBarrierData);
                    data.isCover = false;
                    data.barrierId = -1;
                    break;
            }

            return actionData;
        }

        /// <summary>
        /// Starts one barrier animation and adds it to the shared poll. With no action data, or no
        /// action built from it, cb runs at once and the state stays as it was. Otherwise cb is
        /// handed to the action through Init.
        /// </summary>
        public void ExecuteBarrierAction(ExcavateMazeBarrierBaseData data, ExcavateMazeBarrierBaseAction actionData,
            Action cb)
        {
            if (actionData == null)
            {
                cb?.Invoke();
                return;
            }

            var action = BarrierActionTool.GetBarrierAction(data, actionData);
            if (action == null)
            {
                cb?.Invoke();
                return;
            }

            // During a prop action the state stays UsePropAction. In every other state it switches
            // to BarrierAction.
            if (_mazeState != MazeState.UsePropAction)ChangeState(MazeState.BarrierAction);
            action.Init(cb);
            action.ExecuteAction();
            barrierActionList.add(action);
            // While barrierFrame is positive, new actions join the running poll. If registration
            // returns -1, the next call tries again.
            if (barrierFrame <= 0)
            {
                barrierFrame = setFrame(OnFramBarrier);
            }
        }

        /// <summary>
        /// Polled every frame. It returns early while any action is unfinished. Once all are done
        /// it unregisters, clears the list and, unless a prop action is running, rebuilds all cell
        /// data. CheckState then returns to Nor only if no prop actions remain.
        /// </summary>
        private void OnFramBarrier(int obj)
        {
            for (var i = 0; i < barrierActionList.Count; i++)
            {
                if (!barrierActionList[i].isFinish)
                {
                    return;
                }
            }

            RemoveFrame(barrierFrame);
            barrierActionList.clear();
            barrierFrame = -1;
            //动画表现消耗障碍，重置棋盘UI
            if (_mazeState != MazeState.UsePropAction)
            {
                ResetAllDataByServer();
            }
            CheckState();
        }

        //点击道具按钮
        public void OnClickProp(int id, int useType)
        {
            // If the bag holds none of the prop's item (arg[0]), the shop opens for useType and
            // nothing is selected. Selection happens only from Nor or UseProp. Clicking while
            // already in UseProp goes through ChangeState's same-state rule, which enters Nor.
            var config = GExcavateMazePropConfig.getG(id);
            if (config == null) return;
            if (HGameC.player.hbag.getItemNum(config.arg[0]) <= 0)
            {
                HGameUI.excavateMaze.OpenShopPanel(useType);
                return;
            }

            if (_mazeState == MazeState.Nor || _mazeState == MazeState.UseProp)
            {
                ChangeState(MazeState.UseProp);
                curSelecltPropId = id;
            }
        }

        //点击使用道具
        public void UserProp(int x, int y)
        {
            // Uses the same online check and throttle as Excavate.
            if (!hme.hsystem.checkOnline())
            {
                return;
            }
            
            if (!_clickTimePassData.isOver())
            {
                return;
            }
            _clickTimePassData.reStart();
            
            // Ends here when no prop is selected (id -1 or 0).
            if (curSelecltPropId <= 0)
            {
                return;
            }

            // Rejected with a tip when no cell in the prop's target area is undug or barred, as
            // decided by CheckCanUseProp.
            if (!CheckCanUseProp(curSelecltPropId, x, y))
            {
                HGameUI.getTips().showText(GTextEnum.Activity_treasuredig_new_desc1, new Vector3(0,0,0), 1200);
                return;
            }

            // Saves the cell for OnUseProp, which handles the server's reply to this request.
            usePropPos = DIntData.create(x, y);
            hme.excavateMaze.SendExcavateMazeUseProp(functionId, x, y, curSelecltPropId);
        }



        //开始使用道具表现
        public void OnUseProp(int x, int y, Action cb = null)
        {
            // Ignored while a prop action is already running. The x and y arguments are
            // overwritten by usePropPos, so the cell always comes from the last UserProp request.
            if (_mazeState == MazeState.UsePropAction) return;
            x = usePropPos.key;
            y = usePropPos.value;
            var data = excavateDatas[x, y];
            var propConfig = GExcavateMazePropConfig.getG(curSelecltPropId);
            pointPropId = curSelecltPropId;
            var actionData = new ExcavateMazePropBaseAction();
            actionData.x = x;
            actionData.y = y;
            actionData.id = curSelecltPropId;
            actionData.funcId = functionId;
            // Builds the same target area that CheckCanUseProp checked, using the same arguments.
            switch ((ExcavateMazePropType) propConfig.propType)
            {
                case ExcavateMazePropType.Column:
                    actionData.list = SelectTargetTool.GetColumnClaerTarget(x, y, true);
                    break;
                case ExcavateMazePropType.Row:
                    actionData.list = SelectTargetTool.GetRowClearTarget(x, y, true);
                    break;
                case ExcavateMazePropType.Three:
                    actionData.list = SelectTargetTool.ThreeRide(x, y, true);
                    break;
            }
            // Fresh collectors for this prop run. PropExcavateMaze and ShowRewardList fill them
            // while the action plays.
            propPointRewardList = new SList<ItemData>();
            propLatticeList = new SList<DIntData>();
            ExecutePropAction(propConfig.propType, actionData, cb);
        }

        /// <summary>
        /// An unknown prop type returns without changing state or invoking cb. Otherwise it enters
        /// UsePropAction and shows the mask, which CheckState hides later. It then starts the
        /// action and registers a single shared frame poll.
        /// </summary>
        private void ExecutePropAction(int propType, ExcavateMazePropBaseAction actionData, Action cb = null)
        {
            TestLog("ExecutePropAction " + propType);
            ExcavateMazePropBase action = null;
            switch ((ExcavateMazePropType) propType)
            {
                case ExcavateMazePropType.Column:
                    action = new ExcavateMazePropColumn(actionData);
                    break;
                case ExcavateMazePropType.Row:
                    action = new ExcavateMazePropRow(actionData);
                    break;
                case ExcavateMazePropType.Three:
                    action = new ExcavateMazePropThree(actionData);
                    break;
            }

            if (action == null) return;
            ChangeState(MazeState.UsePropAction);
            HGameUI.excavateMaze.SetMaskRoot(true);
            action.Init(cb);
            action.ExecuteAction();
            propActoinList.add(action);
            if (propFrame <= 0)
            {
                propFrame = setFrame(OnFrameProp);
            }
        }

        //执行道具挖掘
        public void PropExcavateMaze(int x, int y, ExcavateMazeGridData mapData, int propId)
        {
            // Applies a prop's effect to one cell. Normal cells reveal their reward and Barrier
            // cells lose a layer. Cells in any other state are left alone and are not added to
            // propLatticeList.
            var data = excavateDatas[x, y];
            if (data.state == ExcavateMazeItemState.Normal)
            {
                OnExcavateReward(x, y, mapData);
                propLatticeList.add(DIntData.create(x, y));
            }
            else if (data.state == ExcavateMazeItemState.Barrier)
            {
                // Marking the cell keeps BarrierAction from replaying this barrier afterwards.
                data.isAction = true;
                OnExcavateMazeBarrier(x, y, mapData, null, propId);
                propLatticeList.add(DIntData.create(x, y));
            }
        }

        //道具表现结束帧
        private void OnFrameProp(int obj)
        {
            // Waits for all prop actions, then unregisters, clears, rebuilds every cell and calls
            // CheckState. CheckState restores Nor and hides the mask only if no barrier action is
            // still pending.
            for (var i = 0; i < propActoinList.Count; i++)
            {
                if (!propActoinList[i].isFinish)
                {
                    return;
                }
            }

            RemoveFrame(propFrame);
            propActoinList.clear();
            propFrame = -1;
            ResetAllDataByServer();
            CheckState();
        }

        //检查状态机状态
        private void CheckState()
        {
            // Both action lists must be empty. Whichever poll finishes last is the one that
            // restores Nor.
            if (propActoinList.Count <= 0 && barrierActionList.Count <= 0)
            {
                ChangeState(MazeState.Nor);
                HGameUI.excavateMaze.SetMaskRoot(false);
            }
        }

        //检查是否能使用道具
        public bool CheckCanUseProp(int id, int x, int y)
        {
            // Returns true when the prop's target area holds at least one cell that is undug or
            // still barred. A row whose cells are all dug with barrierId -1 gives false, and one
            // barred cell makes it true. An unknown prop type leaves tempList null and gives
            // false.
            var propConfig = GExcavateMazePropConfig.getG(id);
            if (propConfig == null) return false;
            SList<ExcavateMazeItemData> tempList = null;
            switch ((ExcavateMazePropType) propConfig.propType)
            {
                case ExcavateMazePropType.Column:
                    tempList = SelectTargetTool.GetColumnClaerTarget(x, y, true);
                    break;
                case ExcavateMazePropType.Row:
                    tempList = SelectTargetTool.GetRowClearTarget(x, y, true);
                    break;
                case ExcavateMazePropType.Three:
                    tempList = SelectTargetTool.ThreeRide(x, y, true);
                    break;
            }

            if (tempList == null || tempList.Count <= 0)
            {
                return false;
            }

            for (var i = 0; i < tempList.Count; i++)
            {
                var data = tempList[i];
                if (!data.isDig || data.barrierId > 0)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Keeps the index for Dispose unless TimeDriver returned -1.
        /// </summary>
        private int setFrame(Action<int> func)
        {
            int index = TimeDriver.instance.setFrame(func);
            if (index != -1)
            {
                _frameIndexSet.add(index);
            }

            return index;
        }

        private void RemoveFrame(int index)
        {
            // The frame is cleared only while the set has entries.
            if (_frameIndexSet.length() > 0)
            {
                TimeDriver.instance.clearFrame(index);
                _frameIndexSet.remove(index);
            }
        }

        /// <summary>
        /// Cancels every registered poll and empties the set, so a second call does nothing.
        /// </summary>
        private void ClearAllFrame()
        {
            if (_frameIndexSet.length() > 0)
            {
                _frameIndexSet.forEach((v) => { TimeDriver.instance.clearFrame(v); });
                _frameIndexSet.clear();
            }
        }

        //展示道具列表
        public void ShowRewardList(Action cb = null)
        {
            // When isShowRewardList is set, cb runs at once and nothing else happens.
            if (isShowRewardList)
            {
                cb?.Invoke();
                return;
            };
            TestLog("ShowRewardList");
            var rewardList = new SList<ExcavateMazeItemData>();
            // Collects unlocked, uncovered cells whose item is a Reward that has not been
            // received.
            for (var j = 0; j < Instance.yMax; j++)
            {
                for (var i = 0; i < Instance.xMax; i++)
                {
                    var data = Instance.GetDataByPos(i, j);
                    if (!data.isLock && !data.isCover && data.itemId > 0)
                    {
                        var config = GExcavateMazeItemConfig.getG(data.itemId);
                        if (config.itemType == (int) ExcavateMazeItemType.Reward && !data.isReceived)
                        {
                            rewardList.add(data);
                        }
                    }
                }
            }

            // With nothing to show, cb runs immediately.
            if (rewardList.Count <= 0)
            {
                isShowRewardList = false;
                cb?.Invoke();
                return;
            }

            // Rewards are merged by item id. Two cells each giving 5 of one item yield a single
            // entry of 10.
            var clickRewardMap = new IntObjectMap<ItemData>();
            for (var i = 0; i < rewardList.Count; i++)
            {
                var reward = RewardConfig.get(GExcavateMazeItemConfig.getG(rewardList[i].itemId).arg[0]);
                var showItem = reward.getShowItems();
                for(var j = 0; j < showItem.Count; j++)
                {
                    if (clickRewardMap.contains(showItem[j].id))
                    {
                        clickRewardMap[showItem[j].id].num += showItem[j].num;
                    }
                    else
                    {
                        var itemData = new ItemData();
                        itemData.id = showItem[j].id;
                        itemData.num = showItem[j].num;
                        clickRewardMap.put(showItem[j].id, itemData);
                    }
                }
            }
            var rewardList2 = clickRewardMap.getValueList();
            // During a prop action, the merged list is also kept in propPointRewardList.
            if (_mazeState == MazeState.UsePropAction)
            {
                propPointRewardList = rewardList2;
            }
            // After the 200 delay the popup opens and cb runs at once, without waiting for the
            // popup. Only hiding the revealed items and clearing the flag wait for the popup to
            // close.
            HGameUI.excavateMaze.SetTimeOut(()=> { 
                GamePlusLog.Instance.LogReward(clickRewardMap.getValueList(), "dig_treasure_reward");
                HGameUI.awesomeItem.show(clickRewardMap.getValueList());
                HGameUI.awesomeItem.setHideOverCall(()=>
                {
                    for (var i = 0; i < rewardList.Count; i++)
                    {
                        GetItemByPos(rewardList[i].x, rewardList[i].y).SetItemShow(false);
                    }

                    isShowRewardList = false;
                });
                cb?.Invoke();
            },200);
        }

        //障碍状态表现
        public void BarrierAction(SList<ExcavateMazeItemData> list, Action cb = null)
        {
            // Replays pending barrier actions one at a time in config sort order. A null list
            // means every cell. Cells without a barrier, or marked isAction by a prop, are
            // skipped, and each remaining cell goes through CopyData before sorting.
            var barrierList = new SList<ExcavateMazeItemData>();
            if (list == null)
            {
                list = new SList<ExcavateMazeItemData>();
                list.addAll(excavateDataList);
            }
            for (var i = 0; i < list.Count; i++)
            {
                var data = list[i];
                if (data.barrierId <= 0 || data.isAction) continue;
                var newData = data.CopyData(data);
                barrierList.add(newData);
            }

            if (barrierList.Count <= 0)
            {
                cb?.Invoke();
                return;
            }

            // Ascending by config sort. The comparer never returns 0, so equal sort values compare
            // as -1.
            barrierList.sort((data1, data2) =>
            {
                var config = GExcavateMazeBarrierConfig.getG(data1.barrierId);
                var config2 = GExcavateMazeBarrierConfig.getG(data2.barrierId);
                return config.sort <= config2.sort ? -1 : 1;
            });
            var index = 0;
            WhileBarrierAction(barrierList, index, cb);
        }

        /// <summary>
        /// Each step starts the next one only from the previous action's callback, so the actions
        /// play strictly in sequence and cb runs after the last.
        /// </summary>
        private void WhileBarrierAction(SList<ExcavateMazeItemData> barrierList, int index,Action cb)
        {
            if (index >= barrierList.Count)
            {
                cb?.Invoke();
                return;
            }

            OneBarrierAction(barrierList, index, () =>
            {
                index++;
                WhileBarrierAction(barrierList, index, cb);
            });
        }

        /// <summary>
        /// Live cell data is looked up by the copy's coordinates, and a cell that is locked now is
        /// skipped. The copy's barrier data is what gets played.
        /// </summary>
        private void OneBarrierAction(SList<ExcavateMazeItemData> barrierList, int index, Action BarrierEnd)
        {
            var data = GetDataByPos(barrierList[index].x, barrierList[index].y);
            if (data.isLock)
            {
                BarrierEnd.Invoke();
                return;
            }

            var actionData = barrierList[index].GetBarrierData();
            if (actionData.actionData != null)
            {
                // Flags the live cell only when there is an action to play.
                data.isRefresh = true;
            }
            
            Instance.ExecuteBarrierAction(actionData, actionData.actionData, () =>
            {
                // Clearing actionData after playing makes a later run of the same data call back
                // at once instead of repeating the animation.
                actionData.actionData = null;
                BarrierEnd.Invoke();
            });
        }

        //状态切换
        public void ChangeState(MazeState mazeState)
        {
            // ExitState always runs on the current state. Requesting the current state falls back
            // to Nor: ChangeState(UseProp) while in UseProp leaves UseProp and enters Nor.
            ExitState(_mazeState);
            if (mazeState != _mazeState)
            {
                EnterState(mazeState);
            }
            else
            {
                EnterState(MazeState.Nor);
            }
        }

        //进入状态
        private void EnterState(MazeState mazeState)
        {
            // UseProp is the only state with enter or exit side effects. It turns the prop UI on,
            // and ExitState turns it off and clears the selection.
            _mazeState = mazeState;
            if (mazeState == MazeState.UseProp)
            {
                HGameUI.excavateMaze.UsePropState(true);
            }
        }

        //离开状态
        private void ExitState(MazeState mazeState)
        {
            if (mazeState == MazeState.UseProp)
            {
                HGameUI.excavateMaze.UsePropState(false);
                curSelecltPropId = -1;
            }
        }

        //检查是否存在图标
        public ExcavateMazeItemData CheckHasItemType(int itemType)
        {
            // Scans row by row and returns the first cell whose item has the given type, or null
            // if none does.
            for (var j = 0; j < yMax; j++)
            {
                for (var i = 0; i < xMax; i++)
                {
                    var data = excavateDatas[i, j];
                    if (data.itemId > 0)
                    {
                        var config = GExcavateMazeItemConfig.getG(data.itemId);
                        if (config.itemType == itemType)
                        {
                            return data;
                        }
                    }
                }
            }

            return null;
        }

        //检查是否存在没挖掘点
        public SList<ExcavateMazeItemData> CheckHasNotDig(bool checkLock = false)
        {
            // Collects every undug cell. With checkLock true, locked cells are left out as well.
            var list = new SList<ExcavateMazeItemData>();
            for (var j = 0; j < yMax; j++)
            {
                for (var i = 0; i < xMax; i++)
                {
                    var data = excavateDatas[i, j];
                    if ((checkLock && data.isLock) || data.isDig) continue;
                    list.add(data);
                }
            }

            return list;
        }



        //保存钥匙和门的数据
        public void SetDoorKeyPos(DIntData key, DIntData door)
        {
            keyPos = key;
            doorPos = door;
        }

        public DIntData GetKeyPos()
        {
            return keyPos != null ? keyPos : null;
        }

        public DIntData GetDoorPos()
        {
            return doorPos != null ? doorPos : null;
        }

        /// <summary>
        /// Maps the cell's item type to a guide kind, returning it only when IsGuideFinish reports
        /// true for that kind. A Reward cell also needs its reward to contain a prop item. Empty
        /// cells and all other cases return None.
        /// </summary>
        public int CheckGuideItemTypeByPos(int x, int y)
        {
            var data = GetDataByPos(x, y);
            if(data == null)
                return (int)ExcavateMazeGuideType.None;
            if (data.itemId <= 0) return (int) ExcavateMazeGuideType.None;
            var config = GExcavateMazeItemConfig.getG(data.itemId);
            switch ((ExcavateMazeItemType) config.itemType)
            {
                case ExcavateMazeItemType.Treasure:
                    if (hme.excavateMaze.IsGuideFinish((int)ExcavateMazeGuideType.Treasure)) //未完成挖宝藏引导
                    {
                        return (int) ExcavateMazeGuideType.Treasure;
                    }

                    break;
                case ExcavateMazeItemType.Key:
                    if (hme.excavateMaze.IsGuideFinish((int)ExcavateMazeGuideType.Key)) //未完成挖钥匙引导
                    {
                        return (int) ExcavateMazeGuideType.Key;
                    }

                    break;
                case ExcavateMazeItemType.Door:
                    if (hme.excavateMaze.IsGuideFinish((int) ExcavateMazeGuideType.Door))
                    {
                        return (int) ExcavateMazeGuideType.Door;    
                    }
                    break;

                case ExcavateMazeItemType.Reward:
                    if (hme.excavateMaze.IsGuideFinish((int)ExcavateMazeGuideType.showReward) && CheckRewardIdHasProp(config.arg[0])>0)//未完成引导
                    {
                        return (int) ExcavateMazeGuideType.showReward;
                    }
                    return (int) ExcavateMazeGuideType.None;;
            }

            return (int) ExcavateMazeGuideType.None;
        }

        /// <summary>
        /// Returns the id of the first prop config whose item (arg[0]) appears in the reward's
        /// shown items. Returns -1 when the reward is missing or holds no prop item. The cost is
        /// reward items times prop configs.
        /// </summary>
        private int CheckRewardIdHasProp(int rewardId)
        {
            var cfg = RewardConfig.get(rewardId);
            if (cfg != null)
            {
                var cArr = GExcavateMazePropConfig.getGDic().getValues();
                SList<ItemData> list = cfg.getShowItems();
                for (int i = 0; i < list.Count; i++)
                {
                    int id = list[i].id;
                    for (int j = 0; j < cArr.Length; j++)
                    {
                        var c = cArr[j];
                        if (c!= null&&c.arg[0] == id)
                        {
                            return c.id;
                        }
                    }
                }
            }

            return -1;
        }
        
        /// <summary>
        /// Cancels all frame polls and marks both poll slots empty. The action lists and the
        /// current state are left unchanged.
        /// </summary>
        public void Dispose()
        {
            ClearAllFrame();
            barrierFrame = -1;
            propFrame = -1;
        }
    }
}
