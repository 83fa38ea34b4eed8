/*
 * Places the main orthographic camera for building rooms and moves the scene between the home
 * view, a visiting view and a single room. Every camera move goes through the private MoveCamera,
 * which stops any running tween and then sets bounds, size and position. A zero bound vector, a
 * size of zero or less, or a zero position leaves that setting as it is. A room's position comes
 * from GBuildingMainConfig.cameraPosition when it holds exactly two values (x, z), and otherwise
 * from a camera prefab or the caller. EnterRoom waits for roomInitComplete before loading build
 * items, and QuitRoom restores the camera, input and scene extras, or returns straight to the sub
 * map while in the mini-game state.
 */
using System;
using ShineEngine;
using TriPeaks.Global;
using UnityEngine;

public class SwitchRoomControl
{
    // 设置主相机到摄像机配置路径
    public static void MoveToCameraPath(int roomId, string cameraPath = null, Vector3 position = default,
        Action failCallback = null, Action<float> successCallback = null, bool isAdjustX = false)
    {
        GBuildingMainConfig config = GBuildingMainConfig.getG(roomId);

        // 加载摄像机配置
        if (!string.IsNullOrWhiteSpace(cameraPath))
        {
            // The prefab branch is asynchronous, so the method returns at once and successCallback
            // fires later with the prefab's size. failCallback is invoked only here, when the
            // asset cannot be found.
            LoadControl.loadOne(cameraPath, () =>
            {
                var cameraPrefab = LoadControl.getAsset(cameraPath);
                if (cameraPrefab == null)
                {
                    Ctrl.errorLog($"不存在摄像机配置prefab:{cameraPath}");
                    failCallback?.Invoke();
                    return;
                }

                CameraMoveData cameraData = cameraPrefab.GetComponent<CameraMoveData>();

                // Y is fixed at 0, so MoveCamera will take the two-argument SetPosition branch.
                Vector3 cameraPosition = config.cameraPosition.Length == 2
                    ? new Vector3(config.cameraPosition[0], 0, config.cameraPosition[1])
                    : new Vector3(cameraPrefab.transform.position.x, 0, cameraPrefab.transform.position.z);
                float cameraSize = cameraData.cameSize;

                MoveCamera(cameraSize, cameraPosition, cameraData.minVec, cameraData.maxVec, isAdjustX);
                // Size, bounds and position have already been read into locals, so the prefab can
                // be destroyed and its load released.
                UnityEngine.Object.DestroyImmediate(cameraPrefab);
                LoadControl.unloadOne(cameraPath);
                successCallback?.Invoke(cameraSize);
            });
            return;
        }

        // With no camera prefab, the size comes from the screen aspect. Zero bounds keep the
        // current bounds, and a caller position with a positive y uses the three-argument
        // SetPosition.
        float ortho = GetCameraOrthographicSize();
        Vector3 pos = config.cameraPosition.Length == 2
            ? new Vector3(config.cameraPosition[0], 0, config.cameraPosition[1])
            : new Vector3(position.x, position.y, position.z);
        MoveCamera(ortho, pos, Vector3.zero, Vector3.zero);
        successCallback?.Invoke(ortho);
    }

    // copy cameraMove.cs 的cameraBound
    public static void MoveCamera(int roomId, float[] cameraRange)
    {
        GBuildingMainConfig config = GBuildingMainConfig.getG(roomId);

        Vector3 minVec = Vector3.zero;
        Vector3 maxVec = Vector3.zero;
        // The cameraRange layout is [minX, minZ, maxX, maxZ, minY, maxY]. A shorter array leaves
        // both bounds at zero, so MoveCamera does not set them.
        if (cameraRange.Length >= 6)
        {
            minVec = new Vector3(cameraRange[0], cameraRange[4], cameraRange[1]);
            maxVec = new Vector3(cameraRange[2], cameraRange[5], cameraRange[3]);
        }

        Vector3 pos = Vector3.zero;
        if (config.cameraPosition.Length == 2)
        {
            pos = new Vector3(config.cameraPosition[0], 0, config.cameraPosition[1]);
        }

        // A size of 0 keeps the current camera size.
        MoveCamera(0, pos, minVec, maxVec);
    }

    public static void SetCameraRange(float[] range)
    {
        // Uses the same six-value layout as MoveCamera(roomId, cameraRange) and ignores shorter
        // arrays.
        if (range.Length < 6)
        {
            return;
        }

        CameraMoveControl.Instance.cameraMove.SetCameraBound(new Vector3(range[0], range[4], range[1]),
            new Vector3(range[2], range[5], range[3]));
    }
    
    private static float GetCameraOrthographicSize()
    {
        int rw = Screen.width;
        int rh = Screen.height;

        float rWidth = ShineSetting.useResolutionWidth;
        float rHeight = ShineSetting.useResolutionHeight;
        float initOrtho = 5;
        float sizeRadio = rWidth / rHeight;
        float rRadio = rw * 1f / rh;
        // Only screens narrower than the reference aspect get a larger size. For example, with a
        // 1080x1920 reference (0.5625) on a 1080x2340 screen (about 0.4615), the size is 0.5625 /
        // 0.4615 * 5, about 6.09.
        if (rRadio < sizeRadio)
        {
            float ortho = sizeRadio / rRadio * initOrtho;
            return ortho;
        }

        return initOrtho;
    }

    // 切换到上门做客场景
    public static void SwitchToVisitRoom()
    {
        // 清空闲置家园
        BuildNewControl.Instance.LoadSceneBackground();
        // 清空挖地资源
        foreach (var kv in BuildNewControl.Instance.RoomEntityDic)
        {
            // Only rooms whose config roomType is 3 or 9 are cleared. Other rooms and rooms with
            // no config stay as they are.
            if (kv.Value != null)
            {
                GBuildingMainConfig config = GBuildingMainConfig.getG(kv.Value.RoomId);
                if (config!=null)
                {
                    if (config.roomType == 3||config.roomType == 9)
                    {
                        kv.Value.Clear();
                    }
                }
            }
        }

        // 清空蛋
        BuildEggsControl.Instance.Destory();
        // 清空定时器
        HGameC.player.functionBuildingLevelUP.ClearDownTime();
        // 清空mapTips
        HGameUI.sceneTips.ClearSceneTips();
    }

    // 移动主相机
    private static void MoveCamera(float size, Vector3 pos, Vector3 min, Vector3 max, bool isAdjustX = false)
    {
        try
        {
            // 检查主相机
            if (CameraMoveControl.Instance?.cameraMove == null)
            {
                Ctrl.localLogError("主相机移动脚本加载失败");
                return;
            }
            
            CameraMoveControl.Instance.cameraMove.ClearTweener();
            // Bounds are applied only when neither vector is zero.
            if (min != Vector3.zero && max != Vector3.zero)
            {
                if (!isAdjustX)
                {
                    CameraMoveControl.Instance.cameraMove.SetCameraBound(min, max);
                }
                else
                {
                    float minX = min.x;
                    float maxX = max.x;
                    float centerX = (maxX + minX) / 2f;
                    float widthX = maxX - minX + (BaseSetting.Real_Height * ConstData.BASE_WIDTH - ConstData.BASE_HEIGHT * BaseSetting.Real_Width) / BaseSetting.Real_Height /	ConstData.BASE_HEIGHT * 2f * size;
                    widthX = Math.Max(widthX, 0);
                    min.x = centerX - widthX / 2;
                    max.x = centerX + widthX / 2;
                    CameraMoveControl.Instance.cameraMove.SetCameraBound(min, max);
                }
            }
            
            if (size > 0)
            {
                CameraMoveControl.Instance.cameraMove.SetCameraSizeNoTween(size);
            }
            // A zero position leaves the camera where it is. A positive y applies the height set
            // in the camera data.
            if (pos != Vector3.zero)
            {
                // 检查在cameraMoveData中是否配置了高度
                if (pos.y > 0)
                {
                    CameraMoveControl.Instance.SetPosition(pos.x, pos.y, pos.z);
                }
                else
                {
                    CameraMoveControl.Instance.SetPosition(pos.x, pos.z);
                }
            }
        }
        catch (Exception e)
        {
            Ctrl.localLogError(e);
        }
    }

    // 进入家园
    public static void EnterRoom1(int roomId, Action<RoomEntity> callback)
    {
        // Does the same as EnterRoom but does not hide the loading screen.
        BuildNewControl.Instance.LoadRoomEntity(roomId);
        RoomEntity room = BuildNewControl.Instance.GetRoomEntityById(roomId);
        // The handler is set before LoadAsset starts, so it is in place when loading finishes.
        // Build items are loaded only after the room is initialised and reparented.
        room.roomInitComplete = () =>
        {
            room.RefreshParent();
            room.LoadBuildItem();
            callback?.Invoke(room);
        };
        room.LoadAsset();
    }

    public static void EnterRoom(int roomId, Action<RoomEntity> callback)
    {
        BuildNewControl.Instance.LoadRoomEntity(roomId);
        RoomEntity room = BuildNewControl.Instance.GetRoomEntityById(roomId);
        room.roomInitComplete = () =>
        {
            room.RefreshParent();
            room.LoadBuildItem();
            callback?.Invoke(room);
            //淡出遮罩
            TimeDriver.instance.setTimeOut(() =>
            {
                // Runs 500 after the room is ready, and checks isShow because the loading screen
                // may already be hidden by then.
                if (HGameUI.loadScene.isShow)
                {
                    HGameUI.loadScene.hideLoad();
                }
            }, 500);
        };
        room.LoadAsset();
    }

    // 退出家园
    public static void QuitRoom(int roomId, Action callback)
    {
        // 关闭下方的UI
        HGameC.tutorial.func_ShowOrHideUIByName();
        
        // 清空mapTips
        HGameUI.sceneTips.ClearSceneTips();

        // The room is removed first. Both exits below invoke callback.
        BuildNewControl.Instance.RemoveRoomEntity(roomId);
        // 退出时,如果在地图状态,直接回到地图状态
        if (GameStateMachine.Instance.CurrentState == GameState.MiniGame)
        {
            // In the mini-game state, touch and input are re-enabled and the home camera and scene
            // rebuild are skipped.
            CameraMoveControl.Instance.cameraMove.ActiveTouch(true);
            BuildingInputSystem.Instance.ForbidInput(false);
            SubMapControl.Instance.EnterSubMapDirect();
            callback?.Invoke();
            return;
        }
        // 初始化相机大小,位置,边界
        CameraMoveControl.Instance.InitCameraPosition();
        CameraMoveControl.Instance.cameraMove.SetCameraBound(BuildNewConst.minCameraVec, BuildNewConst.maxCameraVec);
        CameraMoveControl.Instance.cameraMove.SetCameraSize(5.5f);
        
        // 清空闲置家园
        BuildNewControl.Instance.LoadSceneBackground();
        // 清空挖地资源
        foreach (var kv in BuildNewControl.Instance.RoomEntityDic)
        {
            // Unlike SwitchToVisitRoom, this loop does not check for null values.
            kv.Value.RefreshParent();
        }

        // 检查这个房间下的挖地资源是否开启
        BuildBlockControl.Instance.CheckBlockRoomRes();

        // 重建蛋
        BuildEggsControl.Instance.Init();
        // The level is reset with -1 before Player_ChangeLevel is dispatched with the current
        // level.
        HGameC.player.hrole.preEnterLevel(-1);
        HGameC.player.dispatch((int)GameEvent.Player_ChangeLevel, HGameC.player.hrole.getCurLevelLevel2());
        // 重建mapTips
        HGameC.player.functionBuildingLevelUP.RefreshSceneTipsIcon();
        HGameUI.sceneTips.EndTask();

        // 手指滑动
        CameraMoveControl.Instance.cameraMove.ActiveTouch(true);

        // Input is unlocked only after the camera, rooms, eggs and tips have been rebuilt.
        BuildingInputSystem.Instance.ForbidInput(false);
        callback?.Invoke();
    }
}
