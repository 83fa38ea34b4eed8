namespace hotfix
{
    /// <summary>
    /// An item of the three-clear game that went into the selection bar, and where.
    /// </summary>
    public class ThreeClearSelectItem
    {
        /// <summary>The item's id.</summary>
        public int Id;
        /// <summary>Where in the bar it went.</summary>
        public int InsertIndex;
    }
}
