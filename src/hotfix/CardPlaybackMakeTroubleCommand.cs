/*
 * Builds a two-level map from replay records: the first argument selects an inner dictionary,
 * which maps the second argument to the third. Its ClearRecord also runs the base ClearRecord
 * before emptying the map, and Execute times out with zero after the base step.
 */
using System;
using System.Collections.Generic;
using TriPeaks.Card;
using ShineEngine;

namespace hotfix
{
    public class CardPlaybackMakeTroubleCommand : CardInnerCommand
    {
        public Dictionary<int, Dictionary<int, int>> SuitMap = new Dictionary<int, Dictionary<int, int>>();
        public override void Execute(Action playback)
        {
            base.Execute(playback);
            ExecuteTimeOut(0);
        }
        public override void ClearRecord()
        {
            base.ClearRecord();
            SuitMap.Clear();
        }

        public override void ExecuteRecord()
        {
            if (!SuitMap.ContainsKey(_commandData.args[0]))
            {
                SuitMap.Add(_commandData.args[0], new Dictionary<int, int>());
            }
            // Dictionary.Add throws ArgumentException if the same first and second arguments are
            // recorded twice without a ClearRecord in between.
            SuitMap[_commandData.args[0]].Add(_commandData.args[1], _commandData.args[2]);
        }
    }
}
