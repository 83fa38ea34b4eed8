namespace hotfix
{
    /// <summary>
    /// Events of the card player (player events). The code shows no numbers for them: they take 92101..,
    /// clear of every other player event id.
    /// </summary>
    public static class ECardPlayerEvent
    {
        public const int START_TIME_BOMB = 92101;
        public const int STOP_TIME_BOMB = 92102;
    }
}
