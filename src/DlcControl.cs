/*
 * Coordinates DLC rooms. It indexes DLC building configs by the scene-copy room of their main
 * building, maps item ids into that copy, and drives entering and leaving a DLC room through
 * SwitchRoomControl. EnterDlc records the room id, and LoadDlc sets the current config, rewrites
 * the per-DLC task keys and moves the camera. Nested callbacks then load data, show the UI and
 * refresh task pops, and QuitDlc reverses the room state. Unlocking a cover or room first leaves
 * any sub-map. It can be parked while a resource hotfix downloads (onDelayHotfixEnd replays it) or
 * while in scene 3 or an adventure (CheckShowDlcFreeView replays it).
 */
using System.Collections.Generic;
using Cfg;
using GamePlus.Analysis;
using ShineEngine;
using Tripeaks.Utils;
using TriPeaks;
using UnityEngine;
using hotfix;

public class DlcControl : Singleton<DlcControl>
{
    /// <summary>
    /// Keyed by the dlcBuildId of each DLC's main building, which is the scene-copy room, not by
    /// the DLC's own id. Only Init fills it, and DlcSceneRoomEntity reads it with its own RoomId.
    /// </summary>
    private IntObjectMap<GDlcBuildingConfig> m_dlcRoomMapper = new IntObjectMap<GDlcBuildingConfig>();
    public IntObjectMap<GDlcBuildingConfig> dlcRoomMapper => m_dlcRoomMapper;
    /// <summary>
    /// Holds the original buildId of every configured DLC, whether or not that building has a scene
    /// copy.
    /// </summary>
    public IntSet dlcRoom = new IntSet();

    public void Init()
    {
        // Both collections are cleared first, so calling Init again rebuilds them instead of
        // adding to stale entries.
        m_dlcRoomMapper.clear();
        dlcRoom.clear();
        GDlcBuildingConfig.getGDic().forEach((id, config) =>
        {
            dlcRoom.add(config.buildId);
            GBuildingMainConfig gBuildTable = GBuildingMainConfig.getG(config.buildId);
            // A DLC whose main building has dlcBuildId 0 or less gets a dlcRoom entry but no
            // mapper entry, so GetDlcBuildingByRoomId cannot find it.
            if (gBuildTable.dlcBuildId > 0)
            {
                m_dlcRoomMapper.put(gBuildTable.dlcBuildId,config);
            }
        });
    }

    /// <summary>
    /// 根据dlc物件配置的id获取主房间中对应的临时复制dlc房间的物件ID
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public int GetDlcSceneItemByDlcItemId(int itemId)
    {
        GBuildingItemConfig itemConfig = GBuildingItemConfig.getG(itemId);
        // Returns -1 when the item config, the room's scene copy or the derived copy item is
        // missing. Callers treat any value of 0 or less as "no copy".
        if (itemConfig == null)
        {
            return -1;
        }

        GBuildingMainConfig roomConfig = GBuildingMainConfig.getG(itemConfig.roomId);
        if (roomConfig.dlcBuildId <= 0)
        {
            return -1;
        }

        int dlcSceneRoomId = roomConfig.dlcBuildId;
        // The copy id packs the item index, resource type and scene-copy room into decimal fields.
        // For example, itemIndex 3, resType 2 and room 7 give 3 + 2000 + 700000 = 702003.
        int needId = itemConfig.itemIndex + itemConfig.resType * 1000 + dlcSceneRoomId * 100000;
        if (GBuildingItemConfig.getG(needId)==null)
        {
            return -1;
        }

        return needId;
    }

    public int GetDlcSceneRoomId(int roomId)//获取临时dlc的roomId
    {
        // Rooms without a scene copy return their configured dlcBuildId of 0 or less.
        return GBuildingMainConfig.getG(roomId).dlcBuildId;
    }
    public GDlcBuildingConfig GetDlcBuildingByRoomId(int roomId)
    {
        // Two-step lookup: the room goes to its scene-copy id, then the scene-copy id goes to the
        // DLC config through the map built by Init.
        int dlcRoomId = GetDlcSceneRoomId(roomId);
        GDlcBuildingConfig dlcBuildConfig = dlcRoomMapper.get(dlcRoomId);
        return dlcBuildConfig;
    }



    /// <summary>
    /// Rebuilt from scratch by each DlcTaskRefresh call.
    /// </summary>
    public List<GBuildingDlcTaskConfig> CurBuildingTasks => tmpBuildTask;

    #region 开始dlc
    public GDlcBuildingConfig currentDlcBuildConfig;//当前的dlc
    /// <summary>
    /// This is -1 whenever no DLC config is loaded. LoadDlc sets the config and only the QuitRoom
    /// callback in doQuitDlc clears it.
    /// </summary>
    public int currentDlcId => currentDlcBuildConfig != null ? currentDlcBuildConfig.id : -1;
    
    /// <summary>
    /// Blocks a second EnterDlc while the first one's load callback has not yet run.
    /// </summary>
    public bool IsEntering;
    /// <summary>
    /// 是否是临时进入的dlc中
    /// </summary>
    public bool isInDlc => m_currentDlcRoomId > 0;//如果是临时房间
    /// <summary>
    /// Positive only while a DLC room is entered. EnterDlc sets it before loading, and quitting or
    /// Destory resets it to -1.
    /// </summary>
    private int m_currentDlcRoomId = -1;//进入的临时dlc的RoomId
    public int currentRoomID => m_currentDlcRoomId;//当前时临时房间的RoomID

    /// <summary>
    /// Cached on each entry from the player's DLC data for the current DLC.
    /// </summary>
    private long tmpFreeTrailLastTime;

    public long TmpFreeTrailLastTime => tmpFreeTrailLastTime;

    public void LoadDlc(int roomId,System.Action cb)
    {
        // Set first because every following line reads its id.
        this.currentDlcBuildConfig = GetDlcBuildingByRoomId(roomId);
        // The global task storage keys get the DLC id as a suffix so task progress is kept per
        // DLC. For example, id 5 gives "task_finished_dlc_5".
        TriPeaks.Global.ConstData.TASK_FINISHED_DLC = "task_finished_dlc_"+currentDlcBuildConfig.id;
        TriPeaks.Global.ConstData.TASK_PROCESS_DLC = "task_process_dlc_"+currentDlcBuildConfig.id;
        TriPeaks.Global.ConstData.TASK_COUNT_DLC = "task_count_dlc_"+currentDlcBuildConfig.id;
        TriPeaks.Global.ConstData.TASK_MoreTask_dlc = "task_moretask_dlc_"+currentDlcBuildConfig.id;
        
        // The camera path name comes from the cameraPath format filled with roomId.
        var createRoomAction = string.Format(TriPeaks.Global.ConstData.cameraPath,roomId);

        SwitchRoomControl.MoveToCameraPath(roomId, createRoomAction, default(Vector3), () =>
        {
            HGameUI.loadScene.hideLoad();
        }, (size)=>{
            Singleton<BuildNewControl>.Instance.HideLobby2(roomId);
            _dlcCameraOriSize = size;
            HGameC.player.hrole.preEnterLevel(HGameC.player.hrole.getCurLevelLevel2());
            HGameC.player.dispatch(412, HGameC.player.hrole.getCurLevelLevel2());
            cb?.Invoke();
        }
        ,true);
    }
    /// <summary>
    /// 开始dlc 生成先关的offscreen房间，然后进入关卡
    /// </summary>
    /// <param name="roomId"></param>
    public void EnterDlc(int roomId,System.Action callback)
    {
        // Two guards: one load in flight, or a DLC room already entered, makes the call a no-op.
        if (IsEntering)
        {
            return;
        }
        if (isInDlc)
        {
            return;
        }

        IsEntering = true;
        // Recorded before loading so isInDlc is already true during the load. The nested callbacks
        // also read it to tell CharaterControl which room was entered.
        m_currentDlcRoomId = roomId;
        LoadDlc(roomId, () =>
        {
            // Runs inside the LoadDlc callback, so currentDlcBuildConfig is set. The data here
            // only feeds the tracking event fields.
            DlcItemData data = HGameC.player.dlc.getDlcData(currentDlcBuildConfig.id);
            Singleton<BuildingInitDataController>.Instance.LoadDlcInitData(currentDlcBuildConfig.id);
            EventTracker.Instance().Add("dlc_id",currentDlcBuildConfig.id).Add("dlc_taskId",data.taskId).Add("dlc_levelId",data.lvId).LogEvent("dlc_scene_in");
            if (!HGameUI.gameOuter.isShow)
            {
                HGameUI.gameOuter.show();
            }
            HGameUI.gameOuter.EnterDLC(currentDlcBuildConfig.id);
            // Read again through the singleton, which is this instance, so it uses the config set
            // by LoadDlc.
            tmpFreeTrailLastTime = HGameC.player.dlc.GetFreeTrailLastTime(Singleton<DlcControl>.Instance.currentDlcId);
            // Characters, task pops and the caller's callback wait until the room entity itself
            // has been entered.
            SwitchRoomControl.EnterRoom(roomId, (RoomEntity room) =>
            {
                Singleton<CharaterControl>.Instance.EnterDlc(m_currentDlcRoomId);
                DlcTaskRefresh();
                callback?.Invoke();
            });
            // Cleared once EnterRoom has been requested, not when its callback runs. From here on
            // only isInDlc blocks a re-entry.
            IsEntering = false;
        });
    }

    public void QuitDlc(System.Action callback)
    {
        // Quitting needs an entered room. Without one it only logs an error and the callback is
        // not invoked.
        if (m_currentDlcRoomId <= 0)
        {
            Ctrl.errorLog("退出dlc时不应该不存在dlc room Id:"+m_currentDlcRoomId);
            return;
        }

        doQuitDlc(callback);
    }

    void doQuitDlc(System.Action callback)
    {
        // The id is copied and reset before QuitRoom so isInDlc is false at once. The config is
        // cleared later in the callback, so currentDlcId stays valid until cleanup finishes.
        var roomId = m_currentDlcRoomId;
        m_currentDlcRoomId = -1;
        SwitchRoomControl.QuitRoom(roomId, () =>
        {
            Singleton<BuildingInitDataController>.Instance.QuitDlc();
            currentDlcBuildConfig = null;
            HGameUI.gameOuter.QuitDlcScene();
            Singleton<CharaterControl>.Instance.QuitDlc();
            callback?.Invoke();
        });
    }
    #endregion

    #region 解锁操作
    public void UnlockDlcRoomColver(int dlcId)//解锁dlc门口的罩子
    {
        // The unlock check runs only in ChangeOutSubMap's callback, whatever flag it reports.
        Singleton<SubMapControl>.Instance.ChangeOutSubMap((flag) =>
        {
            UnlockDlcRoomColverAfterCheck(dlcId);
        });
    }

    /// <summary>
    /// Records which unlock flow onDelayHotfixEnd must replay after a resource hotfix.
    /// </summary>
    enum UnlockDlcType
    {
        None,
        UnlockDlcRoomColver,
        UnlockDlcRoom
    }
    /// <summary>
    /// A single pending slot. While it is not None, every unlock request of either kind returns
    /// early, so only the first parked request survives.
    /// </summary>
    private UnlockDlcType _hotfixUnlockDlcType = UnlockDlcType.None;
    private int _hotfixUnlockDlcId;
    private int _bundleHotfixInfoID = 0;
    private void UnlockDlcRoomColverAfterCheck(int dlcId)//解锁dlc门口的罩子
    {
        if (_hotfixUnlockDlcType != UnlockDlcType.None)
        {
            return;
        }

        GDlcBuildingConfig config = GDlcBuildingConfig.getG(dlcId);
        // When checkDelayHotfix returns false for a positive bundleHotfixInfoID, the request is
        // parked until onDelayHotfixEnd reports that same id.
        if (config.bundleHotfixInfoID > 0 && !GameC.resourceInfo.checkDelayHotfix(config.bundleHotfixInfoID))
        {
            //有资源需要热更新，停下逻辑发起资源热更新
            _hotfixUnlockDlcType = UnlockDlcType.UnlockDlcRoomColver;
            _hotfixUnlockDlcId = dlcId;
            _bundleHotfixInfoID = config.bundleHotfixInfoID;
            return;
        }
        
        // Cleared on every call and set again only when the unlock is deferred for scene 3 or an
        // adventure.
        isGameOuterShowDlcView = false;
        if ((HGameC.scene.isSceneID(3)||Singleton<AdventureControl>.Instance.IsInAdventure))
        {
            isGameOuterShowDlcView = true;
            _gameOuterShowDlcId = dlcId;
            return;
        }//如果是大探险的第三个关卡中暂时不处理
        // Drops the listener that UnlockDlcRoomAfterCheck registers while a building task runs.
        // ListenIndex is -1 if none was registered.
        HGameC.player.removeListener(558,ListenIndex);
        HGameC.playerSave.setBool("DlcUnLockOpen", true);
        
        int buildId = GBuildingMainConfig.getG(config.buildId).dlcBuildId;
        // The scene-copy room must already exist in RoomEntityDic, and the cast below needs it to
        // be a DlcSceneRoomEntity.
        if (!Singleton<BuildNewControl>.Instance.RoomEntityDic.ContainsKey(buildId))
        {
            Ctrl.errorLog("不存在dlc 房间ID,"+buildId);
            return;
        }
        
        DlcSceneRoomEntity dlcRoomEntity = (DlcSceneRoomEntity)Singleton<BuildNewControl>.Instance.RoomEntityDic[buildId];
        float cameraMoveDis = Mathf.Abs(dlcRoomEntity.CenterTran.position.y - 43.3f);
        // The camera backs off along -z by the height difference divided by tan 30°. For example,
        // a center at y 13.3 gives a distance of 30 and an offset of about 51.96.
        var cameraPosition = dlcRoomEntity.CenterTran.position - (cameraMoveDis / Mathf.Tan(30 * Mathf.Deg2Rad) * Vector3.forward);
        
        HGameUI.gameOuter.SetWaitStage(true);
        HGameUI.gameOuter.HideAllUI();
        Singleton<BuildingInputSystem>.Instance.ForbidInput(true);
        Singleton<CameraMoveControl>.Instance.MoveToTargetPosition(cameraPosition);
        // UI and input are blocked while the camera moves. After the 1200 delay the checkpoint
        // view opens for this DLC and input comes back.
        TimeDriver.instance.setTimeOut(() =>
        {
            HGameUI.dlcCheckPoint.Open(false, dlcId);
            HGameUI.gameOuter.SetWaitStage(false);
            Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
        }, 1200);
    }
    #endregion
    
    
    public void UnlockDlcRoom(int dlcId)//解锁dlc
    {
        Singleton<SubMapControl>.Instance.ChangeOutSubMap((flag) =>
        {
            UnlockDlcRoomAfterCheck(dlcId);
        });
    }

    /// <summary>
    /// True while the new-area view opened below is showing, so repeated calls are ignored until it
    /// closes.
    /// </summary>
    bool _isUnlocking = false;
    public void UnlockDlcRoomAfterCheck(int dlcId)
    {
        if (_hotfixUnlockDlcType != UnlockDlcType.None)
        {
            return;
        }

        GDlcBuildingConfig config = GDlcBuildingConfig.getG(dlcId);
        // The same hotfix parking as the cover flow, checked before _isUnlocking so a parked
        // request never marks an unlock as running.
        if (config.bundleHotfixInfoID > 0 && !GameC.resourceInfo.checkDelayHotfix(config.bundleHotfixInfoID))
        {
            //有资源需要热更新，停下逻辑发起资源热更新
            _hotfixUnlockDlcType = UnlockDlcType.UnlockDlcRoom;
            _hotfixUnlockDlcId = dlcId;
            _bundleHotfixInfoID = config.bundleHotfixInfoID;
            return;
        }
        
        if (_isUnlocking)
        {
            return;
        }

        HGameUI.dlcCheckPoint.hide();
        isGameOuterShowDlcView = false;
        // During a building task the unlock is postponed. A listener on event 558 runs
        // UnlockDlcRoomColver for this DLC, and its index is kept so a later pass can remove it.
        if (Singleton<BuildingTaskActionController>.Instance.isInTask)
        {
            ListenIndex = HGameC.player.addListener(558, () =>
            {
                UnlockDlcRoomColver(dlcId);
            });
            return;
        }

        if ((HGameC.scene.isSceneID(3)||Singleton<AdventureControl>.Instance.IsInAdventure))
        {
            isGameOuterShowDlcView = true;
            _gameOuterShowDlcId = dlcId;
            return;
        }//如果是大探险的第三个关卡中暂时不处理
        
        HGameC.player.removeListener(558, ListenIndex);
        // A per-DLC saved flag picks the path. If it is unset, the curtain transition enters the
        // DLC with the main buildId. If it is set, the new-area view opens, and on close the
        // camera pans and the scene copy is unlocked after a delay.
        if (!HGameC.playerSave.getBool(TriPeaks.Global.ConstData.DlcUnLockViewShow_ + dlcId))
        {
            ShowCurtainEnter(config.buildId);
        }
        else
        {
            HGameC.playerSave.setBool("DlcUnLockOpen", true);
            _isUnlocking = true;
            HGameUI.dlcNewarea.Open2(false, dlcId);
            HGameUI.dlcNewarea.setHideOverCall(() =>
            {
                _isUnlocking = false;
                // Cleared so the next unlock of this DLC takes the curtain path.
                HGameC.playerSave.setBool(TriPeaks.Global.ConstData.DlcUnLockViewShow_ + dlcId, false);
                int  buildId = GBuildingMainConfig.getG(GDlcBuildingConfig.getG(dlcId).buildId).dlcBuildId;
                if (!Singleton<BuildNewControl>.Instance.RoomEntityDic.ContainsKey(buildId))
                {
                    Ctrl.errorLog("不存在dlc 房间ID,"+buildId);
                    return;
                }
                
                DlcSceneRoomEntity dlcRoomEntity = (DlcSceneRoomEntity)Singleton<BuildNewControl>.Instance.RoomEntityDic[buildId];
                float cameraMoveDis = Mathf.Abs(dlcRoomEntity.CenterTran.position.y - 43.3f);
                var cameraPosition = dlcRoomEntity.CenterTran.position - (cameraMoveDis / Mathf.Tan(30 * Mathf.Deg2Rad) * Vector3.forward);
                
                HGameUI.gameOuter.SetWaitStage(true);
                HGameUI.gameOuter.HideAllUI();
                Singleton<BuildingInputSystem>.Instance.ForbidInput(true);
                Singleton<CameraMoveControl>.Instance.MoveToTargetPosition(cameraPosition);
                TimeDriver.instance.setTimeOut(() =>
                {
                    dlcRoomEntity.SetUnLock(true);
                    dlcRoomEntity.PlayUnLockEffect();
                }, 1200);
            });
        }
    }
    #region 购票操作
    public int GetRealLevel()
    {
        // Converts the saved level id into a 1-based level inside this DLC. For example, lvId 105
        // with startLv 101 gives 5.
        return HGameC.player.dlc.getDlcData(currentDlcId).lvId-currentDlcBuildConfig.startLv + 1;
    }

    /// <summary>
    /// A one-shot request that CheckBuyTicket consumes.
    /// </summary>
    public bool needOpenBuyTicket = false;
    
    public void CheckBuyTicket()
    {
        if (needOpenBuyTicket)
        {
            DlcItemData data = HGameC.player.dlc.getDlcData(Singleton<DlcControl>.Instance.currentDlcId);
            HGameUI.dlcBuyTicket.Open(false, Singleton<DlcControl>.Instance.currentDlcId,data.ticket);
        }

        // Reset whether or not the view was opened, so each request opens the ticket view at most
        // once.
        needOpenBuyTicket = false;
    }
    #endregion

    #region 销毁
    public void Destory()
    {
        // Only removes the scene room entity and resets the room id. currentDlcBuildConfig is left
        // unchanged.
        if (isInDlc)
        {
            Singleton<BuildNewControl>.Instance.RemoveRoomEntity(m_currentDlcRoomId);
            m_currentDlcRoomId = -1;
        }
    }

    #endregion

    #region 任务刷新

    /// <summary>
    /// Index of the event-558 listener, or -1 when none is registered.
    /// </summary>
    private int ListenIndex = -1;
    private List<GBuildingDlcTaskConfig> tmpBuildTask = new List<GBuildingDlcTaskConfig>();
    public void DlcTaskRefresh()
    {
        HGameUI.sceneTips.show();
        tmpBuildTask.Clear();
        // acceptTasks maps each accepted task id to its current step index. This needs a loaded
        // DLC config and existing player data for it.
        IntIntMap tasks = HGameC.player.dlc.getHPartData().dlcs.get(Singleton<DlcControl>.Instance.currentDlcBuildConfig.id).acceptTasks;
        var keys = tasks.getKeys();
        var freeVal = tasks.getFreeValue();
        // Walks the map's raw key array backwards and skips slots whose key equals the map's free
        // value, meaning unused slots.
        for (int key = keys.Length - 1; key >= 0; key--)
        {
            int taskId;
            if ((taskId = keys[key]) != freeVal)
            {
                var config = GBuildingDlcTaskConfig.getG(taskId);
                tmpBuildTask.Add(config);
                // The step index selects the matching entry in the parallel owners and
                // buildingID2s arrays.
                var taskIndex = tasks.get(config.id);
                // Owner key 1 means a building group: the owner value is the group, and
                // buildingID2s gives its room.
                if (config.owners[taskIndex].key == 1)
                {
                    BuildItemEntity entity = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(config.buildingID2s[taskIndex], config.owners[taskIndex].value);
                    if (entity==null)
                    {
                        GBuildingItemGroupConfig itemGroupConfig = GBuildingItemGroupConfig.getG(config.buildingID2s[taskIndex], config.owners[taskIndex].value);
                        // When the group has no entity yet, the first item of the group is
                        // force-loaded and the lookup retried in the callback. The pop is shown
                        // only if the retry finds it.
                        entity = Singleton<BuildNewControl>.Instance.GetBuildEntityForce(itemGroupConfig.buildingItemIDs[0], () =>
                        {
                            entity = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(config.buildingID2s[taskIndex], config.owners[taskIndex].value);
                            if (entity==null)
                            {
                                Debug.LogError(string.Format("任务配置的对应建筑为空, 任务id是{0},房间：{1}，group: {2}", config.id, config.buildingID2s[taskIndex], config.owners[taskIndex].value));
                                return;
                            }

                            ShowTaskPop(config, taskIndex, entity);
                        });
                    }
                    else
                    {
                        ShowTaskPop(config, taskIndex, entity);
                    }
                }
                else if (config.owners[taskIndex].key == 2)
                {
                    //如果是人物的
                    var npcId = config.owners[taskIndex].value;
                    // Owner key 2 means an NPC. An NPC missing from the scene is logged and
                    // skipped.
                    CharaterEntity charaterEntity=Singleton<CharaterControl>.Instance.GetNpcEntityById(npcId,false);
                    if (charaterEntity==null)
                    {
                        Debug.LogError("当前所任务挂接的人物没有在场景中 ，任务id：" + config.id+" 人物ID:"+npcId);
                        continue;
                    }
                    CharaterBuildTaskComponent taskCompoennt = charaterEntity.GetTopComponent<CharaterBuildTaskComponent>();
                    // Each owner shows one pop, and the lowest task id wins. For example, tasks 12
                    // and 9 on the same NPC keep 9 in either order.
                    if (taskCompoennt?.DlcConfig==null)
                    {
                        taskCompoennt = ComponentFactory.AddComponent<CharaterBuildTaskComponent>(charaterEntity);
                        taskCompoennt.DlcConfig = config;
                    }
                    else if (taskCompoennt.DlcConfig.id > config.id)
                    {
                        taskCompoennt.DlcConfig = config;
                    }
                    taskCompoennt.SetPopItemActive();
                }
                else
                {
                    Debug.LogError("dlc task config owners type is wrong!");
                }
            }
        }
    }

    private void ShowTaskPop(GBuildingDlcTaskConfig config,int taskIndex,BuildItemEntity entity )
    {
        BuildTaskComponent taskCompoennt = entity.GetComponent<BuildTaskComponent>();
        // A new component gets its data and is attached, then the method returns without calling
        // SetPopItemActive. An existing component is replaced only by a lower task id.
        if (taskCompoennt == null)
        {
            taskCompoennt = new BuildTaskComponent();
            taskCompoennt.SetData(config,config.buildingID2s[taskIndex],config.owners[taskIndex].value);
            entity.AddComponent(taskCompoennt);
            return;
        }
        else if (taskCompoennt.DlcConfig.id > config.id)
        {
            taskCompoennt.SetData(config,config.buildingID2s[taskIndex],config.owners[taskIndex].value);
        }
        taskCompoennt.SetPopItemActive();
    }

    #endregion

    #region 摄像头管理
    /// <summary>
    /// -1 until the LoadDlc camera callback stores the size. While it is -1, ResetDlcCameraSize
    /// does nothing.
    /// </summary>
    float _dlcCameraOriSize = -1f;
    public void ResetDlcCameraSize()
    {
        // Restoring is skipped while a building task action is running.
        if (!Singleton<BuildingTaskActionController>.Instance.isInTaskAction)
        {
            if (_dlcCameraOriSize != -1f)
            {
                Singleton<CameraMoveControl>.Instance.cameraMove.SetCameraSize(_dlcCameraOriSize);
            }
        }
    }
    #endregion

    #region dlc免费试玩
    /// <summary>
    /// 如果处于非临时dlc中（在主场景中），检查当前解锁的dlc中每一个是否应该显示免费试玩界面
    /// </summary>
    public void CheckShowDlcFreeView()
    {
        if (!isInDlc)
        {
            // Registered only outside a DLC, with !isInDlc as its condition. It replays a cover
            // unlock that was deferred for scene 3 or an adventure.
            HGameC.player.hscene.addSwitchAction(()=>
            {
                if (BIsGameOuterShowDlcView)
                {
                    UnlockDlcRoomColver(_gameOuterShowDlcId);
                }

            },()=>!isInDlc);
        }
    }
    #endregion

    public void onDelayHotfixEnd(int preLoadId)
    {
        // Ignores hotfix ids other than the parked one. The pending type is cleared before the
        // replay because both unlock flows return early while a type is pending.
        if (preLoadId == _bundleHotfixInfoID)
        {
            //预下载任务ID完成，直接点击
            UnlockDlcType tmpDlcTYpe = _hotfixUnlockDlcType;
            _bundleHotfixInfoID = 0;
            _hotfixUnlockDlcType = UnlockDlcType.None;
            switch (tmpDlcTYpe)
            {
                case UnlockDlcType.UnlockDlcRoom:
                    UnlockDlcRoom(_hotfixUnlockDlcId);
                    break;
                case UnlockDlcType.UnlockDlcRoomColver:
                    UnlockDlcRoomColver(_hotfixUnlockDlcId);
                    break;
            }
            
            // The id is cleared only after the call because the replay reads it.
            _hotfixUnlockDlcId = 0;
        }
    }

    public bool buildingDlcTaskAvaliable()
    {
        bool result = false;
        DlcItemData dlcItemData = HGameC.player.dlc.getHPartData().dlcs.get(Singleton<DlcControl>.Instance.currentDlcBuildConfig.id);
        if (dlcItemData==null)
        {
            return result;
        }
        
        dlcItemData.acceptTasks.forEach((taskId, taskIndex) =>
        {
            var config = GBuildingDlcTaskConfig.getG(taskId);
            // Scans the costs from the task's current step onward. For example, costStar [3,5,8]
            // at step 1 with 6 of currency 10 returns true, because 6 >= 5.
            for (var i = taskIndex; i < config.costStar.Length; i++)
            {
                if (config.costStar.Length > i && HGameC.player.role.getCurrency(10)>=config.costStar[i])
                {
                    result = true;
                    // This return leaves only the current task's lambda. forEach goes on, but
                    // result stays true.
                    return;
                }
            }
        });

        return result;

    }
    
    public bool BIsGameOuterShowDlcView=> isGameOuterShowDlcView;
    /// <summary>
    /// Set when an unlock is deferred for scene 3 or an adventure, together with the DLC id to
    /// replay.
    /// </summary>
    private bool isGameOuterShowDlcView;

    public int GameOuterShowDlcId => _gameOuterShowDlcId;
    private int _gameOuterShowDlcId;

    /// <summary>
    /// 进入dlc过场
    /// </summary>
    public void ShowCurtainEnter(int roomId)
    {
        // Closes every window, then changes to the DlcConfig state with roomId once the type-2
        // loading screen calls back.
        WinManager.Instance.CloseAll();
        HGameUI.loadScene.showLoad(2, () =>
        {
            Singleton<GameStateMachine>.Instance.ChangeState(GameStateMachine.State.DlcConfig, null, roomId);
        }, -1, 800);
    }

    /// <summary>
    /// 退出dlc过场
    /// </summary>
    public void ShowCurtainQuit()
    {
        HGameUI.sceneTips.ClearSceneTips();
        // The hide callback is set before the loading screen shows, so the icons fly once it
        // hides.
        HGameUI.loadScene.setHideOverCall(() =>
        {
            HGameUI.gameOuter.CheckIconsFly();
        });
        HGameUI.loadScene.showLoad(2, () =>//出去
        {
            Singleton<GameStateMachine>.Instance.ChangeState(GameStateMachine.State.Main);
            // After the 500 delay, a loading screen that is still showing is forced down.
            TimeDriver.instance.setTimeOut(() =>//处理快速进出的情况
            {
                if (HGameUI.loadScene.isShow)
                {
                    HGameUI.loadScene.addHideOverCall(() =>
                    {
                    });
                    HGameUI.loadScene.hideLoad();
                }
            }, 500);
        }, -1, 800);
    }

}
