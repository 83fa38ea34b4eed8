/*
 * Loads room prefabs through one BuildingAssetLoader per room id, instantiates each result once as
 * an inactive copy under the object tagged "objPool", and hands loader and instance to RoomEntity
 * objects. The two dictionaries share room id keys: a loader entry is added before loading starts,
 * but an instance entry only when the load returns a non-null object, so a room can have a loader
 * and no instance yet; code here then registers a callback on the loader instead.
 * PreLoadRoomEntity sets up the current task room and then queues item groups for neighbouring
 * rooms and wall items listed in GRoomLoadConfig.
 */
using System.Collections.Generic;
using UnityEngine;
using ShineEngine;

/// <summary>
/// 场景资源管理类
/// </summary>
public class RoomManager : Singleton<RoomManager>
{
    //房间加载器
    Dictionary<int, BuildingAssetLoader> roomLoaderDic = new Dictionary<int, BuildingAssetLoader>(8);
    //房间对象
    Dictionary<int, GameObject> m_roomGameObjectDic = new Dictionary<int, GameObject>(8);
    /// <summary>
    /// Cached pool root; filled lazily by ObjPoolObject.
    /// </summary>
    private GameObject m_objPoolObj;

    //获取对象池
    public GameObject ObjPoolObject
    {
        get
        {
            // The tag lookup runs again whenever the cached reference compares equal to null,
            // which in Unity includes a destroyed object.
            if (m_objPoolObj == null)
                m_objPoolObj = GameObject.FindGameObjectWithTag("objPool");
            return m_objPoolObj;
        }
    }

    //设置房间GameObject
    public void SetRoomGameObject(RoomEntity roomEntity, System.Action callback)
    {
        int roomId = roomEntity.RoomId;
        GBuildingMainConfig config = GBuildingMainConfig.getG(roomId);
        // LoadRoomById invokes this lambda immediately when a loader already exists for the id,
        // even if that loader has not finished, or after a fresh load returns a non-null object.
        LoadRoomById(roomId, config.prefab, () =>
        {
            // The indexer is safe here because LoadRoomById adds the loader entry before it starts
            // loading.
            roomEntity.SetRoomLoader(this.roomLoaderDic[roomEntity.RoomId]);
            // A missing instance means the load is still pending. Only on the first entry
            // (m_enterCount == 1) is a loader callback registered; otherwise the method returns
            // and neither the game object nor callback is set by this call.
            if (!this.m_roomGameObjectDic.ContainsKey(roomEntity.RoomId))
            {
                if (Singleton<BuildNewControl>.Instance.m_enterCount == 1)//第一次进游戏登陆需要同步加载
                {
                    this.roomLoaderDic[roomEntity.RoomId].AddCallBack((obj) =>
                    {
                        roomEntity.SetGameObject(this.m_roomGameObjectDic[roomEntity.RoomId]);
                        callback?.Invoke();
                    });
                }
                return;
            }         
            roomEntity.SetGameObject(this.m_roomGameObjectDic[roomEntity.RoomId]);
            callback?.Invoke();
        });
    }

    /// <summary>
    /// 从Manager中移除房间资源（Block_3已经回收了）
    /// </summary>
    public void RemoveRoomLoader(int id)
    {
        // Only drops the references; the pooled GameObject is neither destroyed nor deactivated,
        // and a later LoadRoomById for this id starts a new loader and a new instance.
        if (this.roomLoaderDic.ContainsKey(id))
        {
            this.roomLoaderDic.Remove(id);
        }
        if (this.m_roomGameObjectDic.ContainsKey(id))
        {
            this.m_roomGameObjectDic.Remove(id);
        }
    }

    //预加载房间场景的资源Bundle
    public void PreloadRoomBundle()
    {
        // These four controls are initialised before any room bundle load is started below.
        Singleton<DlcControl>.Instance.Init();
        Singleton<AdventureControl>.Instance.Init();
        Singleton<LteFbControl>.Instance.Init();
        Singleton<SubKlondikeRoomControl>.Instance.Init();
        GBuildingMainConfig.getGDic().forEach((int id, GBuildingMainConfig config) =>
        {
            // Only rooms whose config roomType is 3 are loaded here, with no completion callback.
            if (config.roomType == 3)
            {
                LoadRoomById(id, config.prefab);
            }
        });
    }

    /// <summary>
    /// The loader entry acts as the duplicate guard: a second call for the same id never loads
    /// again and runs its callback at once. If the load yields null, no instance is stored and the
    /// callback is not run, but the loader stays, so later calls still run their callbacks
    /// immediately.
    /// </summary>
    private void LoadRoomById(int id, string path, System.Action callback = null)
    {
        if (!this.roomLoaderDic.ContainsKey(id))
        {
            BuildingAssetLoader loader = new BuildingAssetLoader();
            this.roomLoaderDic.Add(id, loader);
            loader.LoadAsset(path, (obj) =>
            {
                if (obj != null)
                {
                    GameObject room = Object.Instantiate(obj) as GameObject;
                    // The copy starts inactive and is parented with worldPositionStays false, so
                    // it keeps its prefab local transform relative to the pool root.
                    room.SetActive(false);
                    room.transform.SetParent(this.ObjPoolObject.transform, false);
                    this.m_roomGameObjectDic.Add(id, room);
                    callback?.Invoke();
                }
            });
        }
        else
        {
            callback?.Invoke();
        }
    }

    /// <summary>
    /// Creates the room's entry on first mention and appends any positive id; a zero or negative id
    /// is skipped, so calling with (5, 12, 0) adds group 12 to room 5 and no garbage. Duplicate ids
    /// are not filtered.
    /// </summary>
    private void AddPreLoadItemGroup(int roomId, int itemGroupId, int garbageId, Dictionary<int, PreLoadRoomData> preLoadRoomGroup)
    {
        if (!preLoadRoomGroup.ContainsKey(roomId))
        {
            PreLoadRoomData config = new PreLoadRoomData();
            preLoadRoomGroup.Add(roomId, config);
        }
        if (itemGroupId > 0)
        {
            preLoadRoomGroup[roomId].groupArray.Add(itemGroupId);
        }
        if (garbageId > 0)
        {
            preLoadRoomGroup[roomId].garbageArray.Add(garbageId);
        }
    }


    //预加载房间场景的Entity数据
    public void PreLoadRoomEntity()
    {
        Singleton<BuildingInitDataController>.Instance.Init();
        // Each early return below clears isFast itself; on the normal path the private overload
        // clears it.
        int currentRoomId = HGameC.player.building.GetCurrentTaskRoom();

        GBuildingMainConfig config1 = GBuildingMainConfig.getG(currentRoomId);
        // Step_9 rooms skip preloading entirely.
        if(config1.roomType == (int)EBuildingRoomType.Step_9)//跳转子关卡需特殊处理
        {
            Singleton<BuildItemAssetManager>.Instance.isFast = false;
            return;
        }
        if (!this.roomLoaderDic.ContainsKey(currentRoomId))
        {
            Singleton<BuildItemAssetManager>.Instance.isFast = false;
            return;
        }
        // Loader present but instance not yet loaded: the work is deferred to the loader's
        // callback instead of being dropped.
        if (!this.m_roomGameObjectDic.ContainsKey(currentRoomId))//这种情况一般不存在，gameController会加载第一个
        {
            this.roomLoaderDic[currentRoomId].AddCallBack((obj) =>
            {
                PreLoadRoomEntity(currentRoomId);
            });
            return;
        }
        PreLoadRoomEntity(currentRoomId);
    }

    /// <summary>
    /// Expects both a loader and an instance for currentRoomId, as checked by the public overload.
    /// </summary>
    private void PreLoadRoomEntity(int currentRoomId)
    {
        IntObjectMap<BuildingData> buildingMap = HGameC.player.building.getHPartData().buildingMap;
        Singleton<BuildNewControl>.Instance.LoadRoomEntity(currentRoomId);
        RoomEntity roomEntity = Singleton<BuildNewControl>.Instance.GetRoomEntityById(currentRoomId);
        roomEntity.SetRoomLoader(this.roomLoaderDic[currentRoomId]);
        roomEntity.SetGameObject(this.m_roomGameObjectDic[currentRoomId]);
        roomEntity.LoadBuildItem();

        // For the current room's config, nearRoom[index] is paired with nearBuildIndex[index] and
        // nearGarbage[index]; a shorter inner array just contributes nothing. Example: nearRoom
        // {4, 6} with nearBuildIndex {{1, 2}} queues groups 1 and 2 for room 4 and no groups for
        // room 6.
        Dictionary<int, PreLoadRoomData> preLoadRoomGroup = new Dictionary<int, PreLoadRoomData>();
        //将当前房间相邻房间的物件加入预加载
        foreach (GRoomLoadConfig config in GRoomLoadConfig.getGDic())
        {
            int id = config.id;
            if (id == currentRoomId)
            {
                for (int index = 0; index < config.nearRoom.Length; index++)
                {
                    int nearRoomId = config.nearRoom[index];
                    if (index < config.nearBuildIndex.Length)
                    {
                        for (var i = 0; i < config.nearBuildIndex[index].Length; ++i)
                        {
                            AddPreLoadItemGroup(nearRoomId, config.nearBuildIndex[index][i], 0, preLoadRoomGroup);
                        }
                    }
                    if (index < config.nearGarbage.Length)
                    {
                        for (var i = 0; i < config.nearGarbage[index].Length; ++i)
                        {
                            AddPreLoadItemGroup(nearRoomId, 0, config.nearGarbage[index][i], preLoadRoomGroup);
                        }
                    }
                }
            }
            //将墙壁物件加入预加载table
            var roomId = config.id;
            // Wall item groups are queued for every configured room, not only the current room or
            // its neighbours.
            for (int jj = 0; jj < config.wallItemGroupIds.Length; jj++)
            {
                AddPreLoadItemGroup(roomId, config.wallItemGroupIds[jj], 0, preLoadRoomGroup);
            }
        }

        //预加载房间场景Entity
        foreach (var item in preLoadRoomGroup)
        {
            var roomId = item.Key;
            // Assumes every queued room already has a loader, from PreloadRoomBundle or an earlier
            // SetRoomGameObject; the indexer throws otherwise.
            RoomEntity roomEntity1 = Singleton<BuildNewControl>.Instance.CreateRoomEntity(roomId);
            roomEntity1.SetRoomLoader(this.roomLoaderDic[roomId]);
            // When the instance is not ready, both SetGameObject and group loading wait for the
            // loader callback; each iteration's item is captured separately.
            if (!m_roomGameObjectDic.ContainsKey(roomId))
            {
                this.roomLoaderDic[roomId].AddCallBack((obj) =>
                {
                    roomEntity1.SetGameObject(this.m_roomGameObjectDic[roomId]);
                    LoadRoomGroup(roomEntity1, roomId, buildingMap, item.Value);
                });
            }
            else
            {
                roomEntity1.SetGameObject(this.m_roomGameObjectDic[roomId]);
                LoadRoomGroup(roomEntity1, roomId, buildingMap, item.Value);
            }
        }

        // Cleared right after queuing, so deferred callbacks may run after isFast is already
        // false.
        Singleton<BuildItemAssetManager>.Instance.isFast = false;
    }

    /// <summary>
    /// With saved BuildingData, each group uses its saved item or else the group's default
    /// oldBuildItem, and garbage is placed only if it is in garbageSets. Without saved data,
    /// default items are used and garbage only if the room config lists it. Example: group 7 saved
    /// as 7003 places 7003; unsaved group 8 whose default is 0 places nothing. LoadBuildItem runs
    /// once at the end.
    /// </summary>
    private void LoadRoomGroup(RoomEntity roomEntity1, int roomId, IntObjectMap<BuildingData> buildingMap, PreLoadRoomData roomData)
    {
        //加载需要加载的部件
        if (buildingMap.contains(roomId))
        {
            BuildingData data = buildingMap.get(roomId);
            for (var i = 0; i < roomData.groupArray.Count; i++)
            {
                int itemId = 0;
                var groupId = roomData.groupArray[i];
                if (data.buildingGroupMap.contains(groupId))//存在部件组数据就加载，否则加载默认数据
                {
                    itemId = data.buildingGroupMap.get(groupId);
                }
                else
                {
                    itemId = GBuildingItemGroupConfig.getG(roomId, groupId).oldBuildItem;  //加载默认数据
                }
                if (itemId > 0)
                {
                    roomEntity1.SetBuildItem(itemId, false);
                }
            }
            for (var i = 0; i < roomData.garbageArray.Count; i++)
            {
                int itemId = roomData.garbageArray[i];
                if (data.garbageSets.contains(itemId))//存在垃圾物
                {
                    roomEntity1.SetBuildItem(itemId, true);
                }
            }
        }
        else//没数据则全加载默认物件
        {
            for (var i = 0; i < roomData.groupArray.Count; i++)
            {
                var groupId = roomData.groupArray[i];
                int itemId = GBuildingItemGroupConfig.getG(roomId, groupId).oldBuildItem;
                if (itemId > 0)
                {
                    roomEntity1.SetBuildItem(itemId, false);      //加载默认数据   
                }
            }
            for (var i = 0; i < roomData.garbageArray.Count; i++)
            {
                int itemId = roomData.garbageArray[i];
                GBuildingMainConfig config = GBuildingMainConfig.getG(roomId);
                for (int j = 0; j < config.garbageIDs.Length; j++)
                {
                    if (config.garbageIDs[j] == itemId)
                    {
                        roomEntity1.SetBuildItem(itemId, true);
                        break;
                    }
                }
            }
        }
        roomEntity1.LoadBuildItem();
    }

    //回收房间物件实体
    public void RecoverRoomEntity(RoomEntity roomEntity)
    {
        // Parks the entity's transform back under the pool root, hidden; a null transform is left
        // alone.
        if (roomEntity.transform != null)
        {
            roomEntity.transform.gameObject.SetActive(false);
            roomEntity.transform.SetParent(this.ObjPoolObject.transform, false);
        }
    }

    /// <summary>
    /// Only empties both dictionaries; instantiated rooms are not destroyed here.
    /// </summary>
    public void Destory()
    {
        this.roomLoaderDic.Clear();
        this.m_roomGameObjectDic.Clear();
    }

    /// <summary>
    /// Per-room preload lists; roomId is never set by AddPreLoadItemGroup, the dictionary key
    /// carries the room instead.
    /// </summary>
    public sealed class PreLoadRoomData
    {
        public int roomId;
        public List<int> groupArray;
        public List<int> garbageArray;

        public PreLoadRoomData()
        {
            groupArray = new List<int>();
            garbageArray = new List<int>();
        }
    }
}
