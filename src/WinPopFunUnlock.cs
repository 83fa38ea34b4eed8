/*
 * Shows a deblocking window for each function id in the configured show list whose saved
 * "function_open_" flag is set. A first pass only tests whether any flag is set, so the canPop
 * gate is consulted only when there is something to show. A second pass clears each set flag and
 * queues one switch action per id.
 */
using ShineEngine;

public class WinPopFunUnlock:WinPopBase
{
    public override void execute()
    {
        IntList list=GFunctionConfig.getShowWindList();
        
        if(list!=null)
        {
            bool has=false;

            for(int i=0;i<list.Count;++i)
            {
                int funId=list[i];

                if(HGameC.playerSave.getBool("function_open_"+funId))
                {
                    has=true;
                    break;
                }
            }

            if(!has)
                return;
            
            // When countIn is set and the outer UI refuses a popup, every flag stays set for a
            // later call.
            if(countIn && (!HGameUI.gameOuter.canPop()))
                return;
            
            for(int i=0;i<list.Count;++i)
            {
                int funId=list[i];

                if(HGameC.playerSave.getBool("function_open_"+funId))
                {
                    // The flag is cleared when the action is queued, not when it runs, so repeated
                    // calls do not queue the same id twice.
                    HGameC.playerSave.setBool("function_open_"+funId,false);
                    
                    HGameC.player.hscene.addSwitchAction(()=>
                    {
                        if(!checkCondition())
                            return;
                        
                        HGameUI.deblocking.Open2(false,funId);
                    },()=>
                    {
                        return !Tripeaks.Utils.WinManager.Instance.HaveFloatWindow();
                    });
                }
            }
        }
    }
}
