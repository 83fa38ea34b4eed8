/*
 * Collects locker records for replay. ExecuteRecord groups each second argument into SuitList
 * under the first argument as key, and ClearRecord empties the map. Execute runs the base step and
 * then calls ExecuteTimeOut with zero.
 */
using System;
using System.Collections.Generic;
using TriPeaks.Card.CardSBNode;
using ShineEngine;

namespace hotfix
{
    public class CardPlaybackLockerBookCommand : CardInnerCommand
    {
        public Dictionary<int, SList<int>> SuitList = new Dictionary<int, SList<int>>();

        public override void Execute(Action playback)
        {
            base.Execute(playback);
            ExecuteTimeOut(0);
        }

        public override void ClearRecord()
        {
            SuitList.Clear();
        }

        public override void ExecuteRecord()
        {
            int action = _commandData.args[0];
            if (!SuitList.ContainsKey(action))
            {
                // The list is created the first time a key appears, so repeated keys append in
                // arrival order; for example, args (3,5) then (3,7) give SuitList[3] = [5,7].
                SuitList.Add(action, new SList<int>());
            }
            SuitList[action].add(_commandData.args[1]);
        }
    }
}
