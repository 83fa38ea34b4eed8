/*
 * Keeps the logical contents of the eliminate area: a list of at most seven JamData slots, each
 * with its own id. An entering jam is either appended or, when two of its type are already
 * present, cleared with them as a triple. In both cases the caller gets the new id and the ids to
 * clear. Init rebuilds the list from saved entries, continues the id counter past the largest
 * saved id, and hands the list and clearAreaObjList to a new view module. For that reason
 * clearAreaObjList has to be set, for example by OnEventUILoaded, before Init.
 */
using System.Collections.Generic;
using UnityEngine;
using Hotfix;

public class JamClearEliminateModule
{
    /// <summary>
    /// 消除区域格子数
    /// </summary>
    private int eliminateGridCount = 7;

    /// <summary>
    /// 当前消除实体Id
    /// </summary>
    private int nextEntityId = 1;
    
    /// <summary>
    /// 消除区域数据
    /// </summary>
    private List<JamData> eliminateAreaList;

    /// <summary>
    /// 视图模块
    /// </summary>
    public JamClearEliminateViewModule viewModule;

    /// <summary>
    /// 消除爆箱物件列表
    /// </summary>
    public List<Transform> clearAreaObjList;
    
    /// <summary>
    /// A null saved list leaves the counter at 1 and an empty one gives 2. Saved ids 3 and 7 give
    /// 8.
    /// </summary>
    public void Init(List<JamLocalData> archiveClearAreaList)
    {
        nextEntityId = 1;
        eliminateAreaList = new List<JamData>();
        if (archiveClearAreaList != null)
        {
            for (int i = 0; i < archiveClearAreaList.Count; i++)
            {
                if (archiveClearAreaList[i].id > nextEntityId)
                {
                    nextEntityId = archiveClearAreaList[i].id;
                }
                // Restored entries carry only id and jamType; path, object and storage flag stay
                // at their defaults.
                eliminateAreaList.Add(new JamData(){id = archiveClearAreaList[i].id, jamType = archiveClearAreaList[i].jamType});
            }
            
            nextEntityId++;
        }

        viewModule = new JamClearEliminateViewModule();
        viewModule.Init(eliminateAreaList, clearAreaObjList);
    }

    /// <summary>
    /// Both members are null-checked, so this can run before Init or twice.
    /// </summary>
    public void Release()
    {
        if (eliminateAreaList != null)
        {
            eliminateAreaList.Clear();
        }

        if (viewModule != null)
        {
            viewModule.Release();
        }

        viewModule = null;
        eliminateAreaList = null;
    }
    
    public void OnEventUILoaded(List<Transform> clearAreaObjList)
    {
        this.clearAreaObjList = clearAreaObjList;
    }

    public List<JamData> GetEliminateAreaList()
    {
        return eliminateAreaList;
    }

    public int GetEliminateAreaCount()
    {
        return eliminateAreaList.Count;
    }

    /// <summary>
    /// Seven minus the occupied slots; for example, five entries leave 2.
    /// </summary>
    public int GetRemainSpace()
    {
        return eliminateGridCount - eliminateAreaList.Count;
    }

    public bool IsJamInEliminateArea(int eliminateEntityId)
    {
        for (int i = 0; i < eliminateAreaList.Count; i++)
        {
            if (eliminateAreaList[i].id == eliminateEntityId)
            {
                return true;
            }
        }

        return false;
    }

    public bool IsEliminateAreaCanPut()
    {
        return eliminateAreaList.Count < eliminateGridCount;
    }
    
    /// <summary>
    /// 物件从场景内进入消除区
    /// </summary>
    public (bool, int, List<int>) ElementEnterEliminateAreaFormGround(JamClearElementBase element)
    {
        // A full area, a null element and a non-jam element each give (false, -1, null). Otherwise
        // the element's child type is used as the jam type.
        if (!IsEliminateAreaCanPut())
        {
            return (false, -1, null);
        }

        if (element == null)
        {
            return (false, -1, null);
        }

        if (element.type != JamClearActivityManager.ElementType.Jam)
        {
            return (false, -1, null);
        }

        return ElementEnterEliminateArea(element.GetChildType());
    }

    /// <summary>
    /// 物件从仓库中进入消除区
    /// </summary>
    public (bool, int, List<int>) ElementEnterEliminateAreaFormStorage(int jamType)
    {
        // The storage path checks only for room, since it already has a jam type.
        if (!IsEliminateAreaCanPut())
        {
            return (false, -1, null);
        }
        return ElementEnterEliminateArea(jamType);
    }
    
    /// <summary>
    /// Does not check room itself, so callers check it first; every call consumes a new id. The
    /// scan stops at the first two entries of the same type. For example, types [A,B,A,C] with A
    /// entering match indexes 0 and 2, the result is [newId, id at 2, id at 0], and the list
    /// becomes [B,C]. Removing from the higher index down keeps the lower index pointing at the
    /// right entry. Without a match the jam is appended and the id list is empty rather than null.
    /// </summary>
    public (bool, int, List<int>) ElementEnterEliminateArea(int jamType)
    {
        var data = new JamData();
        data.id = nextEntityId;
        data.jamType = jamType;
        nextEntityId++;
        var isEliminateReady = false;
        var eliminateCount = 0;
        var eliminateIndexList = new List<int>(8);
        var eliminateIdList = new List<int>(8);
        for (int i = 0; i < eliminateAreaList.Count; i++)
        {
            if (eliminateAreaList[i].jamType == data.jamType)
            {
                eliminateCount++;
                eliminateIndexList.Add(i);
                if (eliminateCount == 2)
                {
                    isEliminateReady = true;
                    break;
                }
            }
        }

        if (!isEliminateReady)
        {
            eliminateAreaList.Add(data);
        }
        else
        {
            eliminateIdList.Add(data.id);
            for (int i = eliminateIndexList.Count - 1; i >= 0; i--)
            {
                eliminateIdList.Add(eliminateAreaList[eliminateIndexList[i]].id);
                eliminateAreaList.RemoveAt(eliminateIndexList[i]);
            }
        }

        return (true, data.id, eliminateIdList);
    }

    /// <summary>
    /// A miss still returns true, so only the -1 type tells it apart from a removal.
    /// </summary>
    public (bool, int) ElementExitEliminateArea(int eliminateEntityId)
    {
        for (int i = 0; i < eliminateAreaList.Count; i++)
        {
            var jamData = eliminateAreaList[i];
            if (jamData.id == eliminateEntityId)
            {
                eliminateAreaList.RemoveAt(i);
                return (true, jamData.jamType);
            }
        }

        return (true, -1);
    }

    /// <summary>
    /// Returns the slot just after the first run of jamType entries once another type follows it,
    /// or the list end when it is reached first. For example, [A,A,B] with A gives 2 and [B,C] with
    /// A gives 2. A full list gives -1 unless a run of the type is followed by another type.
    /// </summary>
    private int GetNewJamIndexInEliminateArea(int jamType)
    {
        var sameTypeLastIndex = -1;
        for (int i = 0; i < eliminateGridCount; i++)
        {
            if (eliminateAreaList.Count == i)
            {
                return i;
            }

            if (eliminateAreaList[i].jamType == jamType)
            {
                sameTypeLastIndex = i;
                continue;
            }

            if (sameTypeLastIndex >= 0)
            {
                return sameTypeLastIndex + 1;
            }
        }

        return -1;
    }
}
