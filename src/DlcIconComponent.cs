/*
 * Keeps one DLC room icon per room id on top of the scene tips pool and drives its unlock
 * animations. RefreshComponent unpacks a three-entry parameter array (room id, unlock flag,
 * anchor) into SetDlcData. SetDlcData reuses the room's existing icon or takes a new one from the
 * pool and registers it. PlayUnLockEffect chains the icon's animation, the guide action from the
 * room's DLC config and a camera move, then two seconds later shows a tutorial hand and highlight
 * circle. The room click that follows lifts the input locks and clears the tutorial overlay.
 * dlcIconDic and _ids hold the same room ids, and Destory empties both.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

public class DlcIconComponent : SceneTipsComponent
{
    /// <summary>
    /// Icons keyed by room id. A room keeps its icon across refreshes, so repeated calls only move
    /// the anchor and restate the lock state.
    /// </summary>
    private Dictionary<int, DlcIconData> dlcIconDic = new Dictionary<int, DlcIconData>();
    private Dictionary<int, DlcIconData> normalIconDic = new Dictionary<int, DlcIconData>();
    /// <summary>
    /// Registered room ids in first-seen order, walked by SetNormalRoomLockDisable and
    /// SetNormalRoomLockEnable. SetDlcData adds each id at most once.
    /// </summary>
    private List<int> _ids = new List<int>();
    
    protected override SceneTipsData CreateData()
    {
        var data = new DlcIconData();
        // The transform set here is the one DlcIconData later searches for its child parts.
        var obj = CreateGameObject();
        data.transform = obj.transform;
        return data;
    }
    
    public override void RefreshComponent()
    {
        // Any other shape of parameters is silently ignored. The casts below assume the order room
        // id, unlock flag, anchor object.
        if (m_paramArray == null || m_paramArray.Length != 3)
            return;
        var roomId = (int) m_paramArray[0];
        var hasUnLock = (bool) m_paramArray[1];
        var anchorObj = (GameObject) m_paramArray[2];
        SetDlcData(roomId, hasUnLock, anchorObj);
    }

    private void SetDlcData(int roomId, bool hasUnLock, GameObject anchorObj)
    {
        if (dlcIconDic.ContainsKey(roomId))
        {
            dlcIconDic[roomId].anchorObject = anchorObj;
            dlcIconDic[roomId].SetDlcData(roomId, hasUnLock);
        }
        else
        {
            // A new icon comes from the base pool and is shown explicitly before being registered
            // under the room id.
            var data = (DlcIconData) GetData();
            data.anchorObject = anchorObj;
            data.SetDlcData(roomId, hasUnLock);
            data.transform.gameObject.SetActive(true);
            dlcIconDic.Add(roomId, data);
        }

        if (!_ids.Contains(roomId))
        {
            _ids.Add(roomId);
        }
    }

    public void PlayUnLockEffect(int roomId)
    {
        if (!dlcIconDic.ContainsKey(roomId))
        {
            Debug.LogError("dlc解锁动画，不包含房间ID：" + roomId);
            return;
        }

        // The completion callback looks the room up again because Destory can clear the dictionary
        // while the animation runs. A missing room then does nothing.
        dlcIconDic[roomId].PlayUnLockEffect(() =>
        {
            if (dlcIconDic.ContainsKey(roomId))
            {
                dlcIconDic[roomId].SetDlcData(roomId, true);
                var dlcData = Singleton<DlcControl>.Instance.dlcRoomMapper.get(roomId);
                //播放引导
                if (dlcData != null && dlcData.actionId > 0)
                {
                    // isInTask stays true until the guide action finishes, and the action's
                    // completion callback resets it first.
                    Singleton<BuildingTaskActionController>.Instance.isInTask = true;
                    Singleton<BuildingTaskActionController>.Instance.Excute(dlcData.actionId, itemId =>
                    {
                        Singleton<BuildingTaskActionController>.Instance.isInTask = false;
                        
                        var sceneRoomEntity = Singleton<BuildNewControl>.Instance.GetRoomEntityById(roomId);
                        if (sceneRoomEntity == null)
                        {
                            ShineEngine.Ctrl.errorLog("dlc解锁不存在房间:" + roomId);
                            return;
                        }
                        // The cast assumes every room reached here is a DlcSceneRoomEntity. Its
                        // centre is where the camera moves.
                        var entity = (DlcSceneRoomEntity)sceneRoomEntity;
                        Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(entity.GetCenterPosition());
                        entity.AddClickListenter(SceneRoomEntityClick);
                        // After 2000 ms touch input is allowed again but swiping stays blocked.
                        // The tutorial hand and circle then point at the icon, with a radius of
                        // half the icon's width (a 120-wide icon gives radius 60).
                        TimeDriver.instance.setTimeOut(() =>
                        {
                            Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
                            Singleton<BuildingInputSystem>.Instance.ForbidSwipe(true);
                            if (dlcIconDic.ContainsKey(roomId))
                            {
                                var pos = dlcIconDic[roomId].GetCenterPosition();
                                var size = dlcIconDic[roomId].GetSize();
                                HGameC.tutorial.ShowFoot(pos, new Vector3(35, -76), 203, "dianji");
                                HGameC.tutorial.SetShaderCircle(new Vector2(pos.x, pos.y), size.x / 2);
                            }
                        }, 2000);
                    }, true, false);
                }
            }
        });
    }

    /// <summary>
    /// Runs on the first click of the unlocked room. The listener removes itself, then swipe, the
    /// outer UI and the tutorial overlay are restored, ending the state PlayUnLockEffect set up.
    /// </summary>
    private void SceneRoomEntityClick(RoomEntity room)
    {
        room.ClearClickListenter();
        Singleton<BuildingInputSystem>.Instance.ForbidSwipe(false);
        HGameUI.gameOuter.SetWaitStage(false);
        HGameUI.gameOuter.ShowAllUIItem();
        HGameC.tutorial.ClearShaderCircleAndHand();
    }

    public override void Destory()
    {
        base.Destory();
        dlcIconDic.Clear();
        normalIconDic.Clear();
        _ids.Clear();
    }

    /// <summary>
    /// Plays the normal unlock animation and hides the icon when it ends. Unknown room ids are only
    /// logged.
    /// </summary>
    public void PlayNormalRoomUnLock(int roomId)
    {
        if (!dlcIconDic.ContainsKey(roomId))
        {
            Debug.LogError("dlc解锁动画，不包含房间ID：" + roomId);
            return;
        }

        dlcIconDic[roomId].PlayNormalUnLockEffect(() =>
        {
            if (dlcIconDic.ContainsKey(roomId))
            {
                dlcIconDic[roomId].SetActive(false);
            }
        });
    }

    public void SetNormalRoomLockDisable()
    {
        // Only ids under 100 are hidden here, and larger ids keep their current visibility. The
        // lookup expects every id in _ids to still be in dlcIconDic.
        for (int i = 0; i < _ids.Count; i++)
        {
            if (_ids[i] < 100)
            {
                dlcIconDic[_ids[i]].SetActive(false);
            }
        }
    }
    
    public void SetNormalRoomLockEnable()
    {
        for (int i = 0; i < _ids.Count; i++)
        {
            if (_ids[i] < 100)
            {
                dlcIconDic[_ids[i]].SetActive(true);
            }
        }
    }
}
