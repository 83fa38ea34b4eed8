/*
 * Replays an end-game panel action chosen by args[0]: 1 presses back, 2 runs the playback exit
 * animation, 3 presses close, and any other value only waits.
 */
using System;

namespace hotfix
{
	public  class CardInnerEndGameUICommand:CardInnerCommand
	{
		private int arg;
		public override void SetCommandData(CardRecordCommandData commandData)
		{
			base.SetCommandData(commandData);
			 arg=commandData.args[0];

		}

		public override void Execute(Action playback)
		{
			base.Execute(playback);
			if (arg == 1)
			{
				HGameUI.endGame.OnClickButtonBack();
			}else if (arg == 2)
			{
				HGameUI.endGame.DoExitAnimationPlayback();
			}else if (arg == 3)
			{
				HGameUI.endGame.OnClickButtonClose();
			}
			ExecuteTimeOut();
		}
	}
}
