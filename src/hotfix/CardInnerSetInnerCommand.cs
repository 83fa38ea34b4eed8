/*
 * Replays the in-game settings panel by args[0]: 1 opens it and 2 hides it. Any other value hides
 * it and ends the game, with ERROR_CARD_GUIDE when the level's useType is 4 and LOSS_OF_SAVE
 * otherwise.
 */
using System;

using TriPeaks;
using TriPeaks.EnumDeclare;

namespace hotfix
{
	public  class CardInnerSetInnerCommand:CardInnerCommand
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
				HGameUI.setInner.Open(false,true);
			}else if (arg == 2)
			{
				HGameUI.setInner.hide();
			}
			else
			{
				HGameUI.setInner.hide();
				if (HGameC.card.GetCardSceneBase().getGMapLevelConfig().useType == 4)
				{
					HGameC.card.GetCardSceneBase().gameOver(EndState.ERROR_CARD_GUIDE);
				}
				else
				{
					HGameC.card.GetCardSceneBase().gameOver(EndState.LOSS_OF_SAVE);
				}
			}
			ExecuteTimeOut();

		}
	}
}
