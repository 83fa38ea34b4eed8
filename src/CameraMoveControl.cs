/*
 * Singleton front end to the CameraMove component on Camera.main. It lazily caches that component,
 * the main camera, a camera tagged lightCamera and the day-night post effect, and forwards move,
 * follow, zoom, shake and 2D/3D switches to CameraMove. Scene-target moves shift the point toward
 * -z by its height difference from the fixed y 43.3 and set y to 43.3. Most methods return early
 * when CameraMove is missing, and the MoveTo methods that take a callback invoke it at once in
 * that case. The id followed through FollowNpcByNpcId is kept until ClearCameraFollow resets it.
 */
using System;
using System.Linq;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 摄影机移动控制
/// </summary>
public class CameraMoveControl : Singleton<CameraMoveControl>
{
    private CameraMove m_cameraMove;
    public CameraMove cameraMove
    {
        get
        {
            // Looked up again only while the cache is empty; once found, the component is reused.
            if (m_cameraMove == null && Camera.main != null)
            {
                m_cameraMove = Camera.main.GetComponent<CameraMove>();
            }
            return m_cameraMove;
        }
    }

    public Camera mainCamera
    {
        get
        {
            if (cameraMove == null)
            {
                return null;
            }
            return cameraMove.mainCamera;
        }
    }

    private Camera m_lightCamera;

    public Camera lightCamera
    {
        get
        {
            if (m_lightCamera == null)
            {
                // Searched by tag on each access until one exists.
                GameObject gameObject = GameObject.FindGameObjectWithTag("lightCamera");
                if (gameObject != null)
                {
                    m_lightCamera = gameObject.GetComponent<Camera>();
                }
            }
            return m_lightCamera;
        }
    }

    private RoomNightColorPostEffect m_dayNighPost;
    public RoomNightColorPostEffect dayNightPost
    {
        get
        {
            // Depends on mainCamera, so it stays null while no CameraMove is found.
            if (mainCamera == null)
            {
                return null;
            }
            if (m_dayNighPost == null)
            {
                m_dayNighPost = mainCamera.gameObject.GetComponent<RoomNightColorPostEffect>();
            }
            return m_dayNighPost;
        }
    }

    public bool MoveToSceneTargetPositionAdventure(Vector3 position, out Vector3 start, out Vector3 end, System.Action callback = null, float time = -1)
    {
        // The outs stay zero vectors whenever the move is not forwarded.
        start = new Vector3();
        end = new Vector3();
        if (cameraMove == null)
        {
            if (callback != null)
            {
                callback();
            }
            return false;
        }
        // tan(90 - 60 = 30°) ≈ 0.577: a point 10 units below y 43.3 moves 10 / 0.577 ≈ 17.3 units
        // toward -z, and the result gets y 43.3.
        float height = Mathf.Abs(position.y - 43.3f);
        position -= height / Mathf.Tan((90 - 30f * 2) * Mathf.PI / 180) * Vector3.forward;

        Vector3 target = new Vector3(position.x, 43.3f, position.z);
        return cameraMove.MoveToTargetPositionAdventure(target, out start, out end, callback, time);
    }

    public void MoveToSceneTargetPositionAdventure(Vector3 position, System.Action callback = null, float speed = -1, float maxTime = -1)
    {
        // Same offset as above, computed before the null check; speed and maxTime default to -1
        // and go through unchanged.
        float height = Mathf.Abs(position.y - 43.3f);
        position -= height / Mathf.Tan((90 - 30f * 2) * Mathf.PI / 180) * Vector3.forward;
        if (cameraMove == null)
        {
            if (callback != null)
            {
                callback();
            }
            return;
        }

        Vector3 target = new Vector3(position.x, 43.3f, position.z);
        cameraMove.MoveToTargetPosition(target, callback, speed, maxTime);
    }
    public void MoveToSceneTargetPosition(Vector3 position, System.Action callback = null)
    {
        float height = Mathf.Abs(position.y - 43.3f);
        // The offset is applied here; MoveToTargetPosition then sets y to 43.3 and handles a
        // missing CameraMove.
        MoveToTargetPosition(position - height / Mathf.Tan((90 - 30f * 2) * Mathf.PI / 180) * Vector3.forward, callback);
    }

    /// <summary>
    /// 移动摄影机到指定位置
    /// </summary>
    /// <param name="position"></param>
    public void MoveToTargetPosition(Vector3 position)
    {
        if (cameraMove == null)
        {
            return;
        }
        // Only x and z are kept; y is fixed at 43.3, and -1 is passed for both speed and maxTime.
        Vector3 target = new Vector3(position.x, 43.3f, position.z);
        cameraMove.MoveToTargetPosition(target, null, -1, -1);
    }

    /// <summary>
    /// 移动摄影机到指定位置
    /// </summary>
    /// <param name="position"></param>
    public void MoveToTargetPosition(Vector3 position, System.Action callback)
    {
        if (cameraMove == null)
        {
            if (callback != null)
            {
                callback();
            }
            return;
        }
        Vector3 target = new Vector3(position.x, 43.3f, position.z);
        cameraMove.MoveToTargetPosition(target, callback, -1, -1);
    }

    public void MoveToTargetPosition(Vector3 position, float cameraSize, System.Action callback)
    {
        // The zoom starts only after the move's callback, and the caller's callback fires once:
        // after the zoom, or at once if CameraMove is missing, because the outer call then runs
        // this lambda immediately.
        MoveToTargetPosition(position, () =>
        {
            if (cameraMove == null)
            {
                callback?.Invoke();
                return;
            }

            cameraMove.SetCameraSize(cameraSize, () =>
            {
                callback?.Invoke();
            });
        });
    }

    public void SetPositionByItemPos(Vector3 position)
    {
        float height = Mathf.Abs(position.y - 43.3f);
        position -= height / Mathf.Tan((90 - 30f * 2) * Mathf.PI / 180) * Vector3.forward;
        // Goes through the singleton instance rather than this, and y becomes 43.3 in SetPosition.
        Singleton<CameraMoveControl>.Instance.SetPosition(position.x, position.z);
    }

    public void SetPosition(float x, float z)
    {
        // CameraMove must exist here, since it is dereferenced directly.
        Vector3 target = new Vector3(x, 43.3f, z);
        cameraMove.SetPosition(target);
    }

    public void SetPosition(float x, float y, float z)
    {
        // Keeps the given y instead of forcing 43.3.
        Vector3 target = new Vector3(x, y, z);
        cameraMove.SetPosition(target);
    }

    /// <summary>
    /// 设置摄像机的可见性
    /// </summary>
    /// <param name="visible"></param>
    public void SetMainCameraVisible(bool visible)
    {
        // mainCamera must not be null; a disabled camera stops rendering.
        mainCamera.enabled = visible;
    }

    /// <summary>
    /// 设置摄像机的正交size
    /// </summary>
    /// <param name="size"></param>
    public void SetCameraSizeParallel(float size)
    {
        cameraMove.SetCameraSizeParallel(size);
    }

    // 设置跟随NPC
    public void FollowNpcByNpcId(int actionConfigId, int npcId, float cameraSize = 4.8f, Action callback = null,
        int moveTime = -1)
    {
        if (cameraMove == null)
        {
            return;
        }

        GameObject targetObj = null;
        float heigh = 0;

        // NPCs are tried first, then building ids known to the building config; an NPC target is
        // raised by half its configured height.
        CharaterEntity npc = Singleton<CharaterControl>.Instance.GetNpcEntityById(npcId, false);
        if (npc != null)
        {
            heigh = npc.charaterConfig.heigh / 2f; // NPC抬高目标位置
            targetObj = npc.gameObject;
        }
        else if (GBuildingItemConfig.getG(npcId) != null)
        {
            BuildItemEntity buildItem = Singleton<BuildNewControl>.Instance.GetBuildEntityById(npcId);
            if (buildItem != null)
            {
                targetObj = buildItem.gameObject;
            }
        }
        else
        {
            // When neither matches, the error is logged and SetTarget still runs with a null
            // target.
            Ctrl.errorLog("摄像机跟随buildIdAction:" + actionConfigId + "," + npcId);
        }

        if (targetObj != null)
        {
            // The cached id changes only when a target object was found.
            _curCacheTargetId = npcId;
        }
        cameraMove.SetTarget(targetObj, heigh, cameraSize, callback, true, moveTime, false);
    }

    private int _curCacheTargetId = -1;

    // 摄像机跟随取消
    public void ClearCameraFollow()
    {
        if (cameraMove == null)
        {
            return;
        }
        // Unlike SeparateFollowTarget, this also forgets the cached id and resets the size to 4.8
        // before detaching.
        _curCacheTargetId = -1;
        cameraMove.SetCameraSize(4.8f);
        cameraMove.SetTarget(null, 0, 4.8f, null, false, -1, false);
    }

    public void InitCameraPositionByGameState()
    {
        if (mainCamera == null)
        {
            return;
        }
        GBuildingMainConfig conf = GBuildingMainConfig.getG(HGameC.player.building.GetCurrentTaskRoom());
        if (conf == null)
        {
            return;
        }

        // Order of checks: in AdventrueAction, the sub-map cameraPos supplies x from element 0 and
        // z from element 2. In AdventruePre or Normal, an adventure room uses the sub-map
        // cameraPosition pair. Otherwise, or if those arrays are too short, the room's own
        // cameraPosition is used.
        if (Singleton<GameStateMachine>.Instance.CurrentState == GGameState.AdventrueAction)
        {
            GBuildingSubMapMainConfig subMapConf = GBuildingSubMapMainConfig.getG(GGlobal.subMapId);
            if (subMapConf.cameraPos.Length >= 3)
            {
                SetPosition(subMapConf.cameraPos[0], subMapConf.cameraPos[2]);
                return;
            }
        }
        if (Singleton<GameStateMachine>.Instance.CurrentState == GGameState.AdventruePre || Singleton<GameStateMachine>.Instance.CurrentState == GGameState.Normal)
        {
            if (conf.roomType == (int)BuildRoomType.ADVENTURE)
            {
                GBuildingSubMapMainConfig subMapConf = GBuildingSubMapMainConfig.getG(GGlobal.subMapId);
                if (subMapConf.cameraPosition.Length >= 2)
                {
                    SetPosition(subMapConf.cameraPosition[0], subMapConf.cameraPosition[1]);
                    return;
                }
            }
        }
        if (conf.cameraPosition.Length >= 2)
        {
            SetPosition(conf.cameraPosition[0], conf.cameraPosition[1]);
        }
    }

    public void InitCameraPosition()
    {
        if (mainCamera == null)
        {
            return;
        }
        int roomSuffix = HGameC.player.building.GetCurrentTaskRoom();
        GBuildingMainConfig conf = GBuildingMainConfig.getG(roomSuffix);
        if (conf == null)
        {
            return;
        }
        if (conf.roomType == (int)BuildRoomType.ADVENTURE)
        {
            foreach (var item in GBuildingSubMapMainConfig.getGDic())
            {
                // Each sub map listing this room sets the position, so the last match in iteration
                // order wins; no match leaves the camera where it is.
                if (item.rooms.Contains(roomSuffix))
                {
                    SetPosition(item.cameraPosition[0], item.cameraPosition[1]);
                }
            }
        }
        else
        {
            if (conf.cameraPosition.Length >= 2)
            {
                SetPosition(conf.cameraPosition[0], conf.cameraPosition[1]);
            }
        }
    }

    public int GetCurCacheFollowTargetId()
    {
        return _curCacheTargetId;
    }

    public int SeparateFollowTarget()
    {
        if (cameraMove == null)
        {
            return -1;
        }

        // Detaches the camera but leaves _curCacheTargetId untouched, returning the still-cached
        // id, or -1 if none was cached.
        cameraMove.SetTarget(null, 0, 4.8f, null, false, -1, false);
        return _curCacheTargetId;
    }

    public void FollowBuilding(int roomId, int itemIndex, float cameraSize = 4.8f, Action callback = null)
    {
        if (cameraMove == null)
        {
            return;
        }

        // Building follows leave the cached follow id unchanged.
        BuildItemEntity buildItem = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(roomId, itemIndex);
        if (buildItem != null)
        {
            cameraMove.SetTarget(buildItem.gameObject, 0, cameraSize, callback, true, -1, false);
        }
        else
        {
            Ctrl.errorLog(string.Format("镜头指向 {0} 房间 {1} 坑位，未找到对应建筑", roomId, itemIndex));
        }
    }

    public void FollowBuilding(int buildId, float cameraSize = 4.8f, Action callback = null, int moveTime = -1, bool isFixedTime = false)
    {
        if (cameraMove == null)
        {
            return;
        }

        BuildItemEntity buildItem = Singleton<BuildNewControl>.Instance.GetBuildEntityById(buildId);

        if (buildItem != null)
        {
            // A child named anchor, when present, is followed instead of the building root.
            Transform anchor = buildItem.transform.Find("anchor");
            if (anchor == null)
            {
                cameraMove.SetTarget(buildItem.gameObject, 0, cameraSize, callback, true, moveTime, isFixedTime);
            }
            else
            {
                cameraMove.SetTarget(anchor.gameObject, 0, cameraSize, callback, true, moveTime, isFixedTime);
            }
        }
        else
        {
            Ctrl.errorLog(string.Format("镜头指向 建筑 {0} ，未找到对应建筑", buildId));
        }
    }

    public void FollowNewTownBuilding(int buildId, float cameraSize, Action callback = null, int moveTime = -1, float height = 0)
    {
        if (cameraMove == null)
        {
            return;
        }

        BuildItemEntity buildItem = Singleton<BuildNewControl>.Instance.GetBuildEntityById(buildId);
        if (buildItem != null)
        {
            Transform anchor = buildItem.transform.Find("anchor");
            GameObject target_Object = anchor == null ? buildItem.gameObject : anchor.gameObject;

            // Same anchor rule, plus a height offset and true as the last SetTarget argument,
            // where FollowBuilding passes isFixedTime.
            cameraMove.SetTarget(target_Object, height, cameraSize, callback, true, moveTime, true);
        }
        else
        {
            Ctrl.errorLog(string.Format("镜头指向 建筑 {0} ，未找到对应建筑", buildId));
        }
    }

    public void ScreenShake(float time, float strength)
    {
        if (cameraMove == null)
        {
            return;
        }

        cameraMove.ScreenShake(time, strength);
    }

    public void Set2DCamera(int cullingMask)
    {
        if (cameraMove == null) return;

        // The usable width is Screen.width minus the left offset plus the right offset.
        float screenRatio = (1f * (Screen.width - ShineSetting.areaLeftOffest + ShineSetting.areaRightOffest) / Screen.height);  // 自适应
        // 5.5 scaled by the base ratio over the screen ratio: if the usable ratio equals
        // BASE_WIDTH/BASE_HEIGHT the result is 5.5, and a screen with twice that ratio gets 2.75.
        float halfWidth = 5.5f * TriPeaks.Global.ConstData.BASE_WIDTH / TriPeaks.Global.ConstData.BASE_HEIGHT / screenRatio;

        cameraMove.Set2DCamera(cullingMask, halfWidth);
    }

    public void Set2DCamera(int cullingMask, float newSize)
    {
        if (cameraMove == null) return;

        cameraMove.Set2DCamera(cullingMask, newSize);
    }

    public void Back3DCamera()
    {
        if (cameraMove == null)
        {
            return;
        }

        cameraMove.Back3DCamera();
    }
}
