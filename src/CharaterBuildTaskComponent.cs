/*
 * Shows or hides the task tip over a building-task character and decides what a click on it opens.
 * Either a DLC task config or a building task config is set through the public properties, and
 * DlcControl.isInDlc picks which one applies at the moment of each call. OnAwake subscribes Click
 * to the entity's clickAction, and OnStart refreshes the tip once through SetPopItemActive, so the
 * configs must be set before OnStart for that first refresh to use them. Click compares the
 * player's prosperity level with the config's requirement and opens either the task panel or the
 * prosperity panel.
 */
using UnityEngine;
using static HGameC;

public class CharaterBuildTaskComponent : ComponentBase
{
    private CharaterEntity charaterEntity;
    private GBuildingTaskConfig _buildingTaskConfig;
    private GBuildingDlcTaskConfig _dlcConfig;
    public GBuildingDlcTaskConfig DlcConfig
    {
        get => _dlcConfig;
        set => _dlcConfig = value;
    }
    public GBuildingTaskConfig BuildingTaskConfig
    {
        get => _buildingTaskConfig;
        set => _buildingTaskConfig = value;
    }

    public override void OnAwake(CharaterEntityNew entity)
    {
        base.OnAwake(entity);
        if (m_entity == null  )
        {
            return;
        }
        // charaterEntity is set only when m_entity exists; OnDestory checks it for null before
        // unsubscribing.
        charaterEntity = m_entity as CharaterEntity;
        charaterEntity.clickAction += Click;
        
    }

    public override void OnDestory()
    {
        base.OnDestory();
        if (charaterEntity == null)
        {
            return;
        }
        charaterEntity.clickAction -= Click;
    }

    public override void OnStart()
    {
        base.OnStart();
        SetPopItemActive();
    }

    /// <summary>
    /// In DLC the tip refreshes with _dlcConfig. Outside DLC with no task config, the plain tip
    /// shows only while acceptTasks is empty, and otherwise every task pop is hidden. With a task
    /// config, the tip shows in a sub map only when subMapId equals that sub map's config id, and
    /// on the main map only when subMapId is 0 or 1. Cases that match none of these make no call
    /// and leave the tip as it was.
    /// </summary>
    public void SetPopItemActive()
    {
        if(Singleton<DlcControl>.Instance.isInDlc)
        {
            HGameUI.sceneTips.RefreshComponent<TaskTipsComponent>( charaterEntity.HeroId, true, charaterEntity,_dlcConfig);
        }
        else if (_buildingTaskConfig == null )
        {
            if (player.building.getHPartData().acceptTasks.isEmpty())
            {
                HGameUI.sceneTips.RefreshComponent<TaskTipsComponent>(charaterEntity.HeroId, true, charaterEntity);
              
            }
            else
            {
                HGameUI.sceneTips.HideAllTaskPop();
            }
           
        }
        else
        {
            //子地图没有接子地图外的地图任务 子图内有对应任务才出来,



            if (Singleton<SubMapControl>.Instance.IsInSubMap )
            {
                //在子地图
                if (_buildingTaskConfig.subMapId  == Singleton<SubMapControl>.Instance.MainConfig.id)
                {
                    HGameUI.sceneTips.RefreshComponent<TaskTipsComponent>( charaterEntity.HeroId, true, charaterEntity, _buildingTaskConfig);
                  
                }

            }
            else 
            {
                //在主地图
                if ( _buildingTaskConfig.subMapId ==0 ||  _buildingTaskConfig.subMapId == 1)
                {
                    HGameUI.sceneTips.RefreshComponent<TaskTipsComponent>(charaterEntity.HeroId, true, charaterEntity, _buildingTaskConfig);
                   

                }

            }
        }
      
      
    }

    public override void OnDisable()
    {
        base.OnDisable();
    }

    /// <summary>
    /// The requirement comes from the config that fits the current mode and stays 0 when that
    /// config is null. For example, with curProsperityLv 3 and unLockProsperity 5 the prosperity
    /// panel opens for the config's id. With a level of 5 or more, the task panel opens with true,
    /// the config and this entity.
    /// </summary>
    private void Click()
    {
        int unLockProsperity=0;
        if(Singleton<DlcControl>.Instance.isInDlc && _dlcConfig!=null)
        {
            unLockProsperity = _dlcConfig.unLockProsperity;
        }
        else if (!Singleton<DlcControl>.Instance.isInDlc&& _buildingTaskConfig!=null)
        {
            unLockProsperity = _buildingTaskConfig.unLockProsperity;
        }

        if (player.building.getHPartData().curProsperityLv >=unLockProsperity)
        {
            if (!Singleton<DlcControl>.Instance.isInDlc)
            {
                if (_buildingTaskConfig == null)
                {
                    return;
                }

                HGameUI.functionGroupTaskInMap.Open(false, new object[]{true, _buildingTaskConfig ,charaterEntity });
            }
            else
            {
                if (_dlcConfig == null)
                {
                    return;
                }
                HGameUI.functionGroupTaskInMap.Open(false, new object[]{true, _dlcConfig ,charaterEntity });

            }
        }
      
        else
        {
            //打开提升繁荣度界面
            if (!Singleton<DlcControl>.Instance.isInDlc)
            {
                HGameUI.prosperityWay.ShowWayOrLevelUp(_buildingTaskConfig.id);
            }
            else
            {
                HGameUI.prosperityWay.ShowWayOrLevelUp(_dlcConfig.id);

            }
        }
    }
}
