/*
 * Keeps a resumable snapshot of a jam clear level in player save storage, as JSON under one key.
 * SaveLevel flattens the live grid and the eliminate area into serializable records, then passes
 * them with storage, status, prop counts and revoke queue to Save, which writes the whole schema.
 * LoadJamSaveData reads the snapshot back. The getters return what was loaded, with prop counts
 * and the revoke queue as fresh copies. ClearSaveData wipes the snapshot, and IsVaild and
 * IsCurrentLevel tell callers whether one may be resumed. LoadJamSaveData or Save must run before
 * the methods that read _saveData.
 */
using System;
using System.Collections.Generic;
using Hotfix;
using Newtonsoft.Json;
using ShineEngine;
using UnityEngine;
using static Hotfix.JamClearActivityManager;

namespace hotfix
{
    /// <summary>
    /// 社区活动3消迷局 恢复控制
    /// </summary>
    public class JamRestoreControl
    {
        // 本地缓存的key
        private const string JamSaveKey = "JamSaveKey";
        
        /// <summary>
        /// Built once by GetJsonSetting and reused for every serialize and deserialize call.
        /// </summary>
        private JsonSerializerSettings _setting;

        /// <summary>
        /// 存档数据
        /// </summary>
        private JamClearLevelArchiveSchema _saveData;

        public void LoadJamSaveData()
        {
            try
            {
                var saveStr = HGameC.playerSave.getString(JamSaveKey);
                if (!string.IsNullOrEmpty(saveStr))
                {
                    _saveData = JsonConvert.DeserializeObject<JamClearLevelArchiveSchema>(saveStr, GetJsonSetting());
                }
            }
            catch (Exception e)
            {
                // A parse failure is logged and not rethrown, so a corrupt snapshot is skipped
                // instead of breaking loading.
                Ctrl.errorLog("jam：数据解析错误，不再进行恢复!", e.ToString());
            }
            finally
            {
                // Runs in every case, so _saveData is never null after this method; an empty or
                // unparsable save becomes a fresh schema.
                if (_saveData == null)
                {
                    _saveData = new JamClearLevelArchiveSchema();
                }
            }
        }

        public void SaveLevel(int levelIndex, JamClearGrid[][] gridMap, List<JamData> eliminateAreaList,List<int> storageAreaList, int statue, Dictionary<int, int> usePorp
            ,List<Dictionary<RevokePropActionType, List<UseAction>>> revokeQueue)
        {
            List<GridData> elements = new List<GridData>(16);
            // Walks the full grid size reported by the level manager, so gridMap must have at
            // least that many rows and columns.
            for (int i = 0; i < Singleton<JamClearActivityManager>.Instance.levelManager.GetMaxX(); i++)
            {
                for (int j = 0; j < Singleton<JamClearActivityManager>.Instance.levelManager.GetMaxY(); j++)
                {
                    var grid = gridMap[i][j];
                    if (grid != null)
                    {
                        var type = ElementTypeToConfigElementType((ElementType) grid.element.gridData.Type);
                        // Null cells, walls and any element type that the mapping turns into None
                        // are not saved.
                        if (type != ConfigElementType.None && type != ConfigElementType.Wall)
                        {
                            GridData data = new GridData();
                            // Stored coordinates are 1-based: the cell at array index [0][2] is
                            // written as X 1, Y 3.
                            data.X = i + 1;
                            data.Y = j + 1;
                            data.Type = (int) type;
                            // Each type stores only the extra fields it needs. Empty and
                            // MysteryMerchant keep only position and type.
                            if (data.Type == (int) ConfigElementType.Jam)
                            {
                                data.AssetType = grid.element.GetChildType();
                            }
                            else if (data.Type == (int) ConfigElementType.Box)
                            {
                                data.JamAssetType = grid.element.gridData.JamAssetType;
                            }
                            else if (data.Type == (int) ConfigElementType.Warehouse)
                            {
                                data.Towards = grid.element.gridData.Towards;
                                data.JamAssetTypeList = grid.element.gridData.JamAssetTypeList;
                            }
                            else if (data.Type == (int) ConfigElementType.Bolt)
                            {
                                data.Towards = grid.element.gridData.Towards;
                            }
                            else if (data.Type == (int) ConfigElementType.Key)
                            {
                                data.KeyType = grid.element.gridData.KeyType;
                            }
                            else if (data.Type == (int) ConfigElementType.Lock)
                            {
                                data.LockType = grid.element.gridData.LockType;
                            }

                            elements.Add(data);
                        }
                    }
                }
            }

            List<JamLocalData> eliminateAreaElements = new List<JamLocalData>();
            // At most seven eliminate area entries are saved: with nine entries only the first
            // seven are kept, and with three the loop stops after three. Only each entry's id and
            // jamType are kept.
            for (int i = 0; i < 7; i++)
            {
                if (i >= eliminateAreaList.Count) //不存在
                {
                    break;
                }

                var entity = eliminateAreaList[i];
                JamLocalData data = new JamLocalData();
                data.id = entity.id;
                data.jamType = entity.jamType;
                eliminateAreaElements.Add(data);
            }
            
            Save(levelIndex, elements, eliminateAreaElements,storageAreaList, statue, usePorp, revokeQueue);
        }
        
       /// <summary>
       /// Maps runtime element types to the config types used in the snapshot. BoltMiddle becomes
       /// Bolt, and any type not listed here becomes None.
       /// </summary>
       public ConfigElementType ElementTypeToConfigElementType(ElementType elementType)
        {
            if (elementType == ElementType.Jam)
            {
                return ConfigElementType.Jam;
            }
            else if (elementType == ElementType.Box)
            {
                return ConfigElementType.Box;
            }
            else if (elementType == ElementType.Warehouse)
            {
                return ConfigElementType.Warehouse;
            }
            else if (elementType == ElementType.BoltMiddle)
            {
                return ConfigElementType.Bolt;
            }
            else if (elementType == ElementType.Key)
            {
                return ConfigElementType.Key;
            }
            else if (elementType == ElementType.Empty)
            {
                return ConfigElementType.Empty;
            }else if (elementType == ElementType.Lock)
            {
                return ConfigElementType.Lock;
            }
            else if (elementType == ElementType.MysteryMerchant)
            {
                return ConfigElementType.MysteryMerchant;
            }

            return ConfigElementType.None;
        }

        public void Save(int levelIndex, List<GridData> elementList, List<JamLocalData> eliminateAreaList,List<int> storageAreaElements, int statue, Dictionary<int, int> usePorp
            ,List<Dictionary<RevokePropActionType, List<UseAction>>> revokeQueue)
        {
            if (_saveData == null)
            {
                _saveData = new JamClearLevelArchiveSchema();
            }

            _saveData.levelId = levelIndex;
            // The lists and the prop dictionary are stored by reference, not copied, and are
            // serialized as they stand at this call.
            _saveData.elements = elementList;
            _saveData.eliminateAreaElements = eliminateAreaList;
            _saveData.storageAreaElements = storageAreaElements;
            _saveData.statue = statue;
            _saveData.PropUseCount = usePorp;
            
            //撤回队列
            if (_saveData.revokeQueue == null)
            {
                _saveData.revokeQueue = new List<Dictionary<RevokePropActionType, List<UseAction>>>();
            }
            // CopyData replaces the stored list's entries, but the dictionaries inside are shared
            // with the caller, not cloned.
            CopyData(_saveData.revokeQueue, revokeQueue);
            
            // Every Save rewrites the whole snapshot string and logs it.
            string dataStr = JsonConvert.SerializeObject(_saveData, GetJsonSetting());
            Ctrl.localLog("JamRestoreControl--" + dataStr);
            HGameC.playerSave.setString(JamSaveKey, dataStr);
        }

        /// <summary>
        /// 清除恢复记录，通关时调用
        /// </summary>
        public void ClearSaveData()
        {
            // levelId -1 makes IsVaild return false from now on.
            _saveData.levelId = -1;
            if (_saveData.elements!=null)
            {
                _saveData.elements.Clear();
            }

            if (_saveData.eliminateAreaElements!=null)
            {
                _saveData.eliminateAreaElements.Clear();
            }

            if (_saveData.storageAreaElements!=null)
            {
                _saveData.storageAreaElements.Clear();
            }
            Ctrl.localLog("JamRestoreControl--清除记录快照");
            // An empty string makes the next LoadJamSaveData skip parsing and start with a fresh
            // schema.
            HGameC.playerSave.setString(JamSaveKey, "");
            _saveData = new JamClearLevelArchiveSchema();
        }

        private JsonSerializerSettings GetJsonSetting()
        {
            if (_setting != null)
            {
                return _setting;
            }

            JsonSerializerSettings setting = new JsonSerializerSettings();
            // Fields equal to their default or null are left out of the JSON; on load such fields
            // come back with their defaults.
            setting.DefaultValueHandling = DefaultValueHandling.Ignore;
            setting.NullValueHandling = NullValueHandling.Ignore;
            _setting = setting;
            return setting;
        }

        /// <summary>
        /// 存储是否可用
        /// </summary>
        public bool IsVaild()
        {
            // Only positive level IDs count as resumable, so both 0 and the -1 set by
            // ClearSaveData mean there is no snapshot.
            return _saveData.levelId > 0;
        }

        /// <summary>
        /// 是否当前关卡
        /// </summary>
        /// <param name="levelId"></param>
        /// <returns></returns>
        public bool IsCurrentLevel(int levelId)
        {
            return IsVaild() && _saveData.levelId == levelId;
        }

        /// <summary>
        /// This getter and the two area getters below return the stored lists themselves, not
        /// copies.
        /// </summary>
        public List<GridData> GetElements()
        {
            return _saveData.elements;
        }
        
        //消除区
        public List<JamLocalData> GetEliminateAreaElements()
        {
            return _saveData.eliminateAreaElements;
        }

        //仓库格子
        public List<int> GetStorageAreaElements()
        {
            return _saveData.storageAreaElements;
        }

       //游戏状态
        public int GetStatue()
        {
            return _saveData.statue;
        }

        public Dictionary<int, int> GetUseItem()
        {
            // Returns a new dictionary, so callers can change counts without touching the
            // snapshot; it is empty when no prop counts were saved.
            Dictionary<int, int> useItem = new Dictionary<int, int>();
            if (_saveData.PropUseCount != null)
            {
                foreach (var item  in _saveData.PropUseCount)
                {
                    useItem.Add(item.Key,item.Value);
                }
            }
            
            return useItem;
        }


        /// <summary>
        /// Clears saveData, then appends each dictionary of newData in order; the dictionaries are
        /// the same objects, not copies.
        /// </summary>
        public void CopyData(List<Dictionary<RevokePropActionType, List<UseAction>>> saveData, List<Dictionary<RevokePropActionType, List<UseAction>>> newData)
        {
            saveData.Clear();
            for (int i = 0; i < newData.Count; i++)
            {
                Dictionary<RevokePropActionType, List<UseAction>> data = newData[i];
                saveData.Add(data);
            }
        }

        /// <summary>
        /// 获取撤回相关
        /// </summary>
        /// <returns></returns>
        public List<Dictionary<RevokePropActionType, List<UseAction>>> GetRevokeQueue()
        {
            // Builds a deep copy, so changes made to the returned queue or its actions do not
            // reach the stored queue.
            List<Dictionary<RevokePropActionType, List<UseAction>>> revokeQueue = new List<Dictionary<RevokePropActionType, List<UseAction>>>();
            for (int i = 0; i < _saveData.revokeQueue.Count; i++)
            {
                Dictionary<RevokePropActionType, List<UseAction>> dirAction = new Dictionary<RevokePropActionType, List<UseAction>>();
                revokeQueue.Add(dirAction);
                // Only keys from 1 up to Shuffle are copied, in ascending order; a stored key
                // outside that range is dropped.
                for (int j = 1; j <= (int)RevokePropActionType.Shuffle; j++)
                {
                    if (_saveData.revokeQueue[i].TryGetValue((RevokePropActionType) j, out List<UseAction> queue))
                    {
                        List<UseAction> queueCopy = new List<UseAction>();
                        dirAction.Add((RevokePropActionType) j,queueCopy);
                        for (int z = 0; z < queue.Count; z++)
                        {
                            var action = queue[z];
                            // Only these five fields are copied into each new UseAction.
                            queueCopy.Add(new UseAction()
                            {
                                eliminateEntityId = action.eliminateEntityId,
                                xPos = action.xPos,
                                yPos = action.yPos,
                                warehouseGridX = action.warehouseGridX,
                                warehouseGridY = action.warehouseGridY,
                            });
                        }
                    }
                    
                }
            }
            return revokeQueue;
        }
    }
}
