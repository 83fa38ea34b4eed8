/*
 * Runs one playback command at a time. SetCommand picks the command, and Action hands it
 * OnExecutePlayback when executing it. That callback forwards to the handler given to
 * RegisterCallback, so the owner can move to the next step.
 */
using System;
using ShineEngine;

namespace hotfix
{
    public class CardInnerInvoke
    {
        private CardInnerCommand _command;

        private Action _playbackHandle;
        
        public void SetCommand(CardInnerCommand command)
        {
            _command = command;
        }

        public void Action()
        {
            if (_command == null)
            {
                Ctrl.localLogError("回放错误，@程序看一看");
                return;
            }
            _command.Execute(OnExecutePlayback);
        }

        void OnExecutePlayback()
        {
            _playbackHandle?.Invoke();
        }

        public void RegisterCallback(Action playbackHandle)
        {
            _playbackHandle = playbackHandle;
        }
    }
}
