/*
 * Replays the use of an in-game prop: args[0] is the item ID, and args[1] == 1 is stored as the
 * result.
 */
using System;
using TriPeaks;
using TriPeaks.EnumDeclare;
using UnityEngine;

namespace hotfix
{
	public  class CardPlaybackInnerPropCommand:CardInnerCommand
	{
		private int[] arg;
		private int propId;

		private bool result;
		
		public override void SetCommandData(CardRecordCommandData commandData)
		{
			base.SetCommandData(commandData);
			arg = commandData.args;
			propId = arg[0];
			result = arg[1] == 1 ? true : false;


		}

		public override void Execute(Action playback)
		{
			base.Execute(playback);
			GItemConfig config= GItemConfig.getG(propId);
			// An unknown item ID skips the action but still schedules the next record, so playback
			// continues.
			if (config == null)
			{
				ExecuteTimeOut();
				return;
			}

			int[][] actions=config.useActions;
			if (actions != null && actions.Length != 0)
			{
				// Only the first code of the first use action is checked. Code 120 leaves the
				// level through the back button; every listed or unlisted other code does nothing
				// beyond the wait.
				switch (actions[0][0])
				{
					case 100:
					case 101:
					case 102:
					case 109:
					case 110:
					case 111:
					case 112:
					case 113:
					case 114:
					case 115:
					case 116:
					case 117:
					case 118:
					case 119:
					case 121:
					case 122:
					case 123:
						break;
					//退出游戏道具
					case 120:
						HGameC.card.GetCardSceneBase().onClickBackBtn();
						break;
				}
			}
			
			ExecuteTimeOut();
		}
	}
}
