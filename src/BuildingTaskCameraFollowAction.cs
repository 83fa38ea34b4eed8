/*
 * Points the camera at an NPC and follows it, choosing from the config how the action completes.
 * With a positive npc id it asks CameraMoveControl to follow that NPC in one of three modes; with
 * any other id it clears the follow and completes. A timeout index is kept so OnComplete can
 * cancel the fallback timer. OnDestory always clears the camera follow.
 */
using System;
using ShineEngine;

/**
*@comment 镜头跟随
*/
public class BuildingTaskCameraFollowAction:BuildingTaskAction
{
    private float cameraSize = 4.8f;
    private int npcId;
    private int timeIndex=0;
    int moveTime = -1;
    public BuildingTaskCameraFollowAction(int id,int index):base(id,index)
    {

    }
    public override void OnInit()
    {
        this.npcId = actionConfig.actionParams[0][0];
        // actionParams holds ints, so a configured size can replace the 4.8 default only with a
        // whole number.
        if(actionConfig.actionParams[0].Length==2)//容错处理
        {
            this.cameraSize = actionConfig.actionParams[0][1];
        }

        // moveTime is -1 for the default mode, 0 when actionParams_1[0] is 0, or the millisecond
        // count in actionParams_1[1] when actionParams_1[0] is 1; e.g. {1, 2500} gives 2500.
        moveTime = -1;
        if(actionConfig.actionParams_1.Length>0)
        {
            int type = actionConfig.actionParams_1[0];
            if(type==0)
            {
                moveTime = 0;
            }else if(type==1&&actionConfig.actionParams_1.Length>1)
            {
                moveTime = actionConfig.actionParams_1[1];
            }
        }

    }
    public override void OnExcute()
    {
        if(Singleton<CameraMoveControl>.Instance.mainCamera==null)
        {
            this.OnComplete();
            return;
        }
        if(npcId>0)
        {
            if(moveTime<0)
            {
                //默认模式，checkout中，有切换镜头时，需要完成这个事件
                this.timeIndex = TimeDriver.instance.setTimeOut(new Action(this.OnComplete),4000);//无论如何这个时长必须配4秒。策划已知
                Singleton<CameraMoveControl>.Instance.FollowNpcByNpcId(this.actionConfig.id,this.npcId,this.cameraSize,new Action(this.OnComplete),-1);
            }else if(moveTime==0){
                //特殊模式，以前的序章后续动作使用，切换镜头不完成动作。
                Singleton<CameraMoveControl>.Instance.FollowNpcByNpcId(this.actionConfig.id,this.npcId,this.cameraSize,null,0);
                this.OnComplete();
            }else
            {
                //特殊模式，指定时间后完成动作，不应该用来做镜头切换的判断，用于越过镜头切换的判断/
                this.timeIndex = TimeDriver.instance.setTimeOut(new Action(this.OnComplete),moveTime);
                Singleton<CameraMoveControl>.Instance.FollowNpcByNpcId(this.actionConfig.id,this.npcId,this.cameraSize,new Action(this.OnComplete),moveTime);
            }
            
        }else{
            Singleton<CameraMoveControl>.Instance.ClearCameraFollow();
            this.OnComplete();
        }
        base.OnExcute();
    }
    public override void OnComplete()
    {
        base.OnComplete();
        // timeIndex starts at 0 and is only set in the default and timed modes, so this skips the
        // cancel when no timer was armed.
        if(this.timeIndex>0)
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
        return 6;
    }
}
