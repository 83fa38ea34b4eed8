/*
 * Shows a story calendar during a night transition for a set number of seconds. OnExcute starts
 * night, then shows the calendar and arms a timer. When the timer fires, night ends, the calendar
 * hides and the day/night control is cleared; the action completes there only if completeCondition
 * is 0. OnDestory cancels a pending timer and always clears the day/night control.
 */
using ShineEngine;

/**
*@comment 日历
*/
public class BuildingTaskCalendarAction : BuildingTaskAction
{
    int keepTime;
    string content;
    RoomNightColorPostEffect postEffect;
    private int timeIndex = -1;
    private int day_f;  //f
    private int day_b;  //b
    public BuildingTaskCalendarAction(int id,int index):base(id,index)
    {

    }
    public override void OnInit()
    {
        if(actionConfig.actionParams.Length>0)
        {
            // The config gives seconds; e.g. 3 becomes 3000 ms, used both for the calendar display
            // and for the timer.
            keepTime = actionConfig.actionParams[0][0] * 1000;
        }
        if(actionConfig.actionParams_1.Length>1)
        {
            day_f =  actionConfig.actionParams_1[0]; 
            day_b =  actionConfig.actionParams_1[1]; 
        }
    }
    public override void OnExcute()
    {
        if(Singleton<CameraMoveControl>.Instance.mainCamera==null)
        {
            OnComplete();
            return;
        }
        Singleton<BuildingDayNightControl>.Instance.StartNight(()=>{
            HGameUI.storyCalendar.show(this.day_f,this.day_b,this.keepTime);
            timeIndex = TimeDriver.instance.setTimeOut(() => {
                // Reset before EndNight so OnDestory knows the timer has already fired and does
                // not cancel it again or hide the calendar.
                timeIndex = -1;
                Singleton<BuildingDayNightControl>.Instance.EndNight(()=>{
                    HGameUI.storyCalendar.hide();
                    Singleton<BuildingDayNightControl>.Instance.Clear(); //全关
                    if(this.actionConfig.completeCondition==0)
                    {
                        OnComplete();
                    }
                });
            }, keepTime);
        });
        base.OnExcute();
    }
    public override void OnComplete()
    {
        base.OnComplete();
    }
    public override void OnDestory()
    {
        if(timeIndex!=-1)
        {
            TimeDriver.instance.clearTimeOut(timeIndex);
            timeIndex = -1;
            HGameUI.storyCalendar.hide();
        }
        Singleton<BuildingDayNightControl>.Instance.Clear();
    }
    public override int GetTaskActionType()
    {
        return 15;
    }
}
