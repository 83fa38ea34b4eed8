/*
 * Replays the flying pig on the playback game UI, chosen by args[0]. 1 sets the pig type from
 * args[1] and args[2] and launches it, 2 clicks it, and 3 grants the red-black wild reward.
 */
using System;
using ShineEngine;
using TriPeaks;
using TriPeaks.Global;
using TriPeaks.UI;
using UnityEngine;
using Random = System.Random;

namespace hotfix
{
	public class CardPlaybackFlyPigCommand:CardInnerCommand
	{
		private HGameInnerPlaybackUI _gameInnerUI;

		
		public override void SetCommandData(CardRecordCommandData commandData)
		{
			base.SetCommandData(commandData);
		}
		
		public override void Execute(Action playback)
		{
			base.Execute(playback);
			_gameInnerUI = (HGameInnerPlaybackUI)HGameC.card.GetGameInnerUI();
			if (_commandData.args[0] == 1)
			{
				Description = "触发飞猪";
				_gameInnerUI.SetPlayBackPigType(_commandData.args[1],_commandData.args[2]);
				_gameInnerUI.flyPig();
			}else if (_commandData.args[0] == 2)
			{
				Description = "点击飞猪";
				_gameInnerUI.onPigClick();
			}
			else if (_commandData.args[0] == 3)
			{
				Description = "飞猪奖励，红黑万能";
				_gameInnerUI.normalPigAdReward();

			}
			else if (_commandData.args[0] == 4)
			{
				// Case 4 changes no game state; its coin amount in args[1] only goes into
				// Description.
				Description = $"飞猪奖励，金币{ _commandData.args[1]}";
			}
			ExecuteTimeOut();
		}
	}
}
