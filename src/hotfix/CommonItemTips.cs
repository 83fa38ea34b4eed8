namespace hotfix
{
    /// <summary>
    /// The common item tips window's kinds of tip.
    /// </summary>
    public static class CommonItemTips
    {
        /// <summary>
        /// Kinds of tip.
        /// </summary>
        public enum TipType
        {
            Activity_info_enter
        }
    }
}
