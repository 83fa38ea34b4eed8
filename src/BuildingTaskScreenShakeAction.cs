/*
 * Shakes the camera, fires a heartbeat vibration, and completes after the shake duration. Duration
 * and strength are read in thousandths, and each defaults to 1000. E.g. params {1500, 500} call
 * ScreenShake(1.5, 0.5) and complete after 1500 ms. OnComplete calls OnDestory, which cancels any
 * pending timer and resets the index to -1.
 */
using System;
using ShineEngine;

class BuildingTaskScreenShakeAction:BuildingTaskAction
{
    private int _time = 1000;//ms
    private int _strength = 1000; //摇的强度
    private int _timeIndex = -1;
    public BuildingTaskScreenShakeAction(int id, int index) : base(id, index)
    {
    }
    public override void OnInit()
    {
        if(this.actionConfig.actionParams.Length > 0 && this.actionConfig.actionParams[0].Length >= 1)
        {
            _time = this.actionConfig.actionParams[0][0];
            if(this.actionConfig.actionParams[0].Length >= 2)
            {
                _strength = this.actionConfig.actionParams[0][1];
            }
        }
        else{
            Ctrl.errorLog($"buildingTaskAction表 id:{this.actionConfig.id} index:{this.actionConfig.index} 参数配置错误");
        }
    }
    public override void OnExcute()
    {
        Singleton<CameraMoveControl>.Instance.ScreenShake(_time / 1000f, _strength / 1000f);
        VibrationControl.play(VibrationControl.HEARTBEAT_STRENGTH);
        _timeIndex = TimeDriver.instance.setTimeOut(new Action(OnComplete), _time);
    }
    public override void OnComplete()
    {
        base.OnComplete();
        OnDestory();
    }
    public override void OnDestory()
    {
        // An index of -1 or 0 means no timer is pending, so repeat calls do nothing.
        if(_timeIndex <= 0)
        {
            return;
        }
        TimeDriver.instance.clearTimeOut(_timeIndex);
        _timeIndex = -1;
    }

    public override int GetTaskActionType()
    {
        return 14;
    }
}
