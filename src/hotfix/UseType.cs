namespace hotfix
{
    /// <summary>
    /// Use kinds.
    /// </summary>
    public enum UseType
    {
        B_Detection
    }
}
