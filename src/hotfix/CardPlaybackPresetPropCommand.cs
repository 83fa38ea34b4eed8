/*
 * Replays a prop record chosen by the first argument. A value of 1 passes the second argument to
 * SetPresetProp, and 2 passes the second and third arguments one at a time to
 * SetColorWildPropInsert. Any other value only reaches the timeout.
 */
using System;

namespace hotfix
{
    public class CardPlaybackPresetPropCommand : CardInnerCommand
    {
        public override void Execute(Action playback)
        {
            base.Execute(playback);
            if (_commandData.args[0] == 1)
            {
                PresetProp();
            }
            else if (_commandData.args[0] == 2)
            {
                ColorWildPropInsert();
            }
            // Reached for every mode, including unmatched ones, with 100 rather than the 0 that
            // the other playback commands pass.
            ExecuteTimeOut(100);
        }

        private void PresetProp()
        {
            _cardRecordControl.SetPresetProp(_commandData.args[1]);
        }

        private void ColorWildPropInsert()
        {
            _cardRecordControl.SetColorWildPropInsert(_commandData.args[1]);
            _cardRecordControl.SetColorWildPropInsert(_commandData.args[2]);
        }
    }
}
