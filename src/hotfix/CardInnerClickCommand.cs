/*
 * Replays a recorded tap on a card: args[0] is the card's instance ID in the current card scene,
 * and the matching node gets a pointer click.
 */
using System;
using TriPeaks;
using TriPeaks.EnumDeclare;
using TriPeaks.Global;
using UnityEngine;

namespace hotfix
{
	public  class CardInnerClickCommand:CardInnerCommand
	{

		public CardInnerClickCommand()
		{
			
		}

		private CardBaseNode _cardBaseNode;

		public override void SetCommandData(CardRecordCommandData commandData)
		{
			base.SetCommandData(commandData);
		}


		public override void Execute(Action playback)
		{
			base.Execute(playback);
			CardBaseNode node = HGameC.card.GetCardSceneBase().GetCardBaseNodeByInstanceId(_commandData.args[0]);
			// A missing card goes to the empty error hook and the null-conditional call skips the
			// click, but the replay still waits for the next record.
			if (node == null)
			{
				TestPlaybackErrorLog( $"不存在的卡牌，id为{_commandData.args[0]}");
			}
			this._cardBaseNode = node;
			_cardBaseNode?.doPointerClick();
			ExecuteTimeOut();
		}
	}
}
