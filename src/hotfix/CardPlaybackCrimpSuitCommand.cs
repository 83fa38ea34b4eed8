/*
 * Keeps a per-key suit map for playback: each ExecuteRecord stores args[1] under args[0],
 * replacing an earlier value for the same key, and ClearRecord empties it.
 */
using System;
using System.Collections.Generic;
using TriPeaks;

namespace hotfix
{
    public class CardPlaybackCrimpSuitCommand:CardInnerCommand
    {
        public override void Execute(Action playback)
        {
            base.Execute(playback);
            // Execute performs no action, and 0 drops the usual extra 100, so the wait equals the
            // gap to the next record.
            ExecuteTimeOut(0);
        }

        public override void ClearRecord()
        {
            SuitMap.Clear();
        }

        public Dictionary<int,int> SuitMap=new Dictionary<int, int>();
        public override void ExecuteRecord()
        {
           
            if (!SuitMap.ContainsKey(_commandData.args[0]))
            {
                SuitMap.Add(_commandData.args[0],_commandData.args[1]);
            }
            else 
            {
                SuitMap[_commandData.args[0]] = _commandData.args[1];
            }
        }
    }
}
