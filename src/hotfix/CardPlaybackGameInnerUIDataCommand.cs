/*
 * Replays data refreshes on the playback UI. args[0] 1 hands the whole args array, selector
 * included, to WildCommandArgs and rebuilds the prop list, and 2 sets the top bar coin count to
 * args[1].
 */
using System;
using TriPeaks;

namespace hotfix
{
	public  class CardPlaybackGameInnerUIDataCommand:CardInnerCommand
	{
		private HGameInnerPlaybackUI _gameInnerUI;

		

		public override void Execute(Action playback)
		{
			base.Execute(playback);
			_gameInnerUI = (HGameInnerPlaybackUI)HGameC.card.GetGameInnerUI();
			if (_commandData.args[0] == 1)
			{
				RefreshWild();
			}
			else if (_commandData.args[0] == 2)
			{
				RefreshTopBarGold();
			}
			ExecuteTimeOut();
        }

		
	
		private void RefreshWild()
		{
			GetGameInner().WildCommandArgs = this._commandData.args;

			GetGameInner().RefreshPropList();

		}

		private void RefreshTopBarGold()
		{
			_gameInnerUI.EndGameSetCoin(_commandData.args[1]);
		}
	}
}
