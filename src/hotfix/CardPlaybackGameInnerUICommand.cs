/*
 * Replays bottom-bar and button actions of the card game, chosen by args[0]. 1 is the wild card,
 * with args[1] as its sub-action, and 2 is the +5 cards action. 3 does nothing, 4 adds cards for
 * an ad, 5 presses the end game button, and 6 clicks the slot with args[1] == 1 as its flag.
 * Unknown values only wait for the next record.
 */
using System;
using Purchasing;
using TriPeaks;
using TriPeaks.EnumDeclare;
using TriPeaks.Global;
using TriPeaks.Request;
using TriPeaks.UI;
using UI.Common;
using UnityEngine;

namespace hotfix
{
	public  class CardPlaybackGameInnerUICommand:CardInnerCommand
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
				WildExecute(_commandData.args[1]);
			}
			else if (_commandData.args[0] == 2)
			{
				AddFiveExecute();
			}
			else if (_commandData.args[0] == 3)
			{
			}
			else if (_commandData.args[0] == 4)
			{
                AddAdExecute();
                Description = "执行广告+3";
            }else if (_commandData.args[0] == 5)
            {
	            HGameC.card.GetGameInnerUI().bottomLogic.DoClickEndGameBtn();
            }else if (_commandData.args[0] == 6)
            {
	            HGameC.card.GetCardSceneBase().onSlotClick(_commandData.args[1]==1?true:false);
            }
			ExecuteTimeOut();
        }

		
		
		/// <summary>
		/// Sub-actions 1 and 3 both use the wild prop; 3 also carries a cost in args[2] that only
		/// goes into Description. Sub-action 2 records the shop opening and has no other effect.
		/// </summary>
		private void WildExecute(int arg)
		{
			if (arg == 1)
			{
                Description = "万能牌";
                HGameC.card.GetCardSceneBase().onClickPropBtn((NodeType)CardRecordConstants.GAMEITEMWILD);
			}else if (arg == 2)
			{
                Description = "万能牌，打开商店";
            }
			else if (arg == 3)
			{
                long addCost = _commandData.args[2];
                Description = "万能牌,消耗"+addCost;
                HGameC.card.GetCardSceneBase().onClickPropBtn((NodeType)CardRecordConstants.GAMEITEMWILD);
			}
			
		}

		/// <summary>
		/// Same layout as WildExecute: 1 and 3 call OnMoreCardAvailable(false), 3's cost from
		/// args[2] only reaches the label, and 2 changes nothing.
		/// </summary>
		private void AddFiveExecute()
		{
			int arg = _commandData.args[1];
			if (arg == 1)
			{
                Description = "执行+5";
				_gameInnerUI.bottomLogic.OnMoreCardAvailable(false);
			}else if (arg == 2)
			{
                Description = "执行+5, 打开商店";

			}
			else if (arg == 3)
			{
                long addCost = _commandData.args[2];
                Description = "执行+5,消耗"+addCost;

                HGameC.card.GetGameInnerUI().bottomLogic.OnMoreCardAvailable(false);
			}
		}

        private void AddAdExecute()
        {
            HGameC.card.GetGameInnerUI().bottomLogic.AdAddCard();
        }

    }
}
