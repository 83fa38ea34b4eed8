namespace hotfix
{
    /// <summary>
    /// Time kinds of the emigrated competition.
    /// </summary>
    public static class EmigratedCompetitionEnumTimeType
    {
        public const int StarAdd = 1;
        public const int StarCheck = 2;
        public const int StarCost = 3;
    }
}
