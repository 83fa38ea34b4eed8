/*
 * Runs one level of a block-placing puzzle: a grid of TBlockGridCell wrapped around pooled map
 * cells, a tray of three draggable TBlockItem pieces, line-clear scoring, stone-collection goals,
 * prop tools, and save/restore through TBlockRestoreControl. Init wires the scene objects and
 * empty pools and must run before StartGame. StartGame reads the level config, sets
 * TBlockDefine.MapWidth/MapHeight, builds the grid and clear effects, then loads either a saved
 * memento or the level's starting map plus a fresh set of pieces. During play, OnBlockDrag
 * previews placement through CalcPutDown, and OnDragEnd commits it through PutDowItem, which
 * writes cells, clears full lines via CheckDestroy/CheckScore and finally runs CheckGameState.
 * CheckGameState decides win or failure, deals a new set when the tray is empty, and saves
 * progress; the methods share MapGrid, mapGridPoint (the last computed footprint of the dragged
 * piece), tableMapItem, score, stone and the undo stack lstPutDownItems.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;
using UnityEngine.UI;
using UnityEngine.Video;

namespace hotfix
{
    /// <summary>
    /// Singleton base supplies the shared Instance; all game state lives in instance fields, so one
    /// level at a time is tracked.
    /// </summary>
    public class TBlockManager : Singleton<TBlockManager>
    {
        /// <summary>
        /// Player reference taken when the singleton is constructed; used to dispatch game events
        /// and for bag and logging calls.
        /// </summary>
        HPlayer hme = HGameC.player;
        private int _functionId;//功能Id
        private int _levelId;//关卡Id
        /// <summary>
        /// _realLevelId selects the level config in StartGame, while _levelId is what gets written
        /// to the save data and the prop-use log.
        /// </summary>
        private int _realLevelId;//真实关卡Id
        private GBlockLevelConfig _levelConfig;//当前关配置
        private GBlockMainSheetConfig _mainSheetConfig;//主面板配置
        /// <summary>
        /// Shapes allowed in the current level, rebuilt by GetConfig(true) minus the level's noType
        /// ids; GetBlockConfig and GetShapeFromLib search this list.
        /// </summary>
        private List<TBlockItemMainData> _config;//每个块配置

        /// <summary>
        /// One clear effect per column (V, keyed by x) and per row (H, keyed by y), rebuilt by
        /// InitMapGridEffect for the current map size.
        /// </summary>
        private MapGridEffectData mapGridEff;
        private GameObject _mapCell;//地图cell
        private GameObject _mapRoot;//地图挂节点
        private GameObject _mapItem;//地图上block容器
        private GameObject _mapItemCell;//地图上block容器
        private GameObject _tableRoot;//16格板子上的3个块容器节点
        private RectTransform tableRootRect;
        /// <summary>
        /// Count of consecutive placements that cleared at least one cell; indexes StreakScore in
        /// CheckScore and returns to 0 on a placement with no clear or on any tool clear.
        /// </summary>
        private int scoreComboTime;//消除次数  分数连击
        /// <summary>
        /// Dragging and dropping only act while this is playing and gameStateTool is none, so a
        /// win, a failure or an armed tool all freeze the tray.
        /// </summary>
        private TBlockDefine.GameState gameState;
        private TBlockDefine.GameStateTool gameStateTool;
        /// <summary>
        /// Sprites keyed by color config key; _spriteList_1 only gets entries for colors whose
        /// atlas has a sprite named with the "_1" suffix.
        /// </summary>
        private Dictionary<int, Sprite> _spriteList;
        private Dictionary<int, Sprite> _spriteList_1;
        private string _defaultSprite;//瓷砖底色
        /// <summary>
        /// Tray pieces, created once by InitMapItem; a piece's position in this list equals its
        /// itemID, which undo uses to find it again.
        /// </summary>
        private List<TBlockItem> tableMapItem;
        //已放置方块系统参数
        private int roundCount;//回合数
        private GameObject effGrid;
        private GameObject txtScoreStart;



        /// <summary>
        /// Three particle colors per color id, parsed from the color config's effect string;
        /// CheckScore and ToolBombClear index entries 0 to 2.
        /// </summary>
        private Dictionary<int, Color[]> spriteListColor;//颜色信息



        /// <summary>
        /// Undo stack of placements since the last deal or tool clear; each entry holds the tray
        /// slot and the board cells it filled.
        /// </summary>
        private List<TBlockLstPutDownItemData> lstPutDownItems;//放置方块列表  用于撤回
        /// <summary>
        /// Stones gained since the last score event; RefreshScore sends it and then clears it.
        /// </summary>
        private List<TBlockScoreStore> stoneItem;//本次获得的石头列表
        /// <summary>
        /// Board cells currently showing the would-be-cleared highlight; CalcPutDown switches them
        /// off before computing a new preview.
        /// </summary>
        private List<TBlockGridCell> mapGridTipDestroy;
        private int score;//分数
        private int scoreAdd;//增加数值
        private bool isScore;//当前是否是分数挑战
        private int blockType;//本局随机的一种块
        /// <summary>
        /// Stone-chance state, built lazily from the level's stone_per on the first stone roll and
        /// set back to null when a new game starts.
        /// </summary>
        private TBlockStoneRan stone_ran;//石头概率处理
        /// <summary>
        /// Collected stone counts, one per stone kind; the position matches lstStoneid and
        /// stoneMax.
        /// </summary>
        private List<int> stone;//三种颜色石头数量

        /// <summary>
        /// Goal count per stone kind from GetStoneMax(1..3); 0 when the level's goal does not list
        /// that stone.
        /// </summary>
        private List<int> stoneMax;//石头临过数据
        /// <summary>
        /// Stone item-type ids of this level; an id's position in this array is the index used in
        /// stone, stoneMax and stone_type_per.
        /// </summary>
        private int[] lstStoneid;//4种石头颜色
        /// <summary>
        /// Color ids a dealt piece may take; IsBlockType treats board cells with these ids as
        /// ordinary piece cells.
        /// </summary>
        private int[] lstBlockid;//本局随机的5种颜色块
        /// <summary>
        /// Cells turned into stones by the last ToolSetStone, sent to listeners with
        /// Block_Use_Tools.
        /// </summary>
        private List<TBlockStoneitemData> stoneitemSet;//阵法师获取石头后，会获得的方块信息



        /// <summary>
        /// Local position of the "startPoint" child of the table root; CalcMapGridInt measures
        /// board columns and rows from it in CellSize steps.
        /// </summary>
        private Vector2 startPoint;//tableitem左下角
        /// <summary>
        /// Three tray slot positions, top to bottom; slot i hosts tableMapItem[i].
        /// </summary>
        private List<Vector2> tableItemPos;//tableitem在方块中3个位置
        /// <summary>
        /// Board footprint of the dragged piece from the last CalcPutDown: x and y per piece cell
        /// (-1 when off the board), z the cell's type and index the piece cell number.
        /// </summary>
        private List<TBlockCalcMapGridIntData> mapGridPoint;//方块的每个cell在地图上对应的位置

        /// <summary>
        /// Map cell pool, reused across levels; pool slot order matches the order InitMapGrid
        /// visits cells.
        /// </summary>
        private List<UIElement_blockMapCell> _mapCellPool;//地图的cell对象池
        private List<GameObject> _effGridPool;//消除特效的对象池
        private GameObject _dragMask;

        /// <summary>
        /// Board indexed as MapGrid[x][y], x from 0 to MapWidth-1 and y from 0 to MapHeight-1; a
        /// cell with itemType above 0 is occupied.
        /// </summary>
        public Dictionary<int, Dictionary<int, TBlockGridCell>> MapGrid { get; private set; }

        /// <summary>
        /// Use count per tool, keyed by the tool enum's int value; saved with the memento and
        /// restored from it.
        /// </summary>
        public Dictionary<int, int> PropUseCount { get; private set; }

        public TBlockRestoreControl RestoreControl { get; private set; }

        /// <summary>
        /// Must run once before StartGame or CachePrefabs: it creates the memento store, keeps the
        /// scene templates, hides them, and sets up empty pools and the three tray slot positions.
        /// </summary>
        public void Init(GameObject mapRoot, GameObject mapItem, GameObject mapCell, GameObject tableRoot, GameObject mapItemCell, GameObject txtScoreStart, SpriteAtlas atlas, GameObject dragMask)
        {
            RestoreControl = new TBlockRestoreControl();
            RestoreControl.CreateMemento();
            // Template for every clear effect; the child must exist under mapRoot, otherwise
            // reading gameObject on the missing transform throws.
            effGrid = mapRoot.transform.Find("effect_hecheng_lan").gameObject;
            this.txtScoreStart = txtScoreStart;
            lstPutDownItems = new List<TBlockLstPutDownItemData>();
            stoneItem = new List<TBlockScoreStore>();
            mapGridTipDestroy = new List<TBlockGridCell>();
            mapGridPoint = new List<TBlockCalcMapGridIntData>();
            tableMapItem = new List<TBlockItem>();

            this.MapGrid = new Dictionary<int, Dictionary<int, TBlockGridCell>>();
            _mapRoot = mapRoot;
            tableRootRect = tableRoot.GetComponent<RectTransform>();
            _mapItem = mapItem;
            _mapCell = mapCell;
            _tableRoot = tableRoot;
            _mapItemCell = mapItemCell;
            _dragMask = dragMask;
            // The piece template stays hidden; only clones made by InitMapItem are shown.
            mapItem.SetActive(false);

            LoadDefaultSprite(atlas);

            /////getStartPosition
            Transform t = this._tableRoot.transform.Find("item1");
            // Piece cell positions and startPoint are both local to the table root, which lets
            // CalcMapGridInt compare them directly.
            Vector3 p = this._tableRoot.transform.Find("startPoint").localPosition;
            this.startPoint = new Vector2(p.x, p.y);
            this.tableItemPos = new List<Vector2>();
            Vector3 item1p = t.localPosition;
            // Slots sit 220 units above item1, at item1, and 220 below; with item1 at (0, 0) the
            // slots are (0, 220), (0, 0), (0, -220), so slot 0 is the top one.
            this.tableItemPos.Add(new Vector2(item1p.x, item1p.y + 220.0f));
            this.tableItemPos.Add(new Vector2(item1p.x, item1p.y));
            this.tableItemPos.Add(new Vector2(item1p.x, item1p.y - 220.0f));
            // Templates are hidden so only the pooled clones appear on screen.
            _mapCell.SetActive(false);
            _mapItemCell.SetActive(false);
            effGrid.gameObject.SetActive(false);
            mapGridEff = new MapGridEffectData()
            {
                H = new Dictionary<int, MapGridEffectSystemData>(),
                V = new Dictionary<int, MapGridEffectSystemData>()
            };
            _mapCellPool = new List<UIElement_blockMapCell>();
            _effGridPool = new List<GameObject>();
            // A fresh dictionary here; StartGame either clears it or swaps in the saved one.
            PropUseCount = new Dictionary<int, int>();
        }

        /** 开始游戏 functionId功能id levelId关卡id */
        public void StartGame(int functionId, int levelId, int realLevelId, bool isRestore)
        {
            // Sets up one level and must follow Init. The order matters: configs first, then the
            // static map size, then the grid and effects that loop over that size, then either the
            // saved state or a fresh start, and finally a state check that may deal pieces and
            // saves progress.
            this._functionId = functionId;
            this._levelId = levelId;
            this._realLevelId = realLevelId;
            this._mainSheetConfig = GBlockMainSheetConfig.getG(this._functionId);
            this._levelConfig = GBlockLevelConfig.getG(this._functionId, realLevelId);
            // MapWidth and MapHeight are static and read by every later board loop, so they must
            // be set before InitMapGrid and InitMapGridEffect run.
            TBlockDefine.MapWidth = TBlockDefine.MapWidthType[this._mainSheetConfig.blockType];
            TBlockDefine.MapHeight = TBlockDefine.MapHeightType[this._mainSheetConfig.blockType];

            this.gameStateTool = TBlockDefine.GameStateTool.none;
            this.isScore = CheckIsScoreLevel(this._levelConfig);
            this.scoreComboTime = 0;
            this.scoreAdd = 0;

            // Needs _levelConfig already set, because GetStoneMax reads its stoneid and goal
            // arrays.
            this.stoneMax = new List<int>() { GetStoneMax(1), GetStoneMax(2), GetStoneMax(3) };
            this.lstBlockid = this._levelConfig.blockid;
            this.lstStoneid = this._levelConfig.stoneid;

            // The shape list must be loaded before pieces are created, since both deal paths
            // resolve shapes through GetBlockConfig.
            GetConfig(true);
            InitMapGrid();
            InitMapItem();
            this.InitMapGridEffect();

            // Restore path: takes state, score, round count, stones and prop counts straight from
            // the memento, then rebuilds the board and tray from their saved form.
            if (isRestore)
            {
                BlockMemento pMem = RestoreControl.GetMemento();
                //回复的东西，要跳过后续逻辑，独立判断
                this.gameState = (TBlockDefine.GameState)pMem.gameState;
                score = pMem.score;
                roundCount = pMem.roundCount;
                stone = pMem.stone;
                this.PropUseCount = pMem.PropUseCount;

                LoadLevelMapArchive(pMem.mapInfo);
                LoadBlockItemArchive(pMem.blocks);
            }
            else
            {
                // Fresh start: zeroed counters, three empty stone slots, and a null stone_ran so
                // the stone chance starts again from the level's stone_per.
                this.gameState = TBlockDefine.GameState.playing;
                score = 0;
                roundCount = 0;
                stone = new List<int>() { 0, 0, 0 };
                this.PropUseCount.Clear();
                this.stone_ran = null;

                // The starting board comes from the level config, and the first deal advances
                // roundCount from 0 to 1.
                LoadLevelMap();
                LoadBlockItem(false);
            }

            // Scoring tables are copied into static fields that CheckScore reads.
            TBlockDefine.StreakScore = this._mainSheetConfig.streakScore;
            TBlockDefine.ComboScore = this._mainSheetConfig.comboScore;
            TBlockDefine.ComboAppraise = this._mainSheetConfig.comboAppraise;

            // A restored failure is announced again; any other state, including a restored win,
            // becomes playing so that CheckGameState below can judge it anew.
            if (this.gameState == TBlockDefine.GameState.failed)
            {
                hme.dispatch(HGameEvent.Block_Game_state, this.gameState);
            }
            else
            {
                gameState = TBlockDefine.GameState.playing;
            }
            // Passing false skips the score event before the win check; the call can still deal a
            // new set if the tray is empty, flag a failure, and save.
            CheckGameState(false);
        }

        /** 销毁游戏 */
        public void ClearGame()
        {
            // Only hides pooled objects; they stay in the pools, so the next StartGame reuses them
            // through the pool getters instead of instantiating again.
            for (int i = 0; i < _mapCellPool.Count; i++)
            {
                _mapCellPool[i].setActive(false);
            }
            for (int i = 0; i < _effGridPool.Count; i++)
            {
                _effGridPool[i].SetActive(false);
            }
        }

        /** 释放所有内存 */
        public void Dispose()
        {
            // Drops references only and destroys no GameObject; Init must run again before this
            // instance is used for another level.
            this._levelConfig = null;
            this._mainSheetConfig = null;
            this._config = null;
            this.MapGrid = null;
            this.mapGridEff = null;
            this._mapCell = null;
            this._mapRoot = null;
            this._mapItem = null;
            this._mapItemCell = null;
            this._tableRoot = null;
            this.tableRootRect = null;
            this._spriteList = null;
            this._spriteList_1 = null;
            this._defaultSprite = null;
            this.tableMapItem = null;
            this.effGrid = null;
            this.txtScoreStart = null;
            this.lstPutDownItems = null;
            this.stoneItem = null;
            this.mapGridTipDestroy = null;
            this.spriteListColor = null;
            this.stone_ran = null;
            this.stone = null;
            this.stoneMax = null;
            this.lstStoneid = null;
            this.lstBlockid = null;
            this.stoneitemSet = null;
            this.tableItemPos = null;
            this.mapGridPoint = null;
            this._mapCellPool = null;
            this._effGridPool = null;
            this.PropUseCount = null;
            this.RestoreControl = null;
            this._dragMask = null;
        }

        /** 手动缓存 */
        public void CachePrefabs()
        {
            // Pre-instantiates map cells up to InitItemCellCount and effects up to
            // InitEffectCount; each loop starts at the current pool size, so a repeated call
            // creates nothing new.
            int n = TBlockDefine.InitItemCellCount;
            for (int i = _mapCellPool.Count; i < n; i++)
            {
                GetMapCellByPool(i);
            }
            // The largest shape size must be known before InitMapItem builds the tray, because
            // each piece gets that many cell objects.
            this.MapItemCellItemCount();
            this.InitMapItem();
            int count = TBlockDefine.InitEffectCount;
            for (int i = _effGridPool.Count; i < count; i++)
            {
                GetEffGridByPool(i);
            }
        }

        /** 重算单个可移动块内部最大格子数 */
        private void MapItemCellItemCount()
        {
            // Counts the '1' characters in every shape string (commas are not counted) and keeps
            // the maximum; for example "110,011" has 4.
            TBlockDefine.MapItemCellItemCount = 0;
            GBlockMainConfig.getGDic().forEach((_, config) =>
            {
                int tmp = 0;
                for (int i = 0; i < config.blockshape.Length; i++)
                {
                    if (config.blockshape[i].Equals('1'))
                        tmp++;
                }
                if (tmp > TBlockDefine.MapItemCellItemCount)
                    TBlockDefine.MapItemCellItemCount = tmp;
            });
        }

        /** 类型判断是否是分数挑战 */
        public bool CheckIsScoreLevel(GBlockLevelConfig config)
        {
            // A score level has exactly two goal entries starting with 1, and goal[1] is then the
            // target score; any other goal is read as (stone id, count) pairs by GetStoneMax.
            return config.goal.Length == 2 && config.goal[0] == 1;
        }

        /** 获取游戏状态 */
        public TBlockDefine.GameState GetGameState()
        {
            return this.gameState;
        }

        /** 加载默认贴图 */
        private void LoadDefaultSprite(SpriteAtlas atlas)
        {
            // Each call starts from empty dictionaries, so sprites and colors always come from the
            // atlas passed in.
            _spriteList = new Dictionary<int, Sprite>();
            _spriteList_1 = new Dictionary<int, Sprite>();
            spriteListColor = new Dictionary<int, Color[]>();
            GBlockColorConfig.getGDic().forEach((key, v) =>
            {
                // Sprites are keyed by the config dictionary key, while particle colors below are
                // keyed by the config's id field.
                _spriteList[key] = atlas.GetSprite(v.name);
                var sprite = atlas.GetSprite(v.name + "_1");
                if (sprite != null)
                {
                    _spriteList_1[key] = sprite;
                }
                if (v.effect != null)
                {
                    // Only an effect string with exactly three comma-separated hex values adds
                    // colors; CheckScore later reads spriteListColor for the piece's color, and
                    // ToolBombClear reads the entry for id 6.
                    var tmp = v.effect.Split(',');
                    if (tmp.Length == 3)
                    {
                        string c1 = tmp[0];
                        string c2 = tmp[1];
                        string c3 = tmp[2];
                        spriteListColor[v.id] = new Color[3] { GGameUtils.HexToColor(c1), GGameUtils.HexToColor(c2), GGameUtils.HexToColor(c3) };
                    }
                }
            });

        }

        /** 获取本局方块类型 */
        private int GetBlockType()
        {
            // Uniform pick over the level's color ids; Random.Range with int bounds excludes the
            // upper bound, so every index is possible.
            return lstBlockid[UnityEngine.Random.Range(0, lstBlockid.Length)];
        }

        /** 判断是否是方块类型 stoneType*/
        private bool IsBlockType(int blockType)
        {
            for (int i = 0; i < lstBlockid.Length; i++)
            {
                if (lstBlockid[i] == blockType)
                    return true;
            }
            return false;
        }

        /** 获取石头类型颜色 typeIndex索引 */
        public int GetStoneType(int typeIndex)
        {
            // Converts a stone index (0-based) to the stone's item-type id.
            return lstStoneid[typeIndex];
        }

        /** 获取石头类型索引 stoneType石头类型 */
        private int GetStoneIndex(int stoneType)
        {
            // Returns the stone's index into stone and stoneMax, or -1 when the id is not one of
            // this level's stones.
            for (int i = 0; i < lstStoneid.Length; i++)
            {
                if (lstStoneid[i] == stoneType)
                    return i;
            }
            return -1;
        }

        /** 判断是否是代表石头 stoneType*/
        private bool IsStoneType(int stoneType)
        {
            for (int i = 0; i < lstStoneid.Length; i++)
            {
                if (lstStoneid[i] == stoneType)
                    return true;
            }
            return false;
        }

        /** 获取当前是否是分数模式 */
        public bool GetIsScore()
        {
            return this.isScore;
        }

        public Dictionary<int, Sprite> GetSpriteList()
        {
            return this._spriteList;
        }

        //获取数量内容         
        public int GetStone(int type)
        {
            // Returns stone[type] when type is a valid index, otherwise 0.
            for (int i = 0; i < this.stone.Count; i++)
            {
                if (type == i)
                {
                    return this.stone[i];
                }
            }
            return 0;
        }

        /** 获取数量内容 */
        public int GetStoneMax(int type)
        {
            // type is 1-based. The loop checks goal entries 0, 2 and 4 for the stone id and
            // returns the count that follows; with goal {7, 5, 8, 3} and stoneid[1] == 8,
            // GetStoneMax(2) returns 3. A stone missing from the goal gives 0, which CheckWin
            // counts as already met.
            int stoneType = this._levelConfig.stoneid[type - 1];

            for (var i = 0; i < 5; i += 2)
            {
                if (i < this._levelConfig.goal.Length && this._levelConfig.goal[i] == stoneType)
                {
                    return this._levelConfig.goal[i + 1];
                }
            }
            return 0;
        }

        /** 获取分数 */
        public int GetScore()
        {
            return score;
        }

        /** 获取分数目标 */
        public int GetScoreMax()
        {
            // Only meaningful for score levels, where goal is {1, target}.
            return this._levelConfig.goal[1];
        }

        /** 刷新分数界面 */
        private void RefreshScore()
        {
            // Sends the running score, stone counts, stones just gained and the last increment,
            // then zeroes the increment and empties stoneItem so the next event only carries new
            // gains.
            HGameC.player.dispatch(HGameEvent.Block_Refsh_Score, new object[] { score, stone, stoneItem, scoreAdd });
            this.scoreAdd = 0;
            this.stoneItem.Clear();
        }

        /** 生成地图块操作 */
        private void InitMapGrid()
        {
            // Builds the board in column-major order: pool slot index = x * MapHeight + y, so on
            // an 8-by-8 board cell (2, 3) uses slot 19. Each cell gets a new TBlockGridCell
            // wrapping a pooled element.
            if (MapGrid == null)
            {
                MapGrid = new Dictionary<int, Dictionary<int, TBlockGridCell>>();
            }
            MapGrid.Clear();
            int index = 0;
            for (int i = 0; i < TBlockDefine.MapWidth; i++)
            {
                if (!MapGrid.ContainsKey(i))
                {
                    MapGrid.Add(i, new Dictionary<int, TBlockGridCell>());
                }
                for (int j = 0; j < TBlockDefine.MapHeight; j++)
                {
                    UIElement_blockMapCell pCell = GetMapCellByPool(index);
                    pCell.setActive(true);
                    TBlockGridCellData pGridCellData = new TBlockGridCellData()
                    {
                        x = i,
                        y = j,
                        spriteList = this._spriteList,
                        spriteList_1 = this._spriteList_1,
                        defaultSprite = _defaultSprite
                    };

                    pCell.gameObject.name = string.Format("cell_{0}_{1}", i, j);

                    TBlockGridCell pGridCell = new TBlockGridCell(pCell, pGridCellData);
                    MapGrid[i].Add(j, pGridCell);

                    index++;
                }
            }
        }

        /** 对象池获取对象mapCell index角标 */
        private UIElement_blockMapCell GetMapCellByPool(int index)
        {
            // Grows the pool by one object when the requested index is past the end; callers ask
            // for indexes in order from 0, so the new object lands at that index.
            if (index >= _mapCellPool.Count)
            {
                GameObject cell = UnityEngine.Object.Instantiate(_mapCell.gameObject, this._mapRoot.transform) as GameObject;
                UIElement_blockMapCell pCell = new UIElement_blockMapCell();
                pCell.init(cell);
                _mapCellPool.Add(pCell);
                cell.SetActive(false);
                return pCell;
            }
            return _mapCellPool[index];
        }

        /** 生成消除特效 */
        private void InitMapGridEffect()
        {
            // Columns take effect pool slots 0 to MapWidth-1 and rows the next MapHeight slots, so
            // both sets share one pool without overlap.
            this.mapGridEff.H.Clear();
            this.mapGridEff.V.Clear();
            int index = 0;
            for (int p = 0; p < TBlockDefine.MapWidth; p++)
            {
                GameObject eff = GetEffGridByPool(index);
                mapGridEff.V[p] = new MapGridEffectSystemData();
                mapGridEff.V[p].obj = eff;
                mapGridEff.V[p].eff1 = eff.transform.Find("rotator/dian").GetComponent<ParticleSystem>();
                mapGridEff.V[p].eff2 = eff.transform.Find("rotator/kuang").GetComponent<ParticleSystem>();
                mapGridEff.V[p].eff3 = eff.transform.Find("rotator/tiao").GetComponent<ParticleSystem>();
                mapGridEff.V[p].eff4 = eff.transform.Find("rotator/dian02").GetComponent<ParticleSystem>();
                // Column effects sit at the center of column p, (p + 0.5) * CellSize, at a fixed
                // height of 385, rotated 90 degrees; for p = 2 the x is 2.5 * CellSize.
                eff.transform.localPosition = new Vector3((p + 1) * TBlockDefine.CellSize - TBlockDefine.CellSize * 0.5f, 385.0f, 0.0f);
                eff.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 90.0f);
                eff.name = "eff_V_" + p;
                index++;
            }
            //生成水平特效
            for (int q = 0; q < TBlockDefine.MapHeight; q++)
            {
                GameObject eff = GetEffGridByPool(index);
                mapGridEff.H[q] = new MapGridEffectSystemData();
                mapGridEff.H[q].obj = eff;
                mapGridEff.H[q].eff1 = eff.transform.Find("rotator/dian").GetComponent<ParticleSystem>();
                mapGridEff.H[q].eff2 = eff.transform.Find("rotator/kuang").GetComponent<ParticleSystem>();
                mapGridEff.H[q].eff3 = eff.transform.Find("rotator/tiao").GetComponent<ParticleSystem>();
                mapGridEff.H[q].eff4 = eff.transform.Find("rotator/dian02").GetComponent<ParticleSystem>();
                // Row effects mirror the column ones: fixed x of 385, y at the center of row q, no
                // rotation.
                eff.transform.localPosition = new Vector3(385.0f, (q + 1) * TBlockDefine.CellSize - TBlockDefine.CellSize * 0.5f, 0.0f);
                eff.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
                eff.name = "eff_H_" + q;
                index++;
            }
        }

        /** 对象池获取对象eff index角标 */
        private GameObject GetEffGridByPool(int index)
        {
            // Same in-order growth rule as the map cell pool; new effects start hidden until a
            // clear switches them on.
            if (index >= _effGridPool.Count)
            {
                GameObject cell = UnityEngine.Object.Instantiate(this.effGrid, this._mapRoot.transform) as GameObject;
                cell.SetActive(false);
                _effGridPool.Add(cell);
                return cell;
            }
            return _effGridPool[index];
        }

        ////重置地图清除消除并展示阴影
        private void ResetMapGrid()
        {
            for (int i = 0; i < TBlockDefine.MapWidth; i++)
            {
                for (int j = 0; j < TBlockDefine.MapHeight; j++)
                {
                    MapGrid[i][j].ReSet();
                }
            }
        }

        /** 获取方块配置 */
        public List<TBlockItemMainData> GetConfig(bool forceLoad = false)
        {
            // Without forceLoad this returns the cached list, which is null until the first forced
            // load. A forced load rebuilds it from every main config entry whose id is not in the
            // level's noType list.
            if (forceLoad)
            {
                this._config = new List<TBlockItemMainData>();
                int[] lstNoType = this._levelConfig.noType;
                GBlockMainConfig.getGDic().forEach((_, block) =>
                {
                    bool noIn = false;
                    for (int j = 0; j < lstNoType.Length; j++)
                    {
                        if (block.id == lstNoType[j])
                        {
                            noIn = true;
                            break;
                        }
                    }
                    if (!noIn)
                    {
                        TBlockItemMainData tmp = new TBlockItemMainData();
                        tmp.blockshape = block.blockshape;
                        tmp.itemType = block.itemType;
                        tmp.id = block.id;
                        tmp.size = block.size;
                        // Each shape's cell offsets are parsed once here; CreateItem later copies
                        // them for each piece.
                        tmp.cellpos = CreateCellPos(block.blockshape);
                        tmp.percentage = block.percentage;
                        this._config.Add(tmp);
                    }
                });
            }
            return this._config;
        }

        /** 获取当个块的VO */
        public TBlockItemMainData GetBlockConfig(int blockId)
        {
            // Linear search by id; returns null for ids not in _config, such as shapes excluded
            // through noType.
            for (int i = 0; i < this._config.Count; i++)
            {
                if (this._config[i].id == blockId)
                {
                    return this._config[i];
                }
            }
            return null;
        }

        /** 加载歌块配置 */
        private void LoadBlockItemArchive(List<BlockSetMapInfoData> blocks)
        {
            // Saved pieces are recreated slot by slot; pieces that were already placed are created
            // and then hidden with PutDown, so the tray layout matches the save.
            for (int i = 0; i < blocks.Count; i++)
            {
                BlockSetMapInfoData p = blocks[i];
                TBlockItemMainData pInfo = this.GetBlockConfig(p.id);
                this.CreateItem(i, pInfo, this.tableItemPos[i], p.blockType, p.stoneType, p.stoneIndex, p.roteType, false);
                if (!p.isActive)
                {
                    this.tableMapItem[i].PutDown();
                }
            }
            // Fit flags are not saved, so they are recomputed against the restored board.
            RefreshTableItemState();
        }

        /** 获取生成块类型 */
        private TBlockDefine.GenGroupType GetGenGroupType3(bool refresh)
        {
            // Chooses the deal rule from roundCount, which only a normal deal advances. Bands: up
            // to roundA putAll, up to roundB put, up to roundC every roundK_C-th round past roundB
            // destory2AndNot1All, up to roundD every roundK_D-th round past roundC
            // destory2AndNot1, beyond roundD put2AndNot1; other rounds in the roundC and roundD
            // bands use rand. For example with roundB 10 and roundK_C 3, rounds 13, 16 and 19 take
            // destory2AndNot1All.
            GBlockLevelConfig pLevelCfg = this._levelConfig;
            if (refresh == false)
            {
                roundCount++;
            }

            TBlockDefine.GenGroupType item;

            if (this.roundCount <= pLevelCfg.roundA)
            {
                item = TBlockDefine.GenGroupType.putAll;
            }
            else if (this.roundCount > pLevelCfg.roundA && this.roundCount <= pLevelCfg.roundB)
            {
                item = TBlockDefine.GenGroupType.put;
            }
            else if (this.roundCount > pLevelCfg.roundB && this.roundCount <= pLevelCfg.roundC)
            {
                if ((this.roundCount - pLevelCfg.roundB) % pLevelCfg.roundK_C == 0)
                {
                    item = TBlockDefine.GenGroupType.destory2AndNot1All;
                }
                else
                {
                    item = TBlockDefine.GenGroupType.rand;
                }
            }
            else if (this.roundCount > pLevelCfg.roundC && roundCount <= pLevelCfg.roundD)
            {
                if ((this.roundCount - pLevelCfg.roundC) % pLevelCfg.roundK_D == 0)
                {
                    item = TBlockDefine.GenGroupType.destory2AndNot1;
                }
                else
                {
                    item = TBlockDefine.GenGroupType.rand;
                }
            }
            else if (this.roundCount > pLevelCfg.roundD)
            {
                item = TBlockDefine.GenGroupType.put2AndNot1;
            }
            else
            {
                item = TBlockDefine.GenGroupType.rand;
            }
            // A refresh deal still runs the band logic, but then caps roundCount and always uses
            // refreshItem.
            if (refresh)
            {
                this.ReSetRefresh_rounds();
                item = TBlockDefine.GenGroupType.refreshItem;
            }
            return item;
        }

        /** 计算刷新规则次数 */
        private void ReSetRefresh_rounds()
        {
            // Only ever lowers roundCount; with roundCount 25 and refresh_rounds 20 it becomes 20,
            // so the next normal deal is round 21.
            GBlockLevelConfig levelCfg = this._levelConfig;
            if (this.roundCount > levelCfg.refresh_rounds)
            {
                this.roundCount = levelCfg.refresh_rounds;
            }
        }

        /** 随机剔除一个 */
        internal static (List<TBlockItemMainData> lst, TBlockItemMainData item) RemoveRandomItem(List<TBlockItemMainData> lst)
        {
            // Returns a new list without one uniformly chosen element, plus that element; the
            // input list is not changed. An empty input gives an empty list and a null item.
            int index = UnityEngine.Random.Range(0, lst.Count);
            List<TBlockItemMainData> res = new List<TBlockItemMainData>();
            TBlockItemMainData item = null;
            for (int i = 0; i < lst.Count; i++)
            {
                if (i == index)
                    item = lst[i];
                else
                    res.Add(lst[i]);
            }
            return (res, item);
        }

        /** 从配置中获取块 */
        private List<TBlockItemMainData> GetShapeFromLib()
        {
            // The fallback shape pool: hardBox ids from the main sheet in order, resolved against
            // _config, with excluded ids skipped.
            int[] hardCount = _mainSheetConfig.hardBox;
            List<TBlockItemMainData> res = new List<TBlockItemMainData>();
            for (int i = 0; i < hardCount.Length; i++)
            {
                TBlockItemMainData tt = GetBlockConfig(hardCount[i]);
                if (tt != null)
                    res.Add(tt);
            }
            return res;
        }

        /** 获取块块集合，并展示 */
        private void LoadBlockItem(bool refresh = false)
        {
            // Fisher-Yates shuffle in place using a new System.Random on each call.
            void ShuffleItems(List<TBlockItemMainData> randomItems)
            {
                System.Random ran = new System.Random();
                int m = randomItems.Count;
                while (m > 1)
                {
                    m--;
                    int ran_num = ran.Next(m + 1);
                    (randomItems[ran_num], randomItems[m]) = (randomItems[m], randomItems[ran_num]);
                }
            }
            // The rule is chosen first, which also advances roundCount on a normal deal.
            TBlockDefine.GenGroupType genType = this.GetGenGroupType3(refresh);
            // A new deal starts a new undo stack, so placements from earlier sets cannot be
            // revoked.
            this.lstPutDownItems = new List<TBlockLstPutDownItemData>();
            int maxCount = 3;
            // The generator may return null, fewer than three shapes, or null entries; the loops
            // below fill any gap.
            List<TBlockItemMainData> lst = Singleton<TBlockMUtil>.Instance.GetItemType(genType, this._levelConfig);
            // Ids to avoid when filling gaps: SepcialType2 plus every shape already chosen, so
            // filled-in shapes differ from each other and from the generated ones.
            List<int> havedType = new List<int>() { TBlockDefine.SepcialType2 };
            List<TBlockItemMainData> randomItems = GetShapeFromLib();
            if (lst != null)
            {
                for (int i = 0; i < maxCount; i++)
                {
                    if (i < lst.Count && lst[i] != null)
                    {
                        havedType.Add(lst[i].id);
                    }
                }
            }
            else
                lst = new List<TBlockItemMainData>();
            // Each missing or null position gets a shape from the hardBox pool; once this loop
            // ends the list holds at least three entries.
            for (int i = 0; i < maxCount; i++)
            {
                if (lst.Count <= i || lst[i] == null)
                {
                    TBlockItemMainData newB = Singleton<TBlockMUtil>.Instance.GetBlockByTypeNotSth(randomItems, havedType);
                    if (lst.Count <= i)
                        lst.Add(newB);
                    else
                        lst[i] = newB;
                    if (newB != null)
                        havedType.Add(newB.id);
                }
            }

            if (lst.Count < 3)
            {
                int lstC = lst.Count;
                for (int i = lstC; i < 3; i++)
                {
                    lst.Add(lst[UnityEngine.Random.Range(0, lstC)]);
                }
            }

            // Shuffling means a slot's position does not show the order in which the generator
            // produced the shapes.
            ShuffleItems(lst);
            for (int i = 0; i < 3; i++)
            {
                // Each piece gets its own stone roll and color; a stone type of 0 means the piece
                // carries no stone.
                int stoneType = this.GetBlockStoneType();
                int blockType = GetBlockType();
                TBlockItemMainData itemStr = lst[i];
                this.CreateItem(i, itemStr, this.tableItemPos[i], blockType, stoneType, 0, 0, refresh);
            }
        }

        /** 获取随机石头 */
        private int GetBlockStoneType()
        {
            // Score levels never give stones, so this returns 0 without touching stone_ran.
            int stoneType = 0;
            if (isScore == false)
            {
                if (this.stone_ran == null)
                {
                    // stone_per holds, in order, the starting chance, the misses before the chance
                    // grows, the growth per miss, and the miss count that forces a stone.
                    int[] optPer = this._levelConfig.stone_per;
                    this.stone_ran = new TBlockStoneRan();
                    this.stone_ran.start = optPer[0];
                    this.stone_ran.addTimes = optPer[1];
                    this.stone_ran.addPre = optPer[2];
                    this.stone_ran.baseValue = optPer[3];
                    this.stone_ran.current = this.stone_ran.start;
                    this.stone_ran.getTimes = 0;
                    this.stone_ran.preAddTime = 0;
                }
                bool statesValue = false;
                // Random.Range(0, 100) yields 0 to 99, so a current chance of 20 hits on 21 of 100
                // rolls; reaching baseValue misses forces a hit. Example with stone_per {20, 2,
                // 10, 5}: misses 1 to 5 set current to 20, 30, 40, 50, 60, and the sixth call is a
                // guaranteed stone, after which current and getTimes reset.
                if (UnityEngine.Random.Range(0, 100) <= this.stone_ran.current || this.stone_ran.getTimes >= this.stone_ran.baseValue)
                {
                    statesValue = true;
                    this.stone_ran.current = this.stone_ran.start;
                    this.stone_ran.getTimes = 0;
                }
                else
                {
                    this.stone_ran.getTimes++;
                    this.stone_ran.preAddTime++;
                    // Once getTimes reaches addTimes, every further miss raises the chance by
                    // addPre.
                    if (this.stone_ran.getTimes >= this.stone_ran.addTimes)
                    {
                        this.stone_ran.preAddTime = 0;
                        this.stone_ran.current = this.stone_ran.current + this.stone_ran.addPre;
                    }
                }

                if (statesValue)
                {
                    // Only stone kinds still below their goal are candidates, weighted by the
                    // level's stone_type_per; the picked candidate's stone index is turned back
                    // into a stone id.
                    List<int> typeSurplus = new List<int>();
                    List<int> type_now_per = new List<int>();
                    List<int> type_index_per = new List<int>();
                    for (int i = 0; i < this.stone.Count; i++)
                    {
                        if (this.stone[i] < this.stoneMax[i])
                        {
                            typeSurplus.Add(this.stoneMax[i] - this.stone[i]);
                            type_now_per.Add(this._levelConfig.stone_type_per[i]);
                            type_index_per.Add(i);
                        }
                        else
                        {
                            typeSurplus.Add(0);
                        }
                    }
                    int index = this.GetItemByPrecent(type_now_per);
                    stoneType = this.GetStoneType(type_index_per[index]);
                }
            }
            return stoneType;
        }

        /** 百分比算 */
        private int GetItemByPrecent(List<int> stone_type_per)
        {
            // Weighted pick: roll in [0, all) and return the first index whose running sum exceeds
            // the roll. Example: weights {50, 30, 20} give all = 100; roll 40 returns 0, roll 65
            // returns 1, roll 90 returns 2. An empty list returns 0.
            int all = 0;
            for (int i = 0; i < stone_type_per.Count; i++)
            {
                all = all + stone_type_per[i];
            }
            int res = UnityEngine.Random.Range(0, all);
            int temp = 0;
            for (int i = 0; i < stone_type_per.Count; i++)
            {
                temp = temp + stone_type_per[i];
                if (temp > res)
                {
                    return i;
                }
            }
            return 0;
        }

        /** 创建单个方块 */
        private void CreateItem(int index, TBlockItemMainData itemStr, Vector3 pos, int blocktype, int stonetype, int stoneindex, int rotetype, bool refresh)
        {
            // Builds a per-piece data object so tray pieces never share state with the shape
            // config.
            TBlockItemMainData item = new TBlockItemMainData();
            item.stoneType = stonetype;
            item.blockType = blocktype;
            item.cell = new List<int>();
            item.pos = pos;
            item.id = itemStr.id;
            item.size = itemStr.size;
            item.spriteList = this._spriteList;
            item.spriteList_1 = this._spriteList_1;
            item.cellpos = new List<Vector3>();
            item.stoneindex = stoneindex;
            item.rotetype = rotetype;
            item.refresh = refresh;
            // The offsets are copied into a new list, so changes made on a piece's list leave the
            // shared shape entry as it is.
            for (int i = 0; i < itemStr.cellpos.Count; i++)
            {
                item.cellpos.Add(itemStr.cellpos[i]);
            }
            // index must be a tray slot created by InitMapItem.
            this.tableMapItem[index].Init(item);
        }

        /** 加载地图上已经放置好的方块 */
        private void LoadLevelMapArchive(string mapInfo)
        {
            // The save lists cell types comma-separated in column-major order, x outer and y
            // inner, which is the order InitMapGrid uses. The token index only advances on a
            // successful parse, so a non-numeric token leaves that cell as it was and the next
            // cell reads the same token.
            string[] tmp = mapInfo.Split(',');
            int index = 0;
            for (int i = 0; i < TBlockDefine.MapWidth; i++)
            {
                for (int j = 0; j < TBlockDefine.MapHeight; j++)
                {
                    if (int.TryParse(tmp[index], out int a))
                    {
                        this.MapGrid[i][j].SetType((TBlockDefine.ItemType)a, false);
                        index++;
                    }
                }
            }
        }

        /** 加载地图 */
        private void LoadLevelMap()
        {
            // The level map is row-major from the top row down: on an 8-by-8 board map[0] goes to
            // (0, 7), map[8] to (0, 6) and map[63] to (7, 0). This differs from the save order
            // used by LoadLevelMapArchive.
            int[] map = this._levelConfig.map;
            int index = 0;
            for (int i = TBlockDefine.MapHeight - 1; i >= 0; i--)
            {
                for (int j = 0; j < TBlockDefine.MapWidth; j++)
                {
                    int a = map[index];
                    this.MapGrid[j][i].SetType((TBlockDefine.ItemType)a, false);
                    index++;
                }
            }
        }

        /** 生成可移动方块容器 */
        private void InitMapItem()
        {
            // Runs its body once; later calls return at once, so the tray keeps the cell count it
            // was built with even if MapItemCellItemCount changes afterwards.
            if (this.tableMapItem.Count > 0)
            {
                return;
            }
            for (int i = 0; i < TBlockDefine.InitMapItemCount; i++)
            {
                GameObject itemObj = UnityEngine.Object.Instantiate(this._mapItem, this._tableRoot.transform);
                itemObj.name = "mapItem_" + (i + 1);
                itemObj.SetActive(true);
                UIElement_blockMapItem pItem = new UIElement_blockMapItem();
                pItem.init(itemObj);
                List<UIElement_blockMapItemCell> cellList = new List<UIElement_blockMapItemCell>();
                // Each piece gets MapItemCellItemCount hidden cell objects, enough for the largest
                // shape; a piece shows only as many as its shape uses.
                for (int j = 0; j < TBlockDefine.MapItemCellItemCount; j++)
                {
                    GameObject cellObj = UnityEngine.Object.Instantiate(this._mapItemCell, itemObj.transform);
                    cellObj.SetActive(true);
                    UIElement_blockMapItemCell pCell = new UIElement_blockMapItemCell();
                    pCell.init(cellObj);
                    cellObj.SetActive(false);
                    cellList.Add(pCell);
                }
                pItem.root.transform.SetSiblingIndex(pItem.transform.childCount);
                TBlockItem blockItem = new TBlockItem(pItem, cellList);
                // itemID equals the slot index, which undo records and later uses to look the
                // piece up in tableMapItem.
                blockItem.itemID = i;
                this.tableMapItem.Add(blockItem);
            }
        }

        /** 判断是否能消除，并计算分数 */
        private void CheckDestroy(int blockType)
        {
            // Normal mode finds the full rows and columns on the real board; their cells and line
            // indexes go to CheckScore with the streak logic on, and blockType picks the effect
            // colors.
            CheckDestroyGridResult res = Singleton<TBlockMUtil>.Instance.CheckDestoryType(MapGrid, TBlockDefine.isFulledType.normal);
            this.CheckScore(res.cells, res.DestroyLine, true, blockType);
            if (res.DestroyLine != null)
            {
                // The victory voice event fires only when at least one row or column was cleared.
                if (res.DestroyLine.H.Count > 0 || res.DestroyLine.V.Count > 0)
                {
                    hme.dispatch(HGameEvent.Block_Game_VictoryVoice, null);
                }
            }
        }

        /** 计算分数 */
        private void CheckScore(List<TBlockGridCell> cells, CheckDestroyGridDestroyLine destroyLine, bool haComb, int blockType, int scoreAddPropScore = 0)
        {
            // Shared scorer for placements (haComb true) and tools (haComb false). It empties the
            // given occupied cells, counts stones among them, plays clear effects, and adds to
            // score and scoreAdd.
            int useScore = 0;
            int gridCount = cells.Count;
            // A fresh list, so the next score event only reports stones from this clear.
            stoneItem = new List<TBlockScoreStore>();
            if (cells.Count > 0)
            {
                for (int i = 0; i < cells.Count; i++)
                {
                    // A stone cell adds one to its kind's count and is recorded with its position
                    // for the collect animation.
                    if (this.IsStoneType(cells[i].itemType))
                    {
                        int index = this.GetStoneIndex(cells[i].itemType);
                        stone[index] += 1;
                        TBlockScoreStore ss = new TBlockScoreStore();
                        ss.type = cells[i].itemType;
                        ss.index = index;
                        ss.pos = cells[i].GetPos();
                        stoneItem.Add(ss);
                    }
                    // Any cell with itemType above 0 earns a point and is emptied; empty cells
                    // passed in by the full-board bomb earn nothing.
                    if (cells[i].itemType > 0)
                    {
                        useScore++;
                        cells[i].SetType(TBlockDefine.ItemType.none);
                        if (isScore)
                        {
                            Vector3 v = this.txtScoreStart.transform.position;
                            cells[i].FlyScore(v);
                        }
                    }
                }
                // Each cleared line's effect takes the piece's three colors, the first one used
                // twice, and is hidden again after the timed delay passed to setTimeOut.
                if (destroyLine != null)
                {
                    foreach (int item in destroyLine.H)
                    {
                        this.mapGridEff.H[item].obj.gameObject.SetActive(true);
                        SetParticleColor(this.mapGridEff.H[item].eff1, spriteListColor[blockType][0]);
                        SetParticleColor(this.mapGridEff.H[item].eff2, spriteListColor[blockType][1]);
                        SetParticleColor(this.mapGridEff.H[item].eff3, spriteListColor[blockType][2]);
                        SetParticleColor(this.mapGridEff.H[item].eff4, spriteListColor[blockType][0]);
                        TimeDriver.instance.setTimeOut(() =>
                        {
                            // Unity's implicit bool check on the GameObject skips hiding if the
                            // object was destroyed before the timer fired.
                            if (this.mapGridEff.H[item].obj.gameObject)
                            {
                                this.mapGridEff.H[item].obj.gameObject.SetActive(false);
                            }
                        }, 2000);
                    }
                    foreach (int item in destroyLine.V)
                    {
                        this.mapGridEff.V[item].obj.gameObject.SetActive(true);
                        SetParticleColor(this.mapGridEff.V[item].eff1, spriteListColor[blockType][0]);
                        SetParticleColor(this.mapGridEff.V[item].eff2, spriteListColor[blockType][1]);
                        SetParticleColor(this.mapGridEff.V[item].eff3, spriteListColor[blockType][2]);
                        SetParticleColor(this.mapGridEff.V[item].eff4, spriteListColor[blockType][0]);
                        TimeDriver.instance.setTimeOut(() =>
                        {
                            if (this.mapGridEff.V[item].obj.gameObject)
                            {
                                this.mapGridEff.V[item].obj.gameObject.SetActive(false);
                            }
                        }, 2000);
                    }
                }


            }
            if (haComb)
            {
                if (useScore > 0)
                {
                    int comboTimeScore;
                    // Streak bonus: StreakScore[scoreComboTime], held at the last entry once the
                    // streak runs past the table; with StreakScore {0, 10, 20} the third and every
                    // later consecutive clear get 20.
                    if (this.scoreComboTime < TBlockDefine.StreakScore.Length)
                    {
                        comboTimeScore = TBlockDefine.StreakScore[this.scoreComboTime];
                    }
                    else
                    {
                        comboTimeScore = TBlockDefine.StreakScore[TBlockDefine.StreakScore.Length - 1];
                    }

                    int comboScore;
                    // Integer division by MapWidth then minus one gives the combo index: on an
                    // 8-wide board one full row (8 cells) gives 0, two rows (16) give 1, and a
                    // crossing row and column (15 cells, one shared) also give 0. Indexes past the
                    // table use its last entry.
                    int checkScore = Mathf.FloorToInt(gridCount / TBlockDefine.MapWidth);
                    checkScore--;
                    if (checkScore < TBlockDefine.ComboScore.Length)
                    {
                        comboScore = TBlockDefine.ComboScore[checkScore];
                    }
                    else
                    {
                        comboScore = TBlockDefine.ComboScore[TBlockDefine.ComboScore.Length - 1];
                    }

                    // For example 16 cleared cells, a streak bonus of 10 and a combo bonus of 30
                    // give scoreAdd = 16 * CellScore + 40, plus any prop bonus.
                    this.scoreAdd = useScore * TBlockDefine.CellScore + comboTimeScore + comboScore;
                    scoreAdd += scoreAddPropScore;
                    this.score += scoreAdd;

                    GMainC.audio.playSoundByID(GSoundEnum.Block_Show, true);
                    TimeDriver.instance.setTimeOut(() =>
                    {
                        GMainC.audio.playSoundByID(GSoundEnum.Block_VictoryComBox, true);
                    }, 1000);
                    // The appraisal for the same combo index is sent so listeners can show it.
                    int consoleGet = TBlockDefine.ComboAppraise[checkScore];
                    this.hme.dispatch(HGameEvent.Block_Console_Get, consoleGet);

                    // The streak grows only on placements that cleared something.
                    this.scoreComboTime++;
                }
                else
                {
                    // A placement that clears nothing ends the streak.
                    this.scoreComboTime = 0;
                }
            }
            else
            {
                // Tool path: the streak ends, the undo stack is emptied, and the score grows by
                // one per cleared cell plus the prop bonus, without CellScore or combo tables.
                this.scoreComboTime = 0;
                this.lstPutDownItems = new List<TBlockLstPutDownItemData>();
                this.scoreAdd = useScore;
                scoreAdd += scoreAddPropScore;
                this.score += scoreAdd;
                GMainC.audio.playSoundByID(GSoundEnum.Block_Show, true);
                TimeDriver.instance.setTimeOut(() =>
                {
                    GMainC.audio.playSoundByID(GSoundEnum.Block_VictoryComBox, true);
                }, 1000);
            }
        }

        /** 检查游戏状态是否胜利或失败 */
        private void CheckGameState(bool needRefreshScore = true)
        {
            // Win is checked first, with the score event sent unless told not to; failure is only
            // checked when the level is not won.
            bool res = this.CheckWin(needRefreshScore);
            if (res == false)
            {
                this.CheckOver();
            }
            // A won level clears its save so no restore is offered; in every other case, failure
            // included, the current state is saved.
            if (res)
            {
                this.ClearMemento();
            }
            else
            {
                this.SetMapInfo();
            }
        }

        /** 是否胜利 */
        private bool CheckWin(bool needRefreshScore = true)
        {
            // Score mode wins once score reaches goal[1]. Stone mode wins only when every stone
            // count reaches its max; a max of 0 counts as reached from the start.
            if (needRefreshScore)
                this.RefreshScore();
            bool state = false;
            if (this.isScore)
            {
                if (this.score >= this.GetScoreMax())
                {
                    state = true;
                }
            }
            else
            {
                state = true;
                for (int i = 0; i < this.stone.Count; i++)
                {
                    if (this.stone[i] < this.stoneMax[i])
                    {
                        state = false;
                    }
                }
            }
            if (state == true)
            {
                this.gameState = TBlockDefine.GameState.win;
                this.hme.dispatch(HGameEvent.Block_Game_state, this.gameState);
            }
            return state;
        }

        /** 是否失败 */
        private bool CheckOver()
        {
            // Fit flags are refreshed first, because the board may have just changed.
            this.RefreshTableItemState();
            int count = 0;          //要移动的方块
            int itemCount = 0;      //可放置到地图的方块
            bool ret = false;
            for (int i = 0; i < this.tableMapItem.Count; i++)
            {
                if (this.tableMapItem[i].isActive())
                {
                    count++;
                }
                if (this.tableMapItem[i].GetPutState())
                {
                    itemCount++;
                }
            }
            // An empty tray triggers a normal deal, which advances the round, and the check
            // repeats on the new set, so a new set that cannot fit anywhere still ends in failure.
            if (count == 0)
            {
                this.LoadBlockItem(false);
                CheckOver();
            }
            else if (itemCount == 0)
            {
                ret = true;
                this.gameState = TBlockDefine.GameState.failed;
                this.hme.dispatch(HGameEvent.Block_Game_state, this.gameState);
            }

            return ret;
        }

        /** 游戏失败处理函数 */
        public void DoGameOver()
        {
        }

        /** 继续游戏 */
        private void ContinueGame()
        {
            // Tools call this so a failed level becomes playable again after the board or tray
            // changes.
            this.gameState = TBlockDefine.GameState.playing;
        }

        /** 放置方块在地图上  判断是否可以放下 */
        private void PutDowItem(TBlockItem blockItem, bool cancelDrag)
        {
            // CalcPutDown recomputes mapGridPoint from where the piece was dropped; Item1 says
            // whether every cell is on the board and empty.
            bool res = this.CalcPutDown(blockItem).Item1;
            // cancelDrag false is a real drop; true means the drag was aborted.
            if (cancelDrag == false)
            {
                if (res)
                {
                    TBlockLstPutDownItemData data = new TBlockLstPutDownItemData();
                    data.itemID = blockItem.itemID;
                    data.mapCells = new List<Vector3Int>();
                    for (int i = 0; i < this.mapGridPoint.Count; i++)
                    {
                        // Each footprint cell takes the piece cell's type in z, and the same cells
                        // are recorded so undo can empty them again.
                        this.MapGrid[this.mapGridPoint[i].x][this.mapGridPoint[i].y].SetType((TBlockDefine.ItemType)this.mapGridPoint[i].z);
                        Vector3Int item = new Vector3Int();
                        item.x = this.mapGridPoint[i].x;
                        item.y = this.mapGridPoint[i].y;
                        item.z = this.mapGridPoint[i].z;
                        data.mapCells.Add(item);
                    }
                    this.lstPutDownItems.Add(data);
                    // Order matters: the piece is marked placed before CheckGameState runs
                    // CheckOver, so an emptied tray is seen and a new set is dealt; line clears
                    // and scoring run in between.
                    blockItem.PutDown();
                    this.CheckDestroy(blockItem.data.blockType);
                    this.CheckGameState();
                    GMainC.audio.playSoundByID(GSoundEnum.Block_BlockDown, true);
                }
                else
                {
                    // No fit: the piece goes back to its tray slot.
                    blockItem.ResetStart();
                }
            }
            else
            {
                // On cancel, the preview highlights from the last drag step are switched off
                // before the piece returns.
                if (res)
                {
                    for (int i = 0; i < this.mapGridPoint.Count; i++)
                    {
                        this.MapGrid[this.mapGridPoint[i].x][this.mapGridPoint[i].y].ShowTip(false, blockItem.data.blockType);
                    }
                }
                blockItem.ResetStart();
            }
        }

        /** 拖动块检测提示 */
        private void OnPutDownTipShow(TBlockItem blockItem)
        {
            (bool res, bool isSameGrid) = this.CalcPutDown(blockItem, true);
            // In tips mode CalcPutDown returns early with isSameGrid false while the piece's first
            // cell stays over the same board cell, so the preview is only redrawn after the piece
            // moves to a new cell.
            if (res && isSameGrid)
            {
                for (int i = 0; i < this.mapGridPoint.Count; i++)
                {
                    this.MapGrid[this.mapGridPoint[i].x][this.mapGridPoint[i].y].ShowTip(true, blockItem.data.blockType);
                }
                // With the tip cells marked, tips mode finds the cells that would be cleared by
                // this drop; each one is highlighted, and if it is also one of the piece's own
                // cells, that piece cell is highlighted as well.
                CheckDestroyGridResult res1 = Singleton<TBlockMUtil>.Instance.CheckDestoryType(MapGrid, TBlockDefine.isFulledType.tips);
                this.mapGridTipDestroy = res1.cells;
                if (this.mapGridTipDestroy.Count > 0)
                {
                    for (int i = 0; i < this.mapGridTipDestroy.Count; i++)
                    {
                        bool isTipDestory = this.mapGridTipDestroy[i].ShowTipDestroy(true, blockItem.data.blockType);
                        if (isTipDestory)
                        {
                            int index = getIndex(this.mapGridTipDestroy[i].data.x, this.mapGridTipDestroy[i].data.y);
                            if (index >= 0)
                            {
                                blockItem.ShowTipDestroy(index, blockItem.data.blockType);
                            }
                        }
                    }
                }

            }

        }

        /// <summary>
        /// Maps a board coordinate to the piece cell number stored in mapGridPoint; -1 when the
        /// coordinate is not part of the footprint.
        /// </summary>
        private int getIndex(int x, int y)
        {
            for (int i = 0; i < this.mapGridPoint.Count; i++)
            {
                if (this.mapGridPoint[i].x == x && this.mapGridPoint[i].y == y)
                {
                    return this.mapGridPoint[i].index;
                }
            }
            return -1;
        }

        /** 判断方块的坐标是否能放下      返回值 第一个参数是否能消除，如果false就把1个cell的坐标回归到0位置，               第二参数，如果能消除，是否是和cell0位置一样的格子 */
        public (bool isPlace, bool isSameGrid) CalcPutDown(TBlockItem blockItem, bool isDrigTips = false)
        {
            // Board cell of piece cell 0 = piece local position + cell local position, converted
            // by CalcMapGridInt; both are in table root space, the same space as startPoint.
            Vector3 p = blockItem.element.transform.localPosition;
            TBlockCalcMapGridIntData item = this.CalcMapGridInt(blockItem.cellElement[0].transform.localPosition.x + p.x, blockItem.cellElement[0].transform.localPosition.y + p.y, blockItem.cellType[0], 0);
            bool isSameGrid = false;
            // Drag previews stop here when the leading cell has not changed; otherwise the old
            // preview is switched off below.
            if (this.mapGridPoint != null && this.mapGridPoint.Count > 0)
            {
                if (item.x == this.mapGridPoint[0].x && item.y == this.mapGridPoint[0].y)
                {
                    if (isDrigTips)
                    {
                        return (true, isSameGrid);
                    }
                }
                for (int i = 0; i < this.mapGridPoint.Count; i++)
                {
                    if (this.mapGridPoint[i].x != -1)
                    {
                        this.MapGrid[this.mapGridPoint[i].x][this.mapGridPoint[i].y].ShowTip(false, 0);
                    }
                }
            }
            if (this.mapGridTipDestroy != null && this.mapGridTipDestroy.Count > 0)
            {
                for (int i = 0; i < this.mapGridTipDestroy.Count; i++)
                {
                    this.mapGridTipDestroy[i].ShowTipDestroy(false, 0);
                }
            }
            // Drop-clear highlights on the board and on the piece are reset before the new
            // footprint is computed.
            blockItem.HideTipDestroy();
            this.mapGridTipDestroy = new List<TBlockGridCell>();

            this.mapGridPoint = new List<TBlockCalcMapGridIntData>();
            this.mapGridPoint.Add(item);
            // Remaining cells are converted the same way, each tagged with its cell number and
            // type.
            for (int i = 1; i < blockItem.data.cellpos.Count; i++)
            {
                Vector3 p1 = blockItem.element.transform.localPosition;
                this.mapGridPoint.Add(this.CalcMapGridInt(blockItem.cellElement[i].transform.localPosition.x + p1.x, blockItem.cellElement[i].transform.localPosition.y + p1.y, blockItem.cellType[i], i));
            }

            // The piece fits only if every footprint cell is on the board and empty; isSameGrid is
            // true whenever the footprint was recomputed.
            bool res = this.CalcCanPutDown(MapGrid, this.mapGridPoint);
            isSameGrid = true;

            return (res, isSameGrid);
        }

        /** 刷新三个方块状态 */
        private void RefreshTableItemState()
        {
            // Only pieces still in the tray get a fit flag; the scan tries every anchor on the
            // board.
            for (int i = 0; i < this.tableMapItem.Count; i++)
            {
                TBlockItem blockItem = this.tableMapItem[i];
                if (blockItem.isActive())
                {
                    bool b1 = CalcPutDownItem(MapGrid, blockItem).Item1;
                    blockItem.SetPutState(b1);
                }
            }
        }

        /** 判断方块是否能放下 是否把整个版面都扫描 */
        public (bool haveCanPut, List<Vector2Int> gridPoint) CalcPutDownItem(Dictionary<int, Dictionary<int, TBlockGridCell>> mapGrid, TBlockItem blockItem, bool isAll = false)
        {
            // Tries every anchor (i, j) as the position of the shape's origin. With isAll false,
            // break only leaves the inner loop, so scanning resumes at the next column but the
            // result stays true; with isAll true, every fitting anchor is collected.
            bool res = false;
            List<Vector2Int> lst = new List<Vector2Int>();
            for (int i = 0; i < TBlockDefine.MapWidth; i++)
            {
                for (int j = 0; j < TBlockDefine.MapHeight; j++)
                {
                    List<TBlockCalcMapGridIntData> mapGridPoint = this.GetOffSetPos(blockItem, i, j);
                    if (this.CalcCanPutDown(mapGrid, mapGridPoint))
                    {
                        res = true;
                        if (isAll == false)
                            break;
                        else
                            lst.Add(new Vector2Int(i, j));
                    }
                }
            }
            return (res, lst);
        }

        /** 判断可移动方块是否能放到地图上 */
        public bool CalcCanPutDown(Dictionary<int, Dictionary<int, TBlockGridCell>> mapGrid, List<TBlockCalcMapGridIntData> mapGridPoint)
        {
            // An empty footprint counts as placeable; a cell marked -1 or an occupied cell
            // (itemType above 0) blocks the placement.
            bool res = true;
            for (int i = 0; i < mapGridPoint.Count; i++)
            {
                TBlockCalcMapGridIntData d = mapGridPoint[i];
                if (d.x == -1 || d.y == -1)
                {
                    res = false;
                    break;
                }
                else if (mapGrid[d.x][d.y].itemType > 0)
                {
                    res = false;
                    break;
                }
            }
            return res;
        }

        /** 判断可移动方块是否能放到地图上    参数,要放置的物体，x,y可以放置的点 */
        public List<TBlockCalcMapGridIntData> GetOffSetPos(TBlockItem blockItem, int w, int h)
        {
            // Shape offsets count rows downward, so board y = h minus row. For shape "11,10"
            // (offsets (0,0), (1,0), (0,1)) at anchor (3, 5) the cells are (3, 5), (4, 5) and (3,
            // 4). Each off-board coordinate is set to -1 on its own.
            List<TBlockCalcMapGridIntData> mapData = new List<TBlockCalcMapGridIntData>();
            for (int i = 0; i < blockItem.data.cellpos.Count; i++)
            {
                TBlockCalcMapGridIntData data = new TBlockCalcMapGridIntData();
                data.x = (int)blockItem.data.cellpos[i].x + w;
                data.y = h - (int)blockItem.data.cellpos[i].y;
                if (data.x < 0 || data.x >= TBlockDefine.MapWidth)
                {
                    data.x = -1;
                }
                if (data.y < 0 || data.y >= TBlockDefine.MapHeight)
                {
                    data.y = -1;
                }
                mapData.Add(data);
            }
            return mapData;
        }

        /** 计算鼠标拖动移动计算在table内格子子 */
        private TBlockCalcMapGridIntData CalcMapGridInt(float x, float y, int z, int index)
        {
            // The point must lie strictly above and to the right of startPoint. The column is
            // floor((x - startPoint.x) / CellSize); a point 2.5 cells to the right gives column 2.
            // Off-board points return (-1, -1) with z and index left at 0.
            TBlockCalcMapGridIntData result = new TBlockCalcMapGridIntData();
            result.x = -1;
            result.y = -1;
            if (x > this.startPoint.x && y > this.startPoint.y)
            {
                int newX = Mathf.FloorToInt((x - this.startPoint.x) / TBlockDefine.CellSize);
                int newY = Mathf.FloorToInt((y - this.startPoint.y) / TBlockDefine.CellSize);
                if (newX < TBlockDefine.MapWidth && newY < TBlockDefine.MapHeight)
                {
                    result.x = newX;
                    result.y = newY;
                    result.z = z;
                    result.index = index;
                    return result;
                }
            }
            return result;
        }

        /** 使用道具 type道具类型 */
        public bool UseTools(TBlockDefine.ToolsType type)
        {
            // Refresh: in stone mode getTimes is set to baseValue so the next stone roll, the
            // first piece of the new set, is sure to carry a stone. If stone_ran does not exist
            // yet, a roll is made only to create it and its result is not used.
            if (type == TBlockDefine.ToolsType.refresh || type == TBlockDefine.ToolsType.refreshAD)
            {
                if (!this.isScore)
                {
                    if (this.stone_ran == null)
                    {
                        this.GetBlockStoneType();
                    }
                    this.stone_ran.getTimes = this.stone_ran.baseValue;
                }
                GMainC.audio.playSoundByID(GSoundEnum.Block_Tools, true);
                this.ContinueGame();
                // A refresh deal uses the refreshItem rule and caps roundCount instead of
                // advancing it; the undo stack is then emptied.
                this.LoadBlockItem(true);
                this.lstPutDownItems = new List<TBlockLstPutDownItemData>();
                this.RefreshTableItemState();
                ReSetRefresh_rounds();
                this.hme.dispatch(HGameEvent.Block_Use_Tools, new object[] { type, stoneitemSet });
            }
            else if (type == TBlockDefine.ToolsType.revoke)
            {
                ToolRevoke(type);
            }
            else if (type == TBlockDefine.ToolsType.rote)
            {
                // Only arms rotate mode; the rotation itself happens when a tray piece is clicked,
                // through ToolRotePutDown.
                this.ToolRote();
                GMainC.audio.playSoundByID(GSoundEnum.Block_Tools, true);
            }
            else if (type == TBlockDefine.ToolsType.bomb)
            {
                this.ToolBombClear();
                this.lstPutDownItems = new List<TBlockLstPutDownItemData>();
            }
            else if (type == TBlockDefine.ToolsType.stoneSet)
            {
                this.ToolSetStone();
                this.lstPutDownItems = new List<TBlockLstPutDownItemData>();
                this.ReSetRefresh_rounds();
                this.hme.dispatch(HGameEvent.Block_Use_Tools, new object[] { type, stoneitemSet });
                GMainC.audio.playSoundByID(GSoundEnum.Block_Tools, true);
            }
            else if (type == TBlockDefine.ToolsType.stoneGet)
            {
                this.ToolGetStone();
                this.lstPutDownItems = new List<TBlockLstPutDownItemData>();
                this.ReSetRefresh_rounds();
                this.hme.dispatch(HGameEvent.Block_Use_Tools, new object[] { type, stoneitemSet });
                // Taken stones can complete the goal, so only the win check runs here; failure is
                // not re-checked.
                this.CheckWin();
                GMainC.audio.playSoundByID(GSoundEnum.Block_Tools, true);
            }

            // Every call, whatever the tool, is counted and saved, and the method always returns
            // true.
            this.AddPropUse((int)type);
            this.SetMapInfo();
            return true;
        }

        /** 撤销当前方块 */
        public void ToolRevoke(TBlockDefine.ToolsType type)
        {
            // Pops the last placement, returns its piece to the tray and empties only the cells it
            // recorded; with an empty stack nothing changes, but the state event is still sent.
            if (this.lstPutDownItems.Count > 0)
            {
                this.ContinueGame();
                TBlockLstPutDownItemData item = this.lstPutDownItems[this.lstPutDownItems.Count - 1];
                this.lstPutDownItems.RemoveAt(this.lstPutDownItems.Count - 1);
                int itemId = item.itemID;
                List<Vector3Int> mapCells = item.mapCells;
                this.tableMapItem[itemId].PutDownRevoke();
                for (int i = 0; i < mapCells.Count; i++)
                {
                    Vector3Int temp = mapCells[i];
                    this.MapGrid[temp.x][temp.y].SetType(TBlockDefine.ItemType.none);
                }
                this.RefreshTableItemState();
                ReSetRefresh_rounds();
            }
            this.hme.dispatch(HGameEvent.Block_Game_state, this.gameState);
        }

        /** 取消当前状态道具 */
        public void CancelTools()
        {
            this.gameStateTool = TBlockDefine.GameStateTool.none;
        }

        /** 炸弹爆破  及计分  功能实现 */
        private void ToolBombClear()
        {
            // Clears every occupied cell on the board through the tool scorer, adding the main
            // sheet's propScore as a bonus, then plays every row and column effect in color 6 and
            // re-checks the game state.
            this.CancelTools();
            this.ContinueGame();
            Vector2 p = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            Vector2 p2 = this.ScreenPointToUILocalPoint(this.tableRootRect, p);
            CalcMapGridInt(p2.x, p2.y, 5, 0);
            List<TBlockGridCell> cells = new List<TBlockGridCell>();

            for (int i = 0; i < TBlockDefine.MapWidth; i++)
            {
                for (int j = 0; j < TBlockDefine.MapHeight; j++)
                {
                    cells.Add(this.MapGrid[i][j]);
                }
            }
            GMainC.audio.playSoundByID(GSoundEnum.Block_Bomb, true);
            this.RefreshTableItemState();
            ReSetRefresh_rounds();
            int scoreAddPropScore = _mainSheetConfig.propScore;
            this.CheckScore(cells, null, false, 0, scoreAddPropScore);

            foreach (var item in this.mapGridEff.V)
            {
                item.Value.obj.gameObject.SetActive(true);
                SetParticleColor(item.Value.eff1, spriteListColor[6][0]);
                SetParticleColor(item.Value.eff2, spriteListColor[6][1]);
                SetParticleColor(item.Value.eff3, spriteListColor[6][2]);
                SetParticleColor(item.Value.eff4, spriteListColor[6][0]);
                TimeDriver.instance.setTimeOut(() =>
                {
                    if (item.Value.obj.gameObject)
                    {
                        item.Value.obj.gameObject.SetActive(false);
                    }
                }, 2000);
            }

            ///水平特效
            foreach (var item in this.mapGridEff.H)
            {
                item.Value.obj.gameObject.SetActive(true);
                SetParticleColor(item.Value.eff1, spriteListColor[6][0]);
                SetParticleColor(item.Value.eff2, spriteListColor[6][1]);
                SetParticleColor(item.Value.eff3, spriteListColor[6][2]);
                SetParticleColor(item.Value.eff4, spriteListColor[6][0]);
                TimeDriver.instance.setTimeOut(() =>
                {
                    if (item.Value.obj.gameObject)
                    {
                        item.Value.obj.gameObject.SetActive(false);
                    }
                }, 2000);
            }

            this.CheckGameState();
        }

        /** 炸弹道具在地图上点击 */
        private void ToolBomb()
        {
            // Arms bomb mode; while it is set, OnBlockDrag and OnDragEnd ignore the tray.
            this.gameStateTool = TBlockDefine.GameStateTool.useToolsBomb;
        }

        /** 清除3*3地块 */
        private void ToolBombPutDown()
        {
            // Clears the cells around the tapped board cell that pass the bounds test, through the
            // tool scorer without a bonus, then re-checks the game state.
            this.CancelTools();
            this.ContinueGame();
            Vector2 p = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            Vector2 p2 = this.ScreenPointToUILocalPoint(this.tableRootRect, p);
            TBlockCalcMapGridIntData item = this.CalcMapGridInt(p2.x, p2.y, 5, 0);
            List<TBlockGridCell> cells = new List<TBlockGridCell>();

            for (int i = item.x - 1; i <= item.x + 1; i++)
            {
                for (int j = item.y - 1; j <= item.y + 1; j++)
                {
                    if (i >= 1 && j >= 1 && i <= TBlockDefine.MapWidth && j <= TBlockDefine.MapHeight)
                    {
                        cells.Add(this.MapGrid[i][j]);
                    }
                }
            }
            GMainC.audio.playSoundByID(GSoundEnum.Block_Bomb, true);
            RefreshTableItemState();
            ReSetRefresh_rounds();
            this.CheckScore(cells, null, false, 0);

            this.CheckGameState();

        }

        /** 旋转功能道具实现 */
        public int GetCanUseRoteItem()
        {
            // Counts tray pieces still in play that have not been rotated yet, the ones the rotate
            // tool can act on.
            int num = 0;
            for (int i = 0; i < 3; i++)
            {
                if (tableMapItem[i].isActive() && !tableMapItem[i].GetRote())
                {
                    num++;
                }
            }
            return num;
        }

        private void ToolRote()
        {
            this.gameStateTool = TBlockDefine.GameStateTool.useToolsRote;
        }

        public bool GetTableMapItemActive(int index)
        {
            return index < tableMapItem.Count && tableMapItem[index].isActive();
        }

        /** 点击table上分组方块 */
        public void ToolRotePutDownByIndex(int index)
        {
            // An already rotated piece only shows a prompt; it cannot be rotated twice.
            if (tableMapItem[index].GetRote())
            {
                HGameUI.getTips().showText(GTextEnum.Block_useRotePrompt, Vector3.zero, 1200);
                return;
            }
            this.ToolRotePutDown(tableMapItem[index]);
        }

        private void ToolRotePutDown(TBlockItem blockItem)
        {
            // Only in rotate mode: leaves the mode, rotates the piece, consumes one prop item from
            // the bag, logs the use, notifies listeners and saves.
            if (this.gameStateTool == TBlockDefine.GameStateTool.useToolsRote)
            {
                this.CancelTools();
                this.ContinueGame();
                blockItem.SetRote();
                int propItemId = GMiniGameMainConfig.GetPropItemId(this._functionId, 6);
                this.hme.hbag.UserItemOffline(propItemId, true, 1);
                this.hme.threeClear.Log_sheep_prop_used(this._levelId, propItemId, 0, this._functionId);
                ReSetRefresh_rounds();
                this.hme.dispatch(HGameEvent.Block_Use_Tools, new object[] { TBlockDefine.ToolsType.rote, stoneitemSet });
                this.SetMapInfo();
            }
            // Any click on a rotated piece re-checks its fit with the new shape and saves again.
            if (blockItem.GetRote())
            {
                bool b1 = this.CalcPutDownItem(this.MapGrid, blockItem).Item1;
                blockItem.SetPutState(b1);
                this.SetMapInfo();
            }
        }

        /** 计算地图上上最大和当前最小值可移动随机生成个移动块 */
        private void ToolSetStone()
        {
            // surplus[i] is how many more stones of kind i the goal still needs, and surTOTAL is
            // their sum.
            int[] surplus = new int[this.stone.Count];
            int surTOTAL = 0;
            this.stoneitemSet = new List<TBlockStoneitemData>();
            for (int i = 0; i < this.stone.Count; i++)
            {
                if (this.stone[i] < this.stoneMax[i])
                {
                    surplus[i] = this.stoneMax[i] - this.stone[i];
                    surTOTAL += surplus[i];
                }
                else
                {
                    surplus[i] = 0;
                }
            }
            // With fewer than three needed, the first kind still short is padded so three cells
            // can be converted; remaining {1, 0, 0} becomes {3, 0, 0}. When nothing is needed,
            // nothing is converted.
            if (surTOTAL < 3)
            {
                for (int i = 0; i < surplus.Length; i++)
                {
                    if (surplus[i] > 0)
                    {
                        surplus[i] = surplus[i] + (3 - surTOTAL);
                        break;
                    }
                }
            }
            int alreadyCount = 0;

            // Round-robin over kinds, up to three passes, until three cells are converted:
            // remaining {2, 1, 0} converts kind 0, kind 1, then kind 0 again. A kind with no
            // ordinary piece cell left on the board is skipped.
            for (int j = 0; j < 3; j++)
            {
                for (int i = 0; i < surplus.Length; i++)
                {
                    if (surplus[i] > 0)
                    {
                        if (this.SetStoneByType(this.GetStoneType(i)))
                        {
                            alreadyCount++;
                            surplus[i]--;
                        }
                    }
                    if (alreadyCount >= 3)
                    {
                        break;
                    }
                }
                if (alreadyCount >= 3)
                {
                    break;
                }
            }
        }

        /** 瞬间获取block上本局的石头 */
        private void ToolGetStone()
        {
            // Removes up to three stone cells from the board, round-robin over the kinds still
            // short of their goal, and credits each one to its count.
            int[] surplus = new int[this.stone.Count];
            for (int i = 0; i < this.stone.Count; i++)
            {
                if (this.stone[i] < this.stoneMax[i])
                {
                    surplus[i] = this.stoneMax[i] - this.stone[i];
                }
                else
                {
                    surplus[i] = 0;
                }
            }
            // A fresh list collects the taken stones for the next score event.
            this.stoneItem = new List<TBlockScoreStore>();
            int alreadyCount = 0;
            for (int j = 0; j < 3; j++)
            {
                for (int i = 0; i < surplus.Length; i++)
                {
                    if (surplus[i] > 0)
                    {
                        if (this.GetStoneByType(this.GetStoneType(i)))
                        {
                            alreadyCount++;
                            this.stone[i] += 1;
                            surplus[i]--;
                        }
                    }
                    if (alreadyCount >= 3)
                    {
                        break;
                    }
                }
                if (alreadyCount >= 3)
                {
                    break;
                }
            }
        }



        /** 由type找到指定的石头 */
        private bool GetStoneByType(int type)
        {
            // Takes the first cell of that stone type in column-major scan order (lowest x, then
            // lowest y), empties it and records it for the collect animation.
            for (int c1 = 0; c1 < TBlockDefine.MapWidth; c1++)
            {
                for (int c2 = 0; c2 < TBlockDefine.MapHeight; c2++)
                {
                    TBlockGridCell cell = this.MapGrid[c1][c2];
                    if (cell.itemType == type)
                    {
                        cell.SetType(TBlockDefine.ItemType.none);
                        TBlockScoreStore ss = new TBlockScoreStore();
                        ss.type = type;
                        ss.pos = cell.GetPos();
                        ss.index = this.GetStoneIndex(type);
                        this.stoneItem.Add(ss);
                        return true;
                    }
                }
            }
            return false;
        }

        /** 炼金术图方块  随机一个色块设置石头 */
        private bool SetStoneByType(int type)
        {
            // Turns the first ordinary piece-colored cell in column-major scan order into the
            // given stone and records it for listeners; false when no such cell exists.
            for (int c1 = 0; c1 < TBlockDefine.MapWidth; c1++)
            {
                for (int c2 = 0; c2 < TBlockDefine.MapHeight; c2++)
                {
                    TBlockGridCell cell = this.MapGrid[c1][c2];
                    if (this.IsBlockType(cell.itemType))
                    {
                        cell.SetType((TBlockDefine.ItemType)type, true);
                        TBlockStoneitemData pData = new TBlockStoneitemData();
                        pData.type = type;
                        pData.pos = cell.GetPos();
                        this.stoneitemSet.Add(pData);
                        return true;
                    }
                }
            }
            return false;
        }

        /** 获取地图上方块数量 */
        public int GetBlockCountOnMap()
        {
            // Counts only cells whose type is one of this level's piece colors; stones and other
            // cell types are not counted.
            int count = 0;
            for (int c1 = 0; c1 < TBlockDefine.MapWidth; c1++)
            {
                for (int c2 = 0; c2 < TBlockDefine.MapHeight; c2++)
                {
                    TBlockGridCell cell = this.MapGrid[c1][c2];
                    if (this.IsBlockType(cell.itemType))
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /** 每次道具使用记录次数 prop 道具类型 */
        private void AddPropUse(int prop)
        {
            // The dictionary is created if missing, because Dispose sets it to null.
            if (this.PropUseCount == null)
            {
                this.PropUseCount = new Dictionary<int, int>();
            }
            if (this.PropUseCount.ContainsKey(prop))
            {
                PropUseCount[prop]++;
            }
            else
            {
                PropUseCount.Add(prop, 1);
            }

        }

        /** 保存当前关卡信息 */
        private void SetMapInfo()
        {
            // Snapshot of everything StartGame needs to restore: ids, state, score, stones, tray,
            // board, round count and tool use counts.
            this.RestoreControl.SetMapInfo(this._functionId, this._levelId, (int)this.gameState, this.score, this.stone, this.tableMapItem, this.MapGrid, this.roundCount, this.PropUseCount);
        }

        /// <summary>
        /// Loads the stored memento, then reports its game state for this function and level;
        /// StartGame with isRestore then reads the loaded memento.
        /// </summary>
        public TBlockDefine.GameState CheckIsNeedRestore(int functionId, int levelId)
        {
            this.RestoreControl.LoadMemento();
            return this.RestoreControl.CheckBlockRestore(functionId, levelId);
        }

        public void ClearMemento()
        {
            this.RestoreControl.ClearMemento();
        }

        //--游戏回复后的一系列操作
        /** 回复连击操作 */
        public void OnFocus_On()
        {
            // Returns every tray piece still in play to its slot, so a drag left unfinished does
            // not leave a piece floating.
            for (int i = 0; i < 3; i++)
            {
                TBlockItem blockItem = tableMapItem[i];
                if (blockItem.isActive())
                {
                    blockItem.ResetStart();
                }
            }
        }

        //--游戏让按顺序实现的逻辑
        /** 点击block */
        public void OnBlockClick(TBlockItem blockItem)
        {
            // Clicks only act in rotate mode or on an already rotated piece, both handled by
            // ToolRotePutDown.
            this.ToolRotePutDown(blockItem);
        }

        /** 拖拽开始 */
        public void OnBlockDrag(TBlockItem blockItem, Vector2 v2)
        {
            // The piece follows the pointer only while playing with no tool armed, and each move
            // updates the preview.
            if (this.gameState == TBlockDefine.GameState.playing && this.gameStateTool == TBlockDefine.GameStateTool.none)
            {
                blockItem.element.transform.anchoredPosition = v2;
                this.OnPutDownTipShow(blockItem);
            }
        }

        public void OnDragStart(TBlockItem blockItem)
        {
            // The drag mask is shown for the whole drag and hidden in OnDragEnd.
            this._dragMask.SetActive(true);
            this.hme.dispatch(HGameEvent.Block_Drag_Start, null);
        }

        /** 放下block块 */
        public void OnDragEnd(TBlockItem blockItem, bool cancelDrag)
        {
            // A drop while not playing or with a tool armed is ignored, but the mask is still
            // hidden.
            if (this.gameState == TBlockDefine.GameState.playing && this.gameStateTool == TBlockDefine.GameStateTool.none)
            {
                this.PutDowItem(blockItem, cancelDrag);
            }
            this._dragMask.SetActive(false);
        }

        /** 取消拖拽 */
        public void CancelDrag()
        {
            // Asks every tray piece to cancel its drag; safe to call after Dispose because a null
            // list is skipped.
            if (this.tableMapItem != null)
            {
                for (int i = 0; i < this.tableMapItem.Count; i++)
                {
                    if (this.tableMapItem[i] != null)
                    {
                        this.tableMapItem[i].CancelDrag(true);
                    }
                }
            }
        }

        //--以下是功能的逐渐分离
        /** 设置特质颜色 */
        private void SetParticleColor(ParticleSystem system, Color color)
        {
            // The main module is a struct handle, but assigning through it still changes the
            // particle system, so the copy in m is enough.
            var m = system.main;
            m.startColor = new ParticleSystem.MinMaxGradient(color);
        }

        /** 格式化点击位置 */
        private Vector2 ScreenPointToUILocalPoint(RectTransform parentRT, Vector2 screenPoint)
        {
            // Converts a screen point to parentRT's local space using the UI camera; the method's
            // bool result is not checked, so the returned point is whatever the utility writes
            // out.
            Vector2 point;
            Camera cameraOfCanvas = UIControl.getUICameraComponent();
            RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRT, screenPoint, cameraOfCanvas, out point);
            return point;
        }

        /** GM指令重置地图 */
        public void GMLoadBlockItem()
        {
            // Deals a normal set, which advances roundCount, then refreshes the fit flags without
            // a full state check.
            this.LoadBlockItem();
            this.RefreshTableItemState();
        }

        /** GM指令胜利 */
        public void GMVictory()
        {
            // Marks the level won and announces it without clearing or saving the memento.
            this.gameState = TBlockDefine.GameState.win;
            this.hme.dispatch(HGameEvent.Block_Game_state, this.gameState);
        }

        /** 创建单个部分 */
        internal static List<Vector3> CreateCellPos(string blockShape)
        {
            // Shape strings hold rows separated by commas, one character per column; each '1'
            // becomes an offset (column, row, 1). "110,011" gives (0,0), (1,0), (1,1), (2,1). Rows
            // and columns past MapItemCellCount are ignored.
            List<Vector3> list = new List<Vector3>();
            var lineStr = blockShape.Split(',');
            for (int p = 0; p < TBlockDefine.MapItemCellCount; p++)
            {
                if (p < lineStr.Length)
                {
                    var lst = lineStr[p];
                    for (int p1 = 0; p1 < TBlockDefine.MapItemCellCount; p1++)
                    {
                        if (p1 < lst.Length && lst.Substring(p1, 1).Equals("1"))//如果是1就是有效cell方块的位置
                        {
                            list.Add(new Vector3Int(p1, p, 1));
                        }
                    }
                }
            }
            return list;
        }
    }
}
