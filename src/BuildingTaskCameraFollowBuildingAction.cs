/*
 * Moves the camera to a building and completes through the follow callback or through a 4000 ms
 * fallback timer. A building id in actionParams_1[0] takes priority. Otherwise the room id and
 * item index from actionParams[0] are used. With neither, the follow is cleared and the action
 * completes at once. OnDestory always clears the camera follow.
 */
using System;
using ShineEngine;

/**
*@comment 镜头移动指定ui建筑
*/
public class BuildingTaskCameraFollowBuildingAction : BuildingTaskAction
{
    int roomId;
    int itemIndex;
    int buildId;
    float cameraSize;
    int timeIndex;
    public BuildingTaskCameraFollowBuildingAction(int id, int index) : base(id, index) { }
    public override void OnInit()
    {
        if(this.actionConfig.actionParams.Length > 0 && this.actionConfig.actionParams[0].Length >= 1)
        {
            roomId = this.actionConfig.actionParams[0][0];
            // Missing later values leave itemIndex and cameraSize at 0. In OnExcute a cameraSize
            // of 0 is replaced by 4.8, and an itemIndex of 0 fails the room branch, so room 3 with
            // index 0 ends up clearing the follow.
            if(this.actionConfig.actionParams[0].Length >= 2)
            {
            itemIndex = this.actionConfig.actionParams[0][1];
            }
            if(this.actionConfig.actionParams[0].Length >= 3)
            {
                cameraSize = this.actionConfig.actionParams[0][2];
            }
        }
        else{
            Ctrl.errorLog($"buildingTaskAction表 id:{this.actionConfig.id} index:{this.actionConfig.index} 参数配置错误");
        }
        if(this.actionConfig.actionParams_1.Length != 0)
        {
            this.buildId = this.actionConfig.actionParams_1[0];
        }
    }

    public override void OnExcute()
    {
        if(Singleton<CameraMoveControl>.Instance.mainCamera == null)
        {
            this.OnComplete();
            return;
        }
        if(buildId > 0)
        {
            this.timeIndex = TimeDriver.instance.setTimeOut(new Action(this.OnComplete),4000);//最火车的建筑，需要的时间为4秒
            Singleton<CameraMoveControl>.Instance.FollowBuilding(this.buildId, this.cameraSize > 0 ? this.cameraSize : 4.8f, new Action(this.OnComplete), -1, false);
        }
        else if(this.roomId > 0 &&  this.itemIndex > 0)
        {
            this.timeIndex = TimeDriver.instance.setTimeOut(new Action(this.OnComplete),4000);//最火车的建筑，需要的时间为4秒
            Singleton<CameraMoveControl>.Instance.FollowBuilding(this.roomId, this.itemIndex, this.cameraSize > 0 ? this.cameraSize : 4.8f, new Action(this.OnComplete));        
        }else{
            Singleton<CameraMoveControl>.Instance.ClearCameraFollow();
            this.OnComplete();
        }
        base.OnExcute();
    }
    public override void OnComplete()
    {
        base.OnComplete();
        // Cancels the fallback timer once completion happens by either route; a timeIndex of 0
        // means no timer was armed.
        if(this.timeIndex > 0)
        {
            TimeDriver.instance.clearTimeOut(this.timeIndex);
        }
    }
    public override void OnDestory()
    {
        Singleton<CameraMoveControl>.Instance.ClearCameraFollow();
    }
    public override int GetTaskActionType()
    {
        return 13;
    }
}
