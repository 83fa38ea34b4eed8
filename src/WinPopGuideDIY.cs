/*
 * Triggers the DIY guide for new-hand players once the DIY build function is open and DIYKey is
 * still below 1.
 */
using ShineEngine;

public class WinPopGuideDIY:WinPopBase
{
    public override void execute()
    {
        if(!BaseSetting.needNewHand)
            return;
        
        if(HGameC.player.hsystem.getKeepInt(BaseSetting.DIYKey)>=1)
            return;
        
        if(!HGameC.player.func.isFunctionOpen(FunctionControl.BUILD_DIY))
            return;
        
        // When it runs, the action also holds the guide back during a building task or a DLC,
        // after checkCondition passes.
        HGameC.player.hscene.addSwitchAction(()=>
            {
                if(!checkCondition())
                    return;

                if (Singleton<BuildingTaskActionController>.Instance.isInTask)
                {
                    return;
                }
                
                if (Singleton<DlcControl>.Instance.isInDlc)
                {
                    return;
                }
                
                GameC.guide.triggerEvent(BaseGuideEvent.GuideDIY);
            },
            () =>
            {
                // The second callback needs DIYKey at MaxDIYGuideStep or more plus the inner move
                // state; the third needs only the inner move state.
                return HGameC.player.system.getKeepInt(BaseSetting.DIYKey)>=BaseSetting.MaxDIYGuideStep &&
                       HGameUI.gameOuter.IsMoveStateInner();
            },
            ()=>
            {
                return HGameUI.gameOuter.IsMoveStateInner();
            });
    }
}
