/*
 * Serializable data shapes for the block-clearing level: JamLocalData holds one block's id and
 * type, and JamClearLevelArchiveSchema gathers a saved level's id, status, grid, eliminate-area
 * and storage-area contents, prop use counts and undo queue.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using Game;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using HotfixAndMainCommonCode;

namespace Hotfix
{
    // 消消块 运行时数据
    [Serializable]
    public class JamLocalData
    {
        public int id;
        public int jamType;
    }

    // 存档的消消块
    [Serializable]
    public class JamClearLevelArchiveSchema
    {
        public int levelId;
        public int statue;
        public List<GridData> elements;
        public List<JamLocalData> eliminateAreaElements;
        public List<int> storageAreaElements;
        public Dictionary<int, int> PropUseCount;
        public List<Dictionary<RevokePropActionType, List<UseAction>>> revokeQueue;
    }

}
