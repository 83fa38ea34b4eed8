/*
 * Represents one building room. It reads its prefab path and wall groups from config, holds its
 * item entities by build id, and tracks lock state. StartLoadItem fills the items through
 * RoomProxy from saved data or defaults. Once the GameObject is set or loaded, InitRoom finds
 * child transforms, registers lock cubes, applies lock visuals, and fires roomInitComplete. While
 * locked and loaded, the room stays registered with BuildingEventSystem.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

public class RoomEntity : BuildEntityBase, IBuildingEvent
{
    protected int m_roomId;
    
    public bool hasUnLock => m_hasUnLock;
    /// <summary>
    /// Keyed by build id. AddItemEntity ignores duplicates, so the first entity stored for an id
    /// stays.
    /// </summary>
    protected Dictionary<int, BuildItemEntity> m_itemEntity = new Dictionary<int, BuildItemEntity>(64);
    /// <summary>
    /// Starts as unlocked; StartLoadItem or SetUnLock set the real value.
    /// </summary>
    protected bool m_hasUnLock = true;
    /// <summary>
    /// Replaced by GRoomLoadConfig's array when this room has one.
    /// </summary>
    private int[] m_wallItemGroupIds = new int[4];
    protected GBuildingMainConfig groupConfig;
    protected Transform m_itemRoot = null;
    protected GameObject m_lockClickObj = null;
    protected Transform m_centerTran = null;

    public Transform ItemRoot => m_itemRoot;
    public Transform CenterTran => m_centerTran;

    public Dictionary<int, BuildItemEntity> ItemEntity => m_itemEntity;

    public int RoomId => m_roomId;

    /// <summary>
    /// One-shot callback, invoked by InitRoom and then cleared.
    /// </summary>
    public Action roomInitComplete;

    public bool hasInit = false;

    /// <summary>
    /// The room id must have a GBuildingMainConfig, since its prefab is read directly.
    /// </summary>
    public RoomEntity(int roomId)
    {
        m_roomId = roomId;
        groupConfig = GBuildingMainConfig.getG(m_roomId);
        resPath = groupConfig.prefab;
        GRoomLoadConfig roomLoadConfig = GRoomLoadConfig.getG(RoomId);
        if (roomLoadConfig != null)
        {
            m_wallItemGroupIds = roomLoadConfig.wallItemGroupIds;
        }
    }
    
    /// <summary>
    /// Marks each item as destroyed by its parent before destroying it. It then unregisters the
    /// room from BuildingEventSystem and resets hasInit.
    /// </summary>
    public override void Destroy()
    {
        base.Destroy();
        foreach (var keyValue in m_itemEntity)
        {
            keyValue.Value.isDestoryByParent = true;
            keyValue.Value.Destroy();
        }
        Singleton<BuildingEventSystem>.Instance.DeleteBuildEntity(this);
        m_itemEntity.Clear();
        hasInit = false;
        ClearClickListenter();
    }

    /// <summary>
    /// Tears down items and the room object at once. Unlike Destroy, it leaves the
    /// BuildingEventSystem registration and hasInit as they are.
    /// </summary>
    public void DestroyImmediate()
    {
        foreach (var keyValue in m_itemEntity)
        {
            keyValue.Value.isDestoryByParent = true;
            keyValue.Value.DestroyImmediate();
        }
        m_itemEntity.Clear();
        ClearClickListenter();
        if (m_gameobject != null)
        {
            UnityEngine.Object.DestroyImmediate(m_gameobject);
        }
        m_gameobject = null;
    }
    
    public void Clear()
    {
        Singleton<RoomManager>.Instance.RecoverRoomEntity(this);
    }

    public void SetRoomLoader(BuildingAssetLoader assetLoader)
    {
        if (this.assetLoader != assetLoader)
        {
            this.assetLoader = assetLoader;
        }
    }

    /// <summary>
    /// Null or the same object is ignored, so InitRoom runs only when a new object is attached.
    /// </summary>
    public void SetGameObject(GameObject obj)
    {
        if (obj != null)
        {
            if (m_gameobject != obj)
            {
                m_gameobject = obj;
                transform = m_gameobject.transform;
                InitRoom();
            }
        }
    }

    /// <summary>
    /// With a scene root, the room is refreshed if its parent differs, then reattached and
    /// activated. Without one, the room is handed to RoomManager for recovery.
    /// </summary>
    public virtual void RefreshParent()
    {
        if (Singleton<BuildNewControl>.Instance.SceneRoot != null)
        {
            if (transform == null || m_gameobject == null)
            {
                return;
            }
            if (transform.parent != Singleton<BuildNewControl>.Instance.SceneRoot)
            {
                RefreshRoom();
            }
            transform.SetParent(Singleton<BuildNewControl>.Instance.SceneRoot.transform, false);
            m_gameobject.SetActive(true);
        }
        else
        {
            Singleton<RoomManager>.Instance.RecoverRoomEntity(this);
        }
    }

    protected void RefreshParent_Fast()
    {
    }
    

    /// <summary>
    /// The asset-load route to InitRoom; SetGameObject is the other.
    /// </summary>
    protected override void LoadComplete(UnityEngine.Object obj)
    {
        base.LoadComplete(obj);
        InitRoom();
    }

    /// <summary>
    /// Expects m_gameobject and transform to be set. Children of house/lock whose names contain
    /// Cube are registered as block cubes for this room.
    /// </summary>
    protected virtual void InitRoom()
    {
        m_gameobject.SetActive(true);
        m_itemRoot = transform.Find("itemRoot");
        m_centerTran = transform.Find("center");

        Transform lockObject = transform.Find("house/lock");
        if (lockObject != null)
        {
            m_lockClickObj = lockObject.gameObject;
            for (int index = 0; index < lockObject.childCount; index++)
            {
                Transform child = lockObject.GetChild(index);
                if (child != null && child.name.Contains("Cube"))
                {
                    Singleton<BuildBlockControl>.Instance.AddCubeEntity(child.gameObject, RoomId);
                }
            }
        }

        // Only a locked room registers here; SetUnLock keeps the registration in step afterward.
        if (!m_hasUnLock)
        {
            Singleton<BuildingEventSystem>.Instance.AddBuildEntity(this);
        }

        RefreshCubeUnlock();
        SetLockStage(m_hasUnLock);

        RefreshRoom();
        // Cleared after it runs, so a later InitRoom does not call it again.
        if (roomInitComplete != null)
        {
            roomInitComplete();
            roomInitComplete = null;
        }
    }
    
    /// <summary>
    /// Empty hook for subclasses, called from InitRoom and from RefreshParent on re-parenting.
    /// </summary>
    protected virtual void RefreshRoom()
    {
    
    }

    /// <summary>
    /// Deletes each item's asset through BuildItemAssetManager; the entities stay in the
    /// dictionary.
    /// </summary>
    public void NotLoadBlockBuildItem()
    {
        foreach (var keyValue in m_itemEntity)
        {
            Singleton<BuildItemAssetManager>.Instance.DeleteBuildItem(keyValue.Value.itemID);
        }
    }

    public void UnloadBlockBuildItem()
    {
        foreach (var keyValue in m_itemEntity)
        {
            keyValue.Value.BlockUnloadAsset();
        }
    }
    /// <summary>
    /// Items without a GameObject are reloaded through BuildItemAssetManager, and loaded ones are
    /// refreshed in place.
    /// </summary>
    public void LoadBuildItem()
    {
        foreach (var keyValue in m_itemEntity)
        {
            if (keyValue.Value.gameObject == null)
            {
                Singleton<BuildItemAssetManager>.Instance.RefreshBuildItem(keyValue.Value);
            }
            else
            {
                keyValue.Value.RefreshEntity();
            }
        }
    }

    /// <summary>
    /// Saved building data for this room marks it unlocked and loads those items; otherwise the
    /// defaults load and the room stays locked. The flag is set directly, without the event and
    /// visual updates that SetUnLock makes. RoomProxy is bound to this room during loading and
    /// cleared at the end.
    /// </summary>
    public virtual void StartLoadItem()
    {
        IntObjectMap<BuildingData> buildingData = HGameC.player.building.getHPartData().buildingMap;
        Singleton<RoomProxy>.Instance.SetRoomEntity(this);
        if (buildingData.contains(RoomId))
        {
            Singleton<RoomProxy>.Instance.InitBuildItem(buildingData[RoomId], RoomId);
            m_hasUnLock = true;
        }
        else
        {
            Singleton<RoomProxy>.Instance.LoadDefaultBuildItem(RoomId);
            m_hasUnLock = false;
        }
        Singleton<RoomProxy>.Instance.Clear();
    }

    /// <summary>
    /// Returns an existing entity for the id as is. Otherwise the pipeline builds the entity, which
    /// may change its itemID. Related items from RoomProxy are built too, linked by index, and
    /// stored. The main entity is not stored here; SetBuildItem adds it.
    /// </summary>
    public virtual BuildItemEntity CreateBuildItem(int buildId, bool isGarbage = false)
    {
        if (m_itemEntity.ContainsKey(buildId))
        {
            return m_itemEntity[buildId];
        }
        BuildEntityBase entity = Singleton<BuildEntityPipelineManager>.Instance.CreateBuildEntity(RoomId, buildId);
        if (entity == null)
        {
            return null;
        }
        BuildItemEntity buildItemEntity = entity as BuildItemEntity;
        GBuildingItemConfig config = GBuildingItemConfig.getG(buildItemEntity.itemID);
        if (config == null)
        {
            return null;
        }
        buildItemEntity.SetRoomEntity(this);
        List<int> items =
            Singleton<RoomProxy>.Instance.GetRelationBuildItem(m_roomId, config.itemIndex, config.id);
        for (int index = 0; index < items.Count; index++)
        {
            BuildEntityBase itemBuildEntity = Singleton<BuildEntityPipelineManager>.Instance.CreateBuildEntity(RoomId, items[index]);
            if (itemBuildEntity != null)
            {
                BuildItemEntity entityItem = itemBuildEntity as BuildItemEntity;
                entityItem.SetRoomEntity(this);
                buildItemEntity.AddRelationBuildItem(entityItem, index);
                if (entityItem != null)
                {
                    AddItemEntity(entityItem.itemID, entityItem);
                }
            }
        }

        return buildItemEntity;
    }

    /// <summary>
    /// Does nothing when the state is unchanged. Registration changes only once the GameObject
    /// exists; before that, InitRoom registers a locked room when it loads.
    /// </summary>
    public virtual void SetUnLock(bool unLock)
    {
        if (hasUnLock == unLock)
        {
            return;
        }
        m_hasUnLock = unLock;
        
        if (m_gameobject != null)
        {
            if (!m_hasUnLock)
            {
                Singleton<BuildingEventSystem>.Instance.AddBuildEntity(this);
            }
            else
            {
                Singleton<BuildingEventSystem>.Instance.DeleteBuildEntity(this);
            }

        }
        RefreshCubeUnlock();
        SetLockStage(m_hasUnLock);
    }

    public virtual void RefreshCubeUnlock()
    {
        if (m_lockClickObj != null)
        {
            m_lockClickObj.SetActive(!m_hasUnLock);
        }
    }

    public void AddItemEntity(int buildId, BuildItemEntity buildEntity)
    {
        if (!m_itemEntity.ContainsKey(buildId))
        {
            m_itemEntity.Add(buildId, buildEntity);
        }
    }
    
    public void RemoveItemEntity(int buildId)
    {
        if (m_itemEntity.ContainsKey(buildId))
        {
            m_itemEntity.Remove(buildId);
        }
    }

    /// <summary>
    /// Stores the created entity under its itemID, which the pipeline may have changed from
    /// buildId.
    /// </summary>
    public BuildItemEntity SetBuildItem(int buildId, bool isGarbage = false)
    {
        BuildItemEntity entity = CreateBuildItem(buildId, isGarbage);
        if (entity != null)
        {
            AddItemEntity(entity.itemID, entity);
        }
        
        return entity;
    }

    public GBuildingItemGroupConfig GetBuildItemGroupConfig(int groupId)
    {
        return GBuildingItemGroupConfig.getG(m_roomId, groupId);
    }

    public BuildingData GetBuildingData()
    {
        return HGameC.player.building.getHPartData().buildingMap.get(m_roomId);
    }

    public BuildItemEntity GetBuildItemEntityById(int itemId)
    {
        if (!m_itemEntity.ContainsKey(itemId))
        {
            return null;
        }
        return m_itemEntity[itemId];
    }

    public GameObject GetCurrentObject()
    {
        return m_lockClickObj;
    }
    
    
    #region 点击操作
    
    /// <summary>
    /// Holds a single listener; AddClickListenter replaces any previous one.
    /// </summary>
    protected Action<RoomEntity> m_clickAction;

    /// <summary>
    /// Shows the unlock-room tip at BuildingEventSystem's current position, then calls the
    /// listener.
    /// </summary>
    public virtual void Click(GameObject collider)
    {
        HGameUI.sceneTips.RoomClick(GTextEnum.UnLockRoomTips, Singleton<BuildingEventSystem>.Instance.currentPosition);
        m_clickAction?.Invoke(this);
    }

    public void StartLongClick(GameObject collider)
    {
        
    }

    public void EndLongClick(GameObject collider)
    {
        
    }

    public void DoubleClick(GameObject collider)
    {
       
    }

    public void OnTouchUp(GameObject collider)
    {
        
    }

    public void AddClickListenter(Action<RoomEntity> cb)
    {
        m_clickAction = cb;
    }

    public void ClearClickListenter()
    {
        m_clickAction = null;
    }

    public void ReLoadRoomItem()
    {
        foreach (var buildItem in m_itemEntity)
        {
            buildItem.Value.ReLoadBuild();
        }
    }

    #endregion

    /// <summary>
    /// Rooms 6, 25 and 17 show their roof only while locked, and every other room hides it. Any
    /// room with a cloud shows it while locked.
    /// </summary>
    public void SetLockStage(bool isUnLock)
    {
        if (transform == null)
        {
            return;
        }
        Transform rooftf = transform.Find("house/lock/roof");
        if (rooftf != null)
        {
            if (RoomId == 6 || RoomId == 25 || RoomId == 17)
            {
                rooftf.gameObject.SetActive(!isUnLock);
            }
            else
            {
                rooftf.gameObject.SetActive(false);
            }
        }

        Transform cloudtf = transform.Find("house/lock/cloud");
        if (cloudtf == null)
        {
            return;
        }
        
        cloudtf.gameObject.SetActive(!isUnLock);
    }

    /// <summary>
    /// Graying applies to every item. Ungraying applies only when the room is unlocked, so items of
    /// a locked room are left unchanged.
    /// </summary>
    public void SetGray(bool isGray)
    {
        foreach (var keyValue in m_itemEntity)
        {
            if (!isGray && m_hasUnLock || isGray)
            {
                keyValue.Value.SetUnLock(!isGray);
            }
        }
    }
}
