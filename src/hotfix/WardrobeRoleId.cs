namespace hotfix
{
    /// <summary>
    /// Role ids of the wardrobe.
    /// </summary>
    public static class WardrobeRoleId
    {
        public const int boy = 1;
        public const int girl = 2;
    }
}
