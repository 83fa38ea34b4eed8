/*
 * Queues the welcome-back window when the player is online, has a return reward, is not under a
 * tutorial mask and is past main step 4.
 */
using ShineEngine;

/// <summary>
/// 活动弹窗-欢迎回归
/// </summary>
public class WinPopWelcomeBack : WinPopBase
{
	public override void execute()
	{
		
			
		if (HGameC.player.hsystem.checkOnline())
		{
			if (HGameC.player.hsystem.hasReturnReward () && !HGameC.tutorial.IsShowTutotialMask () &&
			    GameC.player.guide.getMainStep () > 4) {
				if (countIn && !HGameUI.gameOuter.canPop ())
					return;

				HGameC.player.hscene.addSwitchAction (() => {
					// The same tests run again inside the action, since state can change before it
					// fires.
					if (HGameC.player.hsystem.hasReturnReward () && !HGameC.tutorial.IsShowTutotialMask () &&
					    GameC.player.guide.getMainStep () > 4) {
						if (!checkCondition ())
							return;

						HGameUI.welcomBack.Open2 (false);
					}

				}, () => {
					return !HGameUI.welcomBack.isShow && !HGameUI.awesomeItem.isShow;
				});
			}
		}
	}
}
