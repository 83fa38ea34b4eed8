namespace hotfix
{
    /// <summary>
    /// What an undo of the three-clear game took back: the item and its place in the selection bar.
    /// </summary>
    public class ThreeClearUndoResult
    {
        /// <summary>The item's id.</summary>
        public int Id;
        /// <summary>The place in the selection bar it left.</summary>
        public int SelectIndex;
    }
}
