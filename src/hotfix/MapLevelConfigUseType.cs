namespace hotfix
{
    /// <summary>
    /// Use types of a map level config.
    /// </summary>
    public static class MapLevelConfigUseType
    {
        public const int Normal = 1;
    }
}
