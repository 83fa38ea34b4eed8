/*
 * Loads one room and its build items from bundles whose names are derived from the room id.
 * PreLoadAsset synchronously loads the room bundle and the item resource bundle, instantiates the
 * room prefab inactive, and attaches it to the scene or the object pool. LoadAsset then runs
 * InitRoom and LoadRoomItem, which decides from saved building data which item ids show as built
 * and which as garbage. It then creates each entity and requests its prefab asynchronously from
 * the common or garbage bundle. Both load phases are wrapped in TimeDebugManager samples whose
 * results are logged.
 */
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

public class Fast_RoomEntity: RoomEntity 
{    
    public Fast_RoomEntity(int roomId): base(roomId)
    {
        
    }
    private string roomBundleName
    {
	    get
	    {
		    // Room id 12 gives "build_room_room_12.bundle"; the three item bundles below follow
		    // the same pattern with "room_item_room_" and a suffix.
		    return "build_room_room_" + RoomId.ToString() + ".bundle";
	    }
    }
    private string roomItemResBundleName
    {
	    get
	    {
		    return "room_item_room_" + RoomId.ToString() + "_res.bundle";
	    }
    }
    private string roomItemGarbageBundleName
    {
	    get
	    {
		    return "room_item_room_" + RoomId.ToString() + "_garbage.bundle";
	    }
    }
    private string roomItemCommonBundleName
    {
	    get
	    {
		    return "room_item_room_" + RoomId.ToString() + "_common.bundle";
	    }
    }
    public void PreLoadAsset()
    {
	    
	    Singleton<TimeDebugManager>.Instance.BeginSample("roomId_" + RoomId.ToString());

	    // The room bundle has all its assets preloaded, while the item resource bundle is only
	    // loaded as a bundle; both calls finish before the prefab is instantiated.
	    Singleton<BuildLoadManager>.Instance.PreLoadAllAssetBySync(roomBundleName);
	    Singleton<BuildLoadManager>.Instance.PreLoadBundleBySync(roomItemResBundleName);
		
	    m_gameobject = Singleton<BuildLoadManager>.Instance.InstatiteGameObject("assets/source/" + groupConfig.prefab);
	    // Kept inactive until RefreshParent decides it can be shown under the scene root.
	    m_gameobject.SetActive(false);
	    InitRoomGameObject();
	    Singleton<TimeDebugManager>.Instance.EndSample("roomId_" + RoomId.ToString());
	    Debug.Log(Singleton<TimeDebugManager>.Instance.GetString("roomId_" + RoomId.ToString()));
    }
    public override void LoadAsset()
    {
		InitRoom();
	    LoadRoomItem();
    }
    #region
    public void LoadRoomItem()
    {
	    // Garbage ids get the garbage bundle and SetBuildItem(..., true); normal ids get the
	    // common bundle and false.
	    List<int> garbageIDArray = new List<int>();
	    List<int> normalIDArray = new List<int>();
	    IntObjectMap<BuildingData> buildingMap = HGameC.player.building.getHPartData().buildingMap;
	    // With no saved building data for this room, everything configured starts as garbage:
	    // every garbage id plus each old-build group's old item, in both cases skipping items
	    // whose config has needHide.
	    if (!buildingMap.contains(RoomId))
	    {
		    GBuildingMainConfig mainConfig = GBuildingMainConfig.getG(RoomId);
		    for (int i = 0; i < mainConfig.garbageIDs.Length; i++)
		    {
			    int id = mainConfig.garbageIDs[i];
			    if (!GBuildingItemConfig.getG(id).needHide)
			    {
				    garbageIDArray.Add(id);
			    }

		    }

		    for (int i = 0; i < mainConfig.oldBuildItem.Length; i++)
		    {
			    int groupId = mainConfig.oldBuildItem[i];
			    GBuildingItemGroupConfig groupConfig = GBuildingItemGroupConfig.getG(RoomId,groupId);
			    // A group whose oldBuildItem is 0 or less has no old item to show.
			    if (groupConfig.oldBuildItem > 0)
			    {
				    int id = groupConfig.oldBuildItem;
				    if (!GBuildingItemConfig.getG(id).needHide)
				    {
					    garbageIDArray.Add(id);
				    }
			    }
		    }

	    }
	    else
	    {
		    BuildingData data = buildingMap.get(RoomId);

		    GBuildingMainConfig mainConfig = GBuildingMainConfig.getG(RoomId);

		    // Only saved garbage ids that are still listed in the room's garbageIDs config are
		    // shown; other saved ids are ignored.
		    foreach (int garbageID in data.garbageSets)
		    {
			    bool isBoardGarbage = false;
			    for (int i = 0; i < mainConfig.garbageIDs.Length; i++)
			    {
				    if (mainConfig.garbageIDs[i] == garbageID)
				    {
					    isBoardGarbage = true;
					    break;
				    }
			    }

			    if (isBoardGarbage)
			    {
				    int id = garbageID;
					if (!GBuildingItemConfig.getG(id).needHide)
					{
						garbageIDArray.Add(id);
					}
			    }
		    }

		    IntSet relationBuildIds = new IntSet();
		    // Each built group contributes its saved item id as a normal item, and its relationIDs
		    // mark other groups as covered.
		    data.buildingGroupMap.forEach((groupId,groupData) =>
		    {
			    GBuildingItemGroupConfig groupConfig = GBuildingItemGroupConfig.getG(RoomId,groupId);
			    relationBuildIds.addAll(groupConfig.relationIDs);
			    normalIDArray.Add(groupData);

		    });

		    for (int i = 0; i < mainConfig.oldBuildItem.Length; i++)
		    {
			    int groupId = mainConfig.oldBuildItem[i];
			    // An old item is shown only when its group is neither built nor covered through a
			    // built group's relationIDs. For example, if group 3 is built and lists 5 in
			    // relationIDs, groups 3 and 5 both lose their old item.
			    if (!data.buildingGroupMap.contains(groupId) && !relationBuildIds.contains(groupId))
			    {
				    GBuildingItemGroupConfig groupConfig = GBuildingItemGroupConfig.getG(RoomId,groupId);
				    if (groupConfig.oldBuildItem > 0)
				    {
					    if (!GBuildingItemConfig.getG(groupConfig.oldBuildItem).needHide)
					    {
						    garbageIDArray.Add(groupConfig.oldBuildItem);
					    }
				    }
			    }
		    }

	    }
	    
	    
	    Singleton<TimeDebugManager>.Instance.BeginSample("buildLoadAsset" + RoomId.ToString());

	    foreach (var buildId in normalIDArray)
	    {
		    // SetBuildItem may return null; such ids are skipped without loading anything.
		    BuildItemEntity entity = (BuildItemEntity)(SetBuildItem(buildId, false));
		    if (entity != null)
		    {
				// The prefab request uses the "assets/source/" prefix plus the item's resPath,
				// matching the path format used when the room prefab is instantiated.
				Singleton<BuildLoadManager>.Instance.LoadObjectAsync("assets/source/"+entity.buildingItemConfig.resPath,roomItemCommonBundleName,BuildAssetType.Prefab);
			    entity.LoadAsset();

		    }

	    }
	    
	    foreach (var buildId in garbageIDArray)
	    {
		    BuildItemEntity entity = (BuildItemEntity)(SetBuildItem(buildId, true));
		    if (entity != null)
		    {
			    Singleton<BuildLoadManager>.Instance.LoadObjectAsync("assets/source/"+entity.buildingItemConfig.resPath,roomItemGarbageBundleName,BuildAssetType.Prefab);
			    entity.LoadAsset();
		    }
	    }
	    
	    Singleton<TimeDebugManager>.Instance.EndSample("buildLoadAsset" + RoomId.ToString());
	    // Logs the item-loading time sample through Debug.LogError.
	    Debug.LogError(Singleton<TimeDebugManager>.Instance.GetString("buildLoadAsset"+ RoomId.ToString())); 
    }
    #endregion
    
    	

    
    private void InitRoomGameObject()
    {
	    // The base transform must point at the instantiated room before RefreshParent can reparent
	    // it.
	    base.transform = m_gameobject.transform;
	    RefreshParent();
    }
    
    #region 
    
    /// <summary>
    /// Creates the entity for one build id through the pipeline manager, registers it with this
    /// room, and then creates and registers each related item reported by RoomProxy. The position i
    /// in that list is passed to AddRelationBuildItem as the slot index.
    /// </summary>
    private void CreateBuildItem(int buildId, GameObject obj)
    {
	    BuildEntityBase entity =
		    Singleton<BuildEntityPipelineManager>.Instance.CreateBuildEntity(RoomId, buildId);

	    if (entity == null)
	    {
		    return;
	    }
	    
	    BuildItemEntity buildItemEntity = entity as BuildItemEntity;
	    GBuildingItemConfig buildItemConfig = GBuildingItemConfig.getG(buildItemEntity.itemID);

	    // Stops before registration when the item id has no config.
	    if (buildItemConfig == null)
	    {
		    return;
	    }
	    buildItemEntity.SetRoomEntity(this);
	    AddItemEntity(buildItemEntity.itemID, buildItemEntity);
	    List<int> haveItems = Singleton<RoomProxy>.Instance.GetRelationBuildItem(m_roomId, buildItemConfig.itemIndex,buildItemConfig.id);
	    for (int i = 0; i < haveItems.Count; i++)
	    {
		    var relation_entity =
			    Singleton<BuildEntityPipelineManager>.Instance.CreateBuildEntity(RoomId, haveItems[i]);
		    if (relation_entity != null)
		    {
			    BuildItemEntity relationItemEntity = relation_entity as BuildItemEntity;
			    relationItemEntity.SetRoomEntity(this);
			    buildItemEntity.AddRelationBuildItem(relationItemEntity, i);
			    if (relationItemEntity != null)
			    {
				    AddItemEntity(relationItemEntity.itemID, relationItemEntity);
			    }
		    }
	    }
    }
    /// <summary>
    /// Instantiates the item prefab and places it under ItemRoot with local coordinates kept. On a
    /// missing asset it logs the resPath and returns null.
    /// </summary>
    private GameObject LoadBuildItemGameObject(int buildId)
    {
	    GBuildingItemConfig itemConfig = GBuildingItemConfig.getG(buildId);

	    GameObject bundleObj = Singleton<BuildLoadManager>.Instance.InstatiteGameObject("assets/source/" + itemConfig.resPath);
	    
	    if (bundleObj == null)
	    {
		    Debug.LogError("不存在资源," + itemConfig.resPath);
		    return null;
	    }

	    bundleObj.transform.SetParent(ItemRoot, false);
	    return bundleObj;
    }
    #endregion

    public override void RefreshParent()
    {
	    
	    // Only when the state machine's current state is 1 and a scene root exists does the room
	    // go into the scene and become active. In every other case it is parked under the object
	    // pool and its active flag is left as it was.
	    if (Singleton<GameStateMachine>.Instance.CurrentState == 1)
	    {
		    if (Singleton<BuildNewControl>.Instance.SceneRoot != null)
		    {
			    base.transform.SetParent(Singleton<BuildNewControl>.Instance.SceneRoot.transform, false);
			    m_gameobject.SetActive(true);
		    }
		    else
		    {
			    base.transform.SetParent(Singleton<BuildNewControl>.Instance.ObjPoolObject.transform, false);
		    }

	    }
	    else
	    {
		    
		    base.transform.SetParent(Singleton<BuildNewControl>.Instance.ObjPoolObject.transform, false);
	    }
    }
}
