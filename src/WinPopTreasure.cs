/*
 * Queues the treasure-hunt window for the first activity-type hunt once its unclaimed-reward step
 * passes the step last shown. The step is saved before queueing, so repeat calls don't queue
 * again.
 */
using ShineEngine;
using Tripeaks.Utils;
using TriPeaks;
using TriPeaks.Global;

/// <summary>
/// 寻宝活动弹寻宝
/// </summary>
public class WinPopTreasure:WinPopBase
{
	public override void execute()
	{
		//获取当前唯一的寻宝活动
		var id = HGameC.player.treasureHunt2.GetFirstActivityFuncID();
		if(id == 0)
			return;
		
		if(!HGameC.player.treasureHunt2.isTreasureActive(id))
			return;
		
		int max = HGameC.player.treasureHunt2.notGainRewardMax(id);
		int showMax = HGameC.playerSave.getStringNum(ConstData.Get_TREASURE_MAX_STEP(id));
		// With max 3 and a saved value of 2, the window is queued and 3 is stored; on the next
		// call 3 is not greater than 3, so nothing happens.
		if(max >= 0 && max > showMax)
		{
			if(countIn && !HGameUI.gameOuter.canPop())
				return;
			HGameC.playerSave.setString(ConstData.Get_TREASURE_MAX_STEP(id), max.ToString());
			HGameC.player.hscene.addSwitchAction(()=>
				{
					if(!checkCondition())
						return;
					
					HGameUI.activityTreasureHunt.Open(false, id);
				}, ()=> {return !HGameUI.activityTreasureHunt.isShow && !WinManager.Instance.HaveFloatWindow();});
		}
	}
}
