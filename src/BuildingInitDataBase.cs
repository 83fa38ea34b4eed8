/*
 * Holds the building start-up state that task configs describe, with one store class per data
 * kind: NPC visibility, behaviour and AI flags, main NPC ids, room-to-NPC assignments and
 * build-item visibility. Each store applies a GBuildingInitDataConfig in RefreshData, reading rows
 * of two ints from param_int_0 (and from param_int_2 for behaviours) and dropping any row of
 * another length. The refreshType value chooses between merging into the current state, clearing
 * and then applying, or only clearing. Stores create entries on first lookup, so later configs
 * overwrite fields of earlier ones one at a time.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 初始化数据基类
/// </summary>
public  abstract class BuildingInitDataBase
{
    //类型
    public int type;

    /// <summary>
    /// 3类型，刷新  重置避免
    /// </summary>
    /// <param name="refreshType"></param>
    public abstract void RefreshData( GBuildingInitDataConfig dataConfig,int refreshType );

    /// <summary>
    /// 清空数据
    /// </summary>
    public abstract void Clear();
}

/// <summary>
/// 建筑道具的初始化
/// </summary>
public class BuildingInitDataBuildItemData : BuildingInitDataBase
{
    /// <summary>
    /// Keyed by build id; entries are added on first write and removed only by Clear.
    /// </summary>
    private Dictionary<int , BuildingInitBuildItemStatus> buildStatusDic = new Dictionary<int , BuildingInitBuildItemStatus>();

    /// <summary>
    /// 获取建筑道具状态
    /// </summary>
    public BuildingInitBuildItemStatus GetData(int buildId)
    {
        if (buildStatusDic.ContainsKey(buildId))
        {
            return buildStatusDic[buildId];
        }

        // Returns null for an id that no config row and no SetData call has touched yet, so
        // callers must handle null.
        return null;
    }

    /// <summary>
    /// 设置建筑道具是否显示
    /// </summary>
    public void SetData(int buildId , bool isVisible)
    {
        // When SetData creates the entry, its buildId field stays 0 until a RefreshData row for
        // that id fills it in.
        var buildItemStatus = GetBuildStatusByBuildId(buildId);
        buildItemStatus.isVisible = isVisible;
    }

    /// <summary>
    /// Get-or-create, shared by SetData and RefreshData so both write to the same entry object.
    /// </summary>
    private BuildingInitBuildItemStatus GetBuildStatusByBuildId(int buildId)
    {
        if (buildStatusDic.ContainsKey(buildId))
        {
            return buildStatusDic[buildId];
        }

        var buildItemStatus = new BuildingInitBuildItemStatus();
        buildStatusDic.Add(buildId , buildItemStatus);
        return buildItemStatus;
    }


    /// <summary>
    /// refreshType
    /// 0=接取追加
    /// 1=完成重置
    /// 2=完成重置避免
    /// </summary>
    /// <param name="dataConfig"></param>
    /// <param name="refreshType"></param>
    public override void RefreshData(GBuildingInitDataConfig dataConfig , int refreshType)
    {
        // 0 keeps existing entries and merges, 1 clears and then applies this config, 2 clears and
        // applies nothing. Any other value falls through the switch and acts like 0.
        switch (refreshType)
        {
            case 0:
                break;
            case 1:
                Clear();
                break;
            case 2:
                Clear();
                return;
        }


        // Each row is {buildId, flag}; for example {1001, 1} marks build 1001 visible, and {1001,
        // 0} hides it.
        for (int i = 0; i < dataConfig.param_int_0.Length ; i++)
        {
            if(dataConfig.param_int_0[i].Length!=2)
                continue;
            int buildId  = dataConfig.param_int_0[i][0];
            bool isVisible  = dataConfig.param_int_0[i][1]==1;
            var buildItemStatus = GetBuildStatusByBuildId(buildId);
            buildItemStatus.buildId = buildId;
            buildItemStatus.isVisible = isVisible;
            // param_string is matched to rows by index, skipped rows included; when it is shorter,
            // the entry keeps its earlier spineAnimName.
            if(dataConfig.param_string.Length>i)
                buildItemStatus.spineAnimName = dataConfig.param_string[i];
        }
    }


    public override void Clear()
    {
        buildStatusDic.Clear();
    }
}

/// <summary>
/// 建筑道具的初始化
/// </summary>
public class BuildingInitBuildItemStatus
{
    // 建筑道具的值
    public int buildId;
    public bool isVisible;
    public string spineAnimName;
}

/// <summary>
/// 主要NPC
/// </summary>
public class BuildingInitDataMainNpc : BuildingInitDataBase
{
    //主要角色,会有一些特殊的表现
    public int[] npcIds;

    public BuildingInitDataMainNpc()
    {
        // Starts with the GGlobal.defaultMainNpc array itself (the same reference) until a config
        // replaces it.
        npcIds = GGlobal.defaultMainNpc;
    }
    
    /// <summary>
    /// Linear scan; returns false on an empty list.
    /// </summary>
    public bool IsMainHero(int npcId)
    {
        for (int i = 0; i < npcIds.Length; i++)
        {
            if (npcIds[i] == npcId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 0=接取追加
    /// 1=完成重置
    /// 2=完成重置避免
    /// </summary>
    /// <param name="dataConfig"></param>
    /// <param name="refreshType"></param>
    public override void RefreshData(GBuildingInitDataConfig dataConfig , int refreshType)
    {
        //refreshType = 2 清空，默认所有的都没有
        if (refreshType == 2)
        {
            // After type 2, IsMainHero is false for every id.
            npcIds = new int[0];
            return;
        }
        
        // An empty config leaves the current list as it is. For types 0 and 1 the first row
        // replaces the whole list and any later rows are ignored.
        if (dataConfig.param_int_0.Length==0)
            return;
        npcIds = dataConfig.param_int_0[0];
    }

    /// <summary>
    /// Does nothing, so clearing this type keeps the current main NPC list.
    /// </summary>
    public override void Clear()
    {
    }
}

/// <summary>
/// NPC AI 的初始化
/// </summary>
public class BuildingInitDataNpcAI : BuildingInitDataBase
{
    /// <summary>
    /// 0=接取追加
    /// 1=完成重置
    /// 2=完成重置避免
    /// </summary>
    /// <param name="dataConfig"></param>
    /// <param name="refreshType"></param>
    public override void RefreshData(GBuildingInitDataConfig dataConfig , int refreshType)
    {
        // Clear is empty here, so type 1 behaves like type 0 and type 2 changes nothing.
        switch (refreshType)
        {
            case 0:
                break;
            case 1:
                Clear();
                break;
            case 2:
                Clear();
                return;
        }


        for (int i = 0; i < dataConfig.param_int_0.Length ; i++)
        {
            if(dataConfig.param_int_0[i].Length!=2)
                continue;
            int npcId  = dataConfig.param_int_0[i][0];
            bool isVisible  = dataConfig.param_int_0[i][1]==1;

            // The flag is stored on the NPC status store (type 2) of whichever scope the
            // controller resolves at that moment, and entries are created for unknown NPCs. The
            // cast relies on CreateBuildingInitData returning BuildingInitDataNpcStatus for type
            // 2.
            var npcStatus = (BuildingInitDataNpcStatus)Singleton<BuildingInitDataController>.Instance.GetBuildingInitDataByType(2);
            var npcItemStatus = npcStatus.GetNpcStatusByNpcId(npcId);
            npcItemStatus.openAI = isVisible;
        }
    }


    public override void Clear()
    {

    }
}

/// <summary>
/// NPC 状态的初始化
/// </summary>
public class BuildingInitDataNpcStatus : BuildingInitDataBase
{
    //行为ID   跟着选择配置，和选择配置走

    private Dictionary<int , BuildingInitNpcStatus> m_npcStatusDic = new Dictionary<int , BuildingInitNpcStatus>();

    /// <summary>
    /// Exposes the live dictionary, not a copy.
    /// </summary>
    public Dictionary<int , BuildingInitNpcStatus> npcStatusDic
    {
        get { return m_npcStatusDic; }
    }

    /// <summary>
    /// 获取NPC状态
    /// </summary>
    public BuildingInitNpcStatus GetData(int npcId)
    {
        if (m_npcStatusDic.ContainsKey(npcId))
        {
            return m_npcStatusDic[npcId];
        }

        return null;
    }

    /// <summary>
    /// Hero ids start visible. A later Clear removes these defaults as well, and an entry created
    /// again afterwards starts hidden.
    /// </summary>
    public BuildingInitDataNpcStatus()
    {
        for (int i = 0; i < GGlobal.heroIds.Length; i++)
        {
            int heroId = GGlobal.heroIds[i];
            GetNpcStatusByNpcId(heroId).isVisible = true;
        }
    }

    public BuildingInitNpcStatus GetNpcStatusByNpcId(int npcId)
    {
        if (m_npcStatusDic.ContainsKey(npcId))
        {
            return m_npcStatusDic[npcId];
        }

        var buildItemStatus = new BuildingInitNpcStatus();
        m_npcStatusDic.Add(npcId , buildItemStatus);
        return buildItemStatus;
    }

    /// <summary>
    /// refreshType
    /// 0=接取追加
    /// 1=完成重置
    /// 2=完成重置避免
    /// </summary>
    /// <param name="dataConfig"></param>
    /// <param name="refreshType"></param>
    public override void RefreshData(GBuildingInitDataConfig dataConfig , int refreshType)
    {
        switch (refreshType)
        {
            case 0:
                break;
            case 1:
                Clear();
                break;
            case 2:
                Clear();
                return;
        }

        //赋值
        for (int i = 0; i < dataConfig.param_int_0.Length ; i++)
        {
            // Rows of param_int_0 are {npcId, flag}, where 1 means visible.
            if(dataConfig.param_int_0[i].Length!=2)
                continue;

            int npcId = dataConfig.param_int_0[i][0];
            bool visible = dataConfig.param_int_0[i][1] == 1;
            GetNpcStatusByNpcId(npcId).isVisible = visible;
        }

        // Rows of param_int_2 are {npcId, behaviorId}. This runs after visibility, so an NPC can
        // get a behaviour without a visibility row.
        for (int i = 0; i < dataConfig.param_int_2.Length ; i++)
        {
            if(dataConfig.param_int_2[i].Length!=2)
                continue;
            int npcId = dataConfig.param_int_2[i][0];
            int bId = dataConfig.param_int_2[i][1];
            GetNpcStatusByNpcId(npcId).behaviorId = bId;
        }
    }
    
    public override void Clear()
    {
        m_npcStatusDic.Clear();
    }
}

/// <summary>
/// npc的状态，比如 位置,显示
/// </summary>
public class BuildingInitNpcStatus
{
    //是否显示
    public bool isVisible;

    //行为ID
    public int behaviorId;

    //是否开启AI
    public bool openAI;

    public BuildingInitNpcStatus()
    {
        isVisible = false;
        behaviorId = 0;
        // AI is on by default and is turned off only by an NPC AI row whose second value is not 1.
        openAI = true;
    }
}


/// <summary>
/// 房间信息
/// </summary>
public class BuildingInitDataRoomData : BuildingInitDataBase
{
    /// <summary>
    /// Keyed by room id, so each room holds at most one NPC.
    /// </summary>
    private Dictionary<int , BuildingInitRoomStatus> m_roomStatusDic = new Dictionary<int , BuildingInitRoomStatus>();

    public BuildingInitRoomStatus GetData(int roomId)
    {
        if (m_roomStatusDic.ContainsKey(roomId))
        {
            return m_roomStatusDic[roomId];
        }

        return null;
    }

    private BuildingInitRoomStatus GetRoomStatusByRoomId(int roomId)
    {
        if (m_roomStatusDic.ContainsKey(roomId))
        {
            return m_roomStatusDic[roomId];
        }

        var buildItemStatus = new BuildingInitRoomStatus();
        m_roomStatusDic.Add(roomId , buildItemStatus);
        return buildItemStatus;
    }

    public override void RefreshData(GBuildingInitDataConfig dataConfig , int refreshType)
    {
        switch (refreshType)
        {
            case 0:
                break;
            case 1:
                Clear();
                break;
            case 2:
                Clear();
                return;
        }


        // Rows are {npcId, roomId}. A later row for the same room overwrites its NPC, while one
        // NPC may be placed in several rooms.
        for (int i = 0; i < dataConfig.param_int_0.Length ; i++)
        {
            if(dataConfig.param_int_0[i].Length!=2)
                continue;
            int npcId  = dataConfig.param_int_0[i][0];
            int roomId  = dataConfig.param_int_0[i][1];
            var roomItemStatus = GetRoomStatusByRoomId(roomId);
            roomItemStatus.npcId = npcId;
            roomItemStatus.roomId = roomId;
        }
    }


    public override void Clear()
    {
        m_roomStatusDic.Clear();
    }
}

//房间状态
public class BuildingInitRoomStatus
{
    public int roomId;
    public int npcId;
}
/// <summary>
/// Constant group with its own numbering, separate from the data type keys that
/// CreateBuildingInitData switches on.
/// </summary>
public class BuildType
{
    public const int Item = 0;
    public const int Person = 1;
    public const int Room = 2;
    public const int DlcSceneRoom = 3;
    public const int DlcRoom = 4;
    public const int AdventureRoom = 5;
}
