/*
 * Collects replay records keyed by target id. Each ExecuteRecord queues the second argument under
 * the first, so values for a target come back out in recorded order. ClearRecord drops every
 * queue, and Execute calls ExecuteTimeOut with zero after the base step.
 */
using System;
using System.Collections.Generic;
using ShineEngine;

namespace hotfix
{
    public class CardPlaybackMagicCommand : CardInnerCommand
    {
        public Dictionary<int, Queue<int>> InstanceIdDic = new Dictionary<int, Queue<int>>();

        public override void Execute(Action playback)
        {
            base.Execute(playback);
            ExecuteTimeOut(0);
        }
        public override void ClearRecord()
        {
            InstanceIdDic.Clear();
        }

        public override void ExecuteRecord()
        {
            int targetId = _commandData.args[0];
            if (!InstanceIdDic.ContainsKey(targetId))
            {
                // The queue is created the first time a target id is seen, and later records for
                // the same id share it.
                InstanceIdDic.Add(targetId, new Queue<int>());
            }
            InstanceIdDic[targetId].Enqueue(_commandData.args[1]);
        }
    }
}
