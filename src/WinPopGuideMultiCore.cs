/*
 * Triggers the multi-core guide for new-hand players who have a multi-core, until
 * AddOpenMulitCoreKey becomes positive.
 */
using ShineEngine;

public class WinPopGuideMultiCore:WinPopBase
{
    public override void execute()
    {
        if(!BaseSetting.needNewHand)
            return;
        
        if(!HGameC.player.multiCore.HasMultiCore())
            return;
        
        if(HGameC.player.hsystem.getKeepInt(BaseSetting.AddOpenMulitCoreKey)>0)
            return;
        
        // The action is skipped when checkCondition fails or a building task is running. The first
        // callback needs the key at 1 or more, and the second needs the inner move state.
        HGameC.player.hscene.addSwitchAction(()=>
            {
                if(!checkCondition())
                    return;

                if (Singleton<BuildingTaskActionController>.Instance.isInTask)
                {
                    return;
                }
                
                GameC.guide.triggerEvent(BaseGuideEvent.LTEGuide,"onOpenMultiCoreGuide");
            },
            () =>
            {
               return HGameC.player.system.getKeepInt(BaseSetting.AddOpenMulitCoreKey) >= 1;
            },
            ()=>
            {
                return HGameUI.gameOuter.IsMoveStateInner();
            });
    }
}
