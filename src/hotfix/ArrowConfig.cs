namespace hotfix
{
    /// <summary>
    /// Config ids of the arrow card.
    /// </summary>
    public static class ArrowConfig
    {
        public const int activityInvite = 1;
    }
}
