/*
 * Replays a bomb card going off. The card is looked up by args[0] in SetCommandData, so it must
 * already be in the scene when the record is loaded.
 */
using System;
using TriPeaks;
using TriPeaks.EnumDeclare;
using UnityEngine;

namespace hotfix
{
	public  class CardPlaybackCardOperationCommand:CardInnerCommand
	{
		private CardBaseNode _cardBaseNode;

        public CardPlaybackCardOperationCommand()
        {
	        
        }
		public override void SetCommandData(CardRecordCommandData commandData)
		{
			base.SetCommandData(commandData);
			CardBaseNode node = HGameC.card.GetCardSceneBase().GetCardBaseNodeByInstanceId(commandData.args[0]);
			if (node == null)
			{
				TestPlaybackErrorLog( $"不存在的卡牌，id为{commandData.args[0]}");
			}
			this._cardBaseNode = node;
		}
		
		public override void Execute(Action playback)
		{
			base.Execute(playback);
			// args[1] picks the bomb kind: 1 fires a time bomb and 2 a step bomb, with the node
			// cast to that type. Any other value only waits, and a null node skips the call.
			if (_commandData.args[1] == 1)
			{
				Description = "时间炸弹";
				((CardTimeBombNode) _cardBaseNode)?.timeUp();
			}else if (_commandData.args[1] == 2)
			{
				Description = "步数炸弹";
				((CardStepBombNode) _cardBaseNode)?.stepBomb();
			}
			
			ExecuteTimeOut();
		}
	}
}
