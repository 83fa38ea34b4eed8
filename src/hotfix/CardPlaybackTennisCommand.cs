/*
 * Handles tennis-prop records in playback. When Execute sees action 3, it looks up the card with
 * the second argument as instance id in the current card scene and eliminates it with
 * eliminateByTennis, or logs an error if no such card exists. Every other action only times out.
 * ExecuteRecord collects action 1 values into TaskIdQueue and action 2 values into InstanceIdQueue
 * and sets HasRecord, and ClearRecord resets all three.
 */
using System;
using System.Collections.Generic;
using TriPeaks.Card;
using ShineEngine;
using TriPeaks.Card.CSBehaviour;

namespace hotfix
{
    public class CardPlaybackTennisCommand : CardInnerCommand
    {
        /// <summary>
        /// Becomes true once any action 1 or 2 record arrives, and only ClearRecord sets it back to
        /// false.
        /// </summary>
        public bool HasRecord = false;
        public Queue<int> TaskIdQueue = new Queue<int>();
        public Queue<int> InstanceIdQueue = new Queue<int>();
        public override void Execute(Action playback)
        {
            base.Execute(playback);
            if (_commandData.args[0] == 3)
            {
                var card = HGameC.card.GetCardSceneBase().GetCardBaseNodeByInstanceId(_commandData.args[1]);
                if (card == null)
                {
                    TestPlaybackErrorLog(string.Format("不存在的卡牌，id为{0}", _commandData.args[1]));
                }
                else
                {
                    HGameC.card.GetCardSceneBase().eliminateByTennis(card, false);
                }
                // Uses 100 whether the card was found or not.
                ExecuteTimeOut(100);
            }
            else
            {
                ExecuteTimeOut(0);
            }
        }

        public override void ClearRecord()
        {
            HasRecord = false;
            TaskIdQueue.Clear();
            InstanceIdQueue.Clear();
        }

        public override void ExecuteRecord()
        {
            var action = _commandData.args[0];
            if (action == 1)
            {
                HasRecord = true;
                TaskIdQueue.Enqueue(_commandData.args[1]);
            }
            // This is a separate if rather than else-if, but since action holds one value at most
            // one of the two branches runs; any other action records nothing.
            if (action == 2)
            {
                HasRecord = true;
                InstanceIdQueue.Enqueue(_commandData.args[1]);
            }
        }
    }
}
