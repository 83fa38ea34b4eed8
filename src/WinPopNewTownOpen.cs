/*
 * Runs the new town reveal for new-hand players once the function is open and while NewTownKey is
 * 0 or below. It first calls ShowNewTownEntry with false, then queues an action that sets the
 * outer UI's guiding flag and plays the config's open action if there is one. Through AfterAction,
 * the entry is shown again and the guide starts. The switch condition clears the guiding flag once
 * NewTownKey reaches 1.
 */
using ShineEngine;
using Tripeaks.Utils;

public class WinPopNewTownOpen:WinPopBase
{
    public override void execute()
    {
        if(!BaseSetting.needNewHand)
            return;

        if (!HGameC.player.func.isFunctionOpen(FunctionControl.NewTown))
        {
            return;
        }

        if (HGameC.player.hsystem.getKeepInt(BaseSetting.NewTownKey) > 0)
            return;
        
        if(!checkCondition())
            return;
        
        if (!HGameUI.gameOuter.isShow)
        {
            return;
        }
        
        HGameUI.gameOuter.ShowNewTownEntry(false);
        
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
                
                // The flag is raised before the config lookup, so a missing config returns with
                // the flag still set until the condition sees NewTownKey at 1.
                HGameUI.gameOuter.IsGuidingNewTown = true;

                GNewTownMainConfig config = GNewTownMainConfig.getG(FunctionControl.NewTown);
                if (config == null)
                {
                    return;
                }
                
                if (config.openAction > 0)
                {
                    // A positive openAction runs through the building task controller, which
                    // receives AfterAction as its callback; otherwise AfterAction runs at once
                    // with 0.
                    Singleton<BuildingTaskActionController>.Instance.Excute(config.openAction, AfterAction);
                }
                else
                {
                    AfterAction(0);
                }
            },
            () =>
            {
                var key = HGameC.player.system.getKeepInt(BaseSetting.NewTownKey);
                var key2 = HGameC.player.system.getKeepInt(BaseSetting.NewTownKey2);

                if(key >= 1)
                    HGameUI.gameOuter.IsGuidingNewTown=false;
                
                // The condition is also false while the player is inside the new town.
                return !HGameUI.gameOuter.IsGuidingNewTown && !Singleton<NewTownControl>.Instance.IsInNewTown;
            });
    }

    private void AfterAction(int a)
    {
        // Touch stays disabled from here until the entry's show callback turns it back on.
        GUIControl.setTouchEnabled(false, 30000);

        TimeDriver.instance.setTimeOut(() =>
        {
            HGameUI.gameOuter.ShowNewTownEntry(true, () =>
            {
                GUIControl.setTouchEnabled(true, 30000);

                if (BaseSetting.needNewHand)
                {
                    GameC.guide.triggerEvent(BaseGuideEvent.LTEGuide, "OnOpenNewTownGuide");
                    HGameUI.gameOuter.IsNeedGuideEnterNewTown = true;
                }
                else
                {
                    HGameUI.gameOuter.IsGuidingNewTown = false;
                }
            });
        }, 1000);
    }
}
