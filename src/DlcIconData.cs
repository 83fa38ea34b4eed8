/*
 * Holds one room icon's parts and decides which of them shows: the building picture, a clover or a
 * lock spine. SetDlcData reads the room's DLC config and the player's DLC record to choose the
 * icon. The two unlock methods play the effect spine for 1500 ms before running the caller's
 * callback. PlayUnLockEffect reads the roomId stored by SetDlcData, so SetDlcData has to run
 * first.
 */
using System;
using DG.Tweening;
using ShineEngine;
using Spine.Unity;
using TriPeaks;
using TriPeaks.Global;
using UnityEngine;

public class DlcIconData : SceneTipsData
{
    private GameObject m_buildingIconObj;
    private GameObject m_cloverIconObj; //三叶草图标
    private SkeletonGraphic m_lockObj;
    private SkeletonGraphic m_effectObj;
    private UIButton btn;
    private int roomId;

    protected override void Init()
    {
        base.Init();
        m_buildingIconObj = transform.Find("icon").gameObject;
        m_cloverIconObj = transform.Find("icon_clover").gameObject;
        // Initialize(false) prepares the lock skeleton once, so later calls can set animations on
        // it.
        m_lockObj = transform.Find("icon_spine").GetComponent<SkeletonGraphic>();
        m_lockObj.Initialize(false);
        m_effectObj = transform.Find("effect").GetComponent<SkeletonGraphic>();
    }

    public void SetDlcData(int roomId, bool hasUnLock)
    {
        this.roomId = roomId;
        var data = Singleton<DlcControl>.Instance.dlcRoomMapper.get(this.roomId);
        // Rooms with no DLC config leave every icon part unchanged.
        if (data == null)
            return;
        
        var dlcData = HGameC.player.dlc.getDlcData(data.id);
        // The unlocked state is worked out again here, and the passed flag is replaced. A room
        // counts as unlocked only when the player has a DLC record for it that is not a free
        // trial.
        if (dlcData == null || dlcData.freeTrial)
            hasUnLock = false;
        else
            hasUnLock = true;

        if (!hasUnLock)
        {
            // A locked room shows the clover once function 218 is open and the player's normal
            // level reaches the room's unlockLv (level 12 against unlockLv 10 qualifies).
            // Otherwise it shows the lock.
            if (HGameC.player.func.isFunctionOpen(218) && HGameC.player.hrole.getNormalLeveLevel() >= data.unlockLv)
            {
                m_cloverIconObj.SetActive(true);
                m_lockObj.gameObject.SetActive(false);
            }
            else
            {
                m_cloverIconObj.SetActive(false);
                m_lockObj.gameObject.SetActive(true);
            }

            m_buildingIconObj.SetActive(false);
        }
        else
        {
            m_buildingIconObj.SetActive(true);
            m_lockObj.gameObject.SetActive(false);
            m_cloverIconObj.SetActive(false);
        }
    }

    public void PlayUnLockEffect(Action callback)
    {
        // While the player is in or entering the DLC, this returns without saving, animating or
        // calling back.
        if (Singleton<DlcControl>.Instance.isInDlc || Singleton<DlcControl>.Instance.IsEntering)
            return;
        // Saves a flag keyed by this room's DLC id, recording that the unlock animation was
        // shown.
        HGameC.playerSave.setBool(ConstData.DlcUnLockAnimShow_+Singleton<DlcControl>.Instance.dlcRoomMapper.get(roomId).id,true);
        HGameUI.sceneTips.HideAllTaskPop();

        m_effectObj.gameObject.SetActive(true);
        m_effectObj.AnimationState.SetAnimation(0, "kaitexiao", false);
        // After 1500 ms the effect gives way to the building picture, which scales from 0 to 1
        // over 0.5 s before the callback runs. If the player entered the DLC in the meantime, or
        // any step throws, the callback runs at once so the caller's chain still continues.
        TimeDriver.instance.setTimeOut(() =>
        {
            if (Singleton<DlcControl>.Instance.isInDlc || Singleton<DlcControl>.Instance.IsEntering)
            {
                callback?.Invoke();
                return;
            }
            
            try
            {
                m_cloverIconObj.gameObject.SetActive(false);
                m_lockObj.gameObject.SetActive(false);
                m_effectObj.gameObject.SetActive(false);
                m_buildingIconObj.SetActive(true);
                m_buildingIconObj.transform.localScale = Vector3.zero;
                m_buildingIconObj.transform.DOScale(1, 0.5f).OnComplete((() =>
                {
                    callback?.Invoke();
                }));
            }
            catch
            {
                callback?.Invoke();
                return;
            }
        }, 1500);
    }

    /// <summary>
    /// Only plays the lock's opening and the effect spine, leaving every icon as it is. The caller
    /// decides what to hide once the 1500 ms callback fires.
    /// </summary>
    public void PlayNormalUnLockEffect(Action callback)
    {
        HGameUI.sceneTips.HideAllTaskPop();
        m_lockObj.AnimationState.SetAnimation(0, "kai", false);
        m_effectObj.gameObject.SetActive(true);
        m_effectObj.AnimationState.SetAnimation(0, "kaitexiao", false);
        TimeDriver.instance.setTimeOut(() =>
        {
            if (callback != null)
                callback();
        }, 1500);
    }

    public Vector2 GetSize()
    {
        return m_buildingIconObj.GetComponent<RectTransform>().sizeDelta;
    }
    
    /// <summary>
    /// Returns the local position, not a world position. DlcIconComponent passes it straight to the
    /// tutorial hand and circle.
    /// </summary>
    public Vector3 GetCenterPosition()
    {
        return transform.localPosition;
    }
}
