/*
 * Dispatches a generic record during replay. ExecuteRecord compares the first argument with
 * CardRecordType values and forwards the remaining arguments to the matching setter on
 * _cardRecordControl, to the player's part data, or to the spider switch queue. Execute itself
 * only runs the base step and calls ExecuteTimeOut with zero, so recorded values take effect only
 * through ExecuteRecord. A first argument that matches none of the listed types is ignored without
 * any log.
 */
using System;
using TriPeaks.Card;
using ShineEngine;
using TriPeaks.Card.CSBehaviour;
using TriPeaks.Card.CardSBNode;
using TriPeaks.Global;

namespace hotfix
{
    public class CardPlaybackRecordCommand : CardInnerCommand
    {
        /// <summary>
        /// Forwards to the base unchanged and adds no behaviour of its own.
        /// </summary>
        public override void SetCommandData(CardRecordCommandData commandData)
        {
            base.SetCommandData(commandData);
        }
        public override void Execute(Action playback)
        {
            base.Execute(playback);
            ExecuteTimeOut(0);
        }

        public override void ExecuteRecord()
        {
            // The branches read different argument counts. PresetProp, both BlackHole types,
            // EnterRate and SpiderSwitch read only args[1]. ColorWildPropInsert, KiteFlyPropInsert
            // and CardPropColorOrWildInsert also read args[2], so their records must carry three
            // arguments.
            if (_commandData.args[0] == (int)CardRecordType.PresetProp)
            {
                PresetProp();
            }
            else if (_commandData.args[0] == (int)CardRecordType.ColorWildPropInsert)
            {
                ColorWildPropInsert();
            }
            else if (_commandData.args[0] == (int)CardRecordType.BlackHolePropInsert)
            {
                BlackHolePropInsert();
            }
            else if (_commandData.args[0] == (int)CardRecordType.BlackHolePropEliminate)
            {
                BlackHolePropEliminate();
            }
            else if (_commandData.args[0] == (int)CardRecordType.KiteFlyPropInsert)
            {
                KiteFlyPropInsert();
            }
            else if (_commandData.args[0] == (int)CardRecordType.CardPropColorOrWildInsert)
            {
                CardPropColorOrWildInsert();
            }
            else if (_commandData.args[0] == (int)CardRecordType.EnterRate)
            {
                // Writes straight into the current player's part data instead of the record
                // control, replacing any earlier enterRate.
                HGameC.player.hrole.getHPartData().enterRate = _commandData.args[1];
            }
            else if (_commandData.args[0] == (int)CardRecordType.SpiderSwitch)
            {
                spiderSwitchInsert();
            }
        }

        private void PresetProp()
        {
            _cardRecordControl.SetPresetProp(_commandData.args[1]);
        }

        private void ColorWildPropInsert()
        {
            _cardRecordControl.SetColorWildPropInsert(_commandData.args[1]);
            // Makes two separate calls, so one record inserts two values in the order args[1],
            // then args[2].
            _cardRecordControl.SetColorWildPropInsert(_commandData.args[2]);
        }

        private void BlackHolePropInsert()
        {
            _cardRecordControl.SetBlackHolePropInsert(_commandData.args[1]);
        }

        private void BlackHolePropEliminate()
        {
            _cardRecordControl.SetBlackHolePropEliminate(_commandData.args[1]);
        }

        private void KiteFlyPropInsert()
        {
            _cardRecordControl.SetKiteFlyPropInsert(_commandData.args[1], _commandData.args[2]);
        }

        private void CardPropColorOrWildInsert()
        {
            _cardRecordControl.SetColorOrWildPropInsert(_commandData.args[1], _commandData.args[2]);
        }

        private void spiderSwitchInsert()
        {
            // Enqueued, so repeated spider switch records keep their recording order for whatever
            // dequeues them.
            _cardRecordControl.spiderSwitchInsertList.Enqueue(_commandData.args[1]);
        }
    }
}
