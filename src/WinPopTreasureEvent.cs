/*
 * Works like WinPopTreasure, but uses the first event-type hunt id, and it rejects negative ids as
 * well as zero.
 */
using ShineEngine;
using TriPeaks;
using TriPeaks.Global;
using Tripeaks.Utils;

/// <summary>
/// 活动弹窗-寻宝活动(临时的独立功能玩法)
/// </summary>
public class WinPopTreasureEvent:WinPopBase
{
	public override void execute()
	{
		int id = HGameC.player.treasureHunt2.GetFirstEventFuncID();
		if(id <= 0)
			return;
		
		if(!HGameC.player.treasureHunt2.isTreasureActive(id))
			return;
		
		int max=HGameC.player.treasureHunt2.notGainRewardMax(id);
		int showMax=HGameC.playerSave.getStringNum(ConstData.Get_TREASURE_MAX_STEP(id));
		// The saved step is stored under the same per-id key that WinPopTreasure uses.
		if(max>=0 && max > showMax)
		{
			if(countIn && !HGameUI.gameOuter.canPop())
				return;
			
			HGameC.playerSave.setString(ConstData.Get_TREASURE_MAX_STEP(id),max.ToString());
			HGameC.player.hscene.addSwitchAction(()=>
				{
					// checkCondition is evaluated when the queued action runs, not when it is
					// queued.
					if(!checkCondition())
						return;
					
					HGameUI.activityTreasureHunt.Open(false, id);
				}, ()=>{return !HGameUI.activityTreasureHunt.isShow && !WinManager.Instance.HaveFloatWindow();});
		}
	}
}
