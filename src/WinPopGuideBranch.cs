/*
 * Triggers the branch guide event for new-hand players after the task-select function opens,
 * unless the DoubleBranchKey value has already reached 1.
 */
using ShineEngine;

public class WinPopGuideBranch:WinPopBase
{
    public override void execute()
    {
        if(!BaseSetting.needNewHand)
            return;
        
        if(HGameC.player.hsystem.getKeepInt(BaseSetting.DoubleBranchKey)>=1)
            return;
        
        if(!HGameC.player.func.isFunctionOpen(FunctionControl.TABLE_TASK_SELECT))
            return;
        
        HGameC.player.hscene.addSwitchAction(()=>
            {
                if(!checkCondition())
                    return;
                
                GameC.guide.triggerEvent(BaseGuideEvent.GuideBranch);
            },
            () =>
            {

                // This callback needs the key at 2 or more, the inner move state, and no NPC story
                // dialog on screen.
                return HGameC.player.system.getKeepInt(BaseSetting.DoubleBranchKey)>=2 &&
                       HGameUI.gameOuter.IsMoveStateInner() &&
                       !HGameUI.npcStoryDialog.isShow;
            });
    }
}
