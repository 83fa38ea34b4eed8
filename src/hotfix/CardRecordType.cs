namespace hotfix
{
    /// <summary>
    /// Kinds of card record: the first arg of a Record command, as the recording code writes it (1 gold and 2 the wild
    /// count are recorded and not played back).
    /// </summary>
    public enum CardRecordType
    {
        BlackHolePropEliminate=(int)CardRecordCommandType.BlackHoleKill,
        BlackHolePropInsert=5,
        CardPropColorOrWildInsert=8,
        ColorWildPropInsert=4,
        EnterRate=9,
        KiteFlyPropInsert=7,
        PresetProp=3,
        SpiderSwitch=(int)CardRecordSpecialType.Spider
    }
}
