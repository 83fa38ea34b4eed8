/*
 * Holds the data for the branch-task bubble. The whole bubble is a button that opens the NPC story
 * list, and while awake it listens for bag changes to refresh its red marker. The component fills
 * in Entity, NpcId and the offset.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;
using DG.Tweening;
using Spine.Unity;
using Spine;
using AnimationState = Spine.AnimationState;

public class BranchTaskTipsData : SceneTipsData
{
    private int _curChapterId = 0;
    public int CurChapterId
    {
        get
        {
            return _curChapterId;
        }
        set
        {
            this._curChapterId = value;
        }
    }

    private BuildItemEntity _entity;
    public BuildItemEntity Entity
    {
        get
        {
            return _entity;
        }
        set
        {
            _entity = value;
        }
    }

    private int _npcId;
    public int NpcId
    {
        get
        {
            return _npcId;
        }
        set
        {
            _npcId = value;
        }
    }

    /// <summary>
    /// Handle of the CheckBagChanged listener; it is -1 when none is registered, and Clear sets it
    /// back to -1.
    /// </summary>
    private int _timeIndex = -1;
    protected override void Init()
    {
        base.Init();
        Transform curTransform = base.transform;
        UIButton uiButton = new UIButton();
        uiButton.init(curTransform.gameObject);
        uiButton.click = new Action(this.OnClickItem);
    }

    public override void Awake()
    {
        base.Awake();
        if (_timeIndex < 0)
        {
            // 增加红点刷新说监听
            this._timeIndex = HGameC.player.addListener((int)PlayerEvent.CheckBagChanged, RefreshRedPoint);
        }
    }

    public override void Clear()
    {
        base.Clear();
        if (_timeIndex > 0)
        {
            HGameC.player.removeListener((int)PlayerEvent.CheckBagChanged, _timeIndex);
            _timeIndex = -1;
        }
    }

    public void RefreshRedPoint()
    {
        if (null != this.transform)
        {
            // Requires a bg/red child. This turns the marker off, and nothing in this class turns
            // it back on.
            Transform TargetPieceTran = this.transform.Find("bg").Find("red");
            TargetPieceTran.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Takes a Vector2, so a Vector3 argument loses its z: (1, 2, 3) becomes an offset of (1, 2,
    /// 0).
    /// </summary>
    public void RefreshOffset(Vector2 offset)
    {
        worldOffsetPosition = offset;
    }

    public override void Destory()
    {
        base.Destory();
        // Zeroes the world offset on destroy, so no offset from the last RefreshOffset remains.
        this.worldOffsetPosition = Vector3.zero;
    }

    void OnClickItem()
    {
        HGameUI.npcStoryList.Open();
    }
}
