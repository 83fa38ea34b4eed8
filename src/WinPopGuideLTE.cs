/*
 * Starts the LTE guide for new-hand players whose normal level has reached LteGuideMinNormalLevel
 * and who have the LTE function, unless AddLTEKey and AddLTEMaxKey are both already positive. The
 * IsGuidingLte flag on the outer UI links the action to its switch condition.
 */
using ShineEngine;

public class WinPopGuideLTE:WinPopBase
{
    public override void execute()
    {
        if(!BaseSetting.needNewHand)
            return;
        
        if(HGameC.player.hsystem.getKeepInt(BaseSetting.AddLTEKey)>0 && 
           HGameC.player.hsystem.getKeepInt(BaseSetting.AddLTEMaxKey)>0)
            return;
        
        if(HGameC.player.hrole.getNormalLeveLevel()<GlobalGameDefine.LteGuideMinNormalLevel)
            return;
        
        if(!HGameC.player.func.isFunctionOpen(FunctionControl.LTE))
            return;
        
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
                
                GameC.guide.triggerEvent(BaseGuideEvent.LTEGuide,"onOpenLTEGuide");
                // The flag is set only after the event fires; an early return above leaves it as
                // it was.
                HGameUI.gameOuter.IsGuidingLte=true;
            },
            () =>
            {
                bool addOne=HGameC.player.system.getKeepInt(BaseSetting.AddLTEKey)>=1;
                bool addAll=HGameC.player.system.getKeepInt(BaseSetting.AddLTEMaxKey)>=1;
                
                // The condition clears the flag itself once both keys are at least 1 and IsInLteFb
                // is false, then reports whether the flag is clear.
                if(addOne && addAll && !Singleton<LteFbControl>.Instance.IsInLteFb)
                {
                    HGameUI.gameOuter.IsGuidingLte=false;
                }
                return !HGameUI.gameOuter.IsGuidingLte;
            });
    }
}
