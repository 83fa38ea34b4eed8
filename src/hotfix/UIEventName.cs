namespace hotfix
{
    /// <summary>
    /// UI event ids, triggered as guide events (GameC.guide.triggerEvent). The code shows no number for
    /// them: they take 90101.., clear of the literal guide events and of the other guide event classes.
    /// </summary>
    public static class UIEventName
    {
        public const int BattlePassEnter = 90101;
    }
}
