namespace hotfix
{
    /// <summary>
    /// Kinds of wardrobe item.
    /// </summary>
    public static class WardrobeType
    {
        public const int HuodongSkin = 1;
        public const int MingXiangSkin = 2;
    }
}
