/*
 * Splits the camera's movable area into a grid of blocks, each holding a list of room ids, and
 * uses it to pick which rooms to load near the camera and which to let go. StartCalcBlock builds
 * the grid and records the rooms around the camera in NotUnloadRoom. When
 * GGlobal.buildBlockLoadOpen is set, each block's rooms come from GBuildingBlockConfig. Otherwise
 * each block gets a collider GameObject that gathers room ids from cube objects registered through
 * AddCubeEntity. CheckBlockRoomRes loads nearby rooms at once and restarts two TimeDriver timeouts
 * (1000 and 5000) that later run NotLoadRes and CheckUnloadRes; Destroy cancels both.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

public class BuildBlockControl : Singleton<BuildBlockControl>
{
    /// <summary>
    /// Block pitch along world z; BoxHeight is set to half of it.
    /// </summary>
    private readonly float _gridHeight = 10;
    /// <summary>
    /// Block pitch along world x, also used as the collider width.
    /// </summary>
    private readonly float _gridWidth = 5;
    /// <summary>
    /// Width of the camera window used by GetCameraBlockRoom, set in CalcMapBlock from the screen
    /// aspect ratio.
    /// </summary>
    private float m_GridWidth1;
    private float m_GridHeight1;

    /// <summary>
    /// Blocks keyed by i * 10000 + j (column i, row j); keys stay distinct only while there are
    /// fewer than 10000 rows.
    /// </summary>
    private IntObjectMap<BuildingBlock> _buildingBlockMap = new IntObjectMap<BuildingBlock>();

    public IntObjectMap<BuildingBlock> BuildingBlocks
    {
        get { return _buildingBlockMap;}
    }

    /// <summary>
    /// Cube GameObject to room id, filled by AddCubeEntity and read by
    /// BlockBoxCollider.OnTriggerEnter.
    /// </summary>
    private SMap<GameObject, int> CubeMap = new SMap<GameObject, int>();

    private int m_blockX;

    private int m_blockY;

    float BoxHeight;

    float BoxWidth;

    /// <summary>
    /// Grid origin: the camera's minimum bound in x and z, at a fixed height shared by every block
    /// centre.
    /// </summary>
    Vector3 m_leftBottomPos;
    
    /// <summary>
    /// Handle of the pending CheckUnloadRes timeout; -1 when none is pending.
    /// </summary>
    int _unloadTag = -1;

    /// <summary>
    /// Handle of the pending NotLoadRes timeout; -1 when none is pending.
    /// </summary>
    int _notLoadTag = -1;

    public List<int> NotUnloadRoom = new List<int>();

    /// <summary>
    /// CalcMapBlock runs first so the room list is taken from the new grid; if it returns early,
    /// the previous grid is used.
    /// </summary>
    public void StartCalcBlock()
    {
        CalcMapBlock();
        NotUnloadRoom = GetCameraBlockRoom();
    }
    /// <summary>
    /// In any of the listed states the method returns before touching the grid, so the existing
    /// blocks stay as they were.
    /// </summary>
    private void CalcMapBlock()
    {
        if (Singleton<GameStateMachine>.Instance.PreState == 5)
        {
            return;
        }

        if (Singleton<GameStateMachine>.Instance.PreState == 12)
        {
            return;
        }
        
        if (Singleton<DlcControl>.Instance.isInDlc)
        {
            return;
        }

        if (Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            return;
        }
        
        if (Singleton<DinnerPartyMergeRoomControl>.Instance.IsInDinnerPartyMergeRoomBuild)
        {
            return;
        }

        CameraMove cameraMove = Singleton<CameraMoveControl>.Instance.cameraMove;
        // Camera window of height 22 and width 11 times the aspect ratio, e.g. 1920x1080 gives
        // about 19.56.
        m_GridHeight1 = 22;
        m_GridWidth1 = 11 * (float)Screen.width / (float)Screen.height;
        Vector3 minBound = cameraMove.GetCameraMinBound();
        Vector3 maxBound = cameraMove.GetCameraMaxBound();
        float dx = maxBound.x - minBound.x;
        float dy = maxBound.z - minBound.z;
        
        // Counts round up so the grid covers the whole bound, e.g. dx = 23 with width 5 gives
        // ceil(4.6) = 5 columns.
        m_blockX = Mathf.CeilToInt(dx / _gridWidth);
        m_blockY = Mathf.CeilToInt(dy / _gridHeight);

        m_leftBottomPos = new Vector3(minBound.x, 43.3f, minBound.z);
        

        Ctrl.localLog("横向" + m_blockX + "块，纵向" + m_blockY + "块");
        // These must be set before EditMapBlock, because AddComponent runs BlockBoxCollider.Awake
        // at once and it reads them for the collider size.
        BoxWidth = _gridWidth;
        BoxHeight = _gridHeight / 2;

        if (GGlobal.buildBlockLoadOpen)
        {
            LoadMapBLock();
        }
        else
        {
            EditMapBlock();
        }
    }

    /// <summary>
    /// Rebuilds the grid without GameObjects, so these blocks have no collider; a block whose id
    /// has no config entry keeps an empty room list.
    /// </summary>
    private void LoadMapBLock()
    {
        IntObjectMap<GBuildingBlockConfig> map = GBuildingBlockConfig.getGDic();
        BuildingBlock[] values = _buildingBlockMap.getValues();
        for (int i = 0; i < values.Length; ++i)
        {
            if (values[i] != null)
            {
                values[i].Destroy();
            }
        }
        _buildingBlockMap.clear();
        for (int i = 0; i < m_blockX; i++)
        {
            for (int j = 0; j < m_blockY; j++)
            {
                int blockId = i * 10000 + j;
                BuildingBlock buildingBlock = new BuildingBlock();
                buildingBlock.id = blockId;
                // Centre of the cell, e.g. i = 2, j = 1 gives the origin plus (12.5, 0, 15).
                buildingBlock.centerPos = m_leftBottomPos + new Vector3((i+0.5f)*_gridWidth, 0, (j+0.5f)*_gridHeight);
                buildingBlock.roomIds = new IntList();
                if (map.contains(blockId))
                {
                    for (int k = 0; k < map.get(blockId).rooms.Length; k++)
                    {
                        buildingBlock.roomIds.add(map.get(blockId).rooms[k]);
                    }
                }
                _buildingBlockMap.put(blockId, buildingBlock);
            }
        }
    }

    /// <summary>
    /// Builds the same grid as LoadMapBLock, but each block starts with no rooms and fills them
    /// later through its collider's trigger callbacks.
    /// </summary>
    private void EditMapBlock()
    {
        // The old grid's block objects go with it, as in LoadMapBLock.
        foreach (BuildingBlock old in _buildingBlockMap.getValues())
        {
            old?.Destroy();
        }
        _buildingBlockMap = new IntObjectMap<BuildingBlock>();
        for (int i = 0; i < m_blockX; i++)
        {
            for (int j = 0; j < m_blockY; j++)
            {
                int blockId = i * 10000 + j;
                BuildingBlock buildingBlock = new BuildingBlock();
                buildingBlock.id = blockId;
                buildingBlock.centerPos = m_leftBottomPos + new Vector3((i+0.5f)*_gridWidth, 0, (j+0.5f)*_gridHeight);
                buildingBlock.roomIds = new IntList();
                GameObject blockObj = new GameObject();
                blockObj.name = "block_" + blockId;
                blockObj.transform.position = buildingBlock.centerPos;
                blockObj.transform.rotation = Quaternion.Euler(30, 0, 0);
                // Linking the component to its block is what lets OnTriggerEnter add room ids to
                // this block.
                BlockBoxCollider buildColliderExcludeGround = blockObj.AddComponent<BlockBoxCollider>();
                buildingBlock.SetBlockBoxCollider(buildColliderExcludeGround);
                _buildingBlockMap.put(blockId, buildingBlock);
            }
        }
    }

    /// <summary>
    /// Collects the room ids of every block that overlaps a window of m_GridWidth1 by m_GridHeight1
    /// centred on the camera in x and z. A room found in more blocks moves toward the front.
    /// Returns an empty list when there is no camera move or no block map.
    /// </summary>
    List<int> GetCameraBlockRoom()
    {
        List<int> sortList = new List<int>();
        if (Singleton<CameraMoveControl>.Instance.cameraMove == null)
        {
            return sortList;
        }

        if (_buildingBlockMap == null)
        {
            return sortList;
        }
        // Per-room block counts, kept parallel to sortList by index.
        List<int> sortInt = new List<int>();
        var values = _buildingBlockMap.getValues();
        for (int i = 0; i < values.Length; i++)
        {
            if (values[i] != null)
            {
                Vector3 delPos = Singleton<CameraMoveControl>.Instance.cameraMove.transform.position - values[i].centerPos;
                // Overlap test of two rectangles, e.g. along z the centres must be under (22 + 10)
                // / 2 = 16 apart.
                if (Mathf.Abs(delPos.x) < (_gridWidth + m_GridWidth1) / 2 && Mathf.Abs(delPos.z) < (m_GridHeight1 + _gridHeight) / 2)
                {
                    for (int j = 0; j < values[i].roomIds.Count; j++)
                    {
                        int roomId = values[i].roomIds[j];
                        if (!sortList.Contains(roomId))
                        {
                            sortList.Add(roomId);
                            sortInt.Add(1);
                        }
                        else
                        {
                            int idex = sortList.IndexOf(roomId);
                            sortInt[idex]++;
                            // Swaps the raised entry in front of an earlier one with a smaller
                            // count, e.g. [A,B] with counts [1,1]: B seen again gives counts
                            // [1,2], then a swap gives [B,A] with [2,1].
                            for (int k = 0; k < idex; k++)
                            {
                                if (k != idex)
                                {
                                    if (sortInt[idex] > sortInt[k])
                                    {
                                        int tempInt = sortInt[k];
                                        sortInt[k] = sortInt[idex];
                                        sortInt[idex] = tempInt;
                                        
                                        int tempId = sortList[k];
                                        sortList[k] = sortList[idex];
                                        sortList[idex] = tempId;
                                    }
                                
                                }
                            }
                        }
                    }
                }
            }
        }
        return sortList;
    }

    /// <summary>
    /// Only a positive handle counts as pending; clearing resets it to -1 so a later call does not
    /// cancel again.
    /// </summary>
    private void ClearUnloadTag()
    {
        if (_unloadTag > 0)
        {
            TimeDriver.instance.clearTimeOut(_unloadTag);
            _unloadTag = -1;
        }
    }

    private void ClearNotLoadTag()
    {
        if (_notLoadTag > 0)
        {
            TimeDriver.instance.clearTimeOut(_notLoadTag);
            _notLoadTag = -1;
        }
    }

    /// <summary>
    /// Loads the rooms near the camera now and restarts both timeouts, so after repeated calls only
    /// the last call's timeouts are pending.
    /// </summary>
    public void CheckBlockRoomRes()
    {
        if (!GGlobal.buildBlockLoadOpen)
        {
            return;
        }
        
        if (Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            return;
        }
        
        if (Singleton<DlcControl>.Instance.isInDlc)
        {
            return;
        }
        
        if (Singleton<DinnerPartyMergeRoomControl>.Instance.IsInDinnerPartyMergeRoomBuild)
        {
            return;
        }

        if (Singleton<CommunityControl>.Instance.IsInVisitRoom)
        {
            return;
        }

        if (Singleton<GameStateMachine>.Instance.GetCurrentStateType()!= 1)
        {
            return;
        }

        ClearUnloadTag();
        // The callback resets the handle after the check runs, so the slot reads as free again.
        _unloadTag = TimeDriver.instance.setTimeOut(() =>
        {
            CheckUnloadRes();
            ClearUnloadTag();
        }, 5000);
        
        ClearNotLoadTag();
        _notLoadTag = TimeDriver.instance.setTimeOut(() =>
        {
            NotLoadRes();
            ClearNotLoadTag();
        }, 1000);
        LoadBlockRoom();
    }

    /// <summary>
    /// Loads each room near the camera and calls callback once the shared counter reaches the list
    /// size; with no rooms the callback runs at once.
    /// </summary>
    void LoadBlockRoom(Action callback = null)
    {
        List<int> blockRoom = GetCameraBlockRoom();
        if (blockRoom.Count == 0)
        {
            callback?.Invoke();
            return;
        }
        int loadOverCount = 0;
        for (int i = 0; i < blockRoom.Count; i++)
        {
            Singleton<BuildNewControl>.Instance.LoadRoomResource(blockRoom[i], () =>
            {
                if (++loadOverCount >= blockRoom.Count)
                {
                    callback?.Invoke();
                }
            });
        }
    }

    /// <summary>
    /// With block loading on, only the rooms near the camera load; otherwise every configured room
    /// of roomType 0 or 2 loads.
    /// </summary>
    public void LoadRoom(Action callback = null)
    {
        if (GGlobal.buildBlockLoadOpen)
        {
            LoadBlockRoom(callback);
            return;
        }
        List<int> normalRooms = new List<int>();
        foreach (GBuildingMainConfig roomBelong in GBuildingMainConfig.getGDic())
        {
            if (roomBelong != null)
            {
                if (roomBelong.roomType == 0 || roomBelong.roomType == 2)
                {
                    normalRooms.Add(roomBelong.id);
                }
            }
        }
        int loadOverCount = 0;
        for (int i = 0; i < normalRooms.Count; i++)
        {
            Singleton<BuildNewControl>.Instance.LoadRoomResource(normalRooms[i], () =>
            {
                if (++loadOverCount >= normalRooms.Count)
                {
                    callback?.Invoke();
                }
            });
        }
    }

    /// <summary>
    /// Runs the same state checks as CheckBlockRoomRes plus BuildNewControl.HasInit, then calls
    /// NotLoadBlockBuildItem on every loaded room entity that is not near the camera.
    /// </summary>
    void NotLoadRes()
    {
        if (!Singleton<BuildNewControl>.Instance.HasInit)
        {
            return;
        }
        
        if (Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            return;
        }
        
        if (Singleton<DlcControl>.Instance.isInDlc)
        {
            return;
        }
        
        if (Singleton<DinnerPartyMergeRoomControl>.Instance.IsInDinnerPartyMergeRoomBuild)
        {
            return;
        }
        
        if (Singleton<CommunityControl>.Instance.IsInVisitRoom)
        {
            return;
        }
        
        if (Singleton<GameStateMachine>.Instance.GetCurrentStateType() != 1)
        {
            return;
        }
        
        List<int> blockRoom = GetCameraBlockRoom();
        foreach (var room in Singleton<BuildNewControl>.Instance.RoomEntityDic)
        {
            if (!blockRoom.Contains(room.Value.RoomId))
            {
                room.Value.NotLoadBlockBuildItem();
            }
        }
    }

    /// <summary>
    /// Recovers every loaded room entity not near the camera through RoomManager, keeping those
    /// whose config roomType is 3 or 8.
    /// </summary>
    void CheckUnloadRes()
    {
        if (!Singleton<BuildNewControl>.Instance.HasInit)
        {
            return;
        }
        
        if (Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            return;
        }
        
        if (Singleton<DlcControl>.Instance.isInDlc)
        {
            return;
        }
        
        if (Singleton<DinnerPartyRoomControl>.Instance.IsInDinnerPartyRoomBuild)
        {
            return;
        }
        
        if (Singleton<DinnerPartyMergeRoomControl>.Instance.IsInDinnerPartyMergeRoomBuild)
        {
            return;
        }
        
        if (Singleton<CommunityControl>.Instance.IsInVisitRoom)
        {
            return;
        }
        
        if (Singleton<GameStateMachine>.Instance.GetCurrentStateType() != 1)
        {
            return;
        }
        
        List<int> blockRoom = GetCameraBlockRoom();
        foreach (var room in Singleton<BuildNewControl>.Instance.RoomEntityDic)
        {
            if (!blockRoom.Contains(room.Value.RoomId))
            {
                GBuildingMainConfig config = GBuildingMainConfig.getG(room.Value.RoomId);
                // && binds tighter than ||, so a room with no config entry is also recovered.
                if (config == null || config.roomType != 3
                    && config.roomType != 8)
                {
                    Singleton<RoomManager>.Instance.RecoverRoomEntity(room.Value);
                }
            }
        }
    }

    /// <summary>
    /// Ignores null, and the first room id registered for a cube stays.
    /// </summary>
    public void AddCubeEntity(GameObject cubeObj, int roomId)
    {
        if (cubeObj != null && !CubeMap.contains(cubeObj))
        {
            CubeMap.put(cubeObj, roomId);
        }
    }

    /// <summary>
    /// Cancels only the pending timeouts; the grid and CubeMap are kept.
    /// </summary>
    public void Destroy()
    {
        ClearUnloadTag();
        ClearNotLoadTag();
    }

    /// <summary>
    /// Calls SetUnLock(false) and then RefreshCubeUnlock on every loaded room entity.
    /// </summary>
    public void ExportToBuildingBlockTable()
    {
        foreach (var room in Singleton<BuildNewControl>.Instance.RoomEntityDic)
        {
            room.Value.SetUnLock(false);
            room.Value.RefreshCubeUnlock();
        }
    }

    /// <summary>
    /// One grid cell: its id, world centre, room ids and, when built by EditMapBlock, its collider
    /// component.
    /// </summary>
    public class BuildingBlock
    {
        public int id;
        public Vector3 centerPos;
        public IntList roomIds;
        private BlockBoxCollider blockBoxCollider;

        /// <summary>
        /// Sets the link both ways, so the collider can add rooms to this block.
        /// </summary>
        public void SetBlockBoxCollider(BlockBoxCollider InBlockBoxCollider)
        {
            blockBoxCollider = InBlockBoxCollider;
            blockBoxCollider.SetBuildingBlock(this);
        }

        /// <summary>
        /// Destroys the block's GameObject (with its collider) and drops the reference.
        /// </summary>
        public void Destroy()
        {
            if (blockBoxCollider != null)
            {
                UnityEngine.Object.Destroy(blockBoxCollider.gameObject);
                blockBoxCollider = null;
            }
        }
    }

    /// <summary>
    /// Adds to its block the room id of each registered cube whose collider enters it.
    /// </summary>
    public class BlockBoxCollider : MonoBehaviour
    {
        private BoxCollider _boxCollider;
        private BuildingBlock _buildingBlock;

        public void SetBuildingBlock(BuildingBlock buildingBlock)
        {
            _buildingBlock = buildingBlock;
        }

        void Awake()
        {
            _boxCollider = gameObject.GetComponent<BoxCollider>();
            if (null == _boxCollider)
            {
                _boxCollider = gameObject.AddComponent<BoxCollider>();
            }
            // Collider is BoxWidth by BoxHeight with depth 1000 along its local z.
            _boxCollider.size = new Vector3(Singleton<BuildBlockControl>.Instance.BoxWidth, Singleton<BuildBlockControl>.Instance.BoxHeight, 1000);
        }

        void OnTriggerEnter(Collider other)
        {
            if (_buildingBlock != null)
            {
                // -1 marks an object missing from CubeMap, so only ids of 0 or more are added,
                // once per block.
                int roomId = -1;
                if (Singleton<BuildBlockControl>.Instance.CubeMap.contains(other.gameObject))
                {
                    roomId = Singleton<BuildBlockControl>.Instance.CubeMap.get(other.gameObject);
                }
                if (roomId > -1 && !_buildingBlock.roomIds.contains(roomId))
                {
                    _buildingBlock.roomIds.add(roomId);
                }
            }
        }
    }
}
