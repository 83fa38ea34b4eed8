/*
 * Sub map state: entry loads the config for GGlobal.subMapId and fails with false when it does not
 * exist. Otherwise it reports success before refreshing scene tips and entering the map. Exit
 * first runs the map's exit action chain when exitAction is above 0, and only then quits the map
 * and reports done.
 */
using System;
using Board;
using Spine;
using UnityEngine;
using ShineEngine;

public class GameSubMapState : GameStateBase
{
    public GameSubMapState(int type) : base(type)
    {
    }

    public override void OnStateEnter(Action<bool> finishCallback, params object[] args)
    {
        var id = GGlobal.subMapId;
        var config = GBuildingSubMapMainConfig.getG(id);
        if (config == null)
        {
            Ctrl.localLogError("子地图配置不存在，" + id);
            finishCallback?.Invoke(false);
            return;
        }
        
        // Success is reported before the map is entered, so the change is no longer marked in
        // progress while EnterSubMap runs.
        finishCallback?.Invoke(true);
        BuildNewControl.Instance.SetCurrentRoomId();
        
        HGameUI.sceneTips.ClearSceneTips();
        BuildNewControl.Instance.TaskPopItemShow();
        HGameUI.sceneTips.show();
        
        SubMapControl.Instance.EnterSubMap(config);
    }

    public override void OnStateExit(int nextType, Action<bool> finishCallback)
    {
        if(SubMapControl.Instance.MainConfig?.exitAction > 0)
        {
            BuildingTaskActionController.Instance.Excute(SubMapControl.Instance.MainConfig.exitAction, (index) => {
                SubMapControl.Instance.DoQuit(()=> {
                    finishCallback?.Invoke(true);
                });
            }, true);
            return;
        }
        SubMapControl.Instance.DoQuit(()=> {
            finishCallback?.Invoke(true);
        });
    }
    
    public override void OnStateUpdate()
    {
    }
}
