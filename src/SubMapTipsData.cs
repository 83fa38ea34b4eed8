/*
 * Backs one map-building tip that enters or leaves a submap through the elevator. The IsEntry and
 * IsShowStar setters swap the sprite on the bg/icon child between the config's entry, exit and
 * star icons. A click is ignored while a blocking mode or scene switch is active. Otherwise it
 * opens the elevator enter flow, when every unlock condition passes, or the quit flow. With the
 * star shown, the click passes ShowTaskBoard as the callback. That callback moves the camera to
 * the owner of the first current building task, then opens that task or the prosperity panel.
 */
using System.Linq;
using hotfix;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 地图建筑数据
/// </summary>
public class SubMapTipsData : SceneTipsData
{
    public BuildItemEntity Entity { get; set; }
    public GBuildingSubMapMainConfig SubMapConfig;
    private bool _isEntry = false;
    private bool _isShowStar = false;

    public bool IsEntry
    {
        set
        {
            _isEntry = value;
            // Choosing entry or exit drops any star, so the icon loaded afterwards matches the
            // entry state.
            _isShowStar = false;
            if (SubMapConfig == null)
            {
                return;
            }
            UIImageLoader load = new UIImageLoader();
            load.init(transform.Find("bg").Find("icon").gameObject);
            load.load(value?SubMapConfig.entryIcon: SubMapConfig.exitIcon);
        }
    }

    public bool IsShowStar
    {
        set
        {
            _isShowStar = value;
            if (value)
            {
                if (SubMapConfig == null)
                {
                    return;
                }
                UIImageLoader load = new UIImageLoader();
                load.init(transform.Find("bg").Find("icon").gameObject);
                load.load(SubMapConfig.entryStarIcon);
            }
            else
            {
                // Turning the star off reapplies the stored entry flag, which reloads the entry or
                // exit icon.
                IsEntry = _isEntry;
            }
        }
    }

    protected override void Init()
    {
        base.Init();
        UIButton button = new UIButton();
        button.init(transform.gameObject);
        // base.Init has already fetched the parent and run Awake; the button is wired to the tip's
        // own GameObject.
        button.click = OnClickItem;
    }

    public override void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// 检查地图解锁条件
    /// </summary>
    /// <returns></returns>
    bool CheckCondition()
    {
        if (SubMapConfig == null)
        {
            return false;
        }

        if (SubMapConfig.condition == null || SubMapConfig.condition.Length == 0)
        {
            return true;
        }
        
        // Every listed condition must pass checkUnlock. A missing or empty list counts as
        // unlocked, and a missing config counts as locked.
        return SubMapConfig.condition.All(con => HGameC.player.hrole.checkUnlock(con));
    }

    public override void Destory()
    {
        base.Destory();
        worldOffsetPosition = Vector3.zero;
    }

    private void OnClickItem()
    {
        if(Singleton<DinnerPartyRoomControl>.Instance.IsInDinnerPartyRoomBuild)
            return;
        if(Singleton<DinnerPartyMergeRoomControl>.Instance.IsInDinnerPartyMergeRoomBuild)
            return;
        if (Singleton<AdventureControl>.Instance.IsInAdventure)
            return;
        if(SubMapConfig == null)
            return;
        if(HGameC.player.hscene.hasSwitchAction())
            return;
        
        // 进入地图
        System.Action<bool> callBack = null;
        // Only a starred tip asks the elevator to show the task board when it finishes; otherwise
        // callback stays null.
        if (_isShowStar)
        {
            callBack = ShowTaskBoard;
        }

        if (_isEntry)
        {
            // A locked entry does nothing on click; the exit path checks no condition.
            if (CheckCondition())
            {
                Singleton<SubMapControl>.Instance.ShowElevatorEnter(callBack, SubMapConfig.id);
            }
        }
        else
        {
            Singleton<SubMapControl>.Instance.ShowElevatorQuit(callBack);
        }
    }

    public void RefreshPos(Vector3 offset)
    {
        // Only stores the offset; TickPosition applies it on the next tick.
        worldOffsetPosition = offset;
    }
    
    /// <summary>
    /// 对外回调
    /// </summary>
    private void ShowTaskBoard(bool flag)
    {
        var buildingTasks = BuildingTaskUtil.CurBuildingTasks;
        // 确定索引
        if (buildingTasks.Count > 0)
        {
            var building = buildingTasks[0];
            // acceptTasks maps the task id to an index shared by owners and buildingID2s. The
            // owner's key gives the target kind (1 building, 2 NPC) and its value gives the target
            // id; any other kind does nothing.
            var index = HGameC.player.building.getHPartData().acceptTasks.get(building.id);
            var type = building.owners[index].key;
            var targetId = building.owners[index].value;

            if (type == 1)
            {
                var buildingEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(
                    building.buildingID2s[index], targetId);
                OnBuildItemMove(buildingEntity,building);
            }
            else if (type == 2)
            {
                var charaterEntity = Singleton<CharaterControl>.Instance.GetNpcEntityById(targetId);
                OnCharacterMove(charaterEntity,building);
            }
        }
    }
    
    /// <summary>
    /// 点击角色方法
    /// </summary>
    /// <param name="entity"></param>
    private void OnCharacterMove(CharaterEntity entity, GBuildingTaskConfig config)
    {
        if (entity == null || entity.transform == null || config == null)
        {
            return;
        }

        Vector3 pos = entity.transform.position;
        // The camera target is shifted right by the role offset and pulled back along -forward by
        // distanceY divided by the tangent of the fixed angle; for example, a distanceY of 10
        // moves it about 17.3 units back.
        float distanceY = Mathf.Abs(pos.y - 43.3f + BuildNewConst.BuildTaskRoleUpOffsetY);
        Singleton<CameraMoveControl>.Instance.MoveToTargetPosition(
            pos + Vector3.right * BuildNewConst.BuildTaskRoleUpOffsetX -
            distanceY / Mathf.Tan(0.5235988f) * Vector3.forward,
            () =>
            {
                // After the camera arrives, the task panel opens only if the current prosperity
                // level reaches unLockProsperity; otherwise the prosperity panel is shown for this
                // task id.
                if (HGameC.player.building.getHPartData().curProsperityLv >= config.unLockProsperity)
                {
                    HGameUI.functionGroupTaskInMap.Open(false, false,config);
                }
                else
                {
                    // 繁荣度
                    HGameUI.prosperityWay.ShowWayOrLevelUp(config.id);
                }
            });
    }

    /// <summary>
    /// 点击建筑方法
    /// </summary>
    /// <param name="buildItemEntity"></param>
    private void OnBuildItemMove(BuildItemEntity buildItemEntity, GBuildingTaskConfig config)
    {
        if (buildItemEntity == null || null == buildItemEntity.Anchor || config == null)
        {
            return;
        }

        Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(buildItemEntity.Anchor.transform.position, () =>
        {
            if (HGameC.player.building.getHPartData().curProsperityLv >= config.unLockProsperity)
            {
                HGameUI.functionGroupTaskInMap.Open(false, false,config);
            }
            else
            {
                // 繁荣度
                HGameUI.prosperityWay.ShowWayOrLevelUp(config.id);
            }
        });
        // Runs right after the move is requested, not inside the callback, and only if the entity
        // has a BuildSubMapComponent.
        buildItemEntity.GetComponent<BuildSubMapComponent>()?.ShowStar(true);
    }
}
