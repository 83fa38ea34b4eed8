namespace hotfix
{
    /// <summary>
    /// Kinds of command the card record keeps for playback.
    /// </summary>
    public enum CardRecordCommandType
    {
        Record,
        MakeTrouble,
        LockerBook,
        LockerCloud,
        CrimpSuit,
        CardClick,
        CardOperation,
        SetInnerView,
        EndGameUI,
        InnerProp,
        GameInnerUI,
        GameInnerUIData,
        FlyPig,
        Tennis,
        Magic,
        BlackHoleKill
    }
}
