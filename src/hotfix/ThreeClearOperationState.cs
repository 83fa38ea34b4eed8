namespace hotfix
{
    /// <summary>
    /// States of a three-clear operation.
    /// </summary>
    public enum ThreeClearOperationState
    {
        Eliminate,
        Hint,
        Select,
        Shuffle
    }
}
