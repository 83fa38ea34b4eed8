namespace hotfix
{
    /// <summary>
    /// Player kinds of the emigrated competition.
    /// </summary>
    public static class EmigratedCompetitionPlayerType
    {
        public const int ROBOT = 1;
    }
}
