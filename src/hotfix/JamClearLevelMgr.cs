/*
 * Runs one level of a tile-clearing puzzle on a 13-column by 7-row grid, with y = 0 as the bottom
 * row. It builds the board from a saved state or a JSON level file, tracks which open cells form
 * an aisle leading to the bottom, and sends tapped jams along a route into an eliminate area. Init
 * creates the pool and the sub-modules for elimination, storage, props, settlement, saving and an
 * A* route finder; OnBattleUILoaded supplies their UI anchors; CreateLevel then starts a level,
 * and ExitLevel or Release ends it. Most board edits follow one pattern: take an element class and
 * a GameObject from the entity pool, swap them into a cell, run the empty-cell and aisle neighbour
 * notifications, then call AStarFindRoute.OnChangeGrid so routes match the grid. After each move
 * VictoryOrFailure sets the level state and saves while play goes on, and the end of the last
 * jam's slide animation finishes a won level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ShineEngine;
using System.Linq;

namespace Hotfix
{
    /// <summary>
    ///【管理】管理Grid地图和数据
    /// </summary>
    public class JamClearLevelMgr
    {
        /// <summary>
        /// 管理关卡发送信息的类
        /// </summary>
        public class SendMessage
        {
            /// <summary>
            /// 目标道具
            /// </summary>
            public JamClearActivityManager.PropType targetProp;

            /// <summary>
            /// 目标道具回调
            /// </summary>
            public Action onClickRescue;

            /// <summary>
            /// 拒绝道具回调
            /// </summary>
            public Action onClickRefusalRescue;
        }

        /// <summary>
        /// 关卡状态
        /// </summary>
        public enum LevelState
        {
            /// <summary>
            /// None is the state before CreateLevel and after ExitLevel; ExitLevel returns at once
            /// when it sees None, so a second exit does nothing.
            /// </summary>
            None = 0,
            /// <summary>
            /// Gaming is set by CreateLevel while the board loads, and by VictoryOrFailure when it
            /// finds neither a win nor a loss; MoveToClearArea accepts taps only in this state.
            /// </summary>
            Gaming = 1,
            /// <summary>
            /// SuccessSettlement is set when the settlement module reports victory; the success
            /// screen then waits until the slide of the jam whose id is held in overEntityId ends.
            /// </summary>
            SuccessSettlement = 2,
            /// <summary>
            /// Dying is set when the settlement module reports a failed board; VictoryOrFailure
            /// still saves in this case, so the stored state matches the failed board.
            /// </summary>
            Dying = 5
        }

        /// <summary>
        /// 当前关卡
        /// </summary>
        private int currLevel = -1;
        //配置相关
        /// <summary>
        /// 消除区域的元素存放全局parent
        /// </summary>
        public Transform elementParent;
        /// <summary>
        /// 系统对象管理池
        /// </summary>
        private JamClearEntityPool entityPool;

        /// <summary>
        /// aStar路线规划,查找最近路线
        /// </summary>
        private JamClearAStarFindRoute AStarFindRoute;

        /// <summary>
        /// 消除区域数据,界面
        /// </summary>
        private JamClearEliminateModule eliminateModule;

        /// <summary>
        /// 结算模块
        /// </summary>
        private JamClearLevelSettlementModule settlementModule;

        /// <summary>
        /// 道具模块
        /// </summary>
        private JamClearLevelPropModule propModule;

        /// <summary>
        /// 仓库区域数据
        /// </summary>
        private JamClearLevelStorageAreaModule storageAreaModule;

        /// <summary>
        /// 关卡保存模块
        /// </summary>
        private hotfix.JamRestoreControl saveModel;

        /// <summary>
        /// 道具使用次数
        /// </summary>
        public Dictionary<int, int> PropUseCount { get; private set; }

        /// <summary>
        /// 当前游戏关卡状态
        /// </summary>
        private LevelState levelState = LevelState.None;

        // 【存储】------------------------------------
        /// <summary>
        /// 地图数据
        /// </summary>
        private JamClearGrid[][] gridMap;

        /// <summary>
        /// 地图大小
        /// </summary>
        public int gridSizeX = 88; // 格子的大小

        public int gridSizeY = 93;
        /// <summary>
        /// xMax is the column count and yMax the row count; every map array is sized from them, so
        /// the board holds 13 × 7 = 91 cells, addressed as gridMap[x][y] with 0-based indices.
        /// </summary>
        private int xMax = 13;
        /// <summary>
        /// Row 0 is the bottom: jams there need no route and count as touching an aisle, and rows
        /// count upward to yMax - 1.
        /// </summary>
        private int yMax = 7;
        /// <summary>
        /// Handle of the delayed restore started in GetLevelData; -1 means no restore is pending,
        /// and Release cancels a pending one so DecodeMapData does not run after the modules are
        /// gone.
        /// </summary>
        private int createWaitForArchiveTimer = -1;

        /// <summary>
        /// 地图元素
        /// </summary>
        private JamClearElementBase[][] jamMap;

        /// <summary>
        /// 当前游戏数据配置
        /// </summary>
        private GJamClearLevelConfig currentLevelConfig;

        /// <summary>
        /// A warehouse queue entry equal to this value pushes a mystery merchant instead of a jam;
        /// HasMysteryMerchantInGround compares queue entries with the literal 101, which matches
        /// this default.
        /// </summary>
        public int MysteryMerchantKeyInWarehouseConfig = 101;

        /// <summary>
        /// 最后一次游戏元素ID，当玩家期望通关时，拿这个id去取，该元素滑出时进行游戏结算
        /// </summary>
        private int overEntityId = 0;

        /// <summary>
        /// Must run before CreateLevel: it builds every module and the pool, loads the save so
        /// GetLevelData can compare it with the requested level, sets the state to None and gives
        /// PropUseCount an empty dictionary that a restore may later replace.
        /// </summary>
        public void Init()
        {
            entityPool = new JamClearEntityPool();
            AStarFindRoute = new JamClearAStarFindRoute();
            eliminateModule = new JamClearEliminateModule();
            settlementModule = new JamClearLevelSettlementModule();
            propModule = new JamClearLevelPropModule();
            storageAreaModule = new JamClearLevelStorageAreaModule();
            saveModel = new hotfix.JamRestoreControl();
            saveModel.LoadJamSaveData();
            levelState = LevelState.None;
            PropUseCount = new Dictionary<int, int>();
        }

        /// <summary>
        /// 退出关卡
        /// </summary>
        public void ExitLevel()
        {
            // Returns early when no level is running, so calling ExitLevel twice does nothing the
            // second time, and Release can call it without checking first.
            if (GetLevelState() == LevelState.None)
                return;
            levelState = LevelState.None;

            // 回收对象可以看到view 上没有那么多的物件
            if (gridMap != null)
            {
                // Every one of the 91 grid objects goes back to the pool; j runs over columns and
                // i over rows, the same layout CreateAllGrid used to fill gridMap.
                for (int j = 0; j < xMax; j++)
                {
                    for (int i = 0; i < yMax; i++)
                    {
                        JamClearGrid gridObj = gridMap[j][i];
                        entityPool.GridEnterPool(gridObj);
                    }
                }
            }

            //关闭各个模块
            if (eliminateModule != null)
            {
                eliminateModule.Release();
            }

            if (settlementModule != null)
            {
                settlementModule.Release();
            }

            if (propModule != null)
            {
                propModule.Release();
            }

            if (storageAreaModule != null)
            {
                storageAreaModule.Release();
            }

            if (entityPool != null)
            {
                // The pool hibernates rather than closes, so the next CreateLevel can call
                // entityPool.Init on the same pool; only Release closes it.
                entityPool.Hibernate();
            }
            // Only the config is cleared here; gridMap and jamMap keep their references until the
            // next level rebuilds them.
            currentLevelConfig = null;
        }

        /// <summary>
        /// 获取当前游戏关卡状态
        /// </summary>
        /// <returns></returns>
        public LevelState GetLevelState()
        {
            return levelState;
        }

        /// <summary>
        /// 完全释放
        /// </summary>
        public void Release()
        {
            // Tears down the running level first, then cancels a pending restore timer and closes
            // the pool. Afterwards every module field is null, so Init has to run again before
            // another CreateLevel.
            ExitLevel();

            // Handles above 0 count as live timers; -1 marks that none was started or the restore
            // already ran.
            if (createWaitForArchiveTimer > 0)
            {
                TimeDriver.instance.clearTimeOut(createWaitForArchiveTimer);
                createWaitForArchiveTimer = -1;
            }

            if (entityPool != null)
            {
                entityPool.ClosePool();
                entityPool = null;
            }

            AStarFindRoute = null;
            eliminateModule = null;
            settlementModule = null;
            saveModel = null;
            propModule = null;
            storageAreaModule = null;
        }

        public JamClearEntityPool GetEntityPool()
        {
            return entityPool;
        }

        public int GetMaxX()
        {
            return xMax;
        }

        public int GetMaxY()
        {
            return yMax;
        }

        /// <summary>
        /// 选择关卡成功——配置数据
        /// </summary>
        /// <param name="currLevel"> 通过level拉取配置数据 </param>
        /// <param name="levelConfig"></param>
        /// <param name="isFirst"> 当前关卡,是否是第一次 </param>
        /// <returns></returns>
        public bool CreateLevel(int currLevel, GJamClearLevelConfig levelConfig, bool isFirst)
        {
            // The pool is re-initialised for each level, and the level number and config are
            // stored before GetLevelData because it reads both. The method returns true in every
            // case, and the board may still be loading when it returns, since both loading paths
            // finish in callbacks.
            entityPool.Init();

            this.currLevel = currLevel;
            currentLevelConfig = levelConfig;
            // 设置为游戏中状态，此时格子数据正在载入
            levelState = LevelState.Gaming;
            // 解析地图格子数据
            GetLevelData(isFirst);

            return true;
        }

        private void GetLevelData(bool isFirst)
        {
            // 存储JamRestoreControl的属性，判断保存的关卡和当前关卡如果不匹配，则清理之前存储的
            if (saveModel.IsVaild() && !saveModel.IsCurrentLevel(currentLevelConfig.id))
            {
                // A valid save whose level differs from the config id is cleared before the
                // restore check below, so a leftover save from another level is not restored.
                saveModel.ClearSaveData();
            }

            // 如果本地存储有当前的关卡，则按照存储关卡状态载入
            if (saveModel.IsCurrentLevel(currLevel))
            {
                // Restore path: every part of the saved state is read now, and PropUseCount is
                // replaced by the saved dictionary, so the reference handed to the player at the
                // end of this method is the restored one.
                var newElements = saveModel.GetElements(); // 地图数据
                var eliminateAreaElements = saveModel.GetEliminateAreaElements(); // 3个ID
                var storageAreaList = saveModel.GetStorageAreaElements(); // 仓库存储的果酱类型
                PropUseCount = saveModel.GetUseItem(); // 道具使用次数
                var revokeQueue = saveModel.GetRevokeQueue(); // 撤回道具具体操作

                // 获取存储在本地的数据
                propModule.Init();
                propModule.SetData(revokeQueue);
                // DecodeMapData is deferred by a timer with a delay of 5 instead of running
                // inline. The handle is reset to -1 inside the callback so Release knows nothing
                // is pending. No isSave flag is passed, so loading a saved board does not write it
                // back at once.
                createWaitForArchiveTimer = TimeDriver.instance.setTimeOut(() =>
                {
                    createWaitForArchiveTimer = -1;
                    // 解码得到地图原始数据
                    DecodeMapData(newElements, eliminateAreaElements, storageAreaList);
                }, 5);
            }
            else
            {
                // Fresh path: the counts are cleared in place rather than replaced, and the board
                // comes from the level's JSON file. isFirst becomes DecodeMapData's isSave, so the
                // starting board is saved only on a first entry.
                PropUseCount.Clear();
                propModule.Init();
                LoadLevelOriginalData(currentLevelConfig.levelMapName, (str_level) =>
                {
                    LevelData levelData = str_level;
                    DecodeMapData(new List<GridData>(levelData.Data), null, null, isFirst);
                });
            }

            // The player object shares this dictionary, so counts changed later through
            // PropUseCount are seen there too. The board itself may still be pending when this
            // line runs.
            HGameC.player.threeClear.PropUseCount = PropUseCount;
        }

        public void LoadLevelOriginalData(string levelDataName, Action<LevelData> callback)
        {
            // The file is requested as jamData/<levelMapName>.json. When LoadControl reports it
            // loaded, its text is parsed with JsonUtility into a LevelData and passed to the
            // callback, which runs when loading completes and not necessarily before this method
            // returns.
            string path = "jamData/" + levelDataName + ".json";
            LoadControl.loadOne(path, () =>
            {
                LevelData tempDataObj = JsonUtility.FromJson<LevelData>((LoadControl.getResource(path) as TextAsset).text);
                callback(tempDataObj);
            }, -1);
        }

        /// <summary>
        /// 解码并且创建地图
        /// </summary>
        public void DecodeMapData(List<GridData> levelData, List<JamLocalData> eliminateListData, List<int> storageAreaList,
            bool isSave = false)
        {
            // 初始化区域对象（0，1 都要创建）
            eliminateModule.Init(eliminateListData); // 消除区
            // Both area modules are set up before any cell exists, with null lists on a fresh
            // level. The eliminate view's animation-end callback is bound here, and it is the
            // route by which a finished slide reaches OnEventPlayJamToEliminateAreaViewEnd.
            eliminateModule.viewModule.BindAnimEndCallback(OnEventPlayJamToEliminateAreaViewEnd);

            // 初始化仓库对象（0，1 都要创建）
            storageAreaModule.Init(storageAreaList, entityPool);

            // 创建格子
            CreateAllGrid();

            // jamMap gets one array per column; each column's rows are created by this loop or by
            // CreateElement, whichever reaches that column first.
            jamMap = new JamClearElementBase[xMax][];

            // 按x,y排序levelData
            levelData.Sort((a, b) =>
            {
                // Sorting is by X, then Y. The search below stops at the first entry that matches
                // a cell, so two entries for one cell resolve to whichever sorts first.
                if (a.X != b.X)
                {
                    return a.X.CompareTo(b.X);
                }
                else
                {
                    return a.Y.CompareTo(b.Y);
                }
            });

            //空白块
            List<KeyValuePair<int, int>> gridList = new List<KeyValuePair<int, int>>();

            // Config coordinates are 1-based: an entry with X = 3, Y = 1 matches i = 2, j = 0, the
            // third column of the bottom row. Each of the 91 cells scans the whole list, so the
            // work grows with cells times entries.
            for (int i = 0; i < xMax; i++)
            {
                if (jamMap[i] == null)
                {
                    jamMap[i] = new JamClearElementBase[yMax];
                }
                for (int j = 0; j < yMax; j++)
                {
                    GridData gridData = null;
                    for (int k = 0; k < levelData.Count; k++)
                    {
                        if (levelData[k].X - 1 == i && levelData[k].Y - 1 == j)
                        {
                            gridData = levelData[k];
                            break;
                        }
                    }
                    //配置中没有数据的格子，稍后填充为墙
                    if (gridData != null)
                    {
                        JamClearActivityManager.ElementType type;
                        // Type 6 expands into three elements: the middle here, plus a head and a
                        // tail beside it from GetBoltHeadAndTail. Those return 0-based positions
                        // that are used directly as indices, unlike the 1-based config entries.
                        // Whichever element reaches a cell first keeps it; CreateElement logs an
                        // error for the second.
                        if (gridData.Type == 6)
                        {
                            type = JamClearActivityManager.ElementType.BoltMiddle;

                            (GridData, GridData) boltHeadAndTail = GetBoltHeadAndTail(i, j, gridData);

                            var boltHeadData = boltHeadAndTail.Item1;
                            var boltTailData = boltHeadAndTail.Item2;

                            CreateElement(JamClearActivityManager.ElementType.BoltHead, boltHeadData, boltHeadData.X,
                                boltHeadData.Y);
                            CreateElement(JamClearActivityManager.ElementType.BoltTail, boltTailData, boltTailData.X,
                                boltTailData.Y);
                        }
                        else if (gridData.Type == 7)
                        {
                            type = JamClearActivityManager.ElementType.Lock;
                        }
                        else if (gridData.Type == 8)
                        {
                            type = JamClearActivityManager.ElementType.Key;
                        }
                        else if (gridData.Type == 9)
                        {
                            //神秘商人
                            type = JamClearActivityManager.ElementType.MysteryMerchant;
                        }
                        else
                        {
                            // Any type other than 6 to 9 is cast straight to ElementType, so the
                            // number in the config must equal the enum value.
                            type = (JamClearActivityManager.ElementType) gridData.Type;
                        }

                        // CreateElement stores a clone whose Type is rewritten to the enum value,
                        // so the stored data for a bolt middle, lock, key or merchant no longer
                        // holds the config number.
                        CreateElement(type, gridData, i, j);
                    }
                    else
                    {
                        // Cells with no config entry are remembered and turned into walls after
                        // the scan, unless a bolt head or tail has taken them in the meantime.
                        gridList.Add(new KeyValuePair<int, int>(i, j));
                    }
                }
            }

            for (int i = 0; i < gridList.Count; i++)
            {
                KeyValuePair<int, int> pair = gridList[i];
                if (jamMap[pair.Key][pair.Value] == null)
                {
                    // Filler walls get 1-based X and Y, like config entries, and Type 2, the same
                    // value CreateWallElementToGrid pairs with Wall.
                    GridData gridData = new GridData()
                    {
                        X = pair.Key + 1,
                        Y = pair.Value + 1,
                        Type = 2
                    };
                    CreateElement(JamClearActivityManager.ElementType.Wall, gridData, pair.Key, pair.Value);
                }
            }

            // View creation starts only once every cell holds an element; CreateAllGameObject
            // reads the element of each of the 91 cells and expects none to be missing.
            CreateAllGameObject(isSave);
        }

        /// <summary>
        /// Grid Root界面加载完成,给实体对象池、消除区、仓库区域赋值transform
        /// </summary>
        public void OnBattleUILoaded(Transform parent,
            Dictionary<JamClearActivityManager.ElementType, GameObject> archetypeMap, List<GameObject> jamList,
            List<Transform> clearAreaObjList, Transform storageAreaParent)
        {
            // Binds the UI side of the level: the pool gets templates, jam prefabs and the parent
            // transform, elementParent keeps that parent, and the eliminate and storage modules
            // get their anchors.
            entityPool.BindArchetypeGameObject(archetypeMap, jamList, parent);
            elementParent = parent;

            eliminateModule.OnEventUILoaded(clearAreaObjList);
            storageAreaModule.OnEventUILoaded(storageAreaParent);
        }

        /// <summary>
        /// 创建格子——进入关卡
        /// </summary>
        public void CreateAllGrid()
        {
            // A fresh 13 × 7 array is filled with pooled grid objects, and each one is told its
            // own x and y; ExitLevel later returns all 91 to the pool.
            gridMap = new JamClearGrid[xMax][];
            for (int i = 0; i < xMax; i++)
            {
                if (gridMap[i] == null)
                {
                    gridMap[i] = new JamClearGrid[yMax];
                }
                for (int j = 0; j < yMax; j++)
                {
                    //从池子里取出来的没有controller
                    JamClearGrid gridObj = entityPool.GridLevelPool();
                    gridMap[i][j] = gridObj;
                    gridObj.Init(i, j);
                }
            }
        }

        /// <summary> 
        /// 格子上元素 </summary>
        public void CreateElement(JamClearActivityManager.ElementType elementType, GridData elementGridData, int x, int y)
        {
            // Precondition: gridMap already exists, since the element is also placed in
            // gridMap[x][y]; DecodeMapData calls CreateAllGrid first for this reason.
            if (jamMap[x] == null)
            {
                jamMap[x] = new JamClearElementBase[yMax];
            }

            JamClearElementBase createJamObj;

            // An occupied cell is never overwritten: the error is logged and no element is taken
            // from the pool, so the first element placed in a cell wins.
            if (jamMap[x][y] != null)
            {
                ShineEngine.Ctrl.localLogError("error : localFunction.CreateElement() 该格子已经有元素了 x = " + x + " y=" +
                                   y);
                return;
            }

            createJamObj = entityPool.ClassLeavePool(elementType);

            // 重新赋值格子数据
            GridData gridData = elementGridData.Clone();
            // Cloning leaves the caller's data unchanged, and Type is set from the element type
            // actually created rather than from the input.
            gridData.Type = (int) elementType;
            createJamObj.BindData(gridData);

            // 更新格子地图元素数据
            jamMap[x][y] = createJamObj;
            // 格子数据盛放元素
            gridMap[x][y].ChangeElementByObj(createJamObj);
        }

        /// <summary>
        /// 初始化的时候创建view上面的物体
        /// </summary>
        public void CreateAllGameObject(bool isSave)
        {
            // Views are bound row by row, from the top row down and left to right, and each one is
            // moved to its cell's position; SetGameObjSort numbers the views in the same order.
            for (int i = yMax - 1; i >= 0; i--)
            {
                for (int j = 0; j < xMax; j++)
                {
                    JamClearElementBase createJamObj = jamMap[j][i];
                    GameObject gameObj = entityPool.GameObjectLeavePool(createJamObj.type, createJamObj.GetChildType());
                    createJamObj.BindGameObject(gameObj);
                    gridMap[j][i].UpdateElementPos(); // 计算格子的坐标，并且设置元素物品到对应的位置
                }
            }

            // 生成过道
            GenerateGridAisle();

            // 是否创建了该关卡的结算模块contrlloer
            if (!settlementModule.Init(currLevel, gridMap))
            {
                // 测试不存在 测试直接跳过 测试关卡结束
                GmSuccesss();
                // When the settlement module cannot be set up for this level, the level ends as a
                // win at once, and none of the start-up checks below run.
                return;
            }

            // 进来先执行一遍
            for (int x = 0; x < xMax; x++)
            {
                for (int y = 0; y < yMax; y++)
                {
                    // First pass: each empty aisle cell replays its aisle notification, and each
                    // bottom-row jam is told it has an aisle below, so elements react to the
                    // starting layout before the empty-cell pass.
                    JamClearGrid gridObj = gridMap[x][y];

                    // 当前格子是空白
                    if (gridObj.element.type == JamClearActivityManager.ElementType.Empty)
                    {
                        // 当前空格子是过道
                        if (gridObj.isAisle)
                        {
                            OnEventGridChangeAisle(gridObj);
                        }
                    }
                    else
                    {
                        // 底行的果酱触发
                        if (y == 0 && gridObj.element.type == JamClearActivityManager.ElementType.Jam)
                        {
                            gridObj.OnEventBesideGridChangeAisleLast(JamClearActivityManager.Direction.Down);
                        }
                    }
                }
            }

            for (int x = 0; x < xMax; x++)
            {
                for (int y = 0; y < yMax; y++)
                {
                    JamClearGrid gridObj = gridMap[x][y];
                    // 格子数据盛放空元素时，自身判断是否是过道，触发附近的格子改变
                    if (gridObj != null && gridObj.element.type == JamClearActivityManager.ElementType.Empty)
                    {
                        // Second pass: every empty cell runs the empty-cell notifications, which
                        // can also settle the cell's own aisle flag and update the route finder.
                        OnEventGridChangeToEmpty(gridObj);
                    }
                }
            }

            // 判断游戏局面是输是赢
            VictoryOrFailure(isSave);
            // The starting state is judged with the caller's isSave flag, then the draw order is
            // set once all views exist.
            SetGameObjSort();
        }

        private void SetGameObjSort()
        {
            // Sibling indices follow reading order from the top row: the cell at (x, y) gets (yMax
            // - 1 - y) * xMax + x, so (3, 5) gets 16 and the bottom-right (12, 0) gets 90. index
            // counts every cell, including cells without a view, so lower rows always come later
            // in the parent's child list.
            int index = 0;
            for (int i = yMax - 1; i >= 0; i--)
            {
                for (int j = 0; j < xMax; j++)
                {
                    JamClearGrid gridObj = gridMap[j][i];
                    if (gridObj != null && gridObj.element != null && gridObj.element.gameObject != null)
                    {
                        gridObj.element.gameObject.transform.SetSiblingIndex(index);
                    }

                    index++;
                }
            }
        }

        /// <summary>
        /// 初始化游戏时，让临近底部的格子变为过道格子
        /// </summary>
        public void GenerateGridAisle()
        {
            // Builds the starting aisle flags in several sweeps and then hands the result to the
            // route finder. The first sweep makes every bottom cell an aisle unless IsBlock
            // reports it as blocking.
            for (int i = 0; i < xMax; i++)
            {
                if (gridMap[i] != null)
                {
                    JamClearGrid gridObj = gridMap[i][0];
                    if (!gridObj.IsBlock())
                    {
                        OnEventGridChangeAisle(gridObj);
                    }
                }
            }

            // 有Y相邻关系的过道
            for (int i = 1; i < yMax; i++)
            {
                // For each row going up, a left-to-right sweep marks cells whose left or lower
                // neighbour is an aisle, then a right-to-left sweep marks cells whose right
                // neighbour is one. Example: (2,1) has a wall on its left and a blocking cell
                // below, while (3,1) turns into an aisle from (3,0); the second sweep then marks
                // (2,1).
                for (int j = 0; j < xMax; j++)
                {
                    JamClearGrid gridObj = gridMap[j][i];
                    if (gridObj != null) // 是否是过道节点，根据左右下判断
                    {
                        if (!gridObj.IsBlock() && IsAisleGridByLeftAndDown(gridObj))
                        {
                            OnEventGridChangeAisle(gridObj);
                        }
                    }
                }

                for (int j = xMax - 1; j >= 0; j--)
                {
                    JamClearGrid gridObj = gridMap[j][i];
                    if (!gridObj.IsBlock() && IsAisleGridByRight(gridObj))
                    {
                        OnEventGridChangeAisle(gridObj);
                    }
                }
            }

            // A final top-down sweep adds cells whose upper, left or right neighbour is an aisle,
            // which reaches pockets that only open from above.
            for (int i = yMax - 1; i >= 0; i--)
            {
                for (int j = 0; j < xMax; j++)
                {
                    JamClearGrid gridObj = gridMap[j][i];
                    if (gridObj != null)
                    {
                        if (!gridObj.IsBlock() && IsAisleGridByUpLeftRight(gridObj))
                        {
                            OnEventGridChangeAisle(gridObj);
                        }
                    }
                }
            }

            // The route finder is set up only after all sweeps, so it starts from the final aisle
            // flags.
            AStarFindRoute.InitMapData(gridMap);
        }

        /// <summary>
        /// 当前格子是不是临近过道
        /// y 第一行都是过道，其他行要么左边或者下面是过道
        /// </summary>
        /// <param name="gridObj"></param>
        /// <returns></returns>
        private bool IsAisleGridByLeftAndDown(JamClearGrid gridObj)
        {
            // Blocking cells never qualify and existing aisles always do; row 0 returns before the
            // lower neighbour is read, so gridMap[x][y - 1] is never read below index 0.
            if (gridObj.IsBlock())
                return false;
            if (gridObj.isAisle)
                return true;
            if (gridObj.y == 0)
                return true;
            else if (gridObj.x > 0 && gridMap[gridObj.x - 1][gridObj.y].isAisle)
                return true;
            else if (gridMap[gridObj.x][gridObj.y - 1].isAisle)
                return true;
            return false;
        }

        /// <summary>
        /// 当前格子是不是临近过道
        /// y 第一行都是过道，其他行要么右边是过道
        /// </summary>
        /// <param name="gridObj"></param>
        /// <returns></returns>
        public bool IsAisleGridByRight(JamClearGrid gridObj)
        {
            // Same early rules as the left-and-down check; the x < xMax - 1 guard keeps the
            // rightmost column from reading past the array.
            if (gridObj.IsBlock())
                return false;
            if (gridObj.isAisle)
                return true;
            if (gridObj.y == 0)
                return true;
            else if (gridObj.x < xMax - 1 && gridMap[gridObj.x + 1][gridObj.y].isAisle)
                return true;
            return false;
        }

        /// <summary>
        /// 当前格子是不是临近过道
        /// y.第一行都是过道， 其他行要么上面或者左边、右边是过道
        /// </summary>
        /// <param name="gridObj"></param>
        /// <returns></returns>
        public bool IsAisleGridByUpLeftRight(JamClearGrid gridObj)
        {
            // Checks the upper, left and right neighbours in that order, each behind a bounds
            // guard; the top row skips the upper check.
            if (gridObj.IsBlock())
                return false;
            if (gridObj.isAisle) // 已经存在过道，就不变化
                return true;
            if (gridObj.y == 0) // 第一行 表示底部
                return true;
            if (gridObj.y < yMax - 1 && gridMap[gridObj.x][gridObj.y + 1].isAisle)
                return true;
            if (gridObj.x > 0 && gridMap[gridObj.x - 1][gridObj.y].isAisle)
                return true;
            if (gridObj.x < xMax - 1 && gridMap[gridObj.x + 1][gridObj.y].isAisle)
                return true;
            return false;
        }

        /// <summary>
        /// 果酱是否能触发消除区
        /// </summary>
        /// <param name="gridObj"></param>
        /// <returns></returns>
        public bool CanMoveToClearArea(JamClearGrid gridObj)
        {
            // Only jams qualify, and only when HasNearbyAisleGrids finds the bottom row or an
            // adjacent aisle; the direction it also returns is dropped. Neither the route nor the
            // free space in the eliminate area is checked here; MoveToClearArea checks both.
            if (gridObj.element.type != JamClearActivityManager.ElementType.Jam)
            {
                return false;
            }

            var result = HasNearbyAisleGrids(gridObj);
            bool status = result.Item1;
            return status;
        }

        /// <summary>
        /// (1)点击果酱，移动到消除区 --------被其他调用
        /// </summary>
        public bool MoveToClearArea(JamClearGrid gridObj)
        {
            // Taps are ignored unless the level is Gaming, so no jam moves during loading, after a
            // win or on a failed board.
            if (GetLevelState() != LevelState.Gaming)
                return false;

            List<Vector2Int> list = null;
            // 第一行点击果酱
            if (gridObj.y == 0)
            {
                // A bottom-row jam needs no route, so it gets an empty path. Any other jam needs a
                // path from the route finder, and a null path means it is shut in, so the tap
                // fails with nothing changed.
                list = new List<Vector2Int>();
            }
            else
            {
                list = AStarFindRoute.FindShortestPath(gridObj.x, gridObj.y);
            }
            if (list == null)
                return false;

            // 判断消除区域是否可以放入
            if (!eliminateModule.IsEliminateAreaCanPut())
                return false;

            // Nothing on the board changes until the eliminate module accepts the jam. It returns
            // the new entity id for the slot and, when this jam completes a set, the ids that
            // clear.
            JamClearElementBase jamElementObj = gridObj.element;
            var result = eliminateModule.ElementEnterEliminateAreaFormGround(jamElementObj);
            bool isSuccess = result.Item1;
            int entityId = result.Item2;
            List<int> jamIdList = result.Item3;
            if (!isSuccess)
                return false;

            // The numbered events go to the player object unchanged; 780 is sent with true when a
            // set clears, and in every case with false after the board update below.
            HGameC.player.dispatch(775, null);

            // 是否是相同3个
            if (jamIdList != null && jamIdList.Count > 0)
            {
                HGameC.player.dispatch(780, true); // 发送信息显示消除
            }
            else
            {
                // 埋点：果酱进入消除区
                HGameC.player.dispatch(777,
                    new JamInfo() {targetX = entityId, X = gridObj.x, Y = gridObj.y});
            }

            // 原位置创建虚影
            JamClearElementBase createJamObj = entityPool.ClassLeavePool(JamClearActivityManager.ElementType.Empty);
            //从池子获取空元素的游戏对象
            GameObject createGameObj = entityPool.GameObjectLeavePool(JamClearActivityManager.ElementType.Empty, -1);
            // The cell gets an Empty element whose data uses 1-based X and Y, matching config
            // entries. The jam's GameObject is unbound and kept for the slide, while its element
            // class returns to the pool.
            createJamObj.BindData(new GridData() {X = gridObj.x + 1, Y = gridObj.y + 1, Type = 1}); //格子绑定新创建的元素
            createJamObj.BindGameObject(createGameObj); //游戏对象绑定新创建的数据元素
            //用一个新创建的元素，代替原来的位置
            gridObj.OnJamMoveOut(createJamObj);

            //最开始的果酱
            GameObject gameObject = jamElementObj.UnBindGameObject();
            int jamType = jamElementObj.GetChildType();
            entityPool.ClassEnterPool(jamElementObj, jamElementObj.type);

            // The empty-cell notifications may let a neighbour fill this cell, so the aisle work
            // below runs only if the cell is still Empty. The cell then becomes an aisle and its
            // neighbours are told; if it is still an aisle, UpdateGridAisleOnJamMoveOut spreads
            // the aisle into the open cells connected to it.
            OnEventGridChangeToEmpty(gridObj);
            // 单过道临近查询优化
            if (gridObj.element.type == JamClearActivityManager.ElementType.Empty)
            {
                gridObj.SetAisle(true);
                OnEventGridChangeAisle(gridObj);
                if (gridObj.isAisle)
                {
                    UpdateGridAisleOnJamMoveOut(gridObj);
                }

                AStarFindRoute.OnChangeGrid(gridObj);
            }

            HGameC.player.dispatch(780, false);

            //----------------------------游戏结算判断，如果消除的是第3个果酱并且消除区域是3个，则判定游戏胜利
            if (jamIdList.Count == 3)
            {
                // A list of three ids is reported to settlement as one clear before the win or
                // loss check reads the board.
                settlementModule.OnEventJamClear();
            }

            // 游戏胜利还是失败
            VictoryOrFailure();

            // The state is judged, and saved if play goes on, before the slide starts. If the
            // level has just ended, this jam's entity id is recorded, so the end of this slide,
            // and not an earlier one, triggers the finish.
            if (GetLevelState() == LevelState.SuccessSettlement || GetLevelState() == LevelState.Dying)
            {
                overEntityId = entityId; // 最新的
            }

            // 表现果酱向消除区域滑出
            PlayJamMoveView(gridObj.x, gridObj.y, entityId, gameObject, jamType, list, jamIdList);
            return true;
        }

        /// <summary>
        /// 表现果酱向消除区域滑出
        /// </summary>
        public void PlayJamMoveView(int startX, int startY, int eliminateEntityId, GameObject gameObject, int jamType,
            List<Vector2Int> pathList, List<int> eliminateJamIdList)
        {
            // Packs the start cell, route, GameObject and jam type for the eliminate view, which
            // animates the slide; its end callback, bound in DecodeMapData, is how a finished
            // level reaches its result screen.
            var jamDataObj = new JamData();
            jamDataObj.id = eliminateEntityId;
            jamDataObj.startPos = new Vector2Int(startX, startY);
            jamDataObj.pathList = pathList;
            jamDataObj.gameObject = gameObject;
            jamDataObj.jamType = jamType;

            // startPos  eliminateEntityId
            eliminateModule.viewModule.JamToEliminateArea(jamDataObj, eliminateJamIdList);
        }

        /// <summary>
        /// 游戏胜利还是失败
        /// </summary>
        public void VictoryOrFailure(bool isSave = true)
        {
            // Failure is checked first, so a board that counts as both failed and won becomes
            // Dying. Saving runs for Dying and Gaming when isSave is true, never for
            // SuccessSettlement; moves use the default true, while the level start passes its own
            // flag.
            if (settlementModule.JudgeLevelFail())
            {
                levelState = LevelState.Dying; //进入死局，
                settlementModule.OnEventLevelFail(); // 替换消除内容

                if (isSave)
                {
                    SaveLevel();
                }
            }
            else
            {
                if (settlementModule.JudgeLevelVictory())
                {
                    levelState = LevelState.SuccessSettlement;
                }
                else
                {
                    levelState = LevelState.Gaming;
                    if (isSave)
                    {
                        SaveLevel();
                    }
                }
            }
        }

        /// <summary>
        /// 当ID 动化动画表现后的回调
        /// </summary>
        /// <param name="eliminateId"></param>
        public void OnEventPlayJamToEliminateAreaViewEnd(int eliminateId)
        {
            // Only the slide recorded in overEntityId matters, and only once the level has left
            // Gaming. A win clears the save and shows the success screen, while Dying only resets
            // overEntityId. Example: jam 12 ends the level, so overEntityId = 12; jam 11 ending
            // its slide is ignored, and the screen appears when 12 finishes.
            if (levelState == LevelState.Gaming || eliminateId != overEntityId)
            {
                return;
            }

            if (levelState == LevelState.SuccessSettlement) // 说明当前内容是过关结算
            {
                // 过关清理本地数据 存储
                ClearLocalSaveData();
                // 显示过关界面
                settlementModule.ShowLevelSuccess(); //过关界面
            }

            overEntityId = 0;
        }

        /// <summary>
        /// LevelMgr.GM测试
        /// </summary>
        public void GmSuccesss()
        {
            // Forces a win at once, without waiting for any slide; CreateAllGameObject also calls
            // it when the settlement module cannot be set up.
            levelState = LevelState.SuccessSettlement;
            ClearLocalSaveData();
            settlementModule.ShowLevelSuccess();
            overEntityId = 0;
        }

        /// <summary>
        /// LevelMgr.GM测试
        /// </summary>
        public void GMLoss()
        {
            // Only clears the save; the state and the board stay as they are.
            ClearLocalSaveData();
        }

        /// <summary>
        /// 死局（失败）道具复活关卡
        /// </summary>
        public void ReviveGame()
        {
            //设置为有动画卡顿，通过延时设置
            for (int i = 0; i < 3; i++)
            {
                // Three Revoke uses are spread over delays of 350, 700 and 1050, and the Reorder
                // use follows at 1700, so each step starts after the previous one has had time to
                // animate.
                int index = i;
                TimeDriver.instance.setTimeOut(() =>
                {
                    UsePropInRevive(JamClearActivityManager.PropType.Revoke);
                }, 350 * (index + 1));
            }

            TimeDriver.instance.setTimeOut(() =>
            {
                UsePropInRevive(JamClearActivityManager.PropType.Reorder);
            }, 1700);
        }

        /// <summary>
        /// 当前方格果酱滑出消除区域时调用的
        /// </summary>
        /// <param name="grid"> 空格子 </param>
        public void UpdateGridAisleOnJamMoveOut(JamClearGrid grid)
        {
            // Flood fill from a cell that has just opened: each neighbour that is neither blocking
            // nor an aisle becomes an aisle, is reported to the route finder, then spreads further
            // by recursion, in the order up, down, left, right. A cell is marked as an aisle
            // before the recursion enters it, so the fill does not come back to it while it stays
            // one, and the depth is bounded by the 91 cells.
            int x = grid.x;
            int y = grid.y;
            if (y < yMax - 1) //上方
            {
                if (!gridMap[x][y + 1].IsBlock() && !gridMap[x][y + 1].isAisle)
                {
                    JamClearGrid gridObj = gridMap[x][y + 1];
                    OnEventGridChangeAisle(gridObj);
                    AStarFindRoute.OnChangeGrid(gridObj);
                    UpdateGridAisleOnJamMoveOut(gridObj);
                }
            }

            // 判断下方
            if (y > 0)
            {
                if (!gridMap[x][y - 1].IsBlock() && !gridMap[x][y - 1].isAisle)
                {
                    JamClearGrid gridObj = gridMap[x][y - 1];
                    OnEventGridChangeAisle(gridObj);
                    AStarFindRoute.OnChangeGrid(gridObj);
                    UpdateGridAisleOnJamMoveOut(gridObj);
                }
            }

            // 判断左方
            if (x > 0)
            {
                if (!gridMap[x - 1][y].IsBlock() && !gridMap[x - 1][y].isAisle)
                {
                    JamClearGrid gridObj = gridMap[x - 1][y];
                    OnEventGridChangeAisle(gridObj);
                    AStarFindRoute.OnChangeGrid(gridObj);
                    UpdateGridAisleOnJamMoveOut(gridObj);
                }
            }

            // 判断右方
            if (x < xMax - 1)
            {
                if (!gridMap[x + 1][y].IsBlock() && !gridMap[x + 1][y].isAisle)
                {
                    JamClearGrid gridObj = gridMap[x + 1][y];
                    OnEventGridChangeAisle(gridObj);
                    AStarFindRoute.OnChangeGrid(gridObj);
                    UpdateGridAisleOnJamMoveOut(gridObj);
                }
            }
        }

        /// <summary>
        /// 这个方格的旁边是否有过道
        /// </summary>
        /// <param name="gridObj"></param>
        public (bool, JamClearActivityManager.Direction) HasNearbyAisleGrids(JamClearGrid gridObj)
        {
            // Returns the first match in a fixed order: bottom row (Down), then the upper, lower,
            // left and right neighbours. Example: a jam at (4,3) with aisles above and to its left
            // gives (true, Up); no match gives (false, None).
            bool status = false;
            JamClearActivityManager.Direction direction = JamClearActivityManager.Direction.None;
            if (gridObj.y == 0)
            {
                status = true;
                direction = JamClearActivityManager.Direction.Down;
            }
            else if (gridObj.y < yMax - 1 && gridMap[gridObj.x][gridObj.y + 1].isAisle)
            {
                status = true;
                direction = JamClearActivityManager.Direction.Up;
            }
            else if (gridObj.y > 0 && gridMap[gridObj.x][gridObj.y - 1].isAisle)
            {
                status = true;
                direction = JamClearActivityManager.Direction.Down;
            }
            else if (gridObj.x > 0 && gridMap[gridObj.x - 1][gridObj.y].isAisle)
            {
                status = true;
                direction = JamClearActivityManager.Direction.Left;
            }
            else if (gridObj.x < xMax - 1 && gridMap[gridObj.x + 1][gridObj.y].isAisle)
            {
                status = true;
                direction = JamClearActivityManager.Direction.Right;
            }

            return (status, direction);
        }

        /// <summary>
        /// 获取消除区域列表数据
        /// </summary>
        /// <returns></returns>
        public List<JamData> GetEliminateAreaList()
        {
            // Plain pass-through to the eliminate module; this getter and the next two add no
            // logic.
            return eliminateModule.GetEliminateAreaList();
        }

        /// <summary>
        /// 获取消除区域数量
        /// </summary>
        /// <returns></returns>
        public int GetEliminateAreaCount()
        {
            return eliminateModule.GetEliminateAreaCount();
        }

        /// <summary>
        /// 获取该消除区域剩余空间
        /// </summary>
        /// <returns></returns>
        public int GetEliminateAreaRemainSpace()
        {
            return eliminateModule.GetRemainSpace();
        }

        /// <summary>
        /// 清除本地保存的数据
        /// </summary>
        public void ClearLocalSaveData()
        {
            // Used after a win and by GMLoss to drop the stored board.
            saveModel.ClearSaveData();
        }

        /// <summary>
        /// 获得任意方格的坐标
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public Vector2Int GetGridPos(int x, int y)
        {
            // x must be below xMax and y below yMax; the grid's stored objPosition is returned as
            // it is.
            return gridMap[x][y].objPosition;
        }

        /// <summary>
        /// 判断当前果酱的var grid意思是当前格子下方是否是墙
        /// </summary>
        public bool IsDownGridWall(JamClearGrid grid)
        {
            // Bottom-row cells return false, since nothing lies below them; otherwise the result
            // is true when the cell below holds a Wall or a BoltMiddle. The top-row branch gives
            // the same answer as the general one.
            if (grid.y == 0)
                return false;
            else if (grid.y == yMax - 1)
                return gridMap[grid.x][grid.y - 1].element.type == JamClearActivityManager.ElementType.Wall ||
                       gridMap[grid.x][grid.y - 1].element.type == JamClearActivityManager.ElementType.BoltMiddle;
            else
            {
                JamClearGrid gridObj = gridMap[grid.x][grid.y - 1];
                return gridObj.element.type == JamClearActivityManager.ElementType.Wall ||
                       gridObj.element.type == JamClearActivityManager.ElementType.BoltMiddle;
            }
        }

        /// <summary>
        /// 判断当前果酱的var grid意思是当前格子上方和下方是否不是墙
        /// </summary>
        public bool IsUpAndDownGridNotWall(JamClearGrid grid)
        {
            // False on the bottom row or when the cell below is a Wall or BoltMiddle. The top row
            // then returns true with nothing above to check, and other rows also need the cell
            // above to be neither.
            if (grid.y == 0)
                return false;
            else
            {
                JamClearGrid gridObj = gridMap[grid.x][grid.y - 1];
                if (gridObj.element.type == JamClearActivityManager.ElementType.Wall ||
                    gridObj.element.type == JamClearActivityManager.ElementType.BoltMiddle)
                {
                    return false;
                }
            }

            if (grid.y == yMax - 1)
                return true;
            else
            {
                JamClearGrid gridObj = gridMap[grid.x][grid.y + 1];
                if (gridObj.element.type == JamClearActivityManager.ElementType.Wall ||
                    gridObj.element.type == JamClearActivityManager.ElementType.BoltMiddle)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 当格子数据盛放空元素时，判断当前格子和左上右下的格子是不是 是过道 另外有些果酱会对过道格子上有行为判定影响，通过临近格子变为空去触发
        /// </summary>
        /// <param name="gridObj"></param>
        public void OnEventGridChangeToEmpty(JamClearGrid gridObj)
        {
            // Neighbours are gathered only inside the board, so edge cells leave some entries
            // null. Notifications come in two rounds, First then Last. The upper neighbour is
            // always told, the others only while this cell still holds an Empty element, because
            // any neighbour's reaction may place something here.
            JamClearGrid topGridObj = null;
            JamClearGrid downGridObj = null;
            JamClearGrid leftGridObj = null;
            JamClearGrid rightGridObj = null;
            int x = gridObj.x;
            int y = gridObj.y;
            // 是否触发特殊果酱
            if (y < yMax - 1)
            {
                topGridObj = gridMap[x][y + 1];
            }

            if (y > 0)
            {
                downGridObj = gridMap[x][y - 1];
            }

            if (x > 0)
            {
                leftGridObj = gridMap[x - 1][y];
            }

            if (x < xMax - 1)
            {
                rightGridObj = gridMap[x + 1][y];
            }

            if (topGridObj != null)
            {
                topGridObj.OnEventBesideGridChangeToEmptyFirst(JamClearActivityManager.Direction
                    .Down);
            }

            if (downGridObj != null && gridObj.element.type == JamClearActivityManager.ElementType.Empty)
            {
                downGridObj.OnEventBesideGridChangeToEmptyFirst(JamClearActivityManager.Direction.Up);
            }

            if (leftGridObj != null && gridObj.element.type == JamClearActivityManager.ElementType.Empty)
            {
                leftGridObj.OnEventBesideGridChangeToEmptyFirst(JamClearActivityManager.Direction
                    .Right);
            }

            if (rightGridObj != null && gridObj.element.type == JamClearActivityManager.ElementType.Empty)
            {
                rightGridObj.OnEventBesideGridChangeToEmptyFirst(JamClearActivityManager.Direction
                    .Left);
            }

            //格子已经不是空的，则退出
            if (gridObj.element.type != JamClearActivityManager.ElementType.Empty)
            {
                // 设置自身是否为过道
                gridObj.SetAisle(!gridObj.IsBlock());
                // If the cell was filled during the first round, its aisle flag is set from
                // IsBlock, the route finder is updated and the second round is skipped.
                AStarFindRoute.OnChangeGrid(gridObj);
                return;
            }

            //格子仍然是空的，继续通知旁边的格子
            if (topGridObj != null)
            {
                topGridObj.OnEventBesideGridChangeToEmptyLast(JamClearActivityManager.Direction.Down);
            }

            if (downGridObj != null && gridObj.element.type == JamClearActivityManager.ElementType.Empty)
            {
                downGridObj.OnEventBesideGridChangeToEmptyLast(JamClearActivityManager.Direction.Up);
            }

            if (leftGridObj != null && gridObj.element.type == JamClearActivityManager.ElementType.Empty)
            {
                leftGridObj.OnEventBesideGridChangeToEmptyLast(JamClearActivityManager.Direction.Right);
            }

            if (rightGridObj != null && gridObj.element.type == JamClearActivityManager.ElementType.Empty)
            {
                rightGridObj.OnEventBesideGridChangeToEmptyLast(JamClearActivityManager.Direction.Left);
            }

            // The same check runs after the second round; a cell that stays Empty keeps its
            // current aisle flag, which callers set afterwards.
            if (gridObj.element.type != JamClearActivityManager.ElementType.Empty)
            {
                // 设置自身是否为过道
                gridObj.SetAisle(!gridObj.IsBlock());
                AStarFindRoute.OnChangeGrid(gridObj);
            }
        }

        /// <summary>
        /// 当变为过道时，过道格子会触发特殊格子的变化
        /// </summary>
        public void OnEventGridChangeAisle(JamClearGrid gridObj)
        {
            // Marks the cell as an aisle and dispatches its coordinates, then notifies every
            // in-bounds neighbour in two rounds. A first-round reaction can clear the flag again,
            // and then the second round is skipped. No route update happens here; callers follow
            // with AStarFindRoute.OnChangeGrid where needed.
            gridObj.SetAisle(true);
            HGameC.player.dispatch(778, new JamInfo() {X = gridObj.x, Y = gridObj.y});
            JamClearGrid topGridObj = null;
            JamClearGrid downGridObj = null;
            JamClearGrid leftGridObj = null;
            JamClearGrid rightGridObj = null;
            int x = gridObj.x;
            int y = gridObj.y;
            if (y < yMax - 1)
            {
                topGridObj = gridMap[x][y + 1];
            }

            if (y > 0)
            {
                downGridObj = gridMap[x][y - 1];
            }

            if (x > 0)
            {
                leftGridObj = gridMap[x - 1][y];
            }

            if (x < xMax - 1)
            {
                rightGridObj = gridMap[x + 1][y];
            }

            if (topGridObj != null)
            {
                topGridObj.OnEventBesideGridChangeAisleFirst(JamClearActivityManager.Direction.Down);
            }

            if (downGridObj != null)
            {
                downGridObj.OnEventBesideGridChangeAisleFirst(JamClearActivityManager.Direction.Up);
            }

            if (leftGridObj != null)
            {
                leftGridObj.OnEventBesideGridChangeAisleFirst(JamClearActivityManager.Direction.Right);
            }

            if (rightGridObj != null)
            {
                rightGridObj.OnEventBesideGridChangeAisleFirst(JamClearActivityManager.Direction.Left);
            }

            // 如果格子不是 过道
            if (gridObj.isAisle == false)
                return;

            if (topGridObj != null)
            {
                topGridObj.OnEventBesideGridChangeAisleLast(JamClearActivityManager.Direction.Down);
            }

            if (downGridObj != null)
            {
                downGridObj.OnEventBesideGridChangeAisleLast(JamClearActivityManager.Direction.Up);
            }

            if (leftGridObj != null)
            {
                leftGridObj.OnEventBesideGridChangeAisleLast(JamClearActivityManager.Direction.Right);
            }

            if (rightGridObj != null)
            {
                rightGridObj.OnEventBesideGridChangeAisleLast(JamClearActivityManager.Direction.Left);
            }
        }

        /// <summary>
        /// 箱子变果酱
        /// </summary>
        /// <param name="grid"></param>
        public void BoxToJam(JamClearGrid grid, JamClearActivityManager.Direction direction)
        {
            // Only a Box element is converted; anything else logs an error and returns. The jam
            // type comes from the box's JamAssetType, and the box element stays alive for its
            // delete animation before it goes back to the pool.
            JamClearElementBase boxElement = grid.element;
            if (boxElement.type != JamClearActivityManager.ElementType.Box)
            {
                ShineEngine.Ctrl.localLogError("error : JamClearLevelMgr.BoxToJam() 该格子上的元素不是箱子");
                return;
            }

            grid.RemoveElement();
            CreateJamElementToGrid(grid, boxElement.gridData.JamAssetType, false); //创建果酱
            //box发生变化后，类似于陷阱等元素判断方向
            grid.OnEventBesideGridChangeAisleLast(direction);

            // 播放箱子消失动画
            boxElement.PlayDeleteAnimation(() =>
            {
                entityPool.ClassEnterPool(boxElement, boxElement.type);
            });
        }

        /// <summary>
        /// 创建果酱 -------被其他调用
        /// </summary>
        public void CreateJamElementToGrid(JamClearGrid grid, int jamType, bool isFormWarehouse = false)
        {
            // The new jam's data uses the cell's 0-based x and y with Type 3 and the given asset
            // type. The cell stops being an aisle and the route finder is updated before the entry
            // animation, whose style depends on isFormWarehouse.
            JamClearElementBase jamObj = entityPool.ClassLeavePool(JamClearActivityManager.ElementType.Jam);
            GridData gridData = new GridData() {X = grid.x, Y = grid.y, Type = 3, AssetType = jamType};
            jamObj.BindData(gridData);
            GameObject gameObject = entityPool.GameObjectLeavePool(JamClearActivityManager.ElementType.Jam, jamType);
            jamObj.BindGameObject(gameObject);

            grid.ChangeElementByObj(jamObj);
            grid.SetAisle(false);
            AStarFindRoute.OnChangeGrid(grid);

            if (isFormWarehouse)
            {
                jamObj.PlayCreateAnimationFormWarehouse();
            }
            else
            {
                jamObj.PlayCreateAnimation();
            }
        }

        /// <summary>
        /// 插销变大果酱
        /// </summary>
        /// <param name="tailGrid"></param>
        public void BoltToJam(JamClearGrid tailGrid)
        {
            (JamClearGrid, JamClearGrid) boltHeadAndMiddle = GetBoltHeadAndMiddleByTail(tailGrid);

            // Starting from the tail cell, the head and the tail are each replaced by an Empty
            // element and run the empty-cell notifications, and the middle becomes a wall. The old
            // head and tail go back to the pool at once, the old middle after its delete
            // animation.
            JamClearGrid headGrid = boltHeadAndMiddle.Item1;
            JamClearGrid middleGrid = boltHeadAndMiddle.Item2;
            GridData headMoveToElementData = new GridData() {X = headGrid.x, Y = headGrid.y, Type = 1}; // 空格子
            GridData tailMoveToElementData = new GridData() {X = tailGrid.x, Y = tailGrid.y, Type = 1}; // 空格子

            // ------------ 允许创建不允许存在 Head的地面
            JamClearElementBase imageHeadObj = headGrid.element;
            headGrid.RemoveElement();

            JamClearElementBase createHeadObj = entityPool.ClassLeavePool(JamClearActivityManager.ElementType.Empty);
            createHeadObj.BindData(headMoveToElementData);
            GameObject createHeadGameObj =
                entityPool.GameObjectLeavePool(JamClearActivityManager.ElementType.Empty, -1);
            createHeadObj.BindGameObject(createHeadGameObj);
            headGrid.ChangeElementByObj(createHeadObj);
            entityPool.ClassEnterPool(imageHeadObj, JamClearActivityManager.ElementType.BoltHead);

            OnEventGridChangeToEmpty(headGrid);
            var result = HasNearbyAisleGrids(headGrid);
            bool status = result.Item1;
            // && binds tighter than ||, so this reads: already an aisle, or (Empty and not an
            // aisle and on the bottom row or next to an aisle). When it holds, the head becomes an
            // aisle, the route finder is told and the aisle spreads outward.
            if (headGrid.isAisle ||
                (headGrid.element.type == JamClearActivityManager.ElementType.Empty && !headGrid.isAisle) &&
                status)
            {
                OnEventGridChangeAisle(headGrid);
                AStarFindRoute.OnChangeGrid(headGrid);
                UpdateGridAisleOnJamMoveOut(headGrid);
            }

            // ------------ 允许创建不允许存在 Tail地面
            JamClearElementBase mageTailObj = tailGrid.element;
            tailGrid.RemoveElement();

            JamClearElementBase createTailObj = entityPool.ClassLeavePool(JamClearActivityManager.ElementType.Empty);
            createTailObj.BindData(tailMoveToElementData);
            GameObject createTailGameObj =
                entityPool.GameObjectLeavePool(JamClearActivityManager.ElementType.Empty, -1);
            createTailObj.BindGameObject(createTailGameObj);
            tailGrid.ChangeElementByObj(createTailObj);
            entityPool.ClassEnterPool(mageTailObj, JamClearActivityManager.ElementType.BoltTail);

            OnEventGridChangeToEmpty(tailGrid);
            var tailResult = HasNearbyAisleGrids(tailGrid);
            status = tailResult.Item1; // 过道
            // Same test for the tail, without the not-an-aisle term: already an aisle, or Empty
            // and on the bottom row or next to an aisle.
            if (tailGrid.isAisle || tailGrid.element.type == JamClearActivityManager.ElementType.Empty && status)
            {
                OnEventGridChangeAisle(tailGrid);
                AStarFindRoute.OnChangeGrid(tailGrid);
                UpdateGridAisleOnJamMoveOut(tailGrid);
            }

            //--------------------- 播放变身果酱动画
            JamClearElementBase boltMiddleElement = middleGrid.element;
            middleGrid.RemoveElement();
            // The wall in the middle cell gets its own view and create animation, while the old
            // middle element is pooled only once its delete animation ends.
            CreateWallElementToGrid(middleGrid);
            boltMiddleElement.PlayDeleteAnimation(() =>
            {
                entityPool.ClassEnterPool(boltMiddleElement, JamClearActivityManager.ElementType.BoltMiddle);
            });
        }

        /// <summary>
        /// 是什么方向，插销变成果酱 通过尾巴拿到头部和中间
        /// </summary>
        /// <param name="tailGrid"></param>
        private (JamClearGrid, JamClearGrid) GetBoltHeadAndMiddleByTail(JamClearGrid tailGrid)
        {
            // Towards values of 2 or less step vertically, Down giving +1 in y and the others -1;
            // larger values step horizontally, Left giving -1 in x and the others +1. The middle
            // is one step from the tail, the head two. Example: a tail at (5,2) facing Down gives
            // middle (5,3) and head (5,4), as GetBoltHeadAndTail placed them.
            int direct = tailGrid.element.gridData.Towards;
            int x = direct <= 2 ? 0 : direct == (int) JamClearActivityManager.Direction.Left ? -1 : 1;
            int y = direct <= 2 ? direct == (int) JamClearActivityManager.Direction.Down ? 1 : -1 : 0;
            JamClearGrid headGrid = gridMap[tailGrid.x + x * 2][tailGrid.y + y * 2];
            JamClearGrid middleGrid = gridMap[tailGrid.x + x][tailGrid.y + y];
            return (headGrid, middleGrid);
        }

        /// <summary>
        /// 插销----获取 通过初次解析，获取插销头和尾
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="elementData"></param>
        /// <returns></returns>
        private (GridData, GridData) GetBoltHeadAndTail(int x, int y, GridData elementData)
        {
            // With the middle at 0-based (x, y), the head and tail sit on opposite sides along
            // Towards: Down puts the head at y + 1 and the tail at y - 1, and Up the reverse; Left
            // puts the head at x - 1 and Right at x + 1. Example: middle (4,3) facing Left gives
            // head (3,3) and tail (5,3).
            GridData boltTailData = null;
            int headX = x;
            int tailX = x;
            int headY = y;
            int tailY = y;
            if (elementData.Towards == (int) JamClearActivityManager.Direction.Down)
            {
                // A middle on the first or last row, or column for a sideways bolt, has no room
                // for both ends, so an error is logged and (null, null) is returned.
                if (y <= 0 || y >= yMax - 1)
                {
                    ShineEngine.Ctrl.localLogError("error : localFunction.GetBoltHeadAndTail() 插销头尾超出边界");
                    return (null, null);
                }

                headY += 1;
                tailY -= 1;
            }
            else if (elementData.Towards == (int) JamClearActivityManager.Direction.Up)
            {
                if (y <= 0 || y >= yMax - 1)
                {
                    ShineEngine.Ctrl.localLogError("error : localFunction.GetBoltHeadAndTail() 插销头尾超出边界");
                    return (null, null);
                }

                headY -= 1;
                tailY += 1;
            }
            else if (elementData.Towards == (int) JamClearActivityManager.Direction.Left)
            {
                if (x <= 0 || x >= xMax - 1)
                {
                    ShineEngine.Ctrl.localLogError("error : localFunction.GetBoltHeadAndTail() 插销头尾超出边界");
                    return (null, null);
                }

                headX -= 1;
                tailX += 1;
            }
            else if (elementData.Towards == (int) JamClearActivityManager.Direction.Right)
            {
                if (x <= 0 || x >= xMax - 1)
                {
                    ShineEngine.Ctrl.localLogError("error : localFunction.GetBoltHeadAndTail() 插销头尾超出边界");
                    return (null, null);
                }

                headX += 1;
                tailX -= 1;
            }

            // Both results carry Type 1 and the middle's Towards, and CreateElement later
            // overwrites Type with BoltHead or BoltTail. When Towards matches none of the four
            // directions, both keep the middle's own coordinates.
            var result = new GridData();
            result.X = headX;
            result.Y = headY;
            result.Type = 1;
            result.Towards = elementData.Towards;
            boltTailData = new GridData() {X = tailX, Y = tailY, Type = 1, Towards = elementData.Towards};
            return (result, boltTailData);
        }

        /// <summary>
        /// 创建墙
        /// </summary>
        /// <param name="grid"></param>
        private void CreateWallElementToGrid(JamClearGrid grid)
        {
            // The wall is placed in the cell before its view is bound, so UpdateElementPos runs
            // after both steps to move the new view to the cell's position.
            JamClearElementBase createWallObj = entityPool.ClassLeavePool(JamClearActivityManager.ElementType.Wall);
            GridData gridData = new GridData() {X = grid.x, Y = grid.y, Type = 2};
            createWallObj.BindData(gridData);
            //从池子里面取了一个新的gameObject
            GameObject createWallGameObj =
                entityPool.GameObjectLeavePool(JamClearActivityManager.ElementType.Wall, -1);
            grid.ChangeElementByObj(createWallObj);
            createWallObj.BindGameObject(createWallGameObj);
            grid.UpdateElementPos();
            createWallObj.PlayCreateAnimation();
        }

        /// <summary>
        /// 仓库推出果酱
        /// </summary>
        /// <param name="warehouseGrid"></param>
        public bool TryPushElementFromWarehouse(JamClearGrid warehouseGrid)
        {
            JamClearElementBase warehouseElement = warehouseGrid.element;
            if (warehouseElement.type != JamClearActivityManager.ElementType.Warehouse)
            {
                ShineEngine.Ctrl.localLogError("error : JamClearLevelMgr.TryPushJamFromWarehouse() 该格子上的元素不是仓库");
                return false;
            }

            var wareHouseData = warehouseElement.gridData;
            // 通过方向获取 warehouse X ,Y 的变化
            int xPlus = wareHouseData.Towards <= 2 ? 0 : wareHouseData.Towards == 3 ? -1 : 1;
            int yPlus = wareHouseData.Towards <= 2 ? wareHouseData.Towards == 1 ? 1 : -1 : 0;

            JamClearGrid pushGrid = gridMap[warehouseGrid.x + xPlus][warehouseGrid.y + yPlus];
            // The push needs an Empty cell in front and a non-empty queue; otherwise nothing
            // changes and false is returned.
            if (pushGrid.element.type != JamClearActivityManager.ElementType.Empty)
            {
                //前面格子不为空的情况下，跳过操作不弹出果酱
                return false;
            }

            if (wareHouseData.JamAssetTypeList.Count <= 0) // 仓库为空
            {
                return false;
            }

            // 移除 pushGrid 对象地面和 路线 空格子
            JamClearElementBase emptyObj = pushGrid.element;
            // The target's Empty element goes back to the pool before the new element is created
            // in that cell.
            pushGrid.RemoveElement();
            entityPool.ClassEnterPool(emptyObj, emptyObj.type);

            int jamType = wareHouseData.JamAssetTypeList[0];
            bool status = false;
            // Only the first entry in the queue is used: the entry equal to
            // MysteryMerchantKeyInWarehouseConfig yields a merchant, and any other value a jam of
            // that type.
            if (jamType == MysteryMerchantKeyInWarehouseConfig)
            {
                status = PushMysteryMerchantFromWarehouse(pushGrid);
            }
            else
            {
                //正常果酱进指定地面
                status = TryPushJamFromWarehouse(jamType, warehouseGrid, pushGrid);
            }

            // On success the entry leaves the front of the queue, the event carries both the
            // warehouse cell and the target cell, and the level is saved.
            if (status)
            {
                //从数据中移除，然后存储
                warehouseGrid.element.gridData.JamAssetTypeList.RemoveAt(0);
                HGameC.player.dispatch(779,
                    new JamInfo()
                        {X = warehouseGrid.x, Y = warehouseGrid.y, targetX = pushGrid.x, targetY = pushGrid.y});
                SaveLevel();
            }

            return status;
        }

        public bool TryPushJamFromWarehouse(int jamType, JamClearGrid warehouseGrid, JamClearGrid pushGrid)
        {
            CreateJamElementToGrid(pushGrid, jamType, true);

            // Once the jam appears, every jam on the board is checked again: a jam with no route
            // is flashed as blocked, and any other jam is told the direction of its first step.
            // Example: a path from (4,3) to (4,2) keeps x and lowers y, so Down; a one-point path
            // also gives Down.
            var allJamGrid = GetAllJamGridInGround();
            for (int i = 0; i < allJamGrid.Count; i++)
            {
                var grid = allJamGrid[i];
                var list = AStarFindRoute.FindShortestPath(grid.x, grid.y);
                if (list == null)
                {
                    grid.element.OnEventBesideGridAllBlock();
                }
                else
                {
                    var direction = JamClearActivityManager.Direction.Down;
                    if (list.Count > 1)
                    {
                        if (list[0].x == list[1].x)
                        {
                            direction = list[0].y > list[1].y
                                ? JamClearActivityManager.Direction.Down
                                : JamClearActivityManager.Direction.Up;
                        }
                        else
                        {
                            direction = list[0].x > list[1].x
                                ? JamClearActivityManager.Direction.Left
                                : JamClearActivityManager.Direction.Right;
                        }
                    }
                    grid.OnEventBesideGridChangeAisleLast(direction);
                }
            }

            // Returns true in every case once the jam has been placed.
            return true;
        }

        /// <summary>
        /// 仓库弹出神秘商人
        /// </summary>
        public bool PushMysteryMerchantFromWarehouse(JamClearGrid pushGrid)
        {
            // Works like CreateJamElementToGrid for the merchant: data with 0-based x and y and
            // Type 11, a pooled view, a non-aisle cell and a route update before the warehouse
            // entry animation. Returns true in every case.
            JamClearElementBase jamObj = entityPool.ClassLeavePool(JamClearActivityManager.ElementType.MysteryMerchant);
            GridData gridData = new GridData()
            {
                X = pushGrid.x, Y = pushGrid.y, Type = 11
            };
            jamObj.BindData(gridData);
            GameObject gameObject = entityPool.GameObjectLeavePool(
                JamClearActivityManager.ElementType.MysteryMerchant, -1);

            jamObj.BindGameObject(gameObject);

            pushGrid.ChangeElementByObj(jamObj);
            pushGrid.SetAisle(false);
            AStarFindRoute.OnChangeGrid(pushGrid);

            jamObj.PlayCreateAnimationFormWarehouse();
            return true;
        }

        /// <summary>
        /// Writes the whole level to the save: level number, grid, eliminate area contents, storage
        /// jam types, the state as an int, prop counts and the revoke queue. VictoryOrFailure and a
        /// successful warehouse push call it.
        /// </summary>
        public void SaveLevel()
        {
            //存储关卡数据
            saveModel.SaveLevel(currLevel, gridMap, eliminateModule.GetEliminateAreaList(),
                storageAreaModule.GetAllJamTypeList(),
                (int) levelState, PropUseCount, propModule.GetRevokeQueue());
        }

        //使用道具
        public (bool, JamClearActivityManager.UsePropErrorCode) UsePropInRevive(
            JamClearActivityManager.PropType propType)
        {
            // Both prop calls pass straight to the prop module and return its success flag and
            // error code.
            return propModule.UsePropInRevive(propType);
        }

        /// <summary>
        /// 使用道具
        /// </summary>
        /// <returns></returns>
        public (bool, JamClearActivityManager.UsePropErrorCode) UseProp(JamClearActivityManager.PropType propType)
        {
            return propModule.UseProp(propType);
        }

        /// <summary> 判断地图上是否有果酱正在移动 </summary>
        public bool HasElementOnMoveInGround()
        {
            // True while the eliminate view still has jams in its waiting list, which is taken as
            // a sign that a slide is under way.
            return eliminateModule.viewModule.waitAreaList.Count > 0;
        }

        /// <summary>
        /// 撤销使用的道具，回到之前的状态
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public bool DoRevokeAction(Dictionary<RevokePropActionType, List<UseAction>> info)
        {
            // Replays one undo record in a fixed order: warehouse returns, the jam leaving the
            // eliminate area, aisle cleanup, checks on jams that can move, then storage moves. The
            // warehouse block also reads the JamMoveToOriginalGrid entry, so it expects that entry
            // to be present too.
            if (info.ContainsKey(RevokePropActionType.JamMoveToWarehouse))
            {
                var actionList = info[RevokePropActionType.JamMoveToWarehouse]; // 果酱移动位置
                var targetData = info[RevokePropActionType.JamMoveToOriginalGrid][0];

                // 执行撤回操作 过程----果酱的滑出
                for (int i = 0; i < actionList.Count; i++)
                {
                    UseAction action = actionList[i];
                    // Only the action at the same cell as the undone jam sends an element back
                    // into its warehouse; every other position is queued as a JamChangeCanMove
                    // check, which the block further down handles because it runs later.
                    if (action.xPos == targetData.xPos && action.yPos == targetData.yPos)
                    {
                        RevokeActionElementMoveToWarehouse(action.warehouseGridX, action.warehouseGridY, action.xPos,
                            action.yPos);
                    }
                    else
                    {
                        if (!info.TryGetValue(RevokePropActionType.JamChangeCanMove, out var changeActionList))
                        {
                            changeActionList = new List<UseAction>();
                            info.Add(RevokePropActionType.JamChangeCanMove, changeActionList);
                        }

                        changeActionList.Add(new UseAction()
                        {
                            xPos = action.xPos,
                            yPos = action.yPos
                        });
                    }
                }
            }

            if (info.ContainsKey(RevokePropActionType.JamMoveToOriginalGrid))
            {
                var targetData = info[RevokePropActionType.JamMoveToOriginalGrid][0];
                // The undone jam returns from the eliminate area to its original cell, which must
                // hold an Empty element or nothing for this to take effect.
                RevokeActionJamOutEliminateArea(targetData.eliminateEntityId, targetData.xPos, targetData.yPos);
            }

            if (info.ContainsKey(RevokePropActionType.GridChangeAisle))
            {
                var actionList = info[RevokePropActionType.GridChangeAisle];
                for (int i = 0; i < actionList.Count; i++)
                {
                    UseAction action = actionList[i];
                    var grid = gridMap[action.xPos][action.yPos];
                    // An aisle above row 0 with no route left is reset to non-aisle and reported
                    // to the route finder.
                    if (grid.isAisle && grid.y != 0 && AStarFindRoute.FindShortestPath(grid.x, grid.y) == null)
                    {
                        grid.SetAisle(false);
                        AStarFindRoute.OnChangeGrid(grid);
                    }
                }
            }

            if (info.ContainsKey(RevokePropActionType.JamChangeCanMove))
            {
                var actionList = info[RevokePropActionType.JamChangeCanMove];
                for (int i = 0; i < actionList.Count; i++)
                {
                    UseAction action = actionList[i];
                    var grid = gridMap[action.xPos][action.yPos];
                    // Jams that are neither on the bottom row nor next to an aisle are flashed as
                    // blocked.
                    if (grid.element.type == JamClearActivityManager.ElementType.Jam)
                    {
                        var result = HasNearbyAisleGrids(grid); //果酱临近---->果酱是否可以被触发往消除区滑动
                        bool status = result.Item1;
                        if (!status)
                        {
                            grid.element.OnEventBesideGridAllBlock();//果酱本次最短路径为空，闪红
                        }
                    }
                }
            }

            if (info.ContainsKey(RevokePropActionType.JamMoveToStorageArea))
            {
                var actionList = info[RevokePropActionType.JamMoveToStorageArea];
                List<int> idList = new List<int>();
                // Only the first action's entity id is moved out, and its jam type and view go
                // into the storage area.
                idList.Add(actionList[0].eliminateEntityId);
                var jamDataList = MoveOutJamFormEliminateArea(idList);

                for (int i = 0; i < jamDataList.Count; i++)
                {
                    storageAreaModule.AddJamToStorageArea(jamDataList[i].jamType, jamDataList[i].gameObject);
                }
            }

            // Returns true in every case, whether or not each step succeeded.
            return true;
        }

        /// <summary>
        /// 果酱从消除区滑出表现
        /// </summary>
        /// <param name="eliminateEntityId"></param>
        public bool RevokeActionJamOutEliminateArea(int eliminateEntityId, int gridX, int gridY)
        {
            // Fails with no change if the target cell holds anything but Empty, or if the
            // eliminate module cannot release the id. Otherwise the Empty element is pooled and a
            // jam of the released type takes the cell as a non-aisle.
            JamClearGrid gridObj = gridMap[gridX][gridY];
            if (gridObj.element != null && gridObj.element.type != JamClearActivityManager.ElementType.Empty)
            {
                return false;
            }

            var result = eliminateModule.ElementExitEliminateArea(eliminateEntityId);
            bool isSuccess = result.Item1;
            int jamType = result.Item2;
            if (!isSuccess)
            {
                return false;
            }

            if (gridObj.element != null)
            {
                JamClearElementBase emptyObj = gridObj.element;
                gridObj.RemoveElement();
                entityPool.ClassEnterPool(emptyObj, emptyObj.type);
            }

            JamClearElementBase createJamObj = entityPool.ClassLeavePool(JamClearActivityManager.ElementType.Jam);
            GridData gridData = new GridData() {X = gridX, Y = gridY, Type = 3, AssetType = jamType};
            createJamObj.BindData(gridData);
            gridObj.ChangeElementByObj(createJamObj);
            gridObj.SetAisle(false);
            AStarFindRoute.OnChangeGrid(gridObj);
            // The jam reuses the eliminate area's GameObject; its world position is read before
            // binding, so the revoke animation starts where the jam sat, and the view snaps to the
            // cell when it ends.
            GameObject eliminateJamObj = eliminateModule.viewModule.JamOutEliminateArea(eliminateEntityId);
            Vector3 pos = eliminateJamObj.transform.position;
            createJamObj.BindGameObject(eliminateJamObj);
            createJamObj.PlayRevokeAnimation(pos, () => { gridObj.UpdateElementPos(); });
            return true;
        }

        /// <summary>
        /// 元素撤回到仓库
        /// </summary>
        public void RevokeActionElementMoveToWarehouse(int warehouseGridX, int warehouseGridY, int xPos, int yPos)
        {
            // Swaps the moved element for an Empty one whose data uses the given x and y as they
            // are, then tells the warehouse which jam type came back, or that a merchant did for
            // any non-jam element, and pools the old element after its flight into the warehouse.
            // No aisle or route updates run here.
            JamClearGrid warehouseGrid = gridMap[warehouseGridX][warehouseGridY];


            JamClearGrid moveOutGrid = gridMap[xPos][yPos];
            JamClearElementBase jamElement = moveOutGrid.element;
            moveOutGrid.RemoveElement();

            JamClearElementBase emptyElement = entityPool.ClassLeavePool(JamClearActivityManager.ElementType.Empty);
            GameObject emptyGameObj = entityPool.GameObjectLeavePool(JamClearActivityManager.ElementType.Empty, -1);
            emptyElement.BindData(new GridData() {X = xPos, Y = yPos, Type = 1});
            emptyElement.BindGameObject(emptyGameObj);
            moveOutGrid.ChangeElementByObj(emptyElement);

            JamClearElementBase warehouseElement = warehouseGrid.element;
            if (jamElement.type == JamClearActivityManager.ElementType.Jam)
            {
                warehouseElement.OnEventJamRevoke(jamElement.GetChildType());
            }
            else
            {
                warehouseElement.OnEventMysteryMerchantRevoke();
            }

            jamElement.PlayMoveToWarehouse(warehouseGrid, () => { entityPool.ClassEnterPool(jamElement, jamElement.type); });
        }

        /// <summary>
        /// 暴力强制滚出
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<JamData> MoveOutJamFormEliminateAreaByCount(int count)
        {
            // Takes up to count jams whose ids are both in the eliminate view and in the area's
            // data list, in view order. Example: count 2 with three jams in the area picks the
            // first two in view order; count 5 with three jams takes all three.
            int moveOutJamCount = 0;
            List<JamData> jamDataList = GetEliminateAreaList();

            int jamCountInEliminateArea = GetEliminateAreaCount();
            List<JamClearEliminateElement> viewJamList = eliminateModule.viewModule.GetJamList();

            //强制消除
            moveOutJamCount = Math.Min(count, jamCountInEliminateArea);
            List<int> eliminateJamIdList = new List<int>();
            for (int i = 0; i < viewJamList.Count; i++)
            {
                for (int j = 0; j < jamDataList.Count; j++)
                {
                    if (viewJamList[i].id == jamDataList[j].id)
                    {
                        eliminateJamIdList.Add(jamDataList[j].id);
                        break;
                    }
                }

                if (eliminateJamIdList.Count == moveOutJamCount)
                {
                    break;
                }
            }

            // The state is judged before the chosen jams actually leave the area.
            VictoryOrFailure();

            return MoveOutJamFormEliminateArea(eliminateJamIdList);
        }

        public List<JamData> MoveOutJamFormEliminateArea(List<int> targetIdList)
        {
            // Each id is released from the area, and its view object is collected together with
            // the jam type. On the first failure an error is logged and null is returned; ids
            // released before that stay out of the area.
            List<JamData> jamDatas = new List<JamData>();

            for (int i = 0; i < targetIdList.Count; i++)
            {
                var result = eliminateModule.ElementExitEliminateArea(targetIdList[i]);
                bool status = result.Item1;
                int jamType = result.Item2;
                if (!status)
                {
                    ShineEngine.Ctrl.localLogError(
                        "error : JamClearLevelMgr.MoveOutJamFormEliminateAreaByCount() 移出果酱失败");
                    return null;
                }

                // id 属于 果酱所在消除区域的唯一id
                GameObject gameObject = eliminateModule.viewModule.JamOutEliminateArea(targetIdList[i]);

                var jamData = new JamData();
                jamData.id = targetIdList[i];
                jamData.jamType = jamType; // 果酱类型
                jamData.gameObject = gameObject; // 果酱对象
                jamDatas.Add(jamData);
            }

            return jamDatas;
        }

        public bool JamMoveToEliminateFormStorage(GameObject elementGameObject, int jamType)
        {
            // 放入消除区域
            var result = eliminateModule.ElementEnterEliminateAreaFormStorage(jamType);
            // Storage counterpart of MoveToClearArea, with no board changes: the module accepts
            // the jam type, the events are sent, a clear is reported, the state is judged and, if
            // the level has ended, the id is kept for the end of the slide before the view
            // animation starts.
            bool isSuccess = result.Item1;
            int entityId = result.Item2;
            List<int> jamIdList = result.Item3;
            if (!isSuccess)
                return false;

            HGameC.player.dispatch(775, null);

            if (jamIdList.Count > 0)
            {
                HGameC.player.dispatch(780, true);
            }
            else
            {
                // 埋点：仓库果酱滑入消除区域
                HGameC.player.dispatch(781, entityId);
            }

            HGameC.player.dispatch(780, false);

            if (jamIdList.Count == 3)
            {
                settlementModule.OnEventJamClear();
            }

            // 游戏胜利还是失败
            VictoryOrFailure();

            if (GetLevelState() == LevelState.SuccessSettlement || GetLevelState() == LevelState.Dying)
            {
                overEntityId = entityId; // 最新的
            }

            eliminateModule.viewModule.JamToEliminateAreaFormStorage(entityId, elementGameObject, jamType, jamIdList);
            return true;
        }

        /// <summary>
        /// 获取地图上空格子信息
        /// </summary>
        /// <returns></returns>
        public List<EmptyGrid> GetAllEmptyInfoGrid()
        {
            // Scans column by column, so results are ordered by x and then y, with 0-based
            // coordinates.
            List<EmptyGrid> list = new List<EmptyGrid>();

            for (int x = 0; x < xMax; x++)
            {
                for (int y = 0; y < yMax; y++)
                {
                    if (gridMap[x][y].element.type == JamClearActivityManager.ElementType.Empty)
                    {
                        list.Add(new EmptyGrid() {X = x, Y = y});
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 获取地图上空格子
        /// </summary>
        /// <returns></returns>
        public List<JamClearGrid> GetAllEmptyGrid()
        {
            // Same scan, returning the grid objects; DoReorder keeps a list in step with this
            // order.
            List<JamClearGrid> list = new List<JamClearGrid>();

            for (int x = 0; x < xMax; x++)
            {
                for (int y = 0; y < yMax; y++)
                {
                    var grid = gridMap[x][y];
                    if (grid.element.type == JamClearActivityManager.ElementType.Empty)
                    {
                        list.Add(grid);
                    }
                }
            }

            return list;
        }

        /// <summary> 仓库弹入果酱 地面上所有的果酱</summary>
        /// <returns></returns>
        public List<JamClearGrid> GetAllJamGridInGround()
        {
            // All jams on the board in x-then-y order; TryPushJamFromWarehouse checks each one
            // again after a push.
            List<JamClearGrid> list = new List<JamClearGrid>();

            for (int x = 0; x < xMax; x++)
            {
                for (int y = 0; y < yMax; y++)
                {
                    var grid = gridMap[x][y];
                    if (grid.element.type == JamClearActivityManager.ElementType.Jam)
                    {
                        list.Add(grid);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 获取地图上所有果酱的状态和位置
        /// </summary>
        public List<JamInfo> GetAllJamGridInfoInGround()
        {
            // Records the 0-based position and asset type of each jam; DoReorder uses this as its
            // snapshot of the board.
            List<JamInfo> list = new List<JamInfo>();

            for (int x = 0; x < xMax; x++)
            {
                for (int y = 0; y < yMax; y++)
                {
                    var grid = gridMap[x][y];
                    if (grid.element.type == JamClearActivityManager.ElementType.Jam)
                    {
                        list.Add(new JamInfo()
                        {
                            X = x, Y = y, jamType = grid.element.gridData.AssetType
                        });
                    }
                }
            }

            return list;
        }

        /// <summary> 地图上果酱的数量 </summary>
        public int GetNowAllJamCountInGround()
        {
            // DoReorder compares the size of its new layout with this count.
            var count = 0;

            for (int x = 0; x < xMax; x++)
            {
                for (int y = 0; y < yMax; y++)
                {
                    var grid = gridMap[x][y];
                    if (grid.element.type == JamClearActivityManager.ElementType.Jam)
                    {
                        count++;
                    }
                }
            }

            return count;
        }

        public (bool, JamClearActivityManager.UsePropErrorCode) DoReorder(List<JamInfo> newJamInfoList,
            List<Vector2Int> jamToEmptyGridList, List<Vector2Int> emptyToJamGridList, Action animEndCallback)
        {
            // The new layout must move exactly the jams on the board; any other count returns an
            // error code before anything changes.
            if (newJamInfoList.Count != GetNowAllJamCountInGround())
            {
                return (false, JamClearActivityManager.UsePropErrorCode.JamCountNotEqual);
            }

            List<JamClearElementBase> emptyObjList = new List<JamClearElementBase>(8);

            // 先把所有需要更换的格子里的元素全部清空，会产生一些空元素格子
            for (int i = 0; i < newJamInfoList.Count; i++)
            {
                // The first pass lifts every jam out of its source cell, keeping it in its
                // JamInfo, and pulls any Empty element out of the target cell for reuse.
                JamInfo jamGridInfo = newJamInfoList[i];
                var grid = gridMap[jamGridInfo.X][jamGridInfo.Y];
                var jamObj = grid.element;
                grid.RemoveElement();
                jamGridInfo.elementObj = jamObj;

                var targetGrid = gridMap[jamGridInfo.targetX][jamGridInfo.targetY];
                if (targetGrid.element != null && targetGrid.element.type == JamClearActivityManager.ElementType.Empty)
                {
                    var targetGridEmptyObj = targetGrid.element;
                    targetGrid.RemoveElement();
                    emptyObjList.Add(targetGridEmptyObj);
                }
            }

            //根据果酱变化后过道的位置重新赋值新过道
            //先把旧的存储，然后重置，如果旧的存在并且新的还是过道，则保持elementView，反之，清除
            if (emptyObjList.Count != jamToEmptyGridList.Count)
            {
                // A count mismatch is only logged; the reused Empty elements are paired by index
                // with jamToEmptyGridList below.
                ShineEngine.Ctrl.localLogError("error : JamClearLevelMgr.DoReorder() 空格子数量不对");
            }

            // 换位置果酱
            for (int i = 0; i < newJamInfoList.Count; i++)
            {
                JamInfo jamGridInfo = newJamInfoList[i];
                // Each jam is placed in its target cell; the views move in the animations started
                // further down.
                gridMap[jamGridInfo.targetX][jamGridInfo.targetY].ChangeElementDataByObj(jamGridInfo.elementObj);
            }

            //给移到的果酱格子创建空格对象
            for (int i = 0; i < jamToEmptyGridList.Count; i++)
            {
                JamClearElementBase emptyObj = emptyObjList[i];
                var pos = jamToEmptyGridList[i];
                var grid = gridMap[pos.x][pos.y];

                // Cells a jam has left get the saved Empty elements back, the i-th element going
                // to the i-th position.
                grid.ChangeElementByObj(emptyObj); //空格子得从池子里面出来
            }

            // 把新的果酱格子通知消除区周边格子状态予以改变
            for (int i = 0; i < emptyToJamGridList.Count; i++)
            {
                var pos = emptyToJamGridList[i];
                var grid = gridMap[pos.x][pos.y];
                // Cells that gained a jam stop being aisles, and the route finder is told.
                grid.SetAisle(false);
                AStarFindRoute.OnChangeGrid(grid);
            }

            var emptyGridList = GetAllEmptyGrid();
            var emptyGridAisleStateList = new List<bool>(8);

            // Each empty cell's old aisle flag is stored at the same index, then every empty cell
            // is marked as an aisle and reported to the route finder, so the route checks after
            // the animation start from an open layout.
            for (int i = 0; i < emptyGridList.Count; i++)
            {
                var grid = emptyGridList[i];
                emptyGridAisleStateList.Add(grid.isAisle);
                // 根据需求把所有的空格子 默认为过道
                grid.SetAisle(true);
                AStarFindRoute.OnChangeGrid(grid);
            }

            var allJamList = GetAllJamGridInfoInGround();

            // 当果酱动画播放完毕
            void onAnimEnd()
            {
                // 先以果酱的位置为中心 为过道
                for (int i = 0; i < jamToEmptyGridList.Count; i++)
                {
                    var pos = jamToEmptyGridList[i];
                    var grid = gridMap[pos.x][pos.y];
                    // Runs once after the animation: newly emptied cells run the empty-cell
                    // notifications, then each cell that is still empty stays an aisle only if a
                    // route exists from it.
                    OnEventGridChangeToEmpty(grid);
                }

                // 再取出所有的空格子变过道
                for (int i = 0; i < emptyGridList.Count; i++)
                {
                    var grid = emptyGridList[i];
                    if (grid.element.type == JamClearActivityManager.ElementType.Empty)
                    {
                        if (AStarFindRoute.FindShortestPath(grid.x, grid.y) == null)
                        {
                            grid.SetAisle(false);
                        }
                        else
                        {
                            grid.SetAisle(true);
                        }

                        AStarFindRoute.OnChangeGrid(grid);
                    }
                }

                // 当过道情况发送变化
                for (int i = 0; i < emptyGridList.Count; i++)
                {
                    // Cells whose flag now differs from before the reorder are reported: a new
                    // aisle runs the aisle notifications, and a lost aisle checks its adjacent
                    // jams again and flashes those left with no adjacent aisle.
                    var grid = emptyGridList[i];
                    if (grid.isAisle != emptyGridAisleStateList[i])
                    {
                        if (grid.isAisle)
                        {
                            OnEventGridChangeAisle(grid);
                        }
                        else
                        {
                            JamClearGrid topGridObj = null;
                            JamClearGrid downGridObj = null;
                            JamClearGrid leftGridObj = null;
                            JamClearGrid rightGridObj = null;
                            int gridX = grid.x;
                            int gridY = grid.y;
                            if (gridY < yMax - 1 && gridMap[gridX][gridY + 1].element.type ==
                                JamClearActivityManager.ElementType.Jam)
                            {
                                topGridObj = gridMap[gridX][gridY + 1];
                            }

                            if (gridY > 0 && gridMap[gridX][gridY - 1].element.type ==
                                JamClearActivityManager.ElementType.Jam)
                            {
                                downGridObj = gridMap[gridX][gridY - 1];
                            }

                            if (gridX > 0 && gridMap[gridX - 1][gridY].element.type ==
                                JamClearActivityManager.ElementType.Jam)
                            {
                                leftGridObj = gridMap[gridX - 1][gridY];
                            }

                            if (gridX < xMax - 1 && gridMap[gridX + 1][gridY].element.type ==
                                JamClearActivityManager.ElementType.Jam)
                            {
                                rightGridObj = gridMap[gridX + 1][gridY];
                            }

                            void setNotJamAroundAllBlock(JamClearGrid targetGrid)
                            {
                                if (targetGrid == null)
                                {
                                    return;
                                }

                                var result = HasNearbyAisleGrids(targetGrid);
                                bool status = result.Item1;
                                if (!status)
                                {
                                    targetGrid.element.OnEventBesideGridAllBlock();
                                }
                            }

                            setNotJamAroundAllBlock(topGridObj);
                            setNotJamAroundAllBlock(downGridObj);
                            setNotJamAroundAllBlock(leftGridObj);
                            setNotJamAroundAllBlock(rightGridObj);
                        }
                    }
                }

                // 当过道情况发送变化
                for (int i = 0; i < allJamList.Count; i++)
                {
                    // Finally each jam from the snapshot is told the direction of its nearest
                    // aisle or flashed as blocked; then the caller's callback runs and the draw
                    // order is reset.
                    var jamInfo = allJamList[i];
                    var grid = gridMap[jamInfo.X][jamInfo.Y];
                    var result = HasNearbyAisleGrids(grid);
                    bool status = result.Item1;
                    var direction = result.Item2;
                    if (status)
                    {
                        grid.element.OnEventBesideGridChangeAisleLast(direction);
                    }
                    else
                    {
                        grid.element.OnEventBesideGridAllBlock();
                    }
                }

                animEndCallback();
                SetGameObjSort();
            }

            // Each jam lifts, then moves and falls; isCall lets only the first jam to finish run
            // onAnimEnd. With no jams on the board no animation runs, so neither onAnimEnd nor
            // animEndCallback is called.
            var isCall = false;
            // 让场景中所有果酱播放下沉，回到地面的动画，在播放完毕后执行onAnimEnd
            for (int i = 0; i < allJamList.Count; i++)
            {
                var jamInfo = allJamList[i];
                var grid = gridMap[jamInfo.X][jamInfo.Y];
                var jamElement = grid.element;
                jamElement.PlayLiftAnimation(() =>
                {
                    jamElement.PlayMoveAndFallAnimation(() =>
                    {
                        if (!isCall)
                        {
                            onAnimEnd();
                            isCall = true;
                        }
                    });
                });
            }

            // The state is judged, and may be saved, at once, before the animation ends.
            VictoryOrFailure();
            return (true, JamClearActivityManager.UsePropErrorCode.None);
        }

        public JamClearLevelStorageAreaModule GetStorageAreaModule()
        {
            return storageAreaModule;
        }

        public void ChangeJamViewModule()
        {
            // Every cell's element, the eliminate view and the storage area switch view module
            // together.
            for (int x = 0; x < xMax; x++)
            {
                for (int y = 0; y < yMax; y++)
                {
                    gridMap[x][y].element.ChangeViewModule();
                }
            }

            eliminateModule.viewModule.ChangeViewModule();
            storageAreaModule.ChangeViewModule();
        }

        public void KeyClearLock(JamClearGrid keyGrid)
        {
            // Only a Key element goes on; anything else logs an error.
            JamClearElementBase keyElement = keyGrid.element;
            if (keyElement.type != JamClearActivityManager.ElementType.Key)
            {
                ShineEngine.Ctrl.localLogError("error : JamClearLevelMgr.KeyClearLock() 该格子上的元素不是钥匙");
                return;
            }

            //寻找可开启的锁
            JamClearGrid lockGrid = null;
            int keyType = keyElement.gridData.KeyType;
            // The lock must have a LockType equal to the key's KeyType. break leaves only the
            // inner loop, so a match in a later column replaces an earlier one: the lock used is
            // the lowest match in the rightmost column that has one. No match logs an error and
            // leaves the key in place.
            for (int i = 0; i < xMax; i++)
            {
                for (int j = 0; j < yMax; j++)
                {
                    JamClearGrid grid = gridMap[i][j];
                    if (grid.element.type == JamClearActivityManager.ElementType.Lock &&
                        grid.element.gridData.LockType == keyType)
                    {
                        lockGrid = grid;
                        break;
                    }
                }
            }

            if (lockGrid == null)
            {
                ShineEngine.Ctrl.localLogError("error : JamClearLevelMgr.KeyClearLock() 该关卡没有对应的锁");
                return;
            }

            // The key cell becomes Empty at once and opens like a cleared jam cell: notifications,
            // aisle marking, spreading and a route update.
            GridData keyMoveToElementData = new GridData() {X = keyGrid.x, Y = keyGrid.y, Type = 1}; // 空格子

            keyGrid.RemoveElement();

            JamClearElementBase createKeyObj = entityPool.ClassLeavePool(JamClearActivityManager.ElementType.Empty);
            createKeyObj.BindData(keyMoveToElementData);
            //给元素绑定游戏对象
            GameObject createKeyGameObj =
                entityPool.GameObjectLeavePool(JamClearActivityManager.ElementType.Empty, -1);
            createKeyObj.BindGameObject(createKeyGameObj);

            keyGrid.ChangeElementByObj(createKeyObj);

            OnEventGridChangeToEmpty(keyGrid);
            if (keyGrid.element.type == JamClearActivityManager.ElementType.Empty)
            {
                OnEventGridChangeAisle(keyGrid);
                if (keyGrid.isAisle)
                {
                    UpdateGridAisleOnJamMoveOut(keyGrid);
                }

                AStarFindRoute.OnChangeGrid(keyGrid);
            }

            JamClearElementBase lockElement = lockGrid.element;
            // The lock cell gets its Empty element now, but its notifications and aisle check wait
            // until the key has flown there and the unlock animation has ended.
            lockGrid.RemoveElement();

            GridData moveLockToElementData = new GridData() {X = lockGrid.x, Y = lockGrid.y, Type = 1};

            JamClearElementBase createLockObj = entityPool.ClassLeavePool(JamClearActivityManager.ElementType.Empty);
            createLockObj.BindData(moveLockToElementData);
            GameObject createLockGameObj =
                entityPool.GameObjectLeavePool(JamClearActivityManager.ElementType.Empty, -1);
            createLockObj.BindGameObject(createLockGameObj);

            lockGrid.ChangeElementByObj(createLockObj);

            keyElement.PlayFlyToLockAnim(lockGrid, () =>
            {
                entityPool.ClassEnterPool(keyElement, JamClearActivityManager.ElementType.Key);
                lockElement.PlayUnlockAnim(() =>
                {
                    // Unlike the key cell, the lock cell becomes an aisle only when it is on the
                    // bottom row or next to an aisle; the old key and lock elements are pooled as
                    // their animations end.
                    OnEventGridChangeToEmpty(lockGrid);
                    if (lockGrid.element.type == JamClearActivityManager.ElementType.Empty)
                    {
                        var result = HasNearbyAisleGrids(lockGrid);
                        bool status = result.Item1;
                        if (status)
                        {
                            OnEventGridChangeAisle(lockGrid);
                            if (lockGrid.isAisle)
                            {
                                UpdateGridAisleOnJamMoveOut(lockGrid);
                            }

                            AStarFindRoute.OnChangeGrid(lockGrid);
                        }
                    }
                    entityPool.ClassEnterPool(lockElement, JamClearActivityManager.ElementType.Lock);
                });
            });
        }

        /// <summary>
        /// 是否满足神秘商人的刷新条件
        /// </summary>
        /// <returns></returns>
        public bool IsMysteryMerchantCanAppear()
        {
            // Returns false for every call.
            return false;
        }

        /// <summary>
        /// 地面上是否有神秘商人
        /// </summary>
        /// <returns></returns>
        public bool HasMysteryMerchantInGround()
        {
            // True when a merchant stands on the board, or when any warehouse queue still holds
            // the entry 101 that pushes one.
            for (int i = 0; i < xMax; i++)
            {
                for (int j = 0; j < yMax; j++)
                {
                    JamClearGrid grid = gridMap[i][j];
                    if (grid.element.type == JamClearActivityManager.ElementType.MysteryMerchant)
                    {
                        return true;
                    }
                    else if (grid.element.type == JamClearActivityManager.ElementType.Warehouse)
                    {
                        var assetTypeList = grid.element.gridData.JamAssetTypeList;
                        for (int k = 0; k < assetTypeList.Count; k++)
                        {
                            if (assetTypeList[k] == 101)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        public void OnClickMysteryMerchant(JamClearGrid gridObj)
        {
            // Everything waits for the destroy animation: then the merchant is pooled, the cell
            // runs the empty-cell notifications and the same aisle test as a bolt tail, and the
            // prop module's revoke queue is emptied.
            JamClearElementBase mysteryMerchantElement = gridObj.element;
            mysteryMerchantElement.PlayDestroyAnimation(() =>
            {
                entityPool.ClassEnterPool(mysteryMerchantElement, JamClearActivityManager.ElementType.MysteryMerchant);
                OnEventGridChangeToEmpty(gridObj);
                var result = HasNearbyAisleGrids(gridObj);
                bool status = result.Item1;
                if (gridObj.isAisle || gridObj.element.type == JamClearActivityManager.ElementType.Empty && status)
                {
                    OnEventGridChangeAisle(gridObj);
                    AStarFindRoute.OnChangeGrid(gridObj);
                    UpdateGridAisleOnJamMoveOut(gridObj);
                }
                propModule.ClearRevokeQueue();
            });
        }

        public int GetStatue(int level)
        {
            // Returns -1 when the save is not for the given level, otherwise the status number
            // stored in the save.
            if (!saveModel.IsCurrentLevel(level))
            {
                return -1;
            }

            return saveModel.GetStatue();
        }
    }
}
