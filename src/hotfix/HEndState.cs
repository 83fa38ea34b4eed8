namespace hotfix
{
    /// <summary>
    /// How a side game ended.
    /// </summary>
    public enum HEndState
    {
        None
    }
}
