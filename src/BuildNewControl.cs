/*
 * Central singleton that owns the map from room id to RoomEntity for the building scene and drives
 * its lifecycle. Init subscribes handlers to the player's numbered events, so scene enter and
 * exit, task, skin and function-building events all arrive here. InitBuild prepares subsystems
 * before loading, and LoadRoomResource creates a room entity and attaches its scene object.
 * Destory and BackToLogin tear this down to different depths. Lookups resolve config ids through
 * roomEntityDic and return null when the room was never created. The sky background prefab and its
 * loader are also held here, and the prefab moves between the scene root and the object pool
 * depending on the game state.
 */
using System.Collections.Generic;
using System.Linq;
using ShineEngine;
using System;
using TriPeaks.Global;
using UnityEngine;
using hotfix;

/// <summary>
/// 建筑系统总控制
/// </summary>
public class BuildNewControl:Singleton<BuildNewControl>
{
    /// <summary>
    /// Rooms created so far, keyed by room id. Entries are added only by CreateRoomEntity and
    /// removed by UnloadOutsideHallRooms, RemoveRoomEntity and BackToLogin.
    /// </summary>
    private Dictionary<int, RoomEntity> roomEntityDic = new Dictionary<int, RoomEntity>();
    /// <summary>
    /// Set by SetCurrentRoomId and reset to 0 by Destory and BackToLogin. currentRoom and
    /// GetRoomArray index by this value.
    /// </summary>
    private int m_currentRoomId;
    /// <summary>
    /// Incremented once per InitBuild call and never reset in this class.
    /// </summary>
    public int m_enterCount = 0;
    GameObject sceneRoot;
    /// <summary>
    ///场景根节点
    /// </summary>
    public GameObject SceneRoot
    {
        get
        {
            // Unity's overloaded == reports a destroyed GameObject as null, so the tag lookup runs
            // again after the root is destroyed, not only on first access.
            if (sceneRoot == null)
            {
                sceneRoot = GameObject.FindGameObjectWithTag("sceneRoot");

            }
            return sceneRoot;
        }
    }
    /// <summary>
    ///对象池根节点
    /// </summary>
    GameObject m_objPoolObj;
    public GameObject ObjPoolObject
    {
        get
        {
            if (m_objPoolObj == null)
            {
                // Same lazy lookup as SceneRoot. The pool object is where the background and
                // DecorateRoot are parked while hidden.
                m_objPoolObj = GameObject.FindGameObjectWithTag("objPool");

            }
            return m_objPoolObj;
        }
    }
    Camera mainCamera;
    /// <summary>
    /// 场景主摄像机
    /// </summary>
    public Camera MainCamera
    {
        get
        {
            if (mainCamera == null)
            {
                // Camera.main is cached and queried again only when the cached camera is null or
                // destroyed.
                mainCamera = Camera.main;
            }
            return mainCamera;
        }
    }


    public Dictionary<int, RoomEntity> RoomEntityDic
    {
        get
        {
            return roomEntityDic;
        }
    }
    /// <summary>
    /// 当前房间信息
    /// </summary>
    public RoomEntity currentRoom
    {
        // Throws KeyNotFoundException when no entity exists for m_currentRoomId, for example after
        // Destory has set it to 0.
        get { return roomEntityDic[m_currentRoomId]; }
    }
    private HPlayer _hme;

    private bool m_hasInit = false;
    public bool HasInit { get { return m_hasInit; } }

    private RoomEntity _nextLockRoom;
    /// <summary>
    /// 下一个被解锁的房间
    /// </summary>
    public RoomEntity NextLockRoom
    {
        get { return _nextLockRoom; }
        set { _nextLockRoom = value; }
    }

    private IBuildAsset assetLoader;

    /// <summary>
    /// Requires HGameC.player to exist. Events 406 and 494 share the garbage handler, 424 and 497
    /// use two skin entry points, and 483, 38 and 40 all end in RefreshFunctionBuilding.
    /// </summary>
    public void Init()
    {
        _hme = HGameC.player;

        this._hme.addListener(417, onEnterScene);
        this._hme.addListener(418, OnExitScene);
        //任务推进和解锁区域成功的时候，进行一次垃圾回收
        this._hme.addListener(406, Build_RemoveGarbage.Excute);
        this._hme.addListener(494, Build_RemoveGarbage.Excute);


        this._hme.addListener(424, Build_RefreshBuildSkin.Excute);
        this._hme.addListener(497, Build_RefreshBuildSkin.ExcuteDlc);

        this._hme.addListener(483, OnRefreshFunEvent);
        this._hme.addListener(38, OnRefreshFunction);
        this._hme.addListener(40, OnRefreshActivity);
    }
    private void onEnterScene(object args)
    {
        // The payload is cast to int[] and only its first element is compared. Any other payload
        // type throws InvalidCastException.
        if (((int[])args)[0] == EnterSceneType.Login)
        {
            BackToLogin();
        }
    }
    private void OnExitScene(object args)
    {
        // Unlike the enter handler, this payload is unboxed as a single int.
        if ((int)args == ExitSceneType.Login)
        {
            Destory();
        }
    }
    private void OnRefreshFunEvent(object args)
    {
        // OnRefreshFunEvent and OnRefreshFunction pass 0 as the second config key, while
        // OnRefreshActivity passes 1. The handlers are otherwise identical.
        var config = GFunctionBuildingConfig.getG((int)args, 0);
        RefreshFunctionBuilding(config);
    }
    private void OnRefreshFunction(object args)
    {
        var config = GFunctionBuildingConfig.getG((int)args, 0);
        RefreshFunctionBuilding(config);
    }
    private void OnRefreshActivity(object args)
    {
        var config = GFunctionBuildingConfig.getG((int)args, 1);
        RefreshFunctionBuilding(config);
    }
    /// <summary>
    /// Attaches a BuildFunctionComponent to the configured building at most once. It returns
    /// silently for a null config, for a buildID of zero or below, when the building's room is not
    /// loaded, or when the component is already present.
    /// </summary>
    private void RefreshFunctionBuilding(GFunctionBuildingConfig config)
    {
        if (config == null)
        {
            return;
        }
        var buildingId = config.buildID;
        if (buildingId <= 0)
        {
            return;
        }
        var buildingEntity = GetBuildEntityById(buildingId);
        if (buildingEntity == null)
        {
            return;
        }

        var funcComp = buildingEntity.GetComponent<BuildFunctionComponent>();
        if (funcComp != null)
        {
            return;
        }
        var funcComp2 = new BuildFunctionComponent();
        buildingEntity.AddComponent(funcComp2);
    }
    /// <summary>
    /// 当开始加载房间资源的时候，先对一些创建对象或初始化做处理
    /// </summary>
    public void InitBuild()
    {
        m_enterCount += 1;
        // Each subsystem initialised here is cleared again in both Destory and BackToLogin.
        Singleton<AISystem>.Instance.Init();
        Singleton<BuildingInputSystem>.Instance.Init();
        Singleton<CharaterControl>.Instance.InitCharater();
        Singleton<BuildCacheControl>.Instance.Init();
        Singleton<BuildEffectController>.Instance.Init();
    }
    /// <summary>
    /// 改变游戏状态
    /// </summary>
    public void EnterHallChangeGameState()
    {
        // When PreState is non-zero, the game either enters an active adventure or dinner-party
        // merge room, or restores the previous state. When PreState is 0, the saved sub-map id
        // decides between SubMap and Hall.
        if (Singleton<GameStateMachine>.Instance.PreState != 0)
        {
            //根据存储状态判断进入哪个界面
            if (IsSpecialRoom())
            {
                Singleton<GameStateMachine>.Instance.ChangeState(GameState.Hall);
                EnterSpecialRoom();
            }
            else
            {

                Singleton<GameStateMachine>.Instance.SetActivePreState(null);
            }

            // Exactly one of the two is hidden: the loading screen if it is showing, otherwise the
            // player window.
            if (HGameUI.loadScene.isShow)
            {
                HGameUI.loadScene.hideLoad();
            }
            else
            {
                HGameC.playerUtil.HideWin();
            }
        }
        else
        {
            var tmp = 0;
            // TryParse leaves tmp at 0 when the saved string is missing or not a number. Only
            // values above 1 select SubMap; for example a saved "3" gives SubMap, while "1" or ""
            // gives Hall.
            int.TryParse(HGameC.player.hsystem.getKeepString(ConstData.CURRENT_SUB_MAP_ID), out tmp);
            if (tmp > 1)
            {
                Singleton<GameStateMachine>.Instance.ChangeState(GameState.SubMap);
            }
            else
            {
                Singleton<GameStateMachine>.Instance.ChangeState(GameState.Hall);
            }

            // In this branch the loading screen is hidden after a 2000 ms timer rather than at
            // once.
            TimeDriver.instance.setTimeOut((Action)(() =>
            {
                HGameUI.loadScene.hideLoad();
            }), 2000);
        }
    }
    /// <summary>
    /// 是否是特殊房间
    /// </summary>
    private bool IsSpecialRoom()
    {
        // Adventure is checked before dinner-party merge, in the same order as EnterSpecialRoom,
        // so both methods settle on the same room type.
        if (Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            return true;
        }
        if (Singleton<DinnerPartyMergeRoomControl>.Instance.IsInDinnerPartyMergeRoomBuild)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 直接进入特殊房间
    /// </summary>
    private void EnterSpecialRoom()
    {
        // The adventure entry runs immediately with the current room map. The dinner-party entry
        // below is deferred with callLater.
        if (Singleton<AdventureControl>.Instance.IsInAdventure) //探险终点系统
        {
            Singleton<AdventureControl>.Instance.EnterAdventureAfterInner(RoomEntityDic);
        }
        else if (Singleton<DinnerPartyMergeRoomControl>.Instance.IsInDinnerPartyMergeRoomBuild) //晚宴界面
        {
            TimeDriver.instance.callLater(() =>
            {
                Singleton<DinnerPartyMergeRoomControl>.Instance.EnterRoomAfterInner();
            });
        }
    }

    public void SetCurrentRoomId()
    {
        // Must run before currentRoom or GetRoomArray is used, since both read this id.
        m_currentRoomId = HGameC.player.building.GetCurrentTaskRoom();
    }
    /// <summary>
    /// 加载房间资源
    /// </summary>
    public void LoadRoomResource(int roomId,Action callback = null)
    {
        //房间数据
        LoadRoomEntity(roomId);
        // LoadRoomEntity has just added the entry if it was missing, so this lookup finds it.
        RoomEntity roomEntity = roomEntityDic[roomId];
        // The callback runs after RoomManager has attached the room's GameObject. RefreshParent
        // runs before item loading. Items are skipped for the room whose id equals
        // GGlobal.diyRoomId. The caller's callback is invoked in both cases.
        Singleton<RoomManager>.Instance.SetRoomGameObject(roomEntity,()=>{
            roomEntity.RefreshParent();
            if (GGlobal.diyRoomId!=roomId)
            {
                roomEntity.LoadBuildItem();
            }
            callback?.Invoke();
        });
    }
    /// <summary>
    /// 卸载大厅外的房间
    /// </summary>
    private void UnloadOutsideHallRooms()
    {
        //主城状态切换到分支版块
        if (Singleton<GameStateMachine>.Instance.PreState == GameState.Hall)
        {
            // Acts only when the previous state is Hall. Rooms listed in NotUnloadRoom are kept,
            // and ids that have no created entity are skipped.
            var notUnloadList = Singleton<BuildBlockControl>.Instance.NotUnloadRoom;
            var roomIdArray = GetRoomArray();

            for (int i = 0; i < roomIdArray.Count; i++)
            {
                var roomId = roomIdArray[i];
                if (!notUnloadList.Contains(roomId))
                {
                    if (roomEntityDic.ContainsKey(roomId))
                    {
                        var roomEntity = roomEntityDic[roomId];
                        // Block items are unloaded before the entity is destroyed and removed from
                        // the map. The room loader is then released so the room can be loaded
                        // again later.
                        roomEntity.UnloadBlockBuildItem();
                        roomEntity.DestroyImmediate();
                        roomEntityDic.Remove(roomId);
                        //回收房间代理
                        Singleton<RoomManager>.Instance.RemoveRoomLoader(roomId);
                    }

                }
            }
        }
    }

    /// <summary>
    /// Builds an ordered room id list. For a normal current room, the list starts with that room
    /// and its GRoomLoadConfig.roomOrder. For an OtherSubMap room, it starts with each containing
    /// sub-map's entry room and that room's order. Every remaining configured room that is not a
    /// DLC room and not one of the excluded types is then appended. map[m_currentRoomId] requires
    /// the current id to be configured.
    /// </summary>
    private List<int> GetRoomArray()
    {
        IntObjectMap<GBuildingMainConfig> map = GBuildingMainConfig.getGDic();
        var roomArray = new List<int>(map.Count);
        if (map[m_currentRoomId].roomType != RoomType.OtherSubMap)
        {
            roomArray.Add(m_currentRoomId);
            var roomConfig = GRoomLoadConfig.getG(m_currentRoomId);
            if (roomConfig != null)
            {
                roomArray.AddRange(roomConfig.roomOrder);
            }
        }
        else
        {
            foreach (var submapConfig in GBuildingSubMapMainConfig.getGDic())
            {
                if (submapConfig.rooms.Contains(m_currentRoomId))
                {
                    roomArray.Add(submapConfig.entryRoomId);
                    var roomConfig = GRoomLoadConfig.getG(submapConfig.entryRoomId);
                    if (roomConfig != null)
                    {
                        roomArray.AddRange(roomConfig.roomOrder);
                    }
                }
            }
        }

        // The Contains check only stops this pass from re-adding ids already listed. Ids repeated
        // inside roomOrder stay as they are.
        map.forEach((id, buildConfig) =>
        {
            if (!roomArray.Contains(id) &&
                !Singleton<DlcControl>.Instance.dlcRoom.contains(id) &&
                buildConfig.roomType != RoomType.DinnerParty &&
                buildConfig.roomType != RoomType.Adventure &&
                buildConfig.roomType != RoomType.PersonalAdventure &&
                buildConfig.roomType != RoomType.DinnerPartyMerge &&
                buildConfig.roomType != RoomType.SpecialEventActivityEntry &&
                buildConfig.roomType != RoomType.SpecialEventActivityMain &&
                buildConfig.roomType != RoomType.SpecialEventSubMap &&
                buildConfig.roomType != RoomType.OtherSubMap &&
                buildConfig.roomType != RoomType.NewTown &&
                buildConfig.roomType != RoomType.SubKlondike
            )
            roomArray.Add(id);
        });
        return roomArray;
    }
    /// <summary>
    /// 判断房间是否已经解锁
    /// </summary>
    /// <param name="roomId"></param>
    /// <returns></returns>
    public bool IsRoomUnLockAlready(int roomId)
    {
        // Returns false for a room that has no created entity, whatever its unlock state
        // elsewhere.
        var room = GetRoomEntityById(roomId);
        if (room != null && room.hasUnLock)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 任务驱动底部弹出道具
    /// </summary>
    public void TaskPopItemShow()
    {
        // Walks the accepted tasks from the last key to the first. Keys equal to the map's free
        // value are skipped.
        var part = HGameC.player.building.getHPartData();
        var keys = part.acceptTasks.getKeys();
        var free = part.acceptTasks.getFreeValue();
        for (var i = keys.Length - 1; i >= 0; i--)
        {
            int taskKey = keys[i];
            if (taskKey != free)
            {
                BuildItemEntity buildItemEntity;
                var config = GBuildingTaskConfig.getG(taskKey);
                //如果任务是大厅任务，且玩家不在大厅
                //或者如果任务是Submap任务且玩家不在那个submap里面
                if (Singleton<SubMapControl>.Instance.IsInSubMap && config.subMapId != Singleton<SubMapControl>.Instance.MainConfig.id)
                {
                    continue;
                }
                if (!Singleton<SubMapControl>.Instance.IsInSubMap && config.subMapId != 0 && config.subMapId != 1)
                {
                    continue;
                }
                // The stored value picks the owner and buildingID2s entry to use. An out-of-range
                // index logs and returns, which ends the whole loop, so later tasks also get no
                // pop.
                var taskIndex = part.acceptTasks.get(config.id);
                if (taskIndex >= config.owners.Length)
                {
                    Debug.LogError("对应的owner字段，填写错误，任务id ：" + config.id);
                    return;
                }
                // Only owners of kind Walk produce a pop. Here buildingID2s supplies the room id
                // and the owner's value supplies the group id.
                if (config.owners[taskIndex].key == RoomGroupOwner.Walk)
                {
                    buildItemEntity = GetBuildEntityByGroupAndRoomId(config.buildingID2s[taskIndex], config.owners[taskIndex].value);
                    if (buildItemEntity == null)
                    {
                        var groupConfig = GBuildingItemGroupConfig.getG(config.buildingID2s[taskIndex], config.owners[taskIndex].value);
                        //如果建筑id为0，说明该任务不需要进行气泡建立，直接过
                        if (groupConfig.buildingItemIDs == null || groupConfig.buildingItemIDs.Length == 0)
                        {
                            Ctrl.errorLog(string.Format("GBuildingItemGroupConfig 的 buildingItemIDs为空, id是{0}", groupConfig.id));
                            continue;
                        }

                        // When no entity exists yet, the group's first item is force-loaded
                        // hidden. The lambda looks the entity up again and shows the pop once the
                        // asset completes. If the item already exists, GetBuildEntityForce invokes
                        // the lambda synchronously. config and taskIndex are per-iteration locals,
                        // so each lambda keeps its own task.
                        buildItemEntity = GetBuildEntityForce(groupConfig.buildingItemIDs[0], ()=> {
                            buildItemEntity = GetBuildEntityByGroupAndRoomId(config.buildingID2s[taskIndex], config.owners[taskIndex].value);
                            if (buildItemEntity == null)
                            {
                                UnityEngine.Debug.LogError(string.Format("任务配置的对应建筑为空, 任务id是{0},房间：{1}，group: {2}", config.id, config.buildingID2s[taskIndex] , config.owners[taskIndex].value));
                                return;
                            }
                            ShowTaskPop(config, taskIndex, buildItemEntity);
                        }, false);
                    }
                    else
                    {
                        ShowTaskPop(config, taskIndex, buildItemEntity);
                    }
                }
            }
        }
    }

    private void ShowTaskPop(GBuildingTaskConfig config, int taskIndex, BuildItemEntity buildItemEntity )
    {
        // Keeps one BuildTaskComponent per entity. The same task re-shows the pop. A different
        // task replaces the bound one only when its id is lower, so the lowest id wins: with 120
        // bound, task 105 rebinds and task 130 is ignored.
        var taskComp = buildItemEntity.GetComponent<BuildTaskComponent>();
        if (taskComp == null)
        {
            taskComp = new BuildTaskComponent();
            taskComp.SetData(config, config.buildingID2s[taskIndex], config.owners[taskIndex].value);
            buildItemEntity.AddComponent(taskComp);
        }
        else
        {
            if (taskComp.Config.id == config.id)
            {
                taskComp.SetPopItemActive();
            }
            else
            {
                if (taskComp.Config.id > config.id)
                    taskComp.SetData(config, config.buildingID2s[taskIndex], config.owners[taskIndex].value);
            }
        }
    }

    public void ShowSubMapPop(BuildItemEntity buildItemEntity)
    {
        // Only items registered in BuildSubMapMap get a sub-map pop. isEntrance records whether
        // the item is one of the sub-map's entry buildings. Unlike ShowTaskPop, a different config
        // always replaces the bound one.
        if (!GBuildingSubMapMainConfig.BuildSubMapMap.contains(buildItemEntity.itemID))
            return;

        var config = GBuildingSubMapMainConfig.getG(GBuildingSubMapMainConfig.BuildSubMapMap.get(buildItemEntity.itemID));
        if (config == null)
            return;
        var isEntrance = config.entryBuildId.Contains(buildItemEntity.itemID);
        var taskComp = buildItemEntity.GetComponent<BuildSubMapComponent>();
        if (taskComp == null)
        {
            taskComp = new BuildSubMapComponent();
            taskComp.SetData(config, isEntrance);
            buildItemEntity.AddComponent(taskComp);
        }
        else
        {
            if (taskComp.SubMapConfig.id == config.id)
            {
                taskComp.SetPopItemActive();
            }
            else
            {
                taskComp.SetData(config, isEntrance);
            }
        }
    }

    /// <summary>
    /// Has an empty body, so calling it does nothing.
    /// </summary>
    public void KlondikePopItemShow()
    {

    }


    /// <summary>
    /// Returns the existing entity for a known id, so repeated calls never create duplicates. A new
    /// entity is built from the config's room type and load flag, which requires a config for the
    /// id.
    /// </summary>
    public RoomEntity CreateRoomEntity(int id)
    {
        if (roomEntityDic.ContainsKey(id))
        {
            return roomEntityDic[id];
        }

        GBuildingMainConfig config = GBuildingMainConfig.getG(id);
        RoomEntity entity = BuildEntityFactory.CreateRoomEntity(id, config.roomType, config.isNewLoadType);
        roomEntityDic.Add(id, entity);
        return entity;
    }
    /// <summary>
    /// 加载房间相关物体
    /// </summary>
    /// <param name="id"></param>
    public void LoadRoomEntity(int id)
    {
        // StartLoadItem runs on every call, including when the entity already existed.
        CreateRoomEntity(id).StartLoadItem();
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public void Destory()
    {
        // GetRoomArray reads m_currentRoomId, so unloading happens before the id is reset below.
        // Unlike BackToLogin, the remaining rooms are only cleared and stay in the map, and the
        // background is parked in the pool rather than destroyed.
        UnloadOutsideHallRooms();

        HGameC.player.functionBuildingLevelUP.ClearDownTime();

        HGameUI.sceneTips.hide();
        Singleton<BuildingTaskActionController>.Instance.ClearTaskAction();
        foreach (var item in roomEntityDic)
        {
            item.Value.Clear();
        }

        UnLoadSceneBackground();
        m_currentRoomId = 0;

        Singleton<BuildingInputSystem>.Instance.Clear();
        Singleton<CharaterControl>.Instance.Destory();
        Singleton<BuildCacheControl>.Instance.Clear();
        Singleton<BuildEffectController>.Instance.Clear();
        Singleton<AISystem>.Instance.Clear();
        Singleton<BuildEggsControl>.Instance.Destory();
        Singleton<BuildBlockControl>.Instance.Destroy();
    }

    /// <summary>
    /// 当建筑切换替换其中物品的时候调用
    /// </summary>
    public void OnStartChangeBuildItem(int roomId, int itemGroupId, int buildId)
    {
        // Both the start and end change calls do nothing for rooms that are not loaded. The end
        // call forwards only buildId to the proxy.
        if (RoomEntityDic.ContainsKey(roomId))
        {
            Singleton<BuildItemChangeProxy>.Instance.ChangeBuildItem(roomId, itemGroupId, buildId, false);
        }
    }
    /// <summary>
    /// 当建筑结束替换时调用
    /// </summary>
    /// <param name="roomId"></param>
    /// <param name="itemGroupId"></param>
    /// <param name="buildId"></param>
    public void OnEndChangeBuildItem(int roomId, int itemGroupId, int buildId, bool needCharacterActive = true, Action callback = null)
    {
        if (RoomEntityDic.ContainsKey(roomId))
        {
            Singleton<BuildItemChangeProxy>.Instance.EndChangeBuildItem(buildId, needCharacterActive, callback);
        }


    }
    /// <summary>
    /// 变换多个建筑物体
    /// </summary>
    /// <param name="roomId"></param>
    /// <param name="buildConfig"></param>
    public void changeMultiBuildItems(int roomId, GBuildingGroupSkinConfig buildConfig, bool anim = false)
    {
        // Both overloads apply the loaded-room check. This one takes the room id explicitly, and
        // the next one reads it from config.roomId.
        if (RoomEntityDic.ContainsKey(roomId))
        {
            Singleton<BuildItemChangeProxy>.Instance.changeMultiBuildItems(roomId, buildConfig, anim);
        }
    }

    public void changeMultiBuildItems(GDiyCollectionMainConfig config, bool anim = false)
    {
        if (RoomEntityDic.ContainsKey(config.roomId))
        {
            Singleton<BuildItemChangeProxy>.Instance.changeMultiBuildItems(config, anim);
        }
    }

    /// <summary>
    /// 结束变换多个建筑物体
    /// </summary>
    /// <param name="roomId"></param>
    public void EndChangeMultiItems(int roomId)
    {
        if (RoomEntityDic.ContainsKey(roomId))
        {
            Singleton<BuildItemChangeProxy>.Instance.EndChangeMultiItems(roomId);
        }
    }
    /// <summary>
    /// 解锁房间
    /// </summary>
    /// <param name="roomId"></param>
    public void UnLockRoomById(int roomId)
    {
        // Unknown room ids are ignored. Otherwise the entity is unlocked and its background
        // section is drawn in full colour.
        if (!roomEntityDic.ContainsKey(roomId))
        {
            return;
        }
        roomEntityDic[roomId].SetUnLock(true);
        // SetBuildBgRoomLockState dereferences m_sceneBackgroundObj, so the background must
        // already be loaded.
        SetBuildBgRoomLockState(roomId, true);
    }
    /// <summary>
    /// 通过建筑物id获取建筑物体实例
    /// </summary>
    /// <param name="buildId"></param>
    /// <returns></returns>
    public BuildItemEntity GetBuildEntityById(int buildId)
    {
        // Maps the item config to its room. Unknown build ids log an error and return null. An
        // unloaded room returns null without logging.
        GBuildingItemConfig config = GBuildingItemConfig.getG(buildId);
        if (null == config)
        {
            Ctrl.errorLog("buildId不存在," + buildId);
            return null;
        }
        if (!roomEntityDic.ContainsKey(config.roomId))
        {
            return null;
        }
        return roomEntityDic[config.roomId].GetBuildItemEntityById(buildId);
    }

    /// <summary>
    /// Returns the group's entity followed by any entities for the group's relationIDs, which are
    /// looked up as groups in the same room. The list is empty when the main group has no entity.
    /// </summary>
    public List<BuildItemEntity> GetBuildEntityByItemIndex(int roomId, int itemIndex)
    {
        var list = new List<BuildItemEntity>();
        var item = GetBuildEntityByGroupAndRoomId(roomId, itemIndex);
        if(item == null)
        {
            return list;
        }
        list.Add(item);
        var config = GBuildingItemGroupConfig.getG(roomId, itemIndex);
        for (int i = 0; i < config.relationIDs.Length; i++)
        {
            var index = config.relationIDs[i];
            var item2 = GetBuildEntityByGroupAndRoomId(roomId, index);
            if (item2 != null)
            {
                list.Add(item2);
            }
        }
        return list;
    }
    /// <summary>
    /// 通过房间id和房间物件分组id获取建筑物
    /// 如果有多个建筑在同一个分组中，返回第一个
    /// </summary>
    /// <param name="roomId"></param>
    /// <param name="group"></param>
    /// <returns></returns>
    public BuildItemEntity GetBuildEntityByGroupAndRoomId(int roomId, int group)
    {
        // Prefers config.oldBuildItem when it is positive and present, then falls back to the
        // first buildingItemIDs entry found. For example, with oldBuildItem 0, ids [501, 502] and
        // only 502 loaded, it returns 502.
        RoomEntity entity = GetRoomEntityById(roomId);
        if (null == entity)
        {
            return null;
        }

        GBuildingItemGroupConfig config = GBuildingItemGroupConfig.getG(roomId, group);
        if (config.oldBuildItem > 0)
        {
            BuildItemEntity entity2 = entity.GetBuildItemEntityById(config.oldBuildItem);
            if (entity2 != null)
            {
                return entity2;
            }
        }
        for (int i = 0, length = config.buildingItemIDs.Length; i < length; i++)
        {
            BuildItemEntity entity2 = entity.GetBuildItemEntityById(config.buildingItemIDs[i]);
            if (entity2 != null)
            {
                return entity2;
            }
        }
        return null;
    }

    /// <summary>
    /// 通过房间id和房间物件分组id获取未解锁建筑物
    /// 如果有多个建筑在同一个分组中，返回第一个
    /// </summary>
    /// <param name="roomId"></param>
    /// <param name="group"></param>
    /// <returns></returns>
    public BuildItemEntity GetUnLockBuildEntityByGroupAndRoomId(int roomId, int group)
    {
        // Unlike the method above, it ignores oldBuildItem and does not null-check the room, so
        // the room must be loaded.
        GBuildingItemGroupConfig config = GBuildingItemGroupConfig.getG(roomId, group);
        RoomEntity entity = this.GetRoomEntityById(roomId);
        for (int i = 0, length = config.buildingItemIDs.Length; i < length; i++)
        {
            BuildItemEntity item = entity.GetBuildItemEntityById(config.buildingItemIDs[i]);
            if (item != null)
            {
                return item;
            }
        }
        return null;
    }
    /// <summary>
    /// 检测建筑任务是否解锁
    /// </summary>
    /// <param name="roomId"></param>
    /// <param name="itemGroupId"></param>
    /// <param name="isTips"></param>
    /// <returns></returns>
    public bool CheckBuildingTaskIsUnlockByRoomAndItemGroup(int roomId, int itemGroupId, bool isTips = false)
    {
        // A taskId of -1 means no task maps to this room and group, so the result is false. A
        // finished main task gives true. Otherwise the result is false, with an optional tip shown
        // at the origin.
        int taskId = GBuildingTaskConfig.GetTaskIdByRoomAndItemGroup(roomId, itemGroupId);
        if (taskId == -1)
        {
            return false;
        }
        if (HGameC.player.building.isMainTaskFinsih(taskId))
        {
            return true;
        }
        if (isTips)
        {
            GBuildingTaskConfig taskConfig = GBuildingTaskConfig.getG(taskId);
            string str = string.Format(GTextEnum.Main_task_unlock_tips, taskConfig.getDescribe());
            string res = HGameC.logic.replaceText(20, str);
            HGameUI.getTips().showText(res, new Vector3());
        }
        return false;
    }

    /// <summary>
    /// 通过房间id获取房间信息
    /// </summary>
    public RoomEntity GetRoomEntityById(int roomId)
    {
        // Returns null rather than throwing for unknown ids. Most lookups in this class go through
        // it.
        return this.roomEntityDic.ContainsKey(roomId) ? this.roomEntityDic[roomId] : null;
    }

    /// <summary>
    /// 强制获取或者生成一个当前建筑
    /// </summary>
    /// <param name="buildId"></param>
    /// <returns></returns>
    public BuildItemEntity GetBuildEntityForce(int buildId, Action callback = null, bool visible = true)
    {
        // If the entity exists, the callback runs synchronously. Otherwise the room creates the
        // item and the callback is stored as assetLoadComplete before LoadAsset, so it fires on
        // completion. The entity is returned at once, possibly before its asset has loaded.
        var item = BuildNewControl.Instance.GetBuildEntityById(buildId);
        if (item == null)
        {
            var config = GBuildingItemConfig.getG(buildId);
            if (config == null)
            {
                Ctrl.errorLog("buildId不存在," + buildId);
                return null;
            }
            var room = BuildNewControl.Instance.GetRoomEntityById(config.roomId);
            if (room == null)
            {
                Debug.LogError("强制加载物件，房间不存在,roomId," + config.roomId);
                return null;
            }
            item = room.SetBuildItem(buildId, false);
            if (item == null)
            {
                return null;
            }
            item.Visible = visible;
            item.assetLoadComplete = callback;
            if (item != null)
            {
                item.LoadAsset();
            }
        }
        else
        {
            callback?.Invoke();
        }
        return item;
    }


    /// <summary>
    /// Single background instance. It sits under SceneRoot in Hall and under ObjPoolObject
    /// otherwise, and only BackToLogin destroys it.
    /// </summary>
    GameObject m_sceneBackgroundObj;

    /// <summary>
    /// 加载场景天空背景物体
    /// </summary>
    public void LoadSceneBackground()
    {
        // A non-null assetLoader with no object means a load is already in flight, so repeat calls
        // return. Placement is decided from the game state when the asset arrives, not when the
        // call is made.
        if (m_sceneBackgroundObj == null)
        {
            if (assetLoader != null)
            {
                return;
            }
            assetLoader = new BuildingAssetLoader();
            assetLoader.LoadAsset("build/scene/scene.prefab", (obj) =>
            {
                if (obj == null)
                    return;
                m_sceneBackgroundObj = GameObject.Instantiate(obj) as GameObject;
                if (Singleton<GameStateMachine>.Instance.CurrentState == GameState.Hall)
                {
                    m_sceneBackgroundObj.transform.SetParent(SceneRoot.transform, false);
                    m_sceneBackgroundObj.SetActive(true);
                    RefreshSceneBackGround();
                }
                else
                {
                    m_sceneBackgroundObj.SetActive(false); m_sceneBackgroundObj.transform.SetParent(ObjPoolObject.transform, false);
                }
            });
        }
        else
        {
            if (Singleton<GameStateMachine>.Instance.CurrentState == GameState.Hall)
            {
                m_sceneBackgroundObj.transform.SetParent(SceneRoot.transform, false);
                m_sceneBackgroundObj.SetActive(true);
                RefreshSceneBackGround();
            }
        }
    }




    /// <summary>
    /// Reapplies every created room's lock stage.
    /// </summary>
    private void RefreshSceneBackGround()
    {
        RevertBuildGray();
    }


    /// <summary>
    /// 刷新场景背景锁定状态
    /// </summary>
    public void SetBuildBgRoomLockState(int roomId, bool isUnLock)
    {
        // Looks up the child path "room/room_<id>"; for example, room 12 uses "room/room_12", and
        // a missing child is ignored. Locked rooms get grayColor and unlocked rooms opaque white,
        // on both sprites and mesh materials.
        Transform trans = m_sceneBackgroundObj.transform.Find("room/room_" + roomId);
        if (trans == null)
        {
            return;
        }
        SpriteRenderer[] spriteRendererArr = trans.GetComponentsInChildren<SpriteRenderer>();
        for (int i = 0, length = spriteRendererArr.Length; i < length; i++)
        {
            if (!isUnLock)
            {
                spriteRendererArr[i].color = BuildNewConst.grayColor;
            }
            else
            {
                spriteRendererArr[i].color = new Color(1, 1, 1, 1);
            }
        }
        MeshRenderer[] meshRendererArr = trans.GetComponentsInChildren<MeshRenderer>();
        for (int i = 0, length = meshRendererArr.Length; i < length; i++)
        {
            if (meshRendererArr[i].material == null)
            {
                continue;
            }
            if (!isUnLock)
            {
                meshRendererArr[i].material.color = BuildNewConst.grayColor;
            }
            else
            {
                meshRendererArr[i].material.color = new Color(1, 1, 1, 1);
            }
        }

    }
    /// <summary>
    /// 除了，当前置顶房间，设置变灰
    /// </summary>
    public void SetBuildGrayExcludeRoomId(int roomId)
    {
        // Only created rooms present in the player's buildingMap, other than roomId, get
        // SetLockStage(false). roomId itself and rooms absent from buildingMap are left unchanged.
        GBuildingMainConfig.getGDic().forEach((id, config) =>
        {
            if (_hme.building.getHPartData().buildingMap.contains(id))
            {
                if (roomId != id)
                {
                    var room = GetRoomEntityById(id);
                    if (room != null)
                    {
                        room.SetLockStage(false);
                    }
                }

            }
        });
    }
    public void RevertBuildGray()
    {
        // Resets every created room's lock stage from hasUnLock, undoing
        // SetBuildGrayExcludeRoomId.
        GBuildingMainConfig.getGDic().forEach((id, config) =>
        {
            var room = GetRoomEntityById(id);
            if (room != null)
            {
                if (room.hasUnLock)
                {
                    room.SetLockStage(true);
                }
                else
                {
                    room.SetLockStage(false);
                }
            }
        });

    }


    /// <summary>
    /// 卸载场景背景物体
    /// </summary>
    public void UnLoadSceneBackground()
    {
        // Hides and reparents both the background and DecorateRoot under the pool without
        // destroying them.
        if (m_sceneBackgroundObj != null)
        {
            m_sceneBackgroundObj.SetActive(false);
            m_sceneBackgroundObj.transform.SetParent(ObjPoolObject.transform, false);
        }

        if (Singleton<DecorateControl>.Instance.DecorateRoot != null)
        {
            Singleton<DecorateControl>.Instance.DecorateRoot.gameObject.SetActive(false);
            Singleton<DecorateControl>.Instance.DecorateRoot.SetParent(Singleton<BuildNewControl>.Instance.ObjPoolObject.transform, false);

        }
    }

    /// <summary>
    /// 设置建筑加载完成
    /// </summary>
    public void BuildLoadComplete()
    {
        // HasInit becomes true here. Neither Destory nor BackToLogin resets it in this class.
        m_hasInit = true;
    }
    /// <summary>
    /// 重置
    /// </summary>
    public void BackToLogin()
    {
        // Full reset: feature controllers are destroyed, every room is destroyed immediately and
        // the map is emptied, and the background is destroyed with its loader dropped. AssetPacker
        // is disposed last.
        Singleton<DlcControl>.Instance.Destory();
        Singleton<AdventureControl>.Instance.Destroy();
        Singleton<PersonalAdventureControl>.Instance.Destroy();
        Singleton<LteFbControl>.Instance.Destroy();
        Singleton<DinnerPartyRoomControl>.Instance.Destroy();
        Singleton<DinnerPartyMergeRoomControl>.Instance.Destroy();
        Singleton<SubMapControl>.Instance.Destroy();
        Singleton<SubKlondikeRoomControl>.Instance.Destroy();
        Singleton<NewTownControl>.Instance.Destroy();

        HGameC.player.functionBuildingLevelUP.ClearDownTime();

        Singleton<BuildingTaskActionController>.Instance.ClearTaskAction();
        foreach (var item in this.roomEntityDic)
        {
            item.Value.DestroyImmediate();
        }
        this.roomEntityDic.Clear();
        UnLoadSceneBackground();
        // UnLoadSceneBackground has just parked the object in the pool; here it is destroyed
        // outright.
        if (m_sceneBackgroundObj != null)
        {
            UnityEngine.GameObject.DestroyImmediate(m_sceneBackgroundObj);
            m_sceneBackgroundObj = null;
        }
        // Dropping the loader lets the next LoadSceneBackground call start a fresh load.
        assetLoader = null;
        m_currentRoomId = 0;

        Singleton<BuildingInputSystem>.Instance.Clear();
        Singleton<CharaterControl>.Instance.Destory();
        Singleton<BuildCacheControl>.Instance.Clear();
        Singleton<BuildEffectController>.Instance.Clear();
        Singleton<AISystem>.Instance.Clear();
        HGameUI.sceneTips.hide();

        Singleton<BuildEggsControl>.Instance.Destory();
        Singleton<RoomManager>.Instance.Destory();
        Singleton<BuildItemAssetManager>.Instance.Clear();
        Singleton<DecorateControl>.Instance.BackToLogin();
        Singleton<BuildBlockControl>.Instance.Destroy();

        Singleton<AssetPacker>.Instance.Dispose();
    }

    public void RemoveRoomEntity(int roomId)
    {
        // Uses Destroy rather than DestroyImmediate. A missing room is ignored.
        var room = GetRoomEntityById(roomId);
        room?.Destroy();
        if (RoomEntityDic.ContainsKey(roomId))
        {
            RoomEntityDic.Remove(roomId);
        }
    }


    /// <summary>
    /// Clears each room whose RoomId is not listed but keeps it in the map, skipping null values.
    /// Called with no arguments, it clears every room. The background and eggs are then hidden.
    /// </summary>
    public void HideLobby(params int[] rooms)
    {
        foreach (var item in Singleton<BuildNewControl>.Instance.RoomEntityDic)
        {
            if (item.Value == null)
            {
                continue;
            }
            if (!rooms.Contains(item.Value.RoomId))
            {
                item.Value.Clear();
            }
        }

        UnLoadSceneBackground();
        Singleton<BuildEggsControl>.Instance.Destory();
    }

    /// <summary>
    /// Keeps only roomId loaded, and also clears countdowns and scene tips.
    /// </summary>
    public void HideLobby2(int roomId)
    {
        var rooms = new int[] { roomId };
        Singleton<BuildNewControl>.Instance.HideLobby(rooms);
        HGameC.player.functionBuildingLevelUP.ClearDownTime();
        HGameUI.sceneTips.ClearSceneTips();
    }

    public void                     RefreshRoomCubeUnlock()
    {
        // Unlike HideLobby, there is no null check on map values.
        foreach (var item in Singleton<BuildNewControl>.Instance.RoomEntityDic)
        {
            item.Value.RefreshCubeUnlock();
        }
    }

    /// <summary>
    /// Asks each created room to reload its items.
    /// </summary>
    public void ReLoadRoomItem()
    {
        foreach (var item in this.roomEntityDic)
        {
            item.Value.ReLoadRoomItem();
        }
    }
}
