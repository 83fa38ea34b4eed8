namespace hotfix
{
    /// <summary>
    /// Function config kinds of a map level.
    /// </summary>
    public static class MapLevelFunctionConfigType
    {
        public const int DOUDIZHU = 1;
    }
}
