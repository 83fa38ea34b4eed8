/*
 * Maps each recorded command type to one playback command object, built once in the static
 * constructor and shared for the life of the program. Recording and replay code look commands up
 * here by type. Because the same instance is returned every time, any data a command gathers stays
 * on it until its ClearRecord is called. GetCommand yields null, with an error log, for a type
 * that has no entry.
 */
using System.Collections.Generic;
using TriPeaks.EnumDeclare;
using ShineEngine;

namespace hotfix
{
    public class CardPlaybackCommandFactory
    {
        private static Dictionary<CardRecordCommandType, CardInnerCommand> _commandStrategies = new Dictionary<CardRecordCommandType, CardInnerCommand>();
        
        public static Dictionary<CardRecordCommandType, CardInnerCommand> CommandStrategies
        {
            get
            {
                return _commandStrategies;
            }
        }

        static CardPlaybackCommandFactory()
        {
            // Dictionary.Add throws on a repeated key, so each type may be registered only once
            // here; a second entry for the same type would make the type initializer fail.
            _commandStrategies.Add(CardRecordCommandType.Record,new CardPlaybackRecordCommand());
            _commandStrategies.Add(CardRecordCommandType.MakeTrouble,new CardPlaybackMakeTroubleCommand());
            _commandStrategies.Add(CardRecordCommandType.LockerBook,new CardPlaybackLockerBookCommand());
            _commandStrategies.Add(CardRecordCommandType.LockerCloud,new CardPlaybackLockerCloudCommand());
            _commandStrategies.Add(CardRecordCommandType.CrimpSuit,new CardPlaybackCrimpSuitCommand());
            _commandStrategies.Add(CardRecordCommandType.CardClick,new CardInnerClickCommand());
            _commandStrategies.Add(CardRecordCommandType.CardOperation,new CardPlaybackCardOperationCommand());
            _commandStrategies.Add(CardRecordCommandType.SetInnerView,new CardInnerSetInnerCommand());
            _commandStrategies.Add(CardRecordCommandType.EndGameUI, new CardInnerEndGameUICommand());
            _commandStrategies.Add(CardRecordCommandType.InnerProp,new CardPlaybackInnerPropCommand());
            _commandStrategies.Add(CardRecordCommandType.GameInnerUI,new CardPlaybackGameInnerUICommand());
            _commandStrategies.Add(CardRecordCommandType.GameInnerUIData,new CardPlaybackGameInnerUIDataCommand());
            _commandStrategies.Add(CardRecordCommandType.FlyPig,new CardPlaybackFlyPigCommand());
            _commandStrategies.Add(CardRecordCommandType.Tennis,new CardPlaybackTennisCommand());
            _commandStrategies.Add(CardRecordCommandType.Magic,new CardPlaybackMagicCommand());
        }

        public static CardInnerCommand GetCommand(CardRecordCommandType commandType)
        {
            // An unmapped type logs and returns null; the replay loop and PreparePlaybackData
            // treat that null as "skip this record".
            if (!_commandStrategies.ContainsKey(commandType))
            {
                Ctrl.localLogError($"{commandType} type not supported.");
                return null;
            }

            return _commandStrategies[commandType];
        }
    }
}
