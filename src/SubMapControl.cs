/*
 * Tracks the active sub map through MainConfig, where non-null means inside one, and switches
 * between the main building and sub maps. ChangeStateByRoom picks the transition: a type 9 room in
 * another sub map while in Building state shows the elevator entry, any other room while inside a
 * sub map shows the elevator exit, and otherwise the callback gets true at once. EnterSubMap
 * stores the config, saves its id offline, optionally runs an enter action, then EnterSubMapDirect
 * places the camera, hides other floors and loads the rooms. DoQuit removes those room entities
 * and clears MainConfig.
 */
using System.Linq;
using System;
using GamePlus.Analysis;
using ShineEngine;
using TriPeaks.Global;
using hotfix;
using UnityEngine;

/// <summary>
/// 子地图控制类
/// </summary>
public class SubMapControl : Singleton<SubMapControl>
{
    private IntObjectMap<RoomEntity> _room;
    public GBuildingSubMapMainConfig MainConfig;

    public bool IsInSubMap => MainConfig != null;

    public void Destroy()
    {
        if (MainConfig != null)
        {
            foreach (var id in MainConfig.rooms)
            {
                Singleton<BuildNewControl>.Instance.RemoveRoomEntity(id);
            }

            MainConfig = null;
        }
    }

    public void ChangeStateByRoom(int roomId, Action<bool> callback)
    {
        // A zero or negative room id means leaving any sub map.
        if (roomId <= 0)
        {
            ChangeOutSubMap(callback);
            return;
        }

        var mainConfig = GBuildingMainConfig.getG(roomId);
        if (mainConfig != null && mainConfig.roomType == 9)
        {
            // Outside the Building state a type 9 room succeeds immediately and no sub map is
            // entered.
            if (Singleton<GameStateMachine>.Instance.CurrentState == (int) GameState.Building)
            {
                foreach (var config in GBuildingSubMapMainConfig.getGDic())
                {
                    if (config.rooms.Contains(roomId))
                    {
                        // The search stops at the first sub map containing the room; if it is the
                        // one already active, or no sub map contains the room, the method falls
                        // through to callback(true).
                        if (!IsInSubMap || MainConfig.id != config.id)
                        {
                            ShowElevatorEnter(callback, config.id);
                            return;
                        }

                        break; // 找到后，不再遍历
                    }
                }
            }
            else
            {
                callback?.Invoke(true);
                return;
            }
        }
        else if (IsInSubMap)
        {
            ShowElevatorQuit(callback);
            return;
        }

        callback?.Invoke(true);
    }

    public void ChangeOutSubMap(Action<bool> callback)
    {
        if (IsInSubMap)
        {
            ShowElevatorQuit(callback);
            return;
        }
        callback?.Invoke(true);
    }

    public void EnterSubMap(GBuildingSubMapMainConfig config)
    {
        // Assigned before the null check, so passing null leaves the sub map state without saving
        // anything.
        MainConfig = config;
        if (config == null)
        {
            return;
        }

        HGameC.player.hsystem.saveKeepStringOffLine(ConstData.CURRENT_SUB_MAP_ID, config.id.ToString());
        if (config.enterAction > 0)
        {
            // The enter action's completion ignores its index argument and continues with
            // EnterSubMapDirect.
            Singleton<BuildingTaskActionController>.Instance.Excute(config.enterAction, index => { EnterSubMapDirect(); }, true);
            return;
        }

        EnterSubMapDirect();
    }

    public void EnterSubMapDirect()
    {
        if (MainConfig == null)
        {
            return;
        }

        var mainConfig = GBuildingMainConfig.getG(HGameC.player.building.GetCurrentTaskRoom());
        // A type 9 current task room with at least two camera values overrides the sub map's own
        // camera range, size and position.
        if (mainConfig != null && mainConfig.roomType == 9 && mainConfig.cameraPosition.Length >= 2)
        {
            Singleton<CameraMoveControl>.Instance.SetPosition(mainConfig.cameraPosition[0], mainConfig.cameraPosition[1]);
        }
        else
        {
            MoveCamera(MainConfig.cameraRange, MainConfig.cameraSize, MainConfig.cameraPos);
        }
        Singleton<BuildNewControl>.Instance.HideLobby(MainConfig.rooms);//隐藏其他楼层
        EnterRoom(MainConfig.rooms);

        EventTracker.Instance()
            .Add("map_id", MainConfig.id)
            .LogEvent("changemap");
    }

    /// <summary>
    /// The callback runs after the room entities are removed but before MainConfig is cleared, so
    /// IsInSubMap is still true inside it. With no active sub map the method returns before the
    /// callback.
    /// </summary>
    public void DoQuit(Action callback)
    {
        try
        {
            HGameC.tutorial.func_ShowOrHideUIByName("", false);
            HGameUI.sceneTips.ClearSceneTips();
            if (MainConfig == null)
            {
                return;
            }
            foreach (var id in MainConfig.rooms)
            {
                Singleton<BuildNewControl>.Instance.RemoveRoomEntity(id);
            }
            callback?.Invoke();
            
            MainConfig = null;
            Singleton<BuildBlockControl>.Instance.CheckBlockRoomRes(); //子关卡，房间足够少，此处主要处理通过放假等露出的3楼区块
            Singleton<BuildNewControl>.Instance.RefreshRoomCubeUnlock();

            // 刷新任务显示
            if (!Singleton<BuildingTaskActionController>.Instance.isInTask)
            {
                BuildingTaskUtil.OnRefreshBuildingTask();
                HGameUI.sceneTips.EndTask();
            }
                
            EventTracker.Instance()
                .Add("map_id", 0)
                .LogEvent("changemap");
        }
        catch (Exception e)
        {
            // Touch is re-enabled here because ShowElevatorQuit disables it before quitting.
            Ctrl.errorLog(e);
            GGameC.touch.SetBuildingAndUITouchEnable(true);
        }
    }

    /// <summary>
    /// cameraRange layout: indices 0 and 1 are min x and z, 2 and 3 max x and z, 4 and 5 min and
    /// max y. Example: {0, 0, 10, 20, 1, 5} gives min (0, 1, 0) and max (10, 5, 20). Shorter arrays
    /// leave the zero vector, which the overload below treats as unset.
    /// </summary>
    private static void MoveCamera(float[] cameraRange, float cameraSize, float[] cameraPos)
    {
        var range1 = default(Vector3);
        var range2 = default(Vector3);
        if (cameraRange.Length >= 6)
        {
            range1 = new Vector3(cameraRange[0], cameraRange[4], cameraRange[1]);
            range2 = new Vector3(cameraRange[2], cameraRange[5], cameraRange[3]);
        }

        var pos = default(Vector3);
        if (cameraPos.Length >= 3)
        {
            pos = new Vector3(cameraPos[0], cameraPos[1], cameraPos[2]);
        }

        MoveCamera(cameraSize, pos, range1, range2);
    }

    private static void MoveCamera(float size, Vector3 pos, Vector3 min, Vector3 max)
    {
        try
        {
            if (Singleton<CameraMoveControl>.Instance?.cameraMove == null)
            {
                Ctrl.localLogError("主相机移动脚本加载失败");
                return;
            }

            Singleton<CameraMoveControl>.Instance.cameraMove.ClearTweener();
            // A bound is applied only when both corners are non-zero vectors; likewise a size of
            // zero or less and a zero position are skipped.
            if (min != default(Vector3) && max != default(Vector3))
            {
                Singleton<CameraMoveControl>.Instance.cameraMove.SetCameraBound(min, max);
            }

            if (size > 0)
            {
                Singleton<CameraMoveControl>.Instance.cameraMove.SetCameraSizeNoTween(size);
            }

            if (pos != default(Vector3))
            {
                // A positive y uses the three-value SetPosition; otherwise only x and z are
                // passed.
                if (pos.y > 0)
                {
                    Singleton<CameraMoveControl>.Instance.SetPosition(pos.x, pos.y, pos.z);
                }
                else
                {
                    Singleton<CameraMoveControl>.Instance.SetPosition(pos.x, pos.z);
                }
            }
        }
        catch (Exception e)
        {
            Ctrl.localLogError(e);
        }
    }

    /// <summary>
    /// Every room sets isFast and installs a roomInitComplete handler that adds it to roomList;
    /// when the count reaches rooms.Length the shared setup runs once. That setup therefore depends
    /// on each room's handler being called exactly once.
    /// </summary>
    private void EnterRoom(int[] rooms)
    {
        SList<RoomEntity> roomList = new SList<RoomEntity>();
        foreach (var roomId in rooms)
        {
            Singleton<BuildNewControl>.Instance.LoadRoomEntity(roomId);
            RoomEntity room = Singleton<BuildNewControl>.Instance.GetRoomEntityById(roomId);
            Singleton<BuildItemAssetManager>.Instance.isFast = true;
            
            room.roomInitComplete = () =>
            {
                room.RefreshParent();
                room.LoadBuildItem();
                roomList.add(room);
                if (roomList.Count == rooms.Length)
                {
                    Singleton<BuildItemAssetManager>.Instance.isFast = false;
                    Singleton<BuildingInitDataController>.Instance.LoadSubMapInitData();
                    Singleton<BuildBlockControl>.Instance.CheckBlockRoomRes(); //子关卡，房间足够少，此处主要处理通过放假等露出的3楼区块
                    Singleton<BuildNewControl>.Instance.RefreshRoomCubeUnlock();
                    Singleton<CharaterControl>.Instance.LoadHero();
                    
                    if (!Singleton<BuildingTaskActionController>.Instance.isInTask)
                    {
                        BuildingTaskUtil.OnRefreshBuildingTask();
                    }
                }
            };
            room.LoadAsset();
        }
    }

    public void ShowElevatorEnter(Action<bool> callback, int subMapId)
    {
        // The state change receives the caller's callback; the loading screen is hidden after the
        // 500 timeout if it is still showing.
        HGameUI.loadScene.showLoad(1, () =>
        {
            Singleton<GameStateMachine>.Instance.ChangeState((int) GameState.Elevator, callback);

            TimeDriver.instance.setTimeOut(() =>
            {
                if (HGameUI.loadScene.isShow)
                {
                    HGameUI.loadScene.hideLoad();
                }
            }, 500);
        });
    }

    public void ShowElevatorQuit(Action<bool> callback)
    {
        // Touch stays disabled through the transition; it is re-enabled only where other code does
        // so, such as DoQuit's error handler.
        GGameC.touch.SetBuildingAndUITouchEnable(false);

        if (HGameC.scene.isSceneID((int) GameState.Cover) && HGameUI.gameOuter.NeedMoveOuter())
        {
            GGameC.player.dispatch(GameEvent.Game_OpenOuter, null);
        }

        HGameUI.loadScene.showLoad(1, () =>
        {
            Singleton<GameStateMachine>.Instance.ChangeState((int) GameState.Building);

            TimeDriver.instance.setTimeOut(() =>
            {
                if (HGameUI.loadScene.isShow)
                {
                    // When the loading screen is still up, the callback waits until hiding has
                    // finished.
                    HGameUI.loadScene.addHideOverCall(() => { callback?.Invoke(true); });
                    HGameUI.loadScene.hideLoad();
                }
                else
                {
                    callback?.Invoke(true);
                }
            }, 500);
        });
    }
}
