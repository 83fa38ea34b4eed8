namespace hotfix
{
    /// <summary>
    /// Sound ids of the card game. Sound ids (playSoundByID) meet the code's literal sound ids (1..414,
    /// e.g. 1 is the music the hall restarts); these show no number, so they take their own range from
    /// 10501, clear of every literal sound id.
    /// </summary>
    public static class AudioType
    {
        public const int CARD_BOMB = 10501;
        public const int CARD_LAZHUPAI = 10502;
        public const int CARD_LINBO = 10503;
        public const int CARD_TIMEBOMB_ALARM_1 = 10504;
        public const int CARD_TIMEBOMB_ALARM_2 = 10505;
    }
}
