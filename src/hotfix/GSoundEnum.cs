namespace hotfix
{
    /// <summary>
    /// Sound ids. Sound ids (playSoundByID) meet the code's literal sound ids (1..414, e.g. 1 is the music
    /// the hall restarts); these show no number, so they take their own range from 10601, clear of every
    /// literal sound id.
    /// </summary>
    public static class GSoundEnum
    {
        public const int Block_BlockDown = 10601;
        public const int Block_Bomb = 10602;
        public const int Block_Show = 10603;
        public const int Block_Tools = 10604;
        public const int Block_VictoryComBox = 10605;
    }
}
