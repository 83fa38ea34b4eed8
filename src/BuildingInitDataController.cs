/*
 * Builds the building start-up state from player task progress and keeps separate stores for the
 * main building, each sub-map, the current DLC and the current adventure. Loading replays configs
 * in a fixed order: the base step (id 0, progress 0), then every step of each completed task in
 * ascending id order, then the reached steps of each accepted task. Setting m_currentDlcId or
 * m_currentAdventureId before loading sends both the parsing and GetBuildingInitDataByType to that
 * scope's store. Stores are created on demand per data type.
 */
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 根据任务进度决定建筑初始显示
/// </summary>
public class BuildingInitDataController : Singleton<BuildingInitDataController>
{
    /// <summary>
    /// Main-building stores by data type, filled lazily by GetBuildingInitDataByType.
    /// </summary>
    private Dictionary<int , BuildingInitDataBase> m_buildInitDatas = new Dictionary<int , BuildingInitDataBase>();

    /// <summary>
    /// One type-to-store dictionary per sub-map id, so each sub-map keeps its own state.
    /// </summary>
    private IntObjectMap<Dictionary<int , BuildingInitDataBase>> m_subMapBuildInitMap = new IntObjectMap<Dictionary<int , BuildingInitDataBase>>();

    private Dictionary<int , BuildingInitDataBase> m_dlcInitDatas = new Dictionary<int , BuildingInitDataBase>();

    private Dictionary<int , BuildingInitDataBase> m_adventureInitDatas = new Dictionary<int , BuildingInitDataBase>();

    /// <summary>
    /// -1 means no DLC is active; any value above 0 sends lookups to m_dlcInitDatas.
    /// </summary>
    public int m_currentDlcId = -1;

    public int m_currentAdventureId = -1;

    /// <summary>
    ///     第一次进游戏，初始化
    /// </summary>
    public void Init()
    {
        // Init runs once: the main store fills up during the first load, so later calls return
        // here.
        if (m_buildInitDatas.Count > 0)
        {
            return;
        }
        
        BuildingPartData partData = HGameC.player.building.getGPartData();
        // Passing -1 sends completed tasks through the normal task config branch of LoadInitData.
        LoadInitData(partData.completeSets, partData.acceptTasks,-1);
    }

    /// <summary>
    ///     加载建筑初始化完成接取任务数据
    /// </summary>
    public void LoadSubMapInitData()
    {
        BuildingPartData partData = HGameC.player.building.getGPartData();
        LoadSubMapInitData(partData.completeSets, partData.acceptTasks);
    }

    public void LoadDlcInitData(int dlcId)
    {
        // Loading the same DLC again is skipped, so its state is not replayed twice.
        if(m_currentDlcId == dlcId)
            return;
        // Set before loading so that every ParseData call and store lookup during the load goes to
        // the DLC store.
        m_currentDlcId = dlcId;
        DlcItemData dlcItemData = HGameC.player.dlc.getDlcData(dlcId);
        LoadInitData(dlcItemData.completeSets, dlcItemData.acceptTasks,dlcId);
    }

    public void QuitDlc()
    {
        m_dlcInitDatas.Clear();
        m_currentDlcId = -1;
    }

    public void LoadAdventureInitData(int advId)
    {
        if (m_currentAdventureId == advId)
        { 
            return;
        }

        // The id is set first so that the stores filled by the adventure load resolve to
        // m_adventureInitDatas.
        m_currentAdventureId = advId;
        Singleton<AdventureControl>.Instance.LoadAllBuildingInitData();
    }


    public void QuitAdventure()
    {
        m_adventureInitDatas.Clear();
        m_currentAdventureId = -1;
    }


    /// <summary>
    /// 加载子地图初始数据
    /// </summary>
    /// <param name="completeSets"></param>
    /// <param name="acceptTasks"></param>
    public void LoadSubMapInitData(IntSet completeSets, IntIntMap acceptTasks)
    {
        // Key 0 is always processed first as the base step; it is removed from the task keys so it
        // is not replayed twice.
        var keys = completeSets.getKeys();
        List<int> allKeys = new List<int>(completeSets.Count + 2);
        allKeys.Add(0);
        for (int i = 0; i < keys.Length; i++)
        {
            if (keys[i] != 0)
            {
                allKeys.Add(keys[i]);
            }
        }
        // Ascending order makes later task ids override earlier ones. Order matters because
        // refreshType 1 and 2 wipe what earlier steps set.
        allKeys.Sort();
        for (int i = 0; i < allKeys.Count; i++)
        {
            int id = allKeys[i];
            if (id == 0)
            {
                BuildingInitDataParseFactory.ParseData(0 , 0);
            }
            else
            {
                GBuildingTaskConfig gBuildingTaskConfig = GBuildingTaskConfig.getG(id);
                if (gBuildingTaskConfig!=null)
                {
                    // A completed task replays each of its steps, one per buildingID2s entry;
                    // tasks without config are skipped.
                    var len = gBuildingTaskConfig.buildingID2s.Length;
                    for (int j = 0; j < len; j++)
                    {
                        BuildingInitDataParseFactory.ParseData(id , j);
                    }
                }
            }
        }
    
        //接取部分
        acceptTasks.forEach((id, progress) =>
        {
            // Replays steps 0 to progress-1; for example, progress 3 parses steps 0, 1 and 2. Zero
            // or negative progress adds nothing.
            if (progress > 0)
            {
                for (int i = 0; i < progress; i++)
                {
                    BuildingInitDataParseFactory.ParseData(id , i);
                }
            }
        });
    }

    /// <summary>
    /// 加载初始化数据
    /// </summary>
    /// <param name="completeSets"></param>
    /// <param name="acceptTasks"></param>
    private void LoadInitData(IntSet completeSets, IntIntMap acceptTasks,int dlcId)
    {
        var keys = completeSets.getKeys();
        List<int> allKeys = new List<int>(completeSets.Count + 2);
        allKeys.Add(0);
        for (int i = 0; i < keys.Length; i++)
        {
            if (keys[i] != 0)
            {
                allKeys.Add(keys[i]);
            }
        }
        allKeys.Sort();
        for (int i = 0; i < allKeys.Count; i++)
        {
            int id = allKeys[i];
            if (id == 0)
            {
                BuildingInitDataParseFactory.ParseData(0 , 0);
            }
            else
            {
                // A positive dlcId reads step counts from the DLC task config and parses through
                // ParseDlcData. The base step and accepted tasks still go through ParseData, which
                // sends them to the DLC parser because m_currentDlcId is already set.
                if (dlcId <= 0)
                {
                    GBuildingTaskConfig gBuildingTaskConfig = GBuildingTaskConfig.getG(id);
                    if (gBuildingTaskConfig!=null)
                    {
                        var len = gBuildingTaskConfig.buildingID2s.Length;
                        for (int j = 0; j < len; j++)
                        {
                            BuildingInitDataParseFactory.ParseData(id , j);
                        }
                    }
                }
                else
                {
                    GBuildingDlcTaskConfig gBuildingTaskConfig = GBuildingDlcTaskConfig.getG(id);
                    if (gBuildingTaskConfig!=null)
                    {
                        var len = gBuildingTaskConfig.buildingID2s.Length;
                        for (int j = 0; j < len; j++)
                        {
                            BuildingInitDataParseFactory.ParseDlcData(id , j);
                        }
                    }
                }
            }
        }
    
        //接取部分
        acceptTasks.forEach((id, progress) =>
        {
            if (progress > 0)
            {
                for (int i = 0; i < progress; i++)
                {
                    BuildingInitDataParseFactory.ParseData(id , i);
                }
            }
        });
    }

    /// <summary>
    /// 通过类型，获取初始化数据的
    /// </summary>
    public BuildingInitDataBase GetBuildingInitDataByType(int type)
    {
        // Priority is DLC, then adventure, then the current sub-map (by game state), then the main
        // building. Each branch creates and caches a store for the type on first request.
        if (m_currentDlcId > 0)
        {
            if (m_dlcInitDatas.ContainsKey(type))
            {
                return m_dlcInitDatas[type];
            }
            else
            {
                var dataBase = CreateBuildingInitData(type);
                m_dlcInitDatas.Add(type, dataBase);
                return dataBase;
            }
        }

        if (m_currentAdventureId > 0)
        {
            if (m_adventureInitDatas.ContainsKey(type))
            {
                return m_adventureInitDatas[type];
            }
            else
            {
                var dataBase = CreateBuildingInitData(type);
                m_adventureInitDatas.Add(type, dataBase);
                return dataBase;
            }
        }
        
        //处理一下子地图建筑初始的逻辑
        if (Singleton<GameStateMachine>.Instance.CurrentState == GameState.SubMap)
        {
            var id = GGlobal.subMapId;
            if (!m_subMapBuildInitMap.contains(id))
            {
                m_subMapBuildInitMap.put(id , new Dictionary<int , BuildingInitDataBase>());
            }

            var subDic = m_subMapBuildInitMap.get(id);
            if (subDic.ContainsKey(type))
            {
                return subDic[type];    
            }
            var dataBase = CreateBuildingInitData(type);
            subDic.Add(type , dataBase);
            return dataBase;
        }
        if (m_buildInitDatas.ContainsKey(type))
        {
            return m_buildInitDatas[type];    
        }
        // An unknown type caches and returns null.
        var dataBase2 = CreateBuildingInitData(type);
        m_buildInitDatas.Add(type , dataBase2);
        return dataBase2;
    }

    /// <summary>
    /// 通过  类型
    ///  玩家完成部分
    ///  玩家正在进行部分
    /// </summary>
    public void RefreshBuildingInitData(int taskId, int taskIndex)
    {
        // Applies one step incrementally on top of the current state, in whichever scope is
        // active.
        BuildingInitDataParseFactory.ParseData(taskId , taskIndex);
    }
    
    
    
    
    

    /// <summary>
    /// 清除某个类型的初始化数据
    /// </summary>
    public void ClearBuildingDataByType(int type)
    {
        // Looks only in the main-building store, not in DLC, adventure or sub-map stores.
        if(!m_buildInitDatas.ContainsKey(type))
            return;
        m_buildInitDatas[type].Clear();
    }

    /// <summary>
    /// Type numbers 1 to 5 pick the store class; any other value returns null.
    /// </summary>
    public BuildingInitDataBase CreateBuildingInitData(int type)
    {
        switch (type)
        {
            case  1:
                return new BuildingInitDataMainNpc();
            case  2:
                return new BuildingInitDataNpcStatus();
            case  3:
                return new BuildingInitDataRoomData();
            case  4:
                return new BuildingInitDataBuildItemData();
            case  5:
                return new BuildingInitDataNpcAI();
        }
        return null;
    }

    /// <summary>
    /// Resets the main, DLC and adventure stores and both scope ids; the sub-map stores are not
    /// touched here.
    /// </summary>
    public void Clear()
    {
        m_buildInitDatas.Clear();
        m_dlcInitDatas.Clear();
        m_currentDlcId = -1;
        m_adventureInitDatas.Clear();
        m_currentAdventureId = -1;
    }
}
